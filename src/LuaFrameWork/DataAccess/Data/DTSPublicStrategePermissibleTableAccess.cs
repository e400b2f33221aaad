/*
 * Sends a caller-built SQL string for DTSStrategyPermissibleTable through the shared
 * QueryCommonTableSyncDBLib helper, handing it a fresh layout from GetDataTable and this class's
 * result event name, and returns that same table.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 公有策略使用许可表 DTSStrategyPermissibleTable
    /// </summary>
    public class DTSPublicStrategePermissibleTableAccess : BaseDataAccess
    {
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetStrategyPermissibleTable();
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), dt);
            return dt;
        }

        public override string TableName()
        {
            return "DTSStrategyPermissibleTable";
        }

        public override string GetResultEventName()
        {
            return "_DTSStrategyPermissibleTable";
        }
    }
}
