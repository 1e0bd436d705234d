using System;

using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.UI.Libraries.App.ViewHelpers;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    /// <summary>
    /// ViewModel for a dialog used to select a date.
    /// </summary>
    public sealed class PageDateSelectViewModel : PageViewModel
    {
        /// <summary>
        /// Field for the DateLabel property.
        /// </summary>
        private string _dateLabel;

        /// <summary>
        /// Field for the Model property.
        /// </summary>
        private readonly IDateRangeSelect _model;

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDateSelectViewModel"/> class.
        /// </summary>
        /// <param name="model">The BL model.</param>
        public PageDateSelectViewModel( IDateRangeSelect model )
        {
            CanPrevious = true;

            _model = model;
            _minDate = new DateTime( 1970, 1, 1 );
            _maxDate = new DateTime( 2106, 2, 7 );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDateSelectViewModel"/> class.
        /// </summary>
        /// <param name="model">The BL model.</param>
        /// <param name="pageViewContext">The FleetViewer page view context (view context for dialog-type page).</param>
        public PageDateSelectViewModel( IDateRangeSelect model, IPageViewContext pageViewContext )
            : this( model )
        {
            if ( string.IsNullOrEmpty( pageViewContext.Description ) )
            {
                _dateLabel = Fleetviewer.SelectStartDateForaSeven;
            }
            else
            {
                _dateLabel = pageViewContext.Description;
            }
        }

        /// <summary>
        /// Get the DateLabel.
        /// </summary>
        public string DateLabel
        {
            get
            {
                return _dateLabel;
            }

            set
            {
                _dateLabel = value;
                NotifyOfPropertyChange( () => DateLabel );
            }
        }

        /// <summary>
        /// Get the model.
        /// </summary>
        public IDateRangeSelect Model
        {
            get
            {
                return _model;
            }
        }

        /// <summary>
        /// Determine whether to allow navigation to a previous page.
        /// </summary>
        public override bool CanPrevious
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Determine whether to allow navigation to a next page.
        /// </summary>
        public override bool CanNext
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Determine whether to allow cancelling the wizard.
        /// </summary>
        public override bool CanCancel
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Field for the FromDate property.
        /// </summary>
        private DateTime? _fromDate;

        /// <summary>
        /// Get/set the FromDate property.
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
        /// Field for the ToDate property.
        /// </summary>
        private DateTime? _toDate;

        /// <summary>
        /// Get/set the ToDate property.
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
        /// Field for the MinDate property.
        /// </summary>
        private DateTime _minDate;

        /// <summary>
        /// Get/set the MinDate property.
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
        /// Field for the MaxDate property.
        /// </summary>
        private DateTime _maxDate;

        /// <summary>
        /// Get/set the MaxDate property.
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

        /// <summary>
        /// Populate the dialog field values from the corresponding model property.
        /// </summary>
        public override void Populate()
        {
            if ( !FromDate.HasValue )
            {
                FromDate = DateTime.Today.AddDays( -7 );
            }

            if ( !ToDate.HasValue )
            {
                ToDate = DateTime.Today;
            }

            HighlightCalendarDayConverter.SetList( _model.TargetDates );
            Description = Fleetviewer.SelectDateRange;
        }

        /// <summary>
        /// Update the corresponding model properties with the dialog field values.
        /// </summary>
        public override void UpdateModel()
        {
            if ( _selectedDate.HasValue )
            {
                FromDate = _selectedDate;
            }

            _model.FromDate = FromDate ?? DateTime.Today;
            _model.ToDate = ToDate ?? DateTime.Today;
        }
        /// <summary>
        /// Field for the dialog SelectedDate property.
        /// </summary>
        private DateTime? _selectedDate = null;

        /// <summary>
        /// Update the corresponding dialog field property with its associated model property field value.
        /// </summary>
        public void UpdateSelectedDate()
        {
            _selectedDate = FromDate;
        }
    }
}
