/*
 * Shows the title block of a printed activity-day report: a chart title and a translated date
 * line. The constructor stores the title text and date and makes the control its own DataContext.
 * OnApplyTemplate then adjusts the template's border and title stack and fills the two dependency
 * properties that the template binds to.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Fenmerex.OFV.Resources;

// ReSharper disable once CheckNamespace
namespace Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls
{
    public class ActivityDayRptTitlePanel : Control
    {
        /// <summary>
        /// Registered without metadata, so both properties stay null until PopulateTitle runs.
        /// </summary>
        public static DependencyProperty ChartTitleProperty = DependencyProperty.Register("ChartTitle", typeof (string), typeof(ActivityDayRptTitlePanel));
        public static DependencyProperty StartDateProperty = DependencyProperty.Register("StartDate", typeof(string), typeof (ActivityDayRptTitlePanel));

        private readonly System.DateTime startDate;
        private readonly string dayTitle;

        static ActivityDayRptTitlePanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayRptTitlePanel), new FrameworkPropertyMetadata(typeof(ActivityDayRptTitlePanel)));
        }

        public ActivityDayRptTitlePanel(System.DateTime startDate, string dayTitle)
        {
            this.startDate = startDate;
            this.dayTitle = dayTitle;
            // Lets template bindings resolve ChartTitle and StartDate against this control without
            // a set source.
            DataContext = this;// This panel itself is the datasource
        }

        public string ChartTitle
        {
            get { return (string)GetValue(ChartTitleProperty); }
            set { SetValue(ChartTitleProperty, value); }
        }

        public string StartDate
        {
            get { return (string)GetValue(StartDateProperty); }
            set { SetValue(StartDateProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            var border = (Border)Template.FindName("MainBorder", this);
            // NaN means automatic width, so the border sizes to its content instead of a fixed
            // value; the template must contain a Border named MainBorder, while DayTitleStack is
            // optional.
            border.Width = double.NaN;
            border.BorderBrush = Brushes.Black; // Chart will have a border on it
            border.BorderThickness = new Thickness(1);
            var dayTitleStack = (StackPanel)Template.FindName("DayTitleStack", this);
            if (dayTitleStack != null)
            {
                dayTitleStack.Width = double.NaN;
            }

            PopulateTitle();
        }

        /// <summary>
        /// Populates the title information for the Chart.
        /// </summary>
        private void PopulateTitle()
        {
            ChartTitle = dayTitle;
            // Two-digit day, month abbreviation from the current culture and four-digit year,
            // after the translated label and a colon.
            StartDate = Fenmerex.OFV.Resources.Utils.Translate("ofvDate") + ": " + startDate.ToString("dd MMM yyyy");
        }
    }
}
