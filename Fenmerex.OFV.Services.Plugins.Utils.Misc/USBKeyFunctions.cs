using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc
{
    /// <summary>
    /// Reads the USB key and checks activation codes against the key that is attached.
    /// </summary>
    public class USBKeyFunctions : IUSBKeyFunctions
    {
        public IUSBKey GetUSBKeyDetails()
        {
            return new USBKeyQueryFunctionality().GetUSBKeyDetails();
        }

        /// <summary>
        /// The code base holds no write access to the key's cells, so the last-used date stays as
        /// the key holds it.
        /// </summary>
        public void UpdateLastUsedDate(ushort serialNumber)
        {
        }

        /// <summary>
        /// True only when the code decrypts, names the attached key's serial number and carries an
        /// activation date the rules allow.
        /// </summary>
        public bool ValidateActivationCode(string activationCode)
        {
            var code = USBKeyActivationCodeDecrypt.Create().EncryptedCode(activationCode).DecryptActivationCode();
            if (code == null)
            {
                return false;
            }

            var result = USBKeyActivationCodeValidation.Create()
                .USBKeyActivationCode(code)
                .USBKeyDetails(new USBKeyQueryFunctionality().GetUSBKeyDetails())
                .ValidateActivationCode();

            return result.SerialNumberOK && result.ActivationDateResult == USBKeyActivationDateEnums.ActivationDateOK;
        }
    }
}
