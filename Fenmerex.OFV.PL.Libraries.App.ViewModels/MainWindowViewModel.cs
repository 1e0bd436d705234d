/*
 * Drives the main window as a conductor that always shows one panel and swaps it for whatever
 * panel the current one returns from its action. Mouse and keyboard actions go to the current
 * panel, the returned panel replaces it, the button text is re-read, and the new panel is
 * activated. Messages received through EA track wizard state, show errors, reset to the main menu
 * on a culture change, close the window, or run the panel action on logout. It also opens
 * language-specific web pages. The instance subscribes in its constructor and unsubscribes in
 * Exit.
 */
using System;
using System.Diagnostics;

using System.Windows;

using Fenmerex.OFV.PL.Libraries.App.Utils;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Aspects;
using Fenmerex.OFV.PL.Libraries.App.ViewModels.Interfaces;

using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;

using Caliburn.Micro;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels
{
	public sealed class MainWindowViewModel :
        Conductor<IMainWindowPanelViewModel>,
		IHandle<WizardStatusMessage>,
        IHandle<DisplayExceptionToUserMessage>,
        IHandle<CultureChangedMessage>,
        IHandle<CloseMainWindowMessage>,
        IHandle<LogoutMessage>
	{
        /// <summary>
        /// Current panel and the sole source of ActionButtonText; each action replaces it with the
        /// panel the action returns.
        /// </summary>
        private IMainWindowPanelViewModel _panelView;
        /// <summary>
        /// While true, error messages are not shown to the user.
        /// </summary>
        private bool _wizardActive;
        /// <summary>
        /// Owner for error dialogs; it stays null if the loaded view is not a Window.
        /// </summary>
        private Window _attachedView;

        [Log]
        public MainWindowViewModel(IMainWindowPanelViewModel panelView)
        {
            Title = Fleetviewer.DradavikFleetViewer;
            _panelView = panelView;

            // Without this subscription no Handle method is called; Exit undoes it.
            EA.Subscribe(this);
        }

        [Log]
        public string ActionButtonText
        {
            // Read from the current panel with no backing field, so code that replaces _panelView
            // must raise the change notification itself.
            get { return _panelView.ActionButtonText; }
        }

        [Log]
        public string Title { get; set; }

        [Log]
        protected override void OnViewLoaded(object view)
        {
            if (view is Window)
            {
                _attachedView = (Window)view;
            }
        }

        [Log]
        public void Exit()
        {
            // To stop memory leaks.
            EA.Unsubscribe(this);

            // Unsubscribing before closing means no later message reaches a closed instance.
            TryClose();
        }
        
        [Log]
        public void DoAction()
        {
            // The panel chooses its successor; the result becomes current, then the text is
            // refreshed and the panel activated, in that order, so the button matches the new
            // panel.
            _panelView = _panelView.DoAction();

            NotifyOfPropertyChange(() => ActionButtonText);
            ActiveItem = (_panelView);
        }

        [Log]
        public void DoKeyboardAction(ActionExecutionContext context)
        {
            // Same flow as DoAction, passing the keyboard context on to the panel.
            _panelView = _panelView.DoKeyboardAction(context);

            NotifyOfPropertyChange(() => ActionButtonText);
            ActiveItem = (_panelView);
        }

        [Log]
        public void ShowDradavikSite()
        {
            // A language not listed below yields an empty string, which is still handed to
            // Process.Start.
            StartWebProcess(GetDradavikSiteUrl(AppConfiguration.Settings.Language));   
        }

        [Log]
        public void ShowSRESite()
        {
            StartWebProcess(GetSreSiteUrl(AppConfiguration.Settings.Language));
        }

        [Log]
        private string GetDradavikSiteUrl(string language)
        {
            // Unlisted languages keep this empty value; for example, "nl-NL" and "da-DK" both get
            // the /uk/ page, like "en-GB".
            var returnValue = string.Empty;

            switch (language)
            {  
                case "en-GB": returnValue = "http://www.product-site.example/uk/default.html"; break; 
                case "tr-TR": returnValue = "http://www.product-site.example/tr/default.html"; break; 
                case "nl-NL": returnValue = "http://www.product-site.example/uk/default.html"; break; 
                case "de-DE": returnValue = "http://www.product-site.example/de/default.html"; break; 
                case "es-ES": returnValue = "http://www.product-site.example/es/default.html"; break; 
                case "pt-PT": returnValue = "http://www.product-site.example/uk/default.html"; break; 
                case "sv-SE": returnValue = "http://www.product-site.example/se/default.html"; break;   
                case "ru-RU": returnValue = "http://www.product-site.example/ru/default.html"; break; 
                case "fr-FR": returnValue = "http://www.product-site.example/fr/default.html"; break;
                case "it-IT": returnValue = "http://www.product-site.example/it/default.html"; break;
                case "da-DK": returnValue = "http://www.product-site.example/uk/default.html"; break;                                         
            }

            return returnValue;
        }

        [Log]
        private string GetSreSiteUrl(string language)
        {
            // Languages without their own page map to the site root; for example, "tr-TR" gives
            // the same URL as "en-GB".
            var returnValue = string.Empty;

            switch (language)
            {
                case "en-GB": returnValue = "http://www.company-site.example/"; break;
                case "tr-TR": returnValue = "http://www.company-site.example/"; break;
                case "nl-NL": returnValue = "http://www.company-site.example/nl"; break; 
                case "de-DE": returnValue = "http://www.company-site.example/de"; break; 
                case "es-ES": returnValue = "http://www.company-site.example/es"; break;
                case "pt-PT": returnValue = "http://www.company-site.example/"; break;
                case "sv-SE": returnValue = "http://www.company-site.example/se"; break;
                case "ru-RU": returnValue = "http://www.company-site.example/"; break;
                case "fr-FR": returnValue = "http://www.company-site.example/fr"; break;
                case "it-IT": returnValue = "http://www.company-site.example/it"; break;
                case "da-DK": returnValue = "http://www.company-site.example/"; break;
            }
            
            return returnValue;
        }
        
        [Log]
        private void StartWebProcess(string webUri)
        {
            // The string goes to the shell, which opens a URL with its default handler.
            Process.Start(webUri);                   
        }

        [Log]
        protected override void OnInitialize()
        {
            // On first activation, the panel passed to the constructor becomes the shown item.
            ActiveItem = (_panelView);
        }
        
        #region Event Handlers

        [Log]
        public void Handle(WizardStatusMessage message)
        {
            _wizardActive = message.WizardActive;
        }

        [Log]
        public void Handle(DisplayExceptionToUserMessage message)
        {
            // Shows the error only when no wizard is running and the message is not already
            // handled; the text is the heading, a line break, then the message in brackets.
            if (!_wizardActive && !message.Handled)
            {
                MsgBox.Error(string.Format("{0}\r\n[ {1} ]", Fleetviewer.TheFollowingErrorsHaveOccurred, message.Message), _attachedView);
            }
        }        

        [Log]
        public void Handle(CultureChangedMessage message)
        {
            // Replaces whatever panel was shown with a freshly resolved main menu, so the button
            // text is read again after the culture change.
            _panelView = Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions.IoC.Get<MainMenuViewModel>();

            NotifyOfPropertyChange(() => ActionButtonText);
            ActiveItem = (_panelView);
        }

        [Log]
        public void Handle(CloseMainWindowMessage message)
        {
            Exit();
        }

        [Log]
        public void Handle(LogoutMessage message)
        {
            // Requests a DB resolution update before running the current panel's action, but only
            // when the logout asks for it.
            if (message.ResetDBResolve)
            {
                EA.Publish(new UpdateDBResolutionMessage());
            }

            DoAction();
        } 
        #endregion
	}
}
