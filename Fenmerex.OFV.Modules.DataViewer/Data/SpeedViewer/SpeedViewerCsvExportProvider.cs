using System.Collections.Generic;
using System.Text;
using System.Threading;
using Fenmerex.OFV.Modules.DataViewer.Contracts.DA;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fleetviewer = Fenmerex.OFV.Resources.Properties.Fleetviewer;

namespace Fenmerex.OFV.Modules.DataViewer.Data.SpeedViewer
{
  /// <summary>
  /// Exports the speed viewer's records to a CSV file: the vehicle, then one line per minute
  /// (date and time, then the minute's speeds per second).
  /// </summary>
  public class SpeedViewerCsvExportProvider
  {
    private readonly StringBuilder _csv = new StringBuilder();

    public SpeedViewerCsvExportProvider(string vrn, string vehicleNation, IEnumerable<ISpeedRecord> speedRecords)
    {
      _csv.AppendLine(Fleetviewer.ofvVehicleRegistration + "," + vrn);
      _csv.AppendLine(Fleetviewer.ofvVehicleNation + "," + vehicleNation);
      _csv.AppendLine(Fleetviewer.ofvSpeedRecordDateTime + "," + Fleetviewer.ofvSpeedsPerSecond);

      var dateTimeFormatInfo = Thread.CurrentThread.CurrentUICulture.DateTimeFormat;
      foreach (ISpeedRecord speedRecord in speedRecords)
      {
        _csv.AppendLine(speedRecord.SpeedDateTime.ToString(dateTimeFormatInfo.ShortDatePattern) + " " +
                        speedRecord.SpeedDateTime.ToString(dateTimeFormatInfo.LongTimePattern) + "," + speedRecord.SpeedMinuteCSVData);
      }

      SystemSaveFileDialog.SaveStringToCsv(_csv.ToString());
    }
  }
}
