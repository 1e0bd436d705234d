/*
 * Reads a dongle's licence details through the Sentinel native calls inherited from
 * USBKeyCommonFunctionality, which all share that class's packet buffer. GetUSBKeyDetails runs
 * initialise, find, seed check and cell reads in that order. It stops at the first failing step
 * and records which step failed, with its status text, on the returned USBKey. BuildUSBKeyObject
 * reads four memory cells and derives dates, countdown, expiry and overcooked states through
 * USBKeyDateFunctions. The key is released at the end whether or not the earlier steps succeeded.
 */
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.SentinelCode;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyQueryFunctionality : USBKeyCommonFunctionality
    {
        private const ushort DongleSerialNumberCell = 0;
        private const ushort DongleExpiryDateCell = 29;
        private const ushort DongleLastUsedDateCell = 16;
        private const ushort DongleExtendedSerialNumberCell = 63;
        /// <summary>
        /// This is 16 to the 4th power, so multiplying by it moves the extended cell's value above
        /// the low 16 bits that hold the serial.
        /// </summary>
        private const int HexToPower4 = 65536;

        internal USBKey GetUSBKeyDetails()
        {
            //Create a USBKey object
            var returnKey = new USBKey();

            //User has to stop this bool to true to prevent another call to the dongle dll
            var enough = false;

            #region Initialize USB Key

            // Success is judged by comparing each step's status text with the name of SpSuccess,
            // so every step reports through ConvertSuperproEnum.
            var returnValues = InitializeUSBKey();

            if (returnValues != USBKeySentinelErrorEnums.SpSuccess.ToString())
            {
                returnKey.USBKeyAction = USBKeyActionEnums.InitialiseUSBKey;
                returnKey.StatusMessage = returnValues;
                // Present keeps its default of true here, so only a failed find step makes
                // GetStatus report the key as absent.
                enough = true;
            }

            #endregion
            #region Find Valid USB Key

            if (!enough)
            {
                returnValues = FindValidUSBKey();
                if (returnValues != USBKeySentinelErrorEnums.SpSuccess.ToString())
                {
                    returnKey.Present = false;
                    returnKey.USBKeyAction = USBKeyActionEnums.FindValidUsbKey;
                    returnKey.StatusMessage = returnValues;
                    enough = true;
                }
            }

            #endregion

            #region Validate Seed 

            if (!enough)
            {
                returnValues = ValidateSeed();
                if (returnValues != USBKeySentinelErrorEnums.SpSuccess.ToString())
                {
                    returnKey.USBKeyAction = USBKeyActionEnums.VerifyUSBKeyUsingSeed;
                    returnKey.StatusMessage = returnValues;
                    enough = true;
                }
            }

            #endregion

            #region Build USB Key Object

            if (!enough)
            {
                // The built key replaces the placeholder completely; its USBKeyAction and
                // StatusMessage come from the cell reads.
                var temp = BuildUSBKeyObject();
                returnKey = temp;
            }

            #endregion

            #region Release USB Key

            // Runs on every path, including after failures, and its result is not checked.
            ReleaseUSBKey();

            #endregion
            return returnKey;
        }

        private USBKey BuildUSBKeyObject()
        {
            var returnKey = new USBKey();
            // One ref variable is reused for every read, so each value is used before the next
            // read overwrites it.
            ushort returnData = 0;

            var terminateReads = false;

            var message = ReadUSBKeyCell(DongleSerialNumberCell, ref returnData);

            if (message != USBKeySentinelErrorEnums.SpSuccess.ToString())
            {
                returnKey.StatusMessage = message;
                terminateReads = true;
            }
            else
            {
                returnKey.SerialNumber = returnData;
            }

            if (!terminateReads)
            {
                message = ReadUSBKeyCell(DongleExpiryDateCell, ref returnData);
                if (message != USBKeySentinelErrorEnums.SpSuccess.ToString())
                {
                    returnKey.StatusMessage = message;
                    terminateReads = true;
                }
                else
                {
                    returnKey.ExpiryDate = USBKeyDateFunctions.ConvertIntegerToDate(returnData);
                    returnKey.Activated = USBKeyDateFunctions.CheckActivated(returnData);
                    // DaysBeforeExpire is set before CheckExpired because it is passed in as the
                    // countdown.
                    returnKey.DaysBeforeExpire = USBKeyDateFunctions.CalculateCountdownDays(returnData);
                    returnKey.ExpiryDateValidation = USBKeyDateFunctions.CheckExpired(returnData, returnKey.DaysBeforeExpire);
                }
            }

            if (!terminateReads)
            {
                message = ReadUSBKeyCell(DongleLastUsedDateCell, ref returnData);
                if (message != USBKeySentinelErrorEnums.SpSuccess.ToString())
                {
                    returnKey.StatusMessage = message;
                    terminateReads = true;
                }
                else
                {
                    returnKey.LastUsedDate = USBKeyDateFunctions.ConvertIntegerToDate(returnData);
                    returnKey.LastUsedDateValidation = USBKeyDateFunctions.CheckOvercooked(returnData);
                }
            }

            if (!terminateReads)
            {
                message = ReadUSBKeyCell(DongleExtendedSerialNumberCell, ref returnData);
                if (message != USBKeySentinelErrorEnums.SpSuccess.ToString())
                {
                    returnKey.StatusMessage = message;
                    terminateReads = true;
                }
                else
                {
                    // Example: an extended cell value of 2 and a serial of 5 give 2 * 65536 + 5 =
                    // 131077.
                    var comboSR = returnData * HexToPower4 + returnKey.SerialNumber;
                    returnKey.ExtendedSerialNumber = (comboSR).ToString();
                }
            }
            // Set on every path, so a failed read shows only through StatusMessage holding the
            // error text instead of the success name.
            returnKey.USBKeyAction = USBKeyActionEnums.ReadSerialDetails;

            if (!terminateReads)
            {
                returnKey.StatusMessage = USBKeySentinelErrorEnums.SpSuccess.ToString();
            }

            return returnKey;
        }

        private string ReadUSBKeyCell(ushort cellToRead, ref ushort returnData)
        {
            // A status code with no matching enum name makes Enum.GetName return null, which never
            // equals the success name and so counts as a failure.
            var readValue = NativeMethods.RNBOsproRead(packet, cellToRead, ref returnData);
            var readValueString = USBKeyHelperFunctions.ConvertSuperproEnum((USBKeySentinelErrorEnums)readValue);
            return readValueString;
        }
    }
}
