namespace VelsavikToolboxOnline
{
    partial class VelsavikInfoFrm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelsavikInfoFrm));
            this.lblCaption1 = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInfoLink = new System.Windows.Forms.Label();
            this.lblInfoEmail = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnCheckIfUpdateAvailable = new System.Windows.Forms.Button();
            this.btnGetVelsavikAppInfo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCaption1
            // 
            this.lblCaption1.AutoSize = true;
            this.lblCaption1.Location = new System.Drawing.Point(78, 89);
            this.lblCaption1.Name = "lblCaption1";
            this.lblCaption1.Size = new System.Drawing.Size(172, 13);
            this.lblCaption1.TabIndex = 1;
            this.lblCaption1.Text = "Toolbox_Online as Online tool...";
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(78, 189);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(46, 13);
            this.lblInfo.TabIndex = 17;
            this.lblInfo.Text = "Version:";
            // 
            // lblInfoLink
            // 
            this.lblInfoLink.AutoSize = true;
            this.lblInfoLink.Location = new System.Drawing.Point(78, 153);
            this.lblInfoLink.Name = "lblInfoLink";
            this.lblInfoLink.Size = new System.Drawing.Size(150, 13);
            this.lblInfoLink.TabIndex = 16;
            this.lblInfoLink.Text = "http://www.rm-messtechnik.com";
            // 
            // lblInfoEmail
            // 
            this.lblInfoEmail.AutoSize = true;
            this.lblInfoEmail.Location = new System.Drawing.Point(78, 120);
            this.lblInfoEmail.Name = "lblInfoEmail";
            this.lblInfoEmail.Size = new System.Drawing.Size(51, 13);
            this.lblInfoEmail.TabIndex = 15;
            this.lblInfoEmail.Text = "e-mail...";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(178, 242);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(89, 26);
            this.btnClose.TabIndex = 14;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VelsavikToolboxOnline.Properties.Resources.Velsavik_Toolbox_PNG_Style;
            this.pictureBox1.Location = new System.Drawing.Point(63, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(319, 80);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // btnCheckIfUpdateAvailable
            // 
            this.btnCheckIfUpdateAvailable.Location = new System.Drawing.Point(178, 113);
            this.btnCheckIfUpdateAvailable.Name = "btnCheckIfUpdateAvailable";
            this.btnCheckIfUpdateAvailable.Size = new System.Drawing.Size(254, 26);
            this.btnCheckIfUpdateAvailable.TabIndex = 18;
            this.btnCheckIfUpdateAvailable.Text = "check if program update available...";
            this.btnCheckIfUpdateAvailable.UseVisualStyleBackColor = true;
            this.btnCheckIfUpdateAvailable.Click += new System.EventHandler(this.btnCheckIfUpdateAvailable_Click);
            // 
            // btnGetVelsavikAppInfo
            // 
            this.btnGetVelsavikAppInfo.Location = new System.Drawing.Point(178, 182);
            this.btnGetVelsavikAppInfo.Name = "btnGetVelsavikAppInfo";
            this.btnGetVelsavikAppInfo.Size = new System.Drawing.Size(254, 26);
            this.btnGetVelsavikAppInfo.TabIndex = 19;
            this.btnGetVelsavikAppInfo.Text = "Get Velsavik-App info to clipp-board";
            this.btnGetVelsavikAppInfo.UseVisualStyleBackColor = true;
            this.btnGetVelsavikAppInfo.Click += new System.EventHandler(this.btnGetVelsavikAppInfo_Click);
            // 
            // VelsavikInfoFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(444, 281);
            this.Controls.Add(this.btnGetVelsavikAppInfo);
            this.Controls.Add(this.btnCheckIfUpdateAvailable);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblInfoLink);
            this.Controls.Add(this.lblInfoEmail);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCaption1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VelsavikInfoFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Velsavik-Toolbox as Online tool...";
            this.Load += new System.EventHandler(this.VelsavikInfoFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCaption1;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblInfoLink;
        private System.Windows.Forms.Label lblInfoEmail;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnCheckIfUpdateAvailable;
        private System.Windows.Forms.Button btnGetVelsavikAppInfo;
    }
}
