using System;
using System.IO;
using Fenmerex.OFV.Common.Libraries.App.XCut.Utils;
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
    /// <summary>
    /// Save file for a DataViewer.
    /// </summary>
    public static class SystemSaveFileDialog
    {
        /// <summary>
        /// Saves the string to CSV.
        /// </summary>
        /// <param name="str">The string</param>
        public static void SaveStringToCsv(string str)
        {
            SaveFile(FileFilter.Csv, str);
        }

        /// <summary>
        /// Saves the string to XML.
        /// </summary>
        /// <param name="str">The string.</param>
        public static void SaveStringToXml(string str)
        {
            SaveFile(FileFilter.Xml, str);
        }

        /// <summary>
        /// Asks where to save (null when cancelled); the save dialog unless replaced.
        /// </summary>
        public static Func<FileFilter, string> ChooseFileName = ShowSaveDialog;

        private static string ShowSaveDialog(FileFilter fileType)
        {
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();

            saveDialog.Filter = (fileType == FileFilter.Csv) ? "CSV File | *.csv" : "XML File | *.xml";
            saveDialog.Title = Fenmerex.OFV.Resources.Properties.Fleetviewer.ofvSave;

            return saveDialog.ShowDialog() == true ? saveDialog.FileName : null;
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="str">The string.</param>
        private static void SaveFile(FileFilter fileType, string str)
        {
            string fileName = ChooseFileName(fileType);

            if (fileName != null)
            {
                if ((fileName != ""))
                {
                    var f = new StreamWriter(fileName, false);
                    f.Write(str);
                    f.Close();
                }
            }

        }
    }
}
