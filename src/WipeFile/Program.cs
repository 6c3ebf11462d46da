using System;
using System.Windows.Forms;

namespace WipeFile
{
  static class Program
  {
    /// <summary>
    /// The first start shows the setup dialog from Settings.Initialize; Cancel or an error there
    /// ends the program before the main window opens.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      if (Settings.Initialize() != Settings.EInitializeResult.Success) return;
      Settings.Load();
      Lng.LoadLanguage(Settings.General.Language);
      ReadCommandLine(args);

      Application.Run(new formMain());
    }

    /// <summary>
    /// The options go to Settings.Command; formMain lists the other arguments.
    /// </summary>
    internal static void ReadCommandLine(string[] args)
    {
      CmdLine.Arguments = args;
      Settings.Command.Wipe = CmdLine.OptionExists("wipe");
      Settings.Command.Silent = CmdLine.OptionExists("silent");
      Settings.Command.Close = CmdLine.OptionExists("close");
    }
  }
}
