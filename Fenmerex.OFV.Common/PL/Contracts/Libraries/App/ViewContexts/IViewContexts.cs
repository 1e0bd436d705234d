/*
 * View-context contracts that pages bind to. Each one extends the wizard framework's page or
 * embedded-page context. The grid, data-entry and drop-down contexts add read-only settings. The
 * last three add nothing, so their types alone tell registrations and views apart.
 */
using System.Collections.Generic;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts
{
    /// <summary>
    ///     The view context of a page listing items in a grid.
    /// </summary>
    public interface IDataGridPageViewContext : IPageViewContext
    {
        /// <summary>
        /// Read-only, so the page's context decides this and the view only reads it.
        /// </summary>
        bool HasSearchBox { get; }
    }

    public interface IHasDataGridPageViewContext
    {
        IDataGridPageViewContext PageViewContext { get; }
    }

    /// <summary>
    ///     Four labelled, masked entry fields.
    /// </summary>
    public interface IDataEntryPageViewContext : IPageViewContext
    {
        string Label1 { get; }
        string Label2 { get; }
        string Label3 { get; }
        string Label4 { get; }
        /// <summary>
        /// Each mask is paired by number with the label of the same number.
        /// </summary>
        string Value1Mask { get; }
        string Value2Mask { get; }
        string Value3Mask { get; }
        string Value4Mask { get; }
    }

    public interface IPageDropDownViewContext : IPageViewContext
    {
        IList<string> SimpleList { get; }

        /// <summary>
        /// Read alongside SimpleList; it is one of that list's entries.
        /// </summary>
        string SelecDropDownOption { get; }
    }

    public interface IRestoreServerDatabaseViewContext : IEmbeddedPageViewContext
    {
    }

    public interface ILicenceInfoViewContext : IEmbeddedPageViewContext
    {
    }

    public interface IToolsAndSettingsViewContext : IEmbeddedPageViewContext
    {
    }
}
