using System.Collections.Generic;
using System.Windows;

namespace Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts
{
    /// <summary>
    ///     What a page shows besides its model: its description and settings.
    /// </summary>
    public interface IPageViewContext
    {
        string Description { get; }
    }

    /// <summary>
    ///     A page view context whose description is brought by a message of the given type.
    /// </summary>
    public interface IPageViewContext<TMessage> : IPageViewContext
    {
    }

    /// <summary>
    ///     A page view context that also sets the wizard's buttons.
    /// </summary>
    public interface IEmbeddedPageViewContext : IPageViewContext
    {
        bool CanCancel { get; }

        bool CanNext { get; }

        bool CanPrevious { get; }

        bool CanFinish { get; }
    }

    public interface IProgressPageViewContext : IPageViewContext
    {
        string DownloadText { get; }

        string SearchText { get; }

        string SaveText { get; }

        Visibility ShowDownload { get; }

        Visibility ShowSearch { get; }

        Visibility ShowSave { get; }

        Visibility ShowArrows { get; }
    }

    public interface IFileBrowserPageViewContext : IPageViewContext
    {
        string FileBrowserTitle { get; }
    }

    public interface IOptionPageViewContext
    {
        IEnumerable<string> Options { get; }
    }

    public interface IOptionPageViewContext<TMessage> : IOptionPageViewContext, IPageViewContext<TMessage>
    {
    }

    public interface IInitialValueOptionPageViewContext : IOptionPageViewContext, IPageViewContext
    {
        string InitialValue { get; set; }
    }

    public interface IFinishedPageViewContext
    {
        string HeaderOnSuccess { get; }

        string HeaderOnFail { get; }

        string MessageOnSuccess { get; }

        string MessageOnFail { get; }

        string InstructionOnSuccess { get; }

        string InstructionOnFail { get; }
    }

    public interface IYesNoESCPageViewContext : IPageViewContext
    {
    }
}
