    /*
     * Wraps one SQLite connection to a database file and runs SQL through it as non-query, reader,
     * DataTable or scalar calls, plus a schema query and explicit transactions. The constructor
     * creates the connection but does not open it. Each Execute method opens it when needed and
     * leaves it open afterwards. StartTrans reopens it, and CommitTrans or RollBackTrans close it.
     * On any failure the error is logged, the connection is closed and the exception is rethrown.
     * GetLock hands out a per-instance object for callers to serialize access; none of the methods
     * here lock on it themselves.
     */
    using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.Data;
using log4net;
using System.Data.Common;
using StrategyStudio.Common;

namespace StrategyStudio.Common
{
    public class CommonSQLiteHandler
    {
        /// <summary>
        /// 数据库连接
        /// </summary>
        public SQLiteConnection m_connection;
        /// <summary>
        /// 事务
        /// </summary>
        public DbTransaction m_transaction;
        /// <summary>
        /// 锁对象
        /// </summary>
        private object thisLock = new object();

        #region Init dbConnectionString
        /// <summary>
        /// 构造数据连接字符串
        /// </summary>
        /// <param name="dbPath">数据库文件路径</param>
        public CommonSQLiteHandler(string dbPath)
        {
            // Creating the SQLiteConnection does not open the file; it is first opened by
            // CheckConnection or StartTrans.
            string connectionString = "Data Source=" + dbPath;
            try
            {
                m_connection = new SQLiteConnection(connectionString);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                if (m_connection != null)
                    m_connection.Close();
                throw ex;
            }

        }
        #endregion

        #region CRUD Methods
        /// <summary>
        /// 获取线程的lock对象
        /// </summary>
        /// <returns>与this关联的Object</returns>
        public object GetLock()
        {
            // Returns the same object for the life of this handler, so all callers that lock on it
            // are serialized against each other.
            return thisLock;
        }
    

     

        /// <summary>
        /// Shared by all instances; GetCurrentMethod().DeclaringType resolves to
        /// CommonSQLiteHandler, so entries are logged under this class.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// 开启数据库事务
        /// </summary>
        public void StartTrans()
        {
            // Whether or not the connection was open, it ends up freshly opened before
            // BeginTransaction. m_transaction then stays set until CommitTrans or RollBackTrans.
            if (m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }
            else
            {
                m_connection.Close();
                m_connection.Open();
            }

            m_transaction = m_connection.BeginTransaction();

        }

        /// <summary>
        /// 提交数据库事务
        /// </summary>
        public void CommitTrans()
        {
            // Requires a prior StartTrans: with m_transaction null this throws
            // NullReferenceException. The connection is closed afterwards, so the next Execute
            // call reopens it.
            m_transaction.Commit();
            m_connection.Close();
            m_transaction = null;
        }

        /// <summary>
        /// 取消数据库事务
        /// </summary>
        public void RollBackTrans()
        {
            // Same precondition and teardown as CommitTrans, but discards the changes made since
            // StartTrans.
            m_transaction.Rollback();
            m_connection.Close();
            m_transaction = null;
        }

        /// <summary>
        /// 检查数据库的连接状态
        /// </summary>
        private void CheckConnection()
        {
            // Opens only when the state is not Open; an already open connection is reused as it
            // is.
            if (m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }
        }

        /// <summary>
        /// 执行数据库事务(NonQuery)
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">参数</param>
        /// <returns>影响记录数</returns>
        public int ExecuteNonQuery(string sql, IList<SQLiteParameter> parameters = null)
        {
            // Receives the affected-row count reported by the command.
            int iRslt = 0;
            using (SQLiteCommand cmd = new SQLiteCommand(m_connection))
            {
                try
                {
                    CheckConnection();
                    cmd.CommandText = sql;
                    // A null or empty list runs the SQL without parameters; otherwise each
                    // parameter is added in list order.
                    if (parameters != null && parameters.Count != 0)
                    {
                        foreach (SQLiteParameter param in parameters)
                        {
                            cmd.Parameters.Add(param);
                        }
                    }
                    iRslt = cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    // The connection is closed on failure, so the next call starts from a new
                    // Open; the exception then reaches the caller.
                    log.Error(ex);
                    m_connection.Close();
                    throw ex;
                }
            }
            return iRslt;

        }

        /// <summary>
        /// 执行数据库事务(Reader)
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">参数</param>
        /// <returns>SQLiteDataReader</returns>
        public SQLiteDataReader ExecuteReader(string sql, IList<SQLiteParameter> parameters = null)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(m_connection))
            {
                try
                {
                    CheckConnection();
                    cmd.CommandText = sql;
                    if (parameters != null && parameters.Count != 0)
                    {
                        foreach (SQLiteParameter param in parameters)
                        {
                            cmd.Parameters.Add(param);
                        }
                    }
                    // CommandBehavior.CloseConnection ties the connection to the returned reader:
                    // closing the reader closes the connection, and the next call reopens it.
                    return cmd.ExecuteReader(CommandBehavior.CloseConnection);

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    m_connection.Close();
                    throw ex;
                }
            }

        }
        /// <summary>
        /// 执行数据库事务(DataTable)
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">参数</param>
        /// <returns>DataTable</returns>
        public DataTable ExecuteDataTable(string sql, IList<SQLiteParameter> parameters)
        {
            // Unlike the other Execute methods, parameters has no default and must be passed,
            // though null is accepted.
            DataTable m_dt;
            using (SQLiteCommand cmd = new SQLiteCommand(m_connection))
            {
                try
                {


                    CheckConnection();
                    cmd.CommandText = sql;
                    if (parameters != null && parameters.Count != 0)
                    {
                        foreach (SQLiteParameter param in parameters)
                        {
                            cmd.Parameters.Add(param);
                        }
                    }

                    // The adapter runs the command and loads every result row into a new
                    // DataTable, creating its columns from the result set.
                    SQLiteDataAdapter m_sda = new SQLiteDataAdapter(cmd);
                    m_dt = new DataTable();
                    m_sda.Fill(m_dt);
                    return m_dt;

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    m_connection.Close();
                    throw ex;
                }
            }

        }

        /// <summary>
        /// 执行数据库事务(Scalar)
        /// </summary>
        /// <param name="sql">SQL文</param>
        /// <param name="parameters">参数</param>
        /// <returns>第一行第一列数据</returns>
        public object ExecuteScalar(string sql, IList<SQLiteParameter> parameters = null)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(m_connection))
            {
                try
                {
                    CheckConnection();
                    cmd.CommandText = sql;
                    if (parameters != null && parameters.Count != 0)
                    {
                        foreach (SQLiteParameter param in parameters)
                        {
                            cmd.Parameters.Add(param);
                        }
                    }
                    // Yields the first column of the first row, or null when the query returns no
                    // rows.
                    return cmd.ExecuteScalar();
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    m_connection.Close();
                    throw ex;
                }
            }

        }
        /// <summary>
        /// 获取表的架构信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetSchema()
        {
            try
            {
                CheckConnection();
                // The TABLES collection describes the tables in the database file, one row per
                // table.
                DataTable dt = m_connection.GetSchema("TABLES");
                return dt;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                m_connection.Close();
                throw ex;
            }
        }
        #endregion

    }


}
