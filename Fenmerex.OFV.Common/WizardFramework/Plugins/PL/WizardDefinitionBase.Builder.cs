/*
 * Declares the fluent step interfaces a wizard definition uses to describe its model and pages,
 * plus the one internal builder that implements all of them. Each Add call creates a PageEntry,
 * appends a Lazy page to the WizardPages list, and makes that entry current, so the following With
 * and And calls fill in the arguments of the page added most recently. The Ends calls return the
 * list itself. Nothing is built during the description: the model is built on first page creation
 * and shared, and each page and its view context are built when its Lazy is first read.
 */
using System;
using System.Collections.Generic;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.WizardFramework.Plugins.PL
{
    public abstract partial class WizardDefinitionBase
    {
        /// <summary>The model every page of the wizard shares.</summary>
        public interface IModelStep
        {
            /// <summary>
            /// The model is created through the container, with no named constructor arguments.
            /// </summary>
            IWizardPagesBuilder WithModelOfType<TModel>();

            /// <summary>
            /// Followed by Set and ToValue, which give one named constructor argument. ToValue
            /// returns to the page steps, so only one argument can be set this way.
            /// </summary>
            IInitialisedModelStep WithInitialisedModelOfType<TModel>();
        }

        /// <summary>A model built with given constructor arguments.</summary>
        public interface IInitialisedModelStep
        {
            /// <summary>
            /// Records the parameter name only. The value is stored by the ToValue call that
            /// follows.
            /// </summary>
            IModelValueStep Set(string ctorParameterName);
        }

        public interface IModelValueStep
        {
            IWizardPagesBuilder ToValue(object value);
        }

        /// <summary>
        ///     The pages of a wizard, in order. The builder is mutable: each Add appends to its list.
        /// </summary>
        public interface IWizardPagesBuilder
        {
            /// <summary>The text of the option that leads to this wizard.</summary>
            IWizardPagesBuilder WithTitle(string title);

            /// <summary>
            /// IPageStep is itself an IWizardPagesBuilder, so describing the page further is
            /// optional.
            /// </summary>
            IPageStep AddPageOfType<TPage>();

            IWizardPagesBuilder AddPageWithDescription<TPage>(string description);

            IWizardPagesBuilder AddPageWithViewContextOfType<TPage, TContext>(string description = null);

            IBrowserStep AddBrowserPageOfType<TPage>();

            IWizardPagesBuilder AddBrowserPageOfType<TPage>(string description, string browserTitle);

            IOptionsDescriptionStep AddOptionsPageWithInitialValue();

            IWizardPagesBuilder AddSimpleOptionsPageWithDescriptionOptionsValue(string description, string initialValue, params string[] options);

            IDownloadProgressStep AddDownloadProgressPageWithDescription(string description);

            IDialogStep AddEmbeddedDialogPageThatDisplaysADialogOfType<TDialog>();

            /// <summary>
            /// Only the IEndPageStep calls return the finished WizardPages.
            /// </summary>
            IEndPageStep EndsWithPageOfType<TPage>();

            /// <summary>
            ///     Ends with an OK page showing the description; when the user may want more (suspectOnMoreInformation),
            ///     Previous stays allowed so that he can go back and run the wizard's work again.
            /// </summary>
            WizardPages EndsWithFinishPageWithDescription(string description, bool suspectOnMoreInformation = true);

            /// <summary>Ends with a page that logs the user out when the wizard closes.</summary>
            WizardPages EndsWithFinishPageWithDescriptionWithLogout(string description);

            IEndDialogStep EndWithEmbeddedDialogPageWithDialogOfType<TDialog>();

            /// <summary>Ends with the report's notes page and its print preview page.</summary>
            WizardPages EndWithReportWizardEndPagesWithDescription(string description);
        }

        /// <summary>The page just added: what it shows.</summary>
        public interface IPageStep : IWizardPagesBuilder
        {
            IWizardPagesBuilder WithDescription(string description);

            IWizardPagesBuilder WithPageViewContextOfType<TContext>(string description = null, params string[] options);

            IWizardPagesBuilder WithContextDetailsOf(string description, bool canCancel, bool canPrevious = true, bool canNext = true, bool canFinish = false);
        }

        public interface IBrowserStep
        {
            IBrowserTitleStep WithDescription(string description);
        }

        public interface IBrowserTitleStep
        {
            IWizardPagesBuilder AndBrowserTitle(string browserTitle);
        }

        public interface IOptionsDescriptionStep
        {
            IOptionsStep WithDescription(string description);
        }

        public interface IOptionsStep
        {
            IInitialValueStep AndOptions(params string[] options);
        }

        public interface IInitialValueStep
        {
            IWizardPagesBuilder AndInitialValue(string initialValue);
        }

        public interface IDownloadProgressStep
        {
            IDownloadProgressStep WithSearchText(string searchText);

            /// <summary>
            /// The method name is spelled as declared and has to be called that way.
            /// </summary>
            IDownloadProgressStep WithDowloadText(string downloadText, bool showArrows = true);

            IDownloadProgressStep WithSaveText(string saveText);

            IWizardPagesBuilder End();
        }

        public interface IDialogStep
        {
            IWizardPagesBuilder WithDialogViewContextOfType<TContext>();
        }

        public interface IEndPageStep
        {
            WizardPages WithDescription(string description);

            WizardPages WithPageViewContextOfType<TContext>(string description = null, params string[] options);

            WizardPages WithFinishedPageViewContext(string headerOnSuccess, string messageOnSuccess, string instructionOnSuccess,
                string headerOnFail, string messageOnFail, string instructionOnFail);
        }

        public interface IEndDialogStep
        {
            WizardPages WithDialogViewContextOfType<TContext>();
        }
    }

    /// <summary>
    ///     The built pages of a wizard, with the title of the option that leads to it.
    /// </summary>
    public sealed class WizardPages : List<Lazy<IPageViewModel>>
    {
        public string Title { get; set; }
    }

    /// <summary>
    ///     Builds a wizard's page list. Every page is created when first shown, from the container, with the
    ///     wizard's one model and its view context.
    /// </summary>
    internal sealed class WizardPagesBuilder : WizardDefinitionBase.IModelStep, WizardDefinitionBase.IInitialisedModelStep,
        WizardDefinitionBase.IModelValueStep, WizardDefinitionBase.IPageStep, WizardDefinitionBase.IBrowserStep,
        WizardDefinitionBase.IBrowserTitleStep, WizardDefinitionBase.IOptionsDescriptionStep, WizardDefinitionBase.IOptionsStep,
        WizardDefinitionBase.IInitialValueStep, WizardDefinitionBase.IDownloadProgressStep, WizardDefinitionBase.IDialogStep,
        WizardDefinitionBase.IEndPageStep, WizardDefinitionBase.IEndDialogStep
    {
        /// <summary>
        /// This list is the object the Ends methods return, not a copy. The pages' Lazy entries
        /// read the builder's model when they are first created.
        /// </summary>
        private readonly WizardPages _pages = new WizardPages();
        /// <summary>
        /// The model's Lazy reads this dictionary at build time, so arguments stored before the
        /// first page is created are included.
        /// </summary>
        private readonly Dictionary<string, object> _modelArgs = new Dictionary<string, object>();
        /// <summary>
        /// Null when no model step was used. Pages then get no model.
        /// </summary>
        private Lazy<object> _model;
        private string _modelArgName;
        /// <summary>
        /// The entry that the With and And calls change. It is replaced by each Add.
        /// </summary>
        private PageEntry _page;

        #region Model

        public WizardDefinitionBase.IWizardPagesBuilder WithModelOfType<TModel>()
        {
            // Built once, on the first page creation, and then shared by every page of the wizard.
            _model = new Lazy<object>(() => Common.Libraries.App.CaliburnMicroExtensions.IoC.Build(typeof(TModel), _modelArgs));
            return this;
        }

        public WizardDefinitionBase.IInitialisedModelStep WithInitialisedModelOfType<TModel>()
        {
            // The cast holds because this class implements every step interface.
            return (WizardDefinitionBase.IInitialisedModelStep)WithModelOfType<TModel>();
        }

        public WizardDefinitionBase.IModelValueStep Set(string ctorParameterName)
        {
            _modelArgName = ctorParameterName;
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder ToValue(object value)
        {
            // Setting the same name again replaces the earlier value.
            _modelArgs[_modelArgName] = value;
            return this;
        }

        #endregion

        #region Pages

        public WizardDefinitionBase.IWizardPagesBuilder WithTitle(string title)
        {
            _pages.Title = title;
            return this;
        }

        public WizardDefinitionBase.IPageStep AddPageOfType<TPage>()
        {
            // No context type yet. If context arguments are added later, the type is worked out
            // from the page's constructor in Create.
            Add(typeof(TPage), null);
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder AddPageWithDescription<TPage>(string description)
        {
            return AddPageOfType<TPage>().WithDescription(description);
        }

        public WizardDefinitionBase.IWizardPagesBuilder AddPageWithViewContextOfType<TPage, TContext>(string description = null)
        {
            return AddPageOfType<TPage>().WithPageViewContextOfType<TContext>(description);
        }

        public WizardDefinitionBase.IBrowserStep AddBrowserPageOfType<TPage>()
        {
            // The browser page's context type is fixed here. The description and browser title
            // steps add its arguments.
            Add(typeof(TPage), typeof(IFileBrowserPageViewContext));
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder AddBrowserPageOfType<TPage>(string description, string browserTitle)
        {
            return AddBrowserPageOfType<TPage>().WithDescription(description).AndBrowserTitle(browserTitle);
        }

        public WizardDefinitionBase.IOptionsDescriptionStep AddOptionsPageWithInitialValue()
        {
            // The page type and the context type are both fixed. The following steps provide
            // description, options and initial value in that order.
            Add(typeof(IPageInitialValueRadioArrayViewModel), typeof(IInitialValueOptionPageViewContext));
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder AddSimpleOptionsPageWithDescriptionOptionsValue(string description, string initialValue, params string[] options)
        {
            return AddOptionsPageWithInitialValue().WithDescription(description).AndOptions(options).AndInitialValue(initialValue);
        }

        public WizardDefinitionBase.IDownloadProgressStep AddDownloadProgressPageWithDescription(string description)
        {
            // Every text starts as null and showArrows starts as true, so the optional With calls
            // only replace the ones they are given.
            Add(typeof(IPageDownloadProgressViewModel), typeof(IProgressPageViewContext)).Context("description", description)
                .Context("downloadText", null).Context("searchText", null).Context("saveText", null).Context("showArrows", true);
            return this;
        }

        public WizardDefinitionBase.IDialogStep AddEmbeddedDialogPageThatDisplaysADialogOfType<TDialog>()
        {
            // The Inner entry describes the dialog. In Create it is built with the same model and
            // passed to a constructor parameter of the embedded page whose type it fits.
            Add(typeof(IPageEmbeddedDialogViewModel), null).Inner = new PageEntry(typeof(TDialog), null);
            return this;
        }

        /// <summary>
        /// Serves IPageStep and also the IEndPageStep route. It adds only the description and
        /// leaves the context type as it is.
        /// </summary>
        public WizardDefinitionBase.IWizardPagesBuilder WithDescription(string description)
        {
            // the context type is the one the page asks for, looked up when the page is created
            _page.Context("description", description);
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder WithPageViewContextOfType<TContext>(string description = null, params string[] options)
        {
            _page.ContextType = typeof(TContext);
            if (description != null)
            {
                _page.Context("description", description);
            }
            // A params array is empty, not null, when no options are passed, so "options" is left
            // unset in that case.
            if (options.Length > 0)
            {
                _page.Context("options", options);
            }
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder WithContextDetailsOf(string description, bool canCancel, bool canPrevious = true, bool canNext = true, bool canFinish = false)
        {
            // Replaces any context type set before, so the page gets an embedded context that
            // carries its button states.
            _page.ContextType = typeof(IEmbeddedPageViewContext);
            _page.Context("description", description).Context("canCancel", canCancel).Context("canPrevious", canPrevious)
                .Context("canNext", canNext).Context("canFinish", canFinish);
            return this;
        }

        /// <summary>
        /// Explicit implementations let three step interfaces each have a WithDescription with a
        /// different next step. The public one serves IPageStep.
        /// </summary>
        WizardDefinitionBase.IBrowserTitleStep WizardDefinitionBase.IBrowserStep.WithDescription(string description)
        {
            _page.Context("description", description);
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder AndBrowserTitle(string browserTitle)
        {
            _page.Context("fileBrowserTitle", browserTitle);
            return this;
        }

        WizardDefinitionBase.IOptionsStep WizardDefinitionBase.IOptionsDescriptionStep.WithDescription(string description)
        {
            _page.Context("description", description);
            return this;
        }

        public WizardDefinitionBase.IInitialValueStep AndOptions(params string[] options)
        {
            _page.Context("options", options);
            return this;
        }

        public WizardDefinitionBase.IWizardPagesBuilder AndInitialValue(string initialValue)
        {
            _page.Context("initialValue", initialValue);
            return this;
        }

        public WizardDefinitionBase.IDownloadProgressStep WithSearchText(string searchText)
        {
            _page.Context("searchText", searchText);
            return this;
        }

        public WizardDefinitionBase.IDownloadProgressStep WithDowloadText(string downloadText, bool showArrows = true)
        {
            _page.Context("downloadText", downloadText).Context("showArrows", showArrows);
            return this;
        }

        public WizardDefinitionBase.IDownloadProgressStep WithSaveText(string saveText)
        {
            _page.Context("saveText", saveText);
            return this;
        }

        /// <summary>
        /// The progress texts are already stored as context arguments, so all this does is return
        /// to the page steps.
        /// </summary>
        public WizardDefinitionBase.IWizardPagesBuilder End()
        {
            return this;
        }

        WizardDefinitionBase.IWizardPagesBuilder WizardDefinitionBase.IDialogStep.WithDialogViewContextOfType<TContext>()
        {
            // Inner was set by AddEmbeddedDialogPageThatDisplaysADialogOfType, which is the only
            // way to reach this step.
            _page.Inner.ContextType = typeof(TContext);
            return this;
        }

        #endregion

        #region Ends

        public WizardDefinitionBase.IEndPageStep EndsWithPageOfType<TPage>()
        {
            Add(typeof(TPage), null);
            return this;
        }

        WizardPages WizardDefinitionBase.IEndPageStep.WithDescription(string description)
        {
            // Calls the public WithDescription, which changes the end page that was just added.
            WithDescription(description);
            return _pages;
        }

        WizardPages WizardDefinitionBase.IEndPageStep.WithPageViewContextOfType<TContext>(string description, params string[] options)
        {
            WithPageViewContextOfType<TContext>(description, options);
            return _pages;
        }

        public WizardPages WithFinishedPageViewContext(string headerOnSuccess, string messageOnSuccess, string instructionOnSuccess,
            string headerOnFail, string messageOnFail, string instructionOnFail)
        {
            _page.ContextType = typeof(IFinishedPageViewContext);
            _page.Context("headerOnSuccess", headerOnSuccess).Context("messageOnSuccess", messageOnSuccess)
                .Context("instructionOnSuccess", instructionOnSuccess).Context("headerOnFail", headerOnFail)
                .Context("messageOnFail", messageOnFail).Context("instructionOnFail", instructionOnFail);
            return _pages;
        }

        public WizardPages EndsWithFinishPageWithDescription(string description, bool suspectOnMoreInformation = true)
        {
            // canPrevious goes into the page's own Args, not the context. For example, passing
            // false gives the page's constructor parameter canPrevious the value false, and that
            // value takes precedence over any type-based match.
            Add(typeof(IPageFinishedOKViewModel), typeof(IPageViewContext)).Context("description", description).Args["canPrevious"] = suspectOnMoreInformation;
            return _pages;
        }

        public WizardPages EndsWithFinishPageWithDescriptionWithLogout(string description)
        {
            // A logout page always has Previous disallowed.
            Add(typeof(IPageFinishedLogoutViewModel), typeof(IPageViewContext)).Context("description", description).Args["canPrevious"] = false;
            return _pages;
        }

        public WizardDefinitionBase.IEndDialogStep EndWithEmbeddedDialogPageWithDialogOfType<TDialog>()
        {
            AddEmbeddedDialogPageThatDisplaysADialogOfType<TDialog>();
            return this;
        }

        WizardPages WizardDefinitionBase.IEndDialogStep.WithDialogViewContextOfType<TContext>()
        {
            _page.Inner.ContextType = typeof(TContext);
            return _pages;
        }

        public WizardPages EndWithReportWizardEndPagesWithDescription(string description)
        {
            // The notes page has no context type and no context arguments, so Create builds no
            // context for it. It receives only the model and the inner dialog, if any.
            Add(typeof(IPageReportNotesViewModel), null);
            Add(typeof(IPagePrintPreviewViewModel), typeof(IPageViewContext)).Context("description", description);
            return _pages;
        }

        #endregion

        private PageEntry Add(Type pageType, Type contextType)
        {
            _page = new PageEntry(pageType, contextType);
            // Copied into a local so that the lambda captures this entry, not the field that later
            // Add calls replace.
            var page = _page;
            // _model is read when the page is created, not here, so a model step may come after
            // the pages are added.
            _pages.Add(new Lazy<IPageViewModel>(() => (IPageViewModel)page.Create(_model == null ? null : _model.Value)));
            return _page;
        }

        /// <summary>
        ///     A page to create: its type, its view context's type and constructor arguments, and for an embedded
        ///     dialog page the dialog it shows.
        /// </summary>
        private sealed class PageEntry
        {
            private readonly Type _pageType;
            /// <summary>
            /// Named arguments for the view context's constructor, filled by Context.
            /// </summary>
            private readonly Dictionary<string, object> _contextArgs = new Dictionary<string, object>();

            public PageEntry(Type pageType, Type contextType)
            {
                _pageType = pageType;
                ContextType = contextType;
                Args = new Dictionary<string, object>();
            }

            public Type ContextType { get; set; }

            /// <summary>
            /// Named arguments for the page's own constructor. They are never replaced by the
            /// matching in Create.
            /// </summary>
            public Dictionary<string, object> Args { get; private set; }

            public PageEntry Inner { get; set; }

            public PageEntry Context(string name, object value)
            {
                _contextArgs[name] = value;
                return this;
            }

            /// <summary>
            ///     The view context type the page's constructor asks for.
            /// </summary>
            private Type ContextParameterType()
            {
                // Returns the first constructor parameter found whose type is an IPageViewContext.
                foreach (var ctor in Common.Libraries.App.CaliburnMicroExtensions.IoC.ConcreteType(_pageType).GetConstructors())
                {
                    foreach (var parameter in ctor.GetParameters())
                    {
                        if (typeof(IPageViewContext).IsAssignableFrom(parameter.ParameterType))
                        {
                            return parameter.ParameterType;
                        }
                    }
                }
                // With no such parameter, Create falls back to the plain IPageViewContext.
                return null;
            }

            public object Create(object model)
            {
                // A context type is worked out only when context arguments exist. Once found it is
                // stored, so the lookup runs once per entry, and a page with neither type nor
                // arguments gets no context.
                if (ContextType == null && _contextArgs.Count > 0)
                {
                    ContextType = ContextParameterType() ?? typeof(IPageViewContext);
                }
                var context = ContextType == null ? null : Common.Libraries.App.CaliburnMicroExtensions.IoC.Build(ContextType, _contextArgs);
                // The inner dialog is created recursively, with the same model.
                var inner = Inner == null ? null : Inner.Create(model);
                // The Args are copied so the matches made here do not stay in the entry.
                var args = new Dictionary<string, object>(Args);
                // The parameters of every constructor are collected into one name-keyed argument
                // dictionary.
                foreach (var ctor in Common.Libraries.App.CaliburnMicroExtensions.IoC.ConcreteType(_pageType).GetConstructors())
                {
                    foreach (var parameter in ctor.GetParameters())
                    {
                        var type = parameter.ParameterType;
                        // Values already present, from Args or from an earlier constructor's
                        // parameter of the same name, are kept.
                        if (args.ContainsKey(parameter.Name))
                        {
                            continue;
                        }
                        // The matching order is context, then inner dialog, then model. A
                        // parameter named "pageViewContext", or typed so that the context fits it,
                        // gets the context. A parameter of type object is excluded from the type
                        // test, so it does not receive the context that way.
                        if (context != null && (parameter.Name == "pageViewContext" || (type != typeof(object) && type.IsInstanceOfType(context))))
                        {
                            args[parameter.Name] = context;
                        }
                        else if (inner != null && type.IsInstanceOfType(inner))
                        {
                            args[parameter.Name] = inner;
                        }
                        else if (model != null && (parameter.Name == "model" || type.IsInstanceOfType(model)))
                        {
                            // A parameter named "model", or one the model fits, gets the model.
                            // Parameters that match nothing are left out of the dictionary.
                            args[parameter.Name] = model;
                        }
                    }
                }
                return Common.Libraries.App.CaliburnMicroExtensions.IoC.Build(_pageType, args);
            }
        }
    }
}
