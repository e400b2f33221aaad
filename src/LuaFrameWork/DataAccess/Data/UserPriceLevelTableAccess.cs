/*
 * Gives SQL text for UserPriceLevelTable, which ties a user and market code to a price level, and
 * runs queries into a cached table. The sync query clears the cached rows first, the async one
 * does not, and both return that same instance. QueryCommonTableSyncDBLib instead builds a new
 * table on each call.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
    /// <summary>
    /// 用户模糊搜 价格等级功能表
    /// </summary>
    public class UserPriceLevelTableAccess : BaseDataAccess
    {
        private DataTable m_UserPriceLevelTable;

        /// <summary>
        /// 查询数据库的sql语句
        /// </summary>
        public const string GETALLUSERPRICELEVELTABLE = "Select UserID,MarketCode,PriceLevel,ReserveString, CreateTime, TimeStamp from dbo.UserPriceLevelTable";

        //增加数据库sql
        public const string INSERTUSERPRICELEVELTABLE = "Insert into dbo.UserPriceLevelTable (UserID, MarketCode, PriceLevel, ReserveString, CreateTime, TimeStamp) VALUES('{0}', '{1}', '{2}', '{3}', getdate(), getdate())";

        //修改数据库sql
        public const string UPDATEUSERPRICELEVELTABLE = "Update dbo.UserPriceLevelTable Set UserID='{0}', MarketCode='{1}', PriceLevel='{2}', ReserveString='{3}', TimeStamp=getdate() where UserID='{4}'";

        //删除数据库sql
        public const string DELETEUSERPRICELEVELTABLE = "Delete from dbo.UserPriceLevelTable where UserID='{0}' AND MarketCode='{1}' AND PriceLevel='{2}'";

        /// <summary>
        ///  同步查询
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable QueryTableSyncDBData(IntPtr client, String sqlStr)
        {
            if (m_UserPriceLevelTable == null)
                {
                    m_UserPriceLevelTable = GetDataTable.GetUserPriceLevelTable();
                }
            else
                {
                    // Clearing first means the returned rows come from this query alone.
                    m_UserPriceLevelTable.Rows.Clear();
                }

            QueryTableSyncDBLib(client, sqlStr, m_UserPriceLevelTable);
            return m_UserPriceLevelTable;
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
            if (m_UserPriceLevelTable == null)
                m_UserPriceLevelTable = GetDataTable.GetUserPriceLevelTable();

            // Returns null when the base async call reports failure.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserPriceLevelTable))
                return m_UserPriceLevelTable;
            return null;
        }


        /// <summary>
        /// 增量更新文件更新
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="eventName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // dt is not used; a fresh table is passed to the base query and returned, so the
            // cached table is never touched here.
            DataTable dataTable = GetDataTable.GetUserPriceLevelTable();
            base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dataTable);
            return dataTable;
        }

        /// <summary>
        /// 返回表名称
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "UserPriceLevelTable";
        }

        /// <summary>
        /// 获取返回事件名称
        /// </summary>
        /// <returns></returns>
        public override String GetResultEventName()
        {
            return "_UserPriceLevelTable";
        }
    }
}
