/*
 * Writes one key/value setting into the XML settings file that AppConfiguration reads, found
 * beside the assembly that holds AppConfiguration. The whole file is loaded, the Settings section
 * and the matching "add" entry are found or created, the value is set, and the whole document is
 * saved back.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Fenmerex.OFV.Services.Libraries.Utils.Configuration;

namespace Fenmerex.OFV.BL.Plugins.App.Settings
{
    /// <summary>Stores a user setting in the client's settings file, the one AppConfiguration reads.</summary>
    internal static class SettingsFile
    {
        public static void Save(string key, string value)
        {
            // When the directory cannot be determined, the empty string turns the path into a bare
            // file name relative to the working directory; XDocument.Load throws if the file is
            // missing or has no root element.
            var path = Path.Combine(Path.GetDirectoryName(typeof(AppConfiguration).Assembly.Location) ?? string.Empty, AppConfiguration.SettingsFileName);
            var document = XDocument.Load(path);
            var section = document.Root.Element("Settings");
            if (section == null)
            {
                // The section is created under the root on first use, so an empty settings file
                // with only a root element still works.
                document.Root.Add(section = new XElement("Settings"));
            }
            // The key match is an exact, case-sensitive string comparison, and only the first
            // match is used: with two entries for the same key, only the first one is updated.
            var add = section.Elements("add").FirstOrDefault(e => (string)e.Attribute("key") == key);
            if (add == null)
            {
                section.Add(add = new XElement("add", new XAttribute("key", key)));
            }
            // SetAttributeValue replaces an existing value attribute or adds one, so a new entry
            // and an existing entry end up in the same shape.
            add.SetAttributeValue("value", value);
            document.Save(path);
        }
    }
}
