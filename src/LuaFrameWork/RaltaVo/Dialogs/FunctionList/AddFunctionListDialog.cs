/*
 * Holds the inputs for a feature switch: a numeric ID, a name and a description, all of which the
 * caller reads through the public controls. OK refuses an empty name, and an ID already held by
 * another live row of DtFunctionList. Only when both checks pass does it set DialogResult OK,
 * which closes the modal dialog. EditType and DR are supplied by the caller, and DR is used only
 * to leave the edited row out of the duplicate check.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs.FunctionList
{
    /// <summary>
    /// Enters a feature switch (ID within its category's range, name, description); the caller
    /// writes it into its table. An ID that another switch of DtFunctionList holds is refused.
    /// </summary>
    public class AddFunctionListDialog : BaseDialog
    {
        /// <summary>
        /// The controls are public so that the caller can preset the values and read them back
        /// after OK.
        /// </summary>
        public NumericUpDown numericUpDownID = new NumericUpDown();
        public TextBox textBoxFunctionName = new TextBox();
        public RichTextBox richTextBoxDiscription = new RichTextBox();

        public AddFunctionListDialog()
        {
            this.Text = "功能开关";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(340, 200);
            string[] titles = new string[] { "功能编号:", "功能名称:", "描述:" };
            Control[] rows = new Control[] { this.numericUpDownID, this.textBoxFunctionName, this.richTextBoxDiscription };
            // Places a label and its input on rows 30 pixels apart. The third input, the
            // description, gets a height of 80 instead of 20.
            for (int i = 0; i < rows.Length; i++)
            {
                this.Controls.Add(new Label { Text = titles[i], Location = new Point(15, 18 + i * 30), AutoSize = true });
                rows[i].SetBounds(90, 15 + i * 30, 230, i == 2 ? 80 : 20);
                this.Controls.Add(rows[i]);
            }
            Button buttonOK = new Button { Text = "确定", Location = new Point(155, 165) };
            // Only Cancel closes the dialog by itself; OK closes it only after its handler has run
            // its checks and set DialogResult.
            Button buttonCancel = new Button { Text = "取消", Location = new Point(245, 165), DialogResult = DialogResult.Cancel };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.CancelButton = buttonCancel;
        }

        /// <summary>"add" or "edit".</summary>
        public string EditType { get; set; }

        /// <summary>The switch being edited.</summary>
        public DataRow DR { get; set; }

        public DataTable DtFunctionList { get; set; }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed first, so a name made only of spaces also counts as empty.
            if (this.textBoxFunctionName.Text.Trim() == "")
            {
                MessageBox.Show("请输入功能名称!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // When there is no list, the duplicate check is skipped and any ID is accepted.
            if (this.DtFunctionList != null)
            {
                foreach (DataRow row in this.DtFunctionList.Rows)
                {
                    // Deleted rows are tested first, because reading a field of a deleted DataRow
                    // throws. Excluding DR lets an edited switch keep its own ID. The comparison
                    // is done on text, so a stored "5 " matches an ID of 5 after trimming.
                    if (row.RowState != DataRowState.Deleted && row != this.DR && row["FunctionID"].ToString().Trim() == this.numericUpDownID.Value.ToString())
                    {
                        MessageBox.Show("该功能编号已存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
