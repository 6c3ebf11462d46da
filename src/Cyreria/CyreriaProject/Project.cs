/*
 * Holds the application-wide paths, link data and startup logic. The static constructor fills a
 * table of website, license, donation and mailto links with optional ".de" variants, which GetData
 * reads with a per-language fallback. Initialize derives the paths from the executing assembly,
 * sets Lng.LanguageDirectory, loads a language that matches the installed UI culture, asks on
 * first run whether to store user data portably and writes Configuration.xml, then reads the
 * user-data location and sets Settings.Filename. The path fields stay empty until Initialize runs,
 * and ExpandEnvVars and the help openers build their paths from ExecutableDirectory.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web;
using System.Globalization;
using System.Diagnostics;

namespace Cyreria.CyreriaProject
{
 public static class Project
 {
  public static string ExecutableFile;
  public static string ExecutableDirectory;
  public static string UserDataDirectory;
  public static string ConfigurationFile;
  public static string HelpFileName;
  /// <summary>
  /// Starts as an empty Exception rather than null and holds the last initialization or
  /// configuration error.
  /// </summary>
  public static Exception LastException;
  /// <summary>
  /// Keys are base names such as "DonateLink" plus language variants such as "DonateLink.de".
  /// </summary>
  private static Dictionary <string, string> _dicData;

  static Project()
  {
   Project.ExecutableFile = "";
   Project.ExecutableDirectory = "";
   Project.UserDataDirectory = "";
   Project.ConfigurationFile = "";
   Project.HelpFileName = "";
   Project.LastException = new Exception();
   _dicData = new Dictionary <string, string>();
   try
   {
    Project.HelpFileName = "Help.en.html";
    _dicData.Add("ProjectWebsite", @"https://www.vendor.example/en/software/wipefile");
    _dicData.Add("ProjectWebsite.de", @"https://www.vendor.example/de/software/wipefile");
    _dicData.Add("CompanyWebsite", @"https://www.vendor.example/");
    _dicData.Add("CompanyWebsite.de", @"https://www.vendor.example/de/");
    _dicData.Add("LicenseLink", @"https://www.vendor.example/en/license-agreement-freeware");
    _dicData.Add("LicenseLink.de", @"https://www.vendor.example/de/lizenzvertrag-freeware");
    _dicData.Add("DonateLink", @"https://www.vendor.example/en/support");
    _dicData.Add("DonateLink.de", @"https://www.vendor.example/de/unterstuetzung");
    // UrlEncode turns spaces into '+', which a mailto link does not treat as a space, so each '+'
    // is replaced by "%20"; for example "App 1.0 - Feedback" becomes "App%201.0%20-%20Feedback".
    _dicData.Add("FeedbackLink", @"mailto:info@vendor.example?subject=" + HttpUtility.UrlEncode(String.Format(@"{0} {1} - Feedback", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion)).Replace(@"+", @"%20") + @"&body=" + HttpUtility.UrlEncode(@"(Please enter your feedback or feature-request here in English or German.)").Replace(@"+", @"%20"));
    _dicData.Add("FeedbackLink.de", @"mailto:info@vendor.example?subject=" + HttpUtility.UrlEncode(String.Format(@"{0} {1} - Feedback", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion)).Replace(@"+", @"%20") + @"&body=" + HttpUtility.UrlEncode(@"(Bitte geben Sie hier Ihr Feedback oder Ihren Feature-Vorschlag ein.)").Replace(@"+", @"%20"));
    _dicData.Add("BugReportLink", @"mailto:info@vendor.example?subject=" + HttpUtility.UrlEncode(String.Format(@"{0} {1} - Bug Report", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion)).Replace(@"+", @"%20") + @"&body=" + HttpUtility.UrlEncode(@"(Please describe the bug or problem here in English or German.)").Replace(@"+", @"%20"));
    _dicData.Add("BugReportLink.de", @"mailto:info@vendor.example?subject=" + HttpUtility.UrlEncode(String.Format(@"{0} {1} - Fehlerbericht", System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ProductVersion)).Replace(@"+", @"%20") + @"&body=" + HttpUtility.UrlEncode(@"(Bitte beschreiben Sie hier den Fehler oder das Problem.)").Replace(@"+", @"%20"));
   }
   catch (Exception oException)
   {
    // Any failure while filling the table shows an error message and asks the application to exit.
    System.Windows.Forms.MessageBox.Show(Lng.Str("Init.MessageBox.InitError.Text", "Error while initializing the application.\r\n\r\nMessage:\r\n{0}", oException.Message), System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
    System.Windows.Forms.Application.Exit();
   }
  }

  /// <summary>
  /// Cancel is returned when the user dismisses the first-run portable prompt; Error is returned
  /// after a failure has been shown to the user.
  /// </summary>
  public enum EInitializeResult
  {
   Success = 0,
   Cancel = 1,
   Error = 2
  }

  public static EInitializeResult Initialize()
  {
   XmlAppSettings oXmlConfiguration;
   // For example, a German system UI yields "de".
   string sDefaultISOCode = CultureInfo.InstalledUICulture.TwoLetterISOLanguageName.ToLowerInvariant();
   DialogResult drAnswer;
   string sDataPath;

   try
   {
    // Get application executable variables
    Project.ExecutableFile = Assembly.GetExecutingAssembly().Location;
    Project.ExecutableDirectory = Path.GetDirectoryName(Project.ExecutableFile);
    Project.ConfigurationFile = Path.Combine(Project.ExecutableDirectory, @"Configuration.xml");
    Lng.LanguageDirectory = Path.Combine(Project.ExecutableDirectory, @"Languages");

    // Load language list
    Lng.GetLanguageList();

    // Load language depending on the current culture:
    if (!Lng.LoadLanguage("", sDefaultISOCode)) Lng.LoadLanguage("", "en");
    // The culture language falls back to ISO "en", and after any failed load Lng is on the
    // internal default, so the stored name is always the one actually in use.
    Settings.General.Language = Lng.CurrentName;

    // Check if configuration file exist, if not ask to use portable and create file
    if (!File.Exists(Project.ConfigurationFile))
    {
     // Asked only when no configuration file exists; Cancel or closing the box ends initialization
     // without writing anything.
     drAnswer = MessageBox.Show(Lng.Str("Init.MessageBox.Config.Text", "Do you want to use {APPNAME} portable?\r\n\r\nSelect \"Yes\" to save the user data in the program folder (portable).\r\n\r\nSelect \"No\" to save the user data in the folder for application data of the current user."), System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
     switch (drAnswer)
     {
      case DialogResult.Yes:
       // The placeholder is stored literally and expanded by ExpandEnvVars at every start, so the
       // setting still resolves after the program folder moves.
       sDataPath = @"%SELF_APPDIR%";
       break;
      case DialogResult.No:
       sDataPath = @"%SELF_APPDATA%";
       break;
      default:
       return EInitializeResult.Cancel;
     }
     oXmlConfiguration = new XmlAppSettings();
     oXmlConfiguration.CreateRootNode("Configuration");
     oXmlConfiguration.SetValue("Locations.UserData", sDataPath);
     if (!oXmlConfiguration.SaveToFile(Project.ConfigurationFile))
     {
      Project.LastException = oXmlConfiguration.LastException;
      // The two values are joined with '\0' for Lng.Str: the exception message becomes {0} and the
      // file path becomes {1}.
      System.Windows.Forms.MessageBox.Show(Lng.Str("Init.MessageBox.SaveError.Text", "Error while saving configuration file \"{1}\".\r\n\r\nPlease make sure that the disk and file are not write-protected and that you have write permission for the folder and file.\r\n\r\nMessage:\r\n{0}", oXmlConfiguration.LastException.Message + "\0" + Project.ConfigurationFile), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
      return EInitializeResult.Error;
     }
    }

    // Load configuration file
    oXmlConfiguration = new XmlAppSettings();
    // The file is loaded even right after it has been created, so first and later runs take the
    // same path from here on.
    if (!oXmlConfiguration.LoadFromFile(Project.ConfigurationFile))
    {
     Project.LastException = oXmlConfiguration.LastException;
     System.Windows.Forms.MessageBox.Show(Lng.Str("Init.MessageBox.LoadError.Text", "Error while loading configuration file \"{1}\".\r\n\r\nMessage:\r\n{0}", oXmlConfiguration.LastException.Message + "\0" + Project.ConfigurationFile), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
     return EInitializeResult.Error;
    }
    // "%SELF_APPDIR%" is passed as the default value, which selects the portable location.
    Project.UserDataDirectory = Project.ExpandEnvVars(oXmlConfiguration.GetValueString("Locations.UserData", "%SELF_APPDIR%"));
    try
    {
     // Errors while creating the directory are ignored, and Settings.Filename still points into
     // it.
     Directory.CreateDirectory(Project.UserDataDirectory);
    }
    catch
    {
    }
    Settings.Filename = Path.Combine(Project.UserDataDirectory, "Settings.xml");
   }
   catch (Exception oException)
   {
    Project.LastException = oException;
    System.Windows.Forms.MessageBox.Show(Lng.Str("Init.MessageBox.InitError.Text", "Error while initializing the application.\r\n\r\nMessage:\r\n{0}", oException.Message), System.Windows.Forms.Application.ProductName, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
    return EInitializeResult.Error;
   }
   return EInitializeResult.Success;
  }

  /// <summary>
  /// GetData("DonateLink", "de") returns the ".de" entry; GetData("DonateLink", "fr") falls back to
  /// the base entry; an unknown or empty key returns "".
  /// </summary>
  public static string GetData(string sKey, string sISOCode = "")
  {
   if (string.IsNullOrEmpty(sKey))
    return "";
   if ((!string.IsNullOrEmpty(sISOCode)))
   {
    if (_dicData.ContainsKey(sKey + "." + sISOCode)) return _dicData[sKey + "." + sISOCode];
    if (_dicData.ContainsKey(sKey)) return _dicData[sKey];
    return "";
   }
   if (_dicData.ContainsKey(sKey)) return _dicData[sKey];
   return "";
  }

  /// <summary>
  /// System variables are expanded first; unknown names such as %SELF_APPDIR% are left untouched by
  /// that step and are replaced afterwards. %SELF_USERDATADIR% also maps to the executable
  /// directory, and %SELF_APPDATA% maps to %APPDATA%\&lt;ProductName&gt;. Any exception is
  /// swallowed and the path expanded so far is returned.
  /// </summary>
  public static string ExpandEnvVars(string sPath)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   try
   {
    sPath = Environment.ExpandEnvironmentVariables(sPath);
    // Both this check and the replacements are case-sensitive, so a lowercase token stays
    // unexpanded.
    if (sPath.Contains("%SELF_"))
    {
     sPath = sPath.Replace(@"%SELF_APPDIR%", Project.ExecutableDirectory);
     sPath = sPath.Replace(@"%SELF_USERDATADIR%", Project.ExecutableDirectory);
     sPath = sPath.Replace(@"%SELF_LANGUAGEDIR%", Path.Combine(Project.ExecutableDirectory, @"Languages"));
     sPath = sPath.Replace(@"%SELF_HELPDIR%", Path.Combine(Project.ExecutableDirectory, @"Help"));
     sPath = sPath.Replace(@"%SELF_APPDATA%", Path.Combine(Environment.ExpandEnvironmentVariables(@"%APPDATA%"), System.Windows.Forms.Application.ProductName));
    }
   }
   catch
   {
   }
   return sPath;
  }

  public static void OpenLink(string sLink)
  {
   if (string.IsNullOrWhiteSpace(sLink)) return;
   try
   {
    Process.Start(sLink);
   }
   catch
   {
    // Any failure to start the link is reported in a localized message box and is not rethrown.
    MessageBox.Show(Lng.Str("General.MessageBox.OpenLinkError.Text", "The link to \"{0}\" can not be open.", sLink), Lng.Str("General.MessageBox.OpenLinkError.Title", "Open Link"), MessageBoxButtons.OK, MessageBoxIcon.Error);
   }
  }

  public static void OpenHelpHtmlFile(string sFilename, string sAnchor = "")
  {
   // Path.Combine returns sFilename unchanged when it is already rooted, as it is when called from
   // OpenHelpHtml, so both absolute and relative names work.
   string sHelpFile = Path.Combine(Project.ExecutableDirectory, "Help", sFilename);
   string sCommand;
   // The returned value is the program to start; sCommand receives its argument template, where
   // "%1" is replaced by the file URI, or the URI is appended when "%1" is absent.
   string sCommandLine = Fnc.GetDefaultWebBrowserExecutable(out sCommand);
   if (sAnchor != "")
   {
    sAnchor = "#" + HttpUtility.UrlPathEncode(sAnchor);
   }
   // UrlPathEncode turns spaces into "%20" but leaves '#' as it is, so '#' in the folder path is
   // escaped as "%23" to keep it from being read as the start of the anchor.
   string sFilenameURI = "file:///" + HttpUtility.UrlPathEncode(sHelpFile).Replace("#", "%23") + sAnchor;
   if (sCommand.Contains("%1"))
   {
    sCommand = sCommand.Replace("%1", sFilenameURI);
   }
   else
   {
    sCommand = sCommand + " " + sFilenameURI;
   }
   try
   {
    Process.Start(sCommandLine, sCommand);
   }
   catch
   {
    MessageBox.Show(Lng.Str("General.MessageBox.HelpError.Text", "The help file \"{0}\" can not be open.", sHelpFile), Lng.Str("General.MessageBox.HelpError.Title", "Help"), MessageBoxButtons.OK, MessageBoxIcon.Error);
   }
  }

  public static void OpenHelpHtml(string sAnchor = "")
  {
   // A language can name its own help file through "Language.HelpFile"; otherwise
   // "Help.<iso>.html" is tried, for example "Help.de.html". A blank name or a missing file falls
   // back to "Help.en.html".
   string sHelpFileName = Lng.Str("Language.HelpFile", "Help." + Lng.CurrentISOCode + ".html");
   sHelpFileName = sHelpFileName.Trim();
   if (sHelpFileName == "") sHelpFileName = Project.HelpFileName;
   string sFilename = Path.Combine(Project.ExecutableDirectory, "Help", sHelpFileName);
   if (!File.Exists(sFilename)) sFilename = Path.Combine(Project.ExecutableDirectory, "Help", Project.HelpFileName);
   OpenHelpHtmlFile(sFilename, sAnchor);
  }
 }
}
