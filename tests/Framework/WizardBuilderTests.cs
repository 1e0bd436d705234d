/*
 * Builds a small wizard through the fluent page builder of WizardDefinitionBase and checks what
 * that builder produces. It checks the page order, the context each page is given, the single
 * model shared by the recording pages and the options page's initial value. It also checks how
 * Next and Previous follow a page's own choice of target and stop at either end. The last test
 * checks the fixed order in which MenuWizardDefinition lists a group's wizards. Each test
 * constructs a WizardHost first and discards the reference, keeping only its side effects: the
 * thread principal and the container registrations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.Exports;
using Fenmerex.OFV.PL.Plugins.App.WizardDefinitions.ViewData;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;
using Fenmerex.OFV.WizardFramework.Libraries.PL.Enums;
using Fenmerex.OFV.WizardFramework.Plugins.PL;
using Xunit;

namespace OFV.Tests.Framework
{
    /// <summary>Test-only model: built with its name, takes the option chosen.</summary>
    public sealed class NamedModel : ISimpleOptions
    {
        /// <summary>
        /// The builder's Set("name").ToValue("shared") fills this parameter; the first test reads
        /// Name back as "shared" to prove it.
        /// </summary>
        public NamedModel(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// Ignores the choice; the class exists only to satisfy ISimpleOptions and carry Name.
        /// </summary>
        public void SelectedOption(string option)
        {
        }
    }

    /// <summary>Test-only page: keeps what it was built with; its next/previous page can be set.</summary>
    public class RecordingPage : PageViewModel
    {
        /// <summary>
        /// Keeps the model and context it was constructed with, so tests can inspect exactly what
        /// the builder passed to each page.
        /// </summary>
        public RecordingPage(object model, IPageViewContext pageViewContext)
        {
            Model = model;
            Context = pageViewContext;
        }

        public object Model { get; private set; }

        public IPageViewContext Context { get; private set; }

        /// <summary>
        /// Null keeps the default order, as WalkForward relies on. A number picks a page index:
        /// with Jump = 3 the first page jumps straight to index 3, the options page.
        /// </summary>
        public int? Jump { get; set; }

        public override int? NextOption
        {
            get { return Jump; }
        }
    }

    /// <summary>
    /// Its constructor asks for an IEmbeddedPageViewContext rather than the base context; the first
    /// test reads the WithDescription text "embedded" from that context.
    /// </summary>
    public sealed class RecordingEmbeddedPage : RecordingPage
    {
        public RecordingEmbeddedPage(object model, IEmbeddedPageViewContext pageViewContext)
            : base(model, pageViewContext)
        {
        }
    }

    public class WizardBuilderTests
    {
        private sealed class BuiltWizard : WizardDefinitionBase
        {
            public BuiltWizard()
                : base(null)
            {
            }

            /// <summary>
            /// Yields five pages in this order: a details page, a browser page, the embedded page,
            /// a radio page with an initial value, and a finish page.
            /// </summary>
            protected override IList<Lazy<IPageViewModel>> InitialisePages()
            {
                // The NamedModel set here is shared by the recording pages added after it.
                // WithContextDetailsOf("details", false) gives the first page a description and
                // the CanCancel value false.
                var builder = MakeWizard()
                    .WithInitialisedModelOfType<NamedModel>().Set("name").ToValue("shared")
                    .AddPageOfType<RecordingPage>().WithContextDetailsOf("details", false)
                    .AddBrowserPageOfType<RecordingPage>("browse", "title");
                // the builder is mutable: pages added through a kept reference join the list (as the start-up wizard does)
                builder.AddPageOfType<RecordingEmbeddedPage>().WithDescription("embedded");
                // The options page lists "x" and "y" and starts on "y".
                return builder
                    .AddOptionsPageWithInitialValue().WithDescription("options").AndOptions("x", "y").AndInitialValue("y")
                    .EndsWithFinishPageWithDescription("done", suspectOnMoreInformation: false);
            }
        }

        /// <summary>
        /// Walks from CurrentPage by calling Next(null) until it returns null at the last page,
        /// collecting Item2 of each result. This moves the wizard's own position to the end.
        /// </summary>
        private static List<IPageViewModel> WalkForward(WizardDefinitionBase wizard)
        {
            var pages = new List<IPageViewModel> { wizard.CurrentPage };
            Tuple<IWizardDefinition, IPageViewModel> next;
            while ((next = wizard.Next(null)) != null)
            {
                pages.Add(next.Item2);
            }
            return pages;
        }

        [Fact]
        public void FluentFormsGivePagesInOrderWithTheirContextsAndOneModel()
        {
            new WizardHost();
            var pages = WalkForward(new BuiltWizard());

            // Exactly five pages, the browser page being a second RecordingPage.
            Assert.Equal(
                new[] { typeof(RecordingPage), typeof(RecordingPage), typeof(RecordingEmbeddedPage), typeof(PageInitialValueRadioArrayViewModel), typeof(PageFinishedOKViewModel) },
                pages.Select(p => p.GetType()));
            var details = (IEmbeddedPageViewContext)((RecordingPage)pages[0]).Context;
            // Order here is Description, CanCancel, CanPrevious, CanNext, CanFinish; only
            // CanCancel comes from the builder call.
            Assert.Equal(new object[] { "details", false, true, true, false },
                new object[] { details.Description, details.CanCancel, details.CanPrevious, details.CanNext, details.CanFinish });
            Assert.Equal("title", ((IFileBrowserPageViewContext)((RecordingPage)pages[1]).Context).FileBrowserTitle);
            Assert.Equal("embedded", ((IEmbeddedPageViewContext)((RecordingPage)pages[2]).Context).Description);

            // Distinct over the three recording pages' models leaves one instance, so Single also
            // proves the model is shared rather than built once per page.
            var models = pages.OfType<RecordingPage>().Select(p => p.Model).Distinct().ToList();
            Assert.Equal("shared", ((NamedModel)models.Single()).Name);

            var options = (PageInitialValueRadioArrayViewModel)pages[3];
            // Options and the selected option are read only after Populate and activation.
            options.Populate();
            ((Caliburn.Micro.IActivate)options).Activate();
            Assert.Equal(new[] { "x", "y" }, options.Options.Select(o => o.Text));
            Assert.Equal("y", options.SelectedOption.Text);
            Assert.False(pages[4].CanPrevious);
        }

        [Fact]
        public void NextAndPreviousFollowThePagesChoicesThenStopAtTheEnds()
        {
            // Trace: Next(3) lands on index 3, the options page. Previous(1) goes to index 1, the
            // browser page. Previous(null) then steps back to the first page, and a further
            // Previous(null) returns null, leaving CurrentPage unchanged.
            new WizardHost();
            var wizard = new BuiltWizard();
            var first = (RecordingPage)wizard.CurrentPage;
            first.Jump = 3;

            Assert.IsType<PageInitialValueRadioArrayViewModel>(wizard.Next(first.NextOption).Item2);
            Assert.IsAssignableFrom<IFileBrowserPageViewContext>(((RecordingPage)wizard.Previous(1).Item2).Context);
            Assert.Same(first, wizard.Previous(null).Item2);
            Assert.Null(wizard.Previous(null));
            Assert.Same(first, wizard.CurrentPage);
        }

        [Fact]
        public void GroupNamedSeveralWaysListsAllItsWizardsInOneOrder()
        {
            new WizardHost();

            // Ten export wizards, asserted in this exact order.
            Assert.Equal(
                new[]
                {
                    typeof(ExportVuDataByVehicleExportWizardDefinition), typeof(ExportMultipleVusByDownloadDateExportWizardDefinition),
                    typeof(ExportCardDataByDriverExportWizardDefinition), typeof(ExportMultipleCardsByDownloadDateExportWizardDefinition),
                    typeof(ExportAllDataByDownloadDateExportWizardDefinition), typeof(ExportActivitiesToCsvFileExportWizardDefinition),
                    typeof(ExportEventsAndFaultsToCsvExportWizardDefinition), typeof(ExportSpeedRecordsToCsvFileExportWizardDefinition),
                    typeof(ExportDriverActivityTotalsToCsvExportWizardDefinition), typeof(ExportSpecialDownloadsToCsvExportWizardDefinition)
                },
                new MenuWizardDefinition(WizardGroup.Export).GetWizardsExt().Select(w => w.Type));
            // Five data-viewer wizards, asserted in this exact order.
            Assert.Equal(
                new[]
                {
                    typeof(DownloadedCardActivityDataViewerWizardDefinition), typeof(DownloadedVuActivityDataViewerWizardDefinition),
                    typeof(DriverVehicleActivityDataViewerWizardDefinition), typeof(VehicleDriverCrewActivityDataViewerWizardDefinition),
                    typeof(VehicleSpeedDataViewerWizardDefinition)
                },
                new MenuWizardDefinition(WizardGroup.DataViewer).GetWizardsExt().Select(w => w.Type));
        }
    }
}
