namespace OFV6_SP
{
    partial class InstallPath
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
            this.grpMainOption = new System.Windows.Forms.GroupBox();
            this.lblAdvancedMessage = new System.Windows.Forms.Label();
            this.lblStandardMessage = new System.Windows.Forms.Label();
            this.radCustom = new System.Windows.Forms.RadioButton();
            this.radStandard = new System.Windows.Forms.RadioButton();
            this.radClientOnly = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFooter)).BeginInit();
            this.grpMainOption.SuspendLayout();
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
            // grpMainOption
            // 
            this.grpMainOption.BackColor = System.Drawing.SystemColors.Control;
            this.grpMainOption.Controls.Add(this.lblAdvancedMessage);
            this.grpMainOption.Controls.Add(this.lblStandardMessage);
            this.grpMainOption.Controls.Add(this.radCustom);
            this.grpMainOption.Controls.Add(this.radStandard);
            this.grpMainOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMainOption.Location = new System.Drawing.Point(15, 96);
            this.grpMainOption.Name = "grpMainOption";
            this.grpMainOption.Size = new System.Drawing.Size(744, 174);
            this.grpMainOption.TabIndex = 11;
            this.grpMainOption.TabStop = false;
            this.grpMainOption.Paint += new System.Windows.Forms.PaintEventHandler(this.grpMainOption_Paint);
            // 
            // lblAdvancedMessage
            // 
            this.lblAdvancedMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAdvancedMessage.Location = new System.Drawing.Point(306, 96);
            this.lblAdvancedMessage.Name = "lblAdvancedMessage";
            this.lblAdvancedMessage.Size = new System.Drawing.Size(417, 36);
            this.lblAdvancedMessage.TabIndex = 3;
            this.lblAdvancedMessage.Text = "This is the advanced installer";
            // 
            // lblStandardMessage
            // 
            this.lblStandardMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStandardMessage.Location = new System.Drawing.Point(303, 51);
            this.lblStandardMessage.Name = "lblStandardMessage";
            this.lblStandardMessage.Size = new System.Drawing.Size(420, 36);
            this.lblStandardMessage.TabIndex = 2;
            this.lblStandardMessage.Text = "(This is the recommended installation type. This will install the desktop version of DRADAVIK Fleet Viewer on this computer.)";
            // 
            // radCustom
            // 
            this.radCustom.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radCustom.Location = new System.Drawing.Point(20, 94);
            this.radCustom.Name = "radCustom";
            this.radCustom.Size = new System.Drawing.Size(248, 19);
            this.radCustom.TabIndex = 1;
            this.radCustom.Text = "Custom Install";
            this.radCustom.UseVisualStyleBackColor = true;
            this.radCustom.CheckedChanged += new System.EventHandler(this.radCustom_CheckedChanged);
            // 
            // radStandard
            // 
            this.radStandard.Checked = true;
            this.radStandard.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radStandard.Location = new System.Drawing.Point(20, 50);
            this.radStandard.Name = "radStandard";
            this.radStandard.Size = new System.Drawing.Size(248, 19);
            this.radStandard.TabIndex = 0;
            this.radStandard.TabStop = true;
            this.radStandard.Text = "Standard Install";
            this.radStandard.UseVisualStyleBackColor = true;
            this.radStandard.CheckedChanged += new System.EventHandler(this.radStandard_CheckedChanged);
            // 
            // radClientOnly
            // 
            this.radClientOnly.Location = new System.Drawing.Point(0, 0);
            this.radClientOnly.Name = "radClientOnly";
            this.radClientOnly.Size = new System.Drawing.Size(104, 24);
            this.radClientOnly.TabIndex = 0;
            // 
            // InstallPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(784, 466);
            this.ControlBox = false;
            this.Controls.Add(this.grpMainOption);
            this.Controls.Add(this.butExit);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.butNext);
            this.Controls.Add(this.lblPhoneNumber);
            this.Controls.Add(this.pbFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InstallPath";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DRADAVIK Fleet Viewer";
            this.Load += new System.EventHandler(this.InstallPath_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbFooter)).EndInit();
            this.grpMainOption.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbFooter;
        private System.Windows.Forms.Button butNext;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Button butExit;
        private System.Windows.Forms.Label lblPhoneNumber;
        private System.Windows.Forms.GroupBox grpMainOption;
        private System.Windows.Forms.RadioButton radClientOnly;
        private System.Windows.Forms.RadioButton radCustom;
        private System.Windows.Forms.RadioButton radStandard;
        private System.Windows.Forms.Label lblStandardMessage;
        private System.Windows.Forms.Label lblAdvancedMessage;
    }
}
