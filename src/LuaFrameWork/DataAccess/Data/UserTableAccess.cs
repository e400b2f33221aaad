/*
 * Builds SQL text for user lookups, user-access grants, global variables, auto-start users and a
 * per-user cascade of deletes, and runs user-related queries through the query methods inherited
 * from BaseDataAccess. Most statements are composite-format strings whose '{0}'-style slots
 * callers fill with string.Format. The string-building methods here instead splice values in
 * themselves, after EscapeSqlValue doubles any single quotes. Each query method takes an IntPtr
 * client handle, obtains an empty table shaped by GetDataTable and passes it to a base method to
 * fill. The sync and async user-table queries share one cached DataTable, so each call refills the
 * same instance that earlier calls returned.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace DataAccess.Data
{
    /// <summary>
    /// 对用户表的Sql语句封装
    /// </summary>
    public class UserTableAccess : BaseDataAccess
    {
        /// <summary>
        /// 查询系统中所有用户ID和用户名的Sql
        /// </summary>
        public const string GETUSERIDANDUSERNAME = "Select UserID,UserName from dbo.UserTable order by UserID ASC";

        /// <summary>
        ///查询单个用户ID明下的用户ID和用户名的Sql
        /// </summary>
        public const string GETUSERIDANDUSERNAME_BYID = "Select UserID,UserName from dbo.UserTable where UserID='{0}'  order by UserID ASC";

        /// <summary>
        /// 查询所有受授权用户的Sql
        /// </summary>
        public const string QUERY_ACCESSUSER = "Select u.UserID,u.UserName from dbo.UserTable u inner join UserAccessTable a on u.UserID = a.AccessUserID where a.UserID ='{0}'  order by a.UserID ASC";

        /// <summary>
        /// 取得本帐户信息
        /// </summary>
        public const string LOAD_BASIC_USER_INFO = @"select UserID, UserName, UserType, GroupID, ExpirationPeriod, NotificationPeriod,Remarks from UserTable  order by UserID ASC";

        /// <summary>
        /// 查询当前登录用户被授权查看的用户
        /// </summary>
        public const string QUERY_OTHERUSER = @" UserID != '{0}'";

        /// <summary>
        ///授权可查看的用户的用户列表
        /// </summary>
        public const String QUERY_CanAccessUserList = "select u.UserID,u.UserName,u.Password,u.UserType from UserTable u inner join UserAccessTable a on u.UserID = a.AccessUserID where a.UserID = '{0}' and a.ReadRight='1'  order by a.UserID ASC";

        /// <summary>
        /// 增加授权用户的Sql
        /// </summary>
        public const string INSERT_USERACCESSTABLE = "insert into UserAccessTable (UserID,AccessUserID,ReadRight,WriteRight,ReserveString,CreateTime,TimeStamp,CreateUser) values('{0}','{1}','1','1',null,getdate(),getdate(),'{2}')";

        /// <summary>
        /// 删除授权用户的Sql
        /// </summary>
        public const string DELETE_USERACCESSTABLE = " delete from UserAccessTable where AccessUserID='{0}' ";

        /// <summary>
        ///授权用户列表
        /// </summary>
        public const String QUERY_UserAccessList = "select a.UserID,a.UserName,a.Password,a.UserType  from UserAccessTable b inner join UserTable a on a.UserID = b.UserID where b.AccessUserID =  '{0}'  order by a.UserID ASC";

        /// <summary>
        /// 查询全部全局变量的Sql
        /// </summary>
        public const string QUERY_GLOBALVARIABLETABLE = "Select VariableName,VariableValue from dbo.GlobalVariableTable";

        /// <summary>
        /// 查询单个全局变量的Sql
        /// </summary>
        public const string QUERY_GLOBALVARIABLETABLE_BYNAME = "Select VariableName,VariableValue from dbo.GlobalVariableTable where VariableName='{0}'";

        /// <summary>
        /// 插入一个全局变量的Sql
        /// </summary>
        public const string INSERT_GLOBALVARIABLETABLE = "insert into  GlobalVariableTable(VariableName,VariableValue,CreateTime,TimeStamp) values ('{0}','{1}',getdate(),getdate())";

        /// <summary>
        /// 删除一个全局变量的Sql
        /// </summary>
        public const string DELETE_GLOBALVARIABLETABLE = "delete from GlobalVariableTable where VariableName='{0}'";

        /// <summary>
        /// 查询全部自动启动的用户Sql
        /// </summary>
        public const string GET_AUTOUSERINFO_SYBASE = "Select ut.UserID,ut.UserName,ut.ReserveString,s.USBKeyState from dbo.UserStateTable s inner join UserAccessTable a on s.UserID = a.AccessUserID inner join UserTable ut on ut.UserID =  s.UserID where a.UserID ='{0}' and a.ReadRight='1' and s.USBKeyState = 2 and (ut.ReserveString ='1' or (substring(ut.ReserveString,1,1) ='2'))";

        /// <summary>
        /// 查询全部自动启动的用户Sql
        /// </summary>
        public const string GET_AUTOUSERINFO_ORACLE = "Select ut.UserID,ut.UserName,ut.ReserveString,s.USBKeyState from dbo.UserStateTable s inner join UserAccessTable a on s.UserID = a.AccessUserID inner join UserTable ut on ut.UserID =  s.UserID where a.UserID ='{0}' and a.ReadRight='1' and s.USBKeyState = 2 and (ut.ReserveString ='1' or (substr(ut.ReserveString,1,1) ='2'))";

        /// <summary>
        /// 更新自动启动的用户Sql
        /// </summary>
        public const string UPDATE_RESERVERSTRING = "update UserTable set ReserveString ='{0}' where UserID ='{1}'";

        /// <summary>
        /// Each SALES_ statement removes rows tied to the user ID in '{0}', either by a user column
        /// or through that user's strategies, portfolios, clients or BAMap-linked accounts. Many of
        /// them find their targets through tables that other statements in this group delete from.
        /// The order in which a caller runs them therefore decides what actually gets removed.
        /// </summary>
        public const string SALES_UserTable = "delete from UserTable where UserID ='{0}'";

        /// <summary>
        /// Matches the user on either side of a grant, so both the rights this user holds and the
        /// rights others hold over this user are removed.
        /// </summary>
        public const string SALES_UserAccessTable = "delete from UserAccessTable where UserID ='{0}' or AccessUserID='{0}'";

        public const string SALES_UserStateTable = "delete from UserStateTable where UserID ='{0}'";

        public const string SALES_UserGroup = "delete from UserGroupTable where UserID ='{0}'";

        public const string SALES_DTSLoginHistoryTable = "delete from DTSLoginHistoryTable where UserID ='{0}'";

        public const string SALES_DTSFunctionPriviledgeTable = "delete from DTSFunctionPriviledgeTable where UserID ='{0}'";

        /// <summary>
        /// The strategy IDs come from DTSStrategyListTable. Once SALES_DTSStrategyListTable has run
        /// for the same user, this subquery finds no IDs and deletes nothing, so every
        /// StrategyID-based delete must run before that statement.
        /// </summary>
        public const string SALES_DTSEventTable = "delete from DTSEventTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        /// <summary>
        /// Paired with SALES_DTSPortfolioStrategyTable2. The same split into a PortfolioID
        /// statement and a StrategyID statement recurs for the schedule, account-code and instance
        /// tables. Running both statements of a pair removes rows linked to the user by either key.
        /// </summary>
        public const string SALES_DTSPortfolioStrategyTable1 = "delete from DTSPortfolioStrategyTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')";

        public const string SALES_DTSPortfolioStrategyTable2 = "delete from DTSPortfolioStrategyTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSStrategyScheduleTable1 = "delete from DTSStrategyScheduleTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')";

        public const string SALES_DTSStrategyScheduleTable2 = "delete from DTSStrategyScheduleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSEventFieldTable = "delete from DTSEventFieldTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_StrategyAccountCodeTable1 = "delete from StrategyAccountCodeTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')";

        public const string SALES_StrategyAccountCodeTable2 = "delete from StrategyAccountCodeTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSStrategyParameterTable = "delete from DTSStrategyParameterTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSStrategyFunctionTable = "delete from DTSStrategyFunctionTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_StrategyMonitorStyleTable = "delete from StrategyMonitorStyleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSStrategyPermissibleTable = "delete from DTSStrategyPermissibleTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSUserPortfolioStrategyTable = "delete from DTSUserPortfolioStrategyTable where UserID = '{0}'";

        public const string SALES_DTSStrategyAttachTable = "delete from DTSStrategyAttachTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_StrategyInstanceTable1 = "delete from StrategyInstanceTable where PortfolioID in (select PortfolioID from DTSPortfolioTable where UserID ='{0}')";

        public const string SALES_StrategyInstanceTable2 = "delete from StrategyInstanceTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_UserViewStrategyHistoryTable = "delete from UserViewStrategyHistoryTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        /// <summary>
        /// The self-referencing subquery is wrapped in a derived table aliased StrategyID, yet it
        /// still yields every StrategyID whose UserID is '{0}'. The net effect is to delete all of
        /// the user's strategy-list rows. The same wrapping is used for DTSPortfolioTable and
        /// AccountTable below.
        /// </summary>
        public const string SALES_DTSStrategyListTable = "delete from DTSStrategyListTable where StrategyID in (select StrategyID from (select StrategyID from DTSStrategyListTable where UserID = '{0}') StrategyID)";

        /// <summary>
        /// Its subquery reads DTSStrategyListTable, so although it is declared after
        /// SALES_DTSStrategyListTable it must run before it to delete anything.
        /// </summary>
        public const string SALES_DTSStrategyTable = "delete from DTSStrategyTable where StrategyID in (select StrategyID from DTSStrategyListTable where UserID = '{0}')";

        public const string SALES_DTSUserLayoutTable = "delete from DTSUserLayoutTable where UserID = '{0}'";

        public const string SALES_DTSUserLayoutStyleTable = "delete from DTSUserLayoutStyleTable where UserID = '{0}'";

        /// <summary>
        /// The PortfolioID-based deletes for the strategy-link, schedule, account-code and instance
        /// tables select from DTSPortfolioTable, so they must run before this statement.
        /// </summary>
        public const string SALES_DTSPortfolioTable = "delete from DTSPortfolioTable where PortfolioID in ( select PortfolioID from (select PortfolioID from DTSPortfolioTable where UserID ='{0}') PortfolioID)";

        public const string SALES_PortfolioPageTable = "delete from PortfolioPageTable where UserID ='{0}'";

        /// <summary>
        /// Clients are found through ClientTable.DefaultUserID. Every ClientID-based delete must
        /// therefore run before SALES_ClientTable, which empties that source.
        /// </summary>
        public const string SALES_BailTable = "delete from BailTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')";

        public const string SALES_Fare2Table = "delete from Fare2Table where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')";

        /// <summary>
        /// Accounts are found by joining AccountTable to BAMapTable on AccountCode = KeyValue1,
        /// then to UserBAMapTable for the user. This path needs the user's rows in all three
        /// tables, so account-based deletes must run before SALES_AccountTable, SALES_BAMapTable
        /// and SALES_UserBAMapTable.
        /// </summary>
        public const string SALES_AccountBailTable = "delete from AccountBailTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )";

        public const string SALES_AccountFareTable = "delete from AccountFareTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )";

        public const string SALES_ClientAvailIssueTable = "delete from ClientAvailIssueTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')";

        public const string SALES_AccountAvailIssueTable = "delete from AccountAvailIssueTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )";

        public const string SALES_FundAlertTable = "delete from FundAlertTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )";

        public const string SALES_FundStatusTable = "delete from FundStatusTable where AccountCode in(select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' )";

        /// <summary>
        /// BAMapID-keyed deletes resolve IDs through UserBAMapTable and have to run while the
        /// user's rows are still there.
        /// </summary>
        public const string SALES_HistoricalExecTable = "delete from HistoricalExecTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";

        public const string SALES_HistoricalOrderDetailTable = "delete from HistoricalOrderDetailTable where OwnerID ='{0}'";

        /// <summary>
        /// Inventory history is found through InventoryHeaderTable.Owner, so this statement and the
        /// next must run before SALES_InventoryHeaderTable.
        /// </summary>
        public const string SALES_HistoricalInventoryHeaderTable = "delete from HistoricalInventoryHeaderTable where InventoryModelID in (select InventoryModelID from InventoryHeaderTable where Owner = '{0}')";

        public const string SALES_HistoricalInventoryOrderTable = "delete from HistoricalInventoryOrderTable where InventoryModelID in (select InventoryModelID from InventoryHeaderTable where Owner = '{0}')";

        public const string SALES_InventoryPLTable = "delete from InventoryPLTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";

        public const string SALES_OvernightDataTable = "delete from OvernightDataTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";

        public const string SALES_PLTable = "delete from PLTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";

        public const string SALES_NetTransferTable = "delete from NetTransferTable where ClientID in (select ClientID from ClientTable where DefaultUserID ='{0}')";

        public const string SALES_ClientTable = "delete from ClientTable where DefaultUserID = '{0}'";

        public const string SALES_InventoryHeaderTable = "delete from InventoryHeaderTable where Owner = '{0}'";


        public const string SALES_AccountTable = "delete from AccountTable where AccountCode  in (select AccountCode from (select AccountCode from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' ) AccountCode)";

        /// <summary>
        /// Reads UserBAMapTable. If SALES_UserBAMapTable ran first for user 'u1', this subquery
        /// would find nothing and u1's BAMapTable rows would stay in place.
        /// </summary>
        public const string SALES_BAMapTable = "delete from BAMapTable where BAMapID in (select BAMapID from UserBAMapTable where UserID = '{0}')";

        public const string SALES_UserBAMapTable = "delete from UserBAMapTable where UserID ='{0}'";

        /// <summary>
        /// Here the user ID is matched against DealerID instead of a UserID column.
        /// </summary>
        public const string SALES_OMUserTable = "delete from OMUserTable where DealerID ='{0}'";

        /// <summary>
        /// 用户表
        /// </summary>
        private DataTable m_UserTable = null;

        public string GetCurrentUserInfo(string userName)
        {
            // Returns a condition with no "where" keyword and a leading space, ready to be
            // appended; for example, "a'b" yields " UserName = 'a''b'".
            return " UserName = '" + EscapeSqlValue(userName) + "'";
        }

        public string GetAllUserInfo()
        {
            // " 1=1" is always true, so this fragment matches every row while keeping the same
            // shape as the filtering fragment above.
            return " 1=1";
        }

        /// <summary>
        /// 取得Fast策略信息
        /// </summary>
        /// <returns></returns>
        public string GetFastStrasistionStr(string userID)
        {
            // Chains page to portfolio to user-portfolio-strategy link to strategy list, so each
            // result row pairs one of the user's pages with a strategy placed on it.
            StringBuilder sb = new StringBuilder();

            sb.Append(" select a.UserID,a.PageName,a.PageID, b.PortfolioID,  b.StrategyID,d.StrategyName,  b.SVNVersion ");
            sb.Append(" from PortfolioPageTable a inner join DTSPortfolioTable c on a.PageID = c.PageID ");
            sb.Append(" inner join DTSUserPortfolioStrategyTable b on c.PortfolioID = b.PortfolioID");
            sb.Append(" inner join DTSStrategyListTable d on b.StrategyID = d.StrategyID");
            // Only pages whose PageOrder is -1 are included.
            sb.Append(" where a.UserID = '{0}' and a.PageOrder = -1");

            // Format fills {0} with the escaped ID. The template holds no other braces, so Format
            // does not reject it.
            return string.Format(sb.ToString(), EscapeSqlValue(userID));
        }

        /// <summary>
        /// 取得用户表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns> 
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            // The first call creates the cached table with the user-table schema; later calls
            // reuse it.
            if (m_UserTable == null)
            {
                m_UserTable = GetDataTable.GetUserTable();
            }
            else
            {
                // Clearing the old rows keeps results from the previous query from mixing with the
                // new ones.
                m_UserTable.Rows.Clear();
            }
            // The base method fills the cached table in place for the given client and SQL.
            QueryTableSyncDBLib(client, sqlStr, m_UserTable);
            // Returns the shared instance, so any caller still holding an earlier result sees it
            // overwritten by the next call.
            return m_UserTable;
        }

        /// <summary>
        /// 异步返回用户表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="clientMessageID"></param>
        /// <returns></returns> 
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            // Creates the same cached table the sync method uses, if neither method has created it
            // yet.
            if (m_UserTable == null) m_UserTable = GetDataTable.GetUserTable();

            // The table is returned only when the base call reports success; otherwise the caller
            // gets null.
            if (QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_UserTable))
                return m_UserTable;
            else
                return null;
        }

        /// <summary>
        /// 取得表定制列数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <param name="eventName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable QueryCommonTableSyncDBLib(IntPtr client, string sqlStr, string eventName, DataTable dt)
        {
            // A null table means the caller has none to fill, so a fresh table with the user-table
            // schema is made for this call.
            if (dt == null)
            {
                DataTable dtTable = GetDataTable.GetUserTable();
                // Calls the base version explicitly, so the call does not come back into this
                // method.
                base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dtTable);
                return dtTable;
            }
            else
            {
                // The caller's table is filled in place, and the same reference is returned for
                // convenience.
                base.QueryCommonTableSyncDBLib(client, sqlStr, eventName, dt);
                return dt;
            }
        }

        /// <summary>
        /// 取得该用户名对应的账户名
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public string GetUserNameByUserID(IntPtr client, string sqlStr, string eventName)
        {
            // Passing null gives a fresh table on every call, so this lookup never touches the
            // cached m_UserTable.
            DataTable dtTable = QueryCommonTableSyncDBLib(client, sqlStr, eventName, null);
            // An empty result yields null instead of an exception.
            if (dtTable.Rows.Count > 0)
            {
                // If the query returns several rows, only the first row's UserName is used.
                return dtTable.Rows[0]["UserName"].ToString();
            }
            return null;
        }


        /// <summary>
        /// 取得该用户名对应的账户名
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public string GetUserNameStr(string userID)
        {
            StringBuilder sb = new StringBuilder();

            // Builds the query that GetUserNameByUserID runs; the ID is escaped before it goes
            // between the quotes.
            sb.Append("SELECT UserName FROM UserTable WHERE UserID='" + EscapeSqlValue(userID) + "'");

            return sb.ToString();
        }

        /// <summary>
        /// 取得全局变量表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetGlobalVariableTable(IntPtr client, string sqlStr, string eventName)
        {
            // A new table shaped for VariableName/VariableValue is created on each call, so
            // results are not shared between calls.
            DataTable dtTable = GetDataTable.GetGlobalVariableTable();
            // With a non-null table, this class's QueryCommonTableSyncDBLib passes the call to the
            // base and fills dtTable in place.
            QueryCommonTableSyncDBLib(client, sqlStr, eventName, dtTable);
            // The same table is returned after the fill, whether or not any rows came back.
            return dtTable;
        }

        /// <summary>
        /// 取得可操作用户列表
        /// </summary>
        /// <param name="client"></param>
        /// <param name="sqlStr"></param>
        /// <returns></returns>
        public DataTable GetAuthUserListTable(IntPtr client, string sqlStr, string eventName)
        {
            // The table gets the auth-user-list schema from GetDataTable, and a new one is made on
            // each call.
            DataTable dtTable = GetDataTable.GetAuthUserListTable();
            // Follows the same fill-in-place route as the global-variable query.
            QueryCommonTableSyncDBLib(client, sqlStr, eventName, dtTable);
            return dtTable;
        }

        /// <summary>
        /// 表名称
        /// </summary>
        /// <returns></returns>
        public override string TableName()
        {
            // Supplies the table name to the base class through this override.
            return "UserTable";
        }

        /// <summary>
        /// 取得返回事件名
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            // Supplies the result event name to the base class through this override.
            return "_UserTable";
        }

        /// <summary>
        /// 转义Sql字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Null stays null. Each single quote is doubled, so "x'y" becomes "x''y" and the value
            // stays inside one quoted SQL literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
