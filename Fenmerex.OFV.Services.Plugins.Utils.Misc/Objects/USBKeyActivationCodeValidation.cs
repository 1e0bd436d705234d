/*
 * Checks a decoded activation code against key details read from the dongle and is built as
 * Create().USBKeyActivationCode(code).USBKeyDetails(key).ValidateActivationCode(). The result
 * carries two independent outcomes. One is whether the serial numbers match exactly. The other is
 * whether the code's day-count expiry suits its activation type, with bounds taken from
 * USBKeyDateFunctions relative to today.
 */
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyActivationCodeValidation
    {
        /// <summary>
        /// With these defaults, an unset code and key compare serial 0 with serial 0 and pass.
        /// </summary>
        private USBKeyActivationCode activationCode = new USBKeyActivationCode();
        private USBKey keyDetails = new USBKey();

        private USBKeyActivationCodeValidation() { }

        internal static USBKeyActivationCodeValidation Create()
        {
            return new USBKeyActivationCodeValidation();
        }

        internal USBKeyActivationCodeValidation USBKeyActivationCode(USBKeyActivationCode validationCode)
        {
            activationCode = validationCode;
            return this;
        }

        internal USBKeyActivationCodeValidation USBKeyDetails(USBKey usbKeyDetails)
        {
            keyDetails = usbKeyDetails;
            return this;
        }

        internal USBKeyValidationResult ValidateActivationCode()
        {
            var returnValue = new USBKeyValidationResult
            {
                SerialNumberOK = ValidateSerialNumber(),
                ActivationDateResult = ValidateActivationExpiryDate()
            };

            return returnValue;
        }

        private bool ValidateSerialNumber()
        {
            var returnValue = false;
            if (keyDetails.SerialNumber == activationCode.ActivationSerialNumber)
            {
                returnValue = true;
            }

            return returnValue;
        }

        private USBKeyActivationDateEnums ValidateActivationExpiryDate()
        {
            // The first block checks the upper bound for the two expiring types and requires zero
            // for every other type. The second block checks the lower bound, whose threshold lies
            // below the upper one, so a date cannot fail both. With today as day 7000, the
            // thresholds are 7396 and 7001: 7500 gives in-future, 6990 gives in-past and 7200
            // stays OK.
            var returnValue = USBKeyActivationDateEnums.ActivationDateOK;

            if (activationCode.ActivationType == USBKeyActivationTypeEnums.ActivateAndExpireControlledExpiry
                || activationCode.ActivationType == USBKeyActivationTypeEnums.ActivateUncontrolledExpiry)
            {
                // Expiry date must not be more than 396 more than today
                if (activationCode.ActivationDate > USBKeyDateFunctions.GetAllowedActivationDate(USBKeyActivationDateTypeEnums.MaxActivationDate))
                {
                    returnValue = USBKeyActivationDateEnums.ActivationDateInFuture;
                }
            }
            else
            {
                // If is service file activation there should be no expiry date
                if (activationCode.ActivationDate != 0)
                {
                    returnValue = USBKeyActivationDateEnums.ActivationDateInvalidForFormat;
                }
            }

            // Both expiring types use a one-day offset in USBKeyDateFunctions, so they reach the
            // same lower threshold through different enum values.
            if (activationCode.ActivationType == USBKeyActivationTypeEnums.ActivateAndExpireControlledExpiry)
            {
                if (activationCode.ActivationDate < USBKeyDateFunctions.GetAllowedActivationDate(USBKeyActivationDateTypeEnums.MinActivationDateOvercooked))
                {
                    returnValue = USBKeyActivationDateEnums.ActivationDateInPast;
                }
            }
            else if (activationCode.ActivationType == USBKeyActivationTypeEnums.ActivateUncontrolledExpiry)
            {
                if (activationCode.ActivationDate < USBKeyDateFunctions.GetAllowedActivationDate(USBKeyActivationDateTypeEnums.MinActivationDate))
                {
                    returnValue = USBKeyActivationDateEnums.ActivationDateInPast;
                }
            }

            return returnValue;
        }
    }
}
