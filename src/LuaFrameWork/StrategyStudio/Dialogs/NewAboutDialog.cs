/*
 * Shows a fixed-size about box with the product name, the assembly version and the last write time
 * of the assembly file, plus one button that closes it. The entry assembly is used when there is
 * one, otherwise the assembly that holds this code.
 */
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
    /// <summary>
    /// 关于：产品名称、版本和生成时间
    /// </summary>
    public class NewAboutDialog : Form
    {
        public NewAboutDialog()
        {
            Text = "关于";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 120);
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            Controls.Add(new Label
            {
                Bounds = new Rectangle(12, 12, 296, 60),
                Text = string.Format("DTS-大智慧策略交易平台\n版本 {0}\n生成时间 {1:yyyy/MM/dd HH:mm:ss}",
                    assembly.GetName().Version, System.IO.File.GetLastWriteTime(assembly.Location))
            });
            Button btnOK = new Button { Text = "确定", Bounds = new Rectangle(233, 85, 75, 23), DialogResult = DialogResult.OK };
            Controls.Add(btnOK);
            // The single button serves both Enter and Escape, so either key closes the box with
            // OK.
            AcceptButton = CancelButton = btnOK;
        }
    }
}
