/*
 * Runs FileWipe directly against files in a fresh temporary folder for each test. The tests check
 * deletion, the written pattern, the pass count of every method, each post-wipe action, missing
 * files and folders, folder removal and aborting. TearDown deletes the folder with whatever a test
 * left behind.
 */
using System;
using System.IO;
using System.Text;
using NUnit.Framework;

namespace WipeFile.Tests
{
  [TestFixture]
  public class FileWipeTests
  {
    private string _Dir;

    [SetUp]
    public void SetUp()
    {
      // A GUID in the name keeps parallel or repeated runs from sharing a folder.
      _Dir = Path.Combine(Path.GetTempPath(), "wipetest" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(_Dir);
    }

    [TearDown]
    public void TearDown()
    {
      Directory.Delete(_Dir, true);
    }

    /// <summary>
    /// Every byte is filled with btFill, so any overwritten byte stands out.
    /// </summary>
    private string MakeFile(string sName, int iLength, byte btFill)
    {
      string sFile = Path.Combine(_Dir, sName);
      byte[] ab = new byte[iLength];
      for (int i = 0; i < iLength; i++) ab[i] = btFill;
      File.WriteAllBytes(sFile, ab);
      return sFile;
    }

    [Test]
    public void WipeRemovesTheFile()
    {
      string sFile = MakeFile("secret.txt", 5000, 0x41);
      FileWipe fw = new FileWipe();

      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      // The default action removes the file entirely, leaving the folder empty.
      Assert.AreEqual(0, Directory.GetFileSystemEntries(_Dir).Length);
    }

    [Test]
    public void WithoutActionsTheBytesAreTheRepeatedWipeString()
    {
      // Longer than one buffer, so the pattern must run on unbroken from block to block.
      string sFile = MakeFile("data.bin", 250000, 0x41);
      FileWipe fw = new FileWipe();
      // With no action the file stays in place, so its content can be read after the wipe.
      fw.WipeAction = FileWipe.EWipeAction.None;
      fw.WipeString = "abc-123";

      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      byte[] ab = File.ReadAllBytes(sFile);
      byte[] abPattern = Encoding.ASCII.GetBytes("abc-123");
      Assert.AreEqual(250000, ab.Length);
      // The 7-byte pattern does not divide 250000: 7 * 35714 = 249998, so the last 2 bytes must be
      // "ab".
      for (int i = 0; i < ab.Length; i++)
      {
        if (ab[i] != abPattern[i % abPattern.Length]) Assert.Fail("Byte " + i + " is not the pattern");
      }
    }

    /// <summary>
    /// Supplies one test case per EWipeMethod member.
    /// </summary>
    private static System.Collections.IEnumerable Methods()
    {
      return Enum.GetValues(typeof(FileWipe.EWipeMethod));
    }

    [TestCaseSource("Methods")]
    public void EachMethodRunsAllItsPasses(object oMethod)
    {
      string sFile = MakeFile("m.bin", 300, 0x41);
      FileWipe fw = new FileWipe();
      fw.WipeMethod = (FileWipe.EWipeMethod)oMethod;
      fw.WipeAction = FileWipe.EWipeAction.None;
      int iEnds = 0;
      long iLastStep = 0, iMaxSteps = -1;
      // Counts EndOfFile events, expected once per pass, and keeps the last step and pass count
      // seen.
      fw.OnWipeProgress += delegate(object sender, FileWipe.WipeProgressEventArgs e)
      {
        if (e.EventType == FileWipe.WipeProgressEventArgs.EEventType.EndOfFile) iEnds++;
        iLastStep = e.CurrentStep;
        iMaxSteps = e.MaxSteps;
      };

      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      Assert.AreEqual(iMaxSteps, iEnds);
      Assert.AreEqual(iMaxSteps, iLastStep);
      // The file is overwritten in place; its length must not change.
      Assert.AreEqual(300, new FileInfo(sFile).Length);
    }

    [Test]
    public void AnUndefinedMethodWritesNothing()
    {
      string sFile = MakeFile("u.bin", 300, 0x41);
      FileWipe fw = new FileWipe();
      // 99 is not a defined member; the wipe must fail before writing, so the first byte is still
      // 0x41.
      fw.WipeMethod = (FileWipe.EWipeMethod)99;

      Assert.AreEqual(FileWipe.EWipeResult.Error, fw.Wipe(sFile));
      Assert.AreEqual(0x41, File.ReadAllBytes(sFile)[0]);
    }

    [Test]
    public void EachActionDoesItsOwnStep()
    {
      FileWipe fw = new FileWipe();

      string sFile = MakeFile("truncate.bin", 500, 0x41);
      fw.WipeAction = FileWipe.EWipeAction.TruncateFile;
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      // Truncation alone leaves an empty file that still exists.
      Assert.AreEqual(0, new FileInfo(sFile).Length);
      File.Delete(sFile);

      sFile = MakeFile("rename.bin", 500, 0x41);
      fw.WipeAction = FileWipe.EWipeAction.RenameFile;
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      string[] asFiles = Directory.GetFiles(_Dir);
      Assert.AreEqual(1, asFiles.Length);
      Assert.AreNotEqual(sFile, asFiles[0]);
      // The new name is random but as long as the old one, and the content size is kept.
      Assert.AreEqual("rename.bin".Length, Path.GetFileName(asFiles[0]).Length);
      Assert.AreEqual(500, new FileInfo(asFiles[0]).Length);
      File.Delete(asFiles[0]);

      sFile = MakeFile("time.bin", 500, 0x41);
      fw.WipeAction = FileWipe.EWipeAction.ChangeMACTime;
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      // With the default FileMACTime, the last write time is expected to be 2000-01-01 UTC.
      Assert.AreEqual(new DateTime(2000, 1, 1), File.GetLastWriteTimeUtc(sFile));
      // DateTime(1) asks for a random time, expected to fall between 1980 and 2099.
      fw.FileMACTime = new DateTime(1);
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      int iYear = File.GetLastWriteTimeUtc(sFile).Year;
      Assert.That(iYear >= 1980 && iYear <= 2099, "random year " + iYear);

      fw.WipeAction = FileWipe.EWipeAction.DeleteFile;
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.Wipe(sFile));
      Assert.IsFalse(File.Exists(sFile));
    }

    [Test]
    public void AMissingFileIsFileNotFound()
    {
      Assert.AreEqual(FileWipe.EWipeResult.FileNotFound, new FileWipe().Wipe(Path.Combine(_Dir, "missing.txt")));
    }

    [Test]
    public void RemoveDirectoryRemovesOnlyAnEmptyFolder()
    {
      FileWipe fw = new FileWipe();
      string sEmpty = Path.Combine(_Dir, "empty");
      Directory.CreateDirectory(sEmpty);
      // A trailing "/" on the path is accepted.
      Assert.AreEqual(FileWipe.EWipeResult.Success, fw.RemoveDirectory(sEmpty + "/", FileWipe.EWipeAction.All));
      Assert.AreEqual(0, Directory.GetFileSystemEntries(_Dir).Length);

      string sFull = Path.Combine(_Dir, "full");
      Directory.CreateDirectory(sFull);
      File.WriteAllText(Path.Combine(sFull, "keep.txt"), "x");
      // A folder that still holds a file yields DirectoryDeleteError and keeps the file.
      Assert.AreEqual(FileWipe.EWipeResult.DirectoryDeleteError, fw.RemoveDirectory(sFull, FileWipe.EWipeAction.DeleteFile));
      Assert.IsTrue(File.Exists(Path.Combine(sFull, "keep.txt")));

      // sEmpty was already removed above, so this call finds no folder.
      Assert.AreEqual(FileWipe.EWipeResult.DirectoryNotFound, fw.RemoveDirectory(sEmpty, FileWipe.EWipeAction.All));
    }

    [Test]
    public void AbortStopsAfterTheCurrentBlockAndKeepsTheFile()
    {
      // A 1 MiB file of 0xAB; the first InFile event aborts, so the start is zeroed while the last
      // byte stays 0xAB.
      string sFile = MakeFile("big.bin", 1024 * 1024, 0xAB);
      FileWipe fw = new FileWipe();
      fw.WipeMethod = FileWipe.EWipeMethod.Zero;
      fw.OnWipeProgress += delegate(object sender, FileWipe.WipeProgressEventArgs e)
      {
        if (e.EventType == FileWipe.WipeProgressEventArgs.EEventType.InFile) fw.Abort();
      };

      Assert.AreEqual(FileWipe.EWipeResult.Aborted, fw.Wipe(sFile));
      byte[] ab = File.ReadAllBytes(sFile);
      Assert.AreEqual(0, ab[0]);
      Assert.AreEqual(0xAB, ab[ab.Length - 1]);
    }
  }
}
