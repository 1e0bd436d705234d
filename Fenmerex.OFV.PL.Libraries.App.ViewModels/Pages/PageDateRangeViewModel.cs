#region Imports

using System;
using System.Diagnostics;


using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Resources.Properties;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    ///     The page date range view model.
    /// </summary>
    public sealed class PageDateRangeViewModel : PageViewModel
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly IDateRange _model;

        /// <summary>
        ///     Defines the _fromDate
        /// </summary>
        private DateTime? _fromDate;

        /// <summary>
        ///     Defines the _toDate
        /// </summary>
        private DateTime? _toDate;

        /// <summary>
        /// Defines the _minDate.
        /// </summary>
        private DateTime _minDate;

        /// <summary>
        /// Defines the _maxDate.
        /// </summary>
        private DateTime _maxDate;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="PageDateRangeViewModel" />
        ///     class.
        /// </summary>
        /// <param name="model">
        ///     The model.
        /// </param>
        public PageDateRangeViewModel(IDateRange model)
        {
            CanPrevious = true;
            _model = model;
            _minDate = new DateTime(1970, 1, 1);
            _maxDate = new DateTime(2106, 2, 7);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets a value indicating whether can next.
        /// </summary>
        public override bool CanNext
        {
            get
            {
                return FromDate != null && ToDate != null;
            }
        }

        /// <summary>
        ///     Gets or sets from date.
        /// </summary>
        public DateTime? FromDate
        {
            get
            {
                return _fromDate;
            }

            set
            {
                _fromDate = value;
                ParentRefresh();
            }
        }

        /// <summary>
        ///     Gets or sets to date.
        /// </summary>
        public DateTime? ToDate
        {
            get
            {
                return _toDate;
            }

            set
            {
                _toDate = value;
                ParentRefresh();
            }
        }

        /// <summary>
        /// Gets or sets MinDate.
        /// </summary>
        public DateTime MinDate
        {
            get
            {
                return _minDate;
            }

            set
            {
                _minDate = value;
                ParentRefresh();
            }
        }

        /// <summary>
        /// Gets or sets MaxDate.
        /// </summary>
        public DateTime MaxDate
        {
            get
            {
                return _maxDate;
            }

            set
            {
                _maxDate = value;
                ParentRefresh();
            }
        }
        #endregion

        #region Implemented Interfaces

        #region IPageViewModel

        #endregion

        #endregion

        #region OnEvents

        /// <summary>
        ///     Called when initializing.
        /// </summary>
        /// <remarks>
        ///     See this
        ///     <see
        ///         cref="http://caliburnmicro.codeplex.com/wikipage?title=The%20Lifecycle%20of%20a%20Screen&referringTitle=Documentation">
        ///         wiki page
        ///     </see>
        ///     .
        /// </remarks>
        protected override void OnInitialize()
        {
            FromDate = DateTime.Today.AddDays(-7);
            ToDate = DateTime.Today;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Validates the specified page.
        /// </summary>
        /// <returns>
        ///     The validate.
        /// </returns>
        public override bool Validate()
        {
            bool valid = true;
            if (FromDate != null && ToDate != null)
            {
                int compare = DateTime.Compare(FromDate.Value, ToDate.Value);
                Trace.WriteLine(compare);
                if (compare > 0)
                {
                    valid = false;
                    EA.Publish(new PageValidationFailedMessage(Fleetviewer.TheToDateCannotBeBefore, false));
                }
            }

            return valid;
        }

        /// <summary>
        /// The populate.
        /// </summary>
        public override void Populate()
        {
            Description = Fleetviewer.SelectDateRange;
        }

        /// <summary>
        ///     Updates the page model.
        /// </summary>
        public override void UpdateModel()
        {
            _model.FromDate = FromDate ?? DateTime.Today;
            _model.ToDate = ToDate ?? DateTime.Today;
        }

        #endregion
    }
}
