using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using log4net;

namespace DataAccess.Data
{
    /// <summary>
    /// Base of the table access classes. The SQL text goes to the server through the middleware
    /// session (MethodFormCppDll's DBLib calls); the result rows are read into the caller's table by
    /// its column names. A table kept on this machine is the file DB\&lt;table&gt;.xml under the
    /// environment's folder, one Record per row with the columns as F3, F4, ... in column order.
    /// </summary>
    public class BaseDataAccess
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(BaseDataAccess));

        /// <summary>The server table this class reads.</summary>
        public virtual string TableName()
        {
            return "";
        }

        /// <summary>The name of the event the server answers a synchronous query with.</summary>
        public virtual string GetResultEventName()
        {
            return "";
        }

        /// <summary>The local file of a table kept on this machine.</summary>
        public static string CacheFile(string tableName)
        {
            return CallBackClass.GetDBDirectory() + "\\DB\\" + tableName + ".xml";
        }

        private static byte[] SqlBytes(string sql)
        {
            return Encoding.UTF8.GetBytes(sql + "\0");
        }

        /// <summary>Runs the SQL and adds its rows to dt.</summary>
        public bool QueryCommonTableSyncDBLib(IntPtr client, string sql, string eventName, DataTable dt)
        {
            return QueryCommonTableSyncDBLib(client, sql, eventName, dt, 0);
        }

        /// <summary>The monitor's name of the query above (ODBCHelper); a table without columns
        /// gets one per column the select lists.</summary>
        public bool ExecuteDataSet(IntPtr client, string sql, string eventName, DataTable dt)
        {
            if (dt.Columns.Count == 0)
            {
                foreach (DataColumn column in GetDataTable.FromSelect(TableName(), sql).Columns)
                {
                    dt.Columns.Add(column.ColumnName, column.DataType);
                }
            }
            return QueryCommonTableSyncDBLib(client, sql, eventName, dt);
        }

        /// <summary>Runs the SQL on the given database (RT_DB 0, READ_DB, AID_DB) and adds its rows
        /// to dt, each column read from the result's field of the same name.</summary>
        public bool QueryCommonTableSyncDBLib(IntPtr client, string sql, string eventName, DataTable dt, int dbType)
        {
            int count = 0;
            try
            {
                if (MethodFormCppDll.queryTableSyncDBLib(client, SqlBytes(sql), TableName(), ref dbType, ref count, "", eventName) != 1)
                {
                    log.InfoFormat("query failed: {0}", sql);
                    return false;
                }
                for (int row = 0; row < count; row++)
                {
                    DataRow dr = dt.NewRow();
                    foreach (DataColumn column in dt.Columns)
                    {
                        string value = GetCharField(dbType, row, column.ColumnName);
                        dr[column] = value.Length == 0 && column.DataType != typeof(string) ? (object)DBNull.Value : value;
                    }
                    dt.Rows.Add(dr);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(sql, ex);
                return false;
            }
        }

        /// <summary>Runs the SQL into a new table with one column per column its select lists;
        /// null when the query fails.</summary>
        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sql, string eventName)
        {
            DataTable dt = GetDataTable.FromSelect(TableName(), sql);
            return QueryCommonTableSyncDBLib(client, sql, eventName, dt) ? dt : null;
        }

        /// <summary>Runs the SQL into dt; isIncrement keeps the rows in the table's local file,
        /// which the incremental sync then brings up to date by timestamp.</summary>
        public bool QueryCommonTableSyncDBLib(IntPtr client, string sql, string tableName, string eventName, DataTable dt, bool isIncrement)
        {
            if (!QueryCommonTableSyncDBLib(client, sql, eventName, dt))
            {
                return false;
            }
            if (isIncrement)
            {
                Directory.CreateDirectory(CallBackClass.GetDBDirectory() + "\\DB");
                CommonData.SetDataToXml(dt, CacheFile(tableName));
            }
            return true;
        }

        private static string GetCharField(int dbType, int row, string name)
        {
            int length = 256;
            StringBuilder value = new StringBuilder(length);
            MethodFormCppDll.getDBLibCharField(dbType, row, name, value, ref length);
            if (length >= value.Capacity)
            {
                value = new StringBuilder(length + 1);
                length = value.Capacity;
                MethodFormCppDll.getDBLibCharField(dbType, row, name, value, ref length);
            }
            return value.ToString();
        }

        /// <summary>Reads the rows of this class's table that meet the condition.</summary>
        public bool QueryTableSyncDBLib(IntPtr client, string condition, DataTable dt)
        {
            return QueryTableSyncDBLib(client, condition, dt, false);
        }

        public bool QueryTableSyncDBLib(IntPtr client, string condition, DataTable dt, bool isGetLocalData)
        {
            return QueryTableSyncDBLib(client, condition, dt, isGetLocalData, TableName(), GetResultEventName());
        }

        /// <summary>Reads the rows of tableName that meet the condition; isGetLocalData takes them
        /// from the table's local file when there is one, and keeps them there.</summary>
        public bool QueryTableSyncDBLib(IntPtr client, string condition, DataTable dt, bool isGetLocalData, string tableName, string eventName)
        {
            if (isGetLocalData && File.Exists(CacheFile(tableName)))
            {
                GetDateTableData(ref dt, CacheFile(tableName));
                return true;
            }
            string sql = "select * from " + tableName + (condition == null || condition.Trim().Length == 0 ? "" : " where " + condition);
            return QueryCommonTableSyncDBLib(client, sql, tableName, eventName, dt, isGetLocalData);
        }

        /// <summary>Sends the query; the rows come to the callback given to initializeDBLibReplay
        /// under clientMessageID.</summary>
        public bool QueryTableAsyncDBLib(IntPtr client, string sql, string clientMessageID, DataTable dt)
        {
            return MethodFormCppDll.queryTableAsyncDBLib(client, SqlBytes(sql), TableName(), clientMessageID, GetResultEventName()) == 1;
        }

        /// <summary>Runs an insert, update or delete; opType 1 update, 2 insert, 3 delete.</summary>
        public bool ModifyTableSyncDBLib(IntPtr client, string sql, string opType)
        {
            bool done = MethodFormCppDll.modifyTableSyncDBLib(client, SqlBytes(sql), TableName(), "", opType) == 1;
            if (!done)
            {
                log.InfoFormat("modify failed: {0}", sql);
            }
            return done;
        }

        /// <summary>The RecordCount a "select count(*) as RecordCount ..." answers, 0 if none.</summary>
        public int GetDataRowCount(IntPtr client, string sql)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("RecordCount");
            int count;
            return QueryCommonTableSyncDBLib(client, sql, GetResultEventName(), dt) && dt.Rows.Count > 0
                && int.TryParse(dt.Rows[0]["RecordCount"].ToString(), out count) ? count : 0;
        }

        /// <summary>Loads the table's local file into dt in place of its rows.</summary>
        public void GetDateTableData(ref DataTable dt, string xmlPath)
        {
            XmlDocument doc = new XmlDocument();
            CommonData.GetDataFromXML(doc, xmlPath);
            dt.Rows.Clear();
            foreach (XmlNode record in doc.SelectNodes("//Record"))
            {
                DataRow dr = dt.NewRow();
                foreach (XmlNode field in record.ChildNodes)
                {
                    int column;
                    if (field.Name.StartsWith("F") && int.TryParse(field.Name.Substring(1), out column) && column >= 3 && column - 3 < dt.Columns.Count)
                    {
                        DataColumn dc = dt.Columns[column - 3];
                        dr[dc] = field.InnerText.Length == 0 && dc.DataType != typeof(string) ? (object)DBNull.Value : field.InnerText;
                    }
                }
                dt.Rows.Add(dr);
            }
        }
    }
}
