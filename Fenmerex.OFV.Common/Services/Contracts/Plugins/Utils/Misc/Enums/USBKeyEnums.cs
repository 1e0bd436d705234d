/*
 * Holds the small enums that describe a USB key check: the step of a key read that produced a
 * result, the kind of activation, and the outcomes of the expiry-date and last-used-date checks.
 */
namespace Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums
{
    /// <summary>
    /// The step of a key read that set the result.
    /// </summary>
    public enum USBKeyActionEnums
    {
        /// <summary>
        /// The members of each enum keep the default values from zero upwards, in the order listed,
        /// so reordering them changes their numbers.
        /// </summary>
        FindValidUsbKey,
        InitialiseUSBKey,
        ReadSerialDetails,
        VerifyUSBKeyUsingSeed
    }

    public enum USBKeyActivationTypeEnums
    {
        ActivateAndExpireControlledExpiry,
        ActivateUncontrolledExpiry
    }

    public enum USBKeyExpiryDateEnums
    {
        USBKeyDateCorrect,
        USBKeyAboutToExpire,
        USBKeyLicenseExpired
    }

    public enum USBKeyLastUsedDateEnums
    {
        USBLastUsedDateCorrect,
        USBKeyLastUsedDateOvercooked
    }
}
