/*
 * Holds SQL templates and WHERE fragments for a table that maps users and portfolios to strategies
 * and versions, plus query methods that fill DataTables through the base helpers. Constants that
 * begin with a space and have no verb are bare conditions meant to follow a WHERE; the rest are
 * full statements. QueryTableAsyncData and the three sync overloads share one lazily created
 * table, so whichever of them runs first decides which schema factory builds it, and the others
 * then reuse that instance. GetSalesUserPSVData and GetCurrentUserPSVList build a new table on
 * each call.
 */
namespace DataAccess.Data
{
    using System;
    using System.Data;

    public class DTSUserPortfolioStrategyTable : BaseDataAccess
    {
        /// <summary>
        /// Copies the rows for portfolio {1}, strategy {2} and version {3} under the new portfolio
        /// ID {0}. It keeps StrategyID, SVNVersion, ReserveString and PublishType, and UserID is
        /// not in the column list.
        /// </summary>
        public const string COPY_WITHPSV = "insert into DTSUserPortfolioStrategyTable(PortfolioID,  StrategyID, SVNVersion, ReserveString, PublishType) (select '{0}',  StrategyID, SVNVersion, ReserveString, PublishType from DTSUserPortfolioStrategyTable where PortfolioID ='{1}' and StrategyID = '{2}' and SVNVersion ='{3}') ";
        /// <summary>
        /// Removes every strategy row for one user's portfolio.
        /// </summary>
        public const string DELETE = "DELETE DTSUserPortfolioStrategyTable WHERE UserID='{0}' AND PortfolioID='{1}'";
        public const string INSERT = "INSERT INTO DTSUserPortfolioStrategyTable(UserID,PortfolioID,StrategyID,SVNVersion) VALUES ('{0}','{1}','{2}','{3}')";
        /// <summary>
        /// Copies the matching source rows (user {2}, portfolio {3}, strategy {4}, version {5}) to
        /// target user {0} and portfolio {1}; when no source row matches, nothing is inserted.
        /// </summary>
        public const string INSERTCOPY = "INSERT INTO DTSUserPortfolioStrategyTable(UserID,PortfolioID,StrategyID,SVNVersion) (SELECT '{0}','{1}',StrategyID,SVNVersion FROM DTSUserPortfolioStrategyTable WHERE UserID ='{2}'  AND PortfolioID ='{3}' AND StrategyID ='{4}' AND SVNVersion = '{5}')";
        /// <summary>
        /// Same copy as INSERTCOPY but also carries PropertyFileName across.
        /// </summary>
        public const string INSERTCOPY_WITHPROPERTYFILENAME = "INSERT INTO DTSUserPortfolioStrategyTable(UserID,PortfolioID,StrategyID,SVNVersion,PropertyFileName) (SELECT '{0}','{1}',StrategyID,SVNVersion,PropertyFileName FROM DTSUserPortfolioStrategyTable WHERE UserID ='{2}'  AND PortfolioID ='{3}' AND StrategyID ='{4}' AND SVNVersion = '{5}')";
        /// <summary>
        /// Shared result table; see the query methods for which factory creates it.
        /// </summary>
        private DataTable m_UserProtfolioStrategyTable;
        /// <summary>
        /// Inner joins add PortfolioCode and StrategyName, and drop any mapping row whose strategy
        /// or portfolio has no matching row.
        /// </summary>
        public const string QUERY_PORTFOLIOCODESTRATEGYNAME = " select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s   on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID where ps.PortfolioID = '{0}' and s.StrategyID='{1}'";
        public const string QUERY_PORTFOLIOID_STRATEGY_USERID = " PortfolioID = '{0}' AND StrategyID = '{1}' AND UserID = '{2}'";
        public const string QUERY_RESERVESTRING = "SELECT ReserveString from DTSUserPortfolioStrategyTable where PortfolioID = '{0}' and StrategyID='{1}' and SVNVersion ='{2}'";
        /// <summary>
        /// Filters on the strategy's owner (s.UserID), not on the mapping row's user, and sorts by
        /// the mapping's UserID. QUERY_STRATEGYSVNVERSIONLIST has the same text.
        /// </summary>
        public const string QUERY_SALESUSERPSVINFO = " select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s   on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID where s.UserID = '{0}' order by ps.UserID asc ";
        public const string QUERY_STRATEGY_USERID = " StrategyID = '{0}' AND UserID = '{1}'";
        public const string QUERY_STRATEGY_VERSIONID = " StrategyID = '{0}' and SVNVersion = '{1}'";
        public const string QUERY_STRATEGY_VERSIONID_USERID = " StrategyID = '{0}' and SVNVersion = '{1}' AND UserID = '{2}'";
        public const string QUERY_STRATEGYSVNVERSIONLIST = " select ps.UserID,ps.PortfolioID,p.PortfolioCode,s.StrategyID,s.StrategyName,ps.SVNVersion from DTSUserPortfolioStrategyTable ps inner join DTSStrategyListTable s   on ps.StrategyID = s.StrategyID inner join DTSPortfolioTable p on p.PortfolioID = ps.PortfolioID where s.UserID = '{0}' order by ps.UserID asc ";
        public const string QUERY_USER_PORTFOLIO_STRATEGY = " UserID = '{0}'";
        public const string QUERY_USER_PROTFOLIO_DETAIL = " PortfolioID= '{0}'";
        public const string QUERY_USER_PROTFOLIO_STRATEGY_DETAIL = " UserID = '{0}' and PortfolioID = '{1}' and StrategyID = '{2}' and SVNVersion = '{3}'";
        /// <summary>
        /// like '%{2}' matches versions that end with {2}, so "12" matches both "12" and "112".
        /// </summary>
        public const string QUERY_USER_SSSERVER = " PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'";
        public const string QUERY_USER_SSVERSION = " PortfolioID= '{0}' and StrategyID ='{1}' ";
        /// <summary>
        /// Keyed by user, portfolio, strategy and the current SVNVersion {4}; {0} is written to
        /// CurSVNVersion.
        /// </summary>
        public const string UPDATE_CurSVNVersion = "UPDATE DTSUserPortfolioStrategyTable SET CurSVNVersion ='{0}' WHERE UserID='{1}' AND PortfolioID='{2}' and StrategyID = '{3}' and SVNVersion = '{4}'";
        /// <summary>
        /// Has no UserID condition, so every user's row for that portfolio, strategy and version is
        /// updated.
        /// </summary>
        public const string UPDATE_RESERVESTRING = "update DTSUserPortfolioStrategyTable  set ReserveString ='{0}' where PortfolioID = '{1}' and StrategyID='{2}' and SVNVersion ='{3}'";
        /// <summary>
        /// {4} is the version to match and {0} the value that replaces it.
        /// </summary>
        public const string UPDATE_SVNVersion = "UPDATE DTSUserPortfolioStrategyTable SET SVNVersion ='{0}' WHERE UserID='{1}' AND PortfolioID='{2}' and StrategyID = '{3}' and SVNVersion = '{4}'";

        /// <summary>
        /// A null name becomes empty and single quotes are doubled, so O'Neil gives " UserName =
        /// 'O''Neil'"; the leading space lets the fragment follow WHERE directly.
        /// </summary>
        public string GetCurrentUserInfo(string userName)
        {
            return " UserName = '" + (userName ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Always-true condition that matches every row, for callers that always append a WHERE.
        /// </summary>
        public string GetAllUserInfo()
        {
            return " 1=1";
        }

        /// <summary>
        /// Returns the shared table when the base helper reports success, and null otherwise.
        /// </summary>
        public System.Data.DataTable QueryTableAsyncData(nint client, string sqlStr, string clientMessageID)
        {
            if (this.m_UserProtfolioStrategyTable == null)
            {
                this.m_UserProtfolioStrategyTable = GetDataTable.GetUserTable();
            }
            if (base.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, this.m_UserProtfolioStrategyTable))
            {
                return this.m_UserProtfolioStrategyTable;
            }
            return null;
        }

        /// <summary>
        /// Returns the shared table whatever the outcome of the base query.
        /// </summary>
        public System.Data.DataTable QueryTableSyncDBData(nint client, string sqlStr)
        {
            if (this.m_UserProtfolioStrategyTable == null)
            {
                this.m_UserProtfolioStrategyTable = GetDataTable.GetDTSUserPortfolioStrategyTable();
            }
            base.QueryTableSyncDBLib(client, sqlStr, this.m_UserProtfolioStrategyTable);
            return this.m_UserProtfolioStrategyTable;
        }

        /// <summary>
        /// Same as the two-argument overload, but forwards isGetLocalData to the base query.
        /// </summary>
        public System.Data.DataTable QueryTableSyncDBData(nint client, string sqlStr, bool isGetLocalData)
        {
            if (this.m_UserProtfolioStrategyTable == null)
            {
                this.m_UserProtfolioStrategyTable = GetDataTable.GetDTSUserPortfolioStrategyTable();
            }
            base.QueryTableSyncDBLib(client, sqlStr, this.m_UserProtfolioStrategyTable, isGetLocalData);
            return this.m_UserProtfolioStrategyTable;
        }

        /// <summary>
        /// GetDTSUserPortfolioStrategyTable1 is used only if the field is still null; if another
        /// method created the table first, that table is filled here instead, under the
        /// "_DTSUPSTable" event.
        /// </summary>
        public System.Data.DataTable QueryTableSyncDBData1(nint client, string sqlStr)
        {
            if (this.m_UserProtfolioStrategyTable == null)
            {
                this.m_UserProtfolioStrategyTable = GetDataTable.GetDTSUserPortfolioStrategyTable1();
            }
            base.QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUPSTable", this.m_UserProtfolioStrategyTable);
            return this.m_UserProtfolioStrategyTable;
        }

        /// <summary>
        /// Builds a new table on each call, so results do not touch the shared field.
        /// </summary>
        public System.Data.DataTable GetSalesUserPSVData(nint client, string sqlStr)
        {
            System.Data.DataTable tbl = GetDataTable.GetSalesUserPSVInfo();
            base.QueryCommonTableSyncDBLib(client, sqlStr, "_SalesUserPSVInfo", tbl);
            return tbl;
        }

        /// <summary>
        /// Builds a new table on each call under the "_DTSUserPortfolioStrategyTable" event.
        /// </summary>
        public System.Data.DataTable GetCurrentUserPSVList(nint client, string sqlStr)
        {
            System.Data.DataTable tbl = GetDataTable.GetDTSUserPortfolioStrategyTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, "_DTSUserPortfolioStrategyTable", tbl);
            return tbl;
        }

        public override string GetResultEventName()
        {
            return "_DTSUserPortfolioStrategyTable";
        }

        public override string TableName()
        {
            return "DTSUserPortfolioStrategyTable";
        }
    }
}
