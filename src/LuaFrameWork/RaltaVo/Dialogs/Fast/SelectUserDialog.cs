/*
 * Builds a two-list picker of users for the template's strategies to be copied to. On Load it
 * queries the users the owner can reach, drops the template user from them, and starts the right
 * list as an empty copy of that schema. The arrow buttons move selected rows between the two
 * tables through Move, and the caller reads RightTable once the dialog returns OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.Fast
{
    /// <summary>
    /// Picks the users a template user's strategies are copied to: the users the owner manages,
    /// but the template, on the left; the chosen ones (RightTable) on the right.
    /// </summary>
    public class SelectUserDialog : BaseDialog
    {
        private DataGridView m_left = new DataGridView();
        private DataGridView m_right = new DataGridView();
        /// <summary>
        /// Rows still offered; filled on Load, so it is null until the dialog has been shown.
        /// </summary>
        private DataTable m_leftTable;
        /// <summary>
        /// Rows chosen so far; built by Load with the left table's columns, so rows can move either
        /// way without any conversion.
        /// </summary>
        private DataTable m_rightTable;

        public SelectUserDialog()
        {
            this.Text = "选择用户";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new System.Drawing.Size(560, 360);
            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
            // Both grids are read-only and select whole rows, because a move always acts on
            // complete DataRows and never on single cells.
            foreach (DataGridView grid in new DataGridView[] { this.m_left, this.m_right })
            {
                grid.Dock = DockStyle.Fill;
                grid.ReadOnly = true;
                grid.AllowUserToAddRows = false;
                grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            split.Panel1.Controls.Add(this.m_left);
            split.Panel2.Controls.Add(this.m_right);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            Button buttonCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            Button buttonOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
            Button buttonToLeft = new Button { Text = "<" };
            Button buttonToRight = new Button { Text = ">" };
            // The handlers read the table fields when clicked, not when wired, so they use the
            // tables that Load has built.
            buttonToRight.Click += delegate { this.Move(this.m_left, this.m_leftTable, this.m_rightTable); };
            buttonToLeft.Click += delegate { this.Move(this.m_right, this.m_rightTable, this.m_leftTable); };
            buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK, buttonToLeft, buttonToRight });
            // The Fill-docked split is added before the bottom-docked button strip, so the strip
            // takes its height at the bottom and the split takes the rest.
            this.Controls.Add(split);
            this.Controls.Add(buttons);
            this.CancelButton = buttonCancel;
            this.Load += new EventHandler(this.SelectUserDialog_Load);
        }

        /// <summary>The user whose strategies are copied; not offered as a target.</summary>
        public string TemplateUser { get; set; }

        /// <summary>The chosen users (UserID, UserName).</summary>
        public DataTable RightTable
        {
            get { return this.m_rightTable; }
        }

        private void SelectUserDialog_Load(object sender, EventArgs e)
        {
            // Single quotes in the owner ID are doubled before it is formatted into the query
            // text, and a null owner becomes an empty string.
            this.m_leftTable = new UserTableAccess().QueryCommonTableSyncDBLib(CallBackClass.ClientSession, string.Format(UserTableAccess.QUERY_ACCESSUSER, (CallBackClass.OwnerID ?? "").Replace("'", "''")), "_UserTable", null);
            // The filter is a DataTable expression, where a quote is also escaped by doubling it,
            // so a template user named O'Neil becomes 'O''Neil'. Every matching row is removed,
            // including duplicates.
            foreach (DataRow row in this.m_leftTable.Select(string.Format("UserID = '{0}'", (this.TemplateUser ?? "").Replace("'", "''"))))
            {
                this.m_leftTable.Rows.Remove(row);
            }
            // Clone copies the columns but no rows, so the right side starts empty.
            this.m_rightTable = this.m_leftTable.Clone();
            this.m_left.DataSource = this.m_leftTable;
            this.m_right.DataSource = this.m_rightTable;
        }

        /// <summary>
        /// Copies each selected row's values into the target table and then removes it from the
        /// source. With nothing selected it does nothing, and with two rows selected both move.
        /// </summary>
        private void Move(DataGridView grid, DataTable from, DataTable to)
        {
            foreach (DataGridViewRow selected in grid.SelectedRows)
            {
                DataRow row = ((DataRowView)selected.DataBoundItem).Row;
                // The values are added before the source row is removed, because a removed DataRow
                // is detached from its table.
                to.Rows.Add(row.ItemArray);
                from.Rows.Remove(row);
            }
        }
    }
}
