/*
 * Runs a model action in the background when the page's view loads. While it runs, an
 * indeterminate marquee and taskbar progress are shown; afterwards Next and Cancel are enabled and
 * the wizard is asked to advance. If the view loads again after the action has run, the page
 * enables Previous and asks the wizard to step back, so returning to it skips the action rather
 * than rerunning it. Background failures are published as an exception message for the user.
 * BeforeAction, DoAction and AfterAction are virtual so subclasses can replace each stage.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Shell;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.PL;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageAutoAdvanceViewModel : PageViewModel
    {
        private readonly IPerformAction _model;
        private bool _startMarquee;
        private Visibility _showMarquee;
        protected DependencyObject AttachedView;
        /// <summary>
        /// Alternates between loads: set by the load that starts the action, cleared by the next
        /// load, which sends the wizard back.
        /// </summary>
        private bool _actionPerformed;

        public PageAutoAdvanceViewModel(IPerformAction model, IPageViewContext pageViewContext)
        {
            _model = model;

            Description = pageViewContext.Description;
            CanPrevious = false;
            CanNext = false;
        }

        protected override void OnViewLoaded(object view)
        {
            if (_actionPerformed)
            {
                CanPrevious = true;
                _actionPerformed = false;
                EA.Publish(new AutoPreviousWizardMessage());
            }
            else
            {
                _actionPerformed = true;

                if (view is DependencyObject)
                {
                    // Kept for subclasses; a view that is not a DependencyObject leaves the field
                    // unchanged.
                    AttachedView = (DependencyObject)view;
                }
                // Runs on the calling thread before the task starts, so the marquee is showing
                // before the action begins.
                BeforeAction();

                Task.Factory.StartNew(
                    () =>
                    {
                        DoAction();
                        // Runs on the worker thread, and only if DoAction did not throw.
                        AfterAction();
                    }).ContinueWith(
                    t =>
                    {
                        // Reached only on fault. The inner exception is the one thrown by DoAction
                        // or AfterAction, and its HRESULT comes from Marshal.GetHRForException.
                        if (t.Exception != null)
                        {
                            EA.Publish(
                                new DisplayExceptionToUserMessage(
                                    t.Exception.InnerException.Message,
                                    t.Exception.InnerException.StackTrace,
                                    Marshal.GetHRForException(t.Exception.InnerException),
                                    t.Exception.InnerException.HelpLink));
                        }
                    },
                    TaskContinuationOptions.OnlyOnFaulted);    
            }
        }

        public virtual void BeforeAction()
        {
            StartMarquee = true;
        }

        public virtual void DoAction()
        {
            Fenmerex.OFV.Resources.Utils.SetCulture(AppConfiguration.Settings.Language);   // Need to check culture because we could be in a secondary thread
            _model.DoAction();
        }

        public virtual void AfterAction()
        {
            CanNext = true;
            CanCancel = true;
            ParentRefresh();
            EA.Publish(new AutoAdvanceWizardMessage());
        }

        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            StartMarquee = false;
        }
        
        public bool StartMarquee
        {
            get
            {
                return _startMarquee;
            }
            set
            {
                _startMarquee = value;
                if (_startMarquee)
                {
                    ShowMarquee = Visibility.Visible;
                }
                // Turning the marquee off resets taskbar progress before notifying. Turning it on
                // notifies first and only then sets the taskbar to indeterminate.
                if (!_startMarquee)
                {
                    EA.Publish(new TaskBarMessage(1, 1, TaskbarItemProgressState.None));
                }
                NotifyOfPropertyChange(() => StartMarquee);
                if (_startMarquee)
                {
                    EA.Publish(new TaskBarMessage(1, 1, TaskbarItemProgressState.Indeterminate));
                }
            }
        }

        public Visibility ShowMarquee
        {
            get
            {
                return _showMarquee;
            }
            set
            {
                _showMarquee = value;
                // Hiding the marquee stops it. This does not loop, because StartMarquee writes
                // ShowMarquee only when starting.
                if (_showMarquee != Visibility.Visible)
                {
                    StartMarquee = false;
                }
                NotifyOfPropertyChange(() => ShowMarquee);
            }
        }
    }
}
