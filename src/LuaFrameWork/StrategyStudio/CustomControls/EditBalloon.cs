/*
 * TooltipIcon copies the ToolTipIcon values so that EditBalloon can cast between them. Callers set
 * EditBalloon's four properties and then call Show to display a balloon ToolTip built from them.
 */
using System.Windows.Forms;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 编辑框旁的气泡提示图标
    /// </summary>
    public enum TooltipIcon
    {
        None = ToolTipIcon.None,
        Info = ToolTipIcon.Info,
        Warning = ToolTipIcon.Warning,
        Error = ToolTipIcon.Error
    }

    /// <summary>
    /// 在编辑框(Parent)下方显示的气泡提示
    /// </summary>
    public class EditBalloon
    {
        private readonly ToolTip m_ToolTip = new ToolTip();

        public EditBalloon()
        {
            m_ToolTip.IsBalloon = true;
        }

        public string Title { get; set; }

        public TooltipIcon TitleIcon { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// 提示所指的控件
        /// </summary>
        public Control Parent { get; set; }

        public void Show()
        {
            // Nothing is shown without a live target control.
            if (Parent == null || Parent.IsDisposed) return;
            m_ToolTip.ToolTipTitle = Title ?? string.Empty;
            m_ToolTip.ToolTipIcon = (ToolTipIcon)TitleIcon;
            // The offset (0, Parent.Height) is relative to Parent and places the balloon at its
            // lower-left corner; it closes after 3000 ms.
            m_ToolTip.Show(Text ?? string.Empty, Parent, 0, Parent.Height, 3000);
        }
    }
}
