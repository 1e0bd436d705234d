using System.Configuration;
using System.Threading;
using DradavikTool;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.BL;

namespace Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool
{
    /// <summary>
    ///     The download tool's drive, found by the volume labels of the client's settings; watched for the page, which is
    ///     told whether the tool is plugged in, then again each time that changes, until the watch stops.
    /// </summary>
    internal sealed class DradavikToolDrive
    {
        private Timer _timer;

        /// <summary>The drive's root, null while the tool is not plugged in.</summary>
        public string Path { get; private set; }

        public bool Find()
        {
            Path = RemovableDrive.Find((ConfigurationManager.AppSettings["DRADAVIKVolumeLabels"] ?? string.Empty).Split(','));
            return Path != null;
        }

        public void Watch()
        {
            var connected = Find();
            EA.Publish(new ToolConnectedMessage(connected));
            Stop();
            _timer = new Timer(state =>
            {
                if (Find() != connected)
                {
                    connected = !connected;
                    EA.Publish(new ToolConnectedMessage(connected));
                }
            }, null, 1000, 1000);
        }

        public void Stop()
        {
            if (_timer != null)
            {
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}
