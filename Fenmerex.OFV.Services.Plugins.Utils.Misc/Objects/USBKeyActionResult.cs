/*
 * Plain holder that pairs the step a key operation reached with its status message, exposed
 * through both result interfaces.
 */
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyActionResult : IUSBKeyActionResult, IUSBKeyStatusMessage
    {
        public USBKeyActionEnums USBKeyAction
        {
            get;
            set;
        }

        public string StatusMessage
        {
            get;
            set;
        }
    }
}
