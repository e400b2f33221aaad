/*
 * Lets the user rename the layouts of CurrentUserID, which are loaded from DTSUserLayoutStyleTable
 * into the base grid with only LayoutName editable. Save sends one UPDATE for each edited row and
 * then reloads the grid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.Fast
{
    /// <summary>
    /// Renames the layouts of a user (DTSUserLayoutStyleTable: layout ID and name).
    /// </summary>
    public class UpdateLayoutName : GridDialog
    {
        private DTSUserLayoutTableAccess m_access = new DTSUserLayoutTableAccess();
        private DataTable m_table;

        public UpdateLayoutName()
            : base("设置布局名称")
        {
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("保存", this.buttonSave_Click);
        }

        /// <summary>
        /// Set this before the dialog opens, because LoadData runs on Load and filters by it.
        /// </summary>
        public string CurrentUserID { get; set; }

        protected override void LoadData()
        {
            this.m_table = this.m_access.CommonQueryGetLayoutStyleData(CallBackClass.ClientSession, string.Format("select UserID,LayoutID,LayoutName from DTSUserLayoutStyleTable where UserID='{0}' order by LayoutID", EscapeSqlValue(this.CurrentUserID)));
            // Marks every loaded row Unchanged, so that on Save only rows edited since the load
            // count as Modified.
            this.m_table.AcceptChanges();
            this.Grid.DataSource = this.m_table;
            foreach (DataGridViewColumn column in this.Grid.Columns)
            {
                // All columns except LayoutName are read-only, so UserID and LayoutID, which form
                // the WHERE clause of the update, cannot change.
                column.ReadOnly = column.Name != "LayoutName";
            }
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so that a rename still in its editor marks its row
            // Modified before the loop runs.
            this.Grid.EndEdit();
            bool success = true;
            foreach (DataRow row in this.m_table.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // The operator &= does not short-circuit, so every modified row is sent even
                    // after one fails. LayoutID is trimmed and parsed as an int before it goes
                    // into the statement.
                    success &= this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update DTSUserLayoutStyleTable set LayoutName='{0}' where UserID='{1}' and LayoutID={2}", EscapeSqlValue(row["LayoutName"]), EscapeSqlValue(this.CurrentUserID), int.Parse(row["LayoutID"].ToString().Trim())), DataTableOperationType.UPDATE + "");
                }
            }
            Tell(success);
            // The reload replaces the table, which clears all row states, and shows the names as
            // they are stored.
            this.LoadData();
        }
    }
}
