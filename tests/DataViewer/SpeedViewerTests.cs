/*
 * Each test initialises IoC with a new Unity container and has MEF create the DataViewer module's
 * PluginBootstrapper, so ISpeedViewerDataProvider can be resolved through IoC. The first instance
 * also writes ten minutes of per-second speeds, starting at 23:50 on 5 Jan 2026, for a random
 * vehicle, together with the vehicle's nation key. The tests check the provider's records and
 * nation key, the XML and CSV export files, and MultiValueConverter's joining.
 * SystemSaveFileDialog.ChooseFileName is replaced so the exports write to temporary files.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ValueConverters;
using Microsoft.Practices.Unity;
using Xunit;

namespace OFV.Tests.DataViewer
{
    /// <summary>
    /// The 24-hour speed viewer's data through the provider the module's plug-in bootstrapper registers, on speed
    /// records a test writes to the SQL Server stand-in; its XML export; the viewers' WPF-free label logic.
    /// </summary>
    public class SpeedViewerTests
    {
        private static readonly int Vehicle = new Random().Next(1000000, int.MaxValue);
        private static readonly DateTime LastMinutes = new DateTime(2026, 1, 5, 23, 50, 0);
        private static bool written;

        public SpeedViewerTests()
        {
            IoC.Initialise(new UnityContainer());
            // The bootstrapper type is looked up by its full name in the provider's assembly, so
            // renaming it breaks this lookup.
            var bootstrapper = typeof(SpeedViewerDataProvider).Assembly.GetType("Fenmerex.OFV.Modules.DataViewer.PluginBootstrapper");
            using (var mef = new CompositionContainer(new TypeCatalog(bootstrapper)))
            {
                // Asking for these exports makes MEF create the bootstrapper part, and the
                // provider resolves only after that has happened.
                mef.GetExportedValues<IPartImportsSatisfiedNotification>();
            }
            // The registration above runs for every test, but the rows are inserted only once per
            // process.
            if (written) return;
            written = true;
            var sql = "INSERT INTO tblVehicleAdditionalDetails (VehicleID, NationResKey) VALUES (@vehicle, 'ofvGermany');";
            for (int m = 0; m < 10; m++)
            {
                // One row per minute, with its own time and speed parameters, @t0/@s0 to @t9/@s9.
                sql += "INSERT INTO tblVehicleSpeedData (VehicleID, SpeedDateTime, SpeedData) VALUES (@vehicle, @t" + m + ", @s" + m + ");";
            }
            ActivityViewerTests.Run(sql, Enumerable.Range(0, 10)
                .SelectMany(m => new[]
                {
                    new SqlParameter("@t" + m, LastMinutes.AddMinutes(m)),
                    new SqlParameter("@s" + m, string.Join(",", Enumerable.Range(0, 60).Select(s => (m * 10 + s % 7).ToString("00"))))
                })
                .Concat(new[] { new SqlParameter("@vehicle", Vehicle) }).ToArray());
        }

        [Fact]
        public void RegisteredProvider_ReturnsSpeedRecordsPerMinuteAndSecond_AndTheNationKey()
        {
            var provider = IoC.Get<ISpeedViewerDataProvider>();

            // The range from midnight to the next midnight covers all ten minutes from 23:50 to
            // 23:59.
            var records = provider.GetSpeedRecords(Vehicle, LastMinutes.Date, LastMinutes.Date.AddDays(1));

            Assert.IsType<SpeedViewerDataProvider>(provider);
            Assert.Equal(Enumerable.Range(0, 10).Select(m => LastMinutes.AddMinutes(m)), records.Select(r => r.SpeedDateTime));
            Assert.All(records, r => Assert.Equal(60, r.SpeedPointValues.Count));
            Assert.Equal(95, records[9].SpeedPointValues[5]);
            Assert.Equal("ofvGermany", provider.GetVehicleNationResKey(Vehicle));
            // The negated ID has no nation row, so the provider returns null.
            Assert.Null(provider.GetVehicleNationResKey(-Vehicle));
            // The next day's range holds no records, and the provider returns an empty list.
            Assert.Empty(provider.GetSpeedRecords(Vehicle, LastMinutes.AddDays(1), LastMinutes.AddDays(2)));
        }

        [Fact]
        public void XmlAndCsvExports_WriteTheVehicleAndEveryMinutesSpeeds()
        {
            var records = IoC.Get<ISpeedViewerDataProvider>().GetSpeedRecords(Vehicle, LastMinutes, LastMinutes.AddMinutes(10));
            string xmlFile = Path.GetTempFileName(), csvFile = Path.GetTempFileName();
            // The exports ask for a file name through this delegate: the XML filter gets xmlFile,
            // and any other filter gets csvFile.
            SystemSaveFileDialog.ChooseFileName = filter => filter == FileFilter.Xml ? xmlFile : csvFile;
            try
            {
                // The constructors write their files; the test keeps no reference to either
                // provider.
                new SpeedViewerXmlExportProvider("24hr", "AB12 CDE", "WDB1234567", "ofvGermany", records);
                new SpeedViewerCsvExportProvider("AB12 CDE", "Germany", records);

                string xml = File.ReadAllText(xmlFile);
                Assert.Contains(">AB12 CDE<", xml);
                Assert.Contains(">WDB1234567<", xml);
                Assert.All(records, r => Assert.Contains(">" + r.SpeedMinuteCSVData + "<", xml));
                var csv = File.ReadAllLines(csvFile);
                Assert.EndsWith(",AB12 CDE", csv[0]);
                // The CSV holds three lines beyond one per record. The first line ends with the
                // registration, and the last with minute 9's speeds.
                Assert.Equal(3 + records.Count, csv.Length);
                Assert.EndsWith("," + records[9].SpeedMinuteCSVData, csv.Last());

                // A registration with XML's own characters, no VIN and no known nation still gives a well-formed file.
                new SpeedViewerXmlExportProvider("24hr", "A&B <1>", null, null, records);
                // XDocument.Load throws on a file that is not well-formed, and the element's Value
                // is the unescaped text.
                Assert.Contains(XDocument.Load(xmlFile).Descendants(), e => e.Value == "A&B <1>");
            }
            finally
            {
                // GetTempFileName creates both files, so they are deleted even if an assertion
                // fails.
                File.Delete(xmlFile);
                File.Delete(csvFile);
            }
        }

        [Fact]
        public void MultiValueConverter_PutsTheSeparatorBeforeEveryLaterValue()
        {
            var converter = new MultiValueConverter();

            // With no parameter, the values are joined with " / ". "FormatLastFirst" puts the
            // second value first: "John", "Smith" → "Smith, John".
            Assert.Equal("A / B / C", converter.Convert(new object[] { "A", "B", "C" }, typeof(string), null, CultureInfo.InvariantCulture));
            Assert.Equal("Smith, John", converter.Convert(new object[] { "John", "Smith" }, typeof(string), "FormatLastFirst", CultureInfo.InvariantCulture));
        }
    }
}
