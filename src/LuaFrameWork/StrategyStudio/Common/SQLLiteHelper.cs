/*
 * Keeps a local SQLite table, VELRITORProcessInfo, whose rows record a Code, a ControlBarHandle
 * and a ClientMode with a creation time. Callers build SQL from the public format constants and
 * pass it to ExecuteNonQuery or ExecuteDataTable. Both first count matching tables in
 * sqlite_master and create the table when the count is 0, then run the statement through one
 * shared static CommonSQLiteHandler.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace StrategyStudio.Common
{
    public class SQLLiteHelper
    {
        readonly protected static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private static SQLLiteHelper m_instance = null;
        /// <summary>
        /// Creates the shared instance on the first call; every instance would use the same static
        /// handler anyway, since m_CommonSQLiteHandler is static.
        /// </summary>
        public static SQLLiteHelper GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new SQLLiteHelper();
            }
            return m_instance;
        }

        /// <summary>
        /// Format arguments are placed between single quotes as given; CreateTime is filled by
        /// SQLite's datetime('now'), which yields UTC.
        /// </summary>
        public const string INSERT = "insert into VELRITORProcessInfo (Code,ControlBarHandle,ClientMode,CreateTime) values('{0}','{1}','{2}',datetime('now'))";
        public const string DELETE = "delete from VELRITORProcessInfo where Code='{0}' and ClientMode ='{1}'";
        public const string DELETE_BYID = "delete from VELRITORProcessInfo where ID='{0}'";
        public const string SELECT = "select * from VELRITORProcessInfo";

        /// <summary>
        /// The path is relative to the executable's folder,
        /// "&lt;startup&gt;\Data\VELRITORHandleData.db".
        /// </summary>
        private static CommonSQLiteHandler m_CommonSQLiteHandler = new CommonSQLiteHandler(Application.StartupPath + "\\Data\\VELRITORHandleData.db");

        /// <summary>
        /// Returns the handler's result, or -1 when the existence check, the table creation or the
        /// statement throws; the exception is logged, not rethrown.
        /// </summary>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                if (CheckTableIsExit() == 0)//不存在则创建表
                {
                    CreateSMHandleTable();
                }
                return m_CommonSQLiteHandler.ExecuteNonQuery(sql, null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return -1;
            }
        }

        /// <summary>
        /// Returns null instead of a table on any exception, so callers must check it before
        /// reading Rows.
        /// </summary>
        public DataTable ExecuteDataTable(string sql)
        {
            try
            {
                if (CheckTableIsExit() == 0)//不存在则创建表
                {
                    CreateSMHandleTable();
                }
                return m_CommonSQLiteHandler.ExecuteDataTable(sql, null);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Yields the number of tables named VELRITORProcessInfo, so 0 or 1; a null or non-numeric
        /// scalar leaves it at 0, which callers treat as absent and then create the table.
        /// </summary>
        private int CheckTableIsExit()
        {
            int tableCount = 0;
            string tableSql = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";

            object result = m_CommonSQLiteHandler.ExecuteScalar(string.Format(tableSql, "VELRITORProcessInfo"), null);

            if (result != null)
            {
                int.TryParse(result.ToString(), out tableCount);
            }

            return tableCount;
        }

        /// <summary>
        /// ID is declared Integer primary key, so SQLite uses it as the rowid and assigns it when
        /// an insert omits it, as INSERT does.
        /// </summary>
        private void CreateSMHandleTable()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("CREATE TABLE VELRITORProcessInfo");
            sb.AppendFormat("(ID Integer primary key, ");
            sb.AppendFormat("Code varchar(256) , ");
            sb.AppendFormat("ControlBarHandle varchar(256) , ");
            sb.AppendFormat("ClientMode varchar(10), ");
            sb.AppendFormat("CreateTime datetime)");

            m_CommonSQLiteHandler.ExecuteNonQuery(sb.ToString(), null);
        }
    }
}
