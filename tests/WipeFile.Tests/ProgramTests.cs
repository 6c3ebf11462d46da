/*
 * Tests for the wipe tool's helpers, run one by one against a fresh temporary folder that SetUp
 * creates and TearDown removes. They cover saving and loading settings, path and file-name
 * helpers, the program-folder token in stored paths, command-line parsing, language files, list
 * sorting, and the setup dialog writing its config file. Settings, Lng and CmdLine are reached
 * through static members, so each test sets the paths and arguments it relies on before using
 * them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Cyreria.CyreriaProject;
using NUnit.Framework;

namespace WipeFile.Tests
{
  [TestFixture]
  public class ProgramTests
  {
    /// <summary>
    /// Temporary folder for the current test, always ending in a separator.
    /// </summary>
    private string _Dir;

    [SetUp]
    public void SetUp()
    {
      // The trailing "/" lets tests build file paths by plain concatenation, as in _Dir +
      // "Settings.xml".
      _Dir = Path.Combine(Path.GetTempPath(), "wipetest" + Guid.NewGuid().ToString("N")) + "/";
      Directory.CreateDirectory(_Dir);
    }

    [TearDown]
    public void TearDown()
    {
      // Recursive, so files the test wrote are removed along with the folder.
      Directory.Delete(_Dir, true);
    }

    [Test]
    public void SettingsSaveAndLoadRoundTrip()
    {
      // Settings are static and shared by all tests, so each test points them at its own folder
      // before saving or loading.
      Settings.Config.UserDataPath = _Dir;
      Settings.Window.Left = 17;
      Settings.Window.TopMost = true;
      Settings.General.LastSortColumn = 2;
      Settings.General.LastSortOrder = SortOrder.Descending;
      Settings.Wipe.LastMethod = 13;
      Settings.Wipe.String = "pattern";
      Settings.Wipe.DateTime = new DateTime(2011, 2, 3, 4, 5, 6);
      Settings.Logging.Type = Settings.ELogType.All;
      Assert.IsTrue(Settings.Save());

      // Overwrite every saved value so the asserts below can only pass if Load restored them from
      // the file.
      Settings.Window.Left = 0;
      Settings.Window.TopMost = false;
      Settings.General.LastSortColumn = 0;
      Settings.General.LastSortOrder = SortOrder.Ascending;
      Settings.Wipe.LastMethod = 0;
      Settings.Wipe.String = "";
      Settings.Wipe.DateTime = DateTime.MinValue;
      Settings.Logging.Type = Settings.ELogType.None;
      Assert.IsTrue(Settings.Load());

      Assert.AreEqual(17, Settings.Window.Left);
      Assert.IsTrue(Settings.Window.TopMost);
      Assert.AreEqual(2, Settings.General.LastSortColumn);
      Assert.AreEqual(SortOrder.Descending, Settings.General.LastSortOrder);
      Assert.AreEqual(13, Settings.Wipe.LastMethod);
      Assert.AreEqual("pattern", Settings.Wipe.String);
      Assert.AreEqual(new DateTime(2011, 2, 3, 4, 5, 6), Settings.Wipe.DateTime);
      Assert.AreEqual(Settings.ELogType.All, Settings.Logging.Type);
    }

    [Test]
    public void SettingsLoadBoundsStoredValuesAndFallsBackToDefaults()
    {
      Settings.Config.UserDataPath = _Dir;
      XmlAppSettings xs = new XmlAppSettings();
      xs.CreateRootNode("Settings");
      // Writes out-of-range and unreadable values by hand to check how Load clamps them: 99 comes
      // back as 13, -4 as 0, an early date as the lower bound, "garbage" as false and an empty
      // string as the default text.
      xs.SetValue("Wipe.LastMethod", 99);
      xs.SetValue("General.LastSortColumn", -4);
      xs.SetValue("Wipe.DateTime", new DateTime(1600, 1, 1));
      xs.SetValue("General.ShowGridLines", "garbage");
      xs.SetValue("Wipe.String", "");
      Assert.IsTrue(xs.SaveToFile(_Dir + "Settings.xml"));

      Assert.IsTrue(Settings.Load());
      Assert.AreEqual(13, Settings.Wipe.LastMethod);
      Assert.AreEqual(0, Settings.General.LastSortColumn);
      Assert.AreEqual(new DateTime(1753, 1, 1), Settings.Wipe.DateTime);
      Assert.IsFalse(Settings.General.ShowGridLines);
      Assert.AreEqual("WipeFile --- Cyreria.at --- ", Settings.Wipe.String);
      // Width was never written, so its default is expected.
      Assert.AreEqual(650, Settings.Window.Width);

      // A missing file makes LoadFromFile return false and record the exception, not throw.
      Assert.IsFalse(xs.LoadFromFile(_Dir + "missing.xml"));
      Assert.IsNotNull(xs.LastException);
    }

    [Test]
    public void FncSplitsAndBuildsPaths()
    {
      // Both "\" and "/" count as separators when splitting.
      Assert.AreEqual("c.txt", Fnc.GetFileName(@"C:\a\b/c.txt"));
      Assert.AreEqual(@"C:\a\b/", Fnc.GetFilePath(@"C:\a\b/c.txt", true));
      Assert.AreEqual(@"C:\a\b", Fnc.GetFilePath(@"C:\a\b/c.txt", false));
      Assert.AreEqual("", Fnc.GetFilePath("c.txt", true));
      // A path with no trailing separator gets a backslash; one that already ends in "/" is left
      // alone.
      Assert.AreEqual("/a\\", Fnc.AddPathSlash("/a"));
      Assert.AreEqual("/a/", Fnc.AddPathSlash("/a/"));
      // All trailing separators are removed, but a lone root "/" is kept.
      Assert.AreEqual("/a", Fnc.RemovePathSlash("/a\\/"));
      Assert.AreEqual("/", Fnc.RemovePathSlash("/"));

      string sRandom = Fnc.GetRandomFileName("secret.txt");
      // The random name has the same length as the input, ten characters, yet differs from it.
      Assert.AreEqual(10, sRandom.Length);
      Assert.AreNotEqual("secret.txt", sRandom);

      File.WriteAllText(_Dir + "a.txt", "");
      File.WriteAllText(_Dir + "a_1.txt", "");
      Assert.AreEqual("b.txt", Fnc.GetUniqueFileName(_Dir, "b.txt", "_", false));
      // a.txt and a_1.txt exist, so the next free suffix is _2; b.txt is free and comes back
      // unchanged.
      Assert.AreEqual("a_2.txt", Fnc.GetUniqueFileName(_Dir, "a.txt", "_", false));
    }

    [Test]
    public void FncAppFolderTokenFollowsTheProgramFolder()
    {
      Settings.Config.AppPath = @"/opt/WipeFile\";
      // A path under the program folder is stored with a token in place of that folder.
      string sStored = Fnc.UseAppEnvVars(@"/opt/WipeFile\Data\");
      Assert.AreNotEqual(@"/opt/WipeFile\Data\", sStored);
      // /opt/WipeFileX only shares a prefix with the program folder, so it is not replaced.
      Assert.AreEqual(@"/opt/WipeFileX\", Fnc.UseAppEnvVars(@"/opt/WipeFileX\"));

      Settings.Config.AppPath = @"/media/usb/WipeFile\";
      // Expanding uses the current AppPath, so a stored path follows the program to its new
      // location.
      Assert.AreEqual(@"/media/usb/WipeFile\Data\", Fnc.ExpandEnvVars(sStored));

      Environment.SetEnvironmentVariable("WIPETEST", "/home/x");
      Assert.AreEqual(@"/home/x\WipeFile\", Fnc.ExpandEnvVars(@"%WIPETEST%\WipeFile\"));
    }

    [Test]
    public void CmdLineFindsOptionsValuesAndParameters()
    {
      // Options may start with "/", "-" or "--", and take a value after "=" or ":".
      CmdLine.Arguments = new string[] { "/WIPE", "-file=a.txt", "x", "/out", "y", "/verbose", "/f=1", "/f:2", "--close" };

      Assert.IsTrue(CmdLine.OptionExists("wipe"));
      Assert.IsTrue(CmdLine.OptionExists("close"));
      // The second argument turns off case-insensitive matching, so "wipe" no longer matches
      // "/WIPE".
      Assert.IsFalse(CmdLine.OptionExists("wipe", false));
      // Names must match whole; "verb" does not match "/verbose".
      Assert.IsFalse(CmdLine.OptionExists("verb"));
      Assert.AreEqual("a.txt", CmdLine.GetOptionValue("file"));
      Assert.AreEqual("none", CmdLine.GetOptionValue("missing", true, "none"));
      CollectionAssert.AreEqual(new string[] { "1", "2" }, CmdLine.GetAllOptionValues("f"));

      // With the last argument set, the argument after "/out" is taken as its value, so "y" is not
      // listed below as a parameter, and asking again still gives "y".
      Assert.AreEqual("y", CmdLine.GetOptionValue("out", true, "", true));
      CollectionAssert.AreEqual(new string[] { "x" }, CmdLine.GetNonOptionParameters());
      Assert.AreEqual("y", CmdLine.GetOptionValue("out", true, "", true));
    }

    private void WriteLanguages()
    {
      // The P entry tests placeholders and escapes: going by the expected text, "{{}" and "{}}"
      // give single braces, "\s" gives a space, and nothing after {END} appears.
      File.WriteAllText(_Dir + "English.lng", "# comment\nA=Eng A\nB=Eng B\nP=Hello {0} and {1} {{}x{}}\\s{END}\n");
      File.WriteAllText(_Dir + "Test.lng", "A=Test A = a\n");
      // Lng expects its folder in backslash form, so the "/" from SetUp is swapped for "\".
      Lng.LanguagePath = _Dir.TrimEnd('/') + "\\";
    }

    [Test]
    public void LngLoadsALanguageOverTheFallback()
    {
      WriteLanguages();

      Assert.IsTrue(Lng.LoadLanguage("Test"));
      Assert.AreEqual("Test", Lng.CurrentLanguage);
      Assert.AreEqual("Test A = a", Lng.Str("A", "x"));
      // B is missing from Test.lng, so its text comes from English.lng.
      Assert.AreEqual("Eng B", Lng.Str("B", "x"));
      Assert.AreEqual("Default", Lng.Str("C", "Default"));
      // Placeholder values are passed in one string separated by a NUL character.
      Assert.AreEqual("Hello 1 and 2 {x} ", Lng.Str("P", "", "1\02"));

      Assert.IsFalse(Lng.LoadLanguage("Missing"));
      // When a language fails to load, the default language becomes current, and the English texts
      // still answer.
      Assert.AreEqual(Lng.DefaultLanguageName, Lng.CurrentLanguage);
      Assert.AreEqual("Eng A", Lng.Str("A", "x"));

      Lng.LoadLanguage(Lng.DefaultLanguageName);
      // Under the default language Str returns the caller's default text.
      Assert.AreEqual("Deutsch", Lng.Str("A", "Deutsch"));
    }

    [Test]
    public void LngListsTheLanguageFilesByName()
    {
      WriteLanguages();
      Lng.LoadLanguage("English");

      ToolStripMenuItem mnu = new ToolStripMenuItem();
      Lng.UpdateLanguageListMenu(mnu, null);
      // One entry for the default language plus one per .lng file; the file order is not fixed, so
      // either position is accepted.
      Assert.AreEqual(3, mnu.DropDownItems.Count);
      Assert.AreEqual(Lng.DefaultLanguageName, mnu.DropDownItems[0].Text);
      Assert.That(mnu.DropDownItems[1].Text == "English" || mnu.DropDownItems[2].Text == "English");
      Assert.That(mnu.DropDownItems[1].Text == "Test" || mnu.DropDownItems[2].Text == "Test");

      ComboBox cmb = new ComboBox();
      Lng.UpdateLanguageListComboBox(cmb);
      Assert.AreEqual("English", cmb.Text);
    }

    [Test]
    public void ListViewComparerSortsByItsFieldsInOrder()
    {
      ListViewItem a = new ListViewItem(new string[] { "/b", "*.txt", "Ja" });
      ListViewItem b = new ListViewItem(new string[] { "/a", "*.txt", "Nein" });
      ListViewItem c = new ListViewItem(new string[] { "/c", "*.doc", "Ja" });
      ListViewComparer lvc = new ListViewComparer();
      lvc.Fields = new ListViewComparer.SortFields[] { ListViewComparer.SortFields.Mask, ListViewComparer.SortFields.Path };
      lvc.Order = SortOrder.Ascending;

      // Mask is compared first: "*.doc" sorts before "*.txt" whatever the paths.
      Assert.Less(lvc.Compare(c, a), 0);
      // Equal masks fall through to Path, where "/a" comes before "/b".
      Assert.Less(lvc.Compare(b, a), 0);
      lvc.Order = SortOrder.Descending;
      Assert.Greater(lvc.Compare(b, a), 0);
      lvc.Fields = new ListViewComparer.SortFields[] { ListViewComparer.SortFields.Recursive };
      // Order is still Descending here, so "Nein" sorts before "Ja"; a and c have equal Recursive
      // values and compare as 0.
      Assert.Less(lvc.Compare(b, c), 0);
      Assert.AreEqual(0, lvc.Compare(a, c));
    }

    [Test]
    public void SetupDialogWritesTheConfigFile()
    {
      string sAppPath = Path.GetDirectoryName(typeof(Settings).Assembly.Location) + "\\";
      // Removes any config left next to the test assembly so the dialog writes a fresh one.
      File.Delete(sAppPath + "WipeFile.cfg");
      Settings.Config.AppPath = sAppPath;
      Settings.Config.UserDataPath = "";
      Lng.LanguagePath = sAppPath + "Languages\\";

      using (formConfig frm = new formConfig())
      {
        frm.Show();
        ((RadioButton)GetPrivate(frm, "rbUserDataProgram")).Checked = true;
        typeof(formConfig).GetMethod("btnOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
      }

      XmlAppSettings xs = new XmlAppSettings();
      Assert.IsTrue(xs.LoadFromFile(sAppPath + "WipeFile.cfg"));
      Assert.AreEqual("English", xs.GetValueString("Defaults.Language", ""));
      // The stored data path begins with "%", the token form that UseAppEnvVars produces, while
      // the live setting holds the expanded program folder.
      StringAssert.StartsWith("%", xs.GetValueString("Locations.UserDataPath", ""));
      Assert.AreEqual(sAppPath, Settings.Config.UserDataPath);
      Assert.AreEqual("English", Settings.Config.Language);
      File.Delete(sAppPath + "WipeFile.cfg");
    }

    private static object GetPrivate(object obj, string sName)
    {
      // Looks up a non-public instance field by name; a wrong name makes GetField return null and
      // the call throw.
      return obj.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
    }
  }
}
