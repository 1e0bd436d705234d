using System;
using System.Collections.Generic;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.WizardFramework.Plugins.PL
{
    /// <summary>
    ///     A wizard: its pages, built once and shared by one model, and the page it is on. A wizard
    ///     started from another (a menu or an option page) goes back to it from its first page.
    /// </summary>
    public abstract partial class WizardDefinitionBase : IWizardDefinition
    {
        private IList<Lazy<IPageViewModel>> _pages;

        /// <param name="previousDefinition">The wizard this one was started from; null when it stands alone.</param>
        protected WizardDefinitionBase(WizardDefinitionBase previousDefinition)
        {
            PreviousDefinition = previousDefinition;
        }

        public WizardDefinitionBase PreviousDefinition { get; private set; }

        protected int CurrentPageIndex { get; set; }

        private IList<Lazy<IPageViewModel>> Pages
        {
            get { return _pages ?? (_pages = InitialisePages()); }
        }

        public IPageViewModel CurrentPage
        {
            get { return Pages[CurrentPageIndex].Value; }
        }

        /// <summary>
        ///     True when Next leaves the current page: another page of this wizard or a wizard it leads to.
        /// </summary>
        public bool HasNext
        {
            get { return CurrentPageIndex < Pages.Count - 1 || LeadsToWizard; }
        }

        /// <summary>
        ///     True when Previous leaves the current page: an earlier page of this wizard or the wizard it was started from.
        /// </summary>
        public bool HasPrevious
        {
            get { return CurrentPageIndex > 0 || PreviousDefinition != null; }
        }

        protected abstract IList<Lazy<IPageViewModel>> InitialisePages();

        /// <summary>
        ///     Goes to the page the current page chose, or the following one; from the last page to the wizard it leads to.
        /// </summary>
        /// <returns>The wizard and page now shown, or null when there is none.</returns>
        public virtual Tuple<IWizardDefinition, IPageViewModel> Next(int? nextOption)
        {
            if (CurrentPageIndex < Pages.Count - 1)
            {
                CurrentPageIndex = nextOption ?? CurrentPageIndex + 1;
                return Tuple.Create((IWizardDefinition)this, CurrentPage);
            }

            var next = NextDefinition();
            return next == null ? null : Tuple.Create((IWizardDefinition)next, next.CurrentPage);
        }

        /// <summary>
        ///     Goes back to the page the current page names, or the preceding one; from the first page to the previous wizard.
        /// </summary>
        /// <returns>The wizard and page now shown, or null when there is none.</returns>
        public virtual Tuple<IWizardDefinition, IPageViewModel> Previous(int? previousOption)
        {
            var index = previousOption ?? CurrentPageIndex - 1;
            if (index >= 0)
            {
                CurrentPageIndex = index;
                return Tuple.Create((IWizardDefinition)this, CurrentPage);
            }

            return PreviousDefinition == null
                ? null
                : Tuple.Create((IWizardDefinition)PreviousDefinition, PreviousDefinition.CurrentPage);
        }

        /// <summary>
        ///     True when the last page leads to another wizard (menus and option pages).
        /// </summary>
        protected virtual bool LeadsToWizard
        {
            get { return false; }
        }

        /// <summary>
        ///     The wizard the last page leads to.
        /// </summary>
        protected virtual WizardDefinitionBase NextDefinition()
        {
            return null;
        }

        /// <summary>
        ///     Starts the page list of a wizard: its model, then its pages.
        /// </summary>
        protected IModelStep MakeWizard()
        {
            return new WizardPagesBuilder();
        }
    }
}
