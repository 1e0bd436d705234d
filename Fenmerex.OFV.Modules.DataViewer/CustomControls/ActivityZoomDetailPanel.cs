/*
 * A lookless control that only holds the values its panel shows: eight strings, start and end
 * DateTimes, a double Duration and a Visibility. Each is a dependency property, so a template or
 * bindings can read and set it. It computes nothing itself: Duration is not derived from StartTime
 * and EndTime, and no value is formatted or checked here. Its visuals come from the default style
 * WPF looks up for this type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers;

namespace Fenmerex.OFV.Modules.DataViewer.CustomControls
    {
    public class ActivityZoomDetailPanel : Control
        {
        /// <summary>
        /// Registration without metadata gives no change callbacks, validation or coercion. Each
        /// property starts at its type's default: null for the strings, DateTime.MinValue for
        /// StartTime and EndTime, and 0 for Duration. NotificationPanelVisibility starts at
        /// Visibility.Visible, the enum's zero value, until a caller sets Hidden or Collapsed.
        /// </summary>
        static ActivityZoomDetailPanel()
            {
            ActivityStartTimeLabelProperty = DependencyProperty.Register("ActivityStartTimeLabel", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            ActivityEndTimeLabelProperty = DependencyProperty.Register("ActivityEndTimeLabel", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            ActivityDurationLabelProperty = DependencyProperty.Register("ActivityDurationLabel", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            MinutesLabelProperty = DependencyProperty.Register("MinutesLabel", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            ActivityContextEntityLabelProperty = DependencyProperty.Register("ActivityContextEntityLabel", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            EntityCardOrVrnNumberProperty = DependencyProperty.Register("EntityCardOrVrnNumber", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            DriverNameProperty = DependencyProperty.Register("DriverName", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            StartTimeProperty = DependencyProperty.Register("StartTime", typeof (DateTime),
                                                                         typeof (ActivityZoomDetailPanel));
            EndTimeProperty = DependencyProperty.Register("EndTime", typeof (DateTime),
                                                                         typeof (ActivityZoomDetailPanel));
            DurationProperty = DependencyProperty.Register("Duration", typeof (double),
                                                                         typeof (ActivityZoomDetailPanel));
            NotificationsProperty = DependencyProperty.Register("Notifications", typeof (string),
                                                                         typeof (ActivityZoomDetailPanel));
            NotificationPanelVisibilityProperty = DependencyProperty.Register("NotificationPanelVisibility", typeof (Visibility),
                                                                         typeof (ActivityZoomDetailPanel));
            // Makes WPF look up a default style keyed by this type; without a style supplying a
            // template, the control renders nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ActivityZoomDetailPanel),
                                                     new FrameworkPropertyMetadata(typeof (ActivityZoomDetailPanel)));
            }

        /// <summary>
        /// Each static field is assigned once in the static constructor, which runs before any
        /// instance is created, so every getter and setter below finds its property registered.
        /// </summary>
        public static DependencyProperty ActivityStartTimeLabelProperty;
        /// <summary>
        /// The label strings carry only text; nothing here ties ActivityStartTimeLabel to StartTime
        /// or the other labels to their values.
        /// </summary>
        public string ActivityStartTimeLabel
            {
            get { return (string)GetValue(ActivityStartTimeLabelProperty); }
            set { SetValue(ActivityStartTimeLabelProperty, value); }
            }

        public static DependencyProperty ActivityEndTimeLabelProperty;
        public string ActivityEndTimeLabel
            {
            get { return (string)GetValue(ActivityEndTimeLabelProperty); }
            set { SetValue(ActivityEndTimeLabelProperty, value); }
            }

        public static DependencyProperty ActivityDurationLabelProperty;
        public string ActivityDurationLabel
            {
            get { return (string)GetValue(ActivityDurationLabelProperty); }
            set { SetValue(ActivityDurationLabelProperty, value); }
            }

        public static DependencyProperty MinutesLabelProperty;
        public string MinutesLabel
            {
            get { return (string)GetValue(MinutesLabelProperty); }
            set { SetValue(MinutesLabelProperty, value); }
            }

        public static DependencyProperty ActivityContextEntityLabelProperty;
        public string ActivityContextEntityLabel
            {
            get { return (string)GetValue(ActivityContextEntityLabelProperty); }
            set { SetValue(ActivityContextEntityLabelProperty, value); }
            }

        public static DependencyProperty EntityCardOrVrnNumberProperty;
        public string EntityCardOrVrnNumber
            {
            get { return (string)GetValue(EntityCardOrVrnNumberProperty); }
            set { SetValue(EntityCardOrVrnNumberProperty, value); }
            }

        public static DependencyProperty DriverNameProperty;
        public string DriverName
            {
            get { return (string)GetValue(DriverNameProperty); }
            set { SetValue(DriverNameProperty, value); }
            }

        public static DependencyProperty StartTimeProperty;
        /// <summary>
        /// StartTime and EndTime are independent values; no order between them is enforced, so an
        /// EndTime earlier than StartTime is accepted as set.
        /// </summary>
        public DateTime StartTime
            {
            get { return (DateTime)GetValue(StartTimeProperty); }
            set { SetValue(StartTimeProperty, value); }
            }

        public static DependencyProperty EndTimeProperty;
        public DateTime EndTime
            {
            get { return (DateTime)GetValue(EndTimeProperty); }
            set { SetValue(EndTimeProperty, value); }
            }

        public static DependencyProperty DurationProperty;
        /// <summary>
        /// Duration is stored as given, with no unit or relation to StartTime and EndTime enforced;
        /// callers keep it consistent with them.
        /// </summary>
        public double Duration
            {
            get { return (double) GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
            }

        /// <summary>
        /// Setting Notifications does not change NotificationPanelVisibility, which callers set
        /// themselves.
        /// </summary>
        public static DependencyProperty NotificationsProperty;
        public string Notifications
            {
            get { return (string)GetValue(NotificationsProperty); }
            set { SetValue(NotificationsProperty, value); }
            }

        public static DependencyProperty NotificationPanelVisibilityProperty;
        /// <summary>
        /// Accepts Visible, Hidden or Collapsed; WPF layout keeps space for Hidden but not for
        /// Collapsed.
        /// </summary>
        public Visibility NotificationPanelVisibility
            {
            get { return (Visibility)GetValue(NotificationPanelVisibilityProperty); }
            set { SetValue(NotificationPanelVisibilityProperty, value); }
            }
        }
    }
