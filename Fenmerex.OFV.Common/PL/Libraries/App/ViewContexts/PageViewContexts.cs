/*
 * Provides the base view contexts for wizard pages: a page description that raises change
 * notification, plus subclasses that add navigation flags, a file-browser title, option lists,
 * progress texts and grid settings. The generic variants subscribe to the event aggregator when
 * constructed and replace their description with each message of their type, so a page's prompt
 * can change while it is shown. FinishedPageViewContext stands apart: it holds fixed success and
 * failure texts and does not derive from PageViewContext.
 */
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.PL.Contracts.Libraries.App.ViewContexts;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewContexts
{
    /// <summary>
    /// Holds the page's description. Once the object is constructed, only subclasses can change it,
    /// and each change notifies bound views.
    /// </summary>
    public class PageViewContext : PropertyChangedBase, IPageViewContext
    {
        private string _description;

        /// <summary>
        /// The empty-string default lets pages without a prompt omit it; a null argument is stored
        /// as given.
        /// </summary>
        public PageViewContext(string description = "")
        {
            _description = description;
        }

        public string Description
        {
            get { return _description; }
            // The setter does not compare with the old value, so every set raises a change
            // notification, even when the text is the same.
            protected set
            {
                _description = value;
                NotifyOfPropertyChange(() => Description);
            }
        }
    }

    /// <summary>
    ///     A page view context whose description comes with each message of the given type.
    /// </summary>
    public class PageViewContext<TMessage> : PageViewContext, IPageViewContext<TMessage>, IHandle<TMessage>
        where TMessage : IDescriptionMessage
    {
        public PageViewContext(string description = "")
            : base(description)
        {
            // Subscribing in the constructor means the context sees only messages published after
            // it exists; until the first one arrives, the constructor's description stands.
            EA.Subscribe(this);
        }

        public void Handle(TMessage message)
        {
            // Goes through the protected setter so the view is notified. When several messages
            // arrive, the last one handled wins.
            Description = message.Description;
        }
    }

    public class EmbeddedPageViewContext : PageViewContext, IEmbeddedPageViewContext
    {
        /// <summary>
        /// By default Cancel, Previous and Next are allowed and Finish is not. For example,
        /// LicenceInfoViewContext passes (true, true, false, true): Next is disabled and Finish is
        /// enabled, so the page ends its wizard.
        /// </summary>
        public EmbeddedPageViewContext(string description = "", bool canCancel = true, bool canPrevious = true, bool canNext = true, bool canFinish = false)
            : base(description)
        {
            CanCancel = canCancel;
            CanPrevious = canPrevious;
            CanNext = canNext;
            CanFinish = canFinish;
        }

        /// <summary>
        /// These flags are set only by the constructor and raise no change notification.
        /// </summary>
        public bool CanCancel { get; private set; }

        public bool CanNext { get; private set; }

        public bool CanPrevious { get; private set; }

        public bool CanFinish { get; private set; }
    }

    public class FileBrowserPageViewContext : PageViewContext, IFileBrowserPageViewContext
    {
        public FileBrowserPageViewContext(string description = "", string fileBrowserTitle = null)
            : base(description)
        {
            // Only a null title falls back to the description. new
            // FileBrowserPageViewContext("Choose") gives the title "Choose", while an empty-string
            // title is kept as empty.
            FileBrowserTitle = fileBrowserTitle ?? description;
        }

        public string FileBrowserTitle { get; private set; }
    }

    public class OptionPageViewContext : PageViewContext, IInitialValueOptionPageViewContext
    {
        public OptionPageViewContext(string description = "", string[] options = null, string initialValue = null)
            : base(description)
        {
            // A null option list becomes an empty array, so callers can enumerate Options without
            // a null check.
            Options = options ?? new string[0];
            InitialValue = initialValue;
        }

        public IEnumerable<string> Options { get; private set; }

        /// <summary>
        /// This is the only public setter on this class, so the initial value can be set after
        /// construction. It stays null when none is given.
        /// </summary>
        public string InitialValue { get; set; }
    }

    /// <summary>
    ///     Options whose description comes with each message of the given type.
    /// </summary>
    public class OptionPageViewContext<TMessage> : PageViewContext<TMessage>, IOptionPageViewContext<TMessage>
        where TMessage : IDescriptionMessage
    {
        public OptionPageViewContext(string description = "", string[] options = null)
            : base(description)
        {
            // The same null-to-empty rule applies here; messages change only the Description,
            // never the options.
            Options = options ?? new string[0];
        }

        public IEnumerable<string> Options { get; private set; }
    }

    /// <summary>
    /// Holds the texts of the wizard's last page for both outcomes. It has no description and
    /// raises no change notifications.
    /// </summary>
    public class FinishedPageViewContext : IFinishedPageViewContext
    {
        /// <summary>
        /// Arguments come as header, message and instruction for success, then the same three for
        /// failure; this differs from the order of the properties below.
        /// </summary>
        public FinishedPageViewContext(string headerOnSuccess, string messageOnSuccess, string instructionOnSuccess,
            string headerOnFail, string messageOnFail, string instructionOnFail)
        {
            HeaderOnSuccess = headerOnSuccess;
            MessageOnSuccess = messageOnSuccess;
            InstructionOnSuccess = instructionOnSuccess;
            HeaderOnFail = headerOnFail;
            MessageOnFail = messageOnFail;
            InstructionOnFail = instructionOnFail;
        }

        public string HeaderOnSuccess { get; private set; }
        public string HeaderOnFail { get; private set; }
        public string MessageOnSuccess { get; private set; }
        public string MessageOnFail { get; private set; }
        public string InstructionOnSuccess { get; private set; }
        public string InstructionOnFail { get; private set; }
    }

    /// <summary>
    ///     The texts of a download progress page; the parts without a text are hidden.
    /// </summary>
    public class ProgressPageViewContext : PageViewContext, IProgressPageViewContext
    {
        /// <summary>
        /// Unlike the three texts, this flag has no property of its own and is exposed only as a
        /// Visibility through ShowArrows.
        /// </summary>
        private readonly bool _showArrows;

        public ProgressPageViewContext(string description = "", string downloadText = null, string searchText = null, string saveText = null, bool showArrows = true)
            : base(description)
        {
            DownloadText = downloadText;
            SearchText = searchText;
            SaveText = saveText;
            _showArrows = showArrows;
        }

        public string DownloadText { get; private set; }
        public string SearchText { get; private set; }
        public string SaveText { get; private set; }

        /// <summary>
        /// Only a null text hides its part. An empty string still shows it: downloadText "" gives
        /// ShowDownload Visible.
        /// </summary>
        public Visibility ShowDownload { get { return ShownIf(DownloadText != null); } }
        public Visibility ShowSearch { get { return ShownIf(SearchText != null); } }
        public Visibility ShowSave { get { return ShownIf(SaveText != null); } }
        public Visibility ShowArrows { get { return ShownIf(_showArrows); } }

        private static Visibility ShownIf(bool shown)
        {
            // Collapsed rather than Hidden, so a hidden part takes up no space in the WPF layout.
            return shown ? Visibility.Visible : Visibility.Collapsed;
        }
    }

    /// <summary>
    ///     A grid page's description and whether it has a search box.
    /// </summary>
    public class DataGridPageViewContext : PageViewContext, IDataGridPageViewContext
    {
        /// <summary>
        /// There are no defaults here, so every grid page must state its description and whether it
        /// has a search box.
        /// </summary>
        public DataGridPageViewContext(string description, bool hasSearchBox)
            : base(description)
        {
            HasSearchBox = hasSearchBox;
        }

        public bool HasSearchBox { get; private set; }
    }
}
