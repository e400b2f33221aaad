/*
 * Lets a user rename DataGridView column headers in place. Setting TargetControl hooks header
 * double-clicks, which lay one reused TextBox over the header cell with the current text. Enter or
 * leaving the box commits through EndEdit, and Escape discards. EndingEdit handlers may cancel, or
 * read the trimmed text before it is applied.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StrategyStudio.LuaMaker.EditorControls.Internal
{
    public delegate void ColumnHeaderEditEventHandler(object sender, ColumnHeaderEditEventArgs e);

    /// <summary>
    /// 列头编辑结束：新的列头文字和被编辑的列，处理者可以取消
    /// </summary>
    public class ColumnHeaderEditEventArgs : CancelEventArgs
    {
        public ColumnHeaderEditEventArgs(DataGridViewColumn column, string newHeaderText)
        {
            Column = column;
            NewHeaderText = newHeaderText;
        }

        public DataGridViewColumn Column { get; private set; }

        public string NewHeaderText { get; private set; }
    }

    /// <summary>
    /// 双击DataGridView的列头时在列头上放一个文本框编辑列头文字；回车或离开时结束编辑，Esc放弃
    /// </summary>
    public class DataGridViewColumnHeaderEditor : Component, ISupportInitialize
    {
        private DataGridView target;
        private readonly TextBox editBox = new TextBox();
        private DataGridViewColumn editingColumn;

        public event ColumnHeaderEditEventHandler EndingEdit;

        public DataGridViewColumnHeaderEditor()
        {
            editBox.Visible = false;
            editBox.BorderStyle = BorderStyle.FixedSingle;
            editBox.KeyDown += editBox_KeyDown;
            editBox.Leave += delegate { EndEdit(false); };
        }

        public DataGridViewColumnHeaderEditor(IContainer container)
            : this()
        {
            container.Add(this);
        }

        public DataGridView TargetControl
        {
            get { return target; }
            set
            {
                // The old grid is unhooked before switching, so a replaced grid no longer opens
                // the editor.
                if (target != null) target.ColumnHeaderMouseDoubleClick -= target_ColumnHeaderMouseDoubleClick;
                target = value;
                if (target != null) target.ColumnHeaderMouseDoubleClick += target_ColumnHeaderMouseDoubleClick;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void target_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Index -1 is the top-left header corner, which has no column to edit.
            if (e.ColumnIndex < 0) return;
            editingColumn = target.Columns[e.ColumnIndex];
            // Row index -1 selects the header cell, and true clips the rectangle to the part that
            // is shown.
            Rectangle r = target.GetCellDisplayRectangle(e.ColumnIndex, -1, true);
            // The box is parented to the grid once and then reused for every edit.
            if (editBox.Parent != target) target.Controls.Add(editBox);
            editBox.Bounds = r;
            editBox.Text = editingColumn.HeaderText;
            editBox.Visible = true;
            editBox.Focus();
            editBox.SelectAll();
        }

        private void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) EndEdit(false);
            else if (e.KeyCode == Keys.Escape) EndEdit(true);
        }

        private void EndEdit(bool discard)
        {
            DataGridViewColumn column = editingColumn;
            if (column == null) return;
            // editingColumn is cleared before the box is hidden, so a Leave raised by the hide
            // returns at the null check instead of committing a second time.
            editingColumn = null;
            editBox.Visible = false;
            if (discard) return;
            ColumnHeaderEditEventArgs args = new ColumnHeaderEditEventArgs(column, editBox.Text.Trim());
            if (EndingEdit != null) EndingEdit(this, args);
            // An empty trimmed result is ignored, so a header is never blanked; for example, "   "
            // trims to "" and leaves HeaderText as it was.
            if (!args.Cancel && args.NewHeaderText.Length > 0) column.HeaderText = args.NewHeaderText;
        }
    }
}
