/*
 * Builds SQL for strategy instances, keyed by portfolio, strategy, user and version, and runs it
 * into cached DataTables. The text builders escape each value with EscapeSqlValue before
 * String.Format, while GetInsetSql and the constants are templates that the caller fills. All
 * query methods share m_StrategyInstanceTable. The QueryCommonTableSyncDBLib defined here fills
 * that table, then copies its rows into m_dtInstanceWithEmptyData with two extra empty columns and
 * returns the copy.
 */
using System;
using System.Text;
using System.Data;

namespace DataAccess.Data
{
    public class StrategyInstanceTableAccess : BaseDataAccess
    {
        #region "SQLStatus"
        /// <summary>
        /// 删除实例
        /// </summary>
        public const string DeleteInstance = "DELETE StrategyInstanceTable WHERE PortfolioID ='{0}' AND StrategyID ='{1}' AND UserID ='{2}' AND VersionID ='{3}'";
        /// <summary>
        /// 查询策略实例
        /// </summary>
        public const string SelectSql = "SELECT InstanceName,InstanceDescription,InstanceStep1,InstanceStep3,InstanceStep4,InstanceStep5,InstanceStep6 FROM StrategyInstanceTable WHERE PortfolioID ='{0}' AND StrategyID ='{1}' AND UserID ='{2}' AND VersionID ='{3}'";
        #endregion
        /// <summary>
        /// Output of QueryCommonTableSyncDBLib: the instance rows plus two trailing empty-string
        /// columns, rebuilt on each call.
        /// </summary>
        private DataTable m_dtInstanceWithEmptyData;

        /// <summary>
        /// Shared target for every query method in this class, created on first use from
        /// GetStrategyInstanceTable.
        /// </summary>
        private DataTable m_StrategyInstanceTable;

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes, so a'b becomes a''b; null stays null, and String.Format
            // renders it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetStrategyInstanceSql(string strategyID,string userID)
        {
            // Lists each portfolio in which this user has the strategy, which must exist in
            // DTSStrategyListTable, together with any instance settings. The LEFT JOIN keeps
            // portfolios that have no instance row; their instance columns then come back null.
            // That join matches on PortfolioID and StrategyID only.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT a.PortfolioID ,b.PortfolioCode,a.SVNVersion,d.InstanceName,d.InstanceDescription,");
            strSql.Append(" d.InstanceStep1 ,d.InstanceStep3 ,d.InstanceStep4 ,d.InstanceStep5 ");
            strSql.Append(" FROM DTSUserPortfolioStrategyTable a ");
            strSql.Append(" INNER JOIN");
            strSql.Append(" DTSPortfolioTable b  ");
            strSql.Append(" ON a.PortfolioID = b.PortfolioID");
            strSql.Append(" INNER JOIN");
            strSql.Append(" DTSStrategyListTable c ");
            strSql.Append(" ON c.StrategyID = a.StrategyID");
            strSql.Append(" LEFT JOIN");
            strSql.Append(" StrategyInstanceTable d ");      
            strSql.Append(" ON d.PortfolioID = a.PortfolioID ");        
            strSql.Append(" AND d.StrategyID = a.StrategyID");
            strSql.Append(" WHERE a.StrategyID = '{0}' AND a.UserID='{1}'");
            // Values are escaped before formatting, so a quote in strategyID or userID ends up
            // doubled inside its '{0}' or '{1}' literal.
            return String.Format(strSql.ToString(), EscapeSqlValue(strategyID), EscapeSqlValue(userID));
        }
        public string SelectCurrentInstanceSql(string portfolioID,string strategyID,string versionID,string userID)
        {
            // Aliases '' as PortfolioCode and VersionID as SVNVersion, so the nine columns match
            // GetStrategyInstanceSql's result in name and order.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" SELECT PortfolioID ,'' as PortfolioCode,VersionID as SVNVersion,InstanceName,");
            strSql.Append(" InstanceDescription,InstanceStep1 ,InstanceStep3 ,InstanceStep4 ,InstanceStep5");
            
            strSql.Append(" FROM StrategyInstanceTable WHERE PortfolioID ='{0}' AND StrategyID = '{1}' AND VersionID ='{2}' AND UserID='{3}' ");            
            return String.Format(strSql.ToString(), EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID), EscapeSqlValue(versionID), EscapeSqlValue(userID));
        }

        public string GetInsetSql()
        {
            // Twelve placeholders in column order, from {0} PortfolioID to {11} InstanceStep6. The
            // caller formats them, and this method does not escape any values.
            StringBuilder strBuilderTemp = new StringBuilder();
            strBuilderTemp.Append(" INSERT INTO StrategyInstanceTable(PortfolioID,StrategyID,VersionID,UserID,InstanceName, InstanceDescription, ");
            strBuilderTemp.Append(" InstanceStep1,InstanceStep2,InstanceStep3,InstanceStep4,InstanceStep5,InstanceStep6 ) ");
            strBuilderTemp.Append(" VALUES ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')");
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取策略实例
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            // Lazy creation shared with the other query methods. The base QueryTableSyncDBLib
            // fills this table, and the table is returned as is.
            if (m_StrategyInstanceTable == null)
            {
                m_StrategyInstanceTable = GetDataTable.GetStrategyInstanceTable();
            }
            QueryTableSyncDBLib(client, sqlStr, m_StrategyInstanceTable);
            return m_StrategyInstanceTable;
        }
        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // Same name and parameters as the base method called below through base, so calls made
            // on this type get the padded copy rather than the plain table.
            if (m_StrategyInstanceTable == null)
            {
                m_StrategyInstanceTable = GetDataTable.GetStrategyInstanceTable();
            }
            // Fills the shared instance table first; the copy below reads its rows from it.
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, m_StrategyInstanceTable);

            if (m_dtInstanceWithEmptyData == null)
            {
                m_dtInstanceWithEmptyData = GetDataTable.GetStrategyInstanceWithEmptyDataTable();
            }
            // The padded table is reused between calls, so earlier rows are removed before
            // copying. With no query rows, the method returns it empty.
            m_dtInstanceWithEmptyData.Rows.Clear();

            // One buffer with two slots beyond the source columns: 7 columns give 9 slots, and
            // slots 7 and 8 get empty strings. The padded table needs at least that many columns,
            // or Rows.Add throws. Rows.Add copies the values into a new row, so refilling the
            // buffer for the next row leaves earlier rows unchanged.
            object[] objTemp = new object[m_StrategyInstanceTable.Columns.Count + 2];
            foreach (DataRow dr in m_StrategyInstanceTable.Rows)
            {
                m_dtInstanceWithEmptyData.NewRow();
                for (int i = 0; i < dr.ItemArray.Length; i++)
                {
                    objTemp[i] = dr.ItemArray[i];
                }
                objTemp[dr.ItemArray.Length] = "";
                objTemp[dr.ItemArray.Length + 1] = "";
                m_dtInstanceWithEmptyData.Rows.Add(objTemp);
            }

            return m_dtInstanceWithEmptyData;
        }

        /// <summary>
        /// 获取策略实例
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
        {
            // Same as the two-argument overload, except that isGetLocalData is passed through to
            // the base query.
            if (m_StrategyInstanceTable == null)
            {
                m_StrategyInstanceTable = GetDataTable.GetStrategyInstanceTable();
            }
            QueryTableSyncDBLib(client, sqlStr, m_StrategyInstanceTable, isGetLocalData);
            return m_StrategyInstanceTable;
        }
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_StrategyInstanceTable == null)
            {
                m_StrategyInstanceTable = GetDataTable.GetStrategyInstanceTable();
            }
            // A false result from the base async call yields null; otherwise the shared table is
            // returned.
            if (this.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_StrategyInstanceTable) == true)
            {
                return m_StrategyInstanceTable;
            }
            return null;
        }
        /// <summary>
        /// 获取表名
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "StrategyInstanceTable";
        }
        /// <summary>
        /// 唯一标记  
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            return "_StrategyInstanceTable";
        }
    }
}
