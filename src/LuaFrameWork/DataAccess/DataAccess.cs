/*
 * Holds SQL text and cached DataTables for two tables, a strategy-function table and a user-state
 * table. The SQL constants carry {n} placeholders for callers to fill. Each class creates its
 * DataTable through GetDataTable on first use, then passes it to the base-class query helpers to
 * be filled. The two overrides supply the table name and the result event name. Query methods hand
 * back the same cached instance, so a later query changes the contents of any table a caller still
 * holds.
 */
using DataAccess.Data;
using System;
using System.Data;
using LuaInterface;

namespace DataAccess
{
    namespace Data
    {
        public class DTSStrategyFunctionTableAccess : BaseDataAccess
        {
            /// <summary>
            /// Joins each function row to the strategy list row whose StrategyID equals the
            /// function's FunctionName, to pick up that row's UserID. Filters on strategy ID {0}
            /// and version {1}, and keeps only list rows with StrategyType 0.
            /// </summary>
            public const string QUERY_STRATEGYID_STRATEGYVERSION = " SELECT a.StrategyID,a.StrategyVersion,a.FunctionName,a.FunctionVersion,b.UserID from  DTSStrategyFunctionTable a inner join DTSStrategyListTable b on a.FunctionName = b.StrategyID  where a.StrategyID='{0}' and a.StrategyVersion='{1}' and b.StrategyType = 0";

            //DTSStrategyFunctionTable
            private System.Data.DataTable m_DTSStrategyFunctiontable;
            /// <summary>
            /// 查询表并将数据改变同步到数据库
            /// </summary>
            public System.Data.DataTable QueryTableSyncDBData(IntPtr client, String sqlStr)
            {
                if (m_DTSStrategyFunctiontable == null)
                {
                    // Created once; later calls reuse this instance.
                    m_DTSStrategyFunctiontable = GetDataTable.GetDTSStrategyFunctionTable();
                }
                // Passes the cached table as the target, along with this class's result event
                // name.
                QueryCommonTableSyncDBLib(client, sqlStr, this.GetResultEventName(), m_DTSStrategyFunctiontable);
                return m_DTSStrategyFunctiontable;
            }

            public override string TableName()
            {
                return "DTSStrategyFunctionTable";
            }

            public override string GetResultEventName()
            {
                return "_DTSStrategyFunctionTable";
            }
        }

        /// <summary>
        /// 用户状态表
        /// </summary>
        public class UserStateTableAccess : BaseDataAccess
        {
            /// <summary>
            /// Creates a row with all state fields and FaildCount at 0 and an empty USBKey.
            /// ConfirmTime and TimeStamp take the server time, {0} is the user and {1} is the
            /// confirmer.
            /// </summary>
            public const string INSERT_INIT =
            "insert into UserStateTable(UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,TimeStamp,USBKeyState) " +
            " values ('{0}',0,0,0,'{1}',getdate(),'',getdate(),0) ";
            public const string GETUSERSTATEDATA = "Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'"; //UserID
            /// <summary>
            /// Returns state rows for every user on whom admin {0} has ReadRight '1' in
            /// UserAccessTable.
            /// </summary>
            public const string GETALLUSERSTATEDATA = "Select s.UserID,s.PasswordState,s.LoginState,s.FaildCount,s.Confirmer,s.ConfirmTime,s.USBKey,s.USBKeyState from dbo.UserStateTable s inner join UserAccessTable a " +
                  "on s.UserID = a.AccessUserID where a.UserID ='{0}' and a.ReadRight='1'"; //AdminUserID
            public const string CHANGEPWDSTATENORMAL = "update UserStateTable  set FaildCount =0 where UserID ='{0}'";//USerID
            /// <summary>
            /// Increments the stored count in place, so concurrent calls each add one.
            /// </summary>
            public const string ADDTOFAILDCOUNT = "update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'";//USerID
            public const string UPDATE_PASSWORD = "update UserStateTable  set PasswordState = 1 where UserID ='{0}'";//USerID
            /// <summary>
            /// Sets PasswordState to 2, where UPDATE_PASSWORD sets it to 1.
            /// </summary>
            public const string LOCKUSER = "update UserStateTable  set PasswordState = 2 where UserID ='{0}'";//USerID
            public const string CHANGELOGINSTATE = "update UserStateTable  set LoginState= {0} where UserID ='{1}'";//state--userID
            public const string CHANGEUSBKEYCODE = "update UserStateTable  set USBKey = '{0}' where UserID ='{1}'";//myusbkey--userID
            /// <summary>
            /// Besides the three states, it resets FaildCount to 0 and stamps ConfirmTime with the
            /// server time. Placeholder order is password state, login state, key state, then user
            /// ID.
            /// </summary>
            public const string CHANGEPASSWORDSTATE = "update UserStateTable  set PasswordState = {0} , LoginState={1} , USBKeyState = {2}, ConfirmTime= getdate(), FaildCount = 0 where UserID ='{3}' ";//statePSW--stateLogin--stateKey--userID
            public const string CHANGEUSBKEYSTATE = "update UserStateTable  set USBKeyState = {0} where UserID ='{1}' ";//statePSW--userID
            /// <summary>
            /// Same statement text as CHANGEUSBKEYSTATE.
            /// </summary>
            public const string CHANGEUBKEYSTATE = "update UserStateTable  set USBKeyState = {0} where UserID ='{1}' ";

            //UserStateTable
            private System.Data.DataTable m_UserStateTable;
            public string GetCurrentUserSateInfo(string userID)
            {
                // Doubles single quotes so the value stays inside the literal. For example, o'neil
                // gives " UserID = 'o''neil'".
                return " UserID = '" + userID.Replace("'", "''") + "'";
            }
            /// <summary>
            /// 查询表并将数据改变同步到数据库
            /// </summary>
            public System.Data.DataTable QueryTableSyncDBData(IntPtr client, String sqlStr)
            {
                if (m_UserStateTable == null)
                {
                    m_UserStateTable = GetDataTable.GetUserStateTable();
                }
                else
                {
                    // Without this, rows from the previous query would stay alongside the new
                    // results.
                    m_UserStateTable.Rows.Clear(); //清空之前的数据，避免数据重复
                }
                QueryTableSyncDBLib(client, sqlStr, m_UserStateTable);
                return m_UserStateTable;
            }
            /// <summary>
            /// 异步方式读取 UserStateTable 表的 某一行记录
            /// </summary>
            public System.Data.DataTable QueryTableAsyncData(IntPtr client, String sqlStr, String clientMessageID)
            {
                if (m_UserStateTable == null)
                {
                    m_UserStateTable = GetDataTable.GetUserStateTable();
                }
                // Returns the cached table only when the base call reports success, otherwise
                // null. Rows are not cleared first.
                if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserStateTable))
                {
                    return m_UserStateTable;
                }
                else
                {
                    return null;
                }
            }

            public System.Data.DataTable QueryCommonTableSyncDBLib(IntPtr client, String sqlStr, String eventName, DataTable dt)
            {
                // Fills a newly created table, so the cached m_UserStateTable is left as it was.
                System.Data.DataTable dtResult = GetDataTable.GetUserStateTable();
                base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dtResult);
                return dtResult;
            }

            public override string TableName()
            {
                return "UserStateTable";
            }

            public override string GetResultEventName()
            {
                return "_UserStateTable";
            }
        }
    }
    
}
