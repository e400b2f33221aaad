/*
 * Holds data access for BAMapTable: two SQL insert templates and two query methods that fill a
 * DataTable through the inherited QueryCommonTableSyncDBLib. One query method keeps its table in a
 * field and reuses it, while the other builds a new table per call. The overrides return the table
 * name and result event name.
 */
using System;
using System.Data;
using System.Data.Odbc;
namespace DataAccess.Data
{
    /// <summary>
    /// BAMapTable:BA表对应数据任务
    /// </summary>
    public class BAMapTable : BaseDataAccess
    {

        /// <summary>
        /// Placeholder {0} supplies both BAMapID and KeyValue1, while KeyID1 is fixed at '5'.
        /// </summary>
        public const string INSERT_BAMapTable_initdata = @"insert into BAMapTable (BAMapID,KeyID1,KeyValue1,CreateTime,TimeStamp) values ('{0}','5','{0}',getdate(),getdate())";
        /// <summary>
        /// Placeholders are {0} UserID, {1} BAMapID and {2} CreateUser; IndexOrder is fixed at 1.
        /// </summary>
        public const string INSERT_UserBAMapTable_initdata = @"insert into UserBAMapTable (UserID,BAMapID,ReserveString,CreateTime,TimeStamp,IndexOrder,CreateUser ) values('{0}','{1}','',getdate(),getdate(),1,'{2}') ";

        private DataTable m_BAMapTable;


        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName)
        {
            // Created on first call only, so later calls share this same instance.
            if (m_BAMapTable == null)
                m_BAMapTable = GetDataTable.GetBAMapTable();

            QueryCommonTableSyncDBLib(client, sqlStr, eventName, m_BAMapTable);
            return m_BAMapTable;
        }

        /// <summary>
        /// 查询带用户名（CreateUser字段）的BAMapTable数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="eventName"></param>
        /// <returns></returns>
        public DataTable GetBAMapTableWithUserName(IntPtr client, string sqlStr, string eventName)
        {
            // A new table each call, separate from the cached m_BAMapTable.
            DataTable dt = GetDataTable.GetBAMapTableWithUserName();

            QueryCommonTableSyncDBLib(client, sqlStr, eventName, dt);
            return dt;
        }

        #region StaticTable override 方法
        /// <summary>
        /// 表名字关联
        /// </summary>
        /// <returns></returns>
        public override string TableName()
        {
            return "BAMapTable";
        }

        /// <summary>
        /// 同步数据，回调事件名字
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            return "_BAMapTable";
        }
        #endregion

    }

}
