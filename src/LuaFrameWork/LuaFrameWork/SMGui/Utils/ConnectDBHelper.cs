/*
 * Runs one SQL query against an ODBC, SQL Server or Oracle source, chosen by the numeric type
 * given to the constructor, and hands the result to Lua in batches. OpenConnect must be called
 * first. It creates or reuses the connection, opens it and starts a data reader, recording success
 * or failure in ErrorCode ("1" or "0") and ErrorMessage. ReadData is then called repeatedly on the
 * same reader. Each call fills a Lua table with up to the requested number of rows, and sets EOF
 * and releases the reader and command once the rows run out.
 */
using System;
using LuaInterface;

using System.Data;
using System.Data.Odbc;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Data.Common;
using log4net;
using System.Reflection;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// 连接数据库及数据处理
    /// 根据不同的类型创建对应的连接并操作
    /// </summary>

    public class ConnectDBHelper
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private Lua m_lua = null;

        private string m_connectString = "";
        /// <summary>
        /// The same value picks both the connection class and the command class, so the cast in
        /// GetDBCommand matches a connection built by GetDBConnection.
        /// </summary>
        private int m_dbType = 0;        //0:Odbc ;2:Sql ;其他:OracleClient
        private string m_sql = "";
        /// <summary>
        /// Starts as "1"; OpenConnect sets it to "0" when it fails and back to "1" when it
        /// succeeds.
        /// </summary>
        private string m_errorCode = "1";
        private string m_errorMessage = "";

        private DbConnection dbCon;
        private DbCommand odbCom;
        private DbDataReader odbReader;

        public Lua Lua { get { return m_lua; } set { m_lua = value; } }

        public string ErrorCode { get { return m_errorCode; } set { m_errorCode = value; } }
        public string ErrorMessage { get { return m_errorMessage; } set { m_errorMessage = value; } }
        public DbConnection DbCon { get => dbCon; set => dbCon = value; }

        public ConnectDBHelper(string connectString, string sql,int dbType)
        {
            m_connectString = connectString;
            m_sql = sql;
            m_dbType = dbType;
        }

        /// <summary>
        /// 打开连接
        /// </summary>
        public void OpenConnect()
        {
            try
            {
                log.InfoFormat("open Connect sql:{0} dbType:{1}", m_sql, m_dbType);
                dbCon = GetDBConnection(m_connectString);
                // A reused connection may already be open, and opening it a second time would
                // throw.
                if (dbCon.State != ConnectionState.Open)
                {
                    dbCon.Open();
                }
                odbCom = GetDBCommand(m_sql, dbCon);
                // The reader is kept in a field so that each later ReadData call continues from
                // the row where the previous batch stopped.
                odbReader = odbCom.ExecuteReader();
                m_errorCode = "1";
                m_errorMessage = "";
            }
            catch (Exception err)
            {
                log.Error(err);
                // Any failure in creating the connection, opening it or executing the query is
                // reported through these fields instead of being thrown.
                m_errorCode = "0";
                m_errorMessage = err.Message;
                CloseConnect();
            }
        }
        /// <summary>
        /// 创建连接
        /// </summary>
        /// <param name="connectString"></param>
        /// <returns></returns>
        private DbConnection GetDBConnection(string connectString)
        {
            // An existing connection, including one assigned through DbCon, is returned as is; a
            // new one is created only when none exists.
            if (dbCon == null)
            {
                if (m_dbType == 0)
                {
                    return new OdbcConnection(connectString);
                }
                else if (m_dbType == 2)
                {
                    return new SqlConnection(connectString);
                }
                else
                {
                    return new OracleConnection(connectString);
                }
            }
            else
            {
                return dbCon;
            }
        }

        /// <summary>
        /// 创建连接命令
        /// </summary>
        /// <param name="sqlString"></param>
        /// <param name="dbCon"></param>
        /// <returns></returns>
        private DbCommand GetDBCommand(string sqlString, DbConnection dbCon)
        {
            if (m_dbType == 0)
            {
                return new OdbcCommand(sqlString, (OdbcConnection)dbCon);
            }
            else if (m_dbType == 2)
            {
                return new SqlCommand(sqlString, (SqlConnection)dbCon);
            }
            else
            {
                return new OracleCommand(sqlString, (OracleConnection)dbCon);
            }
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        public void ReadData(int readRowCount, LuaTable onExecDataSet,int isDoEvents)
        {
            log.InfoFormat("ReadData begin Sql:{0} ReadRowCount:{1}", m_sql, readRowCount);
            try
            {
                bool found = false;
                int i = 0;    
                // The column count is read once and used as the row stride of the flat table.
                int colCount = odbReader.FieldCount;

                onExecDataSet["EOF"] = false;
                for (i = 0;i< readRowCount; ++i)
                {
                    found = odbReader.Read();
                    if (found == true)
                    {
                        for (int col = 0; col < odbReader.FieldCount; col++)
                        {
                            // Cells are stored row by row from index 0 in every call. With 3
                            // columns, row 2 column 1 lands at 2*3+1 = 7. Each value is converted
                            // to text and trimmed.
                            onExecDataSet[i * colCount + col] = odbReader[col].ToString().Trim();
                        }
                    }
                    else
                    {
                        onExecDataSet["EOF"] = true;
                        odbReader.Close();
                        odbReader.Dispose();
                        odbCom.Dispose();
                        CloseConnect();
                        break;
                    }
                }
                // i is the number of rows actually read in this call. Asking for 100 rows with 40
                // left gives RowCount 40 and EOF true. If exactly 100 were left, this call returns
                // 100 with EOF false and the next call returns 0 with EOF true.
                onExecDataSet["RowCount"] = i;
                onExecDataSet["ColCount"] = colCount;
                onExecDataSet["ErrorCode"] = 1;
                onExecDataSet["ErrorMessage"] = "";
                log.InfoFormat("ReadData end RowCount:{0}", i);
                // When requested, the Windows Forms message queue is pumped after each batch so
                // that pending UI messages are processed.
                if (isDoEvents == 1)
                    System.Windows.Forms.Application.DoEvents();
            }
            catch (Exception err)
            {
                log.Error(err);
                // Errors, including a reader that was never created because OpenConnect failed,
                // are reported in the table. EOF is also set to true, so a loop that reads until
                // EOF ends.
                onExecDataSet["ErrorCode"] = 0;
                onExecDataSet["ErrorMessage"] = err.Message;
                onExecDataSet["EOF"] = true;
                // The null-conditional calls are needed because the failure may come before the
                // reader or command exist.
                odbReader?.Close();
                odbReader?.Dispose();
                odbCom?.Dispose();
                CloseConnect();            
            }
        }
        /// <summary>
        /// 关闭连接
        /// </summary>
        public void CloseConnect()
        {
        }
    }
}
