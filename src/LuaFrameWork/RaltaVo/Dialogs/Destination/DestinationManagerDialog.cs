/*
 * Shows the route table in the read-only grid that GridDialog supplies, and edits it through
 * prompts. Edit asks for the number, the name and the market in turn. It builds an insert or an
 * update from the DestinationTableAccess templates, passes the result to Tell and reloads the
 * grid. Delete confirms first and then removes the selected row by its number. Every change goes
 * through ModifyTableSyncDBLib on the client session, and LoadData then refreshes the grid.
 */
using System;
using System.Data;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.Destination
{
    /// <summary>
    /// Keeps the order routes (DestinationTable: number, name, market).
    /// </summary>
    public class DestinationManagerDialog : GridDialog
    {
        private DestinationTableAccess m_access = new DestinationTableAccess();

        public DestinationManagerDialog()
            : base("下单线路管理")
        {
            // The grid is read-only, so rows change only through the buttons below.
            this.Grid.ReadOnly = true;
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("删除", this.buttonDelete_Click);
            // With no row selected the edit button does nothing.
            this.AddButton("修改", delegate { DataRow row = this.SelectedRow(); if (row != null) { this.Edit(row); } });
            this.AddButton("新增", delegate { this.Edit(null); });
        }

        protected override void LoadData()
        {
            this.Grid.DataSource = this.m_access.GetDestinationTable(CallBackClass.ClientSession, DestinationTableAccess.SELECT_DESTINATIONTABLE);
        }

        /// <summary>Adds a route (row null) or changes the given one.</summary>
        private void Edit(DataRow row)
        {
            // If the prompt returns null, or the number is not an integer (for example "12a"), the
            // edit ends before the other prompts are shown.
            string number = Ask(this.Text, "线路号:", row == null ? "" : row["DestinationNo"].ToString().Trim());
            int destinationNo;
            if (number == null || !int.TryParse(number, out destinationNo))
            {
                return;
            }
            string name = Ask(this.Text, "线路名称:", row == null ? "" : row["DestinationName"].ToString().Trim());
            // A null name skips the market prompt, so the single null check on market covers
            // cancelling either prompt.
            string market = name == null ? null : Ask(this.Text, "市场代码:", row == null ? "" : row["MarketCode"].ToString().Trim());
            if (market == null)
            {
                return;
            }
            // The update uses the row's old number as its key, so a route can be renumbered:
            // changing 3 to 5 updates the row whose number is 3. Name and market go through
            // EscapeSqlValue; the number is already an int.
            string sql = row == null
                ? string.Format(DestinationTableAccess.INSERT_DESTINATIONTABLE, destinationNo, EscapeSqlValue(name), EscapeSqlValue(market))
                : string.Format(DestinationTableAccess.UPDATE_DESTINATIONTABLE, destinationNo, EscapeSqlValue(name), EscapeSqlValue(market), int.Parse(row["DestinationNo"].ToString().Trim()));
            // Adding "" turns the operation type into its name string, which is what
            // ModifyTableSyncDBLib takes.
            Tell(this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, (row == null ? DataTableOperationType.INSERT : DataTableOperationType.UPDATE) + ""));
            this.LoadData();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataRow row = this.SelectedRow();
            if (row == null || !this.Confirm("确认要删除该线路吗?"))
            {
                return;
            }
            this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(DestinationTableAccess.DELETE_DESTINATIONTABLE, int.Parse(row["DestinationNo"].ToString().Trim())), DataTableOperationType.DELETE + "");
            // The grid is reloaded so it shows the table as it is after the delete.
            this.LoadData();
        }
    }
}
