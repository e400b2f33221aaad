/*
 * Edits the name and value pairs of the global variable table through the base grid. Add asks for
 * a name and then a value, refuses a name already loaded, and inserts it. Save sends an update for
 * each row whose value has changed. Delete removes the selected variable after a confirmation.
 * Each of these actions ends with LoadData, so the grid always shows the stored table.
 */
using System;
using System.Data;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.GlobalConfig
{
    /// <summary>
    /// Keeps the server's global settings (GlobalVariableTable: name and value), which every
    /// control bar reads at log-in (GlobalVariableHelper).
    /// </summary>
    public class GlobalConfigDialog : GridDialog
    {
        private CommonAccess m_access = new CommonAccess();
        private DataTable m_table;

        public GlobalConfigDialog()
            : base("全局配置")
        {
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("删除", this.buttonDelete_Click);
            this.AddButton("新增", this.buttonAdd_Click);
            this.AddButton("保存", this.buttonSave_Click);
        }

        protected override void LoadData()
        {
            this.m_table = new UserTableAccess().GetGlobalVariableTable(CallBackClass.ClientSession, UserTableAccess.QUERY_GLOBALVARIABLETABLE, "_GlobalVariableTable");
            // Marks every loaded row Unchanged, so that Save only sends the values edited since
            // this load.
            this.m_table.AcceptChanges();
            this.Grid.DataSource = this.m_table;
            // The name is the key the update and delete statements match on, so only the value can
            // be edited.
            this.Grid.Columns["VariableName"].ReadOnly = true;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string name = Ask(this.Text, "变量名:", "");
            // A cancel gives null, and a blank entry gives an empty string after trimming; both
            // stop before anything is written.
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // The check is made against the loaded rows with a DataTable filter, escaped in the
            // same way as the SQL, so a name containing a quote is also found.
            if (this.m_table.Select(string.Format("VariableName='{0}'", EscapeSqlValue(name))).Length > 0)
            {
                System.Windows.Forms.MessageBox.Show("该变量已存在!", CommonClass.DtsMsgTitle);
                return;
            }
            string value = Ask(this.Text, "变量值:", "");
            // Only a cancel stops here; an empty value is allowed and is inserted.
            if (value == null)
            {
                return;
            }
            bool success = this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(UserTableAccess.INSERT_GLOBALVARIABLETABLE, EscapeSqlValue(name), EscapeSqlValue(value)), DataTableOperationType.INSERT + "");
            Tell(success);
            this.LoadData();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            this.Grid.EndEdit();
            bool success = true;
            foreach (DataRow row in this.m_table.Rows)
            {
                if (row.RowState == DataRowState.Modified)
                {
                    // Both the name and the value are escaped. The operator &= does not
                    // short-circuit, so every modified row is still sent after a failure.
                    success &= this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(CommonAccess.UPDATE_GLOBALVARIABLE, EscapeSqlValue(row["VariableName"]), EscapeSqlValue(row["VariableValue"])), DataTableOperationType.UPDATE + "");
                }
            }
            Tell(success);
            this.LoadData();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataRow row = this.SelectedRow();
            // A null row means SelectedRow has already told the user to pick a row.
            if (row == null || !this.Confirm("确认要删除该变量吗?"))
            {
                return;
            }
            // No result is shown for a delete; the grid simply reloads.
            this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(UserTableAccess.DELETE_GLOBALVARIABLETABLE, EscapeSqlValue(row["VariableName"])), DataTableOperationType.DELETE + "");
            this.LoadData();
        }
    }
}
