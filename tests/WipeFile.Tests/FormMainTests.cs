/*
 * Drives formMain through AddPath and StartWipe, and through private members reached by
 * reflection. Settings and the log folder point into a fresh temporary folder. Each test shows the
 * form, pumps messages until the wipe ends, then checks the disk, the list and the log.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace WipeFile.Tests
{
  [TestFixture]
  public class FormMainTests
  {
    private string _Dir;
    private formMain _Form;

    [SetUp]
    public void SetUp()
    {
      // Ends with "/" so paths below can be appended by plain concatenation.
      _Dir = Path.Combine(Path.GetTempPath(), "wipetest" + Guid.NewGuid().ToString("N")) + "/";
      Directory.CreateDirectory(_Dir);
      // Both the arguments and the parsed options are reset, so one test's /wipe, /silent or
      // /close does not carry into the next.
      CmdLine.Arguments = new string[0];
      Program.ReadCommandLine(new string[0]);
      Settings.Config.UserDataPath = _Dir;
      Settings.General.AskBeforeWipe = false;
      Settings.General.ShowMessageAfterWipe = false;
      // With this set, the entries left in the list show which entries did not fully succeed.
      Settings.General.RemoveWipedPaths = true;
      Settings.Wipe.LastMethod = 0;
      Settings.Logging.Type = Settings.ELogType.All;
      Settings.Logging.Folder = _Dir + "log/";
      _Form = new formMain();
    }

    [TearDown]
    public void TearDown()
    {
      _Form.Dispose();
      Program.ReadCommandLine(new string[0]);
      Directory.Delete(_Dir, true);
    }

    private string MakeFile(string sPath, int iLength)
    {
      Directory.CreateDirectory(Path.GetDirectoryName(_Dir + sPath));
      File.WriteAllBytes(_Dir + sPath, new byte[iLength]);
      return _Dir + sPath;
    }

    private ListView List
    {
      get { return (ListView)typeof(formMain).GetField("lvPaths", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form); }
    }

    private void WaitForWipe()
    {
      // The wipe ends when WipeFinished clears _FileWipe, and that only runs while messages are
      // pumped. The wait gives up after 60 seconds.
      DateTime dtEnd = DateTime.Now.AddSeconds(60);
      while ((typeof(formMain).GetField("_FileWipe", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_Form) != null) && (DateTime.Now < dtEnd))
      {
        Application.DoEvents();
      }
      // One more pass handles updates posted after the flag was cleared.
      Application.DoEvents();
    }

    [Test]
    public void WipeClearsFilesFoldersAndTheirEntries()
    {
      string sFile = MakeFile("single.txt", 3000);
      MakeFile("all/a.txt", 100);
      MakeFile("all/sub/deeper/b.bin", 100);
      MakeFile("masked/c.txt", 100);
      MakeFile("masked/sub/keep.doc", 100);
      MakeFile("masked/sub2/d.txt", 100);
      // BeginInvoke needs a window handle, so the form is shown before the wipe.
      _Form.Show();
      _Form.AddPath(sFile, "", false);
      _Form.AddPath(_Dir + "all", "*.*", true);
      _Form.AddPath(_Dir + "masked", "*.txt", true);

      _Form.StartWipe();
      WaitForWipe();

      Assert.IsFalse(File.Exists(sFile));
      Assert.IsFalse(Directory.Exists(_Dir + "all"));
      CollectionAssert.AreEqual(new string[] { _Dir + "masked/sub/keep.doc" }, Directory.GetFiles(_Dir + "masked", "*", SearchOption.AllDirectories));
      Assert.IsFalse(Directory.Exists(_Dir + "masked/sub2"));
      Assert.AreEqual(0, List.Items.Count);
      string sLog = File.ReadAllText(_Dir + "log/WipeFile.log");
      // Nine lines: single.txt (1); under "all", a.txt, b.bin, deeper, sub and all (5); under
      // "masked", c.txt, d.txt and sub2 (3). "masked" and "masked/sub" still hold keep.doc, so
      // neither is removed or logged.
      Assert.AreEqual(9, sLog.Split('\n').Length - 1);
      StringAssert.Contains("Success\t" + _Dir + "all/sub/deeper\n", sLog);
    }

    [Test]
    public void AMissingFileStaysInTheListAndIsLogged()
    {
      // Errors only, so the successful wipe of there.txt writes no line.
      Settings.Logging.Type = Settings.ELogType.Errors;
      string sFile = MakeFile("there.txt", 10);
      _Form.Show();
      _Form.AddPath(_Dir + "missing.txt", "", false);
      _Form.AddPath(sFile, "", false);

      _Form.StartWipe();
      WaitForWipe();

      Assert.AreEqual(1, List.Items.Count);
      Assert.AreEqual(_Dir + "missing.txt", List.Items[0].Text);
      string[] asLog = File.ReadAllLines(_Dir + "log/WipeFile.log");
      Assert.AreEqual(1, asLog.Length);
      StringAssert.Contains("\tFileNotFound\t" + _Dir + "missing.txt", asLog[0]);
    }

    [Test]
    public void AbortStopsTheWipeAndKeepsWhatIsLeft()
    {
      string sBig = MakeFile("big.bin", 20 * 1024 * 1024);
      string sNext = MakeFile("next.txt", 10);
      // Position 13 is the 35-pass method, on a 20 MiB file, so the wipe is still in the first
      // file when the abort lands.
      Settings.Wipe.LastMethod = 13;
      _Form.Show();
      _Form.AddPath(sBig, "", false);
      _Form.AddPath(sNext, "", false);

      _Form.StartWipe();
      // The abort is invoked right after StartWipe, on the test's own thread.
      typeof(formMain).GetMethod("btnAbort_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_Form, new object[] { null, EventArgs.Empty });
      WaitForWipe();

      Assert.IsTrue(File.Exists(sBig));
      Assert.IsTrue(File.Exists(sNext));
      Assert.AreEqual(2, List.Items.Count);
    }

    [Test]
    public void CommandLineWipesItsPathsSilentlyAndCloses()
    {
      MakeFile("cmd/file.txt", 10);
      MakeFile("cmd/folder/sub/x.txt", 10);
      Settings.General.AskBeforeWipe = true;
      Settings.General.ShowMessageAfterWipe = true;
      string sOldDir = Directory.GetCurrentDirectory();
      Directory.SetCurrentDirectory(_Dir + "cmd");
      try
      {
        // /wipe starts the wipe in Shown, /silent overrides the ask and message settings set
        // above, and /close ends the loop by disposing the form. The relative paths resolve
        // against "cmd".
        Program.ReadCommandLine(new string[] { "/wipe", "/silent", "/close", "file.txt", "folder" });
        _Form.Show();
        DateTime dtEnd = DateTime.Now.AddSeconds(60);
        while (!_Form.IsDisposed && (DateTime.Now < dtEnd)) Application.DoEvents();
      }
      finally
      {
        Directory.SetCurrentDirectory(sOldDir);
      }

      Assert.IsTrue(_Form.IsDisposed);
      Assert.AreEqual(0, Directory.GetFileSystemEntries(_Dir + "cmd").Length);
      // Closing the form is expected to have saved the settings into UserDataPath.
      Assert.IsTrue(File.Exists(_Dir + "Settings.xml"));
    }
  }
}
