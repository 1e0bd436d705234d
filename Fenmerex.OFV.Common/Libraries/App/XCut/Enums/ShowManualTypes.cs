namespace Fenmerex.OFV.Common.Libraries.App.XCut.Enums
{
    /// <summary>
    ///     The manuals the Help wizards open.
    /// </summary>
    public enum ShowManualTypes
    {
        /// <summary>The client's manual.</summary>
        OFV,

        /// <summary>The download tool's manual (DRADAVIK_Tool_Manual.pdf).</summary>
        DradavikTool
    }
}
