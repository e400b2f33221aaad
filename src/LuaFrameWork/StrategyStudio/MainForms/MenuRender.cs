/*
 * Draws menus in the professional renderer style, with rounded edges turned off.
 */
using System.Windows.Forms;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// 工作室右键菜单的绘制：专业风格，菜单项不画圆角边框。
    /// </summary>
    public class MenuRender : ToolStripProfessionalRenderer
    {
        public MenuRender()
        {
            // Square toolstrip corners replace the renderer's default rounded ones.
            RoundedEdges = false;
        }
    }
}
