/*
 * Builds the notes section of a printed activity-day report: a templated WPF control that, once
 * its template is applied, fills named list boxes with overlap periods and manual-entry periods.
 * The owner supplies both sequences through the constructor. OnApplyTemplate then looks up the
 * template parts, adjusts the border and widths, and calls PopulateNotes. PopulateNotes writes
 * each group under a translated heading and spreads its entries across the left and middle lists.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Modules.DataViewer.Libraries.ActivityViewer;

namespace Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls
{
    public class ActivityDayRptNotesPanel : Control
    {
        #region Fields        
        /// <summary>
        /// Read only inside PopulateNotes, after the template has been applied.
        /// </summary>
        private readonly IEnumerable<Overlap> overlaps;
        private readonly IEnumerable<CardActivity> manualEntries;

        private ListBox leftList;
        private ListBox middleList;
        private ListBox rightList;
        #endregion Fields

        /// <summary>
        /// Makes WPF look up the theme style keyed to this type, which supplies the template and
        /// its named parts.
        /// </summary>
        static ActivityDayRptNotesPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ActivityDayRptNotesPanel),
                new FrameworkPropertyMetadata(typeof(ActivityDayRptNotesPanel)));
        }

        #region Constructors

        public ActivityDayRptNotesPanel()
        {
        }

        public ActivityDayRptNotesPanel(IEnumerable<Overlap> overlaps, IEnumerable<CardActivity> manualEntries)
        {
            this.overlaps = overlaps;
            this.manualEntries = manualEntries;
        }
        #endregion Constructors

        #region Methods

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // MainBorder is used without a null check, unlike DayNotesStack, so the template must
            // define it.
            var mainBorder = (Border)Template.FindName("MainBorder", this);

            // NaN is WPF's Auto width, so the border sizes to its content or container.
            mainBorder.Width = Double.NaN;
            mainBorder.BorderBrush = Brushes.Black;
            // No top edge, so the panel can sit directly under a section that already draws that
            // line.
            mainBorder.BorderThickness = new Thickness(1, 0, 1, 1);

            var notesStack = (StackPanel)Template.FindName("DayNotesStack", this);
            if (notesStack != null)
            {
                notesStack.Width = Double.NaN;
            }

            this.leftList = (ListBox)Template.FindName("LeftList", this);
            this.middleList = (ListBox)Template.FindName("MiddleList", this);
            this.rightList = (ListBox)Template.FindName("RightList", this);

            // Runs only after the list fields are assigned, because PopulateNotes writes into
            // them.
            this.PopulateNotes();
        }

        private void PopulateNotes()
        {
            var count = 0;
            foreach (var item in overlaps)
            {
                // The heading always goes to the left list, just before the group's first entry.
                if (count == 0)
                {
                    this.leftList.Items.Add(Fenmerex.OFV.Resources.Utils.Translate("ofvOverlaps") + ":");
                }

                // Even indexes go left and odd indexes go to the middle. With three overlaps, the
                // left list holds the heading, #0 and #2, and the middle list holds #1.
                var remainder = count % 2;
                switch (remainder)
                {
                    case 0:
                        // The start and end times go through a string and are parsed back with the
                        // current culture, then formatted as "dd MMM yyyy HH:mm:ss".
                        this.leftList.Items.Add(DateTime.Parse(item.StartTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss") + " - " + DateTime.Parse(item.EndTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss"));
                        break;
                    default:
                        middleList.Items.Add((DateTime.Parse(item.StartTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture)).ToString("dd MMM yyyy HH:mm:ss") + " - " + DateTime.Parse(item.EndTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss"));
                        break;
                }
                count++;
            }

            // Manual entries are appended after the overlaps, with their index restarting at zero.
            var count2 = 0;
            foreach (var item in manualEntries)
            {
                if (count2 == 0)
                {
                    this.leftList.Items.Add(Fenmerex.OFV.Resources.Utils.Translate("ofvManualEntry") + ":");
                }

                var remainder = count2 % 2;
                switch (remainder)
                {
                    case 0:
                        this.leftList.Items.Add(DateTime.Parse(item.StartTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss") + " - " + DateTime.Parse(item.EndTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss"));
                        break;
                    default:
                        middleList.Items.Add((DateTime.Parse(item.StartTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture)).ToString("dd MMM yyyy HH:mm:ss") + " - " + DateTime.Parse(item.EndTime.ToString(), System.Threading.Thread.CurrentThread.CurrentCulture).ToString("dd MMM yyyy HH:mm:ss"));
                        break;
                }
                count2++;
            }
        }
        #endregion Methods

    }
}
