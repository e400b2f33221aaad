/*
 * Holds SQL templates for published strategies and for removing a strategy's rows from its related
 * tables, and caches one DataTable that query results are loaded into. The read queries join
 * DTSStrategyListTable, DTSStrategyTable and UserTable and keep only StrategyType 1. The delete
 * templates take the StrategyID as a {0} format placeholder inside quotes. QueryTableSyncDBData
 * creates the cached table on first use and then hands it to the base sync query under the
 * "_DTSStrategyPublishedTable" event name.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    public class DTSStrategyPublishedTableAccess : BaseDataAccess
    {

        /// <summary>
        /// Returns published strategies (PublishFlag 1 or 2) with their owner's user name. Distinct
        /// collapses identical rows that the joins can produce.
        /// </summary>
        public const string Select = " Select distinct slt.StrategyID,slt.StrategyName,slt.StrategyCategory,st.Description, slt.UserID,u.UserName,st.SVNVersion,st.ReleaseNo,st.ReleaseNote,st.PublishFlag from " +
                     " DTSStrategyListTable slt inner join DTSStrategyTable st on slt.StrategyID = st.StrategyID " +
                     " inner join UserTable u on u.UserID = slt.UserID " +
                     " where slt.StrategyType = 1 and st.PublishFlag in (1,2)";

        /// <summary>
        /// Uses the same joins and filter as Select and returns the same columns in the same order.
        /// Description, SVNVersion and ReleaseNo are the literal '0', and ReleaseNote and
        /// PublishFlag are a single space. Only the identity and owner columns carry data, so
        /// distinct leaves one row per strategy and owner even when DTSStrategyTable holds several
        /// rows for that strategy.
        /// </summary>
        public const string QUERY_STRATEGY = "Select distinct slt.StrategyID,slt.StrategyName,slt.StrategyCategory,'0' as Description, slt.UserID,u.UserName,'0' as SVNVersion,'0' as ReleaseNo,' ' as ReleaseNote,' ' as PublishFlag " +
      " from  DTSStrategyListTable slt  " +
        "  inner join UserTable u on u.UserID = slt.UserID  " +
        "  inner join DTSStrategyTable st on slt.StrategyID = st.StrategyID  " +
       " where slt.StrategyType = 1 " +
       " and st.PublishFlag in (1,2) ";
        /// <summary>
        /// Has no PublishFlag filter and no distinct, so it returns a StrategyID's rows in any
        /// publish state, one per matching DTSStrategyTable row.
        /// </summary>
        public const string SELECT_BYSTRATEGYID = " Select slt.StrategyID,slt.StrategyName,slt.StrategyCategory,st.Description, slt.UserID,u.UserName,st.SVNVersion,st.ReleaseNo,st.ReleaseNote,st.PublishFlag from " +
             " DTSStrategyListTable slt inner join DTSStrategyTable st on slt.StrategyID = st.StrategyID " +
             " inner join UserTable u on u.UserID = slt.UserID " +
             " where slt.StrategyType = 1 " +
             " and slt.StrategyID='{0}'";
        /// <summary>
        /// Each DELETE_ template removes every row of one table for the StrategyID put in {0}.
        /// Nothing here sets the order in which they run.
        /// </summary>
        public const string DELETE_DTSEventTable = "delete from DTSEventTable where StrategyID='{0}'";
        public const string DELETE_DTSPortfolioStrategyTable = "delete from DTSPortfolioStrategyTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyScheduleTable = "delete from DTSStrategyScheduleTable where StrategyID='{0}'";
        public const string DELETE_DTSEventFieldTable = "delete from DTSEventFieldTable where StrategyID='{0}'";
        public const string DELETE_StrategyAccountCodeTable = "delete from StrategyAccountCodeTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyTable = "delete from DTSStrategyTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyParameterTable = "delete from DTSStrategyParameterTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyFunctionTable = "delete from DTSStrategyFunctionTable where StrategyID='{0}'";
        public const string DELETE_StrategyMonitorStyleTable = "delete from StrategyMonitorStyleTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyPermissibleTable = "delete from DTSStrategyPermissibleTable where StrategyID='{0}'";
        public const string DELETE_DTSUserPortfolioStrategyTable = "delete from DTSUserPortfolioStrategyTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyAttachTable = "delete from DTSStrategyAttachTable where StrategyID='{0}'";
        public const string DELETE_StrategyInstanceTable = "delete from StrategyInstanceTable where StrategyID='{0}'";
        public const string DELETE_UserViewStrategyHistoryTable = "delete from UserViewStrategyHistoryTable where StrategyID='{0}'";
        public const string DELETE_DTSStrategyListTable = "delete from DTSStrategyListTable where StrategyID='{0}'";
        public const string DELETE_RunningSSTable = "delete from RunningSSTable where StrategyID='{0}'";
        /// <summary>
        /// Matches by substring, so it deletes any layout whose text contains {0} anywhere. For
        /// example, an id of 12 also matches a layout holding 123.
        /// </summary>
        public const string DELETE_DTSUserLayoutTable = "delete from DTSUserLayoutTable where Layout like '%{0}%'";

        /// <summary>
        /// These two add StrategyType=0, so they leave type-1 strategies untouched.
        /// </summary>
        public const string DELETE_FUNCTION_DTSStrategyTable = "delete from DTSStrategyTable where StrategyID='{0}' and StrategyType=0";
        public const string DELETE_FUNCTION_DTSStrategyListTable = "delete from DTSStrategyListTable where StrategyID='{0}'  and StrategyType=0";

        /// <summary>
        /// Created on the first query and reused afterwards, so every call returns the same
        /// instance.
        /// </summary>
        private DataTable m_DTSStrategyPublishedTable;

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_DTSStrategyPublishedTable == null)
            {
                m_DTSStrategyPublishedTable = GetDataTable.GetDTSStrategyPublishedTable();
            }
            // Existing rows are not cleared here before the base call fills the table.
            QueryCommonTableSyncDBLib(client, sqlStr, "_DTSStrategyPublishedTable", m_DTSStrategyPublishedTable);
            return m_DTSStrategyPublishedTable;
        }

        public override string TableName()
        {
            return "DTSStrategyPublishedTable";
        }

        /// <summary>
        /// This matches the event name passed to the base query in QueryTableSyncDBData.
        /// </summary>
        public override string GetResultEventName()
        {
            return "_DTSStrategyPublishedTable";
        }
    }
}
