using Fenmerex.OFV.BL.Contracts.Plugins.App.PageModels;

namespace Fenmerex.OFV.BL.Contracts.Plugins.App.Dongle
{
    /// <summary>
    ///     Activates the dongle with an activation code (DoAction); FinishIsSuccess tells whether it worked.
    /// </summary>
    public interface IActivateDongleModel : IPerformAction, IFinishedModel
    {
        bool IsOvercookedActivation();

        ushort SerialNumber { get; }

        bool CanGenerateKey();

        string ActivationCode { get; set; }

        string CreateGenerateKeyUrl();

        string CreateEulaUrl();

        /// <summary>True to re-activate an expired dongle, false to export all data.</summary>
        bool ReactivateOption { get; set; }
    }
}
