namespace Fenmerex.OFV.Modules.DataViewer.VisualHelpers.Enums
{
    public enum ActivityBlockHeight
    {
        Drive = 45,
        Available = 20,
        OtherWork = 30,
        Rest = 10,
        Break = 10,
        Overlap = 5,
        FourAndAHalfHourInfringement = 12,
        Ferry = 55
    }

    public enum ActivityViewerMode
    {
        CardData,

        VUData,

        DriverData,

        VehicleData
    }

    public enum SpeedViewerMode
    { 
        DayViewer,
    
        HourViewer,
    
        FiveMinuteViewer
    }

    public enum UnknownData
    {
        AllDataPresent = 1,

        UnknownDriver = 2,

        UnknownVehicle = 3
    }

    /// <summary>
    /// Defines the viewing mode of the speedviewer
    /// </summary>
    public enum ViewModes
    {
        /// <summary>
        /// Not present-used for initialization only.
        /// </summary>
        NotSet = -1,

        /// <summary>
        /// Default view 
        /// </summary>
        Default = 0,

        ZoomIn = 1,

        ZoomOut = 2
    }
}
