/*
 * Picks the manual file at construction and, on DoAction, starts it through ShellStart, turning a
 * missing file or a failed start into exceptions.
 */
using System;
using System.ComponentModel;
using System.IO;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.Common.Libraries.App.XCut.Enums;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     Opens a manual (a PDF file in the client's Manuals folder) in the PDF viewer.
    /// </summary>
    public sealed class ShowManualsModel : IShowManuals
    {
        private readonly string _file;

        public ShowManualsModel(ShowManualTypes manual)
        {
            // Every value other than DradavikTool gives the OFV manual.
            _file = manual == ShowManualTypes.DradavikTool ? "DRADAVIK_Tool_Manual.pdf" : "OFV_Manual.pdf";
        }

        public void DoAction()
        {
            var path = Path.Combine(Path.GetDirectoryName(typeof(ShowManualsModel).Assembly.Location), "Manuals", _file);
            // Checked first, so a missing manual raises FileNotFoundException with its path rather
            // than a shell error.
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The manual is not installed.", path);
            }
            try
            {
                ShellStart.Open(path);
            }
            catch (Win32Exception e)
            {
                // A Win32Exception from the start is rethrown with the resource message, keeping
                // it as the inner exception.
                throw new InvalidOperationException(Fleetviewer.AdobeAcrobatIsNotInstalled, e);
            }
        }
    }
}
