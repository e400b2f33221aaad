/*
 * Holds SQL text for DTSPortfolioTable and PortfolioContentTable as string.Format patterns, plus
 * query methods that run a caller's condition through BaseDataAccess into one cached table. The
 * strings that begin with a space are WHERE conditions; the Insert, Update, Delete and copy
 * strings are full statements. Values are placed without escaping, text inside single quotes and
 * numbers bare. Both query methods return the same cached instance and neither clears it first.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    public class PortfolioTableAccess : BaseDataAccess
    {

        /// <summary>
        /// 查询数据库的判断是否与某个条件相同的SQL语句
        /// PortfolioCode = 'PotfolioCode'
        /// </summary>
        public const string QUERY_PORTFOLIOCODE_USERID = @" PortfolioCode = '{0}' and UserID='{1}'";

        #region Query PortfolioTable
        /// <summary>
        /// Matches every row.
        /// </summary>
        public const string PortfolioTableStr = " 1=1";
        public const string GetOnePortfolioTableStr = @" PortfolioID = '{0}'";
        /// <summary>
        /// 获取某个用户的投资组合条件
        /// UserID = '"+userID+"'"
        /// </summary>
        public const string UserPortfolioStr = @" UserID = '{0}'";
        /// <summary>
        /// Condition plus ordering: portfolios of page {0}, PortfolioID descending; {0} is
        /// unquoted, so it must be numeric.
        /// </summary>
        public const string AllPortfolioTableStr = @" PageID = {0} Order by PortfolioID desc";

        /// <summary>
        /// 用来查询Monitorsheet
        /// </summary>
        public const string QUERY_USERMONITOR_PORTFOLIOTABLESTR = @" UserID = '{0}' Order by PortfolioID desc";


        #endregion


        #region Add PortfolioTable
        /// <summary>
        /// Order is page, ID, code, description, type, correlation, user; page and correlation are
        /// unquoted.
        /// </summary>
        public const string AddPortfolioTableStr = @"Insert into DTSPortfolioTable(PageID,PortfolioID,PortfolioCode,PortfolioDescription,PortfolioType,Correlation,UserID) values({0},'{1}','{2}','{3}','{4}',{5},'{6}')";
        /// <summary>
        /// Same as AddPortfolioTableStr with InventoryID added as {5}, which moves Correlation to
        /// {6} and UserID to {7}.
        /// </summary>
        public const string CopyPortfolioTableStr = @"Insert into DTSPortfolioTable(PageID,PortfolioID,PortfolioCode,PortfolioDescription,PortfolioType,InventoryID,Correlation,UserID) values({0},'{1}','{2}','{3}','{4}','{5}',{6},'{7}')";
        #endregion

        #region Update PortfolioTable
        /// <summary>
        /// 按页码和投资组合ID更新投资组合代码，组合类型，相关性 和 描述
        /// </summary>
        public const string UpdatePortfolioTableStr = @"Update DTSPortfolioTable set PortfolioCode = '{0}',PortfolioType = '{1}',Correlation = {2},PortfolioDescription = '{3}' Where PageID = {4} and PortfolioID = '{5}'";

        /// <summary>
        /// 按页码和投资组合ID更新投资组合代码
        /// </summary>
        public const string UpdatePortfolioTableNameStr = @"Update DTSPortfolioTable set PortfolioCode = '{0}' Where PageID = {1} and PortfolioID = '{2}'";
        /// <summary>
        /// 按投资组合ID更新投资组合代码
        /// </summary>
        public const string UpdatePortfolioTableNameStr_ByID = @"Update DTSPortfolioTable set PortfolioCode = '{0}' Where PortfolioID = '{1}'";
        #endregion

        #region Delete PortfolioTable

        /// <summary>
        /// 按页码和投资组合ID删除一个投资组合
        /// </summary>
        public const string DeletePortfolioTableStr = @"Delete DTSPortfolioTable Where PageID = {0} and PortfolioID = '{1}'";

        /// <summary>
        /// 按投资组合ID删除一个投资组合
        /// </summary>
        public const string DeletePortfolioTableStrByID = @"Delete DTSPortfolioTable Where PortfolioID = '{0}'";

        /// <summary>
        /// 删除一个投资组合的内容
        /// </summary>
        public const string DeletePortfolioContentStr = @"Delete PortfolioContentTable Where PortfolioID = '{0}'";
        #endregion


        #region Copy PortfolioTable
        /// <summary>
        /// Copies one row on the server: {3} is the source ID, {0} the new ID, {1} the new owner
        /// and {2} the target page; every other listed column comes from the source row.
        /// </summary>
        public const string INSERTCOPY = "insert into DTSPortfolioTable(PortfolioID,  PortfolioCode, PortfolioDescription, " +
                                                                        "UserID, ReserveString, PortfolioType, Ranking, PageID, InventoryID, Correlation ) " +
                                                               "(select '{0}',  PortfolioCode, PortfolioDescription, " +
                                                                       "'{1}', ReserveString, PortfolioType, Ranking, " +
                                                                       "{2}, InventoryID, Correlation from DTSPortfolioTable where PortfolioID = '{3}') ";
        #endregion


        #region Modify the page of portfolio
        /// <summary>
        /// Moves portfolio {1} to page {0}.
        /// </summary>
        public const string CHANGEPORTFOLIO_PAGE = ("update dbo.DTSPortfolioTable set PageID ={0} where PortfolioID ='{1}'");
        #endregion


        #region Modify the code of portfolio
        public const string CHANGEPORTFOLIOCODE = "update DTSPortfolioTable set PortfolioCode ='{0}' where PortfolioID ='{1}'";
        #endregion

        private DataTable m_PortfolioTableData;

        /// <summary>
        /// The cached table is reused without clearing its rows before the query.
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_PortfolioTableData == null)
                m_PortfolioTableData = GetDataTable.GetPortfolioTable();

            QueryTableSyncDBLib(client, sqlStr, m_PortfolioTableData);
            return m_PortfolioTableData;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_PortfolioTableData == null)
                m_PortfolioTableData = GetDataTable.GetPortfolioTable();

            // Returns null when the base async call reports failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_PortfolioTableData))
                return m_PortfolioTableData;
            return null;
        }

		#region Query Update
		public override string TableName()
		{
			return "DTSPortfolioTable";
		}
		/// <summary>
		/// The event name drops the DTS prefix the table name carries.
		/// </summary>
		public override string GetResultEventName()
		{
			return "_PortfolioTable";
		}

		#endregion
    }
}
