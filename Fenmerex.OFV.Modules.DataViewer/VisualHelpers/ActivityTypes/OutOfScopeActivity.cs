#region Using Statements

using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// This is an out of scope activity
    /// </summary>
    public class OutOfScopeActivity : ActivityBlockType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OutOfScopeActivity"/> class.
        /// </summary>
        public OutOfScopeActivity()
        {
            // set the height
            this.BlockHeight = ActivityBlockHeight.Drive;

            // get its brush
            this.Fill = this.FindAppResource<SolidColorBrush>("OutOfScopeCyan");
            this.GradientFill = this.FindAppResource<LinearGradientBrush>("OutOfScopeCyanGradFill");
        }
    }
}
