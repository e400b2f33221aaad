/*
 * Hosts a Panel inside a tool strip item, so a panel of controls can be placed in a ToolStrip or
 * dropdown. Instance returns the hosted Panel, which is set to AutoSize at construction.
 */
using System.Windows.Forms;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
  public class PopupPanel : ToolStripControlHost
  {
    private System.ComponentModel.IContainer components;
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
    public PopupPanel() : base(new Panel())
    {
      InitializeComponent();
      Instance.AutoSize = true;
    }
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);
    }
    public Panel Instance
    {
      get {            
        return this.Control as Panel;
      }
    }
  }
}
