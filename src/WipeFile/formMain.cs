/*
 * Keeps a list of files and folders to wipe, filled from dialogs or from command-line arguments,
 * and wipes its entries on a background thread using a FileWipe set up from the method, text and
 * date controls. StartWipe copies each entry's item, path, mask and Tag into a plain list and
 * starts WipeEntries, which sends each entry to WipeOneFile or WipeFolder; both report every
 * result through Log. WipeFinished then runs on the UI thread through BeginInvoke. A non-null
 * _FileWipe marks a running wipe: StartWipe refuses a second one, the abort button uses it, and
 * WipeFinished clears it. Options, sort state and window placement are read from and written back
 * to Settings.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace WipeFile
{
  /// <summary>
  /// The list of what to wipe. A file entry has an empty mask; a folder entry keeps in its Tag
  /// whether its subfolders count.
  /// </summary>
  public partial class formMain : Form
  {
    /// <summary>
    /// Reused by every SortList call, which resets its fields and order from Settings each time.
    /// </summary>
    private ListViewComparer _lvComparer = new ListViewComparer();

    /// <summary>
    /// German names of FileWipe.EWipeMethod, in its order.
    /// </summary>
    private static readonly string[] _asMethodNames = {
      "WipeFile einfach (1 Durchgang)", "WipeFile mittel (2 Durchgänge)", "WipeFile sicher (4 Durchgänge)",
      "Nullen (1 Durchgang)", "Zufallsdaten (1 Durchgang)", "Zufallsdaten, Nullen (2 Durchgänge)",
      "Nullen, Zufallsdaten (2 Durchgänge)", "Microsoft Cipher (3 Durchgänge)", "NAVSO P-5239-26 MFM (3 Durchgänge)",
      "NAVSO P-5239-26 RLL (3 Durchgänge)", "DoD 5220.22-M / US Air Force (3 Durchgänge)", "Bit-Umkehr (4 Durchgänge)",
      "NATO (7 Durchgänge)", "Peter Gutmann (35 Durchgänge)" };

    /// <summary>
    /// Indexed by Settings.General.WipeFinishSound, in the order of mnuOptionsSound's four items;
    /// index 0 is null, so WipeFinished plays nothing for it.
    /// </summary>
    private static readonly SystemSound[] _aFinishSounds = { null, SystemSounds.Beep, SystemSounds.Asterisk, SystemSounds.Exclamation };

    // The running wipe: FileWipe resets its abort flag for each file, so _bAbort stops the loop
    // over the files as well.
    private FileWipe _FileWipe = null;
    /// <summary>
    /// Volatile because btnAbort_Click writes it on the UI thread while WipeEntries, WipeFolder and
    /// WipeOneFile read it on the wipe thread.
    /// </summary>
    private volatile bool _bAbort = false;
    /// <summary>
    /// Only files are counted: WipeOneFile adds to one of these on the wipe thread, StartWipe
    /// resets them, and WipeFinished reads them for its message. Folder removals count in neither.
    /// </summary>
    private int _iFilesWiped = 0;
    private int _iFilesFailed = 0;

    public formMain()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Sets each visible text through Lng.Str, which takes a key and the German default text.
    /// </summary>
    private void UpdateLanguage()
    {
      mnuFile.Text = Lng.Str("Main.mnuFile", "Datei");
      mnuFileWipe.Text = Lng.Str("Main.btnWipe", "Löschen");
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
      // The label's width changes with the language, so the mask box is moved to 3 pixels right of
      // it, and the checkbox to 8 pixels right of the box.
      txtMask.Left = lblMask.Right + 3;
      chkRecursive.Text = Lng.Str("Main.chkRecursive", "Unterordner");
      chkRecursive.Left = txtMask.Right + 8;
      btnRemove.Text = Lng.Str("Main.btnRemove", "Entfernen");
      btnClear.Text = Lng.Str("Main.btnClear", "Leeren");

      lblMethod.Text = Lng.Str("Main.lblMethod", "Methode:");
      lblWipeString.Text = Lng.Str("Main.lblWipeString", "Text:");
      lblDateTime.Text = Lng.Str("Main.lblDateTime", "Datum:");
      chkDateTimeRandom.Text = Lng.Str("Main.chkDateTimeRandom", "Zufällig");
      btnWipe.Text = Lng.Str("Main.btnWipe", "Löschen");
      btnAbort.Text = Lng.Str("General.Button.Cancel", "Abbrechen");
      // Clearing Items drops the selection, so the index is kept and set again. Each item's key is
      // built from the enum member's name, with the default taken from _asMethodNames at the same
      // position, so that array needs one entry per member.
      int iMethod = cmbMethod.SelectedIndex;
      string[] asMethods = Enum.GetNames(typeof(FileWipe.EWipeMethod));
      cmbMethod.Items.Clear();
      for (int i = 0; i < asMethods.Length; i++) cmbMethod.Items.Add(Lng.Str("Main.Method." + asMethods[i], _asMethodNames[i]));
      cmbMethod.SelectedIndex = iMethod;

      colPath.Text = Lng.Str("Main.colPath", "Pfad");
      colMask.Text = Lng.Str("Main.colMask", "Maske");
      colRecursive.Text = Lng.Str("Main.colRecursive", "Unterordner");
      foreach (ListViewItem lvi in lvPaths.Items)
      {
        // Only folder entries carry a Tag, so file entries keep an empty third column.
        if (lvi.Tag != null) lvi.SubItems[2].Text = RecursiveText((bool)lvi.Tag);
      }
      // The Ja/Nein texts may change order in another language, so the list is sorted again.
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
      // For a file entry, both the mask and the recursive column stay empty.
      ListViewItem lvi = new ListViewItem(new string[] { sPath, sMask, (sMask == "") ? "" : RecursiveText(bRecursive) });
      // WipeEntries later treats a null Tag as a file entry and a bool Tag as a folder's recursive
      // flag.
      if (sMask != "") lvi.Tag = bRecursive;
      lvPaths.Items.Add(lvi);
      SortList();
    }

    /// <summary>
    /// Sorts by Settings.General.LastSortColumn and LastSortOrder, then applies the list options.
    /// </summary>
    private void SortList()
    {
      // The stored column index is cast straight to a SortFields value, so column order and that
      // cast go together.
      _lvComparer.Fields = new ListViewComparer.SortFields[] { (ListViewComparer.SortFields)Settings.General.LastSortColumn };
      _lvComparer.Order = Settings.General.LastSortOrder;
      lvPaths.ListViewItemSorter = _lvComparer;
      lvPaths.Sort();

      // Grid lines and auto-size are applied here, so mnuOptionsCheck_Click can apply them by
      // calling SortList.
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
      // Checks exactly the sound item whose index equals the stored value, which also indexes
      // _aFinishSounds.
      for (int i = 0; i < 4; i++)
      {
        ((ToolStripMenuItem)mnuOptionsSound.DropDownItems[i]).Checked = (i == Settings.General.WipeFinishSound);
      }
      // The log type's int value is compared with the item position, the same mapping
      // mnuOptionsLoggingItem_Click uses when it casts the index back.
      for (int i = 0; i < 3; i++)
      {
        ((ToolStripMenuItem)mnuOptionsLogging.DropDownItems[i]).Checked = (i == (int)Settings.Logging.Type);
      }
      this.TopMost = Settings.Window.TopMost;
    }

    /// <summary>
    /// StartWipe reads the wipe settings back from Settings after this call, and FormClosing calls
    /// it before saving.
    /// </summary>
    private void StoreWipeOptions()
    {
      Settings.Wipe.LastMethod = cmbMethod.SelectedIndex;
      Settings.Wipe.String = txtWipeString.Text;
      Settings.Wipe.DateTime = dtpDateTime.Value;
      Settings.Wipe.DateTimeRandom = chkDateTimeRandom.Checked;
    }

    /// <summary>
    /// Asks first when General.AskBeforeWipe is set and the command line did not say /silent,
    /// then wipes the list's entries on a thread of their own.
    /// </summary>
    internal void StartWipe()
    {
      // Does nothing for an empty list or while a wipe is still running.
      if ((lvPaths.Items.Count == 0) || (_FileWipe != null)) return;
      if (Settings.General.AskBeforeWipe && !Settings.Command.Silent)
      {
        // The default button is No, so pressing Enter does not start the wipe.
        if (MessageBox.Show(Lng.Str("Main.Msg.Text.AskBeforeWipe", "Sollen die {0} Einträge der Liste unwiderruflich gelöscht werden?", lvPaths.Items.Count.ToString()),
            Lng.Str("Main.Msg.Title.AskBeforeWipe", "Löschen"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;
      }

      StoreWipeOptions();
      _FileWipe = new FileWipe();
      // LastMethod is a position in Enum.GetValues, matching the combo box order, not the enum
      // value itself.
      _FileWipe.WipeMethod = (FileWipe.EWipeMethod)Enum.GetValues(typeof(FileWipe.EWipeMethod)).GetValue(Settings.Wipe.LastMethod);
      _FileWipe.WipeString = Settings.Wipe.String;
      // DateTime(1) asks FileWipe for a random date.
      _FileWipe.FileMACTime = Settings.Wipe.DateTimeRandom ? new DateTime(1) : Settings.Wipe.DateTime;
      // Each run gets a fresh FileWipe, so the handler is attached only once per instance.
      _FileWipe.OnWipeProgress += FileWipe_OnWipeProgress;
      // Reset before the thread starts, so an abort from an earlier run does not stop this one.
      _bAbort = false;
      _iFilesWiped = 0;
      _iFilesFailed = 0;

      // Item, path, mask and Tag are read here, since the wipe thread must not touch the list.
      List<object[]> lEntries = new List<object[]>();
      // Layout: [0] the item, [1] the path, [2] the mask, [3] the Tag (null for a file, bool for a
      // folder).
      foreach (ListViewItem lvi in lvPaths.Items) lEntries.Add(new object[] { lvi, lvi.Text, lvi.SubItems[1].Text, lvi.Tag });
      // The controls are disabled before the thread starts; WipeFinished enables them again.
      SetWipeRunning(true);
      Thread thWipe = new Thread(WipeEntries);
      // A background thread does not keep the process alive if the form closes during a wipe.
      thWipe.IsBackground = true;
      thWipe.Start(lEntries);
    }

    /// <summary>
    /// The abort button is enabled only while a wipe runs. The progress bar is reset both when a
    /// wipe starts and when it ends.
    /// </summary>
    private void SetWipeRunning(bool bRunning)
    {
      pnlTop.Enabled = !bRunning;
      mnuFile.Enabled = !bRunning;
      mnuOptions.Enabled = !bRunning;
      mnuLanguage.Enabled = !bRunning;
      cmbMethod.Enabled = !bRunning;
      txtWipeString.Enabled = !bRunning;
      dtpDateTime.Enabled = !bRunning;
      chkDateTimeRandom.Enabled = !bRunning;
      btnWipe.Enabled = !bRunning;
      btnAbort.Enabled = bRunning;
      pbWipe.Value = 0;
    }

    /// <summary>
    /// Runs on the wipe thread; the entries that had no error go back to the UI thread.
    /// </summary>
    private void WipeEntries(object oEntries)
    {
      // Holds only item references, which the UI thread removes later.
      List<ListViewItem> lWiped = new List<ListViewItem>();

      foreach (object[] aoEntry in (List<object[]>)oEntries)
      {
        // Checked before each entry; entries skipped after an abort never reach lWiped, so they
        // stay in the list.
        if (_bAbort) break;
        // A folder entry counts as done only if every file, subfolder and the folder's own
        // handling succeeded.
        bool bOk = (aoEntry[3] == null) ? WipeOneFile((string)aoEntry[1]) : WipeFolder((string)aoEntry[1], (string)aoEntry[2], (bool)aoEntry[3]);
        if (bOk) lWiped.Add((ListViewItem)aoEntry[0]);
      }

      // Runs after an abort too, so the controls are always enabled again.
      this.BeginInvoke(new Action<List<ListViewItem>>(WipeFinished), lWiped);
    }

    private bool WipeOneFile(string sFile)
    {
      // During an abort, this stops a folder walk from starting new files and marks the folder as
      // not done, without counting the file as failed.
      if (_bAbort) return false;
      FileWipe.EWipeResult wrRes = _FileWipe.Wipe(sFile);
      // Any result other than Success, Aborted included, counts as not wiped.
      if (wrRes == FileWipe.EWipeResult.Success) _iFilesWiped++; else _iFilesFailed++;
      return Log(wrRes, sFile);
    }

    /// <summary>
    /// Wipes the files the mask matches, in the subfolders first when bRecursive, then removes the
    /// folder if it is empty now; a folder that still holds files stays as it is.
    /// </summary>
    private bool WipeFolder(string sFolder, string sMask, bool bRecursive)
    {
      // Uses &= so one failure does not stop the remaining files and subfolders, but the entry is
      // no longer reported as done.
      bool bOk = true;
      try
      {
        // Log returns false for this result, so a missing folder stays in the list.
        if (!Directory.Exists(sFolder)) return Log(FileWipe.EWipeResult.DirectoryNotFound, sFolder);
        if (bRecursive)
        {
          foreach (string sDir in Directory.GetDirectories(sFolder)) bOk &= WipeFolder(sDir, sMask, true);
        }
        // Example: for mask *.txt, "masked/c.txt" is wiped and "masked/sub/keep.doc" is skipped.
        // The subfolder still holds a file, so it returns true without being removed or logged,
        // and so does "masked" itself. The entry still counts as done.
        foreach (string sFile in Directory.GetFiles(sFolder, sMask)) bOk &= WipeOneFile(sFile);
        // An abort leaves the folder in place and reports it as not done.
        if (_bAbort) return false;
        // A folder that still holds entries is neither removed nor logged.
        if (Directory.GetFileSystemEntries(sFolder).Length > 0) return bOk;
      }
      catch (Exception ex)
      {
        // Errors such as a denied listing land here. Storing the message lets Log write it, and
        // the whole folder counts as failed.
        FileWipe.LastErrorMessage = ex.Message;
        return Log(FileWipe.EWipeResult.Error, sFolder);
      }
      // Removal uses the same WipeAction as the files. The result is true only if removal and
      // every file and subfolder succeeded.
      return Log(_FileWipe.RemoveDirectory(sFolder, _FileWipe.WipeAction), sFolder) && bOk;
    }

    /// <summary>
    /// Appends a line to WipeFile.log in Settings.Logging.Folder as Settings.Logging.Type asks;
    /// returns whether wrRes is Success. LastErrorMessage is cleared, since not every error sets it.
    /// </summary>
    private bool Log(FileWipe.EWipeResult wrRes, string sPath)
    {
      bool bSuccess = (wrRes == FileWipe.EWipeResult.Success);
      // The message is read and cleared before the early return, so it cannot be attached to a
      // later line.
      string sError = FileWipe.LastErrorMessage;
      FileWipe.LastErrorMessage = "";
      // None writes nothing; Errors writes only failures.
      if ((Settings.Logging.Type == Settings.ELogType.None) || (bSuccess && (Settings.Logging.Type == Settings.ELogType.Errors))) return bSuccess;
      try
      {
        // The file name is appended directly, so Folder must end with a separator, which
        // mnuOptionsLogFolder_Click ensures.
        Directory.CreateDirectory(Settings.Logging.Folder);
        // Tab-separated fields: time, result name and path, plus the error message for failures.
        File.AppendAllText(Settings.Logging.Folder + "WipeFile.log", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + wrRes.ToString() + "\t" + sPath
            + (bSuccess ? "" : "\t" + sError) + Environment.NewLine);
      }
      catch { }
      return bSuccess;
    }

    private void WipeFinished(List<ListViewItem> lWiped)
    {
      // Cleared first, since it is the flag StartWipe and a waiting caller check for a running
      // wipe.
      _FileWipe = null;
      SetWipeRunning(false);
      if (Settings.General.RemoveWipedPaths)
      {
        // Only entries that fully succeeded are removed; failed and skipped ones stay for another
        // try.
        foreach (ListViewItem lvi in lWiped) lvPaths.Items.Remove(lvi);
      }
      if (_aFinishSounds[Settings.General.WipeFinishSound] != null) _aFinishSounds[Settings.General.WipeFinishSound].Play();
      if (Settings.General.ShowMessageAfterWipe && !Settings.Command.Silent)
      {
        // Both counts go into one argument, separated by a null character.
        MessageBox.Show(Lng.Str("Main.Msg.Text.WipeFinished", "Gelöschte Dateien: {0}\nNicht gelöschte Dateien: {1}", _iFilesWiped.ToString() + "\0" + _iFilesFailed.ToString()),
            Lng.Str("Main.Msg.Title.WipeFinished", "Löschen beendet"), MessageBoxButtons.OK, _iFilesFailed > 0 ? MessageBoxIcon.Warning : MessageBoxIcon.Information);
      }
      // Set by the /close command-line option, which closes the window once the wipe is done.
      if (Settings.Command.Close) Close();
    }

    /// <summary>
    /// Raised on the wipe thread: the bar shows the passes done and the position in this pass.
    /// </summary>
    private void FileWipe_OnWipeProgress(object sender, FileWipe.WipeProgressEventArgs e)
    {
      // The event comes on the wipe thread, so the file size is read from the sender.
      long iFileSize = ((FileWipe)sender).FileSize;
      // An empty file or a method without passes would divide by zero, so no update is made.
      if ((iFileSize <= 0) || (e.MaxSteps <= 0)) return;
      // Example: 4 passes over a 1000-byte file, in pass 2 at byte 500, gives (1 * 1000 + 500) *
      // 1000 / (4 * 1000) = 375, and the result is capped at 1000.
      int iValue = (int)Math.Min(1000, ((e.CurrentStep - 1) * iFileSize + e.Position) * 1000 / (e.MaxSteps * iFileSize));
      // Posted to the UI thread; Math.Max keeps the value from going negative when CurrentStep is
      // 0.
      this.BeginInvoke(new Action(() => pbWipe.Value = Math.Max(0, iValue)));
    }

    #region Form Event Handling

    private void formMain_Load(object sender, EventArgs e)
    {
      this.Bounds = new Rectangle(Settings.Window.Left, Settings.Window.Top, Settings.Window.Width, Settings.Window.Height);
      if (Settings.Window.State == (int)FormWindowState.Maximized) this.WindowState = FormWindowState.Maximized;

      UpdateOptionsMenu();
      // Must run before the next line, because it is what fills cmbMethod's items.
      UpdateLanguage();

      cmbMethod.SelectedIndex = Settings.Wipe.LastMethod;
      txtWipeString.Text = Settings.Wipe.String;
      dtpDateTime.Value = Settings.Wipe.DateTime;
      chkDateTimeRandom.Checked = Settings.Wipe.DateTimeRandom;

      // Each argument that is not an option is a list entry: a folder with all its files and
      // subfolders, or a file.
      foreach (string sArg in CmdLine.GetNonOptionParameters())
      {
        // Relative arguments are resolved against the current directory.
        string sPath = Path.GetFullPath(sArg);
        // Anything that is not an existing folder becomes a file entry, so a missing path is later
        // logged as FileNotFound.
        if (Directory.Exists(sPath)) AddPath(sPath, "*.*", true); else AddPath(sPath, "", false);
      }
    }

    private void formMain_Shown(object sender, EventArgs e)
    {
      // Shown comes after Load, so the list already holds the command-line paths and the window is
      // visible.
      if (Settings.Command.Wipe) StartWipe();
    }

    /// <summary>
    /// A minimized window is stored as a normal one, with the bounds it had before.
    /// </summary>
    private void formMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // When maximized or minimized, Bounds is not the normal size, so RestoreBounds is stored
      // instead.
      Rectangle rcBounds = (this.WindowState == FormWindowState.Normal) ? this.Bounds : this.RestoreBounds;
      Settings.Window.State = (this.WindowState == FormWindowState.Maximized) ? (int)FormWindowState.Maximized : (int)FormWindowState.Normal;
      Settings.Window.Left = rcBounds.Left;
      Settings.Window.Top = rcBounds.Top;
      Settings.Window.Width = rcBounds.Width;
      Settings.Window.Height = rcBounds.Height;
      StoreWipeOptions();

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
      // An empty mask would make AddPath treat the entry as a file, so it falls back to *.*.
      string sMask = txtMask.Text.Trim();
      AddPath(dlgFolder.SelectedPath, (sMask == "") ? "*.*" : sMask, chkRecursive.Checked);
    }

    private void btnRemove_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem lvi in lvPaths.SelectedItems) lvPaths.Items.Remove(lvi);
    }

    private void btnWipe_Click(object sender, EventArgs e)
    {
      StartWipe();
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      // The flag stops the loop over entries and files; Abort stops the file being written now.
      _bAbort = true;
      if (_FileWipe != null) _FileWipe.Abort();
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
        // Ascending becomes Descending and Descending becomes Ascending; any other order becomes
        // Descending.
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
      // This one handler serves all six check items, so it reads them all every time.
      Settings.Window.TopMost = mnuOptionsTopMost.Checked;
      Settings.General.ShowGridLines = mnuOptionsShowGridLines.Checked;
      Settings.General.ColumnsAutoSize = mnuOptionsColumnsAutoSize.Checked;
      Settings.General.RemoveWipedPaths = mnuOptionsRemoveWipedPaths.Checked;
      Settings.General.AskBeforeWipe = mnuOptionsAskBeforeWipe.Checked;
      Settings.General.ShowMessageAfterWipe = mnuOptionsShowMessageAfterWipe.Checked;
      this.TopMost = Settings.Window.TopMost;
      // Called here so grid lines and column auto-size take effect at once.
      SortList();
    }

    private void mnuOptionsSoundItem_Click(object sender, EventArgs e)
    {
      // The item's position is stored directly and later indexes _aFinishSounds.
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
      // Adds a trailing separator, because Log appends the file name straight to this folder.
      Settings.Logging.Folder = Cyreria.CyreriaProject.Fnc.AddPathSlash(dlgFolder.SelectedPath);
    }

    private void mnuLanguageItem_Click(object sender, EventArgs e)
    {
      // The language is chosen by the menu item's text.
      Lng.LoadLanguage(((ToolStripItem)sender).Text);
      Settings.General.Language = Lng.CurrentLanguage;
      UpdateLanguage();
    }

    private void mnuHelpHelp_Click(object sender, EventArgs e)
    {
      try
      {
        Process myProcess = new Process();
        // Opens the help file next to the program; any failure to start shows a message instead.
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
      // The using block disposes the dialog once it is closed.
      using (formAbout objFormAbout = new formAbout())
      {
        objFormAbout.ShowDialog(this);
      }
    }
    #endregion
  }
}
