// Stand-in, not the docking library: the members of DockPanel Suite's internals (ResourceHelper,
// DockWindow.DockPanel.DragHandler.BeginDragDockWindowSplitter) that 010's WinFormsUI calls and
// that the served DockPanelSuite 3.1.1 does not expose. Written from those callers; the work is
// handed on to DockPanelSuite 3.1.1 (its string resources, and its DockWindow's public
// ISplitterDragSource for resizing).
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using Docking = WeifenLuo.WinFormsUI.Docking;

namespace DockPanelInternals
{
    /// <summary>
    /// Strings of the docking library's resources.
    /// </summary>
    public static class ResourceHelper
    {
        private static readonly ResourceManager resources =
            new ResourceManager("WeifenLuo.WinFormsUI.Docking.Strings", typeof(Docking.DockPanel).Assembly);

        /// <summary>
        /// The string of the key; null where there is none.
        /// </summary>
        public static string GetString(string key)
        {
            return resources.GetString(key);
        }
    }

    /// <summary>
    /// A dock window whose DockPanel offers the drag handler of its splitter.
    /// </summary>
    public class DockWindow : Docking.DockWindow
    {
        protected internal DockWindow(Docking.DockPanel dockPanel, DockState dockState)
            : base(dockPanel, dockState)
        {
        }

        public new DockPanelHandlers DockPanel
        {
            get { return new DockPanelHandlers(); }
        }
    }

    /// <summary>
    /// The handlers of a dock panel.
    /// </summary>
    public class DockPanelHandlers
    {
        public SplitterDragHandler DragHandler
        {
            get { return new SplitterDragHandler(); }
        }
    }

    /// <summary>
    /// Drags the splitter of a dock window: from the mouse-down until the left button is let go,
    /// then moves the splitter by the distance the mouse went.
    /// </summary>
    public class SplitterDragHandler
    {
        public void BeginDragDockWindowSplitter(DockWindow dockWindow, Point splitterLocation)
        {
            ISplitterDragSource source = dockWindow;
            source.BeginDrag(new Rectangle(dockWindow.PointToScreen(splitterLocation), Size.Empty));
            Application.AddMessageFilter(new Tracker(source, Control.MousePosition));
        }

        private class Tracker : IMessageFilter
        {
            private const int WM_LBUTTONUP = 0x0202;
            private readonly ISplitterDragSource source;
            private readonly Point start;

            public Tracker(ISplitterDragSource source, Point start)
            {
                this.source = source;
                this.start = start;
            }

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_LBUTTONUP)
                {
                    Application.RemoveMessageFilter(this);
                    Point end = Control.MousePosition;
                    source.MoveSplitter(source.IsVertical ? end.X - start.X : end.Y - start.Y);
                    source.EndDrag();
                }
                return false;
            }
        }
    }
}
