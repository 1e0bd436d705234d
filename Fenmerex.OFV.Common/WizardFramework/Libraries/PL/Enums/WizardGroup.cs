namespace Fenmerex.OFV.WizardFramework.Libraries.PL.Enums
{
    /// <summary>
    ///     The main menu's groups. The definitions name some groups in more than one way: those names
    ///     share one value, so a group's menu lists all of its wizards in one order.
    /// </summary>
    public enum WizardGroup
    {
        Admin = 1,
        Administration = Admin,
        EditSettings = Admin,
        DataCentre = 2,
        Help = 3,
        DataViewer = 4,
        ViewData = DataViewer,
        Viewer = DataViewer,
        Export = 5,
        Management = Export,
        Maintenance = 6,
        Settings = Maintenance,
        Reports = 7,
        Ext = 8,
        DataCentreXP = Ext,
        Advanced = 9
    }
}
