/*
 * Builds SQL text for user lookups and runs it through BaseDataAccess into DataTables shaped by
 * GetDataTable.GetUserTable. The where-clause builders and GetFastStrasistionStr double single
 * quotes in their argument before formatting it into the SQL. The sync and async queries share one
 * cached table, while QueryCommonTableSyncDBLib fills a new one on each call.
 */
using System;
using System.Text;
using System.Data;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class UserTableAccess : BaseDataAccess
    {
        private DataTable m_UserTable;

        public string GetCurrentUserInfo(string userName)
        {
            // Example: O'Neil becomes " UserName = 'O''Neil'". A null name is formatted as empty
            // text, giving " UserName = ''".
            return string.Format(" UserName = '{0}'", userName == null ? null : userName.Replace("'", "''"));
        }

        public string GetAllUserInfo()
        {
            // A condition that matches every row, for callers that need a where clause.
            return " 1=1";
        }

        public string GetFastStrasistionStr(string userID)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" select a.UserID,a.PageName,a.PageID, b.PortfolioID,  b.StrategyID,d.StrategyName,  b.SVNVersion ");

            sb.Append(" from PortfolioPageTable a inner join DTSPortfolioTable c on a.PageID = c.PageID ");
            sb.Append(" inner join DTSUserPortfolioStrategyTable b on c.PortfolioID = b.PortfolioID");
            sb.Append(" inner join DTSStrategyListTable d on b.StrategyID = d.StrategyID");
            // Keeps only pages with PageOrder -1. The {0} placeholder is filled with the
            // quote-doubled user ID below.
            sb.Append(" where a.UserID = '{0}' and a.PageOrder = -1");

            return string.Format(sb.ToString(), userID == null ? null : userID.Replace("'", "''"));
        }

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            // The cached table is reused. Rows are cleared before the refill, so a table returned
            // by an earlier call is the same object and now shows the new rows.
            if (m_UserTable == null)
            {
                m_UserTable = Utils.GetDataTable.GetUserTable();
            }
            else
            {
                m_UserTable.Rows.Clear();
            }

            QueryTableSyncDBLib(client, sqlStr, m_UserTable);
            return m_UserTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            // Unlike the sync query, existing rows are not cleared before the async query. Null is
            // returned when QueryTableAsyncDBLib reports false.
            if (m_UserTable == null)
            {
                m_UserTable = Utils.GetDataTable.GetUserTable();
            }

            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserTable))
            {
                return m_UserTable;
            }
            return null;
        }

        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // Fills a new table and returns it, leaving m_UserTable as it was. The dt argument is
            // not read.
            DataTable new_dt = Utils.GetDataTable.GetUserTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, new_dt);
            return new_dt;
        }

        public override string TableName()
        {
            return "UserTable";
        }
        /// <summary>
        /// A distinct name for the result event, apart from the table name "UserTable".
        /// </summary>
        public override string GetResultEventName()
        {
            return "_UserTable";
        }
    }
}
