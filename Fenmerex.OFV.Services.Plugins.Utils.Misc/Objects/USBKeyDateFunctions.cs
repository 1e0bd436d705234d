/*
 * Converts between DateTime and the dongle's day-count dates and classifies those counts. Counts
 * are whole days since DateTime.MinValue plus 731946 days, which is 1 January 2005, the same base
 * ConvertIntegerToDate adds to. CurrentDate gives today's count, and the countdown, expired,
 * overcooked and activated checks compare stored counts against it.
 */
using System;
using Fenmerex.OFV.Services.Contracts.Plugins.Utils.Misc.Enums;
using Fenmerex.OFV.Services.Plugins.Utils.Misc.Enums;

namespace Fenmerex.OFV.Services.Plugins.Utils.Misc.Objects
{
    internal class USBKeyDateFunctions
    {
        /// <summary>
        /// Returns the count for now shifted forward by the chosen number of days, truncated to
        /// whole days. At 12:00 on 3 January 2005, MinActivationDate gives 12:00 on 4 January,
        /// which is 3.5 days after the base, so the result is 3. Unknown values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static int GetAllowedActivationDate(USBKeyActivationDateTypeEnums activationType)
        {
            int subtractDays;
            switch (activationType)
            {
                case USBKeyActivationDateTypeEnums.MaxActivationDate:   // Expiry date must not be more than 396 days later than today
                    subtractDays = 396;
                    break;

                case USBKeyActivationDateTypeEnums.MinActivationDate:   // Expiry date must not be less than 2nd day from today
                    subtractDays = 1;
                    break;
                // Uses the same one-day offset as MinActivationDate.
                case USBKeyActivationDateTypeEnums.MinActivationDateOvercooked:
                    subtractDays = 1;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("activationType");
            }

            var myTimeToSubtract = new TimeSpan(subtractDays, 0, 0, 0);
            var myData = DateTime.Now;
            var myDateToCompare = myData.Add(myTimeToSubtract);
            var myLaterDate = DateTime.MinValue;
            var preDatedDays = myLaterDate.AddDays(731946); // how many days is it from the start of the C# time period until the start of the sentinel period
            var myDate = myDateToCompare.Subtract(preDatedDays);
            var returnValue = myDate.Days;
            return returnValue;
        }

        internal static ushort CurrentDate()
        {
            var myData = DateTime.Now;
            var myLaterDate = DateTime.MinValue;
            var preDatedDays = myLaterDate.AddDays(731946); // how many days is it from the start of the C# time period until the start of the sentinel period
            var myDate = myData.Subtract(preDatedDays);
            // The cast limits the count to the ushort range, which covers 65535 days from the
            // base.
            var returnValue = (ushort)myDate.Days;
            return returnValue;
        }

        internal static DateTime ConvertIntegerToDate(ushort dayCount)
        {
            var startDate = new DateTime(2005, 1, 1, 0, 0, 0);
            var returnValue = startDate.AddDays(dayCount);
            return returnValue;
        }

        /// <summary>
        /// Stays positive while the expiry lies ahead: an expiry count of 7100 with today at 7080
        /// gives 20.
        /// </summary>
        internal static int CalculateCountdownDays(int expiryDate)
        {
            var currentDate = CurrentDate();
            var difference = expiryDate - currentDate;
            return difference;
        }

        /// <summary>
        /// Flags the key when its last-used count lies after today's count.
        /// </summary>
        internal static USBKeyLastUsedDateEnums CheckOvercooked(int lastUsedDate)
        {
          var currentDate = CurrentDate();
          var returnValue = currentDate < lastUsedDate ? USBKeyLastUsedDateEnums.USBKeyLastUsedDateOvercooked : USBKeyLastUsedDateEnums.USBLastUsedDateCorrect;

          return returnValue;
        }

        /// <summary>
        /// Expired covers an expiry on or before today. Otherwise a countdown of 30 days or fewer,
        /// including exactly 30, gives about-to-expire. The caller passes the countdown computed
        /// from the same expiry.
        /// </summary>
        internal static USBKeyExpiryDateEnums CheckExpired(int expiryDate, int daysBeforeExpire)
        {
            USBKeyExpiryDateEnums returnValue;
            if (expiryDate <= CurrentDate())
            {
                returnValue = USBKeyExpiryDateEnums.USBKeyLicenseExpired;
            }
            else
            {
                returnValue = daysBeforeExpire <= 30 ? USBKeyExpiryDateEnums.USBKeyAboutToExpire : USBKeyExpiryDateEnums.USBKeyDateCorrect;
            }

            return returnValue;
        }

        /// <summary>
        /// A stored expiry of zero is read as never activated.
        /// </summary>
        internal static bool CheckActivated(int expiryDate)
        {
            var returnValue = expiryDate != 0;
            return returnValue;
        }
    }
}
