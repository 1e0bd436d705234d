/*
 * Holds what was read from a dongle: its serial numbers, its dates and their day-count
 * classifications, plus the step a query reached and its status text. GetStatus folds these into a
 * single status by checking them in a fixed priority order. Presence defaults to true, so only an
 * explicit false marks the key absent.
 */
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using System;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc
{
    public class USBKey : IUSBKey, IUSBKeyActionResult, IUSBKeyStatusMessage
    {
        #region IUSBKey

        public ushort SerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Decimal text of the combined value: the high word read from cell 63 times 65536, plus
        /// the serial.
        /// </summary>
        public string ExtendedSerialNumber
        {
            get;
            set;
        }

        public DateTime ExpiryDate
        {
            get;
            set;
        }

        public DateTime LastUsedDate
        {
            get;
            set;
        }

        /// <summary>
        /// Days from today to expiry, zero or negative once the expiry date is reached.
        /// </summary>
        public int DaysBeforeExpire
        {
            get;
            set;
        }

        public USBKeyExpiryDateEnums ExpiryDateValidation
        {
            get;
            set;
        }

        public USBKeyLastUsedDateEnums LastUsedDateValidation
        {
            get;
            set;
        }

        public bool Activated
        {
            get;
            set;
        }

        public bool Present
        {
            get
            {
                return present;
            }
            set
            {
                present = value;
            }
        }

        /// <summary>
        /// The first failing check wins, so a present, activated key that is both overcooked and
        /// about to expire reports overcooked. Any expiry state other than about-to-expire or
        /// correct, such as expired, gives expiry-date-invalid. A key whose Activated was never set
        /// reads as not activated.
        /// </summary>
        public USBKeyStatus GetStatus()
        {
            USBKeyStatus returnValue;
            if (!Present)
            {
                returnValue = USBKeyStatus.USBKeyNotPresent;
            }
            else if (!Activated)
            {
                returnValue = USBKeyStatus.USBKeyNotActivated;
            }
            else if (LastUsedDateValidation != USBKeyLastUsedDateEnums.USBLastUsedDateCorrect)
            {
                returnValue = USBKeyStatus.USBKeyLicenseOvercooked;
            }
            else if (ExpiryDateValidation == USBKeyExpiryDateEnums.USBKeyAboutToExpire)
            {
                returnValue = USBKeyStatus.USBKeyDaysBeforeExpireError;
            }
            else if (ExpiryDateValidation !=  USBKeyExpiryDateEnums.USBKeyDateCorrect)
            {
                returnValue = USBKeyStatus.USBKeyExpiryDateInvalid;
            }
            else
            {
                returnValue = USBKeyStatus.USBKeySuccess;
            }

            return returnValue;
        }

        #endregion

        #region  IUSBKeyActionResult

        public USBKeyActionEnums USBKeyAction
        {
            get;
            set;
        }

        public string StatusMessage
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Defaults to true, so a USBKey built without a find step counts as present.
        /// </summary>
        private bool present = true;
    }
}
