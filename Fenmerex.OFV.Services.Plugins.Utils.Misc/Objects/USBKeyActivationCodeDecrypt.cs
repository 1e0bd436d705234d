/*
 * Turns an encrypted activation code string into a USBKeyActivationCode and is used as
 * Create().EncryptedCode(code).DecryptActivationCode(). Decryption goes through Crypto.Decrypt.
 * The plaintext is then split by character position into a serial number and an expiry value.
 */
using System;
using System.Text;
using Fenmerex.OFV.Services.Libraries.CryptoAPI;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyActivationCodeDecrypt
    {
        /// <summary>
        /// Stays empty if EncryptedCode is not called before decrypting.
        /// </summary>
        private string encryptedCode = string.Empty;

        private USBKeyActivationCodeDecrypt()
        {

        }

        internal static USBKeyActivationCodeDecrypt Create()
        {
            return new USBKeyActivationCodeDecrypt();
        }

        internal USBKeyActivationCodeDecrypt EncryptedCode(string encryptionCode)
        {
            encryptedCode = encryptionCode;
            return this;
        }

        internal USBKeyActivationCode DecryptActivationCode()
        {
            var encryptionKey = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            return ExtractActivationData(Crypto.Decrypt(encryptedCode, encryptionKey));
        }

        /// <summary>
        /// Returns null for a blank plaintext. Otherwise the serial text starts with the last two
        /// characters and adds positions 0, 3, 6, 9, 12 and 15, while the expiry text takes
        /// positions 1, 4, 7, 10, 13 and 16. For a 20-character plaintext the serial comes from
        /// positions 18, 19, 0, 3, 6, 9, 12 and 15. ActivationType stays at its default. A
        /// plaintext shorter than 17 characters throws. ushort.Parse throws on non-digits, on
        /// values above 65535, and on an all-zero serial, which trims to an empty string.
        /// </summary>
        private static USBKeyActivationCode ExtractActivationData(string activationCode)
        {
            if (string.IsNullOrWhiteSpace(activationCode))
            {
                return null;
            }
            var activation = new StringBuilder(activationCode.Substring(activationCode.Length - 2));
            var expiry = new StringBuilder();
            for (var i = 0; i <= 5; i++)
            {
                activation.Append(activationCode[i * 3]);
                expiry.Append(activationCode[(i * 3) + 1]);
            }

            var returnValue = new USBKeyActivationCode
            {  
                ActivationSerialNumber = ushort.Parse(activation.ToString().TrimStart('0')),
                ActivationDate = ushort.Parse(expiry.ToString())
            };

            return returnValue;
        }

        internal ushort ActivationSerialNumber
        {
            get; set;
        }

        internal ushort ActivationDate
        {
            get; set;
        }

        internal USBKeyActivationTypeEnums ActivationType
        {
            get; set;
        }

        internal string StatusMessage
        {
            get; set;
        }
    }
}
