namespace Fenmerex.OFV.Common.Libraries.App.XCut.Enums
{
    /// <summary>
    ///     A user's role (its name is the role name of the logged-in principal). The code names the
    ///     two roles in several ways; the other names are aliases of the same two values.
    /// </summary>
    public enum UserType
    {
        Admin = 0,
        Limited = 1,
        Administrator = Admin,
        SuperAdmin = Admin,
        SuperAdministrator = Admin,
        StandardAdmin = Limited,
        User = Limited
    }
}
