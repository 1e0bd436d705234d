/*
 * Wraps another wizard page so it can be shown as an embedded dialog, passing Populate,
 * UpdateModel and Validate through to the inner page. Its Next state is read live from the inner
 * page, while the other button states are copied once at construction. From construction until
 * deactivation it listens for RefreshRequestedMessage and answers each one with ParentRefresh.
 */
using System;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public sealed class PageEmbeddedDialogViewModel : PageViewModel, IPageEmbeddedDialogViewModel, IHandle<RefreshRequestedMessage>
    {
        private readonly IPageViewModel _pageVm;

        public PageEmbeddedDialogViewModel(IPageViewModel pageVm)
        {
            _pageVm = pageVm;
            Description = pageVm.Description;
            CanCancel = pageVm.CanCancel;
            CanPrevious = pageVm.CanPrevious; 
            CanNext = pageVm.CanNext;
            CanFinish = pageVm.CanFinish;
            EA.Subscribe(this);
        }

        public IPageViewModel Dialog { get { return _pageVm; } }

        public override bool CanNext
        {
            get
            {
                return _pageVm.CanNext;
            }
        }

        /// <summary>
        /// This pairs with the subscription in the constructor, so a deactivated wrapper stops
        /// handling refresh messages.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            EA.Unsubscribe(this);
            base.OnDeactivate(close);
        }

        protected override void OnViewLoaded(object view)
        {
            
        }

        public override void Populate()
        {
            _pageVm.Populate();
        }

        public override void UpdateModel()
        {
            _pageVm.UpdateModel();
        }

        public override bool Validate()
        {
            return _pageVm.Validate();
        }

        public void Handle(RefreshRequestedMessage message)
        {
            ParentRefresh();
        }
    }
}
