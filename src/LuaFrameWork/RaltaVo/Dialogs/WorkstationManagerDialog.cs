/*
 * Lists the route-choice rows in a read-only grid and changes them through SQL templates from
 * DestinationTableAccess. The templates are filled with escaped values and run by
 * ModifyTableSyncDBLib. Adding and editing share Edit, where a null row means insert, and every
 * change is followed by LoadData, which replaces the grid's table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;
using RaltaVo.Dialogs.Destination;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Keeps the route choice of the order workstations (DestinationDecisionTable: product,
    /// market, sending user and default route), each row edited in AddDestinationDecisionDialog.
    /// </summary>
    public class WorkstationManagerDialog : GridDialog
    {
        private DestinationTableAccess m_access = new DestinationTableAccess();
        private DataTable m_table;

        public WorkstationManagerDialog()
            : base("下单线路选择管理")
        {
            this.Grid.ReadOnly = true;
            this.AddButton("关闭", delegate { this.Close(); });
            this.AddButton("删除", this.buttonDelete_Click);
            // Edit only runs when a row is selected. The 新增 button passes null instead, which asks
            // for an insert.
            this.AddButton("修改", delegate { DataRow row = this.SelectedRow(); if (row != null) { this.Edit(row); } });
            this.AddButton("新增", delegate { this.Edit(null); });
        }

        protected override void LoadData()
        {
            this.m_table = this.m_access.GetDestinationDecisionTable(CallBackClass.ClientSession, DestinationTableAccess.SELECT_DESTINATIONDECISIONTABLE);
            this.Grid.DataSource = this.m_table;
        }

        private void Edit(DataRow row)
        {
            AddDestinationDecisionDialog dialog = new AddDestinationDecisionDialog();
            dialog.EditType = row == null ? "ADD" : "EDIT";
            dialog.Dr = row;
            dialog.DtWorkstationProcess = this.m_table;
            // Any result other than OK leaves the data untouched.
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            string productCode = Convert.ToString(dialog.comboBoxProductCode.SelectedValue).Trim();
            string marketCode = Convert.ToString(dialog.comboBoxMarketCode.SelectedValue).Trim();
            string senderID = Convert.ToString(dialog.comboBoxUserID.SelectedValue).Trim();
            // The route number is parsed from the combo's value, so an empty or non-numeric value
            // throws FormatException here before any SQL is built.
            int destinationNo = int.Parse(Convert.ToString(dialog.comboBoxDefaultDestinationNo.SelectedValue).Trim());
            // The update template takes the four new values followed by the row's four old values,
            // which identify the record being replaced. For example, changing only the route from
            // 1 to 2 passes 2 as the new number and 1 in the key.
            string sql = row == null
                ? string.Format(DestinationTableAccess.INSERT_DESTINATIONDECISIONTABLE, EscapeSqlValue(productCode), EscapeSqlValue(marketCode), EscapeSqlValue(senderID), destinationNo)
                : string.Format(DestinationTableAccess.UPDATE_DESTINATIONDECISIONTABLE, EscapeSqlValue(productCode), EscapeSqlValue(marketCode), EscapeSqlValue(senderID), destinationNo,
                    EscapeSqlValue(row["ProductCode"].ToString().Trim()), EscapeSqlValue(row["MarketCode"].ToString().Trim()), EscapeSqlValue(row["SenderID"].ToString().Trim()), int.Parse(row["DefaultDestinationNo"].ToString().Trim()));
            // The operation type is turned into a string by concatenating it with an empty string.
            Tell(this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, (row == null ? DataTableOperationType.INSERT : DataTableOperationType.UPDATE) + ""));
            this.LoadData();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataRow row = this.SelectedRow();
            if (row == null || !this.Confirm("确认要删除该下单线路选择吗?"))
            {
                return;
            }
            // The record is matched on all four columns, the same key the update uses. The result
            // of this call is not passed to Tell.
            this.m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format(DestinationTableAccess.DELETE_DESTINATIONDECISIONTABLE, EscapeSqlValue(row["ProductCode"].ToString().Trim()), EscapeSqlValue(row["MarketCode"].ToString().Trim()), EscapeSqlValue(row["SenderID"].ToString().Trim()), int.Parse(row["DefaultDestinationNo"].ToString().Trim())), DataTableOperationType.DELETE + "");
            this.LoadData();
        }
    }
}
