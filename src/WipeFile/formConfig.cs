/*
 * First-run setup dialog where the user picks a display language and where user data is kept. On
 * load it switches to English, fills the language list, relabels itself and preselects the radio
 * button matching Settings.Config.UserDataPath. Changing the language reloads the Lng strings and
 * relabels the form at once. OK stores the chosen folder and language in Settings.Config, saves
 * the .cfg file and reruns Settings.Initialize before the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Fnc = Cyreria.CyreriaProject.Fnc;

namespace WipeFile
{
  public class formConfig : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.GroupBox grpUserData;
    private System.Windows.Forms.Button btnUserDataUserDef;
    private System.Windows.Forms.TextBox txtUserDataUserDef;
    private System.Windows.Forms.RadioButton rbUserDataUserDef;
    private System.Windows.Forms.RadioButton rbUserDataAppData;
    private System.Windows.Forms.RadioButton rbUserDataProgram;
    private System.Windows.Forms.Label lblUserDataDesc;
    private System.Windows.Forms.FolderBrowserDialog dlgFolder;
    private System.Windows.Forms.ComboBox cmbLanguage;
    private System.Windows.Forms.Label lblLanguage;


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// The texts set here are only initial values; UpdateLanguage replaces them from Lng on load.
    /// btnOk and btnCancel close the dialog with OK and Cancel through their DialogResult.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(formConfig));
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      this.grpUserData = new System.Windows.Forms.GroupBox();
      this.lblUserDataDesc = new System.Windows.Forms.Label();
      this.btnUserDataUserDef = new System.Windows.Forms.Button();
      this.txtUserDataUserDef = new System.Windows.Forms.TextBox();
      this.rbUserDataUserDef = new System.Windows.Forms.RadioButton();
      this.rbUserDataAppData = new System.Windows.Forms.RadioButton();
      this.rbUserDataProgram = new System.Windows.Forms.RadioButton();
      this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.cmbLanguage = new System.Windows.Forms.ComboBox();
      this.lblLanguage = new System.Windows.Forms.Label();
      this.grpUserData.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnHelp
      // 
      this.btnHelp.Image = global::WipeFile.Properties.Resources.Help;
      this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnHelp.Location = new System.Drawing.Point(9, 213);
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Size = new System.Drawing.Size(150, 30);
      this.btnHelp.TabIndex = 7;
      this.btnHelp.Text = "Hilfe";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Image = global::WipeFile.Properties.Resources.Cancel;
      this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnCancel.Location = new System.Drawing.Point(390, 213);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(150, 30);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "Abbrechen";
      this.btnCancel.UseVisualStyleBackColor = true;
      // 
      // btnOk
      // 
      this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOk.Image = global::WipeFile.Properties.Resources.Accept;
      this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnOk.Location = new System.Drawing.Point(231, 213);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(150, 30);
      this.btnOk.TabIndex = 5;
      this.btnOk.Text = "Ok";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // grpUserData
      // 
      this.grpUserData.Controls.Add(this.lblUserDataDesc);
      this.grpUserData.Controls.Add(this.btnUserDataUserDef);
      this.grpUserData.Controls.Add(this.txtUserDataUserDef);
      this.grpUserData.Controls.Add(this.rbUserDataUserDef);
      this.grpUserData.Controls.Add(this.rbUserDataAppData);
      this.grpUserData.Controls.Add(this.rbUserDataProgram);
      this.grpUserData.Location = new System.Drawing.Point(9, 39);
      this.grpUserData.Name = "grpUserData";
      this.grpUserData.Size = new System.Drawing.Size(531, 159);
      this.grpUserData.TabIndex = 24;
      this.grpUserData.TabStop = false;
      this.grpUserData.Text = "Benutzerdaten";
      // 
      // lblUserDataDesc
      // 
      this.lblUserDataDesc.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
      this.lblUserDataDesc.Location = new System.Drawing.Point(9, 18);
      this.lblUserDataDesc.Name = "lblUserDataDesc";
      this.lblUserDataDesc.Size = new System.Drawing.Size(510, 30);
      this.lblUserDataDesc.TabIndex = 33;
      this.lblUserDataDesc.Text = "Die Benutzerdaten umfassen sämtliche Programmeinstellungen.";
      // 
      // btnUserDataUserDef
      // 
      this.btnUserDataUserDef.Image = global::WipeFile.Properties.Resources.FolderSel;
      this.btnUserDataUserDef.Location = new System.Drawing.Point(495, 125);
      this.btnUserDataUserDef.Name = "btnUserDataUserDef";
      this.btnUserDataUserDef.Size = new System.Drawing.Size(27, 23);
      this.btnUserDataUserDef.TabIndex = 4;
      this.btnUserDataUserDef.UseVisualStyleBackColor = true;
      this.btnUserDataUserDef.Click += new System.EventHandler(this.btnUserDataUserDef_Click);
      // 
      // txtUserDataUserDef
      // 
      this.txtUserDataUserDef.Location = new System.Drawing.Point(27, 126);
      this.txtUserDataUserDef.Name = "txtUserDataUserDef";
      this.txtUserDataUserDef.Size = new System.Drawing.Size(468, 23);
      this.txtUserDataUserDef.TabIndex = 3;
      // 
      // rbUserDataUserDef
      // 
      this.rbUserDataUserDef.AutoSize = true;
      this.rbUserDataUserDef.Location = new System.Drawing.Point(9, 105);
      this.rbUserDataUserDef.Name = "rbUserDataUserDef";
      this.rbUserDataUserDef.Size = new System.Drawing.Size(191, 19);
      this.rbUserDataUserDef.TabIndex = 2;
      this.rbUserDataUserDef.Text = "Benutzerdefiniertes Verzeichnis:";
      this.rbUserDataUserDef.UseVisualStyleBackColor = true;
      this.rbUserDataUserDef.CheckedChanged += new System.EventHandler(this.rbUserDataUserDef_CheckedChanged);
      // 
      // rbUserDataAppData
      // 
      this.rbUserDataAppData.AutoSize = true;
      this.rbUserDataAppData.Checked = true;
      this.rbUserDataAppData.Location = new System.Drawing.Point(9, 57);
      this.rbUserDataAppData.Name = "rbUserDataAppData";
      this.rbUserDataAppData.Size = new System.Drawing.Size(378, 19);
      this.rbUserDataAppData.TabIndex = 0;
      this.rbUserDataAppData.TabStop = true;
      this.rbUserDataAppData.Text = "Ordner für Anwendungsdaten des aktuellen Benutzers (empfohlen)";
      this.rbUserDataAppData.UseVisualStyleBackColor = true;
      // 
      // rbUserDataProgram
      // 
      this.rbUserDataProgram.AutoSize = true;
      this.rbUserDataProgram.Location = new System.Drawing.Point(9, 81);
      this.rbUserDataProgram.Name = "rbUserDataProgram";
      this.rbUserDataProgram.Size = new System.Drawing.Size(421, 19);
      this.rbUserDataProgram.TabIndex = 1;
      this.rbUserDataProgram.Text = "Programmordner von WipeFile (für externe Datenträger wie z.B. USB-Sticks)";
      this.rbUserDataProgram.UseVisualStyleBackColor = true;
      // 
      // cmbLanguage
      // 
      this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbLanguage.FormattingEnabled = true;
      this.cmbLanguage.Location = new System.Drawing.Point(168, 9);
      this.cmbLanguage.Name = "cmbLanguage";
      this.cmbLanguage.Size = new System.Drawing.Size(234, 23);
      this.cmbLanguage.TabIndex = 25;
      this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
      // 
      // lblLanguage
      // 
      this.lblLanguage.AutoSize = true;
      this.lblLanguage.Location = new System.Drawing.Point(9, 12);
      this.lblLanguage.Name = "lblLanguage";
      this.lblLanguage.Size = new System.Drawing.Size(115, 15);
      this.lblLanguage.TabIndex = 26;
      this.lblLanguage.Text = "Sprache / Language:";
      // 
      // formConfig
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(550, 253);
      this.Controls.Add(this.lblLanguage);
      this.Controls.Add(this.cmbLanguage);
      this.Controls.Add(this.grpUserData);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOk);
      this.Font = new System.Drawing.Font("Segoe UI", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "formConfig";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "WipeFile einrichten";
      this.Load += new System.EventHandler(this.formConfig_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.formConfig_KeyDown);
      this.grpUserData.ResumeLayout(false);
      this.grpUserData.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private void UpdateLanguage()
    {
      int iFontSize;
      try
      {
        // A missing or non-integer size, such as "9.5", makes Convert throw and leaves 9.
        iFontSize = Convert.ToInt32(Lng.Str("General.Font.Size", "9"));
      }
      catch
      {
        iFontSize = 9;
      }

      this.Font = new System.Drawing.Font(Lng.Str("General.Font.Name", "Segoe UI"), iFontSize);
      this.Text = Lng.Str("Config.Form.Title", "{0} einrichten", "WipeFile"); //#DontTranslate{0} is app name

      string sLanguage = Lng.Str("Main.mnuLanguage", "Sprache");
      // Keeps the English word visible so the selector can be found in any language: "Sprache"
      // becomes "Sprache / Language:", while English text shows just "Language:".
      if (sLanguage != "Language") sLanguage += " / Language";
      lblLanguage.Text = sLanguage + ":";

      grpUserData.Text = Lng.Str("Config.grpUserData", "Benutzerdaten");
      lblUserDataDesc.Text = Lng.Str("Config.lblUserDataDesc", "Die Benutzerdaten umfassen sämtliche Programmeinstellungen.");
      rbUserDataAppData.Text = Lng.Str("Config.rbUserDataAppData", "Ordner für Anwendungsdaten des aktuellen Benutzers (empfohlen)");
      rbUserDataProgram.Text = Lng.Str("Config.rbUserDataProgram", "Programmordner von {0} (portabel)", "WipeFile"); //#DontTranslate{0} is app name
      rbUserDataUserDef.Text = Lng.Str("Config.rbUserDataUserDef", "Benutzerdefiniertes Verzeichnis:");

      btnHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
      btnOk.Text = Lng.Str("General.Button.Ok", "Ok");
      btnCancel.Text = Lng.Str("General.Button.Cancel", "Abbrechen");
    }

    #region Constructor / Event Handling

    public formConfig()
    {
      InitializeComponent();
    }


    private void formConfig_Load(object sender, EventArgs e)
    {
      // English.lng becomes the starting language if present. Setting SelectedIndex inside
      // UpdateLanguageListComboBox raises cmbLanguage_SelectedIndexChanged, which loads the
      // selected entry again. Without English.lng, index 0, the built-in default, is selected
      // instead.
      Lng.LoadLanguage("English");
      Lng.UpdateLanguageListComboBox(cmbLanguage);
      this.UpdateLanguage();

      // Korrekte Checkbox für Benutzerdaten aktivieren
      if (Settings.Config.UserDataPath == Settings.Config.AppPath)
      {
        rbUserDataProgram.Checked = true;
      }
      else if (Settings.Config.UserDataPath == Environment.ExpandEnvironmentVariables(@"%APPDATA%\WipeFile\"))
      {
        rbUserDataAppData.Checked = true;
      }
      else
      {
        rbUserDataUserDef.Checked = true;
        txtUserDataUserDef.Text = Settings.Config.UserDataPath;
      }
      // Called directly so the custom-path box and its button start enabled only when that option
      // is selected.
      rbUserDataUserDef_CheckedChanged(sender, e);

      // Sized after the font change so the right margin matches the left one: a client width of
      // 531 and a Left of 9 give 513.
      lblUserDataDesc.Width = grpUserData.ClientSize.Width - lblUserDataDesc.Left * 2;
    }


    /// <summary>
    /// KeyPreview is set, so these keys reach the form whichever control has focus. Escape closes
    /// the dialog as cancelled, which Initialize returns as Cancel.
    /// </summary>
    private void formConfig_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        Close();
        e.Handled = true;
      }

      if (e.KeyCode == Keys.F1)
      {
        btnHelp.PerformClick();
        e.Handled = true;
      }
    }
    #endregion

    #region Controls Event Handling
    private void rbUserDataUserDef_CheckedChanged(object sender, EventArgs e)
    {
      txtUserDataUserDef.Enabled = (rbUserDataUserDef.Checked == true);
      btnUserDataUserDef.Enabled = (rbUserDataUserDef.Checked == true);
    }


    /// <summary>
    /// Runs before the dialog closes with OK. An empty custom path falls back to the per-user
    /// default. Settings.Initialize is rerun after SaveConfig so Config picks up the saved,
    /// expanded path; its result is not checked.
    /// </summary>
    private void btnOk_Click(object sender, EventArgs e)
    {
      if (rbUserDataUserDef.Checked) //-V3146
      {
        Settings.Config.UserDataPath = txtUserDataUserDef.Text.Trim();
        if (Settings.Config.UserDataPath == "") Settings.Config.UserDataPath = @"%APPDATA%\WipeFile\";
      }
      else if (rbUserDataProgram.Checked) //-V3146
      {
        Settings.Config.UserDataPath = Settings.Config.AppPath;
      }
      else
      {
        Settings.Config.UserDataPath = @"%APPDATA%\WipeFile\";
      }
      Settings.Config.UserDataPath = Fnc.UseAppEnvVars(Settings.Config.UserDataPath);
      try
      {
        Directory.CreateDirectory(Fnc.ExpandEnvVars(Settings.Config.UserDataPath));
      }
      catch { }

      Settings.Config.Language = Lng.CurrentLanguage;
      Settings.SaveConfig();
      Settings.Initialize();

      return;
    }


    private void btnUserDataUserDef_Click(object sender, EventArgs e)
    {
      dlgFolder.Description = Lng.Str("Config.Dlg.Folder.UserDef", "Bitte wählen Sie den Ordner aus, in dem die Benutzerdaten gespeichert werden sollen.");
      // Cancel keeps the previous text; a chosen folder is passed through Fnc.AddPathSlash.
      if (dlgFolder.ShowDialog(this) == DialogResult.Cancel) return; //-V3146
      txtUserDataUserDef.Text = Fnc.AddPathSlash(dlgFolder.SelectedPath);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      try
      {
        Process myProcess = new Process();
        // hh.exe opens the help file at the setup topic. The message box appears only if the
        // process fails to start.
        myProcess.StartInfo.FileName = "hh.exe";
        myProcess.StartInfo.Arguments = "\"" + Settings.Config.AppPath + "WipeFile.chm::/install.html#config\""; //#DontTranslateHelpFileName
        myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
        myProcess.StartInfo.UseShellExecute = true;
        myProcess.Start();
      }
      catch
      {
        MessageBox.Show(Lng.Str("General.Msg.Text.NoHelp", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", "WipeFile.chm"), //#DontTranslate{0} filename
            Lng.Str("General.Msg.Title.NoHelp", "Hilfe"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
    }


    private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Loads with the English fallback underneath. Picking the built-in default clears the table,
      // so the default texts in the code return.
      Lng.LoadLanguage(cmbLanguage.Text);
      Settings.General.Language = Lng.CurrentLanguage;
      this.UpdateLanguage();
    }
    #endregion
  }
}
