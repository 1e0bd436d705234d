/*
 * Holds the four day limits as text for an entry page. The constructor loads them from
 * AdminSettingsDP. Validate checks a new set and copies it into Value1 to Value4 only when every
 * check passes. Update parses those properties and saves them.
 */
using System;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.DA.Plugins.App.Admin;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Admin
{
    /// <summary>
    ///     The download-reminder reports' limits in days: card green, card amber, VU green, VU amber. Each is a whole
    ///     number from 1 to 999 and the amber limit lies beyond the green one.
    /// </summary>
    public sealed class ReminderReportSettingsModel : IDataEntry
    {
        private const int MaximumDays = 999;
        private readonly AdminSettingsDP _settings = new AdminSettingsDP();

        public ReminderReportSettingsModel()
        {
            // Index 0 to 3 must hold the limits in the order Validate compares them: the pairs are
            // 0 with 1 and 2 with 3.
            var days = _settings.GetReminderReportSettings();
            Value1 = days[0].ToString();
            Value2 = days[1].ToString();
            Value3 = days[2].ToString();
            Value4 = days[3].ToString();
        }

        public string Value1 { get; set; }

        public string Value2 { get; set; }

        public string Value3 { get; set; }

        public string Value4 { get; set; }

        public Tuple<bool, string> Validate(string value1, string value2, string value3, string value4)
        {
            var values = new[] { value1, value2, value3, value4 };
            int day;
            // Checks run in this order: each value parses and is at least 1, then none exceeds
            // 999, then the second of each pair is larger. For 10, 10, 5, 20, the first two checks
            // pass and the first pair fails the last.
            if (values.Any(v => !int.TryParse(v, out day) || day < 1))
            {
                return Tuple.Create(false, Fleetviewer.EnterTheAmberAndRedRanges);
            }
            var days = values.Select(int.Parse).ToArray();
            if (days.Any(d => d > MaximumDays))
            {
                return Tuple.Create(false, Fleetviewer.NumberTooLarge);
            }
            if (days[1] <= days[0] || days[3] <= days[2])
            {
                return Tuple.Create(false, Fleetviewer.RedValuesMustBeLargerThan);
            }
            // Set only after every check passes, so a rejected entry leaves the earlier values for
            // Update.
            Value1 = value1;
            Value2 = value2;
            Value3 = value3;
            Value4 = value4;
            return Tuple.Create(true, string.Empty);
        }

        public void Update()
        {
            // Saves whatever the properties hold. Setting them directly bypasses Validate, so text
            // they hold that is not a number makes int.Parse throw here.
            _settings.SetReminderReportSettings(int.Parse(Value1), int.Parse(Value2), int.Parse(Value3), int.Parse(Value4));
        }
    }
}
