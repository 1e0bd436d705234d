/*
 * Wraps a file found on disk for the data import plugin, exposing its name, path, upload status
 * and selection flag, reading its bytes on first request, and deriving a download time from a
 * timestamp in the file name. The upper-cased extension picks which of three name patterns and
 * date formats applies, and a failed match or parse falls back to the current time or a floor
 * date. Delete refuses read-only or undeletable files and turns I/O errors into a false result
 * instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.Services.Plugins.DataImport.Utils;
using Fenmerex.OFV.DA.Contracts.Plugins.App;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;

namespace Fenmerex.OFV.Services.Plugins.DataImport
{
    public sealed class ImportFile : IDigitalFile, IIdentifiable
    {
        /// <summary>
        /// Matches a word character and underscore, then a yyyyMMdd_HHmm stamp captured as
        /// datetime, then an underscore and any text before .DDD; only the datetime group is read
        /// later.
        /// </summary>
        private static readonly Regex DddRx = new Regex(@"\w_(?<datetime>(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})_(?<hour>\d{2})(?<mins>\d{2}))_.+\.DDD",
                                                        RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// Needs a C_ prefix, a run of word characters and up to three spaces before the underscore
        /// and yyyyMMdd_HHmm stamp, which must sit directly before .TGD.
        /// </summary>
        private static readonly Regex TgdRx = new Regex(@"C_.\w{1,16}\w{1,3}[ ]{0,3}_(?<datetime>(?<year>\d{4})(?<month>\d{2})(?<day>\d{2})_(?<hour>\d{2})(?<mins>\d{2}))\.TGD",
                                                        RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// The lazy prefix leaves the datetime group holding the ten digits (two-digit year)
        /// directly before .C1B.
        /// </summary>
        private static readonly Regex C1BRx = new Regex(@".+?(?<datetime>(?<year>\d{2})(?<month>\d{2})(?<day>\d{2})(?<hour>\d{2})(?<mins>\d{2}))\.C1B",
                                                RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// Floor for every parsed date, and the result for any extension other than the three known
        /// ones.
        /// </summary>
        private static readonly DateTime SqlServerMinDate = new DateTime(1753, 1, 1);

        /// <summary>
        /// Shared by all instances; each constructor takes the current value and advances it, so
        /// ids count up from 0 within the process.
        /// </summary>
        private static int nextId;
        private readonly FileSystemInfo file;

        /// <summary>
        /// Cached contents, filled on the first read of Data.
        /// </summary>
        private IList<byte> data;

        public ImportFile(FileSystemInfo file)
        {
            Id = nextId++;
            this.file = file;
            FailureMessage = string.Empty;
            Status = FileUploadStatus.New;
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Exists",
            Justification = "This is the exact need for the naming convention. Exists is also the name of the property we are encapsulating.")]
        internal bool Exists
        {
            get { return file.Exists; }
        }

        internal bool IsReadOnly
        {
            get { return (file.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly; }
        }

        internal string Extension
        {
            get { return file.Extension.ToUpper(); }
        }

        #region Implementation of IDigitalFile

        public int Id { get; private set; }

        public bool Updated
        {
            // Always false.
            get { return false; }
        }

        public string FullPath
        {
            get { return file.FullName; }
        }

        public string Name
        {
            get { return file.Name; }
        }

        /// <summary>The file's name, as the file list shows it.</summary>
        public override string ToString()
        {
            return Name;
        }

        public FileUploadStatus Status { get; set; }

        public bool Selected { get; set; }
        public string FailureMessage { get; set; }

        #endregion

        #region Helper Functions

        private static DateTime ExtractDateString(string fileName, Regex rx, string datePattern)
        {
            Match regexResult = rx.Match(fileName);
            // A name that does not fit the pattern yields the current local time, not the floor
            // date.
            if (!regexResult.Success)
            {
                return DateTime.Now;
            }

            string dateTime = regexResult.Groups["datetime"].Value;
            DateTime result;
            // The success flag is ignored: a failed parse leaves result at DateTime.MinValue,
            // which the check below raises to SqlServerMinDate.
            DateTime.TryParseExact(dateTime, datePattern, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out result);
            if (result < SqlServerMinDate)
            {
                result = SqlServerMinDate;
            }

            return result;
        }

        #endregion

        #region Datetime

        public DateTime DownloadDate
        {
            get { return GetDownloadDate(this); }
        }

        private static DateTime GetDownloadDate(ImportFile file)
        {
            if (file.Extension == DefaultFileExtensions.DDD)
            {
                return ExtractDateString(file.Name,
                                         DddRx,
                                         "yyyyMMdd_HHmm");
            }

            if (file.Extension == DefaultFileExtensions.TGD)
            {
                return ExtractDateString(file.Name,
                                         TgdRx,
                                         "yyyyMMdd_HHmm");
            }

            if (file.Extension == DefaultFileExtensions.C1B)
            {
                return ExtractDateString(file.Name,
                                         C1BRx,
                                         "yyMMddHHmm");
            }

            return SqlServerMinDate;
        }

        #endregion

        #region Data

        public IList<byte> Data
        {
            // Reads once and caches; because an empty file yields null, data stays null and every
            // access reopens the file.
            get { return data ?? (data = GetFileData(file)); }
        }

        public bool Delete()
        {
            if (IsReadOnly)
            {
                return false;
            }

            FileInfo info = new FileInfo(FullPath);
            // A false result from this check is returned without attempting the deletion.
            if (!info.CanDelete())
            {
                return false;
            }

            try
            {
                info.Delete();
                return true;
            }
            catch (IOException)
            {
                // Only I/O failures become false; other exceptions, such as
                // UnauthorizedAccessException, reach the caller.
                return false;
            }
        }

        #endregion

        private static IList<byte> GetFileData(FileSystemInfo file)
        {
            using (FileStream stream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
            {
                if (stream.Length == 0)
                {
                    // An empty file gives null rather than an empty list, so callers of Data must
                    // handle null.
                    return null;
                }

                // Capacity is preset to the file length, capped at int.MaxValue, so the copy fills
                // the buffer that GetBuffer returns without growing it.
                using (MemoryStream ms = new MemoryStream(stream.Length > int.MaxValue
                                                              ? int.MaxValue
                                                              : Convert.ToInt32(stream.Length)))
                {
                    stream.CopyTo(ms);
                    return ms.GetBuffer();
                }
            }
        }
    }
}
