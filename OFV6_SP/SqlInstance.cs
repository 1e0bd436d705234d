/*
 * Asks for the database server when no local FLEETVIEWER instance was found. OK accepts the
 * location only once both databases answer there, and then offers their configs; Cancel leaves
 * them null.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP.Exceptions;
using OFV6_SP.Models;

namespace OFV6_SP
{
    public class SqlInstance : Form
    {
        #region Fields

        /// <summary>
        /// Supplies the texts and the Scripts object whose DatabaseAlive checks a config.
        /// </summary>
        private InstallerHelper _installerHelper;
        private Logger _logger;
        private Label lblServerLocation;
        private Label lblExample;
        private TextBox txtServerLocation;
        private Button butOK;
        private Button butExit;

        #endregion

        #region Properties

        /// <summary>
        /// Both properties stay null until OK finds both databases, so a caller can tell Cancel
        /// from success by the null. The two are always set together.
        /// </summary>
        public DatabaseConfig MainDatabaseConfig { get; private set; }

        public DatabaseConfig UtilityDatabaseConfig { get; private set; }

        #endregion

        #region Constructor

        public SqlInstance(InstallerHelper installerHelper, Logger logger)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _installerHelper = installerHelper;
            _logger = logger;
            InitializeComponent();
            lblServerLocation.Text = _installerHelper.GetResource("ofvServerLocation");
            lblExample.Text = _installerHelper.GetResource("SQLField4");
            butOK.Text = _installerHelper.GetResource("ofvOK");
            butExit.Text = _installerHelper.GetResource("ofvCancel");
        }

        #endregion

        #region Events

        /// <summary>
        /// Both configs use the same trimmed server text and differ only in the database name; the
        /// login comes from the config. The main database is checked first. An OfvException from
        /// either check shows the not-found message and keeps the form open with the properties
        /// unchanged. Other exceptions are not caught here.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            var mainDatabaseConfig = new DatabaseConfig(txtServerLocation.Text.Trim(), "SYLELIA_OFV_MAIN");
            var utilityDatabaseConfig = new DatabaseConfig(txtServerLocation.Text.Trim(), "SYLELIA_OFV_UTILITY");
            try
            {
                _installerHelper.Scripts.DatabaseAlive(mainDatabaseConfig);
                _installerHelper.Scripts.DatabaseAlive(utilityDatabaseConfig);
            }
            catch (OfvException ex)
            {
                _logger.Error(ex, ex.Message);
                MessageBox.Show(this, _installerHelper.GetResource("ofvInstanceNotFound"), Text);
                return;
            }
            // Assigned only after both checks pass, so the properties never hold a location that
            // failed a check.
            MainDatabaseConfig = mainDatabaseConfig;
            UtilityDatabaseConfig = utilityDatabaseConfig;
            Close();
        }

        /// <summary>
        /// Closes without touching the properties, so they stay null if OK never succeeded.
        /// </summary>
        private void butExit_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
        }

        #endregion

        #region Form renderer

        /// <summary>
        /// ControlBox is off, so OK and Cancel are the form's own ways to close.
        /// </summary>
        private void InitializeComponent()
        {
            lblServerLocation = new Label();
            lblExample = new Label();
            txtServerLocation = new TextBox();
            butOK = new Button();
            butExit = new Button();
            SuspendLayout();
            // 
            // lblServerLocation
            // 
            lblServerLocation.AutoSize = true;
            lblServerLocation.Location = new Point(12, 15);
            lblServerLocation.Name = "lblServerLocation";
            // 
            // txtServerLocation
            // 
            txtServerLocation.Location = new Point(120, 12);
            txtServerLocation.Name = "txtServerLocation";
            txtServerLocation.Size = new Size(300, 20);
            txtServerLocation.TabIndex = 0;
            // 
            // lblExample
            // 
            lblExample.Location = new Point(12, 40);
            lblExample.Name = "lblExample";
            lblExample.Size = new Size(408, 30);
            // 
            // butOK
            // 
            butOK.Location = new Point(12, 78);
            butOK.Name = "butOK";
            butOK.Size = new Size(146, 23);
            butOK.TabIndex = 1;
            butOK.UseVisualStyleBackColor = true;
            butOK.Click += new EventHandler(butOK_Click);
            // 
            // butExit
            // 
            butExit.Location = new Point(274, 78);
            butExit.Name = "butExit";
            butExit.Size = new Size(146, 23);
            butExit.TabIndex = 2;
            butExit.UseVisualStyleBackColor = true;
            butExit.Click += new EventHandler(butExit_Click);
            // 
            // SqlInstance
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(434, 112);
            ControlBox = false;
            Controls.Add(lblServerLocation);
            Controls.Add(txtServerLocation);
            Controls.Add(lblExample);
            Controls.Add(butOK);
            Controls.Add(butExit);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "SqlInstance";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DRADAVIK Fleet Viewer";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
