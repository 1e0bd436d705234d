using System;
using System.Collections.Generic;
using Fenmerex.OFV.Common.Libraries.App.XCut;
using Fenmerex.OFV.WizardFramework.Contracts.PL.ViewModels;

namespace Fenmerex.OFV.WizardFramework.Contracts.BL.PageModels
{
    /// <summary>
    ///     The model of an option page: each option leads to its own wizard.
    /// </summary>
    public interface IOptions
    {
        string OptionsDescription { get; }

        IEnumerable<Tuple<string, Lazy<IWizardDefinition>>> Options { get; }

        void SelectedOption(Tuple<string, Lazy<IWizardDefinition>> option);
    }

    /// <summary>
    ///     The model of a wizard menu: the root wizards of a group.
    /// </summary>
    public interface IAvailableWizards
    {
        string Description { get; }

        IEnumerable<WizardMenuItemModel> GetWizardsExt();

        void SelectedWizard(WizardMenuItemModel wizard);
    }

    public interface IReportNotes
    {
        string Notes { set; }
    }

    /// <summary>
    ///     A report model: its definition (the .rdlc file), the name of its data source and the data.
    /// </summary>
    public interface IHandlesReports
    {
        string ReportDefinition { get; }

        string ReportDataSource { get; }

        object GetReportData();

        string Notes { get; }
    }
}
