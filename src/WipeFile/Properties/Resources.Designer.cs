namespace WipeFile.Properties
{
  /// <summary>
  /// Typed access to Resources.resx, written by hand because xbuild does not generate it.
  /// </summary>
  internal class Resources
  {
    private static System.Resources.ResourceManager resourceMan;

    internal static System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null) resourceMan = new System.Resources.ResourceManager("WipeFile.Properties.Resources", typeof(Resources).Assembly);
        return resourceMan;
      }
    }

    internal static System.Drawing.Bitmap Accept
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Accept"); }
    }

    internal static System.Drawing.Bitmap Cancel
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Cancel"); }
    }

    internal static System.Drawing.Bitmap FolderSel
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("FolderSel"); }
    }

    internal static System.Drawing.Bitmap Help
    {
      get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Help"); }
    }
  }
}
