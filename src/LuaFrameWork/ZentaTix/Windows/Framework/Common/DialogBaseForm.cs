/*
 * Gives every derived form fixed dialog chrome by setting these properties in the base
 * constructor, before any subclass constructor runs.
 */
using System.Windows.Forms;

namespace ZentaTix.Windows.Framework.Common
{
    /// <summary>
    /// 对话框的基类：固定边框、居中于父窗体、不在任务栏出现。
    /// </summary>
    public class DialogBaseForm : Form
    {
        public DialogBaseForm()
        {
            // Derived constructors run afterwards, so a subclass can still override any of these
            // settings.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
