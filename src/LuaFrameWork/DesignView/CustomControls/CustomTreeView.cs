using System.Windows.Forms;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 设计器的各棵树（XML 树、结构树、Lua 结构树、语法树）：双缓冲的 TreeView，大量节点重建时不闪烁。
    /// A node's right-click menu opens after NodeMouseClick, as a .NET TreeView opens it (the trees give the node its menu
    /// and set its items there); Mono's TreeView sends WM_CONTEXTMENU before the mouse-up that raises NodeMouseClick.
    /// </summary>
    public class CustomTreeView : TreeView
    {
        public CustomTreeView()
        {
            DoubleBuffered = true;
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x7B && GetNodeAt(PointToClient(MousePosition)) != null)
            {
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            ContextMenuStrip menu = e.Node.ContextMenuStrip ?? ContextMenuStrip;
            if (e.Button == MouseButtons.Right && menu != null)
            {
                menu.Show(this, e.Location);
            }
        }
    }
}
