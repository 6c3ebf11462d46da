/*
 * Supplies translated UI text from a static id-to-string table filled from .lng files in
 * LanguagePath. LoadLanguage reads a file into the table, optionally on top of a fallback
 * language, and records CurrentLanguage. Str looks ids up and returns the caller's default when
 * the table is empty or the id is missing. The list helpers offer DefaultLanguageName first, then
 * one entry for each .lng file found.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;

internal class Lng
{
  public const string DefaultLanguageName = "Deutsch (intern)";
  public const string FallbackLanguageName = "English";

  /// <summary>
  /// Shared by all loads. Values are stored already passed through FormatLangStr, and a later line
  /// for the same id replaces an earlier one.
  /// </summary>
  private static Hashtable htLanguage = new Hashtable();

  public static string LanguagePath = "";
  public static string CurrentLanguage = "";


  /// <summary>
  /// Rebuilds the submenu and checks the item whose text equals CurrentLanguage. If the folder
  /// can't be listed, the catch leaves only the default item.
  /// </summary>
  public static void UpdateLanguageListMenu(ToolStripMenuItem mnuItem, EventHandler onClick)
  {
    string sLang;
    ToolStripItem item;
    string[] asFiles = null;

    mnuItem.DropDownItems.Clear();

    item = mnuItem.DropDownItems.Add(DefaultLanguageName, null, onClick);
    ((ToolStripMenuItem)item).Checked = (CurrentLanguage == DefaultLanguageName);

    try
    {
      asFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);
      foreach (string sFile in asFiles)
      {
        // Cuts the four-character .lng suffix and then the directory, so
        // C:\App\Languages\English.lng becomes English.
        sLang = sFile.Substring(0, sFile.Length - 4);
        sLang = sLang.Substring(sLang.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        item = mnuItem.DropDownItems.Add(sLang, null, onClick);
        ((ToolStripMenuItem)item).Checked = (sLang == CurrentLanguage);
      }
    }
    catch {}
  }


  public static void UpdateLanguageListComboBox(ComboBox cmbComboBox)
  {
    string sLang;
    string[] asFiles = null;

    cmbComboBox.Items.Clear();
    cmbComboBox.Items.Add(DefaultLanguageName);

    try
    {
      asFiles = GetFiles(LanguagePath, "*.lng", SearchOption.TopDirectoryOnly);
      foreach (string sFile in asFiles)
      {
        sLang = sFile.Substring(0, sFile.Length - 4);
        sLang = sLang.Substring(sLang.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        cmbComboBox.Items.Add(sLang);
      }
    }
    catch {}

    // Falls back to index 0, the default entry, when CurrentLanguage has no matching file.
    int iIndex = cmbComboBox.Items.IndexOf(CurrentLanguage);
    if ((iIndex < 0) || (iIndex >= cmbComboBox.Items.Count)) iIndex = 0;
    cmbComboBox.SelectedIndex = iIndex;
  }


  public static bool LoadLanguage(string sLanguageName)
  {
    return LoadLanguage(sLanguageName, FallbackLanguageName);
  }


  /// <summary>
  /// Loads the fallback into a cleared table, then overlays the requested file without clearing it,
  /// so ids the requested file lacks keep their fallback text. Only the requested load's result is
  /// returned, and names compare case-insensitively.
  /// </summary>
  public static bool LoadLanguage(string sLanguageName, string sFallbackLanguageName)
  {
    if (sLanguageName == null) sLanguageName = "";
    if (sFallbackLanguageName == null) sFallbackLanguageName = "";

    if (sLanguageName.Equals(DefaultLanguageName, StringComparison.InvariantCultureIgnoreCase)) return LoadLanguage("", true);
    // Asking for the fallback itself reads that file once, into a cleared table.
    if (sLanguageName.Equals(sFallbackLanguageName, StringComparison.InvariantCultureIgnoreCase)) sFallbackLanguageName = "";
    
    if (sFallbackLanguageName != "")
    {
      LoadLanguage(sFallbackLanguageName, true);
      return LoadLanguage(sLanguageName, false);
    }
    else
    {
      return LoadLanguage(sLanguageName, true);
    }
  }


  public static bool LoadLanguage(string sLanguageName, bool bClearLanguageStrings)
  {
    // Any failed load leaves CurrentLanguage at DefaultLanguageName; the requested name is set
    // only after the whole file has been read.
    CurrentLanguage = DefaultLanguageName;
    if (sLanguageName == null) sLanguageName = "";

    string sFile = LanguagePath + sLanguageName + ".lng";

    if (bClearLanguageStrings)
    {
      htLanguage.Clear();
    }

    if (!File.Exists(sFile))
    {
      return false;
    }

    try
    {
      StreamReader sr = new StreamReader(sFile);

      while (!sr.EndOfStream)
      {
        string sLine = sr.ReadLine().TrimStart();

        if (sLine.Length == 0) continue;
        if (sLine[0] == '#') continue;
        if (sLine[0] == '\'') continue;
        if (sLine.Length >= 2) if ((sLine[0] == '/') && (sLine[1] == '/')) continue;

        // Splits at the first '=', so values may contain '='. Lines without one are ignored. A
        // space after '=' is kept because only the value's end is trimmed.
        int iPos = sLine.IndexOf('=');
        if (iPos >= 0)
        {
          string sId = sLine.Substring(0, iPos).Trim();
          string sStr = sLine.Substring(iPos + 1).TrimEnd();

          sStr = FormatLangStr(sStr);

          try
          {
            if (htLanguage.ContainsKey(sId))
            {
              htLanguage[sId] = sStr;
            }
            else
            {
              htLanguage.Add(sId, sStr);
            }
          }
          catch {}
        }
      }
      sr.Close();
    }
    catch
    {
      return false;
    }

    CurrentLanguage = sLanguageName;

    return true;
  }


  /// <summary>
  /// Fills {0}, {1}, ... from sParams split at NUL characters. {{} and {}} stand for literal braces
  /// and are parked as \x01 and \x02 so the placeholder pass can't touch them. If id X isn't
  /// loaded, Str("X", "{0} setup", "App") gives "App setup".
  /// </summary>
  public static string Str(string sId, string sDefault, string sParams)
  {
    string s = Str(sId, sDefault);
    s = s.Replace("{{}", "\x01");
    s = s.Replace("{}}", "\x02");
    string[] asParams = sParams.Split('\0');
    if (asParams.Length > 0)
    {
      for (int i = 0; i < asParams.Length; i++)
        s = s.Replace("{" + i.ToString() + "}", asParams[i]);
    }
    s = s.Replace("\x01", "{");
    s = s.Replace("\x02", "}");

    return s;
  }

  public static string Str(string sId, string sDefault)
  {
    if (htLanguage.Count < 1) return FormatLangStr(sDefault);

    string s = (string)htLanguage[sId];
    if (s == null) s = FormatLangStr(sDefault);
    return s;
  }


  public static string Str(string sId)
  {
    return Str(sId, "");
  }


  private static string FormatLangStr(string sString)
  {
    // {END} is removed so trailing spaces survive the TrimEnd done at load: "Name: {END}" yields
    // "Name: ". \s becomes a space, \r, \n and \t become control characters, and \w becomes a CR
    // LF pair.
    sString = sString.Replace("{END}", "");
    sString = sString.Replace("\\s", " ");
    sString = sString.Replace("\\r", "\r");
    sString = sString.Replace("\\n", "\n");
    sString = sString.Replace("\\t", "\t");
    sString = sString.Replace("\\w", "\r\n");

    return sString;
  }


  private static string StrMid(string sString, int iStart, int iLength)
  {
    if (string.IsNullOrEmpty(sString)) return "";
    if (iStart > sString.Length) return "";
    if (iStart + iLength > sString.Length) iLength = sString.Length - iStart;
    return sString.Substring(iStart, iLength);
  }

  private static string StrMid(string sString, int iStart)
  {
    return StrMid(sString, iStart, sString.Length);
  }


  /// <summary>
  /// Returns the text after the last backslash, or "" when there is none, so such a path never
  /// matches in GetFiles.
  /// </summary>
  private static string GetFileName(string sFileName)
  {
    if (string.IsNullOrEmpty(sFileName)) return "";
    int iPos = sFileName.LastIndexOf('\\');
    if (iPos < 0) return "";
    return StrMid(sFileName, iPos + 1);
  }


  /// <summary>
  /// Re-checks each listed name against a regex built from the mask and keeps only full matches:
  /// "*.lng" becomes ^.*\.lng$, so a.lngx is dropped. A ? becomes .?, which matches zero or one
  /// character. Errors such as a missing folder propagate to the callers' catch blocks.
  /// </summary>
  private static string[] GetFiles(string sPath, string sFileMask, System.IO.SearchOption soSearchOption)
  {
    string[] sfile = new string[0];

    sfile = Directory.GetFiles(sPath, sFileMask, soSearchOption);

    if (sfile.Length == 0) return sfile;

    sFileMask = sFileMask.Replace(".", @"\.");
    sFileMask = sFileMask.Replace("*", ".*");
    sFileMask = sFileMask.Replace("?", ".?");
    sFileMask = "^" + sFileMask + "$";

    System.Text.RegularExpressions.Regex reMask = new System.Text.RegularExpressions.Regex(
          sFileMask,
          System.Text.RegularExpressions.RegexOptions.Compiled |
          System.Text.RegularExpressions.RegexOptions.IgnoreCase |
          System.Text.RegularExpressions.RegexOptions.CultureInvariant);
    ArrayList alFiles = new ArrayList();

    foreach (string sFile in sfile)
      if (reMask.IsMatch(GetFileName(sFile)))
        alFiles.Add(sFile);

    return (string[])alFiles.ToArray(typeof(string));
  }
}
