/*
 * Builds the empty DataTable layouts that the data access classes pass to their queries, and holds
 * the reference tables the client keeps for shared use. Most layouts come from FromSelect, which
 * reads the column list of a query constant, so a layout follows its query; the rest list fixed
 * columns through Columns, and every column these add is a string. Each cache loader creates an
 * access object, runs it with CallBackClass.ClientSession and the isGetLocalData flag, and stores
 * the result in a static field or an inherited property, so a later load replaces the earlier one
 * for every reader.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using LuaFrameWork;

namespace DataAccess.Data
{
    /// <summary>
    /// The table layouts the data access classes fill, and the reference data the client keeps.
    /// The layouts and the local sync marks (Get/SetLastTimeStamp) that StrategyMonitor's
    /// GetDataTable already holds are inherited from it; this adds the rest. A layout given by a
    /// query takes that query's column names, the names its rows are read by.
    /// </summary>
    public class GetDataTable : StrategyMonitor.SMGui.Utils.GetDataTable
    {
        /// <summary>
        /// Shared by every caller in the process; each stays null until its loader or setter runs,
        /// so a read before loading returns null.
        /// </summary>
        static DataTable m_dtIssueCode;
        static DataTable m_dtMarketCode;
        static DataTable m_dtPriceTick;
        static DataTable m_dtAccountType;

        /// <summary>A table named tableName with one string column per column the select lists:
        /// "a.UserID" gives UserID, "x as Name" gives Name.</summary>
        internal static DataTable FromSelect(string tableName, string sql)
        {
            DataTable dt = new DataTable(tableName);
            // Takes the text between the leading select (with an optional distinct) and the first
            // from: for "select distinct a.UserID, b.Name from UserTable a", group 2 is "a.UserID,
            // b.Name". The lazy .*? stops at the first from, and Singleline lets the list span
            // several lines.
            Match list = Regex.Match(sql, @"^\s*select\s+(distinct\s+)?(.*?)\s+from\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            // When the query does not start with select, Groups[2].Value is empty, the split
            // yields one empty piece, and the table comes back with no columns. Commas inside a
            // call such as isnull(x,'') also split, so each piece is judged on its own.
            foreach (string column in list.Groups[2].Value.Split(','))
            {
                // The last run of word characters names the column: "a.UserID" gives UserID and "x
                // as Name" gives Name, while a piece ending in ")" or a quote gives an empty name.
                string name = Regex.Match(column.Trim(), @"(\w+)$").Groups[1].Value;
                // Empty names are skipped, and a repeated name such as a.ID and b.ID keeps only
                // its first column, since DataColumnCollection.Add would throw on the duplicate.
                if (name.Length > 0 && !dt.Columns.Contains(name))
                {
                    dt.Columns.Add(name, typeof(string));
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds a layout from a fixed list of names, each as a string column, for tables whose
        /// layout does not come from a query constant.
        /// </summary>
        private static DataTable Columns(string tableName, params string[] columns)
        {
            DataTable dt = new DataTable(tableName);
            foreach (string column in columns)
            {
                dt.Columns.Add(column, typeof(string));
            }
            return dt;
        }

        #region 缓存数据
        /// <summary>Every issue (IssueMasterTable), kept in DB\IssueMasterTableAll.xml.</summary>
        public static DataTable DtIssueCode
        {
            get { return m_dtIssueCode; }
            set { m_dtIssueCode = value; }
        }

        /// <summary>
        /// Filled by GetMarketCodeTableData through MarketCodeTableAccess; the setter lets a caller
        /// swap in another table for every reader.
        /// </summary>
        public static DataTable DtMarketCode
        {
            get { return m_dtMarketCode; }
            set { m_dtMarketCode = value; }
        }

        public static DataTable DtPriceTick
        {
            get { return m_dtPriceTick; }
            set { m_dtPriceTick = value; }
        }

        /// <summary>The accounts of the user, as GetAccountTableData read them.</summary>
        public static DataTable DtAccountType
        {
            get { return m_dtAccountType; }
            set { m_dtAccountType = value; }
        }

        public static void GetIssueMasterTableData(bool isGetLocalData)
        {
            // Each call replaces the shared table with a new result, so a table a caller obtained
            // earlier is no longer the one DtIssueCode returns.
            m_dtIssueCode = new CommonAccess().GetCacheTableData(isGetLocalData, "IssueMasterTableAll", "_IssueMasterTableAll");
        }

        public static void GetMarketCodeTableData(bool isGetLocalData)
        {
            m_dtMarketCode = new MarketCodeTableAccess().GetMarketCodeData(CallBackClass.ClientSession, isGetLocalData);
        }

        public static void GetIndexHeadTable(bool isGetLocalData)
        {
            // Assigns the inherited DtIndexHeadData rather than a field of this class.
            DtIndexHeadData = new IndexHeaderAccess().GetIndexHeaderData(CallBackClass.ClientSession, isGetLocalData);
        }

        public static void GetProductMasterData(bool isGetLocalData)
        {
            DtProductMaster = new ProductMasterAccess().GetProductMasterData(CallBackClass.ClientSession, isGetLocalData);
        }

        /// <summary>The ticks by product, then by issue, into one table (PriceTickTableAccess).</summary>
        public static void GetPriceTickData(string sql, bool isGetLocalData)
        {
            // The result event and the table name are fixed here, so only the SQL and the local
            // flag vary between calls.
            m_dtPriceTick = new PriceTickTableAccess().CommonQueryTableSyncDBData(CallBackClass.ClientSession, sql, "_PriceTickTable", isGetLocalData, "PriceTickTable");
        }

        public static void GetAccountTableData(string sql, bool isGetLocalData)
        {
            // Unlike most loaders, the SQL comes from the caller, so each call may replace
            // DtAccountType with a differently filtered set of rows.
            m_dtAccountType = new AccountTableAccess().QueryTableSyncDBData(CallBackClass.ClientSession, sql, isGetLocalData);
        }
        #endregion

        #region 表结构
        public static DataTable GetAuthUserListTable()
        {
            // Layouts built by FromSelect follow the named query constant, so adding or renaming a
            // column in that query changes this table's columns to match.
            return FromSelect("UserTable", UserTableAccess.QUERY_CanAccessUserList);
        }

        public static DataTable GetGlobalVariableTable()
        {
            return FromSelect("GlobalVariableTable", UserTableAccess.QUERY_GLOBALVARIABLETABLE);
        }

        public static DataTable GetBAMapTableWithUserName()
        {
            // Extends the inherited BAMap layout with a CreateUser string column after its
            // existing columns.
            DataTable dt = GetBAMapTable();
            dt.Columns.Add("CreateUser", typeof(string));
            return dt;
        }

        public static DataTable GetCalendarTable()
        {
            return Columns("CalendarTable", "Date", "DayOffFlag", "Type");
        }

        public static DataTable GetClientTable_new()
        {
            return FromSelect("ClientTable", ClientTableAccess.QUERY_USERINVESTORID_BYDEFAULTUSERID_NEW);
        }

        public static DataTable GetClientFundStatusInfoTable()
        {
            return FromSelect("ClientFundStatusInfo", ClientTableAccess.QUERY_CLIENTFUNDSTATUSINFO);
        }

        public static DataTable GetDTSClientLogTable()
        {
            return FromSelect("DTSClientLogTable", CommonAccess.QUERY_DTSCLIENTLOGTABLE);
        }

        public static DataTable GetSectorCategoryTable()
        {
            return FromSelect("SectorCategoryTable", CommonAccess.QUERY_SECTORCATEGORYTABLE);
        }

        public static DataTable GetSectorHeaderTable()
        {
            return FromSelect("SectorHeaderTable", CommonAccess.QUERY_SECTORHEADERTABLE);
        }

        public static DataTable GetSectorIssueTable()
        {
            return FromSelect("SectorIssueTable", CommonAccess.QUERY_SECTORISSUETABLE);
        }

        public static DataTable GetHistoricalExecTable()
        {
            return FromSelect("HistoricalExecTable", CommonAccess.QUERY_HISTORICALEXECTABLE);
        }

        public static DataTable GetHistoricalOrderDetailTable()
        {
            return FromSelect("HistoricalOrderDetailTable", CommonAccess.QUERY_HISTORICALORDERDETAILTABLE);
        }

        public static DataTable GetNetTransferTable()
        {
            return FromSelect("NetTransferTable", CommonAccess.QUERY_NETTRANSFERTABLE);
        }

        public static DataTable GetUpgradePSVTable()
        {
            return FromSelect("PSVUpgradeInfo", CommonAccess.QUERY_UPGRADEPSV);
        }

        public static DataTable GetDTSEventTable()
        {
            // Fixed layout; the DTSEventTable and DTSEventFieldTable layouts share StrategyID,
            // SVNVersion and EventID as their leading columns.
            return Columns("DTSEventTable", "StrategyID", "SVNVersion", "EventID", "EventType", "DataType", "Description");
        }

        public static DataTable GetDTSEventFieldTable2()
        {
            return Columns("DTSEventFieldTable", "StrategyID", "SVNVersion", "EventID", "FieldName", "FieldType", "Size", "NullAllowed", "IsKey", "Description");
        }

        public static DataTable GetDTSFunctionListTable()
        {
            return FromSelect("DTSFunctionListTable", DTSFunctionListTableAccess.QUERY_FUNCTIONLIST);
        }

        public static DataTable GetUserGroupFunctionPriviledgeTable()
        {
            return FromSelect("DTSFunctionPriviledgeTable", DTSFunctionListTableAccess.QUERY_FUNCTIONPRIVILEDGE);
        }

        public static DataTable GetDTSLoginHistoryTable()
        {
            return FromSelect("DTSLoginHistoryTable", DTSLoginHistoryTableAccess.QUERY_LOGINHISTORY);
        }

        public static DataTable GetDTSStrategyFunctionTable()
        {
            return FromSelect("DTSStrategyFunctionTable", DTSStrategyFunctionTableAccess.QUERY_STRATEGYID_STRATEGYVERSION);
        }

        public static DataTable GetDTSStrategyPublishedTable()
        {
            return FromSelect("DTSStrategyPublishedTable", DTSStrategyPublishedTableAccess.Select);
        }

        /// <summary>The user's strategies, keyed as the re-control thread finds them: user, portfolio, strategy, version.</summary>
        public static new DataTable GetDTSUserPortfolioStrategyTable()
        {
            // Named through the base class because this method hides the inherited one with new;
            // calling it unqualified here would recurse.
            DataTable dt = StrategyMonitor.SMGui.Utils.GetDataTable.GetDTSUserPortfolioStrategyTable();
            // A four-column key lets rows be found with Rows.Find(userId, portfolioId, strategyId,
            // version), and adding a second row with the same four values throws a
            // ConstraintException.
            dt.PrimaryKey = new[] { dt.Columns["UserID"], dt.Columns["PortfolioID"], dt.Columns["StrategyID"], dt.Columns["SVNVersion"] };
            return dt;
        }

        /// <summary>The user states as the log-in reads them: text user IDs, as UserTable's, and the USB key's state.</summary>
        public static new DataTable GetUserStateTable()
        {
            // Hides the inherited layout with one read from the log-in query, so callers going
            // through this class get that query's columns.
            return FromSelect("UserStateTable", UserStateTableAccess.GETUSERSTATEDATA);
        }

        public static DataTable GetDTSUserPortfolioStrategyTable1()
        {
            // Unlike GetDTSUserPortfolioStrategyTable, this layout comes from
            // DTSUserPortfolioStrategyTable.QUERY_PORTFOLIOCODESTRATEGYNAME, is named DTSUPSTable
            // and carries no primary key.
            return FromSelect("DTSUPSTable", DTSUserPortfolioStrategyTable.QUERY_PORTFOLIOCODESTRATEGYNAME);
        }

        public static DataTable GetDTSVerifyLicenseTable()
        {
            return FromSelect("DTSVerifyLicenseTable", DTSVerifyLicenseAccess.QUERY_DTSLICENSEDATATABLE_ALL);
        }

        public static DataTable GetDestinationTable()
        {
            return FromSelect("DestinationTable", DestinationTableAccess.SELECT_DESTINATIONTABLE);
        }

        public static DataTable GetDestinationDecisionTable()
        {
            return FromSelect("DestinationDecisionTable", DestinationTableAccess.SELECT_DESTINATIONDECISIONTABLE);
        }

        public static DataTable GetGroupTable()
        {
            return FromSelect("GroupTable", GroupTableAccess.LOADGROUPTABLE);
        }

        public static DataTable GetGroupUserTable()
        {
            return FromSelect("UserGroupTable", GroupTableAccess.QUERY_GROUPUSERDATA);
        }

        public static DataTable GetMktPricePostfixTable()
        {
            return FromSelect("MktPricePostfixTable", MktPricePostfixTableAccess.GETALLMKTPRICEPOSTFIXTABLE);
        }

        public static DataTable GetShortcutStragegyTable_1()
        {
            return FromSelect("ShortCutPSVList", ShortcutStrategyAccess.QUERY_USERSHORTCUTPSV);
        }

        public static DataTable GetUserAccessTable()
        {
            return FromSelect("UserAccessTable", UserAccessTableAccess.QUERY_USERACCESSBYTYPE5);
        }

        public static DataTable GetUserPriceLevelTable()
        {
            return FromSelect("UserPriceLevelTable", UserPriceLevelTableAccess.GETALLUSERPRICELEVELTABLE);
        }
        #endregion
    }
}
