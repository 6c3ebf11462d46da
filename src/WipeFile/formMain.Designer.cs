namespace WipeFile
{
  partial class formMain
  {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MenuStrip mnuMain;
    private System.Windows.Forms.ToolStripMenuItem mnuFile;
    private System.Windows.Forms.ToolStripMenuItem mnuFileWipe;
    private System.Windows.Forms.ToolStripMenuItem mnuOptions;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsTopMost;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsShowGridLines;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsColumnsAutoSize;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsRemoveWipedPaths;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsAskBeforeWipe;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsShowMessageAfterWipe;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsSound;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsLogging;
    private System.Windows.Forms.ToolStripMenuItem mnuOptionsLogFolder;
    private System.Windows.Forms.ToolStripMenuItem mnuLanguage;
    private System.Windows.Forms.ToolStripMenuItem mnuHelp;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpHelp;
    private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.Button btnAddFiles;
    private System.Windows.Forms.Button btnAddFolder;
    private System.Windows.Forms.Label lblMask;
    private System.Windows.Forms.TextBox txtMask;
    private System.Windows.Forms.CheckBox chkRecursive;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnClear;
    private System.Windows.Forms.ListView lvPaths;
    private System.Windows.Forms.ColumnHeader colPath;
    private System.Windows.Forms.ColumnHeader colMask;
    private System.Windows.Forms.ColumnHeader colRecursive;
    private System.Windows.Forms.Panel pnlBottom;
    private System.Windows.Forms.Label lblMethod;
    private System.Windows.Forms.ComboBox cmbMethod;
    private System.Windows.Forms.Label lblWipeString;
    private System.Windows.Forms.TextBox txtWipeString;
    private System.Windows.Forms.Label lblDateTime;
    private System.Windows.Forms.DateTimePicker dtpDateTime;
    private System.Windows.Forms.CheckBox chkDateTimeRandom;
    private System.Windows.Forms.ProgressBar pbWipe;
    private System.Windows.Forms.Button btnWipe;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.OpenFileDialog dlgOpenFile;
    private System.Windows.Forms.FolderBrowserDialog dlgFolder;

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
      this.mnuMain = new System.Windows.Forms.MenuStrip();
      this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuFileWipe = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsTopMost = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsShowGridLines = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsColumnsAutoSize = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsRemoveWipedPaths = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsAskBeforeWipe = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsShowMessageAfterWipe = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsSound = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsLogging = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuOptionsLogFolder = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuLanguage = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelpHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.btnAddFiles = new System.Windows.Forms.Button();
      this.btnAddFolder = new System.Windows.Forms.Button();
      this.lblMask = new System.Windows.Forms.Label();
      this.txtMask = new System.Windows.Forms.TextBox();
      this.chkRecursive = new System.Windows.Forms.CheckBox();
      this.btnRemove = new System.Windows.Forms.Button();
      this.btnClear = new System.Windows.Forms.Button();
      this.lvPaths = new System.Windows.Forms.ListView();
      this.colPath = new System.Windows.Forms.ColumnHeader();
      this.colMask = new System.Windows.Forms.ColumnHeader();
      this.colRecursive = new System.Windows.Forms.ColumnHeader();
      this.pnlBottom = new System.Windows.Forms.Panel();
      this.lblMethod = new System.Windows.Forms.Label();
      this.cmbMethod = new System.Windows.Forms.ComboBox();
      this.lblWipeString = new System.Windows.Forms.Label();
      this.txtWipeString = new System.Windows.Forms.TextBox();
      this.lblDateTime = new System.Windows.Forms.Label();
      this.dtpDateTime = new System.Windows.Forms.DateTimePicker();
      this.chkDateTimeRandom = new System.Windows.Forms.CheckBox();
      this.pbWipe = new System.Windows.Forms.ProgressBar();
      this.btnWipe = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.dlgOpenFile = new System.Windows.Forms.OpenFileDialog();
      this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.mnuMain.SuspendLayout();
      this.pnlTop.SuspendLayout();
      this.pnlBottom.SuspendLayout();
      this.SuspendLayout();
      // 
      // mnuMain
      // 
      this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuOptions,
            this.mnuLanguage,
            this.mnuHelp});
      this.mnuMain.Name = "mnuMain";
      this.mnuMain.Renderer = new Cyreria.CyreriaProject.BugFixToolStripProfessionalRenderer();
      this.mnuMain.TabIndex = 0;
      // 
      // mnuFile
      // 
      this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileWipe});
      this.mnuFile.Name = "mnuFile";
      this.mnuFile.Text = "Datei";
      // 
      // mnuFileWipe
      // 
      this.mnuFileWipe.Name = "mnuFileWipe";
      this.mnuFileWipe.Text = "Löschen";
      this.mnuFileWipe.Click += new System.EventHandler(this.btnWipe_Click);
      // 
      // mnuOptions
      // 
      this.mnuOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptionsTopMost,
            this.mnuOptionsShowGridLines,
            this.mnuOptionsColumnsAutoSize,
            new System.Windows.Forms.ToolStripSeparator(),
            this.mnuOptionsRemoveWipedPaths,
            this.mnuOptionsAskBeforeWipe,
            this.mnuOptionsShowMessageAfterWipe,
            this.mnuOptionsSound,
            new System.Windows.Forms.ToolStripSeparator(),
            this.mnuOptionsLogging});
      this.mnuOptions.Name = "mnuOptions";
      this.mnuOptions.Text = "Optionen";
      // 
      // mnuOptionsTopMost
      // 
      this.mnuOptionsTopMost.CheckOnClick = true;
      this.mnuOptionsTopMost.Name = "mnuOptionsTopMost";
      this.mnuOptionsTopMost.Text = "Immer im Vordergrund";
      this.mnuOptionsTopMost.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsShowGridLines
      // 
      this.mnuOptionsShowGridLines.CheckOnClick = true;
      this.mnuOptionsShowGridLines.Name = "mnuOptionsShowGridLines";
      this.mnuOptionsShowGridLines.Text = "Gitternetzlinien anzeigen";
      this.mnuOptionsShowGridLines.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsColumnsAutoSize
      // 
      this.mnuOptionsColumnsAutoSize.CheckOnClick = true;
      this.mnuOptionsColumnsAutoSize.Name = "mnuOptionsColumnsAutoSize";
      this.mnuOptionsColumnsAutoSize.Text = "Spaltenbreite automatisch anpassen";
      this.mnuOptionsColumnsAutoSize.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsRemoveWipedPaths
      // 
      this.mnuOptionsRemoveWipedPaths.CheckOnClick = true;
      this.mnuOptionsRemoveWipedPaths.Name = "mnuOptionsRemoveWipedPaths";
      this.mnuOptionsRemoveWipedPaths.Text = "Gelöschte Einträge aus der Liste entfernen";
      this.mnuOptionsRemoveWipedPaths.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsAskBeforeWipe
      // 
      this.mnuOptionsAskBeforeWipe.CheckOnClick = true;
      this.mnuOptionsAskBeforeWipe.Name = "mnuOptionsAskBeforeWipe";
      this.mnuOptionsAskBeforeWipe.Text = "Vor dem Löschen nachfragen";
      this.mnuOptionsAskBeforeWipe.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsShowMessageAfterWipe
      // 
      this.mnuOptionsShowMessageAfterWipe.CheckOnClick = true;
      this.mnuOptionsShowMessageAfterWipe.Name = "mnuOptionsShowMessageAfterWipe";
      this.mnuOptionsShowMessageAfterWipe.Text = "Meldung nach dem Löschen anzeigen";
      this.mnuOptionsShowMessageAfterWipe.Click += new System.EventHandler(this.mnuOptionsCheck_Click);
      // 
      // mnuOptionsSound
      // 
      this.mnuOptionsSound.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("Kein Signalton", null, this.mnuOptionsSoundItem_Click),
            new System.Windows.Forms.ToolStripMenuItem("Signalton", null, this.mnuOptionsSoundItem_Click),
            new System.Windows.Forms.ToolStripMenuItem("Hinweis", null, this.mnuOptionsSoundItem_Click),
            new System.Windows.Forms.ToolStripMenuItem("Warnung", null, this.mnuOptionsSoundItem_Click)});
      this.mnuOptionsSound.Name = "mnuOptionsSound";
      this.mnuOptionsSound.Text = "Signalton nach dem Löschen";
      // 
      // mnuOptionsLogging
      // 
      this.mnuOptionsLogging.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            new System.Windows.Forms.ToolStripMenuItem("Kein Protokoll", null, this.mnuOptionsLoggingItem_Click),
            new System.Windows.Forms.ToolStripMenuItem("Nur Fehler", null, this.mnuOptionsLoggingItem_Click),
            new System.Windows.Forms.ToolStripMenuItem("Alles", null, this.mnuOptionsLoggingItem_Click),
            new System.Windows.Forms.ToolStripSeparator(),
            this.mnuOptionsLogFolder});
      this.mnuOptionsLogging.Name = "mnuOptionsLogging";
      this.mnuOptionsLogging.Text = "Protokoll";
      // 
      // mnuOptionsLogFolder
      // 
      this.mnuOptionsLogFolder.Name = "mnuOptionsLogFolder";
      this.mnuOptionsLogFolder.Text = "Protokollordner...";
      this.mnuOptionsLogFolder.Click += new System.EventHandler(this.mnuOptionsLogFolder_Click);
      // 
      // mnuLanguage
      // 
      this.mnuLanguage.Name = "mnuLanguage";
      this.mnuLanguage.Text = "Sprache";
      // 
      // mnuHelp
      // 
      this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpHelp,
            this.mnuHelpAbout});
      this.mnuHelp.Name = "mnuHelp";
      this.mnuHelp.Text = "Hilfe";
      // 
      // mnuHelpHelp
      // 
      this.mnuHelpHelp.Name = "mnuHelpHelp";
      this.mnuHelpHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
      this.mnuHelpHelp.Text = "Hilfe";
      this.mnuHelpHelp.Click += new System.EventHandler(this.mnuHelpHelp_Click);
      // 
      // mnuHelpAbout
      // 
      this.mnuHelpAbout.Name = "mnuHelpAbout";
      this.mnuHelpAbout.Text = "Info über WipeFile";
      this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.btnAddFiles);
      this.pnlTop.Controls.Add(this.btnAddFolder);
      this.pnlTop.Controls.Add(this.lblMask);
      this.pnlTop.Controls.Add(this.txtMask);
      this.pnlTop.Controls.Add(this.chkRecursive);
      this.pnlTop.Controls.Add(this.btnRemove);
      this.pnlTop.Controls.Add(this.btnClear);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(634, 40);
      this.pnlTop.TabIndex = 1;
      // 
      // btnAddFiles
      // 
      this.btnAddFiles.Location = new System.Drawing.Point(9, 6);
      this.btnAddFiles.Name = "btnAddFiles";
      this.btnAddFiles.Size = new System.Drawing.Size(110, 28);
      this.btnAddFiles.TabIndex = 0;
      this.btnAddFiles.Text = "Dateien...";
      this.btnAddFiles.UseVisualStyleBackColor = true;
      this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
      // 
      // btnAddFolder
      // 
      this.btnAddFolder.Location = new System.Drawing.Point(125, 6);
      this.btnAddFolder.Name = "btnAddFolder";
      this.btnAddFolder.Size = new System.Drawing.Size(110, 28);
      this.btnAddFolder.TabIndex = 1;
      this.btnAddFolder.Text = "Ordner...";
      this.btnAddFolder.UseVisualStyleBackColor = true;
      this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
      // 
      // lblMask
      // 
      this.lblMask.AutoSize = true;
      this.lblMask.Location = new System.Drawing.Point(243, 13);
      this.lblMask.Name = "lblMask";
      this.lblMask.TabIndex = 2;
      this.lblMask.Text = "Maske:";
      // 
      // txtMask
      // 
      this.txtMask.Location = new System.Drawing.Point(290, 9);
      this.txtMask.Name = "txtMask";
      this.txtMask.Size = new System.Drawing.Size(60, 23);
      this.txtMask.TabIndex = 3;
      this.txtMask.Text = "*.*";
      // 
      // chkRecursive
      // 
      this.chkRecursive.AutoSize = true;
      this.chkRecursive.Checked = true;
      this.chkRecursive.Location = new System.Drawing.Point(358, 11);
      this.chkRecursive.Name = "chkRecursive";
      this.chkRecursive.TabIndex = 4;
      this.chkRecursive.Text = "Unterordner";
      this.chkRecursive.UseVisualStyleBackColor = true;
      // 
      // btnRemove
      // 
      this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRemove.Location = new System.Drawing.Point(465, 6);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(78, 28);
      this.btnRemove.TabIndex = 5;
      this.btnRemove.Text = "Entfernen";
      this.btnRemove.UseVisualStyleBackColor = true;
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnClear
      // 
      this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnClear.Location = new System.Drawing.Point(547, 6);
      this.btnClear.Name = "btnClear";
      this.btnClear.Size = new System.Drawing.Size(78, 28);
      this.btnClear.TabIndex = 6;
      this.btnClear.Text = "Leeren";
      this.btnClear.UseVisualStyleBackColor = true;
      this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
      // 
      // lvPaths
      // 
      this.lvPaths.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPath,
            this.colMask,
            this.colRecursive});
      this.lvPaths.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvPaths.FullRowSelect = true;
      this.lvPaths.HideSelection = false;
      this.lvPaths.Name = "lvPaths";
      this.lvPaths.TabIndex = 2;
      this.lvPaths.UseCompatibleStateImageBehavior = false;
      this.lvPaths.View = System.Windows.Forms.View.Details;
      this.lvPaths.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvPaths_ColumnClick);
      // 
      // colPath
      // 
      this.colPath.Text = "Pfad";
      this.colPath.Width = 420;
      // 
      // colMask
      // 
      this.colMask.Text = "Maske";
      this.colMask.Width = 90;
      // 
      // colRecursive
      // 
      this.colRecursive.Text = "Unterordner";
      this.colRecursive.Width = 90;
      // 
      // pnlBottom
      // 
      this.pnlBottom.Controls.Add(this.lblMethod);
      this.pnlBottom.Controls.Add(this.cmbMethod);
      this.pnlBottom.Controls.Add(this.lblWipeString);
      this.pnlBottom.Controls.Add(this.txtWipeString);
      this.pnlBottom.Controls.Add(this.lblDateTime);
      this.pnlBottom.Controls.Add(this.dtpDateTime);
      this.pnlBottom.Controls.Add(this.chkDateTimeRandom);
      this.pnlBottom.Controls.Add(this.pbWipe);
      this.pnlBottom.Controls.Add(this.btnWipe);
      this.pnlBottom.Controls.Add(this.btnAbort);
      this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.pnlBottom.Name = "pnlBottom";
      this.pnlBottom.Size = new System.Drawing.Size(634, 104);
      this.pnlBottom.TabIndex = 3;
      // 
      // lblMethod
      // 
      this.lblMethod.AutoSize = true;
      this.lblMethod.Location = new System.Drawing.Point(9, 12);
      this.lblMethod.Name = "lblMethod";
      this.lblMethod.TabIndex = 0;
      this.lblMethod.Text = "Methode:";
      // 
      // cmbMethod
      // 
      this.cmbMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbMethod.Location = new System.Drawing.Point(90, 9);
      this.cmbMethod.Name = "cmbMethod";
      this.cmbMethod.Size = new System.Drawing.Size(260, 23);
      this.cmbMethod.TabIndex = 1;
      // 
      // lblWipeString
      // 
      this.lblWipeString.AutoSize = true;
      this.lblWipeString.Location = new System.Drawing.Point(360, 12);
      this.lblWipeString.Name = "lblWipeString";
      this.lblWipeString.TabIndex = 2;
      this.lblWipeString.Text = "Text:";
      // 
      // txtWipeString
      // 
      this.txtWipeString.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.txtWipeString.Location = new System.Drawing.Point(420, 9);
      this.txtWipeString.Name = "txtWipeString";
      this.txtWipeString.Size = new System.Drawing.Size(205, 23);
      this.txtWipeString.TabIndex = 3;
      // 
      // lblDateTime
      // 
      this.lblDateTime.AutoSize = true;
      this.lblDateTime.Location = new System.Drawing.Point(9, 42);
      this.lblDateTime.Name = "lblDateTime";
      this.lblDateTime.TabIndex = 4;
      this.lblDateTime.Text = "Datum:";
      // 
      // dtpDateTime
      // 
      this.dtpDateTime.CustomFormat = "yyyy-MM-dd HH:mm:ss";
      this.dtpDateTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.dtpDateTime.Location = new System.Drawing.Point(90, 39);
      this.dtpDateTime.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
      this.dtpDateTime.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
      this.dtpDateTime.Name = "dtpDateTime";
      this.dtpDateTime.Size = new System.Drawing.Size(170, 23);
      this.dtpDateTime.TabIndex = 5;
      // 
      // chkDateTimeRandom
      // 
      this.chkDateTimeRandom.AutoSize = true;
      this.chkDateTimeRandom.Location = new System.Drawing.Point(270, 41);
      this.chkDateTimeRandom.Name = "chkDateTimeRandom";
      this.chkDateTimeRandom.TabIndex = 6;
      this.chkDateTimeRandom.Text = "Zufällig";
      this.chkDateTimeRandom.UseVisualStyleBackColor = true;
      // 
      // pbWipe
      // 
      this.pbWipe.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.pbWipe.Location = new System.Drawing.Point(9, 72);
      this.pbWipe.Maximum = 1000;
      this.pbWipe.Name = "pbWipe";
      this.pbWipe.Size = new System.Drawing.Size(365, 24);
      this.pbWipe.TabIndex = 7;
      // 
      // btnWipe
      // 
      this.btnWipe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnWipe.Location = new System.Drawing.Point(383, 68);
      this.btnWipe.Name = "btnWipe";
      this.btnWipe.Size = new System.Drawing.Size(118, 30);
      this.btnWipe.TabIndex = 8;
      this.btnWipe.Text = "Löschen";
      this.btnWipe.UseVisualStyleBackColor = true;
      this.btnWipe.Click += new System.EventHandler(this.btnWipe_Click);
      // 
      // btnAbort
      // 
      this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAbort.Enabled = false;
      this.btnAbort.Image = global::WipeFile.Properties.Resources.Cancel;
      this.btnAbort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnAbort.Location = new System.Drawing.Point(507, 68);
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.Size = new System.Drawing.Size(118, 30);
      this.btnAbort.TabIndex = 9;
      this.btnAbort.Text = "Abbrechen";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // dlgOpenFile
      // 
      this.dlgOpenFile.Multiselect = true;
      // 
      // formMain
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(634, 461);
      this.Controls.Add(this.lvPaths);
      this.Controls.Add(this.pnlBottom);
      this.Controls.Add(this.pnlTop);
      this.Controls.Add(this.mnuMain);
      this.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.MainMenuStrip = this.mnuMain;
      this.Name = "formMain";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "WipeFile";
      this.Load += new System.EventHandler(this.formMain_Load);
      this.Shown += new System.EventHandler(this.formMain_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.formMain_FormClosing);
      this.mnuMain.ResumeLayout(false);
      this.mnuMain.PerformLayout();
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.pnlBottom.ResumeLayout(false);
      this.pnlBottom.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
