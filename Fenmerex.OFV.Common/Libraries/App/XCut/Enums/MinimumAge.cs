namespace Fenmerex.OFV.Common.Libraries.App.XCut.Enums
{
    /// <summary>
    ///     How old, in months, data must be to be deleted.
    /// </summary>
    public enum MinimumAge
    {
        Thirteen = 13,
        TwentyFiveMonths = 25,
        Sixty = 60
    }
}
