/*
 * Numbered time spans a speed data set can cover, from a day down to five minutes.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Data.Enums
{
    public enum SpeedDataRange
    {
        Day = 1,

        Hour = 2,

        FiveMins = 3
    }
}
