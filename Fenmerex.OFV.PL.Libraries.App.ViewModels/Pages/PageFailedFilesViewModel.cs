/*
 * Wizard page listing files that failed and files with bad signatures, both read live from the
 * IFailedFiles model. When both lists are empty once the view loads, it publishes
 * AutoAdvanceWizardMessage so the wizard moves past it.
 */
using System.Collections.Generic;
using System.Windows;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageFailedFilesViewModel : PageViewModel
    {
        private readonly IFailedFiles _model;
        private readonly IPageViewContext _pageViewContext;

        public PageFailedFilesViewModel(IFailedFiles model, IPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            CanPrevious = false;
            CanNext = true;
            CanCancel = false;
            CanFinish = false;
        }

        public override void Populate()
        {
            // Description is taken from the view context here in Populate, not in the constructor.
            Description = _pageViewContext.Description;
        }

        protected override void OnViewLoaded(object view)
        {
            if (_model.FailedFiles.Count == 0 && _model.BadSignatureFiles.Count == 0)
            {
                EA.Publish(new AutoAdvanceWizardMessage());
            }
        }

        public IList<string> FailedFiles
        {
            get { return _model.FailedFiles; }
        }

        public IList<string> BadSignatureFiles
        {
            get { return _model.BadSignatureFiles; }
        }

        public Visibility ShowFailedFiles
        {
            // Uses Hidden rather than Collapsed, so the list area keeps its layout space when
            // empty. The value is computed on each read and raises no change notification.
            get { return _model.FailedFiles.Count != 0 || _model.BadSignatureFiles.Count != 0 ? Visibility.Visible : Visibility.Hidden; }
        }
    }
}
