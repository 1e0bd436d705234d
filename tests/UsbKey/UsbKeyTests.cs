/*
 * Each test instance starts a new Unity container through IoC.Initialise and then builds a MEF
 * container over the plug-in assembly. Requesting its IPartImportsSatisfiedNotification exports
 * creates those parts, and that is how the later IoC.Get calls find IUSBKeyFunctions and
 * IDongleModel. The first test checks the reports for a machine with no key. The theory checks the
 * order in which GetStatus weighs presence, activation, last-used date and expiry.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc;
using Microsoft.Practices.Unity;
using Xunit;

namespace OFV.Tests.UsbKey
{
    /// <summary>
    /// The USB key plug-in joined as the client joins it (MEF bootstrapper into the Unity container),
    /// on the Sentinel stand-in: a machine with no key attached.
    /// </summary>
    public class UsbKeyTests
    {
        public UsbKeyTests()
        {
            IoC.Initialise(new UnityContainer());
            using (var catalog = new AssemblyCatalog(typeof(USBKeyFunctions).Assembly))
            using (var mef = new CompositionContainer(catalog))
            {
                // The exported values are discarded; creating them is the point, and the test
                // still resolves from IoC after the MEF container is disposed.
                mef.GetExportedValues<IPartImportsSatisfiedNotification>();
            }
        }

        [Fact]
        public void NoKeyAttached_ReportsNotPresent_AndRefusesActivationCodes()
        {
            var functions = IoC.Get<IUSBKeyFunctions>();
            var key = functions.GetUSBKeyDetails();

            Assert.False(key.Present);
            Assert.Equal(USBKeyStatus.DriveRemovedOrNoUSBPortsAvailable, key.GetStatus());
            Assert.Equal("SpUnitNotFound", key.StatusMessage);
            Assert.Equal(USBKeyActionEnums.FindValidUsbKey, ((IUSBKeyActionResult)key).USBKeyAction);

            var dongle = IoC.Get<IDongleModel>();
            Assert.False(dongle.CheckDonglePresent());
            // With no key, both the returned status and the stored USBKeyFoundState are
            // InvalidKey.
            Assert.Equal(USBKeyFoundStatusEnum.InvalidKey, dongle.CheckValidDonglePresent());
            Assert.Equal(USBKeyFoundStatusEnum.InvalidKey, dongle.USBKeyFoundState);

            // Any activation code, well-formed or empty, is refused when no key is attached.
            Assert.False(functions.ValidateActivationCode("7F3A-91C2-0B4D-E6A8"));
            Assert.False(functions.ValidateActivationCode(string.Empty));
        }

        [Theory]
        [InlineData(true, false, USBKeyLastUsedDateEnums.USBLastUsedDateCorrect, USBKeyExpiryDateEnums.USBKeyDateCorrect, USBKeyStatus.KeyNotActivated)]
        [InlineData(true, true, USBKeyLastUsedDateEnums.USBKeyLastUsedDateOvercooked, USBKeyExpiryDateEnums.USBKeyAboutToExpire, USBKeyStatus.KeyOvercooked)]
        [InlineData(true, true, USBKeyLastUsedDateEnums.USBLastUsedDateCorrect, USBKeyExpiryDateEnums.USBKeyAboutToExpire, USBKeyStatus.KeyAlmostExpired)]
        [InlineData(true, true, USBKeyLastUsedDateEnums.USBLastUsedDateCorrect, USBKeyExpiryDateEnums.USBKeyLicenseExpired, USBKeyStatus.KeyExpired)]
        [InlineData(true, true, USBKeyLastUsedDateEnums.USBLastUsedDateCorrect, USBKeyExpiryDateEnums.USBKeyDateCorrect, USBKeyStatus.KeyOk)]
        [InlineData(false, true, USBKeyLastUsedDateEnums.USBLastUsedDateCorrect, USBKeyExpiryDateEnums.USBKeyDateCorrect, USBKeyStatus.DriveRemovedOrNoUSBPortsAvailable)]
        public void Status_FollowsTheKeysStateInOrder(bool present, bool activated, USBKeyLastUsedDateEnums lastUsed, USBKeyExpiryDateEnums expiry, USBKeyStatus expected)
        {
            // USBKey is built directly, without the containers, so each row sets exactly the state
            // GetStatus reads.
            var key = new USBKey { Present = present, Activated = activated, LastUsedDateValidation = lastUsed, ExpiryDateValidation = expiry };

            Assert.Equal(expected, key.GetStatus());
        }
    }
}
