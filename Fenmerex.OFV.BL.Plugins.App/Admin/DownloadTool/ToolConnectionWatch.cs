using System;
using System.Threading;
using Fenmerex.OFV.Common.Libraries.App.CaliburnMicroExtensions;
using Fenmerex.OFV.Common.Libraries.App.Messages.BL;

namespace Fenmerex.OFV.BL.Plugins.App.Admin.DownloadTool
{
    /// <summary>
    ///     Tells the page whether the download tool is plugged in, then again each time that changes, until stopped.
    /// </summary>
    internal sealed class ToolConnectionWatch
    {
        private Timer _timer;

        public void Start(Func<bool> connectedNow)
        {
            var connected = connectedNow();
            EA.Publish(new ToolConnectedMessage(connected));
            Stop();
            _timer = new Timer(state =>
            {
                if (connectedNow() != connected)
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
