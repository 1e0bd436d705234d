/*
 * Print-only version of the day totals bar. The constructor stores an ActivityDayTotalsBar in a
 * dependency property and makes it the DataContext, so the template binds against it. Once the
 * template is applied, the main border is restyled with a thin black outline and every Label in
 * the visual tree gets a transparent background for monochrome output.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.Utils;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls
{
    public class ActivityDayRptTotalsPanel : ContentControl
    {
        #region Fields

            private StackPanel dayTotalsStack;

            public static DependencyProperty DayTotalsBarProperty;

        #endregion

        #region Static Constructors

            static ActivityDayRptTotalsPanel()
            {
                // Registered without metadata, so the bar property has no default value and no
                // change callback.
                DayTotalsBarProperty = DependencyProperty.Register("DayTotalsBar", typeof(ActivityDayTotalsBar), typeof(ActivityDayRptTotalsPanel));
                // Points the default style lookup at this type, so its own template is used
                // instead of the ContentControl one.
                FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayRptTotalsPanel), new FrameworkPropertyMetadata(typeof(ActivityDayRptTotalsPanel)));
            }

        #endregion

        #region Constructors

            public ActivityDayRptTotalsPanel()
            {
            }

            public ActivityDayRptTotalsPanel(ActivityDayTotalsBar dayTotalsBar)
            {
                DayTotalsBar = dayTotalsBar;
                // Template bindings resolve against the bar itself rather than against an
                // inherited context.
                this.DataContext = DayTotalsBar;
            }

        #endregion

        #region Public Members

            public ActivityDayTotalsBar DayTotalsBar
            {
                get
                {
                    return (ActivityDayTotalsBar)GetValue(DayTotalsBarProperty);
                }
                set
                {
                    SetValue(DayTotalsBarProperty, value);
                }
            }

        #endregion

        #region OnApplyTemplate

            public override void OnApplyTemplate()
            {
                base.OnApplyTemplate();

                // The template must contain elements named DayTotalsStack and MainBorder. A
                // missing part gives null, and that breaks the casts and setters below.
                dayTotalsStack = (StackPanel)Template.FindName("DayTotalsStack", this);
                
                Border mainBorder = (Border)Template.FindName("MainBorder", this);                
                // NaN lets the border size to its content rather than to a fixed width.
                mainBorder.Width = Double.NaN;
                mainBorder.BorderBrush = Brushes.Black;
                mainBorder.BorderThickness = new Thickness(1);

                StyleForBlackAndWhite();
            }

            /// <summary>
            /// at present we just shunt the default styles of the control,
            /// if we ever need to do more an individual control style,
            /// this method can be easily enough adapted to support this
            /// </summary>
            private void StyleForBlackAndWhite()
            {
                // The walk is recursive, so labels nested at any depth are cleared, not only
                // direct children.
                foreach (Label label in VisualTreeUtils.FindVisualChildren<Label>(this))
                {
                    label.Background = Brushes.Transparent;
                }                                
            }

        #endregion
    }
}
