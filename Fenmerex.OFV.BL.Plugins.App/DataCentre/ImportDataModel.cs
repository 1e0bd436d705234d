using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using DradavikTool;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Contracts.Plugins.DataImport;

namespace Fenmerex.OFV.BL.Plugins.App.DataCentre
{
    /// <summary>
    ///     Imports tachograph files from the download tool's drive (found by its volume label) or from a chosen folder:
    ///     legal or all file formats, the files the user chooses, deleted after import or kept.
    /// </summary>
    [Export(typeof(IImportData))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class ImportDataModel : ImportModelBase, IImportData
    {
        #region IDetectDrive

        public void DetermineDRADAVIKDrive(List<string> volumeLabels)
        {
            var drivePath = RemovableDrive.Find(volumeLabels);
            if (drivePath != null)
            {
                FolderPath = drivePath;
                // the tool keeps its downloads in folders of its drive
                ImportFileCollection.IncludeSubFolders = true;
            }
            EA.Publish(new DradavikToolSearchCompleteMessage(drivePath));
        }

        #endregion

        #region ISimpleOptions

        /// <summary>Both option pages: legal or all file formats, and whether to delete the files once imported.</summary>
        public void SelectedOption(string option)
        {
            if (option == Fleetviewer.LegalFileExtensions || option == Fleetviewer.AllFileExtensions)
            {
                ImportFileCollection.OnlyLegalFileFormats = option == Fleetviewer.LegalFileExtensions;
            }
            else
            {
                ImportFileCollection.DeleteFilesAfterImport = option == Fleetviewer.ofvYes;
            }
        }

        #endregion

        #region ISelectableFilterableDataList<IDigitalFile>

        public IEnumerable<IDigitalFile> GetList()
        {
            return ImportFileCollection.Files;
        }

        public IEnumerable<IDigitalFile> Filter(string matching)
        {
            return ImportFileCollection.Files.Where(f => f.Name.ToUpperInvariant().Contains((matching ?? string.Empty).ToUpperInvariant()));
        }

        public IEnumerable<int> InitialSelection()
        {
            return ImportFileCollection.Files.Where(f => f.Selected).Select(f => f.Id).ToList();
        }

        public void SelectItems(IEnumerable<int> selectedIds)
        {
            ImportFileCollection.DeselectAllFiles();
            ImportFileCollection.SelectFiles(selectedIds);
        }

        #endregion
    }
}
