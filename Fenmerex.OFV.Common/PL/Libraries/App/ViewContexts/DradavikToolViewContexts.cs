/*
 * Describes three pages of the download tool's wizard: the date range, the choice of activity
 * download type, and the region choice. Each page passes its prompt to PageViewContext as the
 * description. The option page and the drop-down page build their entries from resource strings on
 * every read, so each read returns a new collection.
 */
using System.Collections.Generic;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts
{
    /// <summary>The date range of the download tool's downloads.</summary>
    public sealed class DradavikToolDateRangeViewContext : PageViewContext
    {
        public DradavikToolDateRangeViewContext() : base(Fleetviewer.PleaseSelectActivitiesRange) { }
    }

    /// <summary>The activity types the download tool downloads.</summary>
    public sealed class DradavikToolActivityDownloadTypeViewContext : PageViewContext, IOptionPageViewContext
    {
        public DradavikToolActivityDownloadTypeViewContext()
            : base(Fleetviewer.PleaseSelectTypeOfActivityDownload)
        {
        }

        public IEnumerable<string> Options
        {
            // A new two-item array on each read: all file extensions first, then legal file
            // extensions only, in the order the options are offered.
            get { return new[] { Fleetviewer.AllFileExtensions, Fleetviewer.LegalFileExtensions }; }
        }
    }

    /// <summary>The Spanish regions the download tool can be set to.</summary>
    public sealed class SetRegionDropDownListViewContext : PageViewContext, IPageDropDownViewContext
    {
        public SetRegionDropDownListViewContext() : base(Fleetviewer.PleaseSelectaRegion) { }

        public IList<string> SimpleList
        {
            get
            {
                // A new list is built on each read, so a caller may change the list it gets
                // without affecting later reads. It holds seventeen regions in the order written
                // here.
                return new List<string>
                {
                    Fleetviewer.lkpRegionAndalucia, Fleetviewer.lkpRegionAragon, Fleetviewer.lkpRegionAsturias, Fleetviewer.lkpRegionBaleares,
                    Fleetviewer.lkpRegionCanarias, Fleetviewer.lkpRegionCantabria, Fleetviewer.lkpRegionCastillaLaMancha, Fleetviewer.lkpRegionCastillaLeon,
                    Fleetviewer.lkpRegionCataluna, Fleetviewer.lkpRegionExtremadura, Fleetviewer.lkpRegionGalicia, Fleetviewer.lkpRegionLaRioja,
                    Fleetviewer.lkpRegionMadrid, Fleetviewer.lkpRegionMurcia, Fleetviewer.lkpRegionNavarra, Fleetviewer.lkpRegionPaisVasco,
                    Fleetviewer.lkpRegionValencia
                };
            }
        }

        /// <summary>
        /// Returns the same prompt text that the constructor passed as the page description.
        /// </summary>
        public string SelecDropDownOption
        {
            get { return Fleetviewer.PleaseSelectaRegion; }
        }
    }
}
