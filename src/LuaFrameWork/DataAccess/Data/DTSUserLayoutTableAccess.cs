/*
 * Reads user layouts and layout styles through the shared QueryCommonTableSyncDBLib helper. Each
 * call passes the caller's SQL and its own empty layout from GetDataTable, and that table is
 * returned after the call.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 用户布局表 DTSUserLayoutTable 和布局风格表 DTSUserLayoutStyleTable
    /// </summary>
    public class DTSUserLayoutTableAccess : BaseDataAccess
    {
        /// <summary>
        /// 布局 (UserID, LayoutID, LayoutItemID, Layout)
        /// </summary>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetUserLayoutTable();
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), dt);
            return dt;
        }

        /// <summary>
        /// 布局风格 (UserID, LayoutID, LayoutName)
        /// </summary>
        public DataTable CommonQueryGetLayoutStyleData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetUserLayoutStyleTable();
            // A literal event name is passed here instead of GetResultEventName(), which gives the
            // layout table's event, so the style query keeps an event name of its own.
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUserLayoutStyleTable", dt);
            return dt;
        }

        public override string TableName()
        {
            return "DTSUserLayoutTable";
        }

        public override string GetResultEventName()
        {
            return "_DTSUserLayoutTable";
        }
    }
}
