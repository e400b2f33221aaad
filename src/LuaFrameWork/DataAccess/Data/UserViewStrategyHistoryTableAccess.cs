/*
 * Reads and records which strategy versions a user has opened, through SQL templates for
 * UserViewStrategyHistoryTable and query methods that share one cached table and return that same
 * instance.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 主菜单左侧策略 历史点击记录 表
    /// </summary>
    public class UserViewStrategyHistoryTableAccess : BaseDataAccess
    {
        private DataTable m_UserTable;
        /// <summary>
        /// 查询数据库的sql语句
        /// </summary>
        public const string SELECT_BYUSERID = "Select StrategyID, VersionID, UserID from UserViewStrategyHistoryTable where UserID ='{0}'";
        /// <summary>
        /// Strategy, version and user are quoted text; CreateTime is set by the server.
        /// </summary>
        public const string INSERT_RECODE = "insert into UserViewStrategyHistoryTable (StrategyID, VersionID, UserID,CreateTime) values ('{0}','{1}','{2}',getdate())";

        /// <summary>
        /// 同步查询
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, String sqlStr)
        {
            if (m_UserTable == null)
                m_UserTable = GetDataTable.GetUserViewStrategyHistoryTable();

            // The sync path goes through the common base query with this class's own event name,
            // and earlier rows are not cleared first.
            QueryCommonTableSyncDBLib(client, sqlStr, GetResultEventName(), m_UserTable);
            return m_UserTable;
        }

        /// <summary>
        /// 异步查询
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="clientMessageID"></param>
        /// <returns></returns>
        public DataTable QueryTableAsyncData(IntPtr client, String sqlStr, String clientMessageID)
        {
            if (m_UserTable == null)
                m_UserTable = GetDataTable.GetUserViewStrategyHistoryTable();

            // Returns null when the base async call reports failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserTable))
                return m_UserTable;
            return null;
        }

        /// <summary>
        /// 返回表名称
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "UserViewStrategyHistoryTable";
        }

        /// <summary>
        /// 获取返回事件名称
        /// </summary>
        /// <returns></returns>
        public override String GetResultEventName()
        {
            return "_UserViewStrategyHistoryTable";
        }
    }
}
