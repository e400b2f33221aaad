/*
 * Runs SQL either through a data service tied to the client session or directly against an
 * external ODBC, Oracle or SQL Server database, and hands the result rows to a Lua callback. The
 * read methods turn each row into a map from column index to string value, wrap it in a ReaderRow
 * and push it onto a shared queue under a lock, and then finish with the end marker from EndMark.
 * Rows taken from that queue can be passed to OnExecuteDataSetReceived, which builds Lua tables
 * and calls the named Lua function in the dialog workspace found by Guid. ErrorCode starts at "1"
 * and changes only when a read fails or is stopped early. Setting ReadDataIsComplete to true makes
 * the external read loop stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using log4net;
using LuaInterface;
using System.Collections;
using System.Windows.Forms;
using LuaFrameWork.SMGui.Common;
using System.Data.OracleClient;
namespace LuaFrameWork.SMGui.Utils
{
    public class ODBCHelper
    {
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection on this
        /// initializer.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        
        private Lua lua;

        private string connectString;
        private string sql;
        private string eventName;
        private string m_callBackFunctionName;
        /// <summary>
        /// The external read loop checks this flag after each Read. Because it is volatile, a write
        /// from another thread is seen by that loop.
        /// </summary>
        private volatile bool m_ReadDataIsComplete;
        /// <summary>
        /// "1" means success, "0" means a failed read, and "2" means the external read was stopped
        /// before the last row.
        /// </summary>
        private string m_errorCode = "1";
        private string m_guid = "";
        private string message;
        //0  odbc 1 oracle 2 sqlserver
        private int DBType;

        /// <summary>
        /// Every enqueue in this class locks on this queue object, so code that dequeues on another
        /// thread should lock on the same object.
        /// </summary>
        private volatile Queue<ReaderRow>  queueReaderRow = new Queue<ReaderRow>();

        /// <summary>
        /// One argument array is reused for every Lua callback. It holds the current ReceivedData
        /// table only for the length of the call.
        /// </summary>
        private object[] m_onExecObjArray=new object[1];

       
        public ODBCHelper()
        {

        }

        public Lua Lua
        {
            get
            {
                return this.lua;
            }
            set
            {
                this.lua = value;
            }
        }

        public string ConnectString
        {
            get
            {
                return this.connectString;
            }
            set
            {
                this.connectString = value;
            }
        }

        public string Sql
        {
            get
            {
                return this.sql;
            }
            set
            {
                this.sql = value;
            }
        }

        public string EventName
        {
            get
            {
                return this.eventName;
            }
            set
            {
                this.eventName = value;
            }
        }

        public string CallBackFunctionName
        {
            get
            {
                return m_callBackFunctionName;
            }
            set
            {
                m_callBackFunctionName = value;
            }
        }

        

        public string ErrorCode
        {
            get
            {
                return this.m_errorCode;
            }
            set
            {
                this.m_errorCode = value;
            }
        }

        public bool ReadDataIsComplete
        {
            get
            {
                return this.m_ReadDataIsComplete;
            }
            set
            {
                this.m_ReadDataIsComplete = value;
            }
        }

        public string Guid
        {
            get
            {
                return m_guid;
            }
            set
            {
                this.m_guid = value;
            }
        }
        /// <summary>
        /// Leaves eventName unset and DBType at 0. Set them before calling ExecuteDataSet or an
        /// ExternalDataBase read.
        /// </summary>
        public ODBCHelper(string connectString, string sql, string callBackFunctionName, Lua luaInstance, string guid)
        {
            this.m_callBackFunctionName = callBackFunctionName;
            this.connectString = connectString;
            this.sql = sql;
            this.m_guid = guid;
            this.lua = luaInstance;
        }
        /// <param name="operationType">操作类型 I:添加 U:更新 D:删除</param>
        public string ExecuteNonQuery(string sql, string operationType)
        {
            StrategyMonitor.SMGui.CustomerControls.BaseDataAccess baseDataAccess = new StrategyMonitor.SMGui.CustomerControls.BaseDataAccess();

            // The write goes through the data service with the client session. The boolean result
            // is returned to the caller as the string "1" or "0".
            bool result = baseDataAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, operationType);

            log.InfoFormat("ExecuteNonQuery sql :{0},operationType :{1},result :{2}",
                sql, operationType, result);

            if (!result)
            {
                return "0";
            }
            return "1";
        }

        /// <summary>
        /// Always uses ODBC, whatever DBType is. Returns the affected row count as a string, so "0"
        /// stands both for an error and for zero affected rows.
        /// </summary>
        public string ExecuteNonQuery_ExternalDataBase(string connectString,string sql)
        {
            OdbcConnection m_connection=new OdbcConnection(connectString);
            try
            {
                m_connection.Open();

                OdbcCommand m_command = new OdbcCommand(sql, m_connection);

                int result = m_command.ExecuteNonQuery();
                return result.ToString();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return "0";
            }
            finally
            {
                // Runs even when Open threw. Closing a connection that was never opened does
                // nothing in ADO.NET.
                m_connection.Close();
            }
        }
        /// <summary>
        /// Loads through the data service into memory, then queues every row and the end marker. On
        /// failure Message is set and ErrorCode becomes "0" before the end marker is queued.
        /// </summary>
        public void ExecuteDataSet()
        {
            StrategyMonitor.SMGui.CustomerControls.BaseDataAccess baseDataAccess = new StrategyMonitor.SMGui.CustomerControls.BaseDataAccess();
            // The service call fills this table in memory before any row is queued.
            DataTable resultTable = new DataTable();

            bool result = baseDataAccess.ExecuteDataSet(CallBackClass.ClientSession, this.sql
                , this.eventName, resultTable);

            if (result)
            {
                lua.NewTable("DataTable");
                lua.GetTable("DataTable");

                Dictionary<int, string> dic = null;
                int dataRowIndex = 0;
                // Row indexes count from 0. ToString turns a DBNull into an empty string, and
                // unlike the external path these values are not trimmed.
                for (int i = 0; i < resultTable.Rows.Count; i++)
                {
                    dic = new Dictionary<int, string>();
                    for (int j = 0; j < resultTable.Columns.Count; j++)
                    {
                        dic[j] = resultTable.Rows[i][j].ToString();
                    }
                    // The lock is taken once per row, so a reader can dequeue earlier rows while
                    // later ones are still being queued.
                    lock (queueReaderRow)
                    {
                        queueReaderRow.Enqueue(new ReaderRow(dataRowIndex, dic));
                    }
                    dataRowIndex++;
                }
            }
            else
            {
                log.InfoFormat("getdata faild ! sql:{0},evnetName:{1}"
                    , sql, this.eventName);
                message = string.Format("getdata faild ! sql:{0},evnetName:{1}"
                    , sql, this.eventName);
                ErrorCode = "0";

            }
            EndMark();
        }
        public Queue<ReaderRow> QueueReaderRow
        {
            get
            {
                return queueReaderRow;
            }
            set
            {
                queueReaderRow = value;
            }
        }
        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Picks the provider from DBType: 0 gives ODBC, 2 gives SQL Server, and any other value, 1
        /// included, gives Oracle.
        /// </summary>
        private System.Data.Common.DbConnection GetDBConnection(string connectString)
        {
            if (DBType == 0)
            {
                return new OdbcConnection(connectString);
            }
            else if (DBType == 2)
            {
                return new System.Data.SqlClient.SqlConnection(connectString);
            }
            else
            {
                return new OracleConnection(connectString);
            }
        }

        /// <summary>
        /// Casts dbCon to the provider type chosen by the same DBType test. The connection must
        /// therefore come from GetDBConnection under the same DBType, or the cast throws.
        /// </summary>
        private System.Data.Common.DbCommand GetDBCommand(string sqlString, System.Data.Common.DbConnection dbCon)
        {
            if (DBType == 0)
            {
                return new OdbcCommand(sqlString, (OdbcConnection)dbCon);
            }
            else if (DBType == 2)
            {
                return new System.Data.SqlClient.SqlCommand(sqlString, (System.Data.SqlClient.SqlConnection)dbCon);
            }
            else
            {
                return new OracleCommand(sqlString, (OracleConnection)dbCon);
            }
        }
        /// <summary>
        /// Uses whatever DBType is set at the moment of the call, which is ODBC unless a ByOracle
        /// or BySqlServer call ran earlier.
        /// </summary>
        public void ExecuteDataSet_ExternalDataBase()
        {
            SubExecuteDataSet_ExternalDataBase();
        }

        /// <summary>
        /// Streams rows with a data reader instead of loading a whole table, so rows reach the
        /// queue while the query is still being read. Each value is trimmed.
        /// </summary>
        private void SubExecuteDataSet_ExternalDataBase()
        {
            System.Data.Common.DbConnection m_connection = null;
            Dictionary<int, string> dic = null;

            bool hasRead=false;
            try
            {
                m_connection = GetDBConnection(connectString);
                m_connection.Open();
                System.Data.Common.DbCommand m_command = GetDBCommand(sql, m_connection);
                System.Data.Common.DbDataReader reader = m_command.ExecuteReader();
                int dataRowIndex = 0;
                // Read runs before the flag check, so a forced stop leaves hasRead true for a row
                // that was read but never queued. Example: with 3 rows and the flag set after row
                // 1 is queued, the third Read returns true, the loop ends and finally sets
                // ErrorCode to "2". If the flag is set after the last row, Read returns false and
                // ErrorCode stays unchanged.
                while ((hasRead=reader.Read())&& !m_ReadDataIsComplete)
                {
                    dic = new Dictionary<int, string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        dic[i] = reader[i].ToString().Trim();
                        
                    }
                    lock (queueReaderRow)
                    {
                        queueReaderRow.Enqueue(new ReaderRow(dataRowIndex, dic));
                    }
                    dataRowIndex++;
                }
            }
            catch (Exception ex)
            {
                log.InfoFormat("Get db error,sql :{0}",
                    sql);

                log.Error(ex);
                // If the flag was also set while hasRead was true, the check in finally replaces
                // this "0" with "2".
                ErrorCode = "0";
                message=ex.Message;
            }
            finally 
            {
                if (hasRead && ReadDataIsComplete)
                {
                    ErrorCode = "2";
                    message = "数据还没有读完，被强制关闭";
                }
                // The State test skips Close when Open failed. It also skips Close when
                // GetDBConnection threw and left the connection null.
                if (m_connection != null && m_connection.State == ConnectionState.Open)
                {
                    m_connection.Close();
                }

                // Queued in finally, so readers get the end marker after success, failure or a
                // forced stop.
                EndMark();
            }
        }

        public void EndMark()
        {
            // Queues the end marker: a row with index -1 and no columns. Readers dequeue until
            // they see it, so every read path must end with exactly one call. This enqueue locks
            // on queueReaderRow, like the row enqueues.
            lock (queueReaderRow)
            {
                queueReaderRow.Enqueue(new ReaderRow(-1, new Dictionary<int, string>()));
            }
        }

        public void ExecuteDataSet_ExternalDataBase_ByOracle()
        {
            log.Info("ODBCSourceDBType: Oracle");
            // Sets DBType before the read, because GetDBConnection and GetDBCommand read it to
            // choose the provider.
            DBType = 1;
            SubExecuteDataSet_ExternalDataBase();
        }

        public void ExecuteDataSet_ExternalDataBase_BySqlServer()
        {
            log.Info("ODBCSourceDBType: SqlServer");
            DBType = 2;
            SubExecuteDataSet_ExternalDataBase();
        }
        /// <summary>
        /// Passing the end marker here would still call the callback, with RowIndex "-1" and empty
        /// Data.
        /// </summary>
        public void OnExecuteDataSetReceived(ReaderRow readerRow)
        {
            OnExecuteDataSetReceived(readerRow.Index, readerRow.DataRow);
        }
        private void OnExecuteDataSetReceived(int RowIndex, Dictionary<int,string> msgFildList)
        {

            // The global Lua tables ExecuteDataSet and ReceivedData are created again for every
            // row, so each callback gets its own fresh pair.
            lua.NewTable("ExecuteDataSet");
             LuaTable  table = lua.GetTable("ExecuteDataSet");

            foreach (KeyValuePair<int, string> data in msgFildList)
            {
                // Keys are integer column indexes starting at 0, and the values are strings.
                table[data.Key] = data.Value;
            }

            lua.NewTable("ReceivedData");
            LuaTable table1 = lua.GetTable("ReceivedData");

            // The index is sent as a string, so row 0 arrives as "0".
            table1["RowIndex"] = RowIndex.ToString();
            table1["Data"] = table;

            SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", m_callBackFunctionName));
            try
            {
                m_onExecObjArray[0] = table1;
                // Both the workspace lookup by m_guid and the Lua function run inside this try. An
                // exception from either is logged and not passed on.
                BaseForm.GetDialogWorkSpace(this.m_guid).LuaTools.ExecuteFunction(m_callBackFunctionName, m_onExecObjArray);
                // Clearing the slot keeps the shared array from holding the table between calls.
                m_onExecObjArray[0] = null;


                table1.Dispose();
                table.Dispose();
            }
            catch(Exception ex)
            {
                log.Error(ex);
            }

        }
    }

    /// <summary>
    /// One queued row. Index is its 0-based position, or -1 for the end marker. DataRow maps column
    /// index to the value as a string.
    /// </summary>
    public class ReaderRow
    {
        private int index;
        private Dictionary<int, string> dataRow;

        public ReaderRow(int index, Dictionary<int, string> dataRow)
        {
            this.index = index;
            this.dataRow = dataRow;
        }

        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public Dictionary<int, string> DataRow
        {
            get
            {
                return dataRow;
            }
            set
            {
                dataRow = value;
            }
        }

        /// <summary>
        /// Concatenates the pairs with no separator. For example, {0:"a", 1:"b"} gives
        /// "colIndex:0,fieldValue:acolIndex:1,fieldValue:b", and the end marker gives an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            foreach (KeyValuePair<int, string> item in dataRow)
            {
                result += string.Format("colIndex:{0},fieldValue:{1}",item.Key, item.Value);
            }
            return result;
        }
    }
}
