namespace Fenmerex.OFV.Modules.DataViewer.Printing.Interfaces
{
    /// <summary>
    /// Marks a kind of printed document.
    /// </summary>
    public interface IPrintDocumentType
    {
    }
}
