/*
 * Settings for a special-activity list dialog: texts and a selection handler.
 */
namespace Fenmerex.OFV.Modules.DataViewer.Views.Interfaces
{
    public interface ISpecialActivtiesListDialogType
    {
        string Title { get; }

        string Instruction { get; }

        void OnActivitySelect();
    }
}
