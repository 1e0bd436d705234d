/*
 * Wizard page with four masked text inputs. Labels, masks and the breadcrumb description come from
 * the page view context, and the values come from the data-entry model. Populate copies the
 * model's four values into the bound properties, and each one raises a change notification.
 * Validate trims underscores from the values, passes them to the model and shows an alert on
 * failure. UpdateModel only asks the model to update and passes no values itself.
 */
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.PL.Libraries.App.Utils;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageDataEntryViewModel : PageViewModel
    {
        /// <summary>
        /// Trimmed from both ends of each value before validation, so "__12__" becomes "12" while
        /// underscores inside a value stay.
        /// </summary>
        private const char Underscore = '_';
        private readonly IDataEntry _model;

        private readonly IDataEntryPageViewContext _pageViewContext;

        private string _value1;
        private string _value2;
        private string _value3;
        private string _value4;

        /// <summary>
        /// Owner for validation alerts; it stays null when the view is not a DependencyObject.
        /// </summary>
        private DependencyObject _attachedView;

        public PageDataEntryViewModel(IDataEntry model, IDataEntryPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            // Initial button state
            CanFinish = false;
            // Next and Cancel keep the base constructor's default of true.
            CanPrevious = true;

            // copy wizard breadcrumb text
            Description = _pageViewContext.Description;
        }

        #region IDataEntryViewContext Members
        /// <summary>
        /// Labels and masks are read from the view context on every get and raise no change
        /// notification.
        /// </summary>
        public string Label1
        {
            get { return _pageViewContext.Label1; }
        }

        public string Label2
        {
            get { return _pageViewContext.Label2; }
        }

        public string Label3
        {
            get { return _pageViewContext.Label3; }
        }

        public string Label4
        {
            get { return _pageViewContext.Label4; }
        }

        public string Value1Mask
        {
            get { return _pageViewContext.Value1Mask; }
        }

        public string Value2Mask
        {
            get { return _pageViewContext.Value2Mask; }
        }

        public string Value3Mask
        {
            get { return _pageViewContext.Value3Mask; }
        }

        public string Value4Mask
        {
            get { return _pageViewContext.Value4Mask; }
        }
        #endregion

        #region Contracts
        /// <summary>
        /// Each value setter raises a change notification, so the bound input refreshes when
        /// Populate assigns it.
        /// </summary>
        public string Value1
        {
            get
            {
                return _value1;
            }
            set
            {
                _value1 = value;
                NotifyOfPropertyChange(() => Value1);
            }
        }

        public string Value2
        {
            get
            {
                return _value2;
            }
            set
            {
                _value2 = value;
                NotifyOfPropertyChange(() => Value2);
            }
        }

        public string Value3
        {
            get
            {
                return _value3;
            }
            set
            {
                _value3 = value;
                NotifyOfPropertyChange(() => Value3);
            }
        }

        public string Value4
        {
            get
            {
                return _value4;
            }
            set
            {
                _value4 = value;
                NotifyOfPropertyChange(() => Value4);
            }
        }
        #endregion

        #region Screen Members
        protected override void OnViewLoaded(object view)
        {
            if (view is DependencyObject)
            {
                _attachedView = (DependencyObject)view;
            }
        }

        /// <summary>
        ///     Data from the model populates this view model's Contracts.
        /// </summary>
        public override void Populate()
        {
            Value1 = _model.Value1;
            Value2 = _model.Value2;
            Value3 = _model.Value3;
            Value4 = _model.Value4;
        }

        public override bool Validate()
        {
            // Starts true and takes the success flag from the callback given to Do.
            var result = true;
             // Trim throws NullReferenceException on a null value, so all four values must be
             // non-null before Validate runs.
             _model.Validate(
                    Value1.Trim(Underscore),
                    Value2.Trim(Underscore),
                    Value3.Trim(Underscore),
                    Value4.Trim(Underscore)
                ).Do((success, errorMsg) =>
                {
                    result = success;
                    // The model's error message is shown against the attached view, and result
                    // stays false.
                    if (!success) MsgBox.Alert(errorMsg, _attachedView);
                });

            return result;
        }

        public override void UpdateModel()
        {
            // Takes no arguments, so the page's current values reach the model only through
            // Validate.
            _model.Update();
        }
        #endregion
    }
}
