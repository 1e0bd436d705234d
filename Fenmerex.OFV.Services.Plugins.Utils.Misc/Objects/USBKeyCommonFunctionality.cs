using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.SentinelCode;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyCommonFunctionality
    {
        #region protected

        protected readonly byte[] packet = new byte[1028];

        private const ushort DeveloperId = 7051;
        private const string SeedQuery = "9FD8FECF";
        private const string SeedCode = "DF76225C";

        protected string InitializeUSBKey()
        {
            //The following methods were moved here so that the Query Object didnt only have to initialize. The query Object now has a method that deals with data in the Get method.
            // This Method should now be something that can and should never really fail
            var returnValues = (USBKeySentinelErrorEnums)NativeMethods.RNBOsproFormatPacket(packet, 4096);

            if (USBKeyHelperFunctions.ConvertSuperproEnum(returnValues) == USBKeySentinelErrorEnums.SpSuccess.ToString())
            {
                returnValues = (USBKeySentinelErrorEnums)NativeMethods.RNBOsproInitialize(packet);
            }

            if (USBKeyHelperFunctions.ConvertSuperproEnum(returnValues) == USBKeySentinelErrorEnums.SpSuccess.ToString())
            {
                returnValues = (USBKeySentinelErrorEnums)NativeMethods.RNBOsproSetContactServer(packet, "RNBO_STANDALONE");
            }

            var returnString = USBKeyHelperFunctions.ConvertSuperproEnum(returnValues);
            return returnString;
        }

        //This method searches for the correct product id always.
        internal string FindValidUSBKey()
        {
            return
                USBKeyHelperFunctions.ConvertSuperproEnum(
                    (USBKeySentinelErrorEnums)
                        NativeMethods.RNBOsproFindFirstUnit(packet, DeveloperId));
        }

        internal string ReleaseUSBKey()
        {
            ushort handle = 0;
            var returnValues = NativeMethods.RNBOsproReleaseLicense(packet, 0, ref handle);
            var returnString = USBKeyHelperFunctions.ConvertSuperproEnum((USBKeySentinelErrorEnums)returnValues);
            return returnString;
        }

        internal string ValidateSeed()
        {
            uint returnDataLen = 0;
            string returnString;
            //Create a buffer to hold the return data from the Query operation
            var readBuffer = new byte[SeedQuery.Length/2];

            #region SeedQueryValidationCode
            var tempBytes = USBKeyHelperFunctions.ConvertStringToByte(SeedQuery);

            var retVal = NativeMethods.RNBOsproQuery(packet, 56, tempBytes, readBuffer,
                ref returnDataLen, (ushort) (SeedQuery.Length/2));
            #endregion
            var tempString = USBKeyHelperFunctions.ConvertSuperproEnum((USBKeySentinelErrorEnums)retVal);

            if (tempString != USBKeySentinelErrorEnums.SpSuccess.ToString())
            {
                returnString = tempString;
            }
            else
            {
                var seedValue = USBKeyHelperFunctions.ConvertByteToString(readBuffer);
                returnString = seedValue == SeedCode ? USBKeySentinelErrorEnums.SpSuccess.ToString() : Fenmerex.OFV.Resources.Properties.Fleetviewer.ofvErrorVerifyingDongle;
            }

            return returnString;
        }

        #endregion
    }
}
