namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums
{
    /// <summary>
    /// Return codes of the Sentinel key calls; their names become the key's status messages.
    /// </summary>
    public enum USBKeySentinelErrorEnums
    {
        SpSuccess = 0,
        SpUnitNotFound = 3
    }

    public enum USBKeyActivationDateEnums
    {
        ActivationDateOK,
        ActivationDateInFuture,
        ActivationDateInPast,
        ActivationDateInvalidForFormat
    }

    public enum USBKeyActivationDateTypeEnums
    {
        MaxActivationDate,
        MinActivationDate,
        MinActivationDateOvercooked
    }
}
