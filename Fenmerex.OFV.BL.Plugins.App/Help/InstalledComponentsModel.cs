/*
 * Lists the program's assemblies and reports its version, build, operating system and helpline
 * number. The constructor scans the folder once, reading the assembly name of each matching file
 * beside this plug-in. It keeps the sorted list and the version that GetVersionNumber and
 * GetBuildNumber format later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     The program's components: its assemblies in the client's folder with their versions, the operating system,
    ///     the helpline and the program's version and build (those of the host application, else of this plug-in).
    /// </summary>
    public sealed class InstalledComponentsModel : IInstalledComponents
    {
        private readonly Version _version;

        public InstalledComponentsModel()
        {
            var folder = Path.GetDirectoryName(typeof(InstalledComponentsModel).Assembly.Location);
            // AssemblyName.GetAssemblyName throws on a matching file that is not a managed
            // assembly, so one such file makes the constructor fail.
            var assemblies = Directory.GetFiles(folder, "Fenmerex.OFV.*.dll").Concat(Directory.GetFiles(folder, "Fenmerex.OFV.*.exe"))
                .Select(AssemblyName.GetAssemblyName)
                .OrderBy(assembly => assembly.Name, StringComparer.OrdinalIgnoreCase)
                .ToList();
            AssemblyList = assemblies.Select(assembly => (IToolsAndSettings)new Component(assembly)).ToList();
            // The name match is ordinal and case-sensitive, unlike the case-insensitive sort
            // above.
            _version = (assemblies.FirstOrDefault(assembly => assembly.Name == "Fenmerex.OFV.Host.Application")
                ?? typeof(InstalledComponentsModel).Assembly.GetName()).Version;
        }

        public IList<IToolsAndSettings> AssemblyList { get; private set; }

        public string GetOsVersion()
        {
            return Environment.OSVersion.VersionString;
        }

        public string GetHelpLineTelephoneNumber()
        {
            return Fleetviewer.ofvSupportContactNumber;
        }

        public string GetVersionNumber()
        {
            return _version.ToString(3);
        }

        public string GetBuildNumber()
        {
            return _version.Revision.ToString();
        }

        private sealed class Component : IToolsAndSettings
        {
            public Component(AssemblyName assembly)
            {
                Name = assembly.Name;
                Version = assembly.Version.ToString();
            }

            public string Name { get; private set; }

            public string Version { get; private set; }
        }
    }
}
