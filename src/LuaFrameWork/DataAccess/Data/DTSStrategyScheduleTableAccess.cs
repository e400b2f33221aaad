/*
 * Holds SQL templates for strategy schedules, whose rows are keyed by portfolio, strategy and SVN
 * version. The templates read, insert, update, re-version, delete and copy those rows.
 * CommonQueryTableSyncDBData lazily creates one cached table and reuses it on every call, passing
 * "_DTSStrategyScheduleTable" as the event name.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    public class DTSStrategyScheduleTableAccess : BaseDataAccess {

        /// <summary>
        /// Returns the schedules of every portfolio linked to user {0} in
        /// DTSUserPortfolioStrategyTable.
        /// </summary>
        public const string QUERY_USER_SCHEDULE = "select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType ,SSOvernightFlag from " + 
            "DTSStrategyScheduleTable where PortfolioID in (select PortfolioID from DTSUserPortfolioStrategyTable where UserID = '{0}')";
        public const string QUERY_ONE_SCHEDULE = "select PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType,SSOvernightFlag from DTSStrategyScheduleTable " +
            "where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'";
        public const string INSERT_ONE_SCHEDULE = "insert DTSStrategyScheduleTable(PortfolioID, StrategyID, SVNVersion, StartSSTime, EndSSTime, OperationType, CreateTime, TimeStamp,SSOvernightFlag) " +
             "values ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', getdate(), getdate(),'{6}')";
        /// <summary>
        /// Placeholder numbers are out of order: {0}-{2} are the new times and type, {3}-{5} are
        /// the key, and {6} is the overnight flag. Argument positions must follow this numbering.
        /// </summary>
        public const string UPDATE_ONE_SCHEDULE = "update DTSStrategyScheduleTable set StartSSTime = '{0}', EndSSTime = '{1}', OperationType = '{2}', CreateTime = getdate() ,SSOvernightFlag ='{6}' "
             + "where PortfolioID = '{3}' and StrategyID = '{4}' and SVNVersion = '{5}' ";

         /// <summary>
         /// Changes the SVNVersion key itself; {3} is the old version that picks the row and {0}
         /// the new one.
         /// </summary>
         public const string UPDATE_SVNVERSION = "update DTSStrategyScheduleTable set SVNVersion = '{0}' "
                     + "where PortfolioID = '{1}' and StrategyID = '{2}' and SVNVersion = '{3}' ";

        public const string DELETE_ONE_SCHEDULE = "delete DTSStrategyScheduleTable where PortfolioID = '{0}' and StrategyID = '{1}' and SVNVersion = '{2}'";

        /// <summary>
        /// Copies the row keyed by {1}-{3} to portfolio {0}, keeping the source CreateTime.
        /// TimeStamp is not written.
        /// </summary>
        public const string INSERTCOPY = "insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) " +
             "select '{0}',StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag from DTSStrategyScheduleTable where PortfolioID = '{1}' and StrategyID='{2}' and SVNVersion ='{3}' ";

        /// <summary>
        /// Writes the row from explicit values; ReserveString is empty and CreateTime is the
        /// current database time.
        /// </summary>
        public const string INSERTCOPY_WithOldtime = "insert into DTSStrategyScheduleTable(PortfolioID,StrategyID,SVNVersion,StartSSTime,EndSSTime,OperationType,ReserveString,CreateTime,SSOvernightFlag) " +
             "values( '{0}','{1}','{2}','{3}','{4}','{5}','',getdate(),'{6}' )";
        private DataTable m_StrategyScheduleTable;
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_StrategyScheduleTable == null)
            {
                m_StrategyScheduleTable = GetDataTable.GetStrategyScheduleTable();
            }
            this.QueryCommonTableSyncDBLib(client, sqlStr, this.GetResultEventName(), m_StrategyScheduleTable);
            return m_StrategyScheduleTable;
        }

        public override string TableName()
        {
            return "DTSStrategyScheduleTable";
        }
        public override string GetResultEventName()
        {
            return "_DTSStrategyScheduleTable";
        }
    }
}
