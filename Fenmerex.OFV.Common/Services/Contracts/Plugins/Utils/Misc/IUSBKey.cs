/*
 * Defines the USB key contracts. IUSBKey holds what one read of the key found, with the two date
 * checks already reduced to enum results. IUSBKeyFunctions performs that read, records a last use
 * by serial number and checks activation codes. The two small interfaces carry a read's step and
 * its status message as settable values.
 */
using System;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc
{
    /// <summary>
    /// What was read from the USB key.
    /// </summary>
    public interface IUSBKey
    {
        ushort SerialNumber { get; }
        string ExtendedSerialNumber { get; }
        DateTime ExpiryDate { get; }
        DateTime LastUsedDate { get; }
        int DaysBeforeExpire { get; }
        USBKeyExpiryDateEnums ExpiryDateValidation { get; }
        USBKeyLastUsedDateEnums LastUsedDateValidation { get; }
        bool Activated { get; }
        bool Present { get; }
        string StatusMessage { get; }

        /// <summary>
        /// Reduces the key's state to one USBKeyStatus value, which the key functions and the
        /// presentation layer each name in their own way.
        /// </summary>
        USBKeyStatus GetStatus();
    }

    public interface IUSBKeyActionResult
    {
        USBKeyActionEnums USBKeyAction { get; set; }
    }

    public interface IUSBKeyStatusMessage
    {
        string StatusMessage { get; set; }
    }

    /// <summary>
    /// Reads the USB key and checks activation codes against it.
    /// </summary>
    public interface IUSBKeyFunctions
    {
        IUSBKey GetUSBKeyDetails();

        void UpdateLastUsedDate(ushort serialNumber);

        bool ValidateActivationCode(string activationCode);
    }
}
