/*
 * Values decoded from an activation code: the serial number it is bound to, an expiry held as a
 * day count, and the activation type.
 */
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    public class USBKeyActivationCode
    {
        public ushort ActivationSerialNumber
        {
            get; set;
        }

        public ushort ActivationDate
        {
            get; set;
        }

        public USBKeyActivationTypeEnums ActivationType
        {
            get; set;
        }
    }
}
