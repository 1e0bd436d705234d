/*
 * Help wizard model contracts: diagnosing the download tool waits for the device, runs, offers
 * options and can hide its option page.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Help
{
    public interface IDiagnoseDradavikTool : IConditionalProgress, IPerformAction, ISimpleOptions, IVisibilityChanger
    {
    }

    /// <summary>
    /// Lists the installed assemblies with version, build and OS details.
    /// </summary>
    public interface IInstalledComponents : IAssemblyList
    {
    }

    public interface IOpenEmailClient : IPerformAction
    {
    }

    /// <summary>Opens a manual (constructor parameter "manual").</summary>
    public interface IShowManuals : IPerformAction
    {
    }
}
