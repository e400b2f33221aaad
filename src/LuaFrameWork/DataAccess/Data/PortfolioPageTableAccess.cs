/*
 * Holds SQL templates for a user's portfolio pages and the rows that depend on them, plus queries
 * that fill a page table. The add templates compute a new PageID inside the INSERT itself as the
 * current max(PageID)+1, so callers never supply one. getMaxPageID reads a single PageID value
 * back as a string. The sync and async queries share one lazily created table.
 */
namespace DataAccess.Data
{
    using System;
    using System.Data;

    public class PortfolioPageTableAccess : BaseDataAccess
    {
        /// <summary>
        /// Adds a page with a fixed name and PageOrder -1 for user {0}. On an empty table
        /// max(PageID) is NULL, so the computed PageID is NULL too.
        /// </summary>
        public const string AddPortfolioPageShortcutStr = " insert into PortfolioPageTable (PageID,PageName,UserID,PageOrder) select max(PageID)+1,'快捷交易','{0}',-1 from PortfolioPageTable";
        /// <summary>
        /// {0} is the page name, {1} the user and {2} the numeric PageOrder, inserted unquoted.
        /// </summary>
        public const string AddPortfolioPageStr = "Insert into PortfolioPageTable(PageID,PageName,UserID,PageOrder) (select max(PageID) +1,'{0}','{1}',{2} from PortfolioPageTable)";
        /// <summary>
        /// Same as the shortcut insert but with the name StrategyManager and PageOrder -2.
        /// </summary>
        public const string AddPortfolioPageStrategyManagerStr = " insert into PortfolioPageTable (PageID,PageName,UserID,PageOrder) select max(PageID)+1,'StrategyManager','{0}',-2 from PortfolioPageTable";
        public const string AllPortfolioPageTableStr = " UserID = '{0}'";
        public const string DeleteDTSUserPortfolioStrategyTable = "Delete DTSUserPortfolioStrategyTable Where PortfolioID = '{0}' and UserID = '{1}' ";
        public const string DeletePortfolioContentStr = "Delete PortfolioContentTable Where PortfolioID = '{0}'";
        /// <summary>
        /// PageID {0} is numeric, and the user condition limits the delete to that user's own page.
        /// </summary>
        public const string DeletePortfolioPageStr = "Delete PortfolioPageTable Where PageID = {0} and UserID = '{1}'";
        public const string DeletePortfolioStr = "Delete DTSPortfolioTable Where PageID = {0}";
        private DataTable m_PortfolioPageTableData;
        public const string UpdatePortfolioPageStr = "Update PortfolioPageTable set PageName = '{0}' Where PageID = {1} and UserID = '{2}'";

        /// <summary>
        /// Returns "0" when the query fails or yields no rows; otherwise it returns the first row's
        /// PageID as text, so a row holding 7 gives "7". A DBNull PageID gives an empty string
        /// rather than "0".
        /// </summary>
        public string getMaxPageID(nint client, string sqlStr, string tableName, string eventName)
        {
            string pageId = "0";
            DataTable tbl = GetDataTable.GetPortfolioMaxPageID();
            if (base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, tbl))
            {
                DataRow[] rows = tbl.Select(" 1=1");
                if (rows.Length > 0)
                {
                    pageId = rows[0]["PageID"].ToString();
                }
            }
            return pageId;
        }

        public override string GetResultEventName()
        {
            return "_PortfolioPageTable";
        }

        /// <summary>
        /// Returns the shared table when the base helper reports success, and null otherwise.
        /// </summary>
        public System.Data.DataTable QueryTableAsyncData(nint client, string sqlStr, string clientMessageID)
        {
            if (this.m_PortfolioPageTableData == null)
            {
                this.m_PortfolioPageTableData = GetDataTable.GetPortfolioPageTable();
            }
            if (base.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, this.m_PortfolioPageTableData))
            {
                return this.m_PortfolioPageTableData;
            }
            return null;
        }

        /// <summary>
        /// Returns the shared table whatever the outcome of the base query.
        /// </summary>
        public System.Data.DataTable QueryTableSyncDBData(nint client, string sqlStr)
        {
            if (this.m_PortfolioPageTableData == null)
            {
                this.m_PortfolioPageTableData = GetDataTable.GetPortfolioPageTable();
            }
            base.QueryTableSyncDBLib(client, sqlStr, this.m_PortfolioPageTableData);
            return this.m_PortfolioPageTableData;
        }

        public override string TableName()
        {
            return "PortfolioPageTable";
        }
    }
}
