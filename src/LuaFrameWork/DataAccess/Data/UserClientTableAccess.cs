/*
 * Builds the user ID condition for user client queries and fills a cached DataTable through the
 * sync or async helpers of BaseDataAccess. Both query methods share m_UserTable, which is created
 * on first use. The async method returns null when the helper reports failure.
 */
using System;
using System.Data;
using System.Globalization;
using LuaFrameWork;

namespace DataAccess.Data
{
    public class UserClientTableAccess : BaseDataAccess
    {
        private DataTable m_UserTable;

        /// <summary>
        /// Doubles single quotes for a quoted literal; null stays null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public string GetCurrentUserInfo(string userID)
        {
            long numericUserID;
            // An ID that parses as a whole number is inserted unquoted: "42" gives " UserID = 42",
            // while "ab'c" gives " UserID = 'ab''c'".
            if (long.TryParse(userID, NumberStyles.Integer, CultureInfo.InvariantCulture, out numericUserID))
            {
                return " UserID = " + userID;
            }
            return " UserID = '" + EscapeSqlValue(userID) + "'";
        }

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_UserTable == null)
            {
                m_UserTable = GetDataTable.GetUserClientTable();
            }

            // The cached table is passed as it is, and its rows are not cleared here.
            QueryTableSyncDBLib(client, sqlStr, m_UserTable);

            return m_UserTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_UserTable == null)
            {
                m_UserTable = GetDataTable.GetUserClientTable();
            }

            // The shared table is returned only when the async helper reports true; otherwise the
            // caller gets null.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserTable))
            {
                return m_UserTable;
            }
            return null;

        }

        public override string TableName()
        {
            return "UserClientTable";
        }

        public override string GetResultEventName()
        {
            return "_UserClientTable";
        }
    }
}
