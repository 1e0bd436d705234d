/*
 * Checks that setting en-GB changes the thread's UI culture and that resource texts then read in
 * English. It also checks that Translate returns the key itself, or the given fallback, when no
 * text exists, and returns blank input unchanged.
 */
using System.Globalization;
using System.Threading;
using Fenmerex.OFV.Resources;
using Fenmerex.OFV.Resources.Properties;
using Xunit;

namespace OFV.Tests.Resources
{
    public class FleetviewerTests
    {
        [Fact]
        public void TextsAndTranslateFallback()
        {
            Utils.SetCulture("en-GB");
            Assert.Equal(CultureInfo.GetCultureInfo("en-GB"), Thread.CurrentThread.CurrentUICulture);
            Assert.Equal("About", Fleetviewer.About);
            Assert.Equal("10 Vehicle Reports", "10VehicleReports".Translate());
            Assert.False(string.IsNullOrEmpty(Fleetviewer.TheFollowingErrorsHaveOccurred));
            Assert.Equal("NoSuchKey", "NoSuchKey".Translate());
            Assert.Equal("Missing", "NoSuchKey".Translate("Missing"));
            Assert.Equal("  ", "  ".Translate());
        }
    }
}
