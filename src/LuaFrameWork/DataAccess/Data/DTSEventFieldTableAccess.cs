using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 事件字段表 DTSEventFieldTable: the fields of each event of a strategy version.
    /// </summary>
    public class DTSEventFieldTableAccess : BaseDataAccess
    {
        /// <summary>The event fields that meet the condition (a where clause).</summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string condition)
        {
            DataTable dt = GetDataTable.GetDTSEventFieldTable2();
            QueryCommonTableSyncDBLib(client, string.Format(CommonAccess.GET_DETEVENTFIELDTABLE, condition), GetResultEventName(), dt);
            return dt;
        }

        public override string TableName()
        {
            return "DTSEventFieldTable";
        }

        public override string GetResultEventName()
        {
            return "_DTSEventFieldTable";
        }
    }
}
