/*
 * Holds the program's settings in static nested classes and moves them between memory and two XML
 * files through XmlAppSettings. Initialize runs first: it fixes AppPath, points Lng at its
 * Languages folder, shows formConfig when the .cfg file is missing from AppPath, and reads
 * UserDataPath and the startup language from that file. Load and Save then read and write
 * Settings.xml under UserDataPath, so they depend on Initialize having set it. SaveConfig writes
 * the two Config values back to the .cfg file.
 */
using System;
using System.IO;
using WipeFile;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Security.Principal;
using Cyreria.CyreriaProject;


namespace WipeFile
{
  public static class Settings
  {
    #region MEMBER DEFINITONS

    /// <summary>
    /// Initialize returns Cancel when the setup dialog is dismissed, and Error when the .cfg file
    /// can't be loaded or any step throws.
    /// </summary>
    public enum EInitializeResult
    {
      Success,
      Cancel,
      Error
    }

    /// <summary>
    /// Values kept in the .cfg file in AppPath rather than in the per-user Settings.xml.
    /// </summary>
    public static class Config
    {
      public static string AppExeFile = "";
      public static string AppPath = "";
      public static string AppVersion = "";
      public static string UserDataPath = "";
      public static string Language = "";

    } // Config subclass

    public static class Window
    {
      public static int State = 0;
      public static int Left = 0;
      public static int Top = 0;
      public static int Width = 650;
      public static int Height = 500;
      public static bool TopMost = false;

    } // Window subclass

    public static class General
    {
      public static string Language = "";
      public static bool ShowGridLines = false;
      public static bool ColumnsAutoSize = true;
      public static int LastSortColumn = 0;
      public static SortOrder LastSortOrder = SortOrder.Ascending;
      public static bool RemoveWipedPaths = true;
      public static bool AskBeforeWipe = true;
      public static bool ShowMessageAfterWipe = true;
      public static int WipeFinishSound = 0;

    } // General subclass

    /// <summary>
    /// Neither Load nor Save touches these flags, so they don't persist between runs.
    /// </summary>
    public static class Command
    {
      public static bool Wipe = false;
      public static bool Silent = false;
      public static bool Close = false;
    } // Command subclass

    public static class Wipe
    {
      public static int LastMethod = 0;
      public static string String = "WipeFile --- Cyreria.at --- ";
      public static DateTime DateTime = new DateTime(2000, 1, 1, 0, 0, 0);
      public static bool DateTimeRandom = false;
    } // Wipe subclass

    public static class Logging
    {
      public static string Folder = "";
      public static ELogType Type = ELogType.Errors;
    } // Logging subclass

    public enum ELogType
    {
      None,
      Errors,
      All
    }
    #endregion


    public static EInitializeResult Initialize()
    {
      XmlAppSettings objRegistry = new XmlAppSettings();

      try
      {
        Config.AppExeFile = Assembly.GetExecutingAssembly().Location;
        FileInfo objInfo = new FileInfo(Config.AppExeFile);
        FileVersionInfo objFileVersionInfo = FileVersionInfo.GetVersionInfo(Config.AppExeFile);

        // A file with the executable's name in the current directory wins over the assembly's own
        // folder. In that case AppPath, and with it the .cfg and Languages lookups, follow the
        // working directory.
        if (File.Exists(Directory.GetCurrentDirectory() + "\\" + Fnc.GetFileName(Config.AppExeFile)))
        {
          Config.AppPath = Directory.GetCurrentDirectory() + "\\";
        }
        else
        {
          Config.AppPath = objInfo.DirectoryName + "\\";
        }
        Config.AppVersion = objFileVersionInfo.ProductVersion;

        Lng.LanguagePath = Config.AppPath + "Languages\\";

        // On first run, UserDataPath gets the per-user default so formConfig_Load can preselect a
        // radio button from it. The dialog's OK handler saves the .cfg file, so the load below
        // reads what the user chose; closing the dialog any other way makes Initialize return
        // Cancel.
        if (!File.Exists(Config.AppPath + "WipeFile.cfg"))
        {
          Config.UserDataPath = Fnc.AddPathSlash(Fnc.ExpandEnvVars("%APPDATA%\\WipeFile\\"));
          formConfig objFormConfig = new formConfig();
          if (objFormConfig.ShowDialog() != DialogResult.OK) //-V3146
          {
            objFormConfig.Dispose();
            return EInitializeResult.Cancel;
          }
          objFormConfig.Dispose();
        }

        if (!objRegistry.LoadFromFile(Config.AppPath + "WipeFile.cfg")) return EInitializeResult.Error;

        // Environment variables are expanded here, so the file can keep the unexpanded %APPDATA%
        // form. A failed CreateDirectory is ignored.
        Config.UserDataPath = Fnc.AddPathSlash(Fnc.ExpandEnvVars(objRegistry.GetValueString("Locations.UserDataPath", "%APPDATA%\\WipeFile\\")));
        try
        {
          Directory.CreateDirectory(Config.UserDataPath);
        }
        catch { }

        Config.Language = objRegistry.GetValueString("Defaults.Language", "");
      }
      catch { return EInitializeResult.Error; }

      return EInitializeResult.Success;
    }


    /// <summary>
    /// Writes only UserDataPath and Language, under a Configuration root, to the .cfg file in
    /// AppPath; these are the two keys Initialize reads.
    /// </summary>
    public static bool SaveConfig()
    {
      XmlAppSettings objRegistry = new XmlAppSettings();

      objRegistry.CreateRootNode("Configuration");

      objRegistry.SetValue("Locations.UserDataPath", Config.UserDataPath);
      objRegistry.SetValue("Defaults.Language", Config.Language);

      return objRegistry.SaveToFile(Config.AppPath + "WipeFile.cfg");
    }


    /// <summary>
    /// The result of LoadFromFile is not checked, so a missing Settings.xml still reaches every
    /// getter, and false comes back only if a getter throws. Must run after Initialize, because the
    /// path, the language default and the log folder default all come from Config.
    /// </summary>
    public static bool Load()
    {
      XmlAppSettings objRegistry = new XmlAppSettings();

      objRegistry.LoadFromFile(Config.UserDataPath + "Settings.xml");

      try
      {
        Window.State = objRegistry.GetValueInt("Window.State");
        Window.Left = objRegistry.GetValueInt("Window.Left");
        Window.Top = objRegistry.GetValueInt("Window.Top");
        Window.Width = objRegistry.GetValueInt("Window.Width", 650);
        Window.Height = objRegistry.GetValueInt("Window.Height", 500);
        Window.TopMost = objRegistry.GetValueBool("Window.TopMost");

        // The language chosen in the setup dialog is the default until the user picks another one.
        General.Language = objRegistry.GetValueString("General.Language", Config.Language);
        General.ShowGridLines = objRegistry.GetValueBool("General.ShowGridLines");
        General.ColumnsAutoSize = objRegistry.GetValueBool("General.ColumnsAutoSize", true);
        // The last two numbers bound the value: 0 to 2 covers the list's three columns.
        General.LastSortColumn = objRegistry.GetValueInt("General.LastSortColumn", 0, 0, 2);
        try
        {
          // The range 0 to 2 matches SortOrder's None, Ascending and Descending. The default 1 is
          // Ascending, and the catch keeps Ascending if the getter throws.
          General.LastSortOrder = (SortOrder)objRegistry.GetValueInt("General.LastSortOrder", 1, 0, 2);
        }
        catch
        {
          General.LastSortOrder = SortOrder.Ascending;
        }
        General.RemoveWipedPaths = objRegistry.GetValueBool("General.RemoveWipedPaths", true);
        General.AskBeforeWipe = objRegistry.GetValueBool("General.AskBeforeWipe", true);
        General.ShowMessageAfterWipe = objRegistry.GetValueBool("General.ShowMessageAfterWipe", true);
        General.WipeFinishSound = objRegistry.GetValueInt("General.WipeFinishSound", 0, 0, 3);

        Wipe.LastMethod = objRegistry.GetValueInt("Wipe.LastMethod", 0, 0, 13);
        Wipe.String = objRegistry.GetValueString("Wipe.String", "WipeFile --- Cyreria.at --- ");
        // An empty stored text is replaced, so Wipe.String is never empty past this line.
        if (String.IsNullOrEmpty(Wipe.String)) Wipe.String = "WipeFile --- Cyreria.at --- ";
        // Falls back to the same value as the field initializer; the two further values bound what
        // is accepted.
        Wipe.DateTime = objRegistry.GetValueDateTime("Wipe.DateTime", new DateTime(2000, 1, 1, 0, 0, 0), new DateTime(1753, 1, 1, 0, 0, 0), new DateTime(9998, 12, 31, 0, 0, 0));
        Wipe.DateTimeRandom = objRegistry.GetValueBool("Wipe.DateTimeRandom");

        try
        {
          // Stored as an int from 0 to 2, matching ELogType's None, Errors and All; the default 1
          // is Errors.
          Logging.Type = (ELogType)objRegistry.GetValueInt("Logging.Type", 1, 0, 2);
        }
        catch
        {
          Logging.Type = ELogType.Errors;
        }
        Logging.Folder = Fnc.AddPathSlash(objRegistry.GetValueString("Logging.Folder", Config.UserDataPath + "Logs\\"));

        return true;
      }
      catch { return false; }
    }


    /// <summary>
    /// Writes the same keys Load reads, with enums as ints. A key renamed on only one side makes
    /// that setting fall back to its default on the next Load. Returns the result of SaveToFile.
    /// </summary>
    public static bool Save()
    {
      XmlAppSettings objRegistry = new XmlAppSettings();

      objRegistry.CreateRootNode("Settings");

      objRegistry.SetValue("Window.State", Window.State);
      objRegistry.SetValue("Window.Left", Window.Left);
      objRegistry.SetValue("Window.Top", Window.Top);
      objRegistry.SetValue("Window.Width", Window.Width);
      objRegistry.SetValue("Window.Height", Window.Height);
      objRegistry.SetValue("Window.TopMost", Window.TopMost);

      objRegistry.SetValue("General.Language", General.Language);
      objRegistry.SetValue("General.ShowGridLines", General.ShowGridLines);
      objRegistry.SetValue("General.ColumnsAutoSize", General.ColumnsAutoSize);
      objRegistry.SetValue("General.LastSortColumn", General.LastSortColumn);
      objRegistry.SetValue("General.LastSortOrder", (int)General.LastSortOrder);
      objRegistry.SetValue("General.RemoveWipedPaths", General.RemoveWipedPaths);
      objRegistry.SetValue("General.AskBeforeWipe", General.AskBeforeWipe);
      objRegistry.SetValue("General.ShowMessageAfterWipe", General.ShowMessageAfterWipe);
      objRegistry.SetValue("General.WipeFinishSound", General.WipeFinishSound);

      objRegistry.SetValue("Wipe.LastMethod", Wipe.LastMethod);
      objRegistry.SetValue("Wipe.String", Wipe.String);
      objRegistry.SetValue("Wipe.DateTime", Wipe.DateTime);
      objRegistry.SetValue("Wipe.DateTimeRandom", Wipe.DateTimeRandom);

      objRegistry.SetValue("Logging.Type", (int)Logging.Type);
      objRegistry.SetValue("Logging.Folder", Logging.Folder);

      return objRegistry.SaveToFile(Config.UserDataPath + "Settings.xml");
    }

  } // Settings class
} // WipeFile namespace
