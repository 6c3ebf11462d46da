using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Static command-line parser over Arguments. FindOption may rewrite entries in Arguments, so every
/// later call sees the marked state.
/// </summary>
internal class CmdLine {
  public static string[] Arguments = { };
  public static string[] OptionMarker = { "/", "--", "-" };
  public static string[] ValueDelimiter = { "=", ":" };

  /// <summary>
  /// Finds a command line option and returns its index. If the option was found and has a value, returns that value.
  /// </summary>
  /// <param name="Option">Name of the option to find.</param>
  /// <param name="Value">If the option was found, returns its value, otherwise returns an empty string.</param>
  /// <param name="StartIndex">The argument index to start searching at. Passing a number < 0 is equivalent to 0.</param>
  /// <param name="IgnoreCase">If set to true, the case-insensitive comparison will be used, otherwise case-sensitive.</param>
  /// <param name="AllowNextArgAsValue">If set to true and the option does not have a value, the following non-option argument will be returned (and excluded from further processing).</param>
  /// <returns>An integer containing the index of the first argument that matches the option (or -1 if no match is found). Returns the <i>Value</i> parameter containing the option value (if any).</returns>
  public static int FindOption(string Option, ref string Value, int StartIndex = 0, bool IgnoreCase = true, bool AllowNextArgAsValue = false) {
    Value = "";
    if (Arguments == null) { return -1; }
    if (Arguments.Length == 0) { return -1; }
    string arg = "";
    string remainder = "";
    bool foundMarker = false;
    StringComparison stringComparison = StringComparison.CurrentCulture;
    if (IgnoreCase) { stringComparison = StringComparison.CurrentCultureIgnoreCase; }
    if (Option == null) { Option = ""; }
    Option = Option.Trim();
    if (StartIndex < 0) { StartIndex = 0; }
    for (int i = StartIndex; i < Arguments.Length; i++) {
      // Null or empty arguments are skipped in both modes.
      if (!String.IsNullOrEmpty(Arguments[i])) {
        arg = Arguments[i];
        foundMarker = false;
        // Markers are tried in array order and the first match wins, so "--" comes before "-" and
        // "--x" leaves "x" as the name.
        foreach (string marker in OptionMarker) {
          if (arg.StartsWith(marker, stringComparison)) {
            arg = arg.Substring(marker.Length);
            foundMarker = true;
            break;
          }
        }
        if (!foundMarker) {
          // An empty or null Option switches to non-option mode: the first argument without a
          // marker is returned with itself as Value.
          if (Option.Length == 0) {
            // Arguments marked with "\x01" were taken as a following option's value and are not
            // reported as non-option parameters.
            if (!arg.StartsWith("\x01", StringComparison.Ordinal)) {
              Value = arg;
              return i;
            }
          }
        } else {
          if (Option.Length > 0) {
            // An exact-length match is a bare option; a longer argument can only match if a
            // delimiter follows the name, so "/verbose" does not match option "verb".
            if (arg.Length == Option.Length) {
              if (arg.Equals(Option, stringComparison)) {
                // Only a bare option takes the next argument as its value, and that argument is
                // used even if it starts with a marker.
                if ((AllowNextArgAsValue) && ((i + 1) < Arguments.Length)) {
                  if (Arguments[i + 1].StartsWith("\x01", StringComparison.Ordinal)) {
                    Value = Arguments[i + 1].Substring(1);
                  } else {
                    Value = Arguments[i + 1];
                    // Prefixing "\x01" marks this argument as consumed as an option value; the
                    // non-option search skips it, and a later FindOption still returns it with the
                    // marker stripped.
                    Arguments[i + 1] = "\x01" + Arguments[i + 1];
                  }
                }
                return i;
              }
            } else {
              if ((arg.Length > Option.Length) && (arg.StartsWith(Option, stringComparison))) {
                remainder = arg.Substring(Option.Length);
                foreach (string Delimiter in ValueDelimiter) {
                  if (remainder.StartsWith(Delimiter, stringComparison)) {
                    Value = remainder.Substring(Delimiter.Length);
                    return i;
                  }
                }
              }
            }
          }
        }
      }
    }
    return -1;
  }
  /// <summary>
  /// Checks if a command line option exists.
  /// </summary>
  /// <param name="Option">Name of the option to check.</param>
  /// <param name="IgnoreCase">If set to true, the case-insensitive comparison will be used, otherwise case-sensitive.</param>
  /// <returns>A boolean indicating if the option exists.</returns>
  public static bool OptionExists(string Option, bool IgnoreCase = true) {
    string TempValue = "";
    int Index = FindOption(Option, ref TempValue, 0, IgnoreCase, false);
    return (Index > -1);
  }
  /// <summary>
  /// Returns the value of a command line option (if found).
  /// </summary>
  /// <param name="Option">Name of the option to return the value for.</param>
  /// <param name="IgnoreCase">If set to true, the case-insensitive comparison will be used to find the option, otherwise case-sensitive.</param>
  /// <param name="NotFoundValue">The Value, that the function should return, if the option was not found. Defaults to empty sting ("")).</param>
  /// <param name="AllowNextArgAsValue">If set to true and the option does not have a value, the following non-option argument will be returned (and excluded from further processing).</param>
  /// <returns>If an option has been found the Value string will be returned, otherwise the NotFoundValue string will be returned.</returns>
  public static string GetOptionValue(string Option, bool IgnoreCase = true, string NotFoundValue = "", bool AllowNextArgAsValue = false) {
    string TempValue = "";
    int Index = FindOption(Option, ref TempValue, 0, IgnoreCase, AllowNextArgAsValue);
    if (Index == -1) { return NotFoundValue; }
    return TempValue;
  }
  /// <summary>
  /// Finds a command line option and returns all values associated with this parameter.
  /// </summary>
  /// <param name="Option">Name of the option to find.</param>
  /// <param name="IgnoreCase">If set to true, the case-insensitive comparison will be used, otherwise case-sensitive.</param>
  /// <param name="NotFoundValue">Not used.</param>
  /// <param name="AllowNextArgAsValue">If set to true and the option does not have a value, the following non-option argument will be returned (and excluded from further processing).</param>
  /// <returns>A <i>System.Collections.Generic.List&lt;string&gt;</i> containing any matches. If nothing was found, an empty list will be returned.</returns>
  public static List<string> GetAllOptionValues(string Option, bool IgnoreCase = true, string NotFoundValue = "", bool AllowNextArgAsValue = false) {
    List<string> Result = new List<string>();
    string TempValue = "";
    int TempIndex = -1;
    do {
      // Resuming at the previous index plus one finds each occurrence once; "/f=a /f:b" yields
      // ["a", "b"]. An empty Arguments array yields an empty list.
      TempIndex = FindOption(Option, ref TempValue, TempIndex + 1, IgnoreCase, AllowNextArgAsValue);
      if (TempIndex > -1) {
        Result.Add(TempValue);
      }
    } while (TempIndex > -1);
    return Result;
  }
  /// <summary>
  /// Return a List&lt;string&gt; of all nonoption command line parameters. 
  /// </summary>
  public static List<string> GetNonOptionParameters() {
    List<string> Result = new List<string>();
    string TempValue = "";
    int TempIndex = -1;
    do {
      // Case sensitivity only affects marker matching here; an empty Option skips the name
      // comparison.
      TempIndex = FindOption("", ref TempValue, TempIndex + 1, false, false);
      if (TempIndex > -1) {
        Result.Add(TempValue);
      }
    } while (TempIndex > -1);
    return Result;
  }
}
