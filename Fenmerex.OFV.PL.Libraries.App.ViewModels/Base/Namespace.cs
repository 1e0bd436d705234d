// The namespace the pages import for their base; the base classes are in Pages.
namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Base
{
}
