/*
 * Adds read and delete permission checks to FileInfo by walking the file's access rules for the
 * current Windows user. Both checks share one helper that takes the required rights as a flag
 * mask.
 */
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.IO;


namespace Fenmerex.OFV.Services.Plugins.DataImport.Utils
{
    public static class FileInfoExtensions
    {
        public static bool CanRead(this FileInfo file)
        {
            return HasFileSystemRights(file, FileSystemRights.Read);
        }

        public static bool CanDelete(this FileInfo file)
        {
            return HasFileSystemRights(file, FileSystemRights.Delete);
        }
        
        /// <summary>
        /// Returns false when there is no current identity. Otherwise it needs at least one Allow
        /// rule, explicit or inherited, whose account the current principal is in role for and
        /// whose rights include every requested bit. For example, a rule granting FullControl
        /// passes a Read check because FullControl contains all the Read bits.
        /// </summary>
        private static bool HasFileSystemRights(FileSystemInfo file, FileSystemRights rights)
        {
            var currentIdentity = WindowsIdentity.GetCurrent();

            if (currentIdentity == null)
            {
                return false;
            }

            var currentPrincipal = new WindowsPrincipal(currentIdentity);
            FileSecurity security;
            try
            {
                security = File.GetAccessControl(file.FullName);
            }
            catch (System.PlatformNotSupportedException)
            {
                // No access rules on this platform (Mono): the file system itself refuses what is not allowed.
                return true;
            }
            var authorisationRuleCollection = security.GetAccessRules(true, true, typeof (NTAccount));

            return authorisationRuleCollection.Cast<FileSystemAccessRule>()
                .Where(authorisation => authorisation.AccessControlType == AccessControlType.Allow)
                .Where(authorisation => currentPrincipal.IsInRole(authorisation.IdentityReference.ToString()))
                .Where(authorisation => (authorisation.FileSystemRights & rights) == rights)
                .Any();
        }
    }
}
