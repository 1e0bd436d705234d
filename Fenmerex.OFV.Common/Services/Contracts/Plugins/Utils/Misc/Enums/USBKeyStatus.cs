namespace Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums
{
    /// <summary>
    /// State of the USB key. The key functions (USBKey...) and the presentation layer (Key...)
    /// use their own name for each state; the two names of one state share one value.
    /// </summary>
    public enum USBKeyStatus
    {
        USBKeySuccess = 0,
        KeyOk = USBKeySuccess,
        USBKeyDaysBeforeExpireError = 1,
        KeyAlmostExpired = USBKeyDaysBeforeExpireError,
        USBKeyExpiryDateInvalid = 2,
        KeyExpired = USBKeyExpiryDateInvalid,
        USBKeyNotActivated = 3,
        KeyNotActivated = USBKeyNotActivated,
        USBKeyLicenseOvercooked = 4,
        KeyOvercooked = USBKeyLicenseOvercooked,
        USBKeyNotPresent = 5,
        DriveRemovedOrNoUSBPortsAvailable = USBKeyNotPresent
    }

    /// <summary>
    /// Result of looking for a key; KeyNotChecked until a check has run.
    /// </summary>
    public enum USBKeyFoundStatusEnum
    {
        KeyNotChecked = 0,
        USBKeyPresent = 1,
        Valid = USBKeyPresent,
        USBNotKeyPresent = 2,
        InvalidKey = USBNotKeyPresent
    }
}
