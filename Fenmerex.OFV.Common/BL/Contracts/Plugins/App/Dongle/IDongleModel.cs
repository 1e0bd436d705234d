using System;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle
{
    /// <summary>
    /// The dongle as the licence and dongle pages show it.
    /// </summary>
    public interface IDongleModel
    {
        DateTime ExpiryDate { get; }
        int SerialNumber { get; }
        USBKeyFoundStatusEnum USBKeyFoundState { get; }

        bool CheckDonglePresent();
        USBKeyFoundStatusEnum CheckValidDonglePresent();
    }
}
