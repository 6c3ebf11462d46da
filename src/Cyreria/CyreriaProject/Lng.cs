/*
 * Loads user-interface strings from language files and serves them by key, falling back to
 * built-in default texts. GetLanguageList builds a name-sorted list with an internal English entry
 * plus one entry for each "*.lng" file named "<iso>.<Name>.lng" found in LanguageDirectory.
 * LoadLanguage picks an entry by index, name or ISO code and fills the shared key table through
 * LoadLanguageFile, or resets to the internal default. Str reads that table and uses the formatted
 * default text when the key is missing or the table is empty. GetLanguageList must run before
 * LoadLanguage; with an empty list every load falls back to the default.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace Cyreria.CyreriaProject
{
 public static class Lng
 {
  /// <summary>
  /// Must be set before GetLanguageList runs; an empty or missing directory makes the file search
  /// throw, and GetLanguageList then returns false.
  /// </summary>
  public static string LanguageDirectory = "";
  /// <summary>
  /// CurrentName and CurrentISOCode describe the language in use and are set only by
  /// UseDefaultLanguage or a successful LoadLanguage.
  /// </summary>
  public static string CurrentName = "";
  public static string CurrentISOCode = "";
  private static List <CLanguageInfo> _lLanguages = new List <CLanguageInfo>();
  /// <summary>
  /// Maps keys to texts already passed through FormatLangStr; an empty table means every Str call
  /// returns its default text.
  /// </summary>
  private static Hashtable _htLanguage = new Hashtable();
  public const string DefaultName = "English (internal)";
  public const string DefaultISOCode = "en";
  /// <summary>
  /// The internal English entry has an empty LanguageFile and is recognised by its Name, not by its
  /// file.
  /// </summary>
  private class CLanguageInfo
  {
   public string LanguageFile = "";
   public string Name = "";
   public string ISOCode = "";
  }

  public static void UseDefaultLanguage()
  {
   // Use the internally build-in English language.
   _htLanguage.Clear();
   CurrentName = DefaultName;
   CurrentISOCode = DefaultISOCode;
  }

  /// <summary>
  /// Items are added in list order, so a combo box index equals a list index and can be passed
  /// straight to GetLanguageNameByIndex or LoadLanguage(int); if no name matches CurrentName,
  /// nothing is selected after the clear.
  /// </summary>
  public static void UpdateLanguageListComboBox(ComboBox cmbComboBox)
  {
   cmbComboBox.Items.Clear();
   int iItem;
   foreach (CLanguageInfo oLangInfo in _lLanguages)
   {
    iItem = cmbComboBox.Items.Add(oLangInfo.Name);
    if (oLangInfo.Name == Lng.CurrentName)
    {
     cmbComboBox.SelectedIndex = iItem;
    }
   }
  }

  public static string GetLanguageNameByIndex(int iLanguageIndex)
  {
   if (_lLanguages.Count == 0) return Lng.DefaultName;
   if ((iLanguageIndex < 0) || (iLanguageIndex >= _lLanguages.Count)) return Lng.DefaultName;
   return _lLanguages[iLanguageIndex].Name;
  }

  public static bool GetLanguageList()
  {
   // This function read the language directory and fills the _lLanguages.
   // Note: Empty the language list before!
   CLanguageInfo oLangInfo;
   string sISOCode;
   string sLanguageName;
   string [] sLangs = null;
   _lLanguages.Clear();

   // The internal entry is added first, so it stays in the list even when reading the directory
   // fails.
   oLangInfo = new CLanguageInfo();
   oLangInfo.Name = Lng.DefaultName;
   oLangInfo.ISOCode = Lng.DefaultISOCode;
   oLangInfo.LanguageFile = "";
   _lLanguages.Add(oLangInfo);

   try
   {
    sLangs = GetFiles(Lng.LanguageDirectory, "*.lng", SearchOption.TopDirectoryOnly);
    foreach (string sLanguageFile in sLangs)
    {
     // For example "de.Deutsch.lng" gives ISO code "de" and name "Deutsch"; a base name without a
     // dot is skipped.
     if (SplitFileName(Path.GetFileNameWithoutExtension(sLanguageFile), out sISOCode, out sLanguageName))
     {
      oLangInfo = new CLanguageInfo();
      oLangInfo.Name = sLanguageName;
      oLangInfo.ISOCode = sISOCode;
      oLangInfo.LanguageFile = sLanguageFile;
      _lLanguages.Add(oLangInfo);
     }
    }
   }
   catch
   {
    // On failure the list keeps the entries added so far and is left unsorted.
    return false;
   }

   // Sort by name
   _lLanguages.Sort(delegate(CLanguageInfo x, CLanguageInfo y)
   {
    // Sorting is by display name, so the position of the internal entry depends on how it compares
    // with the file names.
    return x.Name.CompareTo(y.Name);
   });

   return true;
  }

  public static bool LoadLanguage(int iLanguageIndex)
  {
   if (_lLanguages.Count == 0)
   {
    Lng.UseDefaultLanguage();
    return false;
   }
   if ((iLanguageIndex < 0) || (iLanguageIndex >= _lLanguages.Count))
   {
    Lng.UseDefaultLanguage();
    return false;
   }
   CLanguageInfo oLangInfo = _lLanguages[iLanguageIndex];
   // The internal entry is matched by name, so loading it just clears the table and reads no file.
   if (oLangInfo.Name == Lng.DefaultName)
   {
    // Use the internally build-in English language.
    Lng.UseDefaultLanguage();
    return true;
   }
   if (LoadLanguageFile(oLangInfo.LanguageFile))
   {
    Lng.CurrentName = oLangInfo.Name;
    Lng.CurrentISOCode = oLangInfo.ISOCode;
    return true;
   }
   // A file that cannot be read leaves the internal default active and reports false.
   Lng.UseDefaultLanguage();
   return false;
  }

  /// <summary>
  /// A non-empty name takes priority and the ISO code is used only when the name is empty; the
  /// first match in sorted order wins. For example, ("", "de") loads the first entry whose ISO code
  /// is "de".
  /// </summary>
  public static bool LoadLanguage(string sLanguageName, string sISOCode = "")
  {
   if (sLanguageName == null) sLanguageName = "";
   if (sISOCode == null) sISOCode = "";

   for (int iIndex = 0; iIndex < _lLanguages.Count; iIndex++)
   {
    if (sLanguageName.Length > 0)
    {
     if (sLanguageName == _lLanguages[iIndex].Name) return LoadLanguage(iIndex);
    }
    else
    {
     if (sISOCode == _lLanguages[iIndex].ISOCode) return LoadLanguage(iIndex);
    }
   }

   Lng.UseDefaultLanguage();
   return false;
  }

  public static bool LoadLanguageFile(string sLanguageFile)
  {
   // The table is cleared first, so keys from a previously loaded language never survive into the
   // new one.
   UseDefaultLanguage();

   if (String.IsNullOrEmpty(sLanguageFile)) return false;
   if (!File.Exists(sLanguageFile)) return false;
   try
   {
    string sLineEntry;
    string sKey;
    string sValue;
    int iIndex;

    StreamReader oStreamReader = new StreamReader(sLanguageFile);
    while (!oStreamReader.EndOfStream)
    {
     // Lines are left-trimmed first, so indented comment lines starting with '#', an apostrophe or
     // "//" are skipped as well.
     sLineEntry = oStreamReader.ReadLine().TrimStart();
     if (sLineEntry.Length == 0) continue;
     if (sLineEntry[0] == '#') continue;
     if (sLineEntry[0] == '\'') continue;
     if ((sLineEntry.Length >= 2) && (sLineEntry[0] == '/') && (sLineEntry[1] == '/')) continue;
     // Only the first '=' splits a line, so values may contain '='.
     iIndex = sLineEntry.IndexOf('=');
     if (iIndex < 0) continue;
     sKey = sLineEntry.Substring(0, iIndex).Trim();
     // The value keeps its leading spaces: "A.B = Hi" gives key "A.B" and value " Hi". Trailing
     // spaces are trimmed before FormatLangStr, so a trailing space can only be kept with "\s".
     sValue = sLineEntry.Substring(iIndex + 1).TrimEnd();
     sValue = FormatLangStr(sValue);
     try
     {
      // If a key appears twice, the later line wins.
      if (_htLanguage.ContainsKey(sKey))
       _htLanguage[sKey] = sValue;
      else
       _htLanguage.Add(sKey, sValue);
     }
     catch
     {
     }
    }
    oStreamReader.Close();
   }
   catch
   {
    return false;
   }
   return true;
  }

  /// <summary>
  /// sParams holds the values separated by '\0'; the value at index n replaces every "{n}". "{{}"
  /// and "{}}" are parked as control characters during substitution and then turned into literal
  /// braces. Example: "{{}0{}}" becomes "\x01" + "0" + "\x02", which contains no "{0}", so the
  /// result is the literal "{0}".
  /// </summary>
  public static string Str(string sId, string sDefault, string sParams)
  {
   // Example:
   //  Lng.Str("MyText.Example", "First value '{0}', second value '{1}'!", "Blue\0Orange")
   //  returns  "First value 'Blue', second value 'Orange'"
   //  if no language string for the sId exist!

   string sText = Lng.Str(sId, sDefault);
   sText = sText.Replace("{{}", "\x001"); // escape '{{}' e.g. in '{{}text{}}'
   sText = sText.Replace("{}}", "\x002"); // escape '{}}' e.g. in '{{}text{}}'
   string sParameter = sParams;
   // Split always yields at least one element; an empty sParams gives one empty value, so "{0}" is
   // replaced by "".
   string [] sValues = sParameter.Split(new char [] {'\0'});
   if (sValues.Length > 0)
   {
    for (int iIndex = 0; iIndex < sValues.Length; iIndex++)
    {
     sText = sText.Replace("{" + iIndex.ToString() + "}", sValues[iIndex]);
    }
   }
   sText = sText.Replace("\x001", "{");
   sText = sText.Replace("\x002", "}");
   return sText;
  }

  /// <summary>
  /// Texts from a file were formatted when loaded, so only the default is formatted here.
  /// </summary>
  public static string Str(string sId, string sDefault)
  {
   // Example:
   //  Lng.Str("MyText.Example", "Some example text!")  -->  returns  "Some example text!"
   //  if no language string for the sId exist!

   if (_htLanguage.Count < 1) return Lng.FormatLangStr(sDefault);
   string sText = (string) _htLanguage[sId];
   if (sText == null) sText = Lng.FormatLangStr(sDefault);
   return sText;
  }

  public static string Str(string sId)
  {
   // Example:  Lng.Str("MyText.Example")  -->  returns ""  if no language string for the sId exist!

   return Lng.Str(sId, "");
  }

  /// <summary>
  /// The split count of 2 means only the first dot separates the parts: "pt.Portuguese.BR" gives
  /// ISO code "pt" and name "Portuguese.BR".
  /// </summary>
  private static bool SplitFileName(string sFilename, out string sISOCode, out string sLanguageName)
  {
   sISOCode = "";
   sLanguageName = "";
   string [] sValues;

   try
   {
    sValues = sFilename.Split(new char [] {'.'}, 2);
    if ((sValues.Length != 2)) return false;
   }
   catch
   {
    return false;
   }
   sISOCode = sValues[0];
   sLanguageName = sValues[1];
   return true;
  }

  /// <summary>
  /// Turns escape markers into real characters: "\w" becomes CR+LF, and "{END}" is removed, which
  /// lets a value end with a marker that TrimEnd would not strip.
  /// </summary>
  private static string FormatLangStr(string sString)
  {
   sString = sString.Replace(@"{APPNAME}", System.Windows.Forms.Application.ProductName);
   sString = sString.Replace(@"{END}", @"");
   sString = sString.Replace(@"\s", @" ");     // Space
   sString = sString.Replace(@"\r", "\r"); // Carriage Return (CR)
   sString = sString.Replace(@"\n", "\n"); // Line Feed (LF)
   sString = sString.Replace(@"\t", "\t"); // Tab
   sString = sString.Replace(@"\w", "\r\n"); // Carriage Return (CR) + Line Feed (LF)
   return sString;
  }

  /// <summary>
  /// Directory.GetFiles with a three-character extension mask can also return longer extensions
  /// such as ".lngx", so each name is checked again against an anchored, case-insensitive regex
  /// built from the mask. For example "*.lng" becomes "^.*\.lng$"; '?' becomes ".?", which matches
  /// zero or one character.
  /// </summary>
  private static string [] GetFiles(string sPath, string sFileMask, SearchOption soSearchOption)
  {
   string [] sFilename = new string [0];
   sFilename = Directory.GetFiles(sPath, sFileMask, soSearchOption);
   if (sFilename.Length == 0) return sFilename;

   sFileMask = sFileMask.Replace(".", @"\.");
   sFileMask = sFileMask.Replace("*", @".*");
   sFileMask = sFileMask.Replace("?", @".?");
   sFileMask = @"^" + sFileMask + "$";

   System.Text.RegularExpressions.Regex oRegEx = new System.Text.RegularExpressions.Regex(sFileMask, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.CultureInvariant);
   System.Collections.ArrayList aList = new System.Collections.ArrayList();

   foreach (string sFile in sFilename)
   {
    if (oRegEx.IsMatch(Path.GetFileName(sFile))) aList.Add(sFile);
   }

   return (string []) aList.ToArray(typeof(string));
  }
 }
}
