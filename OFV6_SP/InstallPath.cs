/*
 * Shows the first installer choice, standard or custom installation, and records it in
 * InstallationType. The constructor fills the controls with localized resource texts and the
 * configured installer version. The radio handlers keep InstallationType in step with the
 * selection, and both buttons close the form, Cancel first setting CancelInstall.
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
    public partial class InstallPath : Form
    {
        /// <summary>
        /// Its Helper supplies the resource lookup and the configuration; only AssignUiStrings uses
        /// it.
        /// </summary>
        InstallerManager _installerManager;
        readonly NLog.Logger _logger;


        /// <summary>
        /// Holds StandardInstall, CustomInstall or CancelInstall; the form writes it but never
        /// reads it.
        /// </summary>
        public Enumerations.InstallationType InstallationType { get; set; }

        public InstallPath(InstallerManager installerManager, NLog.Logger logger)
        {
            // Logs through the parameter because the field is not assigned yet; the message reads
            // "InstallPath..ctor", since a constructor's method name is ".ctor".
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);

            _installerManager = installerManager;
            _logger = logger;

            // Must match the designer, which checks radStandard before attaching its
            // CheckedChanged handler, so no event sets the start value.
            InstallationType = Enumerations.InstallationType.StandardInstall;

            InitializeComponent();
            // Runs after InitializeComponent, because the controls it writes to do not exist
            // before then.
            AssignUiStrings();
        }


        void InstallPath_Load(object sender, EventArgs e)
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
           
            InstallationType =  Enumerations.InstallationType.CancelInstall;
            Close();
        }

        void AssignUiStrings()
        {
            grpMainOption.Text = _installerManager.Helper.GetResource("ofvInstallerOptions");
            butNext.Text = _installerManager.Helper.GetResource("ofvNext");
            butExit.Text = _installerManager.Helper.GetResource("ofvCancel");

            radStandard.Text = _installerManager.Helper.GetResource("Field1");
            radCustom.Text = _installerManager.Helper.GetResource("NUField3");
            lblStandardMessage.Text = _installerManager.Helper.GetResource("Field2");
            lblAdvancedMessage.Text = _installerManager.Helper.GetResource("MoveLocalFiles");

            var installerVersion = _installerManager.Helper.Config.GetConfigSetting("spVersion");
            // Puts the resource text, one space, then the configured value.
            lblVersion.Text = string.Format("{0} {1}", _installerManager.Helper.GetResource("Version"), installerVersion);
            lblPhoneNumber.Text = _installerManager.Helper.GetResource("HelplineNumber");
        }

        /// <summary>
        /// Both handlers ignore Checked, so the value written last stands; on a switch WinForms
        /// raises the unchecked button's event first and the newly checked button's last.
        /// </summary>
        private void radCustom_CheckedChanged(object sender, EventArgs e)
        {
            InstallationType = Enumerations.InstallationType.CustomInstall;
        }

        private void radStandard_CheckedChanged(object sender, EventArgs e)
        {
            InstallationType = Enumerations.InstallationType.StandardInstall;
        }

        private void grpMainOption_Paint(object sender, PaintEventArgs e)
        {
            var groupBoxObject = sender as GroupBox;
            var uiHelper = new UiHelper();
            // Draws the group box with two black colours and the form's background colour.
            groupBoxObject = uiHelper.DrawGroupBox(groupBoxObject, e.Graphics, Color.Black, Color.Black, BackColor);
        }
    }
}
