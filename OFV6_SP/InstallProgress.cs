/*
 * Runs the configured installation and follows it. When shown, it offers to close the running
 * products, then starts the runner; the runner's worker reports each file and script as a
 * ProgressModel that moves the bar, and each error as a message alone. On completion it shows the
 * finished or stopped text; Launch starts the products again and Close ends the installer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NLog;
using OFV6_SP.Models;

namespace OFV6_SP
{
    public class InstallProgress : Form
    {
        #region Fields

        /// <summary>
        /// Shared with Program, which configured its runner. This form reads texts and process
        /// control from Helper, starts Runner, and handles the events of BackgroundWorker.
        /// </summary>
        private InstallerManager _installerManager;
        private Logger _logger;
        private ProgressBar pbProgress;
        private TextBox txtbOutput;
        private Label lblStatus;
        private PictureBox pbLogo;
        private Button butLaunch;
        private Button butClose;

        #endregion

        #region Constructor

        /// <summary>
        /// The handlers are attached here, before Shown calls Runner.Begin, so the form is already
        /// listening when the installation starts. Both buttons stay disabled until one of the
        /// handlers enables them.
        /// </summary>
        public InstallProgress(InstallerManager installerManager, Logger logger)
        {
            logger.Debug(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _installerManager = installerManager;
            _logger = logger;
            InitializeComponent();
            butLaunch.Text = _installerManager.Helper.GetResource("ofvLaunch");
            butClose.Text = _installerManager.Helper.GetResource("ofvClose");

            _installerManager.BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            _installerManager.BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
        }

        #endregion

        #region Events

        /// <summary>
        /// If the user keeps the products running, the runner is never started, so no completion
        /// event will come. Close is enabled here because the form has no control box.
        /// </summary>
        private void InstallProgress_Shown(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            if (!CloseRunningProducts())
            {
                lblStatus.Text = _installerManager.Helper.GetResource("ofvInstallationStopped");
                butClose.Enabled = true;
                return;
            }
            lblStatus.Text = _installerManager.Helper.GetResource("ofvStart");
            _installerManager.Runner.Begin();
        }

        /// <summary>
        /// Reports whose UserState is not a ProgressModel are dropped. An AutoIncrement report
        /// moves the bar and prints its message. Any other report is printed as an error and leaves
        /// the bar where it is.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progress = e.UserState as ProgressModel;
            if (progress == null)
            {
                return;
            }
            if (progress.AutoIncrement)
            {
                // Clamped because ProgressBar throws when Value exceeds Maximum: at 95 with an
                // increment of 10, the bar stops at 100 instead.
                pbProgress.Value = Math.Min(pbProgress.Maximum, pbProgress.Value + progress.IncrementValue);
                UpdateOutput(progress.Message);
            }
            else
            {
                UpdateOutput(_installerManager.Helper.GetResource("ofvError") + " " + progress.Message);
            }
        }

        /// <summary>
        /// Success needs the worker to be neither cancelled nor failed. The bar is then filled to
        /// 100, whatever the increments added up to, and Launch is enabled only in this case. Close
        /// is enabled either way.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name + " cancelled: " + e.Cancelled);
            if (!e.Cancelled && e.Error == null)
            {
                pbProgress.Value = pbProgress.Maximum;
                lblStatus.Text = _installerManager.Helper.GetResource("Finished");
                butLaunch.Enabled = true;
            }
            else
            {
                lblStatus.Text = _installerManager.Helper.GetResource("ofvInstallationStopped");
            }
            butClose.Enabled = true;
        }

        /// <summary>
        /// Starts both products, then closes this form. Program runs this form with
        /// Application.Run, so closing it ends the installer.
        /// </summary>
        private void butLaunch_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            _installerManager.Helper.Processes.LaunchFleetViewer();
            _installerManager.Helper.Processes.LaunchAutoDownloader();
            Close();
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            _logger.Info(GetType().Name + "." + MethodBase.GetCurrentMethod().Name);
            Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Lists the running products and closes them once the user confirms; false when the user
        /// declines.
        /// </summary>
        private bool CloseRunningProducts()
        {
            // Asks nothing when no product is running. The message lists each running product on
            // its own line. Any answer but OK, including closing the box, returns false before
            // anything is closed.
            var processes = _installerManager.Helper.Processes;
            if (!processes.DradavikProductsRunning())
            {
                return true;
            }
            string message = _installerManager.Helper.GetResource("ofvAppsRunning") + Environment.NewLine
                + string.Join(Environment.NewLine, processes.DradavikProductsRunningList());
            if (MessageBox.Show(this, message, _installerManager.Helper.GetResource("Confirm"), MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
                return false;
            }
            processes.DradavikProductsClose();
            return true;
        }

        /// <summary>
        /// Each message becomes one line at the end of the read-only output box.
        /// </summary>
        private void UpdateOutput(string value)
        {
            txtbOutput.AppendText(value);
            txtbOutput.AppendText(Environment.NewLine);
        }

        #endregion

        #region Form renderer

        private void InitializeComponent()
        {
            pbLogo = new PictureBox();
            pbProgress = new ProgressBar();
            txtbOutput = new TextBox();
            lblStatus = new Label();
            butLaunch = new Button();
            butClose = new Button();
            ((ISupportInitialize)(pbLogo)).BeginInit();
            SuspendLayout();
            // 
            // pbLogo
            // 
            pbLogo.BackgroundImage = Properties.Resources.pbLogo_UI;
            pbLogo.BackgroundImageLayout = ImageLayout.Stretch;
            pbLogo.Location = new Point(12, 6);
            pbLogo.Name = "pbLogo";
            pbLogo.Size = new Size(141, 70);
            pbLogo.TabStop = false;
            // 
            // pbProgress
            // 
            pbProgress.Location = new Point(12, 88);
            pbProgress.Name = "pbProgress";
            pbProgress.Size = new Size(760, 23);
            pbProgress.Maximum = 100;
            // 
            // txtbOutput
            // 
            txtbOutput.Location = new Point(12, 120);
            txtbOutput.Multiline = true;
            txtbOutput.Name = "txtbOutput";
            txtbOutput.ReadOnly = true;
            txtbOutput.ScrollBars = ScrollBars.Vertical;
            txtbOutput.Size = new Size(760, 220);
            txtbOutput.TabIndex = 0;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Location = new Point(12, 352);
            lblStatus.Name = "lblStatus";
            // 
            // butLaunch
            // 
            butLaunch.Enabled = false;
            butLaunch.Location = new Point(12, 380);
            butLaunch.Name = "butLaunch";
            butLaunch.Size = new Size(146, 23);
            butLaunch.TabIndex = 1;
            butLaunch.UseVisualStyleBackColor = true;
            butLaunch.Click += new EventHandler(butLaunch_Click);
            // 
            // butClose
            // 
            butClose.Enabled = false;
            butClose.Location = new Point(626, 380);
            butClose.Name = "butClose";
            butClose.Size = new Size(146, 23);
            butClose.TabIndex = 2;
            butClose.UseVisualStyleBackColor = true;
            butClose.Click += new EventHandler(butClose_Click);
            // 
            // InstallProgress
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(784, 416);
            ControlBox = false;
            Controls.Add(pbLogo);
            Controls.Add(pbProgress);
            Controls.Add(txtbOutput);
            Controls.Add(lblStatus);
            Controls.Add(butLaunch);
            Controls.Add(butClose);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = "InstallProgress";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "DRADAVIK Fleet Viewer";
            Shown += new EventHandler(InstallProgress_Shown);
            ((ISupportInitialize)(pbLogo)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
