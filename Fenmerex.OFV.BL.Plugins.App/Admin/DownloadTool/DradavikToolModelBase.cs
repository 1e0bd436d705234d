using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        private readonly DradavikToolDrive _drive = new DradavikToolDrive();
        private bool _read;

        public bool CanProgress
        {
            get { return _drive.Find(); }
        }

        /// <summary>Tells the page whether the tool is plugged in, then again each time that changes, until DeInit.</summary>
        public void Initialize()
        {
            _drive.Watch();
        }

        public void DeInit()
        {
            _drive.Stop();
        }

        public void DoAction()
        {
            if (!CanProgress)
            {
                throw new IOException("The download tool is not plugged in.");
            }
            var path = Path.Combine(_drive.Path, SettingsFileName);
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
