namespace Fenmerex.OFV.Modules.DataViewer.Enums
{
    public enum ActivityViewerDialogs
    {
        UnknownVehicleActivities,
        
        UnkownDriverActivities,
        
        MultipleOverlaps
    }

    /// <summary>
    /// Defines the method of Spare Space drawing.
    /// </summary>
    public enum CardSlots
    {
        Driver,

        Crew
    }

    /// <summary>
    /// Defines the type of data the Viewer will present.
    /// </summary>
    public enum DataViewerTypes
    {
        CardDownloadActivities,

        VUDownloadActivities,
        
        AllCardActivities,
        
        AllVUActivities,

        SpeedDayViewer,

        SpeedHourViewer,

        SpeedFiveMinViewer
    }

    /// <summary>
    /// Defines the type of Activity block is maybe and filled in.
    /// Used for binding and border generation.
    /// </summary>
    public enum SpecialActivityTypes
    {
        StandardActivity,

        OutOfScope,
        
        Overlap,
        
        FourAndHalfHourWarning,
        
        Ferry
    }


    public enum ViewModeButtons
    {
        All = 1,

        ZoomIn = 2,
        ZoomOut = 3
    }
}
