namespace OFV6_SP
{
    partial class InstallPathCustom
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.butNext = new System.Windows.Forms.Button();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblPhoneNumber = new System.Windows.Forms.Label();
            this.butExit = new System.Windows.Forms.Button();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pbFooter = new System.Windows.Forms.PictureBox();
            this.radClientOnly = new System.Windows.Forms.RadioButton();
            this.grpAdvancedInstaller = new System.Windows.Forms.GroupBox();
            this.lblDBInstall = new System.Windows.Forms.Label();
            this.lblClientInstall = new System.Windows.Forms.Label();
            this.radDBInstall = new System.Windows.Forms.RadioButton();
            this.radClientInstall = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFooter)).BeginInit();
            this.grpAdvancedInstaller.SuspendLayout();
            this.SuspendLayout();
            // 
            // butNext
            // 
            this.butNext.Location = new System.Drawing.Point(12, 315);
            this.butNext.Name = "butNext";
            this.butNext.Size = new System.Drawing.Size(146, 23);
            this.butNext.TabIndex = 7;
            this.butNext.Text = "butNext";
            this.butNext.UseVisualStyleBackColor = true;
            this.butNext.Click += new System.EventHandler(this.butNext_Click);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(2)))), ((int)(((byte)(2)))));
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(12, 444);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(41, 13);
            this.lblVersion.TabIndex = 9;
            this.lblVersion.Text = "version";
            // 
            // lblPhoneNumber
            // 
            this.lblPhoneNumber.AutoSize = true;
            this.lblPhoneNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(2)))), ((int)(((byte)(2)))));
            this.lblPhoneNumber.ForeColor = System.Drawing.Color.White;
            this.lblPhoneNumber.Location = new System.Drawing.Point(607, 444);
            this.lblPhoneNumber.Name = "lblPhoneNumber";
            this.lblPhoneNumber.Size = new System.Drawing.Size(78, 13);
            this.lblPhoneNumber.TabIndex = 9;
            this.lblPhoneNumber.Text = "Phone Number";
            // 
            // butExit
            // 
            this.butExit.Location = new System.Drawing.Point(610, 315);
            this.butExit.Name = "butExit";
            this.butExit.Size = new System.Drawing.Size(146, 23);
            this.butExit.TabIndex = 10;
            this.butExit.Text = "butExit";
            this.butExit.UseVisualStyleBackColor = true;
            this.butExit.Click += new System.EventHandler(this.butExit_Click);
            // 
            // pbLogo
            // 
            this.pbLogo.BackgroundImage = global::OFV6_SP.Properties.Resources.pbLogo_UI;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Location = new System.Drawing.Point(12, 6);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(141, 70);
            this.pbLogo.TabIndex = 8;
            this.pbLogo.TabStop = false;
            // 
            // pbFooter
            // 
            this.pbFooter.BackgroundImage = global::OFV6_SP.Properties.Resources.pbFooter_BackgroundImage;
            this.pbFooter.InitialImage = null;
            this.pbFooter.Location = new System.Drawing.Point(-4, 355);
            this.pbFooter.Name = "pbFooter";
            this.pbFooter.Size = new System.Drawing.Size(791, 113);
            this.pbFooter.TabIndex = 1;
            this.pbFooter.TabStop = false;
            // 
            // radClientOnly
            // 
            this.radClientOnly.Location = new System.Drawing.Point(0, 0);
            this.radClientOnly.Name = "radClientOnly";
            this.radClientOnly.Size = new System.Drawing.Size(104, 24);
            this.radClientOnly.TabIndex = 0;
            // 
            // grpAdvancedInstaller
            // 
            this.grpAdvancedInstaller.BackColor = System.Drawing.SystemColors.Control;
            this.grpAdvancedInstaller.Controls.Add(this.lblDBInstall);
            this.grpAdvancedInstaller.Controls.Add(this.lblClientInstall);
            this.grpAdvancedInstaller.Controls.Add(this.radDBInstall);
            this.grpAdvancedInstaller.Controls.Add(this.radClientInstall);
            this.grpAdvancedInstaller.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAdvancedInstaller.Location = new System.Drawing.Point(15, 96);
            this.grpAdvancedInstaller.Name = "grpAdvancedInstaller";
            this.grpAdvancedInstaller.Size = new System.Drawing.Size(744, 185);
            this.grpAdvancedInstaller.TabIndex = 12;
            this.grpAdvancedInstaller.TabStop = false;
            this.grpAdvancedInstaller.Paint += new System.Windows.Forms.PaintEventHandler(this.grpAdvancedInstaller_Paint);
            // 
            // lblDBInstall
            // 
            this.lblDBInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDBInstall.Location = new System.Drawing.Point(302, 105);
            this.lblDBInstall.Name = "lblDBInstall";
            this.lblDBInstall.Size = new System.Drawing.Size(418, 75);
            this.lblDBInstall.TabIndex = 3;
            this.lblDBInstall.Text = "(This installs the database for DRADAVIK Fleet Viewer version 5. Desktop PCs must have the DRADAVIK Fleet Viewer version 5 application installed to access the database.)";
            // 
            // lblClientInstall
            // 
            this.lblClientInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClientInstall.Location = new System.Drawing.Point(302, 30);
            this.lblClientInstall.Name = "lblClientInstall";
            this.lblClientInstall.Size = new System.Drawing.Size(421, 75);
            this.lblClientInstall.TabIndex = 2;
            this.lblClientInstall.Text = "(This installs the DRADAVIK Fleet Viewer application files only. The desktop must connect to a server with an DRADAVIK Fleet Viewer version 5 database installed.)";
            // 
            // radDBInstall
            // 
            this.radDBInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radDBInstall.Location = new System.Drawing.Point(20, 105);
            this.radDBInstall.Name = "radDBInstall";
            this.radDBInstall.Size = new System.Drawing.Size(260, 38);
            this.radDBInstall.TabIndex = 1;
            this.radDBInstall.Text = "Database Install";
            this.radDBInstall.UseVisualStyleBackColor = true;
            this.radDBInstall.CheckedChanged += new System.EventHandler(this.radDBInstall_CheckedChanged);
            // 
            // radClientInstall
            // 
            this.radClientInstall.Checked = true;
            this.radClientInstall.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radClientInstall.Location = new System.Drawing.Point(20, 30);
            this.radClientInstall.Name = "radClientInstall";
            this.radClientInstall.Size = new System.Drawing.Size(260, 37);
            this.radClientInstall.TabIndex = 0;
            this.radClientInstall.TabStop = true;
            this.radClientInstall.Text = "Application Only (Recommended for desktop PCs)";
            this.radClientInstall.UseVisualStyleBackColor = true;
            this.radClientInstall.CheckedChanged += new System.EventHandler(this.radClientInstall_CheckedChanged);
            // 
            // InstallPathCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 466);
            this.ControlBox = false;
            this.Controls.Add(this.grpAdvancedInstaller);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.butNext);
            this.Controls.Add(this.lblPhoneNumber);
            this.Controls.Add(this.pbFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InstallPathCustom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRADAVIK Fleet Viewer";
            this.Load += new System.EventHandler(this.InstallPathCustom_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFooter)).EndInit();
            this.grpAdvancedInstaller.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbFooter;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.RadioButton radClientOnly;
        private System.Windows.Forms.GroupBox grpAdvancedInstaller;
        private System.Windows.Forms.RadioButton radDBInstall;
        private System.Windows.Forms.RadioButton radClientInstall;
        private System.Windows.Forms.Label lblDBInstall;
        private System.Windows.Forms.Label lblClientInstall;
    }
}
