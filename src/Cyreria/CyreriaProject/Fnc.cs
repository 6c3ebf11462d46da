using System;
using System.IO;
using System.Text;

namespace Cyreria.CyreriaProject
{
 /// <summary>
 /// Path and file name helpers. Paths may use '\' or '/' as separator.
 /// </summary>
 public static class Fnc
 {
  private const string AppDirVar = "%SELF_APPDIR%";
  private static readonly char[] _acSlashes = new char[] { '\\', '/' };
  private static Random _RND = new Random();

  public static string GetFileName(string sPath)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   return sPath.Substring(sPath.LastIndexOfAny(_acSlashes) + 1);
  }

  /// <summary>
  /// The folder part of sPath, with its trailing slash when bWithSlash is set; "" without a folder.
  /// </summary>
  public static string GetFilePath(string sPath, bool bWithSlash)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   int iPos = sPath.LastIndexOfAny(_acSlashes);
   if (iPos < 0) return "";
   return sPath.Substring(0, bWithSlash ? iPos + 1 : iPos);
  }

  /// <summary>
  /// A name of random letters and digits as long as sOldName, so the name's length stays but
  /// nothing of the name or its extension.
  /// </summary>
  public static string GetRandomFileName(string sOldName)
  {
   const string sChars = "abcdefghijklmnopqrstuvwxyz0123456789";
   int iLength = Math.Max(1, string.IsNullOrEmpty(sOldName) ? 0 : sOldName.Length);
   StringBuilder sb = new StringBuilder(iLength);
   lock (_RND)
   {
    for (int i = 0; i < iLength; i++) sb.Append(sChars[_RND.Next(sChars.Length)]);
   }
   return sb.ToString();
  }

  /// <summary>
  /// Returns sName when nothing in sPath has that name (unless bAlwaysAddNumber), else the first
  /// "name{sSeparator}n.ext" with n = 1, 2, ... that is still free.
  /// </summary>
  public static string GetUniqueFileName(string sPath, string sName, string sSeparator, bool bAlwaysAddNumber)
  {
   sPath = AddPathSlash(sPath);
   if (!bAlwaysAddNumber && !File.Exists(sPath + sName) && !Directory.Exists(sPath + sName)) return sName;
   string sBase = Path.GetFileNameWithoutExtension(sName);
   string sExt = Path.GetExtension(sName);
   string sNewName;
   int i = 1;
   do
   {
    sNewName = sBase + sSeparator + i.ToString() + sExt;
    i++;
   } while (File.Exists(sPath + sNewName) || Directory.Exists(sPath + sNewName));
   return sNewName;
  }

  public static string AddPathSlash(string sPath)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   if (sPath.EndsWith("\\") || sPath.EndsWith("/")) return sPath;
   return sPath + "\\";
  }

  /// <summary>
  /// Drops trailing slashes, but a root "/" or "\" stays as it is.
  /// </summary>
  public static string RemovePathSlash(string sPath)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   string sResult = sPath.TrimEnd(_acSlashes);
   return (sResult == "") ? sPath.Substring(0, 1) : sResult;
  }

  /// <summary>
  /// Expands the system's %VAR% variables and the program folder's token from UseAppEnvVars.
  /// </summary>
  public static string ExpandEnvVars(string sPath)
  {
   if (string.IsNullOrEmpty(sPath)) return "";
   sPath = Environment.ExpandEnvironmentVariables(sPath);
   return sPath.Replace(AppDirVar, RemovePathSlash(WipeFile.Settings.Config.AppPath));
  }

  /// <summary>
  /// Puts the token for the program folder in place of that folder at the start of sPath, so a
  /// stored path follows the program when its folder moves.
  /// </summary>
  public static string UseAppEnvVars(string sPath)
  {
   string sAppPath = RemovePathSlash(WipeFile.Settings.Config.AppPath);
   if (string.IsNullOrEmpty(sPath) || sAppPath == "") return sPath;
   if (!sPath.StartsWith(sAppPath, StringComparison.OrdinalIgnoreCase)) return sPath;
   if (sPath.Length > sAppPath.Length && sPath.IndexOfAny(_acSlashes, sAppPath.Length) != sAppPath.Length) return sPath;
   return AppDirVar + sPath.Substring(sAppPath.Length);
  }
 }
}
