using System.ComponentModel.Composition;
using System.IO;
using System.Threading;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.BL;
using SmartCardReader;

namespace Fenmerex.OFV.BL.Plugins.App.DataCentre
{
    /// <summary>
    ///     Downloads the cards in the smart-card reader into the card download folder (search, download), then imports
    ///     the folder's files (save): stored files leave the folder, failed ones stay there for the next download.
    /// </summary>
    [Export(typeof(ISmartCardImportData))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public sealed class SmartCardImportDataModel : ImportModelBase, ISmartCardImportData
    {
        /// <summary>Where the cards read are kept until they are imported.</summary>
        private static readonly string CardDownloadFolder = Path.Combine(Path.GetTempPath(), "OFV", "CardDownloads");

        protected override bool Import(CancellationToken token)
        {
            EA.Publish(new SmartCardReaderSearchMessage(true));
            var cards = CardReader.ReadCards(CardDownloadFolder);
            EA.Publish(new SmartCardReaderSearchMessage(false));
            if (cards.Count == 0)
            {
                EA.Publish(new SmartCardNoDataMessage());
                return false;
            }

            FolderPath = CardDownloadFolder;
            ImportFileCollection.OnlyLegalFileFormats = false;
            ImportFileCollection.DeleteFilesAfterImport = true;
            ImportFileCollection.SelectAllFiles();

            EA.Publish(new SmartCardSavingDataMessage(true));
            var completed = Upload(token);
            EA.Publish(new SmartCardSavingDataMessage(false));
            return completed;
        }
    }
}
