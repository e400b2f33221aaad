/*
 * Keeps a local SQLite cache of serialised strategy-server event messages, with one table per
 * source and a shared SMDataRange table that records the span of keys each cache table holds.
 * GetLocalCacheTableName builds a cache table's name, CreateLocalCacheTable and
 * CreateSMDataRangeTable create tables that are not yet there, and SaveLocalCache writes one
 * message per key. LoadLocalCache streams messages back to a callback, and SaveSMDataRange and
 * LoadSMDataRange store and read the lowest and highest key of a cache table. A cache table must
 * exist before it is saved to, loaded from or ranged, because every statement names it directly.
 */
using System;
using StrategyMonitor.Server;
using System.Data.SQLite;

namespace LuaFrameWork.SMGui.CustomerControls.NewGraph
{
    /// <summary>
    /// Takes one cached out-event, as the strategy server's events are taken.
    /// </summary>
    public delegate void OnSSEventMessageDelegate(SSMessageContainer msg);

    public class LocalDataHandler
    {
        public const string TABLE_SMDATARANGE_NAME = "SMDataRange";
        public const string SPLIT_CHAR = "";

        /// <summary>
        /// The cache lives in Data\SMData.db.
        /// </summary>
        private static StrategyStudio.Common.CommonSQLiteHandler SQLiteHandler
        {
            // Fetched from the helper singleton on every access rather than held in a field, so
            // each call uses whatever handler the helper returns at that moment.
            get { return LuaFrameWork.SystemFile.SQLLiteHelper.GetInstance().GetCommonSQLiteHandler(LuaFrameWork.SystemFile.SQLiteDBType.SMHandle); }
        }

        /// <summary>
        /// Makes a value fit inside a single-quoted SQL literal by doubling each quote, e.g. O'Neil
        /// becomes O''Neil; null passes through as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Wraps a table name in double quotes and doubles any inner quote, e.g. a"b becomes
        /// "a""b", so names with odd characters still work as identifiers; null becomes an empty
        /// quoted name.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Joins the six parts with no separator and then strips dashes and underscores, e.g.
        /// "P-1","S_2","V","E","IC","5" gives "P1S2VEIC5".
        /// </summary>
        public static string GetLocalCacheTableName(string portfolioID, string strategyID, string versionID, string eventID, string issueCode, string interval)
        {
            string tableName = portfolioID + strategyID + versionID + eventID + issueCode + interval;
            tableName = tableName.Replace("-", "");
            tableName = tableName.Replace("_", "");
            return tableName;
        }

        public static void CreateLocalCacheTable(string tableName)
        {
            int count = 0;
            string selectCmd = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
            // The name is looked up as an escaped string literal in sqlite_master, while the
            // CREATE below uses the quoted identifier form.
            object countObj = SQLiteHandler.ExecuteScalar(string.Format(selectCmd, EscapeSql(tableName)), null);
            if (countObj != null)
            {
                int.TryParse(countObj.ToString(), out count);
            }
            // Creates the table when the count is zero, and also when the scalar is null or does
            // not parse, since count then stays 0.
            if (count == 0)
            {
                // KeyField is the primary key, so each key holds at most one message; it is text,
                // so it sorts as text.
                selectCmd = "CREATE TABLE " + QuoteIdentifier(tableName) + "(KeyField varchar(20) primary key,SSMessage text)";
                SQLiteHandler.ExecuteNonQuery(selectCmd, null);
            }
        }

        public static void CreateSMDataRangeTable()
        {
            string tableName = TABLE_SMDATARANGE_NAME;
            int count = 0;
            string selectCmd = "SELECT COUNT(*) as TabCount FROM sqlite_master where type='table' and name='{0}'";
            object countObj = SQLiteHandler.ExecuteScalar(string.Format(selectCmd, tableName), null);
            if (countObj != null)
            {
                int.TryParse(countObj.ToString(), out count);
            }
            if (count == 0)
            {
                selectCmd = "CREATE TABLE {0}(TableName varchar(100) primary key,StartDate varchar(20),EndDate varchar(20))";
                SQLiteHandler.ExecuteNonQuery(string.Format(selectCmd , tableName), null);
            }
        }

        public static void SaveLocalCache(string tableName, string pkvalue, object ssMs)
        {
            // Checks for the key first, then updates or inserts, so saving the same key again
            // replaces its message instead of adding a row.
            string serializeStr = Serializable.SerializeObjectToString(ssMs);
            string query = "select count(*) from {0} where KeyField='{1}'";
            object countObj = SQLiteHandler.ExecuteScalar(string.Format(query, QuoteIdentifier(tableName), EscapeSql(pkvalue)), null);
            if (countObj != null && countObj.ToString() != "0")
            {
                query = @"update {0} set SSMessage='{1}' where KeyField='{2}'";
                SQLiteHandler.ExecuteNonQuery(string.Format(query, QuoteIdentifier(tableName), EscapeSql(serializeStr), EscapeSql(pkvalue)), null);
            }
            else
            {
                query = "insert into {0} (KeyField,SSMessage) values ('{1}','{2}')";
                SQLiteHandler.ExecuteNonQuery(string.Format(query, QuoteIdentifier(tableName), EscapeSql(pkvalue), EscapeSql(serializeStr)), null);
            }

        }

        public static void LoadLocalCache(string tableName, string filter,int requestID, OnSSEventMessageDelegate ssDelegate)
        {
            string query = "select SSMessage from {0}";
            // The filter is appended as raw SQL after WHERE, so the caller must pass a complete
            // condition such as one on KeyField.
            if (filter != null && filter.Length > 0)
            {
                query += " where " + filter;
            }
            using (SQLiteDataReader reader = SQLiteHandler.ExecuteReader(string.Format(query ,QuoteIdentifier(tableName)), null))
            while (reader.Read())
            {
                string resultStr = reader[0].ToString();
                // Rows that do not deserialise to an SSMessageContainer are skipped without
                // calling the delegate.
                SSMessageContainer ssMs = Serializable.DeserializeObjectByString(resultStr) as SSMessageContainer;
                if (ssMs != null)
                {
                    // Each message is stamped with the caller's request id before the callback,
                    // one call per row in the order the reader returns them.
                    ssMs.RequestID = requestID;
                    ssDelegate(ssMs);
                }
            }
        }

        public static void LoadSMDataRange(string primaryKey, out string startDate, out string endDate)
        {
            // Both outputs stay null when the key has no range row; TableName is the primary key,
            // so at most one row matches.
            startDate = null;
            endDate = null;
            string query = "select TableName,StartDate,EndDate from {0} where TableName='{1}'";
            using (SQLiteDataReader reader = SQLiteHandler.ExecuteReader(string.Format(query, TABLE_SMDATARANGE_NAME, EscapeSql(primaryKey)), null))
            while (reader.Read())
            {
                startDate = Convert.ToString(reader[1]);
                endDate = Convert.ToString(reader[2]);
            }
        }

        /// <summary>
        /// 保存本地缓存数据时间范围
        /// </summary>
        /// <param name="primaryKey"></param>
        public static void SaveSMDataRange(string primaryKey)
        {
            // primaryKey serves both as the row key in SMDataRange and as the name of the cache
            // table whose keys are measured.
            string query = "select count(*) from {0} where TableName='{1}'";
            object rangeRowCount = SQLiteHandler.ExecuteScalar(string.Format(query,TABLE_SMDATARANGE_NAME, EscapeSql(primaryKey)), null);
            // min and max compare KeyField as text, so keys sort by their characters, e.g. "10"
            // comes before "9".
            query = "select max(KeyField) from {0}";
            object endObj = SQLiteHandler.ExecuteScalar(string.Format(query, QuoteIdentifier(primaryKey)), null);
            query = "select min(KeyField) from {0}";
            object startObj = SQLiteHandler.ExecuteScalar(string.Format(query, QuoteIdentifier(primaryKey)), null);

            if (endObj != null && startObj != null)
            {
                // Updates the existing range row when there is one, otherwise inserts it, keeping
                // one row per cache table.
                if (rangeRowCount != null && rangeRowCount.ToString() != "0")
                {
                    query = "update {0} set StartDate='{1}',EndDate='{2}' where TableName='{3}'";
                    SQLiteHandler.ExecuteNonQuery(string.Format(query,TABLE_SMDATARANGE_NAME ,EscapeSql(startObj.ToString()), EscapeSql(endObj.ToString()), EscapeSql(primaryKey)), null);
                }
                else
                {
                    query = "insert into {0}(TableName,StartDate,EndDate) values ('{1}','{2}','{3}')";
                    SQLiteHandler.ExecuteNonQuery(string.Format(query,TABLE_SMDATARANGE_NAME, EscapeSql(primaryKey), EscapeSql(startObj.ToString()), EscapeSql(endObj.ToString())), null);
                }
            }
        }
    }
}
