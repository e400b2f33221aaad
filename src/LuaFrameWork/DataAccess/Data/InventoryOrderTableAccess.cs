/*
 * Holds inventory-order SQL templates, a filter builder and the queries that load results into one
 * lazily created, reused table. The async query returns null when the base call reports failure.
 * GetTableRowCount reads a count into a one-column table and turns every failure into 0.
 */
using System;
using System.Data;
using LuaFrameWork.SMGui.Common;
namespace DataAccess.Data
{
    public class InventoryOrderTableAccess : BaseDataAccess
    {
        /// <summary>
        /// {1} and {4} are unquoted, so they must be numeric literals.
        /// </summary>
        public const string INSERT_WIND = "insert into InventoryOrderTable (InventoryModelID,InventoryOrderNo,IssueCode,MarketCode,GeneralDouble1) values ('{0}',{1},'{2}','{3}',{4})";
        public const string DELETE_BYINVENTORYMODELID = "delete from InventoryOrderTable where InventoryModelID='{0}'";

        private DataTable m_InventoryOrderTable;
        /// <summary>
        /// 获取域表内当前行的的过滤信息
        /// </summary>
        /// <returns></returns>
        public string GetCurrentInventoryOrderData(string inventoryModelID)
        {
            // Doubles single quotes in the ID. A null ID concatenates as empty text, giving
            // InventoryModelID=''.
            return " InventoryModelID='" + (inventoryModelID == null ? null : inventoryModelID.Replace("'", "''")) + "'";
        }

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_InventoryOrderTable == null)
            {
                m_InventoryOrderTable = GetDataTable.GetInventoryOrderTable();
            }
            this.QueryTableSyncDBLib(client, sqlStr, m_InventoryOrderTable);
            return m_InventoryOrderTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_InventoryOrderTable == null)
            {
                m_InventoryOrderTable = GetDataTable.GetInventoryOrderTable();
            }
            if (this.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_InventoryOrderTable))
            {
                return m_InventoryOrderTable;
            }
            return null;
        }

        /// <summary>
        /// The count arrives as text in column RecordCount, e.g. "12" becomes 12. A failed query,
        /// an empty result or an unparsable value each return 0, and a parse failure is also
        /// logged.
        /// </summary>
        public int GetTableRowCount(IntPtr client, string sqlStr)
        {
            DataTable countTable = new DataTable();
            countTable.Columns.Add("RecordCount");
            if (this.QueryCommonTableSyncDBLib(client, sqlStr, "_InventoryOrderTableCount", countTable, 0))
            {
                if (countTable.Rows.Count > 0)
                {
                    try
                    {
                        return int.Parse(countTable.Rows[0]["RecordCount"].ToString());
                    }
                    catch (Exception ex)
                    {
                        SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);
                        return 0;
                    }
                }
            }
            return 0;
        }

        public override string TableName()
        {
            return "InventoryOrderTable";
        }

        public override string GetResultEventName()
        {
            return "_InventoryOrderTable";
        }
    }
}
