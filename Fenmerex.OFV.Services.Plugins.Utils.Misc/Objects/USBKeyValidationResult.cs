/*
 * Carries the two outcomes of ValidateActivationCode: whether the serials match, and how the
 * activation date was judged.
 */
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyValidationResult
    {
        internal bool SerialNumberOK
        {
            get; set;
        }

        internal USBKeyActivationDateEnums ActivationDateResult
        {
            get; set;
        }
    }
}
