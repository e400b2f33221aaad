using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 策略监控界面样式表 StrategyMonitorStyleTable: the picture and layout file of each monitor
    /// style item of a strategy (attachment IDs and file names).
    /// </summary>
    public class StrategyMonitorStyleTableAccess : BaseDataAccess
    {
        public const string QUERY_STYLE_BYSTRATEGYID = "select StrategyID,SMStyleItemID,ImageAttachID,ImgFileName,SMXMLAttachID,XMLFileName,Description from StrategyMonitorStyleTable where StrategyID = '{0}'";

        /// <summary>The query of the strategy's style items.</summary>
        public string GetCurrentStyleByStrategyID(string strategyID)
        {
            return string.Format(QUERY_STYLE_BYSTRATEGYID, strategyID == null ? null : strategyID.Replace("'", "''"));
        }

        /// <summary>Runs the SQL into dt, or into a new style table when dt is null, and returns it.</summary>
        public new DataTable QueryCommonTableSyncDBLib(IntPtr client, string sql, string eventName, DataTable dt)
        {
            DataTable result = dt ?? GetDataTable.GetStrategyMonitorStyleTable();
            base.QueryCommonTableSyncDBLib(client, sql, eventName, result);
            return result;
        }

        public override string TableName()
        {
            return "StrategyMonitorStyleTable";
        }

        public override string GetResultEventName()
        {
            return "_StrategyMonitorTable";
        }
    }
}
