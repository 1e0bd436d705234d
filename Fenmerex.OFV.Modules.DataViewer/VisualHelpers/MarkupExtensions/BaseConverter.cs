/*
 * Makes each derived converter its own markup-extension value, so XAML can create and use it
 * inline.
 */
#region Using...

using System;
using System.Windows.Markup;

#endregion Using...


namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.MarkupExtensions
{
    public abstract class BaseConverter : MarkupExtension
    {   
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
