using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using DradavikTool;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool
{
    /// <summary>
    ///     The download tool's configuration on its drive (Settings.dat, one "key=value" a line). The wizard waits until
    ///     the tool is plugged in; its first action reads the configuration, the next one writes the changes back.
    /// </summary>
    public abstract class DradavikToolModelBase : IConditionalProgress, IPerformAction
    {
        internal const string SettingsFileName = "Settings.dat";

        protected readonly Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly ToolConnectionWatch _watch = new ToolConnectionWatch();
        private bool _read;

        /// <summary>The tool's drive, null while it is not plugged in.</summary>
        protected string Drive { get; private set; }

        public bool CanProgress
        {
            get
            {
                Drive = RemovableDrive.Find((ConfigurationManager.AppSettings["DRADAVIKVolumeLabels"] ?? string.Empty).Split(','));
                return Drive != null;
            }
        }

        /// <summary>Tells the page whether the tool is plugged in, then again each time that changes, until DeInit.</summary>
        public void Initialize()
        {
            _watch.Start(() => CanProgress);
        }

        public void DeInit()
        {
            _watch.Stop();
        }

        public void DoAction()
        {
            if (!CanProgress)
            {
                throw new IOException("The download tool is not plugged in.");
            }
            var path = Path.Combine(Drive, SettingsFileName);
            if (!_read)
            {
                Settings.Clear();
                if (File.Exists(path))
                {
                    foreach (var pair in File.ReadAllLines(path).Select(line => line.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2))
                    {
                        Settings[pair[0].Trim()] = pair[1].Trim();
                    }
                }
                _read = true;
                return;
            }
            File.WriteAllLines(path, Settings.Select(setting => setting.Key + "=" + setting.Value));
        }
    }
}
