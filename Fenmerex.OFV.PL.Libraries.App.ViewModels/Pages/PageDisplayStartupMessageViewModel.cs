/*
 * First wizard page, showing a translated welcome text and setting its buttons so the user can go
 * forward or cancel, but not go back or finish.
 */
using System.Diagnostics.CodeAnalysis;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Dialogs;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
	[SuppressMessage("Composite", "CA1001: Types that own disposable fields should be disposable", Justification = "Used by IoC")]
	public sealed class PageDisplayStartupMessageViewModel : PageViewModel
	{
 		public PageDisplayStartupMessageViewModel()
 		{
			this.Description = Resources.Utils.Translate("ofvStartupWelcomeNew");
			this.CanPrevious = false;
			this.CanNext = true;
			this.CanCancel = true;
			this.CanFinish = false;		   
		}
	}
}
