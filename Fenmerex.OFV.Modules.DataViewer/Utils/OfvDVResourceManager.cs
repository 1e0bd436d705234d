/*
 * Instance wrapper that looks up a resource key through the shared Resources.Utils.Translate
 * helper.
 */
using Fenmerex.OFV.Resources;

namespace Fenmerex.OFV.Modules.DataViewer.Utils
{
  public class OfvDVResourceManager
  {
    public string GetResourceString(string key)
    {
      return Fenmerex.OFV.Resources.Utils.Translate(key);
    }
  }
}
