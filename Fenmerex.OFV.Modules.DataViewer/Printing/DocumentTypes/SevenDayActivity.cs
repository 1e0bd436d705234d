/*
 * Seven-day activity print document type. It adds nothing to ActivityDocumentType and only calls
 * the base constructor, so all layout comes from the base class.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps;
using System.Printing;
using System.Windows.Markup;
using System.Windows.Xps.Serialization;
using Fenmerex.OFV.Modules.DataViewer.Printing.Helpers;
using Fenmerex.OFV.Modules.DataViewer.Printing;
using Fenmerex.OFV.Modules.DataViewer.Printing.CustomControls;
using Fenmerex.OFV.Modules.DataViewer.CustomControls;
namespace Fenmerex.OFV.Modules.DataViewer.Printing.DocumentTypes
{
    public class SevenDayActivity : ActivityDocumentType
    {
        public SevenDayActivity()
            : base()
        {            
        }
    }
}
