/*
 * Base for the speed viewer modes: each mode subclass overrides ProcessTemplate and calls the
 * generic ProcessTemplate<T> with its time-ruler type. That method stores the SpeedViewer host,
 * creates the speed-value and time ruler hosts, and sizes the viewer's TimeRulerGlyphsCollection
 * from the ruler's GlyphGroupCount. It then fills the viewer's TimeRulerGlyphStack according to
 * whether the ruler is the five-minute, hour or day kind. The glyph-string helpers read the stored
 * host and glyph array, so they only work after ProcessTemplate<T> has set them.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.SpeedViewerTypes
{
    using CustomControls;
    using Data.Enums;
    using Interfaces;
    using RulerHelpers;
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using VisualHosts;
    using VisualHosts.RulerTypes;
    using VisualHosts.Interfaces;

    public abstract class SpeedViewerType : ISpeedViewerType
    {
        /// <summary>
        /// This is the same array as speedViewer.TimeRulerGlyphsCollection, so filling it here
        /// fills the viewer's.
        /// </summary>
        private Glyphs[] timeRulerGlyphsCollection;
        private SpeedViewer speedViewer;

        public SpeedViewerType(SpeedDataRange speedDataRange)
        {
            this.SpeedDataRange = speedDataRange;
        }

        #region Public Properties
        public DateTime StartTime { get; set; }
        public SpeedDataRange SpeedDataRange { get; set; }

        public UIElement SpeedRuler { get; private set; }
        public UIElement TimeRuler { get; private set; }
        #endregion

        #region Process Template
        /// <summary>
        /// The base has no ruler type to draw with, so calling it directly throws; subclasses
        /// supply one.
        /// </summary>
        public virtual void ProcessTemplate(object speedViewerHost)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Initialize controls to draw Speed and Time Rulers
        /// </summary>
        protected void ProcessTemplate<T>(object speedViewerHost)
            where T : IRulerType
        {
            speedViewer = (SpeedViewer)speedViewerHost;
            // T needs a public parameterless constructor. This instance is used only for its
            // GlyphGroupCount and to pick the glyph branch below.
            IRulerType rulerType = (IRulerType)Activator.CreateInstance(typeof(T));

            // Assign Speed and Time Ruler
            SpeedRuler = new RulerVisualHost<SpeedValueRuler>(false)
            {
                Width = 11,
                Height = 200,
                Visibility = Visibility.Visible,
                Margin = new Thickness(0, 0, 2, 0),
                VerticalAlignment = VerticalAlignment.Bottom
            };

            // A Double.NaN width lets the time ruler take its width from layout. The speed ruler
            // keeps a fixed 11 by 200 size, which fits the 11-unit longest tick and the y range up
            // to 199 that SpeedValueRuler draws.
            TimeRuler = new RulerVisualHost<T>(false)
            {
                Width = Double.NaN,
                Height = 25,
                Visibility = Visibility.Visible,
                Margin = new Thickness(9, 0, 15, 0),
            };

            // Assign new instance of ruler glyph collecion
            speedViewer.TimeRulerGlyphsCollection = new Glyphs[rulerType.GlyphGroupCount];
            timeRulerGlyphsCollection = speedViewer.TimeRulerGlyphsCollection;

            // Draw Time Ruler
            if (rulerType is SpeedFiveMinRuler)
            {
                // Fills 11 slots (0 to 10), so the five-minute ruler type needs a GlyphGroupCount
                // of at least 11; a smaller array makes the fill throw.
                speedViewer.TimeRulerGlyphString = GetFiveMinRulerGlyphString(speedViewer.StartTime);

                foreach (Glyphs glyphSet in timeRulerGlyphsCollection)
                    speedViewer.TimeRulerGlyphStack.Children.Add(glyphSet);
            }
            else if (rulerType is SpeedHourRuler)
            {
                // Sets TimeRulerGlyphIndices as a side effect, which must happen before
                // GetNewGlyphs below reads it. Only the start minute is used.
                speedViewer.TimeRulerGlyphString = GetHourRulerGlyphString(speedViewer.StartTime.Minute);

                speedViewer.TimeRulerGlyphStack.Children.Add
                        (speedViewer.GetNewGlyphs
                                    (0,
                                     false,
                                     speedViewer.TimeRulerGlyphString,
                                     speedViewer.TimeRulerGlyphIndices,
                                     false));
            }
            else if (rulerType is SpeedDayRuler)
            {
                // The day ruler uses fixed glyphs built from DateTime.MinValue, not from the
                // viewer's start time.
                speedViewer.TimeRulerGlyphStack.Children.Add
                                (new DayRulerGlyphs(DateTime.MinValue)
                                                            .GlyphSet);
            }
        }
        #endregion

        #region Ruler Glyph String Methods
        /// <summary>
        /// Builds five label pairs and a closing label: an "HH:mm " label, then a ":10 :20 :30 :40
        /// :50 " group, then the next minute's pair. For a start of 14:07 this yields 14:07, its
        /// group, 14:08 and so on up to 14:11 and its group, then 14:12 in slot 10. Only the
        /// closing label is returned.
        /// </summary>
        private string GetFiveMinRulerGlyphString(DateTime StartTime)
        {
            string workingGlyphString, glyphIndices;

            // Initialize vars
            DateTime showTimeFrom = StartTime;
            string spaceChar = char.ConvertFromUtf32(32);
            string colonChar = char.ConvertFromUtf32(58);
            int i = 0, j = 10, k = 0;

            // Build glyph string and glyphindices for can or bus hosts
            do
            {
                if (i > 0)
                    showTimeFrom = showTimeFrom.AddMinutes(1);

                if (i > 60)
                    showTimeFrom = showTimeFrom.AddHours(1);

                workingGlyphString = showTimeFrom.ToString("HH:mm") + spaceChar;

                // The index list has one ",N;" entry per character, so "HH:mm " gets six entries.
                // The trailing semicolon is cut off before use.
                glyphIndices = ",55;,55;,25;,55;,55;,47;";

                // The slot index k++ is evaluated before the argument k - 1, so both equal the old
                // k: slot 0 gets group index 0, and slot 1 gets 1.
                timeRulerGlyphsCollection[k++] = speedViewer.GetNewGlyphs(k - 1, true, workingGlyphString, glyphIndices.Substring(0, glyphIndices.Length - 1), true);
                workingGlyphString = string.Empty;
                glyphIndices = string.Empty;

                // j runs from 10 to 50, adding one four-character ":jj " label with four index
                // entries each. The label for 50 gets a different final entry.
                for (; (j > 0 && j < 60); j += 10)
                {
                    workingGlyphString += colonChar + j.ToString() + spaceChar;

                    if (j == 50)
                        glyphIndices += ",35;,55;,55;,102;";
                    else
                        glyphIndices += ",35;,55;,55;,155;";
                }

                timeRulerGlyphsCollection[k++] = speedViewer.GetNewGlyphs(k - 1, false, workingGlyphString, glyphIndices.Substring(0, glyphIndices.Length - 1), true);
                j = 10;

                i++;
            }
            while (i < 5);

            if (i > 0)
                showTimeFrom = showTimeFrom.AddMinutes(1);

            if (i > 60)
                showTimeFrom = showTimeFrom.AddHours(1);

            workingGlyphString = showTimeFrom.ToString("HH:mm") + spaceChar;

            glyphIndices = ",55;,55;,25;,55;,55;,47;";
            timeRulerGlyphsCollection[k] = speedViewer.GetNewGlyphs(k, true, workingGlyphString, glyphIndices.Substring(0, glyphIndices.Length - 1), true);

            return workingGlyphString;
        }

        /// <summary>
        /// Method to set the TimeRulerGlyphString and TimeRulerGlyphIndices properties.
        /// </summary>
        private string GetHourRulerGlyphString(int startMinute)
        {
            // Builds 61 minute labels, from startMinute to startMinute + 60, each ":m " with one
            // index entry per character. Minutes above 60 wrap by subtracting 60, while 60 itself
            // stays: for startMinute 45 the labels run :45 ... :60, then :1 ... :45. The index
            // string is stored on speedViewer, and the label string is returned.
            string workingGlyphString = string.Empty;
            string glyphIndices = string.Empty;

            string extraLongGlyphIndex = ",55;,55;,55;,135;";
            string longGlyphIndex = ",55;,55;,191;";
            string mediumGlyphIndex = ",55;,55;,55;,160;";
            string shortGlyphIndex = ",55;,55;,160;";

            string spaceChar = char.ConvertFromUtf32(32);
            string colonChar = char.ConvertFromUtf32(58);

            int minute = 0;
            int i = 0;

            // Do loop to assign glyph indexes
            do
            {
                minute = startMinute + i;

                // Index length follows the printed digits: two digits take a four-entry index, one
                // digit a three-entry one. The wrapped :9 (minute 69) uses its own three-entry
                // index.
                if (minute > 60)
                {
                    // Deal with time > 60 minutes

                    // Assign string to glyph
                    workingGlyphString += colonChar + (minute - 60).ToString() + spaceChar;

                    // Assign glyph size
                    if ((minute - 60) > 9)
                        glyphIndices += extraLongGlyphIndex;
                    else if (minute == 69)
                        glyphIndices += shortGlyphIndex;
                    else
                        glyphIndices += longGlyphIndex;
                }
                else
                {
                    // Deal with time upto 60 minutes

                    // Assign string to glyph
                    workingGlyphString += colonChar + minute.ToString() + spaceChar;

                    // Assign glyph size
                    if (minute > 9)
                        if (minute == 60)
                            glyphIndices += mediumGlyphIndex;
                        else
                            glyphIndices += extraLongGlyphIndex;
                    else
                        glyphIndices += longGlyphIndex;
                }

                i++;
            }
            while (i <= 60);

            // Drops the trailing semicolon so the list ends on its last entry.
            glyphIndices = glyphIndices.Substring(0, glyphIndices.Length - 1);
            speedViewer.TimeRulerGlyphIndices = glyphIndices;

            return workingGlyphString;
        }
        #endregion
    }
}
