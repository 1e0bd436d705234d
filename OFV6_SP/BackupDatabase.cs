/*
 * Shows a read-only, localized warning to back up the database and records in Confirmed whether
 * the user chose Next or Cancel. The constructor builds the controls first and then fills every
 * visible string from InstallerManager.Helper resources and its config setting. Both button
 * handlers log the click, set Confirmed and close the form, so the caller reads Confirmed once the
 * form has closed. ControlBox is off, so the title bar offers no close button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NLog;

namespace OFV6_SP
{
    public class BackupDatabase : Form
    {
        #region Fields

        /// <summary>
        /// Source of localized strings and config settings, reached through its Helper; it is used
        /// only in AssignUiStrings.
        /// </summary>
        private InstallerManager _installerManager;
        private Logger _logger;
        private IContainer components;
        private TextBox txtbOutput;
        private Label lblVersion;
        private PictureBox pbFooter;
        private PictureBox pbLogo;
        private Button butExit;
        private Button butConfirm;
        private Label lblPhoneNumber;
        
        #endregion

        #region Properties

        /// <summary>
        /// True only when the Next button was clicked; Cancel sets it false, and it stays false if
        /// neither button runs.
        /// </summary>
        public bool Confirmed { get; set; }

        #endregion

        #region Constructor

        public BackupDatabase(InstallerManager installerManager, Logger logger)
        {
            _logger = logger;
            _installerManager = installerManager;
            InitializeComponent();
            // Must follow InitializeComponent, because the controls it writes to are created
            // there; it replaces the designer placeholder texts.
            AssignUiStrings();
        }

        #endregion

        #region Events

        private void butConfirm_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Confirmed = true;
            // Hides the window at once, before Close runs.
            Visible = false;
            Close();
        }

        private void butExit_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
            Confirmed = false;
        }

        #endregion

        #region Methods

        private void UpdateOutput(string value)
        {
            txtbOutput.AppendText(value);
            txtbOutput.AppendText(Environment.NewLine);
        }

        private void AssignUiStrings()
        {
            butConfirm.Text = _installerManager.Helper.GetResource("ofvNext");
            butExit.Text = _installerManager.Helper.GetResource("ofvCancel");
            txtbOutput.Text = _installerManager.Helper.GetResource("ofvDatabaseWarning");
            // Clears any selection and puts the caret at the start, so the warning is not shown
            // highlighted after its Text is set.
            txtbOutput.SelectionLength = 0;
            txtbOutput.SelectionStart = 0;
            string spVersion = _installerManager.Helper.Config.GetConfigSetting("spVersion");
            // Joins the localized word and the setting with a space; for example, "Version" and
            // "6.1" give "Version 6.1".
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
            // InitializeComponent never assigns components, so it stays null here and the controls
            // are released by base.Dispose.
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
            txtbOutput = new TextBox();
            lblVersion = new Label();
            butExit = new Button();
            butConfirm = new Button();
            lblPhoneNumber = new Label();
            pbLogo = new PictureBox();
            pbFooter = new PictureBox();
            ((ISupportInitialize)(pbLogo)).BeginInit();
            ((ISupportInitialize)(pbFooter)).BeginInit();
            SuspendLayout();
            // 
            // txtbOutput
            // 
            txtbOutput.BorderStyle = BorderStyle.FixedSingle;
            txtbOutput.Cursor = Cursors.Default;
            txtbOutput.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            txtbOutput.Location = new Point(13, 85);
            txtbOutput.Multiline = true;
            txtbOutput.Name = "txtbOutput";
            txtbOutput.ReadOnly = true;
            txtbOutput.ScrollBars = ScrollBars.Vertical;
            txtbOutput.Size = new Size(759, 143);
            txtbOutput.TabIndex = 1;
            // 
            // lblVersion
            // 
            lblVersion.AutoSize = true;
            lblVersion.BackColor = Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(2)))), ((int)(((byte)(2)))));
            lblVersion.ForeColor = Color.White;
            lblVersion.Location = new Point(12, 444);
            lblVersion.Name = "lblVersion";
            lblVersion.Size = new Size(41, 13);
            lblVersion.TabIndex = 2;
            lblVersion.Text = "version";
            // 
            // butExit
            // 
            butExit.Location = new Point(610, 315);
            butExit.Name = "butExit";
            butExit.Size = new Size(146, 23);
            butExit.TabIndex = 6;
            butExit.Text = "butExit";
            butExit.UseVisualStyleBackColor = true;
            butExit.Click += new EventHandler(butExit_Click);
            // 
            // butConfirm
            // 
            butConfirm.Location = new Point(12, 315);
            butConfirm.Name = "butConfirm";
            butConfirm.Size = new Size(146, 23);
            butConfirm.TabIndex = 7;
            butConfirm.Text = "butConfirm";
            butConfirm.UseVisualStyleBackColor = true;
            butConfirm.Click += new EventHandler(butConfirm_Click);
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
            // pbLogo
            // 
            pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            pbLogo.Image = ((Image)(Properties.Resources.pbLogo_UI));
            pbLogo.Location = new Point(12, 6);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(141, 70);
            pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            pbLogo.TabIndex = 4;
            pbLogo.TabStop = false;
            // 
            // pbFooter
            // 
            pbFooter.BackgroundImage = ((Image)(Properties.Resources.pbFooter_BackgroundImage));
            pbFooter.InitialImage = null;
            pbFooter.Location = new Point(-4, 355);
            pbFooter.Name = "pbFooter";
            pbFooter.Size = new Size(791, 113);
            pbFooter.TabIndex = 0;
            pbFooter.TabStop = false;
            // 
            // BackupDatabase
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(784, 466);
            ControlBox = false;
            Controls.Add(butConfirm);
            Controls.Add(butExit);
            Controls.Add(pbLogo);
            Controls.Add(txtbOutput);
            Controls.Add(lblVersion);
            Controls.Add(lblPhoneNumber);
            Controls.Add(pbFooter);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "BackupDatabase";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DRADAVIK Fleet Viewer";
            ((ISupportInitialize)(pbLogo)).EndInit();
            ((ISupportInitialize)(pbFooter)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
