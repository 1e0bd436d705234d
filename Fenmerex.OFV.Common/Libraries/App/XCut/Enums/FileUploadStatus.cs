namespace Fenmerex.OFV.Common.Libraries.App.XCut.Enums
{
    /// <summary>
    /// Where a digital file stands in its upload.
    /// </summary>
    public enum FileUploadStatus
    {
        New,
        TransferFailed,
        UploadSuccessful,
        VerficationError
    }
}
