using System;
using System.Windows;
using System.Windows.Media;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes
{
    /// <summary>
    /// A base class that holds the unique type characteristics for the various driver and 
    /// co-driver duty activities.
    /// </summary>
    public class ActivityBlockType : IActivityBlockType
    {
        Application application = Application.Current;

        /// <summary>
        /// Gets or sets the height of the block.
        /// </summary>
        /// <value>
        /// The height of the block.
        /// </value>
        public ActivityBlockHeight BlockHeight { get; protected set; }

        /// <summary>
        /// Gets the activity's fill.
        /// </summary>
        /// <value>
        /// The fill for the requested activity.
        /// </value>
        public Brush Fill { get; protected set; }

        /// <summary>
        /// Gets the activity's gradient fill.
        /// </summary>
        /// <value>
        /// The gradient fill for the requested activity.
        /// </value>
        public Brush GradientFill { get; protected set; }

        /// <summary>
        /// Gets the activity's outline colour.
        /// </summary>
        /// <value>
        /// The activity's outline colour
        /// </value>
        public Brush Line { get; protected set; }

        /// <summary>
        /// Finds the application resource.
        /// </summary>
        /// <typeparam name="T">The resource type to cast the content to.</typeparam>
        /// <param name="resourceKey">Key of the resource.</param>
        /// <returns>Base type resource relating to the resource key</returns>
        public T FindAppResource<T>(string resourceKey)
        {
            return (T)application.FindResource(resourceKey);
        }

        /// <summary>
        /// allows us to obtain an appropriate Tuple containing 
        /// the fill to use for highlighting and the end colour for that gradient 
        /// </summary>
        /// <returns>gradient and end colours to use for highlighted fill version</returns>
        public Tuple<Brush, Color> GetHighlightFill()
        {
            LinearGradientBrush initalGradient = (LinearGradientBrush)GradientFill;
            LinearGradientBrush newGradient = new LinearGradientBrush();
            newGradient.EndPoint = initalGradient.EndPoint;
            newGradient.StartPoint = initalGradient.StartPoint;

            var midColor = initalGradient.GradientStops[(initalGradient.GradientStops.Count - 1) / 2].Color;
           
            int gradNum = 0;
            foreach (GradientStop stop in initalGradient.GradientStops)
            {
                float lightenStop = gradNum == 1 ? 0.3f : 0.55f; // set our lerping to be proportional to where the color comes in the gradient
                newGradient.GradientStops.Add(new GradientStop(ColourLightener.Lerp(stop.Color, Colors.White, lightenStop), stop.Offset));
                gradNum++;
            }

            return new Tuple<Brush, Color>(newGradient, midColor);
        }
    }
}
