/*
 * A splitter of size 3 for a dock window. When a drag starts, it passes the drag to the owning
 * dock panel's drag handler, together with the splitter's location.
 */
using DockPanelInternals;
using SplitterBase = WeifenLuo.WinFormsUI.Docking.SplitterBase;
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Controls.WinFormsUI
{
    internal class DockWindowSplitter : SplitterBase
    {
        protected override int SplitterSize
        {
            get	{ return 3; }
        }

        protected override void StartDrag()
        {
            DockWindow dockWindow = Parent as DockWindow;
            // Without a DockWindow parent, no drag is started.
            if (dockWindow == null)
                return;
            dockWindow.DockPanel.DragHandler.BeginDragDockWindowSplitter(dockWindow, Location);
        }
    }
}
