/*
 * Gives the designer's dialogs a fixed border with no minimize or maximize box, centred on the
 * parent and kept out of the taskbar.
 */
using System.Windows.Forms;

namespace DesignView.Dialogs
{
    /// <summary>
    /// 设计器对话框（坐标轴、字段、动作、工具条、新加区块与 In 事件……）的基类：固定边框、居中于父窗体、
    /// 不在任务栏出现。
    /// </summary>
    public class NewBaseDialog : Form
    {
        public NewBaseDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
