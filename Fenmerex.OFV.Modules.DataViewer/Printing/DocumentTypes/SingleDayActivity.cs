/*
 * A single-day activity document kind that adds nothing to its base.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Printing.DocumentTypes
{
    public class SingleDayActivity : ActivityDocumentType
    {
        public SingleDayActivity()
            : base()
        {
        }
    }
}
