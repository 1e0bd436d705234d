/*
 * File and folder dialogs run as Caliburn actions. Execute shows the dialog modally, stores the
 * result and chosen path, disposes the dialog, then raises Completed. Anything but OK is reported
 * as cancelled. FileBrowser's fluent setters must be called before Execute. The subclass only
 * swaps the dialog that CreateDialog returns.
 */
using System;
using System.Windows.Forms;
using Caliburn.Micro;
using Fenmerex.OFV.PL.Contracts.Libraries.App.StandardDialogs;

namespace Fenmerex.OFV.PL.Libraries.App.Utils
{
    /// <summary>
    ///     The save-file dialog (OpenFileBrowser: the open-file dialog).
    /// </summary>
    public class FileBrowser : IFileBrowser
    {
        private string _extension;
        private string _filter;
        private string _title;

        public IFileBrowser SetDefaultExtension(string extension)
        {
            _extension = extension;
            return this;
        }

        public IFileBrowser SetFilter(string filter)
        {
            _filter = filter;
            return this;
        }

        public IFileBrowser SetTitle(string title)
        {
            _title = title;
            return this;
        }

        public DialogResult Result { get; private set; }

        public string FilePath { get; private set; }

        public event EventHandler<ResultCompletionEventArgs> Completed;

        public void Execute(ActionExecutionContext context)
        {
            // The factory method lets OpenFileBrowser reuse this set-up with an open-file dialog.
            using (var dialog = CreateDialog())
            {
                dialog.DefaultExt = _extension;
                dialog.Filter = _filter;
                dialog.Title = _title;
                // Blocks until the user closes the dialog.
                Result = dialog.ShowDialog();
                // Read before the using block disposes the dialog. It holds the dialog's file name
                // even when the dialog is cancelled.
                FilePath = dialog.FileName;
            }
            // Copied to a local, so a handler removed on another thread does not cause a null
            // call.
            var handler = Completed;
            if (handler != null)
            {
                // Cancel and any other non-OK result set WasCancelled, which stops a Caliburn
                // coroutine at this step.
                handler(this, new ResultCompletionEventArgs { WasCancelled = Result != DialogResult.OK });
            }
        }

        /// <summary>
        /// Overridden to supply a different dialog; the result must be a FileDialog so that the
        /// shared properties apply.
        /// </summary>
        protected virtual FileDialog CreateDialog()
        {
            return new SaveFileDialog();
        }
    }

    public class OpenFileBrowser : FileBrowser, IOpenFileBrowser
    {
        protected override FileDialog CreateDialog()
        {
            return new OpenFileDialog();
        }
    }

    public class FolderBrowser : IFolderBrowser
    {
        public string Description { get; set; }

        public DialogResult Result { get; private set; }

        public string FolderPath { get; private set; }

        public event EventHandler<ResultCompletionEventArgs> Completed;

        public void Execute(ActionExecutionContext context)
        {
            using (var dialog = new FolderBrowserDialog { Description = Description })
            {
                Result = dialog.ShowDialog();
                // Read before disposal, even when the dialog is cancelled.
                FolderPath = dialog.SelectedPath;
            }
            var handler = Completed;
            if (handler != null)
            {
                // As with files, anything but OK is reported as cancelled.
                handler(this, new ResultCompletionEventArgs { WasCancelled = Result != DialogResult.OK });
            }
        }
    }
}
