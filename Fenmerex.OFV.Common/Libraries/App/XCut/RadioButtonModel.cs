namespace Fenmerex.OFV.Common.Libraries.App.XCut
{
    /// <summary>
    ///     One radio button of an option page.
    /// </summary>
    public sealed class RadioButtonModel
    {
        public RadioButtonModel(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public bool Selected { get; set; }
    }
}
