using System;
using System.Data;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// The issue master (code, names, product, market, underlying) that XmlHandler reads its
    /// price ticks from: fetched from the server into DB\IssueMasterTable.xml.
    /// </summary>
    public class IssueMasterTableAccess : StrategyMonitor.SMGui.CustomerControls.BaseDataAccess
    {
        public const string SELECT_ALL = "select IssueCode,IssueShortLocalName,IssueShortName,ProductCode,PriorMarket,UnderlyingAssetCode,TimeStamp from IssueMasterTable";

        public string GetAllIssueMaster()
        {
            return SELECT_ALL;
        }

        /// <summary>
        /// Runs the query and keeps its rows in the local file that XmlHandler reads.
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetIssueMaster();
            QueryCommonTableSyncDBLib(client, sqlStr, TableName(), GetResultEventName(), dt, true);
            return dt;
        }

        public override string TableName()
        {
            return "IssueMasterTable";
        }

        public override string GetResultEventName()
        {
            return "_IssueMasterTable";
        }
    }
}
