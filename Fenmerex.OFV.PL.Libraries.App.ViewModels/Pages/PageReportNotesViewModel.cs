/*
 * Wizard page collecting free-text notes for a report: Populate sets the prompt, the view binds
 * Notes, and UpdateModel copies the text to the IReportNotes model.
 */
using System.Diagnostics.CodeAnalysis;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;
using Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
	[SuppressMessage("Composite", "CA1001: Types that own disposable fields should be disposable", Justification = "Used by IoC")]
	public sealed class PageReportNotesViewModel : PageViewModel, IPageReportNotesViewModel
	{
		private readonly IReportNotes _model;

		public PageReportNotesViewModel(IReportNotes model)
		{
			_model = model;
			// Only Cancel is switched off; the other button flags keep their base values.
			CanCancel = false;
		}

		public string Notes { get; set; }

		public override void Populate()
		{
			Description = Resources.Properties.Fleetviewer.PleaseEnterAnyNotesYouHave;
		}

		public override void UpdateModel()
		{
			// Copies whatever was bound, which is null if nothing was ever entered.
			_model.Notes = Notes;
		}
	}
}
