/*
 * Maps location display names to culture names and applies or saves the chosen culture.
 * SetSelectedLocation changes only the thread culture and the in-memory settings.
 * SaveLangCultureNameToConfigFile writes the settings file, so a lasting change needs both calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.DialogModels;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Settings
{
    /// <summary>
    ///     The locations the client speaks for, each with its culture: the chosen one becomes the thread's culture and the
    ///     language of the settings.
    /// </summary>
    public class InternationalSettingsModel : IInternationalSettings
    {
        /// <summary>
        /// List order fixes the indexes GetCurrentLanguageIndex returns; the display names are
        /// resource strings read when the model is built.
        /// </summary>
        private readonly IList<Tuple<string, string>> _locations = new List<Tuple<string, string>>
        {
            Tuple.Create(Fleetviewer.ofvUnitedKingdom, "en-GB"), Tuple.Create(Fleetviewer.ofvDenmark, "da-DK"),
            Tuple.Create(Fleetviewer.ofvGermany, "de-DE"), Tuple.Create(Fleetviewer.ofvSpain, "es-ES"),
            Tuple.Create(Fleetviewer.ofvFrance, "fr-FR"), Tuple.Create(Fleetviewer.ofvItaly, "it-IT"),
            Tuple.Create(Fleetviewer.ofvNetherlands, "nl-NL"), Tuple.Create(Fleetviewer.ofvSweden, "sv-SE"),
            Tuple.Create(Fleetviewer.ofvPortugal, "pt-PT"), Tuple.Create(Fleetviewer.ofvRussianFederation, "ru-RU"),
            Tuple.Create(Fleetviewer.ofvTurkey, "tr-TR")
        };

        public IList<string> Locations
        {
            get { return _locations.Select(l => l.Item1).ToList(); }
        }

        public int GetCurrentLanguageIndex(string language)
        {
            // FindIndex gives -1 for an unknown or null language, which Math.Max turns into 0:
            // "DE-de" gives 2, "xx-XX" gives 0, the United Kingdom.
            return Math.Max(0, _locations.ToList().FindIndex(l => l.Item2.Equals(language, StringComparison.OrdinalIgnoreCase)));
        }

        public void SetSelectedLocation(string location)
        {
            var culture = CultureOf(location);
            Utils.SetCulture(culture);
            AppConfiguration.Settings.Language = culture;
        }

        public void SaveLangCultureNameToConfigFile(string location)
        {
            SettingsFile.Save("Language", CultureOf(location));
        }

        private string CultureOf(string location)
        {
            // Display names are matched exactly, so a name in another language than the one the
            // list was built in throws below.
            var found = _locations.FirstOrDefault(l => l.Item1 == location);
            if (found == null)
            {
                throw new ArgumentException("Unknown location: " + location, "location");
            }
            return found.Item2;
        }
    }
}
