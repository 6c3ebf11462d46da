using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyreria.CyreriaProject
{
   /// <summary>
   /// This class is used to determine the options the
   /// user entered on the command line.  Options can begin
   /// with -, /, or --.  If an option contains a space,
   /// enclose it in double quotes.
   /// </summary>

   /// Example command line:
   /// someprogram -enabled -num=24 "/choices:some;thing;else" file1.txt file2.txt file3.txt
   /// #.Net IL will create a string[] like this a follows:
   /// cmdLine.CmdLine.Arguments[0]  "-enabled"
   /// cmdLine.CmdLine.Arguments[1]  "-num=24"
   /// cmdLine.CmdLine.Arguments[2]  "/choices:some;thing;else"
   /// cmdLine.CmdLine.Arguments[3]  "file1.txt"
   /// cmdLine.CmdLine.Arguments[4]  "file2.txt"
   /// cmdLine.CmdLine.Arguments[5]  "file3.txt"

   class CmdLine
   {

      /// <summary>
      /// Static property you can set before DoOptionExist or GetOptionValue is called
      /// if you do not want to use the standard string[] Environment.Arguments;
      /// or if you have included quotes in your string
      /// Generally you should always set this property before
      /// calling one of the other methods 
      /// </summary>
      public static string[] Arguments = new string[0];

      /// <summary>
      /// Array of characters marking the start of an option
      /// </summary>
      public static string[] OptionMarker = new string[] { "/", "--", "-" };

      /// <summary>
      /// Array of characters marking the start of an option value
      /// </summary>
      public static string[] ValueDelimiter = new string[] { "=", ":" };

      /// <summary>
      /// Does the given command line option exist
      /// </summary>
      /// <param name="Option">The option of which you want to find the value</param>
      /// <param name="IgnoreCase">(Optional, defaults to true) Indicates whether you want to ignore case when comparing Option</param>
      /// <returns>The number of the string array that's an option, or -1 if not found</returns>
      public static int FindOption(string Option, ref string Value, int StartIndex = 0, bool IgnoreCase = true, bool AllowNextArgAsValue = false)
      {
         
         // Value is reset on every call, so a caller never sees a value from a previous match when
         // nothing is found.
         Value = "";
         
         // A null or empty argument list means no option or parameter can match.
         if (Arguments == null) { return -1;}
         if (Arguments.Length == 0) { return -1;}

         string testArg = "";
         string remainder = "";
         bool found = false;
         StringComparison StringCase = StringComparison.CurrentCulture;
         if (IgnoreCase) {StringCase = StringComparison.CurrentCultureIgnoreCase;}

         // A null Option is treated as empty, which switches the search to non-option parameters.
         if (Option == null) { Option = ""; }
         Option = Option.Trim();
         // Negative start indexes are clamped so callers can pass i + 1 from a -1 result.
         if (StartIndex < 0) { StartIndex = 0; }
         
         for (int i = StartIndex; i < Arguments.Length; i++)
         {
            // Null or empty entries are neither options nor parameters and are skipped.
            if (!String.IsNullOrEmpty(Arguments[i]))
            {
               testArg = Arguments[i];
               //Figure out if this command line parameter is an option or not
               found = false;
               foreach (string s in OptionMarker)
               {
                  // Marker order matters: "--" is tested before "-", so "--num" strips both dashes
                  // instead of leaving "-num".
                  if (testArg.StartsWith(s, StringCase))
                  {
                     testArg = testArg.Substring(s.Length);
                     //marking it as an option so it will not be used as a parameter
                     found = true;
                     break;
                  }
               }
               
               // An argument without a marker is a parameter; it is returned only when Option is
               // empty, which is how non-option parameters are enumerated.
               if (!found)
               {
                  // looking for parameters, not an option (file paths are not options)
                  if (Option.Length == 0 && (!testArg.StartsWith("\x01", StringComparison.Ordinal)))
                  {
                     Value = testArg;
                     return i;
                  }
               }  
               else if (Option.Length != 0)
               {
                  //This is an option, is it the one we are looking for?
                  
                  if (testArg.Length == Option.Length && testArg.Equals(Option, StringCase))
                  {
                     //Option found without a value
                     if (AllowNextArgAsValue && ((i+1) < Arguments.Length))
                     {
                        // A "\x01" prefix marks an argument already consumed as the value of a
                        // preceding option; reuse strips the marker so repeated lookups still
                        // return the same value.
                        if (Arguments[i+1].StartsWith("\x01", StringComparison.Ordinal))
                        {
                           //Value already used as an option value, strip the marker
                           Value = Arguments[i+1].Substring(1);
                        }
                        else
                        {
                           Value = Arguments[i+1];
                           // Tags the next argument in the shared Arguments array so
                           // GetNonOptionParameters skips it; this mutates the static array, so
                           // the effect persists for all later calls.
                           Arguments[i+1] = "\x01" + Arguments[i+1];
                        }
                     }
                     // Without AllowNextArgAsValue, or when the option is the last argument, the
                     // match returns with an empty Value.
                     return i;
                  }
                  // Prefix match handles an attached value, e.g. "-num=24" with Option "num"
                  // leaves remainder "=24" and yields Value "24"; a remainder not starting with a
                  // delimiter, like "number", is not a match.
                  if (testArg.Length > Option.Length && testArg.StartsWith(Option, StringCase))
                  {
                     //this could have a value
                     remainder = testArg.Substring(Option.Length);
                     // "=" is tried before ":", so "-a=b:c" gives "b:c".
                     foreach (string s in ValueDelimiter)
                     {
                        //there's a value after the option
                     
                        if (remainder.StartsWith(s, StringCase))
                        {
                           // Only the first delimiter is stripped, so "/choices:some;thing;else"
                           // gives "some;thing;else" and any later "=" or ":" stays in the value.
                           Value = remainder.Substring(s.Length);
                           return i;
                        }
                     
                     }
                  }
               }  
            }
         }
         // -1 signals no match from StartIndex onward.
         return -1;
      }
      /// <summary>
      /// Does the given command line option exist
      /// </summary>
      /// <param name="Option">The option you want to test for the presence of</param>
      /// <param name="IgnoreCase">(Optional, defaults to true</param>
      /// <returns>True if the options exists, else false</returns>
      public static bool OptionExists(string Option, bool IgnoreCase = true)
      {
         string Value = "";
         int i = FindOption(Option, ref Value, 0, IgnoreCase, false);
         // Any index from zero up means the option was present, with or without a value.
         return  (i > -1);
      }
      /// <summary>
      /// Returns the value for a command line option  from the string array  
      /// Can be used to return a file name
      /// </summary>
      /// <param name="Option">The option of which you want to find the value</param>
      /// <param name="IgnoreCase">(Optional, defaults to true) Indicates whether you want to ignore case when comparing Option</param>
      /// <param name="NotFoundValue">(Optional, default to "") Indicates what value you want returned if the option is not found</param>
      /// <returns>A string containing the value of the option if it's found, else "" or the NotFoundValue if it's set</returns>
      public static string GetOptionValue(string Option, bool IgnoreCase = true, string NotFoundValue = "", bool AllowNextArgAsValue = false)
      {
         string Value = "";
         int i = FindOption(Option, ref Value, 0, IgnoreCase, AllowNextArgAsValue);
         // NotFoundValue is returned only when the option is absent; a present option with no
         // value returns "".
         if (i == -1)
         {
            return NotFoundValue;
         }
         else
         {
            return Value;
         }
      }
      public static List<string> GetAllOptionValues(string Option, bool IgnoreCase = true, string NotFoundValue = "", bool AllowNextArgAsValue = false)
      {
         List<string> list = new List<string>();
         
         string Value = "";
         
         int i = -1;
         
         do
         {
            // Each search resumes after the last match so every occurrence is collected in order;
            // the loop ends when FindOption returns -1, leaving an empty list if none exist.
            i = FindOption(Option, ref Value, i + 1 , IgnoreCase, AllowNextArgAsValue);
            if (i > -1)
            {
               list.Add(Value);
            }
         } while (i > -1);
         
         return list;

      }


      /// <summary>
      /// Returns all the non-option parameters (in the order they exist in) that the user types on the command line
      /// Can be used to return a list of files to work with
      /// </summary>
      public static List<string> GetNonOptionParameters()
      {

         List<string> list = new List<string>();
         
         string Value = "";
         
         int i = -1;
         
         do
         {
            // An empty Option makes FindOption return only non-option arguments, skipping those
            // tagged as consumed option values.
            i = FindOption("", ref Value, i + 1 , false, false);
            if (i > -1)
            {
               list.Add(Value);
            }
         } while (i > -1);
         
         return list;
         
      }
   
   }
}
