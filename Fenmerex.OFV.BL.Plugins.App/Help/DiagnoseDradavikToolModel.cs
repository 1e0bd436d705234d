using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fenmerex.OFV.BL.Contracts.Plugins.App.Help;
using Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool;
using Fenmerex.OFV.Common.Contracts.Libraries.App.Messages;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;

namespace Fenmerex.OFV.BL.Plugins.App.Help
{
    /// <summary>
    ///     Diagnoses the plugged-in download tool from the status it keeps on its drive (Status.dat, one "key=value" a
    ///     line): Error (the error it last met, named as its DradavikToolError… text), LastDownloadStatus (how its last
    ///     download ended, named as its DradavikToolLastDownloadStatus… text) and LastDownload (when). Answering "Yes"
    ///     to the error clears it from the tool.
    /// </summary>
    public sealed class DiagnoseDradavikToolModel : IDiagnoseDradavikTool
    {
        internal const string StatusFileName = "Status.dat";

        private readonly Dictionary<string, string> _status = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly DradavikToolDrive _drive = new DradavikToolDrive();

        public bool CanProgress
        {
            get { return _drive.Find(); }
        }

        /// <summary>True when the tool reports an error: the page then asks whether to clear it.</summary>
        public bool WizardVisibility
        {
            get { return !string.IsNullOrEmpty(Value("Error")); }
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
            _status.Clear();
            var path = Path.Combine(_drive.Path, StatusFileName);
            if (File.Exists(path))
            {
                foreach (var pair in File.ReadAllLines(path).Select(line => line.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2))
                {
                    _status[pair[0].Trim()] = pair[1].Trim();
                }
            }

            DescriptionMessages.Publish<IErrorDescriptionMessage>(new ErrorDescriptionMessage(WizardVisibility
                ? ("DradavikToolError" + Value("Error")).Translate(Fleetviewer.DradavikToolErrorUnknownErrorCode)
                : string.Format(Fleetviewer.DradavikToolFoundAt, _drive.Path)));
            var lastDownload = Value("LastDownloadStatus") == null
                ? Fleetviewer.DradavikToolLastDownloadStatusNo
                : ("DradavikToolLastDownloadStatus" + Value("LastDownloadStatus")).Translate(Fleetviewer.DradavikToolLastDownloadStatusUnknown);
            DescriptionMessages.Publish<ILastDownloadDescriptionMessage>(new LastDownloadDescriptionMessage(Value("LastDownload") == null
                ? lastDownload
                : string.Format("{0}: {1}{2}{3}", Fleetviewer.ofvrptLastDownload, Value("LastDownload"), Environment.NewLine, lastDownload)));
        }

        public void SelectedOption(string option)
        {
            if (option != Fleetviewer.ofvYes || !WizardVisibility)
            {
                return;
            }
            _status.Remove("Error");
            File.WriteAllLines(Path.Combine(_drive.Path, StatusFileName), _status.Select(setting => setting.Key + "=" + setting.Value));
        }

        private string Value(string key)
        {
            string value;
            return _status.TryGetValue(key, out value) && value.Length > 0 ? value : null;
        }
    }
}
