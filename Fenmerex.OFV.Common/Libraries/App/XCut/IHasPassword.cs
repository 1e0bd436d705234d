namespace Fenmerex.OFV.Common.Libraries.App.XCut
{
    /// <summary>
    ///     A view holding two password boxes (password and its confirmation), which cannot be bound.
    /// </summary>
    public interface IHasPassword
    {
        string Password1 { get; set; }

        string Password2 { get; set; }
    }
}
