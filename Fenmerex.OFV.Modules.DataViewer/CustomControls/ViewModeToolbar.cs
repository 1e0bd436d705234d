/*
 * Hosts a row of view-mode buttons in a templated WPF control and shows or hides them on request.
 * OnApplyTemplate finds the StackPanel named ViewModeStack, exposes its children as Children and
 * passes the toolbar to the stored host. SetVisibleButtons works on those children, so it must not
 * run before the template is applied, while Children is still null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Fenmerex.OFV.Modules.DataViewer.CustomControls.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
{
    public class ViewModeToolbar : ContentControl
    {
        #region == Fields ==

        private readonly IViewerHost viewerHost;
        private StackPanel viewModeStack;

        #endregion

        #region ++ Constructors/Destructors ++

        /// <summary>
        /// Static constructor for setting the DefaultStyleKey property of the type.
        /// </summary>
        static ViewModeToolbar()
        {
            // Makes the default style lookup use this type as its key, so the template comes from
            // a style keyed by ViewModeToolbar in the theme resources.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ViewModeToolbar), new FrameworkPropertyMetadata(typeof(ViewModeToolbar)));
        }

        /// <summary>
        /// Constructor for ViewModeToolbar
        /// </summary>
        /// <param name="viewerHost"></param>
        public ViewModeToolbar(IViewerHost viewerHost)
        {
            this.viewerHost = viewerHost;
        }

        #endregion

        #region == Properties ==

        public UIElementCollection Children { get; private set; }

        #endregion

        #region == Public Methods ==

        /// <summary>
        /// Apply template
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The cast needs a StackPanel of this name in the template; if none is found, the null
            // result fails on the next line.
            viewModeStack = (StackPanel)Template.FindName("ViewModeStack", this);
            Children = viewModeStack.Children;
            // Called after Children is assigned, so the host receives a toolbar whose buttons are
            // already reachable.
            viewerHost.HookUpViewModeToolbar(this);
			
            base.OnApplyTemplate();

            // Set after the base call as local values, which take precedence over values from the
            // style.
            Background = Brushes.White;
            BorderBrush = Brushes.Black;
            BorderThickness = new Thickness(1);
            HorizontalAlignment = HorizontalAlignment.Right;

        }

        /// <summary>
        /// Set Active buttons
        /// </summary>
        /// <param name="visibleButtons"></param>
        public void SetVisibleButtons(ViewModeButtons visibleButtons)
        {
            switch(visibleButtons)
            {
                case ViewModeButtons.All:
                    foreach (UIElement child in Children)
                    {
                        child.Visibility = Visibility.Visible;
                    }
                    break;

                // Only the first two children are touched: index 0 for ZoomIn, index 1 for
                // ZoomOut, and any others keep their visibility. Hidden keeps the button's layout
                // space, so the toolbar does not resize.
                case ViewModeButtons.ZoomIn:
                    Children[0].Visibility = Visibility.Visible;
                    Children[1].Visibility = Visibility.Hidden;
                    break;

                case ViewModeButtons.ZoomOut:
                    Children[0].Visibility = Visibility.Hidden;
                    Children[1].Visibility = Visibility.Visible;
                    break;

                // Unrecognised values show every child, the same as All.
                default:
                    foreach (UIElement child in Children)
                    {
                        child.Visibility = Visibility.Visible;
                    }
                    break;
            }
        }
        #endregion
    }
}
