/*
 * Extends the folder-browse page so the user can also choose whether subfolders are included, and
 * writes both choices into the model when the page is committed.
 */
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DataCentre;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using System.Windows.Forms;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageBrowseForFolderExtViewModel : PageBrowseForFolderViewModel
    {
        /// <summary>
        /// Kept here as well as in the base class because the base holds its copy privately and
        /// UpdateModel needs it.
        /// </summary>
        private readonly IRequiresFolderPath _model;
        private readonly IFileBrowserPageViewContext _pageViewContext;

        private bool _includeSubfolders;

        public PageBrowseForFolderExtViewModel(IRequiresFolderPath model, IFileBrowserPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
            _model = model;
            CanPrevious = true;
            CanNext = false;
            _pageViewContext = pageViewContext;
            Description = _pageViewContext.Description;


        }

        public bool IncludeSubfolders
        {
            get
            {
                return _includeSubfolders;
            }
            set
            {
                _includeSubfolders = value;
                NotifyOfPropertyChange(() => IncludeSubfolders);
            }
        }

        public override void UpdateModel()
        {
            // The base UpdateModel is not called, so the folder path is set here again. The
            // explicit cast needs the model to also implement IImportData, otherwise it throws
            // InvalidCastException.
            _model.FolderPath = SelectedFolder;

            ((IImportData)(_model)).ImportFileCollection.IncludeSubFolders = IncludeSubfolders;
        }
    }
}
