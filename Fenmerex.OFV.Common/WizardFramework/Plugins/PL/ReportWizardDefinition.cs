namespace Fenmerex.OFV.WizardFramework.Plugins.PL
{
    /// <summary>
    ///     A report wizard: its pages end with the report's notes and print preview.
    /// </summary>
    public abstract class ReportWizardDefinition<TReport> : WizardDefinitionBase
    {
        protected ReportWizardDefinition(WizardDefinitionBase previousDefinition)
            : base(previousDefinition)
        {
        }

        public static IModelStep BuildReportWizard()
        {
            return new WizardPagesBuilder();
        }
    }
}
