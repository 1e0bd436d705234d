using System;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.BL.Plugins.App.Help;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Dongle
{
    /// <summary>
    ///     Activates the attached USB key with the activation code the user enters: the code must be valid for that key
    ///     (the USB-key functions check it). No key attached, or a code that is not valid for it, is refused. Also tells
    ///     the pages the key's serial number and, for the nearly-expired wizard, the days left.
    /// </summary>
    public sealed class ActivateDongleModel : IActivateDongleModel
    {
        private readonly IUSBKeyFunctions _usbKeyFunctions;
        private readonly IUSBKey _usbKey;

        public ActivateDongleModel(IUSBKeyFunctions usbKeyFunctions)
        {
            _usbKeyFunctions = usbKeyFunctions;
            _usbKey = usbKeyFunctions.GetUSBKeyDetails();
            ReactivateOption = true;
            if (_usbKey.Present)
            {
                DescriptionMessages.Publish<IDaysToExpirationMessage>(new DaysToExpirationMessage(string.Format("{0}: {1}", Fleetviewer.DaysUntilLicenceExpires, _usbKey.DaysBeforeExpire)));
            }
        }

        public ushort SerialNumber
        {
            get { return _usbKey.SerialNumber; }
        }

        public string ActivationCode { get; set; }

        public bool ReactivateOption { get; set; }

        public bool FinishIsSuccess { get; private set; }

        public bool IsOvercookedActivation()
        {
            return _usbKey.GetStatus() == USBKeyStatus.USBKeyLicenseOvercooked;
        }

        /// <summary>The key's serial number can be sent to the web site that makes its activation key.</summary>
        public bool CanGenerateKey()
        {
            return _usbKey.Present && !string.IsNullOrEmpty(AppConfiguration.Settings.FenmerexElectronicsURL);
        }

        public string CreateGenerateKeyUrl()
        {
            return new Uri(new Uri(AppConfiguration.Settings.FenmerexElectronicsURL), "activation?serialNumber=" + SerialNumber).ToString();
        }

        public string CreateEulaUrl()
        {
            return new Uri(new Uri(AppConfiguration.Settings.FenmerexElectronicsURL), "eula").ToString();
        }

        /// <summary>Checks the entered code against the attached key; FinishIsSuccess tells the finish page.</summary>
        public void DoAction()
        {
            FinishIsSuccess = _usbKey.Present && !string.IsNullOrWhiteSpace(ActivationCode)
                && _usbKeyFunctions.ValidateActivationCode(ActivationCode.Trim());
        }
    }
}
