/*
 * Declares an empty abstract base class that activity print document types share, implementing
 * IPrintDocumentType.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Printing.DocumentTypes
{
	public abstract class ActivityDocumentType : Interfaces.IPrintDocumentType
	{
    }
}
