/*
 * Builds a hand-written XML text of a vehicle's header and its speed records, then hands it to a
 * save dialog. The constructor turns localized resource strings into tag names. It then fills an
 * ordered list of rows, each a dictionary from tag text to content, through AddRow and the
 * write-only indexer; AddRow must come before any indexer write. Export walks the rows and writes
 * each key followed by its escaped value, breaking lines after close tags and a few open tags.
 * Constructing an instance already runs ExportToFile, and ExportToBytes rebuilds the same text as
 * UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fleetviewer = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer
{
  public class SpeedViewerXmlExportProvider
  {
    /// <summary>
    /// Key fields that contain formatting information
    /// </summary>
    private readonly string _xmlExportOpen, _xmlExportClose;
    private readonly string _vehicleInfoOpen, _vehicleInfoClose;
    private readonly string _vrnOpen, _vrnClose;
    private readonly string _vuNationOpen, _vuNationClose;
    private readonly string _vinOpen, _vinClose;
    private readonly string _vuSerialNoOpen, _vuSerialNoClose;
    private readonly string _speedDataOpen, _speedDataClose;

    /// <summary>
    /// DataTable object model: List of [Field Names], List of [Rows]      
    /// each Row is a dictionary (field name, value) pairs of field names (field names = column names)
    /// </summary>
    private List<string> fields = new List<string>();
    /// <summary>
    /// One dictionary per output block. A key is the complete tag text, so writing the same tag
    /// twice within a row replaces the earlier value rather than adding a second element.
    /// </summary>
    private List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

    public SpeedViewerXmlExportProvider(ISpeedViewerHost speedViewerHost, IEnumerable<ISpeedRecord> speedRecords)
      : this(speedViewerHost.GraphRange, speedViewerHost.VRN, speedViewerHost.VIN, speedViewerHost.VehicleNationResKey, speedRecords)
    {
    }

    /// <summary>
    /// Exports the viewer's vehicle (registration, VIN, nation resource key) and speed records of a graph range.
    /// </summary>
    public SpeedViewerXmlExportProvider(string graphRange, string vrn, string vin, string vehicleNationResKey, IEnumerable<ISpeedRecord> speedRecords)
    {
      // Tag names are resource text passed through MakeValueXmlFriendly. If the resource read
      // "Detailed Speed" and the range "Day", the root tag would be "<Detailed_Speed_Day>", so the
      // root name differs by range.
      _xmlExportOpen = "<" + MakeValueXmlFriendly(Fleetviewer.ofvDetailedSpeed + "_" + graphRange) + ">";
      _xmlExportClose = "</" + MakeValueXmlFriendly(Fleetviewer.ofvDetailedSpeed + "_" + graphRange) + ">";
      _vehicleInfoOpen = "<" + MakeValueXmlFriendly(Fleetviewer.VehicleInformation) + ">";
      _vehicleInfoClose = "</" + MakeValueXmlFriendly(Fleetviewer.VehicleInformation) + ">";
      _vrnOpen = "<" + MakeValueXmlFriendly(Fleetviewer.ofvVehicleRegistration) + ">";
      _vrnClose = "</" + MakeValueXmlFriendly(Fleetviewer.ofvVehicleRegistration) + ">";
      _vuNationOpen = "<" + MakeValueXmlFriendly(Fleetviewer.ofvVehicleNation) + ">";
      _vuNationClose = "</" + MakeValueXmlFriendly(Fleetviewer.ofvVehicleNation) + ">";
      _vinOpen = "<" + MakeValueXmlFriendly(Fleetviewer.VehicleIdentificationNumber) + ">";
      _vinClose = "</" + MakeValueXmlFriendly(Fleetviewer.VehicleIdentificationNumber) + ">";
      _vuSerialNoOpen = "<" + MakeValueXmlFriendly(Fleetviewer.VuSerialNo) + ">";
      _vuSerialNoClose = "</" + MakeValueXmlFriendly(Fleetviewer.VuSerialNo) + ">";
      _speedDataOpen = "<" + MakeValueXmlFriendly(Fleetviewer.SpeedData10512) + ">";
      _speedDataClose = "</" + MakeValueXmlFriendly(Fleetviewer.SpeedData10512) + ">";

      // open class
      AddRow();
      // The root open tag sits alone in the first row and its close tag alone in the last, so the
      // vehicle row and record rows fall between them.
      this[_xmlExportOpen] = string.Empty;

      // open new class
      AddRow();
      this[_vehicleInfoOpen] = string.Empty;
      this[_vrnOpen] = vrn;
      this[_vrnClose] = string.Empty;
      this[_vuNationOpen] = Resources.Utils.Translate(vehicleNationResKey);
      this[_vuNationClose] = string.Empty;
      this[_vinOpen] = vin;
      this[_vinClose] = string.Empty;
      // The serial-number element is always written empty, since Export skips empty values.
      this[_vuSerialNoOpen] = string.Empty;
      this[_vuSerialNoClose] = string.Empty; ;
      this[_vehicleInfoClose] = string.Empty;

      // Add Speed Viewer data
      var dateTimeFormatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
      // Each record gets its own row holding its open tag, the speed-data element and its close
      // tag; an empty sequence leaves only the root and vehicle rows.
      foreach (ISpeedRecord speedRecord in speedRecords)
      {
        // open new class
        AddRow();

        // ********** Add speed record information for each row ********** //
        var speedRecordStringBuilder = Fleetviewer.ofvSpeedRecord + "__" +
                        speedRecord.SpeedDateTime.ToString(dateTimeFormatInfo.ShortDatePattern) + @" " + speedRecord.SpeedDateTime.ToShortTimeString();

        // The record tag joins the record resource text, a double underscore and the localized
        // short date and time. The sanitizer turns the space and the date and time separators into
        // underscores, so the tag changes with each record's timestamp.
        this["<" + MakeValueXmlFriendly(speedRecordStringBuilder) + ">"] = string.Empty;

        // speed data
        this[_speedDataOpen] = speedRecord.SpeedMinuteCSVData;
        this[_speedDataClose] = string.Empty; ;

        // close new class
        this["</" + MakeValueXmlFriendly(speedRecordStringBuilder) + ">"] = string.Empty;
      }

      // close class
      AddRow();
      this[_xmlExportClose] = string.Empty;

      // Export the stream to File...
      ExportToFile();
    }

    #region Properties

    /// <summary>
    /// The row currently being filled
    /// </summary>
    /// <returns></returns>
    private Dictionary<string, object> currentRow
    {
      // Throws when AddRow has not been called yet, because the row list starts empty.
      get { return rows[rows.Count - 1]; }
    }

    // Add formatted Strings needed for XML...
    public object this[string field]
    {
      set
      {
        // fields keeps each distinct tag once, in first-seen order, across all rows.
        if (!fields.Contains(field))
          fields.Add(field);
        currentRow[field] = value;
      }
    }

    public void AddRow()
    {
      rows.Add(new Dictionary<string, object>());
    }
    #endregion Properties

    #region Helper Methods

    private string MakeValueXmlFriendly(object value)
    {
      if (value == null)
        return "";

      // A SQL null is treated like null and yields an empty name, so a tag built from it would be
      // "<>".
      if (value is System.Data.SqlTypes.INullable && ((System.Data.SqlTypes.INullable)value).IsNull)
        return "";

      string result = value.ToString();
      result = ReplaceNonWordChars(result, "_");
      return result;
    }

    string ReplaceNonWordChars(string value, string replacement)
    {
      // Each run of non-word characters becomes one replacement, but a match can't start at a
      // hyphen. So "a-b" stays as it is, "Speed Data: 1" becomes "Speed_Data_1" and "a -b" becomes
      // "a_b".
      const string nonWordOrSpaceKeepHyphens = @"(?!-)(\W)+";
      var nonWordOrSpaceRegex = new Regex(nonWordOrSpaceKeepHyphens);
      return nonWordOrSpaceRegex.Replace(value, replacement);
    }
    #endregion Helper Methods

    public string Export()
    {
      var sb = new StringBuilder();
      
      // Rows are written in the order they were added, and each row's tags in its dictionary's
      // enumeration order, which is how open tags come before their contents and close tags.
      foreach (var item in rows)
      {
        foreach (var valuePair in item)
        {
          // Line breaks follow any key containing a slash, plus the root, vehicle-information and
          // record open tags. Other open tags stay on one line with their value and close tag,
          // giving for example <Tag>value</Tag> and then a break.
          sb.Append(valuePair.Key);

          // Empty or whitespace-only values are left out entirely; others are escaped, so
          // characters such as < or & in the speed CSV or registration become entities.
          if (!string.IsNullOrWhiteSpace(Convert.ToString(valuePair.Value)))
            sb.Append(System.Security.SecurityElement.Escape(Convert.ToString(valuePair.Value)));

          // End tag
          if (valuePair.Key.IndexOf(@"/", StringComparison.Ordinal) > -1)
            sb.AppendLine();
          // START tags - gap formatting
          else if (valuePair.Key.IndexOf(_xmlExportOpen, StringComparison.Ordinal) > -1
            || valuePair.Key.IndexOf(_vehicleInfoOpen, StringComparison.Ordinal) > -1
            || valuePair.Key.IndexOf(ReplaceNonWordChars(Fleetviewer.ofvSpeedRecord, "_"), StringComparison.Ordinal) > -1
            )
            sb.AppendLine();
        }
      }
      return sb.ToString();
    }

    public void ExportToFile()
    {
      // Calls Export again, so the text reflects the rows as they stand at this call.
      SystemSaveFileDialog.SaveStringToXml(Export());
    }

    public byte[] ExportToBytes()
    {
      // Same text as Export, encoded as UTF-8 bytes; this class adds no XML declaration.
      return Encoding.UTF8.GetBytes(Export());
    }
  }
}
