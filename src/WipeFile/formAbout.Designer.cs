namespace WipeFile {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using WipeFile.Properties;

    partial class formAbout {
        /// <summary>
        /// File version info.
        /// </summary>
        private System.Diagnostics.FileVersionInfo priv_FVI;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlInfoTop;
        private System.Windows.Forms.Label lblProductVersion;
        private System.Windows.Forms.Label lblProductDescription;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.PictureBox picIcon;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Panel pnlInfoLine;
        private System.Windows.Forms.Label lblLicense;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.RichTextBox rtfCredits;
        private System.Windows.Forms.TabControl tabAbout;
        private System.Windows.Forms.TabPage tabCredits;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formAbout));
      this.pnlInfoTop = new System.Windows.Forms.Panel();
      this.lblLicense = new System.Windows.Forms.Label();
      this.lblProductVersion = new System.Windows.Forms.Label();
      this.lblProductDescription = new System.Windows.Forms.Label();
      this.lblProductName = new System.Windows.Forms.Label();
      this.picIcon = new System.Windows.Forms.PictureBox();
      this.lblCopyright = new System.Windows.Forms.Label();
      this.pnlInfoLine = new System.Windows.Forms.Panel();
      this.btnOk = new System.Windows.Forms.Button();
      this.rtfCredits = new System.Windows.Forms.RichTextBox();
      this.tabAbout = new System.Windows.Forms.TabControl();
      this.tabCredits = new System.Windows.Forms.TabPage();
      this.pnlInfoTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
      this.tabAbout.SuspendLayout();
      this.tabCredits.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlInfoTop
      // 
      this.pnlInfoTop.BackColor = System.Drawing.Color.White;
      this.pnlInfoTop.Controls.Add(this.lblLicense);
      this.pnlInfoTop.Controls.Add(this.lblProductVersion);
      this.pnlInfoTop.Controls.Add(this.lblProductDescription);
      this.pnlInfoTop.Controls.Add(this.lblProductName);
      this.pnlInfoTop.Controls.Add(this.picIcon);
      this.pnlInfoTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlInfoTop.ForeColor = System.Drawing.Color.Black;
      this.pnlInfoTop.Location = new System.Drawing.Point(0, 0);
      this.pnlInfoTop.Name = "pnlInfoTop";
      this.pnlInfoTop.Size = new System.Drawing.Size(433, 62);
      this.pnlInfoTop.TabIndex = 4;
      // 
      // lblLicense
      // 
      this.lblLicense.AutoSize = true;
      this.lblLicense.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.lblLicense.ForeColor = System.Drawing.Color.Green;
      this.lblLicense.Location = new System.Drawing.Point(375, 9);
      this.lblLicense.Name = "lblLicense";
      this.lblLicense.Size = new System.Drawing.Size(48, 15);
      this.lblLicense.TabIndex = 2;
      this.lblLicense.Text = "License";
      // 
      // lblProductVersion
      // 
      this.lblProductVersion.AutoSize = true;
      this.lblProductVersion.Location = new System.Drawing.Point(66, 39);
      this.lblProductVersion.Name = "lblProductVersion";
      this.lblProductVersion.Size = new System.Drawing.Size(46, 15);
      this.lblProductVersion.TabIndex = 2;
      this.lblProductVersion.Text = "Version";
      // 
      // lblProductDescription
      // 
      this.lblProductDescription.AutoSize = true;
      this.lblProductDescription.ForeColor = System.Drawing.Color.DimGray;
      this.lblProductDescription.Location = new System.Drawing.Point(66, 24);
      this.lblProductDescription.Name = "lblProductDescription";
      this.lblProductDescription.Size = new System.Drawing.Size(67, 15);
      this.lblProductDescription.TabIndex = 2;
      this.lblProductDescription.Text = "Description";
      // 
      // lblProductName
      // 
      this.lblProductName.AutoSize = true;
      this.lblProductName.Location = new System.Drawing.Point(66, 9);
      this.lblProductName.Name = "lblProductName";
      this.lblProductName.Size = new System.Drawing.Size(49, 15);
      this.lblProductName.TabIndex = 2;
      this.lblProductName.Text = "Product";
      // 
      // picIcon
      // 
      this.picIcon.Image = ((System.Drawing.Image)(resources.GetObject("picIcon.Image")));
      this.picIcon.Location = new System.Drawing.Point(15, 15);
      this.picIcon.Name = "picIcon";
      this.picIcon.Size = new System.Drawing.Size(32, 32);
      this.picIcon.TabIndex = 1;
      this.picIcon.TabStop = false;
      // 
      // lblCopyright
      // 
      this.lblCopyright.AutoSize = true;
      this.lblCopyright.Location = new System.Drawing.Point(9, 69);
      this.lblCopyright.Name = "lblCopyright";
      this.lblCopyright.Size = new System.Drawing.Size(60, 15);
      this.lblCopyright.TabIndex = 2;
      this.lblCopyright.Text = "Copyright";
      // 
      // pnlInfoLine
      // 
      this.pnlInfoLine.BackColor = System.Drawing.Color.DarkGray;
      this.pnlInfoLine.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlInfoLine.Location = new System.Drawing.Point(0, 62);
      this.pnlInfoLine.Name = "pnlInfoLine";
      this.pnlInfoLine.Size = new System.Drawing.Size(433, 1);
      this.pnlInfoLine.TabIndex = 5;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnOk.Image = global::WipeFile.Properties.Resources.Accept;
      this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnOk.Location = new System.Drawing.Point(273, 312);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(150, 30);
      this.btnOk.TabIndex = 6;
      this.btnOk.Text = "Ok";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // rtfCredits
      // 
      this.rtfCredits.BackColor = System.Drawing.Color.White;
      this.rtfCredits.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.rtfCredits.Font = new System.Drawing.Font("Tahoma", 8.25F);
      this.rtfCredits.ForeColor = System.Drawing.Color.Black;
      this.rtfCredits.Location = new System.Drawing.Point(15, 12);
      this.rtfCredits.Name = "rtfCredits";
      this.rtfCredits.ReadOnly = true;
      this.rtfCredits.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
      this.rtfCredits.Size = new System.Drawing.Size(276, 132);
      this.rtfCredits.TabIndex = 7;
      this.rtfCredits.Text = "";
      this.rtfCredits.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rtfCredits_LinkClicked);
      // 
      // tabAbout
      // 
      this.tabAbout.Controls.Add(this.tabCredits);
      this.tabAbout.Location = new System.Drawing.Point(12, 96);
      this.tabAbout.Name = "tabAbout";
      this.tabAbout.SelectedIndex = 0;
      this.tabAbout.Size = new System.Drawing.Size(414, 201);
      this.tabAbout.TabIndex = 8;
      // 
      // tabCredits
      // 
      this.tabCredits.Controls.Add(this.rtfCredits);
      this.tabCredits.Location = new System.Drawing.Point(4, 24);
      this.tabCredits.Name = "tabCredits";
      this.tabCredits.Padding = new System.Windows.Forms.Padding(3);
      this.tabCredits.Size = new System.Drawing.Size(406, 173);
      this.tabCredits.TabIndex = 0;
      this.tabCredits.Text = "Credits";
      this.tabCredits.UseVisualStyleBackColor = true;
      // 
      // formAbout
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(433, 352);
      this.Controls.Add(this.tabAbout);
      this.Controls.Add(this.lblCopyright);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.pnlInfoLine);
      this.Controls.Add(this.pnlInfoTop);
      this.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "formAbout";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "About";
      this.Load += new System.EventHandler(this.formAbout_Load);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.formAbout_KeyPress);
      this.pnlInfoTop.ResumeLayout(false);
      this.pnlInfoTop.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
      this.tabAbout.ResumeLayout(false);
      this.tabCredits.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
