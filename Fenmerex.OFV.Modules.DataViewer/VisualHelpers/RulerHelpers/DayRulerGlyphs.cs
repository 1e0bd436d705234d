/*
 * Builds the WPF Glyphs element that labels the hours along the day ruler. GetRulerGlyphIndices
 * produces the Indices text, one ';'-separated entry per digit giving an advance width and
 * horizontal offset in hundredths of the em size, and GetRulerGlyphs writes the matching
 * UnicodeString of 24 consecutive hours plus one closing character, so both must walk the same
 * hours in the same order. Spacing depends on whether the ruler is unzoomed, zoomed on screen, or
 * zoomed for print, which also forces _isZoomed.
 */
using System;
using System.IO;
using System.Windows.Documents;
using System.Windows.Media;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.Utils;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.RulerHelpers
{
    /// <summary>
    /// This is a specialised class to create the glyphs for the Day Ruler.
    /// </summary>
    public class DayRulerGlyphs
    {
        readonly DateTime _startDate;
        readonly bool _isZoomed;
        readonly double _pixelsToFontPointsRatio;
        readonly bool _doNotRenderLastZero;

        /// <summary>
        /// Used both as FontRenderingEmSize and as the points-per-em divisor that turns a pixel
        /// distance into Indices units.
        /// </summary>
        readonly double _fontSizePoints = 12.0;

        public DayRulerGlyphs(DateTime startDate, bool isZoomed = false, bool isSpeedDayRuler = false, bool doNotRenderLastZero = false)
        {
            // Hour and Minute of this value are both zero, so the ruler starts at hour 0 and every
            // startMinute-dependent branch below takes its zero case.
            _startDate = DateTime.MinValue.AddDays(1); //for Dayruler we only are interested in the time component
            // zoomForPrintIsInProgress is used to force the resize of the Glyphs for both Speed andActivity Day Ruler,
            // as these rulers have no value for the IsZoomed propertySet.
            _isZoomed = DataViewerConfiguration.ZoomForPrintIsInProgress ? true : isZoomed;
            _doNotRenderLastZero = doNotRenderLastZero;
            _pixelsToFontPointsRatio = (4.0 / 3.0);

            GlyphSet = GetRulerGlyphs(GetRulerGlyphIndices(isSpeedDayRuler));
        }

        public Glyphs GlyphSet { get; set; }

        string GetRulerGlyphIndices(bool isSpeedDayRuler = false)
        {
            int startHour = _startDate.Hour;
            int startMinute = _startDate.Minute;
            bool renderFractionalDay = _startDate.Hour == 0 && startMinute == 0;

            double spriteStart = 0;
            double middleSpriteOffset = 0;
            double oneDigitSpriteStart = 0;
            spriteStart = 51;
            middleSpriteOffset = 50;
            // Gives 26.5 unzoomed or zoomed for print, 41 zoomed on screen; used only for the
            // second digit of 23.
            oneDigitSpriteStart = 39 - (_isZoomed ? DataViewerConfiguration.ZoomForPrintIsInProgress ? 12.5 : -2 : 12.5);

            double doubleDigitNoMinOffset = 0;
            double doubleDigitMinOffset = 0;
            doubleDigitNoMinOffset = _isZoomed ? 0 : 0;
            doubleDigitMinOffset = _isZoomed ? DataViewerConfiguration.ZoomForPrintIsInProgress ? 0 : 2 : 0;

            double zoomFactor = _isZoomed ? DataViewerConfiguration.ChartZoomFactor : 1;
            // Screen zoom stretches every advance 4.6 times; print zoom keeps spacing at 1 and
            // instead divides the quarter-hour correction by 4.6 below.
            double spacingZoomFactor = _isZoomed ? DataViewerConfiguration.ZoomForPrintIsInProgress ? 1.0 : 4.6 : 1.0;
            // 1 only when zoomed on screen, used as a multiplier that adds the zoom-only extras to
            // advances.
            int isZoomed = _isZoomed ? DataViewerConfiguration.ZoomForPrintIsInProgress ? 0 : 1 : 0;

            double hourLargeStepOffset = 12 * DataViewerConfiguration.DayPixelsPerFiveMins;

            double hourSmallStepOffset = (startMinute / 5.0) * DataViewerConfiguration.DayPixelsPerFiveMins;
            double hourOffset = 0.0;

            double hourGlyphFractionalOffset = 100.0;

            // Only quarter-hour start minutes get a correction, which depends on whether the start
            // hour is before 9; any other minute resets it to 0.
            switch (startMinute)
            {
                case 15:
                    if (startHour < 9)
                        hourGlyphFractionalOffset += 12.5;
                    else
                        hourGlyphFractionalOffset -= 12.5; break;
                case 30:
                    if (startHour < 9)
                        hourGlyphFractionalOffset -= 12.5;
                    else
                        hourGlyphFractionalOffset -= 50; break;
                case 45:
                    if (startHour < 9)
                        hourGlyphFractionalOffset -= 62.5;
                    else
                        hourGlyphFractionalOffset -= 100; break;
                default: hourGlyphFractionalOffset = 0; break;
            }

            if (DataViewerConfiguration.ZoomForPrintIsInProgress)
                hourGlyphFractionalOffset = hourGlyphFractionalOffset / 4.6;

            // The gap to the next full hour becomes Indices units: pixels to points, divided by
            // the 12-point em, times 100; a 40-pixel gap is 30 points, 2.5 em, 250 units, then
            // scaled and corrected for the quarter hour. Unzoomed rulers keep offset 0.
            if (Math.Abs(hourSmallStepOffset) > Double.Epsilon)
                hourOffset = _isZoomed ? (renderFractionalDay ? 0 : ConvertPixelsToPoints(hourLargeStepOffset - hourSmallStepOffset) / _fontSizePoints * 100.0 * spacingZoomFactor + hourGlyphFractionalOffset) : 0;

            int plusOneIfMinutesIsNotZero = (startMinute == 0 ? 0 : 1);
            #region build glyphIndices
            
            string glyphIndices = string.Empty;
            bool firstTime = true;

            double hourNumberFloat = (int)hourOffset;

            // Runs 24 times, one per hour label, matching the 24 hours GetRulerGlyphs writes.
            for (int i = startHour + plusOneIfMinutesIsNotZero; i <= startHour + 23 + plusOneIfMinutesIsNotZero; i++)
            {
                //start with the first label character (the part of the number before the point)
                if (firstTime && !_isZoomed) // blank this space out with a zero below
                {
                    // Unzoomed, the first label gets a single entry with advance 286 (235 + 51)
                    // and a -15 offset.
                    glyphIndices += string.Format(",{0},-15;", 235 * zoomFactor + spriteStart);
                    firstTime = false;
                }
                else
                {
                    hourOffset = hourNumberFloat;

                    #region in String Variations based on hour and min selection
                    if (_isZoomed && i <= 9)
                        hourOffset -= 22.5;
                    if (_isZoomed && i < 9 && startMinute == 30)
                        hourOffset -= 12.5;
                    if (_isZoomed && i == 9 && startMinute == 30)
                        hourOffset -= 7.5;
                    if (_isZoomed && i >= 9 && startMinute == 15 && startHour < 9)
                        hourOffset += 12.5;
                    #endregion

                    // Truncation keeps the offset whole, so its text carries no decimal separator
                    // into the comma-separated Indices.
                    hourOffset = (int)hourOffset;

                    // Maps the counter back to an hour of day: 24 becomes 0 and 25 becomes 1.
                    int offsetForMinutes = i <= 23 ? i : i == 24 ? 0 : i - 24;

                    DebugTrace.WriteLine("rulerGlyph Specification for hour i=" + i, false, 99);
                    DebugTrace.WriteLine("rulerGlyph Specification for hour=" + offsetForMinutes, false, 99);

                    // Hours 0 to 8 take one entry; unzoomed the advance is 301, which at 12 points
                    // is 36.12 points or about 48 pixels.
                    if (offsetForMinutes <= 8)
                    {
                        // if the required hour has rolled over into the next day, only add the last zero when it is to be rendered
                        if (i != 24 || (i == 24 && !_doNotRenderLastZero))
                        {
                            glyphIndices += string.Format(",{0}," + hourOffset + ";", (int)(250 * spacingZoomFactor + spriteStart + doubleDigitNoMinOffset));
                        }
                        
                    }
                    // Hour 9 gets a single entry: 261 unzoomed, 1152 zoomed on screen.
                    if (offsetForMinutes == 9)
                        glyphIndices += string.Format(",{0}," + hourOffset + ";", (int)(210 * spacingZoomFactor + (isZoomed * 135 + spriteStart + doubleDigitNoMinOffset)));
                    // Two-digit hours need two entries, the first digit advancing 55 and the
                    // second carrying the gap to the next label: 246 unzoomed, 1144 zoomed on
                    // screen.
                    if (offsetForMinutes > 9 && i < 23)
                        glyphIndices += string.Format(",55," + hourOffset + ";,{0}," + hourOffset + ";", (int)((196 + isZoomed * (40 + doubleDigitMinOffset)) * spacingZoomFactor + middleSpriteOffset));
                    if (offsetForMinutes > 9 && i > 23)
                        glyphIndices += string.Format(",55," + hourOffset + ";,{0}," + hourOffset + ";", (int)((196 + isZoomed * (40 + doubleDigitMinOffset)) * spacingZoomFactor + middleSpriteOffset));
                    // When the counter is 23 neither two-digit case above matches, so hour 23 gets
                    // its own pair: 256 unzoomed, 1168 zoomed on screen.
                    if (offsetForMinutes == 23)
                        glyphIndices += string.Format(",55," + hourOffset + ";,{0}," + hourOffset + ";", (int)((230 + isZoomed * 15) * spacingZoomFactor + oneDigitSpriteStart));

                    firstTime = false;


                }
            }
            #endregion
            DebugTrace.WriteLine("rulerGlyphIndices=" + glyphIndices, false, 99);
            return glyphIndices;

        }

        Glyphs GetRulerGlyphs(string glyphIndices)
        {
            String glyphContent = "";

            int startHour = _startDate.Hour;
            int startMinute = _startDate.Minute;
            int plusOneIfMinutesIsNotZero = (startMinute == 0 ? 0 : 1);
            startHour += plusOneIfMinutesIsNotZero;

            // From midnight this writes 0 to 9 then 10 to 23, 38 digits, matching the 38 index
            // entries built for that start.
            for (int i = 0; i <= 23; i++)
            {
                // String defines the numerical skeleton to use for obtaining the indices of the actual numbers
                // REMARK: For a purely horizontal ruler the number "-" does not work. Instead use " ". 
                glyphContent += startHour.ToString();
                startHour = startHour == 23 ? 0 : startHour + 1;
            }
            
                // startHour has wrapped back by now, so from midnight this adds a 0 after the
                // indexed digits, or a space when the last zero is suppressed or the start is off
                // the hour.
                if (startMinute == 0 && !_doNotRenderLastZero)
                    glyphContent += startHour == 24 ? "0" : startHour.ToString();
                else
                    glyphContent += " ";
            

            // Width NaN lets the element size to its glyphs; OriginY 12 puts the baseline one em
            // down; the font is read from TIMES.TTF in the system Fonts folder.
            Glyphs glyphSet = new Glyphs
            {
                Width = Double.NaN,
                FontUri = new Uri(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Fonts), "TIMES.TTF"), UriKind.Absolute),
                FontRenderingEmSize = _fontSizePoints,
                StyleSimulations = StyleSimulations.None,
                UnicodeString = glyphContent,
                Indices = glyphIndices,
                Fill = new SolidColorBrush(Color.FromRgb(18, 18, 153)),
                OriginX = 2.0,
                OriginY = 12
            };

            DebugTrace.WriteLine("rulerGlyphs=" + glyphSet.UnicodeString, false, 99);

            return glyphSet;
        }

        /// <summary>
        /// At 4/3 pixels per point, 40 pixels are 30 points.
        /// </summary>
        double ConvertPixelsToPoints(double pixels)
        {
            return pixels / _pixelsToFontPointsRatio;
        }

        double ConvertPointsToPixels(double points)
        {
            return points * _pixelsToFontPointsRatio;
        }
    }
}
