using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using DradavikTool;
using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.BL;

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

        public void Initialize()
        {
            EA.Publish(new ToolConnectedMessage(CanProgress));
        }

        public void DeInit()
        {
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
