#region Using Directives

using System;
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Modules.DataViewer.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces;
using Fenmerex.OFV.Modules.DataViewer.VisualHosts.RulerTypes;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts
    {
    /// <summary>
    /// Hosts the ruler drawing, usually placed at top in activity viewer
    /// </summary>
    public class RulerVisualHost<T> : FrameworkElement
        where T : IRulerType
        {
        #region Fields

        private readonly bool _isSevenDayZoomOut;
        public bool IsZoomed;
        private readonly IRulerType _rulerType;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RulerVisualHost{T}" /> class.
        /// </summary>
        /// <param name="isZoomed">if set to <c>true</c> [is zoomed].</param>
        /// <param name="startDateTime">The start date time.</param>
        /// <param name="isSevenDayZoomOut">if set to <c>true</c> [is seven day zoom out].</param>
        public RulerVisualHost(bool isZoomed, string startDateTime = null, bool isSevenDayZoomOut = false)
            {
            HorizontalAlignment = HorizontalAlignment.Left;
            Margin = new Thickness(3, 0, 0, 0);
            DateTime startDate = DateTime.MinValue.AddDays(1);
            if (startDateTime != null)
                {
                startDate = DateTime.Parse(startDateTime);
                }

            IsZoomed = DataViewerConfiguration.ZoomForPrintIsInProgress ? true : isZoomed;
            Children = new VisualCollection(this);
            _rulerType = Activator.CreateInstance<T>();
            _isSevenDayZoomOut = isSevenDayZoomOut;
            if (_rulerType is IActivityTimeRulerType)
                {
                IActivityTimeRulerType activityTimeRulerType = (IActivityTimeRulerType)_rulerType;
                activityTimeRulerType.DrawRuler(this, startDate, _isSevenDayZoomOut);
                }
            else
                {
                _rulerType.DrawRuler(this);
                }
            }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the children.
        /// </summary>
        /// <value>The children.</value>
        public VisualCollection Children { get; set; }

        /// <summary>
        /// Gets the type of the ruler.
        /// </summary>
        /// <value>The type of the ruler.</value>
        public T RulerType
            {
            get
                {
                return (T)_rulerType;
                }
            }
        #endregion

        #region Overridden Properties

        protected override int VisualChildrenCount
            {
            get
                {
                return Children.Count;
                }
            }

        #endregion

        #region Overridden Methods

        protected override Visual GetVisualChild(int index)
            {
            if (index < 0 || index >= Children.Count)
                {
                throw new ArgumentOutOfRangeException();
                }

            return Children[index];
            }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates the drawing visual line
        /// </summary>
        public virtual XDrawingVisual CreateDrawingVisualLine(Point start, Point end, double penThickness = 1)
            {
            var drawingVisual = new XDrawingVisual();
            var drawingContext = drawingVisual.RenderOpen();
            var brush = Brushes.Black;
            brush = new SolidColorBrush(Color.FromRgb(0x12, 0x12, 0x99));
            var pen = new Pen(brush, penThickness);
            // align line drawing to whole pixels         
            double halfPenWidth = pen.Thickness / 2;

            var guidelines = new GuidelineSet();
            guidelines.GuidelinesX.Add(start.X + halfPenWidth);
            guidelines.GuidelinesX.Add(end.X + halfPenWidth);
            guidelines.GuidelinesY.Add(start.Y + halfPenWidth);
            guidelines.GuidelinesY.Add(end.Y + halfPenWidth);
            drawingContext.PushGuidelineSet(guidelines);
            drawingContext.DrawLine(pen, start, end);
            drawingContext.Pop();
            drawingContext.Close();
            return drawingVisual;
            }

        #endregion
        }
    }
