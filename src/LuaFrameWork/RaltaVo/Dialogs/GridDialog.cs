/*
 * Serves as the base for the dialogs that keep a table: a full-row, single-select grid filled by
 * LoadData when the form loads, over a strip of buttons that subclasses add. It also gives them
 * shared helpers: the selected row, a yes/no question, a save-result message, quote doubling for
 * SQL literals, and a one-line input box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// The shape of the control bar's table-keeping dialogs: a grid of rows, loaded when the
    /// dialog opens, with the dialog's buttons under it.
    /// </summary>
    public abstract class GridDialog : BaseDialog
    {
        /// <summary>
        /// Subclasses set its DataSource in LoadData. Because MultiSelect is off, at most one row
        /// is ever selected.
        /// </summary>
        protected DataGridView Grid = new DataGridView();
        private FlowLayoutPanel m_buttons = new FlowLayoutPanel();

        protected GridDialog(string title)
        {
            this.Text = title;
            this.ClientSize = new Size(640, 420);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Grid.Dock = DockStyle.Fill;
            this.Grid.AllowUserToAddRows = false;
            this.Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.Grid.MultiSelect = false;
            this.m_buttons.Dock = DockStyle.Bottom;
            this.m_buttons.Height = 36;
            this.m_buttons.FlowDirection = FlowDirection.RightToLeft;
            // The Fill-docked grid is added before the bottom-docked strip, so the strip keeps its
            // 36 pixels and the grid takes the rest.
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.m_buttons);
            // The subclass fills the grid only when the form loads, so properties set before
            // ShowDialog are already in place.
            this.Load += delegate { this.LoadData(); };
        }

        /// <summary>Fills the grid from the tables.</summary>
        protected abstract void LoadData();

        /// <summary>
        /// The strip flows from right to left, so the first button added sits at the right edge.
        /// </summary>
        protected Button AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text };
            button.Click += click;
            this.m_buttons.Controls.Add(button);
            return button;
        }

        /// <summary>The selected row's data, or null after telling the user to pick one.</summary>
        protected DataRow SelectedRow()
        {
            // A selected row that is not bound to a DataRowView, as happens when the grid is
            // unbound, is treated the same as having no selection.
            if (this.Grid.SelectedRows.Count == 0 || !(this.Grid.SelectedRows[0].DataBoundItem is DataRowView))
            {
                MessageBox.Show("请选择一行!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            return ((DataRowView)this.Grid.SelectedRows[0].DataBoundItem).Row;
        }

        protected bool Confirm(string question)
        {
            return MessageBox.Show(question, CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        protected static void Tell(bool success)
        {
            MessageBox.Show(success ? "保存成功!" : "保存失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, success ? MessageBoxIcon.Asterisk : MessageBoxIcon.Exclamation);
        }

        /// <summary>Doubles single quotes so the value can stand in a quoted SQL literal.</summary>
        protected static string EscapeSqlValue(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string. For example, O'Brien
            // becomes O''Brien, so a quote in the value cannot end the literal.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>Asks for one line of text; null when cancelled.</summary>
        protected static string Ask(string title, string prompt, string value)
        {
            using (Form form = new Form())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(320, 90);
                TextBox box = new TextBox { Text = value, Location = new Point(12, 30), Width = 296 };
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(152, 58) };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(233, 58) };
                form.Controls.AddRange(new Control[] { new Label { Text = prompt, Location = new Point(12, 10), AutoSize = true }, box, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The text is read inside the using block, before the form is disposed. OK with an
                // empty box returns "", not null.
                return form.ShowDialog() == DialogResult.OK ? box.Text.Trim() : null;
            }
        }
    }
}
