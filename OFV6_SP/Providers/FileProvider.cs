using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OFV6_SP.Providers
{
    /// <summary>
    /// The FileProvider class keeps all file-system based methods.
    /// </summary>
    public static class FileProvider
    {
        /// <summary>
        ///  Get all the file paths present in a given path.
        /// </summary>
        /// <param name="directoryPath">path of the directory.</param>
        /// <returns>files in a directory</returns>
        public static IEnumerable<string> GetFilesInDirectory(string directoryPath)
        {
            return Directory.GetFiles(directoryPath).OrderBy(d => d);
        }

        /// <summary>
        /// Get all the file names present in a given path.
        /// </summary>
        /// <param name="directoryPath">path of the directory.</param>
        /// <returns>Gets all the file names present in a give path</returns>
        public static IEnumerable<string> GetFileNamesInDirectory(string directoryPath)
        {
            return Directory.GetFiles(directoryPath).Select(file => Path.GetFileName(file)).OrderBy(d => d);
        }

        /// <summary>
        /// Gets all the sub-directory names under a given directory.
        /// </summary>
        /// <param name="directoryPath">path of the directory.</param>
        /// <returns>List of folder names</returns>
        public static List<string> GetFolderNamesInDirectory(string directoryPath)
        {
            List<string> folderNames = new List<string>();
            foreach(var directory in Directory.GetDirectories(directoryPath).OrderBy(d => d))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(directory);
                folderNames.Add(directoryInfo.Name);
            }
            return folderNames;
        }
    }
}
