using System.Globalization;
using OFV6_SP.Resources;

namespace OFV6_SP.Providers
{
    /// <summary>
    /// The ResourceProvider class gives the installer's texts in a culture; a text the culture
    /// lacks falls back to the neutral (English) one.
    /// </summary>
    public static class ResourceProvider
    {
        public static string GetString(string resourceName, string cultureName)
        {
            return Resource.ResourceManager.GetString(resourceName, new CultureInfo(cultureName));
        }
    }
}
