/*
 * Shows the licence in the user's culture and records in EulaAccepted whether the user accepted it
 * and pressed Next, or cancelled. The constructor builds the controls and fills their text from
 * InstallerManager.Helper resources and config. The RTF licence itself is read only when the
 * form's Load event fires. Next starts disabled and follows the accept check box, so EulaAccepted
 * can become true only after acceptance. Both buttons log the click, close the form and set
 * EulaAccepted for the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NLog;

namespace OFV6_SP
{
    public class Eula : Form
    {
        #region Fields

        private InstallerManager _installerManager;
        private Logger _logger;
        private IContainer components;
        private RichTextBox rtbEula;
        private PictureBox pbFooter;
        private CheckBox chbAccLicense;
        private Button butNext;
        private PictureBox pbLogo;
        private Label lblVersion;
        private Button butExit;
        private Label lblPhoneNumber;

        #endregion

        #region Properties

        /// <summary>
        /// Set true only by the Next button, which is clickable only while the licence box is
        /// ticked.
        /// </summary>
        public bool EulaAccepted { get; set; }

        #endregion

        #region Constructor

        public Eula(InstallerManager installerManager, Logger logger)
        {
            // Logs through the parameter, because _logger is not assigned until the next lines.
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _installerManager = installerManager;
            _logger = logger;
            InitializeComponent();
            // Runs after InitializeComponent, since it writes to controls created there.
            AssignUiStrings();
        }

        #endregion

        #region Events

        private void Eula_Load(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            string eulaLocation = _installerManager.Helper.Files.GetEulaFilesExtractionLocation();
            // Builds the file name from the culture name; for example, "de-DE" gives
            // "<location>\OFV_EULA_de-DE.rtf". RichTextBox.LoadFile throws if no file exists for
            // that culture.
            rtbEula.LoadFile(eulaLocation + "\\OFV_EULA_" + _installerManager.Helper.CultureInfo.Name + ".rtf");
        }

        private void chbAccLicense_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps Next in step with the check box both ways: ticking enables it and unticking
            // disables it again. The designer starts Next disabled.
            butNext.Enabled = chbAccLicense.Checked;
        }

        private void butNext_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
            // Set after Close returns, so the caller reads it once the form has shut.
            EulaAccepted = true;
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
            EulaAccepted = false;
        }

        #endregion

        #region Methods

        private void AssignUiStrings()
        {
            // These replace the designer placeholders such as "chbAccLicense" with localized text.
            chbAccLicense.Text = _installerManager.Helper.GetResource("ofvAcceptLicense");
            butNext.Text = _installerManager.Helper.GetResource("ofvNext");
            butExit.Text = _installerManager.Helper.GetResource("ofvCancel");
            string spVersion = _installerManager.Helper.Config.GetConfigSetting("spVersion");
            // Same format as the backup screen; for example, "Version" plus a setting of "6.1"
            // reads "Version 6.1".
            lblVersion.Text = _installerManager.Helper.GetResource("Version") + " " + spVersion;
            lblPhoneNumber.Text = _installerManager.Helper.GetResource("HelplineNumber");
        }
        #endregion

        #region Form renderer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch does not run and
            // base.Dispose releases the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Eula));
            rtbEula = new RichTextBox();
            chbAccLicense = new CheckBox();
            butNext = new Button();
            lblVersion = new Label();
            lblPhoneNumber = new Label();
            butExit = new Button();
            pbLogo = new PictureBox();
            pbFooter = new PictureBox();
            ((ISupportInitialize)(pbLogo)).BeginInit();
            ((ISupportInitialize)(pbFooter)).BeginInit();
            SuspendLayout();
            // 
            // rtbEula
            // 
            rtbEula.Location = new Point(13, 82);
            rtbEula.Name = "rtbEula";
            rtbEula.ScrollBars = RichTextBoxScrollBars.Vertical;
            rtbEula.Size = new Size(759, 195);
            rtbEula.TabIndex = 0;
            rtbEula.Text = "eula";
            // 
            // chbAccLicense
            // 
            chbAccLicense.AutoSize = true;
            chbAccLicense.Location = new Point(12, 294);
            chbAccLicense.Name = "chbAccLicense";
            chbAccLicense.Size = new Size(100, 17);
            chbAccLicense.TabIndex = 2;
            chbAccLicense.Text = "chbAccLicense";
            chbAccLicense.UseVisualStyleBackColor = true;
            chbAccLicense.CheckedChanged += new EventHandler(chbAccLicense_CheckedChanged);
            // 
            // butNext
            // 
            butNext.Enabled = false;
            butNext.Location = new Point(12, 315);
            butNext.Name = "butNext";
            butNext.Size = new Size(146, 23);
            butNext.TabIndex = 7;
            butNext.Text = "butNext";
            butNext.UseVisualStyleBackColor = true;
            butNext.Click += new EventHandler(butNext_Click);
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(2)))), ((int)(((byte)(2)))));
            lblVersion.ForeColor = Color.White;
            lblVersion.Location = new Point(12, 444);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(41, 13);
            lblVersion.TabIndex = 9;
            lblVersion.Text = "version";
            // 
            // lblPhoneNumber
            // 
            lblPhoneNumber.AutoSize = true;
            lblPhoneNumber.BackColor = Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(2)))), ((int)(((byte)(2)))));
            lblPhoneNumber.ForeColor = Color.White;
            lblPhoneNumber.Location = new Point(607, 444);
            lblPhoneNumber.Name = "lblPhoneNumber";
            lblPhoneNumber.Size = new Size(78, 13);
            lblPhoneNumber.TabIndex = 9;
            lblPhoneNumber.Text = "Phone Number";
            // 
            // butExit
            // 
            butExit.Location = new Point(610, 315);
            butExit.Name = "butExit";
            butExit.Size = new Size(146, 23);
            butExit.TabIndex = 10;
            butExit.Text = "butExit";
            butExit.UseVisualStyleBackColor = true;
            butExit.Click += new EventHandler(butExit_Click);
            // 
            // pbLogo
            // 
            pbLogo.BackgroundImage = ((Image)(Properties.Resources.pbLogo_UI));
            pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            pbLogo.Location = new Point(12, 6);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(141, 70);
            pbLogo.TabIndex = 8;
            pbLogo.TabStop = false;
            // 
            // pbFooter
            // 
            pbFooter.BackgroundImage = ((Image)(resources.GetObject("pbFooter.BackgroundImage")));
            pbFooter.InitialImage = null;
            pbFooter.Location = new Point(-4, 355);
            pbFooter.Name = "pbFooter";
            pbFooter.Size = new Size(791, 113);
            pbFooter.TabIndex = 1;
            pbFooter.TabStop = false;
            // 
            // Eula
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(784, 466);
            ControlBox = false;
            Controls.Add(butExit);
            Controls.Add(lblVersion);
            Controls.Add(pbLogo);
            Controls.Add(butNext);
            Controls.Add(chbAccLicense);
            Controls.Add(lblPhoneNumber);
            Controls.Add(pbFooter);
            Controls.Add(rtbEula);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "Eula";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DRADAVIK Fleet Viewer";
            Load += new EventHandler(Eula_Load);
            ((ISupportInitialize)(pbLogo)).EndInit();
            ((ISupportInitialize)(pbFooter)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
