/*
 * Queries DTSStrategyListTable in two shapes: both methods pass the caller's SQL and the same
 * result event name to QueryCommonTableSyncDBLib, and they differ only in which empty layout from
 * GetDataTable they hand over and return.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 策略列表表 DTSStrategyListTable
    /// </summary>
    public class DTSStrategyListTableAccess : BaseDataAccess
    {
        /// <summary>
        /// 策略的收费信息 (ChargeDescription, PublicVersionID, IsCharge, StrategyID)
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetDTSStrategyListTable();
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), dt);
            return dt;
        }

        /// <summary>
        /// 策略的全部信息 (StrategyID ... ReleaseNo)
        /// </summary>
        public DataTable QueryTableSyncDBData_ByClient(IntPtr client, string sqlStr)
        {
            // The layout is the only difference from QueryTableSyncDBData, so the caller picks the
            // method whose columns match what its sqlStr selects.
            DataTable dt = GetDataTable.GetDTSStrategyListTable_All();
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), dt);
            return dt;
        }

        public override string TableName()
        {
            return "DTSStrategyListTable";
        }

        public override string GetResultEventName()
        {
            return "_DTSStrategyListTable";
        }
    }
}
