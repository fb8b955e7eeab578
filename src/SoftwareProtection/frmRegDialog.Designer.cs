namespace SoftwareProtection
{
    partial class frmRegDialog
    {
        private System.Windows.Forms.Label lblDaysLeft;
        private System.Windows.Forms.Label lblSupport;
        private System.Windows.Forms.TextBox txtLicenseKey;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnTrial;
        private System.Windows.Forms.Button btnFree;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblDaysLeft = new System.Windows.Forms.Label();
            this.lblSupport = new System.Windows.Forms.Label();
            this.txtLicenseKey = new System.Windows.Forms.TextBox();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnTrial = new System.Windows.Forms.Button();
            this.btnFree = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDaysLeft
            // 
            this.lblDaysLeft.Location = new System.Drawing.Point(12, 12);
            this.lblDaysLeft.Size = new System.Drawing.Size(360, 20);
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.Location = new System.Drawing.Point(12, 40);
            this.txtLicenseKey.Size = new System.Drawing.Size(360, 20);
            // 
            // lblSupport
            // 
            this.lblSupport.Location = new System.Drawing.Point(12, 70);
            this.lblSupport.Size = new System.Drawing.Size(360, 60);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(12, 140);
            this.btnRegister.Size = new System.Drawing.Size(110, 25);
            this.btnRegister.Text = "&Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnTrial
            // 
            this.btnTrial.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnTrial.Location = new System.Drawing.Point(137, 140);
            this.btnTrial.Size = new System.Drawing.Size(110, 25);
            this.btnTrial.Text = "&Trial";
            // 
            // btnFree
            // 
            this.btnFree.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.btnFree.Location = new System.Drawing.Point(262, 140);
            this.btnFree.Size = new System.Drawing.Size(110, 25);
            this.btnFree.Text = "&Free Edition";
            // 
            // frmRegDialog
            // 
            this.AcceptButton = this.btnRegister;
            this.ClientSize = new System.Drawing.Size(384, 177);
            this.Controls.Add(this.lblDaysLeft);
            this.Controls.Add(this.txtLicenseKey);
            this.Controls.Add(this.lblSupport);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnTrial);
            this.Controls.Add(this.btnFree);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
