using System;
using System.Windows.Forms;
using Caliburn.Micro;

namespace Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs
{
    /// <summary>
    ///     A save-file dialog run as an action: Execute shows it, Completed reports the choice.
    /// </summary>
    public interface IFileBrowser
    {
        IFileBrowser SetDefaultExtension(string extension);

        IFileBrowser SetFilter(string filter);

        IFileBrowser SetTitle(string title);

        DialogResult Result { get; }

        string FilePath { get; }

        event EventHandler<ResultCompletionEventArgs> Completed;

        void Execute(ActionExecutionContext context);
    }

    /// <summary>
    ///     An open-file dialog run as an action.
    /// </summary>
    public interface IOpenFileBrowser : IFileBrowser
    {
    }

    /// <summary>
    ///     A folder dialog run as an action.
    /// </summary>
    public interface IFolderBrowser
    {
        string Description { get; set; }

        DialogResult Result { get; }

        string FolderPath { get; }

        event EventHandler<ResultCompletionEventArgs> Completed;

        void Execute(ActionExecutionContext context);
    }
}
