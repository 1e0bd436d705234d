using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Admin;
using Fenmerex.OFV.DA.Plugins.App.Admin;

namespace Fenmerex.OFV.BL.Plugins.App.Admin
{
    /// <summary>How often the backup reminder asks for a backup: the option chosen (by its text) is stored at once.</summary>
    public sealed class BackupFrequencyReminderModel : IBackupFrequencyReminder
    {
        private readonly AdminSettingsDP _settings = new AdminSettingsDP();

        public void SelectedOption(string option)
        {
            var frequency = _settings.GetBackupFrequencies().FirstOrDefault(f => f.Name == option);
            if (frequency != null)
            {
                _settings.SetBackupFrequency(frequency.Id);
            }
        }

        public int GetBackUpFrequency()
        {
            var selected = _settings.GetBackupFrequencies().FirstOrDefault(f => f.Selected);
            return selected == null ? 1 : selected.Id;
        }
    }
}
