/*
 * Prints one day of crew activity as a templated control. The constructor stores the activity
 * blocks, activities and overlaps for a vehicle and date, and it fills the header text.
 * OnApplyTemplate then fills named parts of the control template with a 24 hour glyph strip, a
 * time ruler, the activity chart and a notes panel. The totals and header strings are dependency
 * properties so the template can bind to them. The notes panel is built last, and its computed
 * height is published through NotesPanelHeight only once the template has been applied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;
using Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.RulerHelpers;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;
using System.Windows.Controls;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.Helpers
{
    public class CrewVisual : ContentControl
    {
        /// <summary>
        /// Set only by the data constructor; the parameterless constructor leaves these null, and
        /// AddNotesPanel then throws when counting them.
        /// </summary>
        private readonly IList<CardActivity> _activities;
        private readonly IList<Overlap> _overlaps;        
        private readonly IList<IActivityBlock> _activityDisplayBlocks;
        private readonly DateTime _date;

        public static DependencyProperty DateProperty = DependencyProperty.Register("Date", typeof(DateTime), typeof(CrewVisual));
        public static DependencyProperty DriverCrewActivityIndicatorProperty = DependencyProperty.Register("DriverCrewActivityIndicator", typeof(string), typeof(CrewVisual));

        /// <summary>
        /// Bindable text for the template; nothing in this class assigns it.
        /// </summary>
        public string DriverCrewActivityIndicator
        {
            get { return (string)GetValue(DriverCrewActivityIndicatorProperty); }
            set { SetValue(DriverCrewActivityIndicatorProperty, value); }
        }

        /// <summary>
        /// The totals are string properties with a null default; this class never computes them, so
        /// they stay null unless the caller sets them.
        /// </summary>
        public static readonly DependencyProperty DriveTotalProperty = DependencyProperty.Register("DriveTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty AvailableTotalProperty = DependencyProperty.Register("AvailableTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty OtherWorkTotalProperty = DependencyProperty.Register("OtherWorkTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty BreakTotalProperty = DependencyProperty.Register("BreakTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty RestTotalProperty = DependencyProperty.Register("RestTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty OutOfScopeTotalProperty = DependencyProperty.Register("OutOfScopeTotal", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty VehicleDetailsProperty = DependencyProperty.Register("VehicleDetails", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));
        public static readonly DependencyProperty DateDetailsProperty = DependencyProperty.Register("DateDetails", typeof(string), typeof(CrewVisual), new PropertyMetadata(null));

        public string DriveTotal
        {
            get { return (string)GetValue(DriveTotalProperty); }
            set { SetValue(DriveTotalProperty, value); }
        }

        public string AvailableTotal
        {
            get { return (string)GetValue(AvailableTotalProperty); }
            set { SetValue(AvailableTotalProperty, value); }
        }

        public string OtherWorkTotal
        {
            get { return (string)GetValue(OtherWorkTotalProperty); }
            set { SetValue(OtherWorkTotalProperty, value); }
        }

        public string BreakTotal
        {
            get { return (string)GetValue(BreakTotalProperty); }
            set { SetValue(BreakTotalProperty, value); }
        }

        public string RestTotal
        {
            get { return (string)GetValue(RestTotalProperty); }
            set { SetValue(RestTotalProperty, value);  }
        }

        public string OutOfScopeTotal
        {
            get { return (string)GetValue(OutOfScopeTotalProperty); }
            set { SetValue(OutOfScopeTotalProperty, value); }
        }

        public string VehicleDetails
        {
            get { return (string) GetValue(VehicleDetailsProperty); }
            set { SetValue(VehicleDetailsProperty, value); }
        }

        public string DateDetails
        {
            get { return (string)GetValue(DateDetailsProperty); }
            set { SetValue(DateDetailsProperty, value); }
        }

        /// <summary>
        /// Filled by AddNotesPanel during OnApplyTemplate, so it reads 0 until the template has
        /// been applied.
        /// </summary>
        public double NotesPanelHeight { get; set; }

        public CrewVisual() {
     }

        public CrewVisual(IList<IActivityBlock> activityDisplayBlocks, 
            IList<CardActivity> activities, IList<Overlap> overlaps, 
            DateTime date, string vrn)
        {
            _activityDisplayBlocks = activityDisplayBlocks;

            _activities = activities;
            _overlaps = overlaps;
            _date = date;

            // Header reads the vehicle label, " : ", the registration, ", " and the crew label,
            // with both labels taken from localized resources.
            VehicleDetails = string.Format("{0} : {1}, {2}", Fleetviewer.ofvVehicle, vrn, Fleetviewer.ofvCrew);
            // The date is written as two-digit day, abbreviated month name in the current culture
            // and four-digit year.
            DateDetails = String.Format("{0}: {1}", Fleetviewer.ofvDate, date.ToString("dd MMM yyyy"));
        }

        /// <summary>
        /// Each FindName result is cast directly, so a template that lacks one of these parts or
        /// supplies another element type fails here, or at the first Add, with an exception.
        /// </summary>
        public override void OnApplyTemplate()
        {
            const double totalWidth = 733;

            base.OnApplyTemplate();

            //find the background panel
            var panel = (StackPanel)Template.FindName("ActivityPanel", this);
            var rulerGlyphPanel = (Grid)Template.FindName("RulerGlyphStackPanel", this);
            var timeRulerPanel =  (StackPanel)Template.FindName("TimeRulerStackPanel", this);
            var notesBorder = (Border)Template.FindName("NotesBorder", this);

            var container = (Grid)Template.FindName("Container", this);

            // Ruler Glyphs (a 24 hour glyph)
            var glyphs = new DayRulerGlyphs(_date, false, false, false).GlyphSet;

            // NaN width lets the glyph strip size to its panel instead of keeping a fixed width.
            glyphs.Width = double.NaN;

            rulerGlyphPanel.Children.Add(glyphs);

            timeRulerPanel.Children.Add(new RulerVisualHost<ActivityDayRuler>(false, _date.ToString(), false));

            // Visual
            panel.Children.Add(new CrewActivityChartVisual(_activityDisplayBlocks));

            // Scale the background panel
            var transform = new ScaleTransform(.842, 1);

            // Scaling is horizontal only, so the panel height is left untouched; the rulers below
            // get their own factor.
            panel.RenderTransform = transform;
            
            var rulerTransform = new ScaleTransform(.84, 1);

            timeRulerPanel.RenderTransform = rulerTransform;
            // One ScaleTransform instance is shared by both ruler panels, so changing it rescales
            // both of them.
            rulerGlyphPanel.RenderTransform = rulerTransform;

            // Notes Panel added at the end because of its dynamic height
            AddNotesPanel(notesBorder);

            // Scale panels
            container.Width = totalWidth;
        }

        /// <summary>
        /// Counts are halved and rounded up before sizing, so every two items add one 16.3 step.
        /// With 5 overlaps and 4 activities, ovCount becomes 3 and actCount becomes 2, giving 20 +
        /// (23 + 48.9) + (23 + 32.6) = 147.5. An empty list adds nothing, not even its 23 base.
        /// </summary>
        private void AddNotesPanel(Border notes)
        {
            var ovCount = _overlaps.LongCount();
            var actCount = _activities.LongCount();


            var ovColumCount = ovCount/2.0;
            ovCount = (int)Math.Ceiling(ovColumCount);


            var actColumCount = actCount/2.0;
            actCount = (int)Math.Ceiling(actColumCount);

            double notesHeight = 20;

            if (ovCount > 0)
            {
                notesHeight += 23 + (16.3*ovCount);
            }
            if (actCount > 0)
            {
                notesHeight += 23 + (16.3 * actCount);
            }

            NotesPanelHeight = notesHeight;

            // NaN width lets the notes panel fill the border horizontally while its height stays
            // fixed at the computed value.
            notes.Child = new ActivityDayRptNotesPanel(_overlaps, _activities){Height = notesHeight, Width = Double.NaN};
        }

        /// <summary>
        /// Clears any fixed width, caps the width at 733 and stretches the element horizontally,
        /// then returns the same element so calls can be chained.
        /// </summary>
        private T SetStyles<T>(T element, double maxWidth) where T : FrameworkElement
        {
            element.Width = double.NaN;
            element.MaxWidth = 733;
            element.HorizontalAlignment = HorizontalAlignment.Stretch;
            return element;
        }
    }
}
