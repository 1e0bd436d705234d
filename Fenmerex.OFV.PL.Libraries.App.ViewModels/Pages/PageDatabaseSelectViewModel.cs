/*
 * Wizard page that chooses between stand-alone mode and a named server, with the server list taken
 * from the database-select model. StandAlone and Server are kept as opposites: setting either one
 * flips the other and notifies the view. It also refreshes the parent so CanNext is re-read.
 * OnActivate puts the configured server location at the front of the list when it is missing, and
 * OnViewLoaded sets Index to that location's position.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewContexts;

namespace Fenmerex.OFV.PL.Libraries.App.ViewModels.Pages
{
    public class PageDatabaseSelectViewModel : PageViewModel
    {
        private readonly IDatabaseSelect _model;
        private readonly IEmbeddedPageViewContext _pageViewContext;
        protected bool _server;
        private string _selectedServer; // the selected server

        internal bool _standAlone;
        private int _index=0;

        public PageDatabaseSelectViewModel(IDatabaseSelect model, IEmbeddedPageViewContext pageViewContext)
        {
            _model = model;
            _pageViewContext = pageViewContext;

            // we handle events n'all
            CanCancel = pageViewContext.CanCancel;
            // CanNext is overridden with a computed getter, so the value assigned here is stored
            // but not read back.
            CanNext = pageViewContext.CanNext;
            CanPrevious = pageViewContext.CanPrevious;
            CanFinish = pageViewContext.CanFinish;

            // Starts in stand-alone mode, which enables Next before any server is chosen.
            _standAlone = true;
            _server = false;
             
             // Back returns to zero-based wizard step 1 instead of the page just before this one.
             PreviousOption = 1;
        }

        protected override void OnViewLoaded(object view)
        {
            // IndexOf gives -1 when the configured location is absent from the list, for example
            // when the location is empty and was therefore not inserted.
            Index = ServerList.IndexOf(AppConfiguration.Settings.ServerLocation);
        }

        protected override void OnActivate()
        {
            if (_model == null || _model.Servers == null) return;
            // An empty location or one already listed is not inserted, so the list gains no
            // duplicate of it.
            if (!string.IsNullOrEmpty(AppConfiguration.Settings.ServerLocation) && !ServerList.Contains(AppConfiguration.Settings.ServerLocation))
            {
                
                ServerList.Insert(0,AppConfiguration.Settings.ServerLocation);
            }
            

        }

        public virtual string StandAloneVisibility
        {
            get { return "Visible"; }
        }

        #region Screen Members
        public override string Description
        {
            get { return _pageViewContext.Description; }
        }
        #endregion

        #region IDatabaseSelectViewContext Members
        public IList<string> ServerList
        {
            get
            {
                return _model.Servers;
            }
        }

        /// <summary>
        /// Raises no notification for itself, only for CanNext through UpdateCanNext.
        /// </summary>
        public string SelectedServer
        {
            get { return _selectedServer; }
            set
            {
                _selectedServer = value;
                UpdateCanNext();
            }
        }

        public bool StandAlone
        {
            get { return _standAlone; }
            set
            {
                _standAlone = value;
                _server = !value;
                NotifyOfPropertyChange(() => Server);
                UpdateCanNext();
            }
        }

        public virtual bool Server
        {
            get { return _server; }
            set
            {
                _server = value;
                _standAlone = !_server;
                NotifyOfPropertyChange(() => StandAlone);
                // SelectedServer is announced again along with StandAlone whenever the mode
                // changes.
                NotifyOfPropertyChange(() => SelectedServer);
                UpdateCanNext();
            }
        }

        public int Index {
            get { return _index; }
            set
            {
                _index = value;
                NotifyOfPropertyChange(() => Index);
            }
        }

        #endregion

        public override bool CanNext
        {
            // Stand-alone always allows Next, while server mode needs a non-empty name. So Server
            // set to true with SelectedServer null or empty gives false.
            get { return StandAlone || (Server && !string.IsNullOrEmpty(SelectedServer)); }
        }

        private void UpdateCanNext()
        {
            NotifyOfPropertyChange(() => CanNext);
            // The parent is refreshed so the hosting wizard re-reads CanNext.
            ParentRefresh();
        }

        public override void UpdateModel()
        {
            // StandAlone is copied to the model before its checks run, and the selected server is
            // checked before it is saved.
            _model.StandAlone = StandAlone;
           _model.CheckServerStandalone();
            _model.CheckServerNameIsvalid(SelectedServer);
            _model.SaveSelectedServer(SelectedServer);

        }

        /// <summary>
        ///     Grab data from the model and populate Contracts.
        /// </summary>
        public override void Populate()
        {
            // Going through the StandAlone setter also sets Server to the opposite value and
            // refreshes CanNext.
            StandAlone = _model.StandAlone;
        }
    }
}
