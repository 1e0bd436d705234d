#region Using Statements

using System;
using System.Collections.ObjectModel;
using System.Windows;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.Messages.UI;
using Fenmerex.OFV.Modules.DataViewer.Contracts.BL.PageModels;
using Fenmerex.OFV.Modules.DataViewer.Enums;
using Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums;
using Fenmerex.OFV.Modules.DataViewer.Views;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;

#endregion

namespace Fenmerex.OFV.Modules.DataViewer
{
    /// <summary>
    /// Helper class for bootstrapping data viewers
    /// </summary>
    public class DataViewerBootstrapper
    {
        /// <summary>
        /// PageModel interface
        /// </summary>
        private readonly IDataViewerPageModel model;

        /// <summary>
        /// target entity id
        /// </summary>
        private readonly int entityId;

        /// <summary>
        /// start date
        /// </summary>
        private readonly DateTime startDate;

        /// <summary>
        /// end date
        /// </summary>
        private readonly DateTime endDate;

        /// <summary>
        /// whether the resource dictionaries have been merged into the application resources
        /// </summary>
        private static bool resourcesLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataViewerBootstrapper"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public DataViewerBootstrapper(IDataViewerPageModel model)
        {
            // init fields
            this.model = model;
            this.entityId = this.model.EntityId;
            this.startDate = this.model.FromDate;
            this.endDate = this.model.ToDate;

            // load the resource dictionaries needed
            if (!resourcesLoaded)
            {
                Collection<ResourceDictionary> mergedDictionaries = Application.Current.Resources.MergedDictionaries;

                // for views
                mergedDictionaries.Add(
                    Application.LoadComponent(
                        new Uri("Fenmerex.OFV.Modules.DataViewer;component/Themes/ControlStyles.xaml",
                        UriKind.Relative)) as ResourceDictionary);

                // for views
                mergedDictionaries.Add(
                    Application.LoadComponent(
                        new Uri("Fenmerex.OFV.Modules.DataViewer;component/Themes/DataTemplates.xaml",
                        UriKind.Relative)) as ResourceDictionary);

                // generic styles and templates
                mergedDictionaries.Add(
                    Application.LoadComponent(
                        new Uri("Fenmerex.OFV.Modules.DataViewer;component/Themes/Generic.xaml",
                        UriKind.Relative)) as ResourceDictionary);

                resourcesLoaded = true;
            }

            // tell everyone to deactivate the wizard
            EA.Publish(new DeactivateWizardMessage());

            this.InitViewer((DataViewerTypes)this.model.ViewerType);
        }

        /// <summary>
        /// Gets a value indicating whether this instance has no data.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has no data; otherwise, <c>false</c>.
        /// </value>
        public bool HasNoData { get; private set; }

        /// <summary>
        /// Inits the viewer.
        /// </summary>
        /// <param name="viewerType">Type of the viewer.</param>
        private void InitViewer(DataViewerTypes viewerType)
        {
            // viewer dialog view
            ActivityViewerDialogView activityViewerDialogView;
            SpeedViewerDialogView speedViewerDialogView;

            // result
            bool success = false;

            switch (viewerType)
            {
                case DataViewerTypes.CardDownloadActivities:
                    // make a shell
                    activityViewerDialogView = new ActivityViewerDialogView(
                        Fleetviewer.DriverActivityViewer,
                        this.entityId,
                        this.startDate,
                        this.endDate);

                    // open it
                    success = activityViewerDialogView.ShowViewer(ActivityViewerMode.CardData);
                    break;

                case DataViewerTypes.VUDownloadActivities:
                    // make a shell
                    activityViewerDialogView = new ActivityViewerDialogView(
                        Fleetviewer.VehicleActivityViewer,
                        this.entityId,
                        this.startDate,
                        this.endDate);

                    // open it
                    success = activityViewerDialogView.ShowViewer(ActivityViewerMode.VUData);
                    break;

                case DataViewerTypes.AllCardActivities:
                    // make a shell
                    activityViewerDialogView = new ActivityViewerDialogView(
                        Fleetviewer.DriverActivityViewer,
                        this.entityId,
                        this.startDate,
                        this.endDate);

                    // open it
                    success = activityViewerDialogView.ShowViewer(ActivityViewerMode.DriverData);
                    break;

                case DataViewerTypes.AllVUActivities:
                    // make a shell
                    activityViewerDialogView = new ActivityViewerDialogView(
                        Fleetviewer.VehicleActivityViewer,
                        this.entityId,
                        this.startDate,
                        this.endDate);

                    // open it
                    success = activityViewerDialogView.ShowViewer(ActivityViewerMode.VehicleData);
                    break;

                case DataViewerTypes.SpeedDayViewer:
                    // make a shell
                    speedViewerDialogView = new SpeedViewerDialogView(Fleetviewer.ofvSpdViewer24hr, (ISpeedViewerPageModel)this.model);

                    // open it
                    success = speedViewerDialogView.ShowViewer<VisualHelpers.SpeedViewerTypes.SpeedDayViewer>();
                    break;
            }

            // if we didnt find anything, tell someone
            if (!success)
            {
                this.HasNoData = true;
            }
        }
    }
}
