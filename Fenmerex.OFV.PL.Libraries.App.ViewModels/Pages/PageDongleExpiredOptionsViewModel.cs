/*
 * A wizard page where the user chooses between reactivating and the export option. The choice is
 * held as one boolean on the model, and the page keeps no copy of it. The two checked properties
 * read that flag as complements, so exactly one of them is true, and the Set and Clear methods
 * write it. NextOption uses the flag to pick the next step from WizardOptions. When the page is
 * activated it raises a change notice, so the view shows the model's current value.
 */
#region Imports

using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;

using Fenmerex.OFV.Resources.Properties;

#endregion

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    #region Imports

    #endregion

    /// <summary>
    ///     Provides the ViewModel for Page Dongle Expired Options
    /// </summary>
    public sealed class PageDongleExpiredOptionsViewModel : PageViewModel
    {
        #region Data

        /// <summary>
        ///     Defines the _model
        /// </summary>
        private readonly IActivateDongleModel _model;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="PageDongleExpiredOptionsViewModel" />
        ///     class.
        /// </summary>
        /// <param name="model">The model.</param>
        public PageDongleExpiredOptionsViewModel(IActivateDongleModel model)
        {
            _model = model;
            CanCancel = true;
            CanPrevious = true;
            CanNext = true;
            CanFinish = false;
            Description = Fleetviewer.PleaseSelectWhetherToReactivateYour;
        }

        #endregion

        #region Properties

        /// <summary>
        /// This reads the model directly with no backing field. The view therefore sees a change
        /// only when a notice is raised, as OnActivate does.
        /// </summary>
        public bool ReactivateOptionChecked
        {
            get
            {
                return _model.ReactivateOption;
            }
        }

        public bool ExportOptionChecked
        {
            get
            {
                return !_model.ReactivateOption;
            }
        }

        /// <summary>
        /// This writes only the model flag and raises no property change notice itself.
        /// </summary>
        public void SetReactivateOption()
        {
            _model.ReactivateOption = true;
        }

        public void ClearReactivateOption()
        {
            _model.ReactivateOption = false;
        }

        /// <summary>
        /// For example, with WizardOptions {4, 7}, a true flag returns 4 and a false flag returns
        /// 7. When WizardOptions is set it needs at least two entries. When it is null, the base
        /// class decides.
        /// </summary>
        public override int? NextOption
        {
            get
            {
                if (WizardOptions != null)
                {
                    if (_model.ReactivateOption)
                    {
                        return WizardOptions[0];
                    }

                    return WizardOptions[1];
                }

                return base.NextOption;
            }
        }

        #endregion

        #region OnEvents

        /// <summary>
        ///     Called when view model is activated.
        /// </summary>
        /// <remarks>
        ///     See this
        ///     <see
        ///         cref="http://caliburnmicro.codeplex.com/wikipage?title=The%20Lifecycle%20of%20a%20Screen&referringTitle=Documentation">
        ///         wiki page
        ///     </see>
        ///     .
        /// </remarks>
        protected override void OnActivate()
        {
            // Raising this before base activation refreshes the binding from the model each time
            // the page is shown.
            NotifyOfPropertyChange(() => ReactivateOptionChecked);
            base.OnActivate();
        }

        #endregion
    }
}
