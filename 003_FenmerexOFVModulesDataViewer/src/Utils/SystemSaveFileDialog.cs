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
        /// Saves the file.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="str">The string.</param>
        private static void SaveFile(FileFilter fileType, string str)
        {
            Microsoft.Win32.SaveFileDialog saveDialog = new Microsoft.Win32.SaveFileDialog();

            saveDialog.Filter = (fileType == FileFilter.Csv) ? "CSV File | *.csv" : "XML File | *.xml";
            saveDialog.Title = Fenmerex.OFV.Resources.Properties.Fleetviewer.ofvSave;

            bool? result = saveDialog.ShowDialog();

            if (result == true)
            {
                if ((saveDialog.FileName != ""))
                {
                    var f = new StreamWriter(saveDialog.FileName, false);
                    f.Write(str);
                    f.Close();
                }
            }

        }
    }
}
