/*
 * Base ruler contract: a glyph group count and a drawing call on a host.
 */
namespace Fenmerex.OFV.Modules.DataViewer.VisualHosts.Interfaces
{
    public interface IRulerType
    {
        int GlyphGroupCount { get; }

        void DrawRuler(object rulerHost); //RulerVisualHost
    }
}
