namespace Fenmerex.OFV.Modules.DataViewer.Views.DialogTypes
{
    /// <summary>
    /// Base Special Activities list dialog type
    /// </summary>
    public class SpecialActivitiesListDialogType : Interfaces.ISpecialActivtiesListDialogType
    {
        #region ISpecialActivtiesListDialogType Members

        /// <summary>
        /// Gets the Required Activity Title
        /// </summary>
        public string Title { get; protected set; }

        /// <summary>
        /// Gets the Required Actvity Instruction
        /// </summary>
        public string Instruction { get; protected set; }
        #endregion

        #region Public Methods

        public virtual void OnActivitySelect()
        {
        }
        #endregion
    }
}
