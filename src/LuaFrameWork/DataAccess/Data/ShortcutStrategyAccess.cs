/*
 * Builds SQL text for reading and updating rows of DTSUserPortfolioStrategyTable, keyed by
 * PortfolioID, StrategyID and SVNVersion, and joins them with the portfolio, strategy list, page
 * and user access tables. Results are filled into DataTables through the BaseDataAccess helpers.
 * Most builder methods escape their arguments and insert them directly. The const templates and
 * GetPortfolioSQLStr leave {n} placeholders for the caller to fill with string.Format.
 * CommonQueryTableSyncDBData fills one cached table under this class's result event, while
 * GetShortCutDBData builds a new table on every call under the _ShortCutPSVList event.
 */
using System;
using System.Data;
using log4net;
using LuaFrameWork;
using System.Text;

namespace DataAccess.Data
{
    public class ShortcutStrategyAccess : BaseDataAccess
    {
        /// <summary>
        /// Cached table reused by CommonQueryTableSyncDBData; it is created on first use.
        /// </summary>
        private DataTable m_dtShortcutSS;

        /// <summary>
        /// Returns the unformatted GetPortfolioSQLStr text, so its {0} and {1} still have to be
        /// filled in.
        /// </summary>
        public string GetShortcutportfolioTableStr
        {
            get
            {
                return GetPortfolioSQLStr();
            }
        }

        /// <summary>
        /// {0} is written unquoted and must be a valid SQL value, while {1} to {3} pick one row by
        /// portfolio, strategy and version.
        /// </summary>
        public const string UPDATEISINTRADEMENU = @"  update DTSUserPortfolioStrategyTable set IsInTradeMenu ={0} where PortfolioID='{1}' and StrategyID ='{2}' and SVNVersion ='{3}'";
        public const string UPDATEPSVPWD = @"  update DTSUserPortfolioStrategyTable set Password ='{0}' where PortfolioID='{1}' and StrategyID ='{2}' and SVNVersion ='{3}'";
        /// <summary>
        /// The password is cleared by writing a single space, not an empty string or null.
        /// </summary>
        public const string CLEARPSVPASSWORD = @"  update DTSUserPortfolioStrategyTable set Password =' ' where PortfolioID='{0}' and StrategyID ='{1}' and SVNVersion ='{2}'";

        /// <summary>
        /// PortfolioCode and StrategyName come back as fixed text literals, not joined values,
        /// giving the same column list as QUERY_USERSHORTCUTPSV without the joins.
        /// </summary>
        public const string QUERY_PSVPWD = @"SELECT UserID,PortfolioID,'PortfolioCode' as PortfolioCode,StrategyID,'StrategyName' as StrategyName ,SVNVersion,IsInTradeMenu,Password FROM DTSUserPortfolioStrategyTable where PortfolioID='{0}' and StrategyID='{1}' and SVNVersion='{2}' ";

        /// <summary>
        /// {0} is the user ID, and only rows on pages whose PageOrder is -1 are returned.
        /// </summary>
        public const string QUERY_USERSHORTCUTPSV = @"SELECT B.UserID,B.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName,B.SVNVersion,B.IsInTradeMenu,B.Password FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ON A.PortfolioID = B.PortfolioID  INNER JOIN DTSStrategyListTable D ON D.StrategyID = B.StrategyID  INNER JOIN  PortfolioPageTable PP ON PP.PageID = A.PageID WHERE B.UserID = '{0}'  and PP.PageOrder = -1 ";

        /// <summary>
        /// Doubles every single quote so an argument can sit inside a quoted literal: ab'c becomes
        /// ab''c. A null input stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// The page must belong to the same user as the portfolio. {0} is the user ID, quoted, and
        /// {1} is the page order, unquoted.
        /// </summary>
        public string GetPortfolioSQLStr()
        {
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN PortfolioPageTable C ");
            retStr.Append(" ON C.PageID = A.PageID AND C.UserID = A.UserID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            retStr.Append(" WHERE C.UserID = '{0}'  AND C.PageOrder = {1} ");
            return retStr.ToString();
        }

        ///查询自动加载的策略列表
        public string GetUserLayoutPSVStr(string userID)
        {
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D ");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            // Returns every portfolio and strategy row of the user, with no page filter.
            retStr.Append(string.Format(" WHERE B.UserID = '{0}'", EscapeSqlValue(userID)));
            return retStr.ToString();
        }

        /// <summary>
        /// Returns PageOrder -1 rows for every user that UserAccessTable lists against userID
        /// through AccessUserID, not only userID's own rows.
        /// </summary>
        public string GetUserLayoutPSVStrWithShortCut(string userID)
        {
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT B.UserID,A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion,B.IsInTradeMenu,B.Password");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID");
            retStr.Append(" INNER JOIN DTSStrategyListTable D");
            retStr.Append(" ON D.StrategyID = B.StrategyID");
            retStr.Append(" INNER JOIN PortfolioPageTable E ON A.PageID = E.PageID");
            retStr.Append(" INNER JOIN UserAccessTable F ON F.AccessUserID = B.UserID");
            retStr.Append(string.Format(" WHERE E.PageOrder = -1 and F.UserID = '{0}'", EscapeSqlValue(userID)));

            return retStr.ToString();
        }

        /// <summary>
        /// Uses the same access-based lookup without the page join, so rows on any page are
        /// included.
        /// </summary>
        public string GetUserLayoutPSVPassword(string userID)
        {
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT B.UserID,A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion,B.IsInTradeMenu,B.Password");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID");
            retStr.Append(" INNER JOIN DTSStrategyListTable D");
            retStr.Append(" ON D.StrategyID = B.StrategyID");
            retStr.Append(" INNER JOIN UserAccessTable F ON F.AccessUserID = B.UserID");
            retStr.Append(string.Format(" WHERE F.UserID = '{0}'", EscapeSqlValue(userID)));

            return retStr.ToString();
        }

        /// <summary>
        /// Like the access-based shortcut query, but limited to userID's own rows on PageOrder -1
        /// pages.
        /// </summary>
        public string GetUserLayoutPSVStrWithShortCut_byUserID(string userID)
        {
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT B.UserID,A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion,B.IsInTradeMenu,B.Password");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID");
            retStr.Append(" INNER JOIN DTSStrategyListTable D");
            retStr.Append(" ON D.StrategyID = B.StrategyID");
            retStr.Append(" INNER JOIN PortfolioPageTable E ON A.PageID = E.PageID");
            retStr.Append(string.Format(" WHERE E.PageOrder = -1 and B.UserID = '{0}'", EscapeSqlValue(userID)));

            return retStr.ToString();
        }

        ///按条件查找指定的PSV
        public string GetUserLayoutPSVStr(string userID, string portfolioID, string strategyID, string versionID)
        {
            // Matches one user, portfolio, strategy and version; each argument is escaped before
            // it goes inside quotes.
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D ");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            retStr.AppendFormat(" WHERE B.UserID = '{0}' and A.PortfolioID = '{1}' and B.StrategyID ='{2}' and B.SVNVersion ='{3}' ", EscapeSqlValue(userID), EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID), EscapeSqlValue(versionID));
            return retStr.ToString();
        }

        ///按条件查找指定的PSV
        public string GetUserLayoutPSVStr(string portfolioID, string strategyID, string versionID)
        {
            // The same match without the user filter, so rows of any user with that portfolio,
            // strategy and version are returned.
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D ");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            retStr.AppendFormat(" WHERE A.PortfolioID = '{0}' and B.StrategyID ='{1}' and B.SVNVersion ='{2}' ", EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID), EscapeSqlValue(versionID));
            return retStr.ToString();
        }

        ///按条件查找指定的PSV
        public string GetUserLayoutPSVStr_NotExistVersionID(string userID, string portfolioID, string strategyID)
        {
            // Leaves out the version filter, so every version of the strategy in that portfolio is
            // returned for the user.
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D ");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            retStr.AppendFormat(" WHERE B.UserID = '{0}' and A.PortfolioID = '{1}' and B.StrategyID ='{2}' ", EscapeSqlValue(userID), EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID));
            return retStr.ToString();
        }

        ///按组合查找指定的UserID的PSV
        public string GetUserLayoutPSVStr_byPortfolioID(string userID, string strategyID)
        {
            // Filters only by user and strategy, so every portfolio holding that strategy is
            // returned.
            StringBuilder retStr = new StringBuilder();
            retStr.Append(" SELECT A.PortfolioID,A.PortfolioCode,B.StrategyID,D.StrategyName ,B.SVNVersion   ");
            retStr.Append(" FROM DTSPortfolioTable A INNER JOIN DTSUserPortfolioStrategyTable B ");
            retStr.Append(" ON A.PortfolioID = B.PortfolioID ");
            retStr.Append(" INNER JOIN DTSStrategyListTable D ");
            retStr.Append(" ON D.StrategyID = B.StrategyID ");
            retStr.AppendFormat(" WHERE B.UserID = '{0}' and B.StrategyID = '{1}' ", EscapeSqlValue(userID), EscapeSqlValue(strategyID));
            return retStr.ToString();
        }


        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_dtShortcutSS == null)
            {
                m_dtShortcutSS = GetDataTable.GetShortcutStragegyTable();
            }
            // Rows are filled into the cached table under the GetResultEventName event, and its
            // rows are not cleared here first.
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), m_dtShortcutSS);
            return m_dtShortcutSS;
        }

        public DataTable GetShortCutDBData(IntPtr client, string sqlStr)
        {
            // A new table from GetShortcutStragegyTable_1 on each call, so this result is not
            // shared with the cached table.
            DataTable dt = GetDataTable.GetShortcutStragegyTable_1();
            
            QueryCommonTableSyncDBLib(client, sqlStr, "_ShortCutPSVList", dt);

            return dt;
        }

        public override string TableName()
        {
            return "ShortcutStrategyTable";
        }

        public override string GetResultEventName()
        {
            return "_ShortcutStrategyTable";
        }
    }
}
