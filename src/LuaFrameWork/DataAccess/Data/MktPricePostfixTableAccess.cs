/*
 * Holds SQL templates for MktPricePostfixTable rows, which are keyed by the MarketCode and
 * PriceLevel pair, and for removing UserPriceLevelTable rows with the same key. One cached
 * DataTable serves both the sync and the async query paths.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    public class MktPricePostfixTableAccess : BaseDataAccess
    {
        public const string GETALLMKTPRICEPOSTFIXTABLE =
            "Select MarketCode,PriceLevel,Postfix, ReserveString from dbo.MktPricePostfixTable";

        /// <summary>
        /// CreateTime and TimeStamp both take the database server's time from getdate().
        /// </summary>
        public const string INSERTMKTPRICEPOSTFIXTABLE =
            "Insert into dbo.MktPricePostfixTable (MarketCode, PriceLevel, Postfix, ReserveString, CreateTime, TimeStamp) " +
            "VALUES('{0}', '{1}', '{2}', '{3}', getdate(), getdate())";

        /// <summary>
        /// {0} to {3} are the new values and {4} and {5} the old key. This lets an update change
        /// the key itself.
        /// </summary>
        public const string UPDATEMKTPRICEPOSTFIXTABLE =
            "Update dbo.MktPricePostfixTable Set MarketCode='{0}', PriceLevel='{1}', Postfix='{2}', ReserveString='{3}', " +
            "TimeStamp=getdate() where MarketCode='{4}' AND PriceLevel='{5}'";

        public const string DELETEMKTPRICEPOSTFIXTABLE =
            "Delete from dbo.MktPricePostfixTable where " +
            "MarketCode='{0}' AND PriceLevel='{1}'";

        public const string DELETEUSERPRICELEVELTABLE =
            "Delete from dbo.UserPriceLevelTable where " +
            "MarketCode='{0}' AND PriceLevel='{1}'";
 
        /// <summary>
        /// Shared by QueryTableSyncDBData and QueryTableAsyncData.
        /// </summary>
        private DataTable m_MktPricePostfixTable;

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_MktPricePostfixTable == null)
            {
                m_MktPricePostfixTable = GetDataTable.GetMktPricePostfixTable();
            }
            else
            {
                // Clears the old rows so that a refill holds only the new query's rows.
                m_MktPricePostfixTable.Rows.Clear();
            }
            QueryTableSyncDBLib(client, sqlStr, m_MktPricePostfixTable);
            return m_MktPricePostfixTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_MktPricePostfixTable == null)
            {
                m_MktPricePostfixTable = GetDataTable.GetMktPricePostfixTable();
            }
            // Returns the cached table only when the base call reports success, and null
            // otherwise. Rows are not cleared first on this path.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_MktPricePostfixTable))
            {
                return m_MktPricePostfixTable;
            }
            return null;
        }

        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // Builds a fresh table on each call instead of using the cached one, so these results
            // never change m_MktPricePostfixTable.
            DataTable pmodt = GetDataTable.GetMktPricePostfixTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, pmodt);
            return pmodt;
        }

        public override string TableName()
        {
            return "MktPricePostfixTable";
        }

        public override string GetResultEventName()
        {
            return "_MktPricePostfixTable";
        }
    }
}
