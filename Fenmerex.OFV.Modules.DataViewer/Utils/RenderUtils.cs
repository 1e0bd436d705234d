/*
 * Reads the horizontal scale from a presentation source's TransformToDevice matrix and returns its
 * reciprocal, the number of device-independent units per device pixel. For example, at 144 DPI M11
 * is 1.5, giving about 0.667; at 96 DPI it is 1.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.TextFormatting;
    using System.ComponentModel.Composition;
    using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;

    // ===================================================================================
    public static class RenderUtils
    {

        public static double GetPpiFactor(DependencyObject dependencyObj)
        {
            double KFactor;

            // Precondition: the object must already be shown in a window, because the source and
            // its CompositionTarget are used without a check.
            PresentationSource source = PresentationSource.FromDependencyObject(dependencyObj);

            Matrix m = source.CompositionTarget.TransformToDevice;

            // Only M11 is used, so equal horizontal and vertical scaling is assumed here too.
            KFactor = 1 / m.M11;
            DebugTrace.WriteLine("[DataViewer.Utils.RenderUtils.GetPpiFactor()] - Logical To Device PixelRatio calculated =" + KFactor, false, 98);
            return KFactor;
        }

        /// <summary> Get Dpi factor given a visual that is rendered</summary>
        public static double GetDpiFactor(Visual visual)
        {
            PresentationSource source = PresentationSource.FromVisual(visual);
            if (source != null)
            {
                if (source.CompositionTarget != null)
                {
                    // Get the DPI. Since it's scale, we only need one of them.
                    Matrix m = source.CompositionTarget.TransformToDevice;

                    double magic = 1 / m.M11;

                    return magic;
                }
            }
            // -1 means the visual is not yet connected to a presentation source; callers must test
            // for it before scaling by the result.
            return -1;
        }
    }
}
