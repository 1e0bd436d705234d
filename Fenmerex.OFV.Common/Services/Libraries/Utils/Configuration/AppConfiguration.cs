/*
 * Loads the settings XML once, on first use, and exposes its sections as name/value collections.
 * The file is looked for in the assembly's folder and then in the application base folder. User
 * settings are parsed into one shared AppSettings object. The SQL login and hidden settings are
 * read again from the cached XML on every access. Each section is a list of add elements with key
 * and value attributes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Fenmerex.OFV.Services.Libraries.Utils.Configuration
{
    /// <summary>
    /// The client's settings, read once from the settings file (Fenmerex.OFV.Settings.xml) that sits
    /// beside this assembly: the user settings, the SQL login and the hidden tuning values.
    /// </summary>
    public class AppConfiguration
    {
        public const string SettingsFileName = "Fenmerex.OFV.Settings.xml";

        /// <summary>
        /// Lazy in its default thread-safe mode reads the file at most once per process. A failure,
        /// such as the missing-file exception, is cached and rethrown on every later access, so a
        /// file added later in the same process is not seen.
        /// </summary>
        private static readonly Lazy<XElement> SettingsFile = new Lazy<XElement>(LoadSettingsFile);
        /// <summary>
        /// Built once from the Settings section. AppSettings has public setters, so a change made
        /// through Settings is seen by all callers, but nothing here writes it back to the file.
        /// </summary>
        private static readonly Lazy<AppSettings> UserSettings = new Lazy<AppSettings>(() => new AppSettings(ReadSection("Settings")));

        protected AppConfiguration()
        {
        }

        public static AppSettings Settings
        {
            get { return UserSettings.Value; }
        }

        public static string OFVSQLUser
        {
            // Each read builds the section anew; a missing section or key gives null rather than
            // an error.
            get { return ReadSection("SqlLogin")["User"]; }
        }

        public static string OFVSQLUserPassword
        {
            get { return ReadSection("SqlLogin")["Password"]; }
        }

        /// <summary>
        /// Returns a new collection on each read, so changes made to it are not kept.
        /// </summary>
        public static NameValueCollection HiddenSettings
        {
            get { return ReadSection("HiddenSettings"); }
        }

        protected static NameValueCollection HiddenDataViewerSettings
        {
            get { return ReadSection("HiddenDataViewerSettings"); }
        }

        /// <summary>
        /// Window settings for modal dialogues shown through the window manager.
        /// </summary>
        public static IDictionary<string, object> GetShowDialogueSetting()
        {
            // Returns a new dictionary on each call, so one caller's additions do not reach
            // others.
            return new Dictionary<string, object> { { "ShowInTaskbar", false }, { "Topmost", true } };
        }

        private static NameValueCollection ReadSection(string name)
        {
            var values = new NameValueCollection();
            // A missing section is not an error; the loop is skipped and an empty collection is
            // returned.
            var section = SettingsFile.Value.Element(name);
            if (section != null)
            {
                foreach (var add in section.Elements("add"))
                {
                    // The indexer set replaces rather than appends. For <add key="A"
                    // value="1"/><add key="A" value="2"/> the result is A=2. A missing value
                    // attribute stores null.
                    values[(string)add.Attribute("key")] = (string)add.Attribute("value");
                }
            }
            return values;
        }

        private static XElement LoadSettingsFile()
        {
            // The assembly's own folder is tried before the application base folder, and the first
            // folder that holds the file wins.
            var folders = new[] { Path.GetDirectoryName(typeof(AppConfiguration).Assembly.Location), AppDomain.CurrentDomain.BaseDirectory };
            // A null folder becomes an empty string, so Path.Combine yields the bare file name,
            // which File.Exists resolves against the current directory.
            var path = folders.Select(f => Path.Combine(f ?? string.Empty, SettingsFileName)).FirstOrDefault(File.Exists);
            if (path == null)
            {
                throw new FileNotFoundException("The client's settings file is missing.", SettingsFileName);
            }
            // The root element is returned, so section names are looked up directly under it. A
            // malformed file throws from XDocument.Load, and through the Lazy that exception
            // recurs on every later access.
            return XDocument.Load(path).Root;
        }
    }

    /// <summary>
    /// The user settings section of the settings file.
    /// </summary>
    public sealed class AppSettings
    {
        internal AppSettings(NameValueCollection values)
        {
            // A key missing from the section leaves its property null.
            ServerLocation = values["ServerLocation"];
            MainDatabaseName = values["MainDatabaseName"];
            Language = values["Language"];
            FenmerexElectronicsURL = values["FenmerexElectronicsURL"];
        }

        public string ServerLocation { get; set; }
        public string MainDatabaseName { get; set; }
        public string Language { get; set; }
        public string FenmerexElectronicsURL { get; set; }
    }
}
