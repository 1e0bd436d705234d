/*
 * String constants for ruler glyph layout, named by digit count and by position within a minute
 * group: group end, or before the first one- or two-digit label. The values are used exactly as
 * written.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.RulerHelpers
{
    /// <summary>
    /// Internal class, not visible outside of the assembly
    /// </summary>
    static class RulerGlyphIndices
    {
        public const string FourDigitHourMinIndices = ",55;,55;,25;,55;,55;,47;";
        public const string TwoDigitMinIndices = ",35;,55;,55;,155;";
        public const string TwoDigitMinGroupEndIndices = ",35;,55;,55;,102;";
        public const string OneDigitMinIndices = ",55;,55;,140;";
        public const string PreFirstOneDigitMinIndex = ",55;,55;,55;,105;";
        public const string PreFirstTwoDigitMinIndex = ",55;,55;,105;";
    }
}
