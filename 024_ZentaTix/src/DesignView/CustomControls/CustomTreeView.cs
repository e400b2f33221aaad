using System.Windows.Forms;

namespace DesignView.CustomControls
{
    /// <summary>
    /// 设计器的各棵树（XML 树、结构树、Lua 结构树、语法树）：双缓冲的 TreeView，大量节点重建时不闪烁。
    /// </summary>
    public class CustomTreeView : TreeView
    {
        public CustomTreeView()
        {
            DoubleBuffered = true;
        }
    }
}
