/*
 * Two ToolStrip renderers, one system-style and one professional-style, each with an empty
 * border-drawing override, so no ToolStrip border is painted while all other drawing is inherited.
 */
using System.Windows.Forms;

namespace Cyreria.CyreriaProject
{
 public class BugFixToolStripSystemRenderer : ToolStripSystemRenderer
 {
  public BugFixToolStripSystemRenderer() : base()
  {
  }

  protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
  {
  }
 }

 public class BugFixToolStripProfessionalRenderer : ToolStripProfessionalRenderer
 {
  public BugFixToolStripProfessionalRenderer() : base()
  {
  }

  protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
  {
  }
 }
}
