using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 交易方案内容表 PortfolioContentTable
    /// </summary>
    public class PortfolioContentTableAccess : BaseDataAccess
    {
        public const string GETMAX_CONTENTNO = "select max(ContentNo) as RecordCount from PortfolioContentTable where PortfolioID = '{0}'";

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            DataTable dt = GetDataTable.GetPortfolioContentTable();
            QueryTableSyncDBLib(client, sqlStr, dt);
            return dt;
        }

        /// <summary>
        /// 组合的下一个内容编号：最大编号加一，没有内容时为1
        /// </summary>
        public int GetContentNo(IntPtr client, string portfolioID)
        {
            // DBLib carries SQL text only, so the value is quoted here as the other queries do.
            return GetDataRowCount(client, string.Format(GETMAX_CONTENTNO, (portfolioID ?? "").Replace("'", "''"))) + 1;
        }

        public override string TableName()
        {
            return "PortfolioContentTable";
        }

        public override string GetResultEventName()
        {
            return "_PortfolioContentTable";
        }
    }
}
