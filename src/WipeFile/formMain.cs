using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace WipeFile
{
  /// <summary>
  /// The list of what to wipe. A file entry has an empty mask; a folder entry keeps in its Tag
  /// whether its subfolders count.
  /// </summary>
  public partial class formMain : Form
  {
    private ListViewComparer _lvComparer = new ListViewComparer();

    public formMain()
    {
      InitializeComponent();
    }

    private void UpdateLanguage()
    {
      mnuOptions.Text = Lng.Str("Main.mnuOptions", "Optionen");
      mnuOptionsTopMost.Text = Lng.Str("Main.mnuOptionsTopMost", "Immer im Vordergrund");
      mnuOptionsShowGridLines.Text = Lng.Str("Main.mnuOptionsShowGridLines", "Gitternetzlinien anzeigen");
      mnuOptionsColumnsAutoSize.Text = Lng.Str("Main.mnuOptionsColumnsAutoSize", "Spaltenbreite automatisch anpassen");
      mnuOptionsRemoveWipedPaths.Text = Lng.Str("Main.mnuOptionsRemoveWipedPaths", "Gelöschte Einträge aus der Liste entfernen");
      mnuOptionsAskBeforeWipe.Text = Lng.Str("Main.mnuOptionsAskBeforeWipe", "Vor dem Löschen nachfragen");
      mnuOptionsShowMessageAfterWipe.Text = Lng.Str("Main.mnuOptionsShowMessageAfterWipe", "Meldung nach dem Löschen anzeigen");
      mnuOptionsSound.Text = Lng.Str("Main.mnuOptionsSound", "Signalton nach dem Löschen");
      mnuOptionsSound.DropDownItems[0].Text = Lng.Str("Main.mnuOptionsSound.None", "Kein Signalton");
      mnuOptionsSound.DropDownItems[1].Text = Lng.Str("Main.mnuOptionsSound.Beep", "Signalton");
      mnuOptionsSound.DropDownItems[2].Text = Lng.Str("Main.mnuOptionsSound.Asterisk", "Hinweis");
      mnuOptionsSound.DropDownItems[3].Text = Lng.Str("Main.mnuOptionsSound.Exclamation", "Warnung");
      mnuOptionsLogging.Text = Lng.Str("Main.mnuOptionsLogging", "Protokoll");
      mnuOptionsLogging.DropDownItems[0].Text = Lng.Str("Main.mnuOptionsLogging.None", "Kein Protokoll");
      mnuOptionsLogging.DropDownItems[1].Text = Lng.Str("Main.mnuOptionsLogging.Errors", "Nur Fehler");
      mnuOptionsLogging.DropDownItems[2].Text = Lng.Str("Main.mnuOptionsLogging.All", "Alles");
      mnuOptionsLogFolder.Text = Lng.Str("Main.mnuOptionsLogFolder", "Protokollordner...");
      mnuLanguage.Text = Lng.Str("Main.mnuLanguage", "Sprache");
      Lng.UpdateLanguageListMenu(mnuLanguage, mnuLanguageItem_Click);
      mnuHelp.Text = Lng.Str("Main.mnuHelp", "Hilfe");
      mnuHelpHelp.Text = Lng.Str("General.Button.Help", "Hilfe");
      mnuHelpAbout.Text = Lng.Str("Main.mnuHelpAbout", "Info über {0}", "WipeFile"); //#DontTranslate{0} is app name

      btnAddFiles.Text = Lng.Str("Main.btnAddFiles", "Dateien...");
      btnAddFolder.Text = Lng.Str("Main.btnAddFolder", "Ordner...");
      lblMask.Text = Lng.Str("Main.lblMask", "Maske:");
      txtMask.Left = lblMask.Right + 3;
      chkRecursive.Text = Lng.Str("Main.chkRecursive", "Unterordner");
      chkRecursive.Left = txtMask.Right + 8;
      btnRemove.Text = Lng.Str("Main.btnRemove", "Entfernen");
      btnClear.Text = Lng.Str("Main.btnClear", "Leeren");

      colPath.Text = Lng.Str("Main.colPath", "Pfad");
      colMask.Text = Lng.Str("Main.colMask", "Maske");
      colRecursive.Text = Lng.Str("Main.colRecursive", "Unterordner");
      foreach (ListViewItem lvi in lvPaths.Items)
      {
        if (lvi.Tag != null) lvi.SubItems[2].Text = RecursiveText((bool)lvi.Tag);
      }
      SortList();
    }

    private string RecursiveText(bool bRecursive)
    {
      return bRecursive ? Lng.Str("Main.Recursive.Yes", "Ja") : Lng.Str("Main.Recursive.No", "Nein");
    }

    /// <summary>
    /// An empty mask adds a file, any other mask a folder.
    /// </summary>
    internal void AddPath(string sPath, string sMask, bool bRecursive)
    {
      ListViewItem lvi = new ListViewItem(new string[] { sPath, sMask, (sMask == "") ? "" : RecursiveText(bRecursive) });
      if (sMask != "") lvi.Tag = bRecursive;
      lvPaths.Items.Add(lvi);
      SortList();
    }

    /// <summary>
    /// Sorts by Settings.General.LastSortColumn and LastSortOrder, then applies the list options.
    /// </summary>
    private void SortList()
    {
      _lvComparer.Fields = new ListViewComparer.SortFields[] { (ListViewComparer.SortFields)Settings.General.LastSortColumn };
      _lvComparer.Order = Settings.General.LastSortOrder;
      lvPaths.ListViewItemSorter = _lvComparer;
      lvPaths.Sort();

      lvPaths.GridLines = Settings.General.ShowGridLines;
      if (Settings.General.ColumnsAutoSize)
      {
        // -2 sizes a column to the wider of its header and its content.
        foreach (ColumnHeader ch in lvPaths.Columns) ch.Width = -2;
      }
    }

    private void UpdateOptionsMenu()
    {
      mnuOptionsTopMost.Checked = Settings.Window.TopMost;
      mnuOptionsShowGridLines.Checked = Settings.General.ShowGridLines;
      mnuOptionsColumnsAutoSize.Checked = Settings.General.ColumnsAutoSize;
      mnuOptionsRemoveWipedPaths.Checked = Settings.General.RemoveWipedPaths;
      mnuOptionsAskBeforeWipe.Checked = Settings.General.AskBeforeWipe;
      mnuOptionsShowMessageAfterWipe.Checked = Settings.General.ShowMessageAfterWipe;
      for (int i = 0; i < 4; i++)
      {
        ((ToolStripMenuItem)mnuOptionsSound.DropDownItems[i]).Checked = (i == Settings.General.WipeFinishSound);
      }
      for (int i = 0; i < 3; i++)
      {
        ((ToolStripMenuItem)mnuOptionsLogging.DropDownItems[i]).Checked = (i == (int)Settings.Logging.Type);
      }
      this.TopMost = Settings.Window.TopMost;
    }

    #region Form Event Handling

    private void formMain_Load(object sender, EventArgs e)
    {
      this.Bounds = new Rectangle(Settings.Window.Left, Settings.Window.Top, Settings.Window.Width, Settings.Window.Height);
      if (Settings.Window.State == (int)FormWindowState.Maximized) this.WindowState = FormWindowState.Maximized;

      UpdateOptionsMenu();
      UpdateLanguage();
    }

    /// <summary>
    /// A minimized window is stored as a normal one, with the bounds it had before.
    /// </summary>
    private void formMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      Rectangle rcBounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
      Settings.Window.State = (this.WindowState == FormWindowState.Maximized) ? (int)FormWindowState.Maximized : (int)FormWindowState.Normal;
      Settings.Window.Left = rcBounds.Left;
      Settings.Window.Top = rcBounds.Top;
      Settings.Window.Width = rcBounds.Width;
      Settings.Window.Height = rcBounds.Height;

      Settings.Save();
    }
    #endregion

    #region Controls Event Handling

    private void btnAddFiles_Click(object sender, EventArgs e)
    {
      dlgOpenFile.Title = Lng.Str("Main.Dlg.AddFiles", "Dateien zum Löschen auswählen");
      if (dlgOpenFile.ShowDialog(this) != DialogResult.OK) return;
      foreach (string sFile in dlgOpenFile.FileNames) AddPath(sFile, "", false);
    }

    private void btnAddFolder_Click(object sender, EventArgs e)
    {
      dlgFolder.Description = Lng.Str("Main.Dlg.Folder.Add", "Bitte wählen Sie den Ordner aus, dessen Dateien gelöscht werden sollen.");
      if (dlgFolder.ShowDialog(this) != DialogResult.OK) return;
      string sMask = txtMask.Text.Trim();
      AddPath(dlgFolder.SelectedPath, (sMask == "") ? "*.*" : sMask, chkRecursive.Checked);
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem lvi in lvPaths.SelectedItems) lvPaths.Items.Remove(lvi);
    }

    private void btnClear_Click(object sender, EventArgs e)
    {
      lvPaths.Items.Clear();
    }

    /// <summary>
    /// A click on the sorted column reverses the order; another column sorts ascending.
    /// </summary>
    private void lvPaths_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      if (e.Column == Settings.General.LastSortColumn)
      {
        Settings.General.LastSortOrder = (Settings.General.LastSortOrder == SortOrder.Descending) ? SortOrder.Ascending : SortOrder.Descending;
      }
      else
      {
        Settings.General.LastSortColumn = e.Column;
        Settings.General.LastSortOrder = SortOrder.Ascending;
      }
      SortList();
    }

    /// <summary>
    /// CheckOnClick has already switched the item, so the menu's state is taken over as it is.
    /// </summary>
    private void mnuOptionsCheck_Click(object sender, EventArgs e)
    {
      Settings.Window.TopMost = mnuOptionsTopMost.Checked;
      Settings.General.ShowGridLines = mnuOptionsShowGridLines.Checked;
      Settings.General.ColumnsAutoSize = mnuOptionsColumnsAutoSize.Checked;
      Settings.General.RemoveWipedPaths = mnuOptionsRemoveWipedPaths.Checked;
      Settings.General.AskBeforeWipe = mnuOptionsAskBeforeWipe.Checked;
      Settings.General.ShowMessageAfterWipe = mnuOptionsShowMessageAfterWipe.Checked;
      this.TopMost = Settings.Window.TopMost;
      SortList();
    }

    private void mnuOptionsSoundItem_Click(object sender, EventArgs e)
    {
      Settings.General.WipeFinishSound = mnuOptionsSound.DropDownItems.IndexOf((ToolStripItem)sender);
      UpdateOptionsMenu();
    }

    private void mnuOptionsLoggingItem_Click(object sender, EventArgs e)
    {
      Settings.Logging.Type = (Settings.ELogType)mnuOptionsLogging.DropDownItems.IndexOf((ToolStripItem)sender);
      UpdateOptionsMenu();
    }

    private void mnuOptionsLogFolder_Click(object sender, EventArgs e)
    {
      dlgFolder.Description = Lng.Str("Main.Dlg.Folder.Log", "Bitte wählen Sie den Ordner aus, in dem das Protokoll gespeichert werden soll.");
      dlgFolder.SelectedPath = Settings.Logging.Folder;
      if (dlgFolder.ShowDialog(this) != DialogResult.OK) return;
      Settings.Logging.Folder = Cyreria.CyreriaProject.Fnc.AddPathSlash(dlgFolder.SelectedPath);
    }

    private void mnuLanguageItem_Click(object sender, EventArgs e)
    {
      Lng.LoadLanguage(((ToolStripItem)sender).Text);
      Settings.General.Language = Lng.CurrentLanguage;
      UpdateLanguage();
    }

    private void mnuHelpHelp_Click(object sender, EventArgs e)
    {
      try
      {
        Process myProcess = new Process();
        myProcess.StartInfo.FileName = "hh.exe";
        myProcess.StartInfo.Arguments = "\"" + Settings.Config.AppPath + "WipeFile.chm\""; //#DontTranslateHelpFileName
        myProcess.StartInfo.UseShellExecute = true;
        myProcess.Start();
      }
      catch
      {
        MessageBox.Show(Lng.Str("General.Msg.Text.NoHelp", "Die Hilfedatei \"{0}\" konnte nicht geöffnet werden.", "WipeFile.chm"), //#DontTranslate{0} filename
            Lng.Str("General.Msg.Title.NoHelp", "Hilfe"), MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
      }
    }

    private void mnuHelpAbout_Click(object sender, EventArgs e)
    {
      using (formAbout objFormAbout = new formAbout())
      {
        objFormAbout.ShowDialog(this);
      }
    }
    #endregion
  }
}
