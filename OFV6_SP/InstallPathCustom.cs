/*
 * Shows the custom installation choice, an application-only install or a database install, and
 * records it in InstallationType. The two-argument constructor fills the controls with localized
 * resource texts and the configured installer version. The radio handlers track the selection,
 * Next closes the form with that choice and Cancel sets CancelInstall before closing.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using OFV6_SP.Helpers;
// ReSharper disable ConvertIfStatementToConditionalTernaryExpression
// ReSharper disable UnusedParameter.Local
// ReSharper disable LocalizableElement

namespace OFV6_SP
{
    public partial class InstallPathCustom : Form
    {
        InstallerManager _installerManager;
        readonly NLog.Logger _logger;
        


        /// <summary>
        /// Leaves _installerManager and _logger null and keeps the designer texts; the Load and
        /// button handlers log through _logger, so they can run only on a form built by the
        /// two-argument constructor.
        /// </summary>
        public InstallPathCustom()
        {
            InitializeComponent();
        }


        public Enumerations.InstallationType InstallationType { get; set; }

        public InstallPathCustom(InstallerManager installerManager, NLog.Logger logger)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            _installerManager = installerManager;
            _logger = logger;

            // Matches the designer, which checks radClientInstall before attaching its
            // CheckedChanged handler, so no event sets the start value.
            InstallationType = Enumerations.InstallationType.ClientInstall;

            InitializeComponent();
            // Must follow InitializeComponent, which creates the labels and buttons it fills.
            AssignUiStrings();
        }


        void InstallPathCustom_Load(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

        }

        void butNext_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
        }

        void butExit_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            InstallationType = Enumerations.InstallationType.CancelInstall;
            Close();
        }

        void AssignUiStrings()
        {
            butNext.Text = _installerManager.Helper.GetResource("ofvNext");
            butExit.Text = _installerManager.Helper.GetResource("ofvCancel");
            
            grpAdvancedInstaller.Text = _installerManager.Helper.GetResource("ofvAdvancedInstallerOptions");
            radClientInstall.Text = _installerManager.Helper.GetResource("Field3");
            // Replace swaps every "5" in the resource text for "6", so "version 5" becomes
            // "version 6", and a "15" anywhere in the text would become "16".
            lblClientInstall.Text = _installerManager.Helper.GetResource("Field4").Replace("5","6");
            radDBInstall.Text = _installerManager.Helper.GetResource("Field5");
            lblDBInstall.Text = _installerManager.Helper.GetResource("Field6").Replace("5", "6"); 

            var installerVersion = _installerManager.Helper.Config.GetConfigSetting("spVersion");
            // Joins the resource text and the configured value with one space.
            lblVersion.Text = string.Format("{0} {1}", _installerManager.Helper.GetResource("Version"), installerVersion);
            lblPhoneNumber.Text = _installerManager.Helper.GetResource("HelplineNumber");
        }

        /// <summary>
        /// Checked is not tested here; the newly checked button's event arrives last, so its value
        /// is the one kept.
        /// </summary>
        private void radClientInstall_CheckedChanged(object sender, EventArgs e)
        {
            InstallationType = Enumerations.InstallationType.ClientInstall;
        }

        private void radDBInstall_CheckedChanged(object sender, EventArgs e)
        {
            InstallationType = Enumerations.InstallationType.DatabaseInstall;
        }

        private void grpAdvancedInstaller_Paint(object sender, PaintEventArgs e)
        {
            var groupBoxObject = sender as GroupBox;
            var uiHelper = new UiHelper();
            // Draws the group box with two black colours and the form's background colour.
            groupBoxObject = uiHelper.DrawGroupBox(groupBoxObject, e.Graphics, Color.Black, Color.Black, BackColor);
        }
    }
}
