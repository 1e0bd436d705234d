namespace Fenmerex.OFV.DA.Contracts.Plugins.App
{
    /// <summary>
    /// An item that selection lists pick by its id.
    /// </summary>
    public interface IIdentifiable
    {
        int Id { get; }
    }
}
