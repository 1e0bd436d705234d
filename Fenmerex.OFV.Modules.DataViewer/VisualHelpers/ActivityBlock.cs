using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.ActivityTypes;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;

namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Interfaces;

    // *** Description of an activity block ***   
    public class ActivityBlock<T> : IActivityBlock where T : ActivityBlockType
    {
        int overlapAdj;
        int fourAndAHalfHourAdj;
        ActivityBlockType activityBlockType;

        #region Constructor

        /// <summary>
        /// Description of an activity block
        /// </summary>
        /// <param name="indexOfActivity"></param>
        /// <param name="startMinute"></param>
        /// <param name="duration"></param>
        /// <param name="dataStatus"></param>
        /// <param name="isOverlap"></param>
        /// <param name="isFourAndAHalfHour"></param>
        /// <param name="isFerry"></param>
        public ActivityBlock(
            int indexOfActivity,
            double startMinute,
            double duration,
            UnknownData dataStatus = UnknownData.AllDataPresent,
            bool isOutOfScope = false,
            bool isOverlap = false,
            bool isFourAndAHalfHour = false,
            bool isFerry = false,
            bool isZeroDisplayHeight = false,
            bool isManualEntry = false)
        {
            // unbox the T to a usable object
            activityBlockType = (T)Activator.CreateInstance(typeof(T));

            double blockHeight = (isZeroDisplayHeight) ? 0 : (int)activityBlockType.BlockHeight; // NB must cast from our enum type to an integer! Used to size the rectangle for the activity

            overlapAdj = Math.Abs(blockHeight - 5) < double.Epsilon ? 48 : 0; // if activity is an overlap, add a correction to Y pos
            fourAndAHalfHourAdj = Math.Abs(blockHeight - 12) < double.Epsilon ? 33 : 0; // if activity is 4:30 long, add a correction to Y pos

            Block = new Rect(startMinute, 45 - blockHeight - overlapAdj - fourAndAHalfHourAdj, duration, blockHeight);

            if (isOutOfScope)
            {
                Fill = activityBlockType.FindAppResource<SolidColorBrush>("OutOfScopeCyan");
                Line = activityBlockType.FindAppResource<SolidColorBrush>("OutOfScopeCyan");
            }
            else
            {
                Fill = activityBlockType.Fill;
                Line = activityBlockType.Line;
            }
            DataStatus = dataStatus;
            IsOverlap = isOverlap;
            IsFourAndAHalfHour = isFourAndAHalfHour;
            IsFerry = isFerry;
            IsManualEntry = isManualEntry;
            IsOutOfScope = isOutOfScope;
            IndexOfActivity = indexOfActivity;
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// A rectangle defining the location and size of the activity block.
        /// </summary>
        public Rect Block { get; private set; }

        /// <summary>
        /// The fill colour for this block.
        /// </summary>
        public Brush Fill { get; private set; }

        /// <summary>
        /// The Line colour for this block
        /// </summary>
        public Brush Line { get; private set; }

        public UnknownData DataStatus { get; private set; }

        public bool IsOverlap { get; private set; }

        public bool IsFourAndAHalfHour { get; private set; }

        public bool IsFerry { get; private set; }

        public bool IsOutOfScope { get; private set; }

        public bool IsManualEntry { get; private set; }

        public int IndexOfActivity { get; private set; }

        #endregion Properties

    public Tuple<Brush, Color> GetHighlightFill()
    {
      return activityBlockType.GetHighlightFill();
    }
  }
}
