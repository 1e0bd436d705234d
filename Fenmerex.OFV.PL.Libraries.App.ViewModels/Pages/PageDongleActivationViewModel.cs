/*
 * Backs a wizard page that collects an activation code and writes it into an IActivateDongleModel.
 * The navigation flags and the description come from the page view context, and a contact line is
 * added for some languages. The serial number and the visibility of the key-generation link are
 * read from the model once, in the constructor. Next is enabled only while a code that is not
 * blank has been entered. The three navigate methods pass URLs from the model or from
 * configuration to Process.Start.
 */
namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    using System;
    using System.Diagnostics;
    using System.Linq.Expressions;
    using System.Windows;

    using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
    using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
    using Fenmerex.OFV.Common.Libraries.App.XCut.Attributes;
    using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
    using Fenmerex.OFV.Resources.Properties;
    using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
    using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

    /// <summary>
    /// Class <see cref="PageDongleActivationViewModel" />.
    /// Implements the <see cref="PageViewModel" />     
    /// </summary>
    public sealed class PageDongleActivationViewModel
        : PageViewModel
    {
        private readonly IActivateDongleModel myModel;
        private readonly IPageViewContext myPageViewContext;
        private readonly UInt16 mySerialNumber;
        private string activationCode;
        private Visibility myActivationKeyLinkVisibile = Visibility.Hidden;
        /// <summary>
        /// Initializes a new instance of the <see cref="PageDongleActivationViewModel" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="pageViewContext">The page view context.</param>
        public PageDongleActivationViewModel(IActivateDongleModel model, IEmbeddedPageViewContext pageViewContext)
        {
            this.myModel = model;
            this.myPageViewContext = pageViewContext;
            // The navigation flags are copied once here, so later changes to the context do not
            // reach this page.
            this.CanCancel = pageViewContext.CanCancel;
            this.CanPrevious = pageViewContext.CanPrevious;
            this.CanNext = pageViewContext.CanNext;
            this.CanFinish = pageViewContext.CanFinish;
            
            // When the configured language is ru-RU or tr-TR, a newline and the contact text are
            // added to the description, unless IsOvercookedActivation returns true. Every other
            // language uses the context's description unchanged.
            if (AppConfiguration.Settings.Language == "ru-RU" ||  AppConfiguration.Settings.Language == "tr-TR")
            {
                if (myModel.IsOvercookedActivation())
                {
                    this.Description = myPageViewContext.Description;
                }
                else
                {
                    this.Description = string.Format("{0}{1}{2}",
                        myPageViewContext.Description,
                        Environment.NewLine,
                        Fleetviewer.PleaseContactTelNoToActivate);
                }
            }
            else
            {
                this.Description = myPageViewContext.Description;
            }
            
            // Both values are read only here, and SerialNumber and ActivationKeyLinkVisibile
            // return them without any change notification. The Hidden default of the visibility
            // field is always replaced: it becomes Visible when CanGenerateKey is true and
            // Collapsed otherwise.
            this.mySerialNumber = myModel.SerialNumber;
            myActivationKeyLinkVisibile = myModel.CanGenerateKey() ? Visibility.Visible: Visibility.Collapsed;
        }

        #region Bindable Properties

        /// <summary>
        /// Gets or sets the activation code.
        /// </summary>
        public string ActivationCode
        {
            get
            {
                return this.activationCode;
            }

            set
            {
                this.activationCode = value;
                // CanNext is worked out from the code, so notifying it and refreshing the parent
                // after every edit keeps the Next button in step. The model gets each new value at
                // once, not only in UpdateModel.
                this.NotifyOfPropertyChange(() => this.CanNext);
                this.ParentRefresh();
                this.myModel.ActivationCode = this.activationCode;
            }
        }
        public string CustomerSupportTelephoneNumber
        {
            get
            {
                return string.Format(Fleetviewer.Tel, Fleetviewer.ofvSupportContactNumber);
            }
        }

        public Visibility ActivationKeyLinkVisibile
        {
            get
            {
                return myActivationKeyLinkVisibile;
            }
        }

        public string SerialNumber
        {
            get
            {
                // Formats the stored UInt16 in decimal, so a serial of 513 is shown as "513".
                return this.mySerialNumber.ToString();
            }
        }

        public override bool CanNext
        {
            get
            {
                // A null, empty or whitespace-only code such as "  " keeps Next disabled.
                return !string.IsNullOrWhiteSpace(this.activationCode);
            }
        }

        #endregion
        /// <summary>
        /// Navigates to generate key.
        /// </summary>
        public void NavigateToGenerateKey()
        {
            // Passes the URL built by the model straight to Process.Start.
            Process.Start(new ProcessStartInfo(this.myModel.CreateGenerateKeyUrl()));
        }

        /// <summary>
        /// Navigates to licence.
        /// </summary>
        public void NavigateToLicence()
        {
            Process.Start(new ProcessStartInfo(this.myModel.CreateEulaUrl()));
        }

        /// <summary>
        /// Navigates to the manufacturer's website.
        /// </summary>
        public void NavigateToFenmerex()
        {
            Process.Start(new ProcessStartInfo(AppConfiguration.Settings.FenmerexElectronicsURL));
        }

        /// <summary>
        /// Updates the model.
        /// </summary>
        public override void UpdateModel()
        {
            // Copies the current code into the model again. The ActivationCode setter has already
            // pushed this same value.
            this.myModel.ActivationCode = this.ActivationCode;
        }
    }
}
