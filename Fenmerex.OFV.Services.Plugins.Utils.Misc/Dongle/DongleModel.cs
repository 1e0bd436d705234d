/*
 * Wraps a USB key query service: the constructor reads the key's details once and keeps them, and
 * ExpiryDate and SerialNumber answer from that kept result. CheckDonglePresent and
 * CheckValidDonglePresent each run a fresh query instead and leave the kept result unchanged. Only
 * CheckValidDonglePresent records its outcome, in USBKeyFoundState.
 */
using Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using System;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Dongle
{
    public sealed class DongleModel : IDongleModel
    {
        readonly IUSBKeyFunctions usbKeyFunctions;
        readonly IUSBKey usbKey;
        USBKeyFoundStatusEnum myUSBKeyFoundState;

        public DongleModel(IUSBKeyFunctions usbKeyFunctions)
        {
            this.usbKeyFunctions = usbKeyFunctions;
            this.usbKey = this.usbKeyFunctions.GetUSBKeyDetails();
        }
 
	    public DateTime ExpiryDate
	    {
	        get { return usbKey.ExpiryDate; }
	    }
 
	    public int SerialNumber
	    {
	        get { return usbKey.SerialNumber; }
	    }

	    /// <summary>
	    /// Holds the enum's default value until CheckValidDonglePresent is first called.
	    /// </summary>
	    public USBKeyFoundStatusEnum USBKeyFoundState
	    {
	        get { return myUSBKeyFoundState; }
	        private set { myUSBKeyFoundState = value; }
	    }

	    public bool CheckDonglePresent()
        {
            var keyStatus = usbKeyFunctions.GetUSBKeyDetails().GetStatus();
            // About-to-expire counts as present, so a key in its warning period still passes;
            // every other non-success status, including not activated, overcooked or expired,
            // gives false.
            return keyStatus == USBKeyStatus.USBKeySuccess || keyStatus == USBKeyStatus.USBKeyDaysBeforeExpireError;
        }



        public USBKeyFoundStatusEnum CheckValidDonglePresent()
        {
            var keyStatus = usbKeyFunctions.GetUSBKeyDetails().GetStatus();
            // Only the not-present status maps to not-present; a key that is present but not
            // activated, expired or overcooked is still reported as present.
            if (keyStatus == USBKeyStatus.USBKeyNotPresent)
            {
                USBKeyFoundState = USBKeyFoundStatusEnum.USBNotKeyPresent;
            }
            else
            {
                USBKeyFoundState = USBKeyFoundStatusEnum.USBKeyPresent;
            }
            return USBKeyFoundState;
        }
	
    }
}
