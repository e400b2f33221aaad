/*
 * Shows the debugger's current editing item in a larger box. The constructor reads
 * MainForm.Instance.LocalEditingItem once and uses subitem 0 as the name, 1 as the value and 2 as
 * the type. Apply passes the edited text and that type to MainForm.SetValue, then closes.
 */
using System.Drawing;
using System.Windows.Forms;
using StrategyStudio.CustomControls;
using StrategyStudio.MainForms;

namespace LuaMaker.EditorControls
{
    /// <summary>
    /// Shows the debugged variable being edited (MainForm.LocalEditingItem: name, value, type) in
    /// full; Apply assigns the edited value through MainForm.SetValue.
    /// </summary>
    public class DetailForm : Form
    {
        private readonly TextBox txtValue = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false };
        private readonly Button btnApply = new Button { Text = "应用", Size = new Size(75, 23) };

        public DetailForm(LuaEditorControl editor, int type)
        {
            // LocalEditingItem must be set before construction. Apply uses the item captured here
            // even if the editing item changes while the dialog is open.
            TreeListViewItem item = MainForm.Instance.LocalEditingItem;
            Text = item.SubItems[0].Text + " (" + item.SubItems[2].Text + ")";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 300);
            txtValue.SetBounds(8, 8, 404, 250);
            // These anchors let the text box grow with the form while both buttons stay in the
            // bottom-right corner.
            txtValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtValue.Text = item.SubItems[1].Text;
            btnApply.Location = new Point(256, 267);
            btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnApply.Click += delegate
            {
                MainForm.Instance.SetValue(txtValue.Text, item.SubItems[2].Text);
                Close();
            };
            Button btnClose = new Button { Text = "关闭", Size = new Size(75, 23), Location = new Point(337, 267), DialogResult = DialogResult.Cancel };
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.AddRange(new Control[] { txtValue, btnApply, btnClose });
            CancelButton = btnClose;
        }

        /// <summary>
        /// The value is shown read-only and cannot be applied.
        /// </summary>
        public void BtnApplyFalse()
        {
            // Call this after construction; the Close button still works because it is not touched
            // here.
            btnApply.Enabled = false;
            txtValue.ReadOnly = true;
        }
    }
}
