/*
 * Builds WHERE-clause fragments and a two-statement delete for the inventory header table, and
 * fills a cached DataTable through the BaseDataAccess query helpers. The fragment methods return
 * only the condition text, which the caller appends to a select. Text arguments pass through
 * EscapeSqlValue before they are quoted. Both query methods share m_InventoryHeaderTable, which is
 * created on first use.
 */
using System;
using System.Text;
using System.Data;
using LuaFrameWork;

namespace DataAccess.Data
{
    public class InventoryHeaderTableAccess : BaseDataAccess
    {
        public const string INSERT_WIND = "insert into InventoryHeaderTable (InventoryModelID,ModelCode,ModelDescription,Owner,ReserveString,Ranking) values ('HS300','HS300','HS300全样本','999','1',1)";

        private DataTable m_InventoryHeaderTable;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal: ab'c
        /// becomes ab''c. A null input stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetAllInventoryHeaderSQL()
        {
            // A condition that is always true, so the fragment matches every row.
            return " 1=1";
        }

        public string GetCurrentOwnerTemplateSQL(string ownerID)
        {
            // The ORDER BY is appended after the condition, so this fragment has to be the last
            // part of the statement.
            return " Owner = '" + EscapeSqlValue(ownerID) + "' Order by InventoryModelID desc";
        }

        /// <summary>
        /// 获得当前的空表
        /// </summary>
        public string GetSelectedTemplateSQL(string invetoryModeID)
        {
            return " InventoryModelID = '" + EscapeSqlValue(invetoryModeID) + "'";
        }

        /// <summary>
        /// 取得删除指定的空表以及其对应订单的SQL语句
        /// </summary>
        public string GetDeleteSql(string inventoryModelID)
        {
            StringBuilder sqlStr = new StringBuilder();

            // The two DELETEs are joined only by a space, so both go out as one string, with the
            // header rows removed before the order rows.
            sqlStr.Append(" DELETE FROM InventoryHeaderTable WHERE InventoryModelID ='" + EscapeSqlValue(inventoryModelID) + "'");

            sqlStr.Append(" DELETE FROM InventoryOrderTable WHERE InventoryModelID ='" + EscapeSqlValue(inventoryModelID) + "'");

            return sqlStr.ToString();
        }



        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_InventoryHeaderTable == null)
            {
                m_InventoryHeaderTable = GetDataTable.GetInventoryHeaderTable();
            }

            // The cached table is passed as it is, and its rows are not cleared here.
            QueryTableSyncDBLib(client, sqlStr, m_InventoryHeaderTable);

            return m_InventoryHeaderTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_InventoryHeaderTable == null)
            {
                m_InventoryHeaderTable = GetDataTable.GetInventoryHeaderTable();
            }

            // The helper's return value is ignored, so the shared table is returned whether or not
            // the async query succeeded.
            QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_InventoryHeaderTable);

            return m_InventoryHeaderTable;

        }

        public override string TableName()
        {
            return "InventoryHeaderTable";
        }

        public override string GetResultEventName()
        {
            return "_InventoryHeaderTable";
        }


    }
}
