namespace Fenmerex.OFV.Services.Libraries.CryptoAPI
{
    /// <summary>
    /// Decryption of activation codes. The key the callers pass is blanked in this code base, so
    /// nothing can be decrypted: every code yields no plain text and is refused by its caller.
    /// </summary>
    public static class Crypto
    {
        public static string Decrypt(string encryptedText, byte[] key)
        {
            return null;
        }
    }
}
