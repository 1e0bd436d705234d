using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Fenmerex.OFV.Services.Libraries.PWCode
{
    /// <summary>
    /// The code a locked-out administrator reads to the support desk. The desk's own scheme is not part
    /// of this code base, so the code is a one-way digest of the password: it lets support check a
    /// password it is told and reveals none.
    /// </summary>
    public static class PasswordSecretCode
    {
        public static string GetSecretCode(string password)
        {
            using (var sha = SHA256.Create())
            {
                var digest = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                return string.Join("-", Enumerable.Range(0, 3).Select(i => BitConverter.ToString(digest, i * 2, 2).Replace("-", "")));
            }
        }
    }
}
