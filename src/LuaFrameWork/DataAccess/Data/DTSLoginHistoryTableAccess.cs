/*
 * Holds SQL templates for the login history: a read that adds FaildCount from UserStateTable, an
 * insert at login and a logout-time update matched by session. All three query methods share one
 * cached table. Only the synchronous query clears its rows before reuse. The async query returns
 * null when the base call reports failure. The overrides report WorkstationTable names, and
 * GetUserLastLoginInfo passes its own event name instead of using them.
 */
using System;
using System.Data;
using LuaFrameWork.SMGui.Common;
namespace DataAccess.Data
{
    public class DTSLoginHistoryTableAccess : BaseDataAccess
    {

        public const string QUERY_LOGINHISTORY = "Select l.UserID,l.ClientIPAddress,l.RouteInfo,l.LoginTime as LoginTime,l.LogoutTime as LogoutTime,s.FaildCount " +
              "from dbo.DTSLoginHistoryTable l inner join UserStateTable s on l.UserID = s.UserID where l.UserID = '{0}' order by LoginTime desc";

        /// <summary>
        /// LogoutTime starts as an empty string and is set later by UPDATE_LOGOUTTIME; {4} goes
        /// into ReserveString.
        /// </summary>
        public const string INSERT_LOGINHISTORY = "insert into DTSLoginHistoryTable (UserID,ClientIPAddress,RouteInfo,SessionGUID,LoginTime,LogoutTime, CreateTime,ReserveString)" +
              " values('{0}','{1}','{2}','{3}',getdate(),'',getdate(),'{4}')";

        /// <summary>
        /// The user, IP address and session GUID together pick the row, so repeat logins from one
        /// IP are told apart by GUID.
        /// </summary>
        public const string UPDATE_LOGOUTTIME = "update DTSLoginHistoryTable set LogoutTime='{0}' where UserID='{1}' and ClientIPAddress='{2}' and SessionGUID ='{3}'";


        private DataTable m_LoginHistoryTable;
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_LoginHistoryTable == null)
            {
                m_LoginHistoryTable = GetDataTable.GetDTSLoginHistoryTable();
            }
            else
            {
                // Clears old rows so results from an earlier query don't remain beside the new
                // ones.
                m_LoginHistoryTable.Rows.Clear();
            }
            this.QueryTableSyncDBLib(client, sqlStr, m_LoginHistoryTable);
            return m_LoginHistoryTable;
        }

        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_LoginHistoryTable == null)
            {
                m_LoginHistoryTable = GetDataTable.GetDTSLoginHistoryTable();
            }
            if (this.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_LoginHistoryTable))
            {
                return m_LoginHistoryTable;
            }
            return null;
        }

        public DataTable GetUserLastLoginInfo(IntPtr client, string sqlStr)
        {
            if (m_LoginHistoryTable == null)
            {
                m_LoginHistoryTable = GetDataTable.GetDTSLoginHistoryTable();
            }
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_DTSLoginHistoryTable", m_LoginHistoryTable);
            return m_LoginHistoryTable;
        }

        public override string TableName()
        {
            return "WorkstationTable";
        }
        public override string GetResultEventName()
        {
            return "_WorkstationTable";
        }
    }
}
