using System.Windows.Forms;
using StrategyMonitor.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// One window of a workspace's splitterWndFrames (the Tag of its node in the splitter tree):
    /// its place in the grid, its size as the layout gives it, how its own children are split
    /// (Horizontal: stacked rows, Vertical: side-by-side columns) and the panel built for it.
    /// </summary>
    public class SplitterInfo
    {
        private string wndID = string.Empty;
        private string nodeName = string.Empty;
        private int rowIndex;
        private int colIndex;
        private string rowHeight = string.Empty;
        private string colWidth = string.Empty;
        private Orientation orientation = Orientation.Horizontal;
        private CustomPanel subPanel;

        public string WndID
        {
            get { return wndID; }
            set { wndID = value; }
        }

        /// <summary>
        /// The window's full name: the workspace or sub-form ID, a dot, the window ID.
        /// </summary>
        public string NodeName
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public int ColIndex
        {
            get { return colIndex; }
            set { colIndex = value; }
        }

        public string RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        public string ColWidth
        {
            get { return colWidth; }
            set { colWidth = value; }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }

        /// <summary>
        /// The window's panel, made when it is first asked for; the panel drops itself here when
        /// it is disposed, and a rebuilt layout gets a new one.
        /// </summary>
        public CustomPanel SubPanel
        {
            get
            {
                if (subPanel == null)
                {
                    subPanel = new CustomPanel();
                    subPanel.SplitterInfo = this;
                }
                return subPanel;
            }
            set { subPanel = value; }
        }

        /// <summary>
        /// How this window's panel docks under a parent split the given way: the one that fills
        /// takes the rest, the others stack at the top (rows) or the left (columns).
        /// </summary>
        public DockStyle getPanelStyle(Orientation parentOrientation, bool isFill)
        {
            if (isFill)
            {
                return DockStyle.Fill;
            }
            return parentOrientation == Orientation.Horizontal ? DockStyle.Top : DockStyle.Left;
        }
    }
}
