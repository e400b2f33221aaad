/*
 * Holds the SQL for ClientTable and its joins to AccountTable, BAMapTable, UserBAMapTable,
 * UserAccessTable and FundStatusTable. The SQL comes either as composite-format constants with {n}
 * placeholders or as strings built by the Get...Sql and Get...Str methods. Builder methods return
 * text only; callers fill any placeholders and pass the statement, an IntPtr client handle and an
 * event name to the query methods, which fill DataTables shaped by GetDataTable through the
 * inherited QueryCommonTableSyncDBLib. Two query methods share the m_ClientTable field, so its
 * schema depends on which of them ran last, while the fund-status and account-info methods build a
 * new table on each call. Values the builders splice in themselves pass through EscapeSqlValue
 * first.
 */
using System;
using System.Data;
using System.Text;

namespace DataAccess.Data
{
    /// <summary>
    /// ClientTableAccess 数据访问类
    /// </summary>
    public class ClientTableAccess : BaseDataAccess
    {
        #region "SQL"
        /// <summary>
        /// 获取账户对应的最大客服ID
        /// </summary>
        public const string QUERY_MAXCLIENTID = "Select ClientID,ClientName,InvestorID,Password,HedgeFlag,Currency,DeleteFlag,ReserveString from ClientTable where ClientID like '{0}%' order by ClientID DESC";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据用户ID写死的
        /// </summary>
        public const string QUERY_USERINVESTORID  = "Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag from ClientTable c  inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where ub.UserID = '{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据用户DefaultUserID
        /// </summary>
        public const string QUERY_USERINVESTORID_BYDEFAULTUSERID = "Select distinct ClientID,ClientName,InvestorID,Password,HedgeFlag,Currency,DeleteFlag from ClientTable where DefaultUserID ='{0}'";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据用户DefaultUserID
        /// </summary>
        public const string QUERY_USERINVESTORID_BYDEFAULTUSERID_NEW = "Select distinct ClientID,ClientName,InvestorID,Password,HedgeFlag,Currency,DeleteFlag,ReserveString,DefaultUserID,LocationID from ClientTable where DefaultUserID ='{0}'";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据用户ID
        /// </summary>
        public const string QUERY_USERINVESTORID_NEW = "SELECT DISTINCT ClientTable.ClientID,ClientName,InvestorID,ClientTable.Password,HedgeFlag,Currency,ClientTable.DeleteFlag,ClientTable.ReserveString, DefaultUserID,ClientTable.LocationID from ClientTable INNER JOIN AccountTable a ON ClientTable.ClientID = a.ClientID INNER JOIN BAMapTable ba ON ba.KeyValue1 = a.AccountCode INNER JOIN UserBAMapTable ub ON ub.BAMapID = ba.BAMapID INNER JOIN UserTable u ON u.UserID = ub.UserID WHERE u.UserID = '{0}' AND ba.KeyID1 = '5' ";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据用户ID
        /// </summary>
        public const string QUERY_CLIENTFUNDSTATUSINFO = "Select distinct a.AccountCode,c.ClientID,c.ClientName,c.InvestorID,c.Password,a.StockAccountSH,a.StockAccountSZ,a.ReserveString ,f.BasePriceLastPL, f.BasePricePL,f.AvailableFund,f.OvernightDate from ClientTable c inner join AccountTable a on c.ClientID=a.ClientID inner join BAMapTable b on a.AccountCode=b.KeyValue1 inner join UserBAMapTable ub on ub.BAMapID=b.BAMapID inner join FundStatusTable f on f.UserID=ub.UserID and f.AccountCode=b.KeyValue1 where ub.UserID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据InvestorID
        /// </summary>
        public const string QUERY_INVESTORIDINFO = "Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')";
        /// <summary>
        /// 获取与该用户相关联的账户(资金表):根据InvestorID
        /// </summary>
        public const string QUERY_INVESTORIDINFO_NEW = "Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID,c.LocationID from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')";
        /// <summary>
        /// 更新账户密码
        /// </summary>
        public const string UPDATE_USERINVESTORID_PWD = "update ClientTable set Password ='{0}' where ClientID ='{1}' and InvestorID='{2}'";
        /// <summary>
        /// 初始化账户(资金表)
        /// ClientName:账户名字  '0018'
        /// Password:账户登录密码
        /// ReserveString:备用字段,时间戳字符串,由客户端组装
        /// DefaultUserID:默认用户ID
        /// </summary>
        public const string INSERT_INITDATA = "insert into ClientTable(ClientID,ClientShortCode,ClientName,ClientShortName,LocationID,FIXDestinationID, SalesCode,CanCross,PriceDecimalPlace,ReserveString,CreateTime,TimeStamp,MarginTradeFlag,ClientType,Password,CreateUser,DeleteFlag,HedgeFlag,Currency,InvestorID,DefaultUserID) values ('{0}','{0}','{1}',null,'SH','',null,'1',0,'{2}',getdate(),getdate(),'',0,'{3}','{4}',0,'0','{7}','{5}','{6}')";
        /// <summary>
        /// 插入OMUserTable
        /// </summary>
        public const string INSERT_OMUSERTABLE = "  insert into OMUserTable(WorkstationNo,DealerID,ReserveString,CreateTime,TimeStamp,ProcessNo)  select distinct WorkstationNo ,'{0}','',getdate(),getdate(),ProcessNo from WorkstationProcessTable where ProgramName='odr_mgr'";
        /// <summary>
        /// 同步手机端的账户相关信息(以InvestorID做唯一约束)
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO = "Select distinct c.ClientID,a.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,c.Password,f.OvernightDate from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID  inner join BAMapTable b on a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID  inner join FundStatusTable f on f.AccountCode = a.AccountCode  where (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='') and ub.UserID ='{0}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(以InvestorID做唯一约束),没有计算收益结转时的OvernightDate
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_NOOVERNIGHTDATE = "Select distinct c.ClientID,a.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, '' as BasePriceLastPL,'' as BasePricePL,'' as AvailableFund,c.Password,'' as OvernightDate from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID  inner join BAMapTable b on a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID  inner join FundStatusTable f on f.AccountCode = a.AccountCode  where (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='') and ub.UserID ='{0}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(以InvestorID做唯一约束),没有计算收益结转时的OvernightDate 带信用账户金额
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_NOOVERNIGHTDATE_WITHCREDITAMOUNT = "Select distinct c.ClientID,a.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ, '' as BasePriceLastPL,'' as BasePricePL,'' as AvailableFund,c.Password,'' as OvernightDate,'' as CreditAmount from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID  inner join BAMapTable b on a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID  inner join FundStatusTable f on f.AccountCode = a.AccountCode  where (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='') and ub.UserID ='{0}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 AccountCode和OvernightDate)
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_BYACCOUNTCODE = "Select '0' as ClientID,'0' as AccountCode,'0' as InvestorID,'0' as ClientName,'0' as ReserveString,'0' as StockAccountSH,'0' as StockAccountSZ, f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,'0' as Password,OvernightDate from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID inner join FundStatusTable f on f.AccountCode = a.AccountCode where ub.UserID ='{0}' and f.AccountCode = '{1}' and  f.OvernightDate ='{2}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 AccountCode和OvernightDate)
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_BYACCOUNTCODE_WITHCREDITAMOUNT = "Select '0' as ClientID,'0' as AccountCode,'0' as InvestorID,'0' as ClientName,'0' as ReserveString,'0' as StockAccountSH,'0' as StockAccountSZ, f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,'0' as Password,OvernightDate,f.CreditAmount from AccountTable a inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID inner join FundStatusTable f on f.AccountCode = a.AccountCode where ub.UserID ='{0}' and f.AccountCode = '{1}' and  f.OvernightDate ='{2}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 同步手机端的账户相关信息(指定 AccountCode,OvernightDate最大化)
        /// </summary>
        public const string QUERY_MAXOVERNIGHTDATE_BYACCOUNTCODE = "Select c.ClientID,f.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ,  f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,c.Password,f.OvernightDate from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID   inner join BAMapTable b on a.AccountCode = b.KeyValue1  inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID inner join FundStatusTable f on f.AccountCode = a.AccountCode where f.AccountCode = '{0}' and f.OvernightDate =(select max(OvernightDate ) from FundStatusTable where AccountCode = '{0}' )";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 同步手机端的账户相关信息(指定 AccountCode,OvernightDate最大化)
        /// </summary>
        public const string QUERY_MAXOVERNIGHTDATE = @"Select '0' as ClientID,'0' as AccountCode,'0' as InvestorID,'0' as ClientName ,'0' as ReserveString,'0' as StockAccountSH,'0' as StockAccountSZ, '0' as BasePriceLastPL,'0' as BasePricePL,'0' as AvailableFund,'0' as Password,max(OvernightDate) as OvernightDate from FundStatusTable where AccountCode = '{0}' ";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 同步手机端的账户相关信息(指定 AccountCode,OvernightDate最大化)
        /// 只取最新日期的一条数据
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_BYACCOUNTCODE_ORACLE = "Select * from (Select c.ClientID,f.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ,  f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,c.Password,f.OvernightDate from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID   inner join BAMapTable b on a.AccountCode = b.KeyValue1   inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID   inner join FundStatusTable f on f.AccountCode = a.AccountCode   where f.AccountCode = '{0}' order by f.OvernightDate desc) where rownum <=1 ";
        /// <summary>
        /// 同步手机端的账户相关信息(指定 同步手机端的账户相关信息(指定 AccountCode,OvernightDate最大化)
        /// 只取最新日期的一条数据
        /// </summary>
        public const string QUERY_USER_CLIENT_ACCOUNTINFO_BYACCOUNTCODE_MYSQL = "Select c.ClientID,f.AccountCode,c.InvestorID,c.ClientName,c.ReserveString,a.StockAccountSH,a.StockAccountSZ,  f.BasePriceLastPL,f.BasePricePL,f.AvailableFund,c.Password,f.OvernightDate from ClientTable c   inner join AccountTable a on c.ClientID = a.ClientID   inner join BAMapTable b on a.AccountCode = b.KeyValue1   inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID   inner join FundStatusTable f on f.AccountCode = a.AccountCode   where f.AccountCode = '{0}' order by f.OvernightDate desc limit 1 ";
        /// <summary>
        /// 更新账户登录密码 (以ClientID作为过滤条件)
        /// </summary>
        public const string UPDATE_INVESTORIDPWD = "UPDATE ClientTable set Password='{0}' WHERE ClientID='{1}'";
        /// <summary>
        /// 更新用户相关信息，目前只能更新客户的用户名和密码
        /// </summary>
        public const string UPDATE_USER_CLIENT = " update ClientTable set ClientName ='{0}' ,InvestorID ='{1}', ReserveString ='{2}' ,Password ='{3}' where ClientID = '{4}'";
        /// <summary>
        /// 更新账户的上海、深圳股东账号
        /// </summary>
        public const string UPDATE_USER_ACCOUNT = " update AccountTable set StockAccountSH='{0}',StockAccountSZ='{1}' where AccountCode ='{2}'";
        /// <summary>
        /// 更新指定日期的资金状况信息
        /// </summary>
        public const string UPDATE_USER_FUNDSTATUSTABLE = " update FundStatusTable set BasePriceLastPL={0} ,BasePricePL={1},AvailableFund={2} where AccountCode ='{3}' and OvernightDate ='{4}'";
        #endregion

        /// <summary>
        /// Result table shared by CommonQueryTableSyncDBData and GetClentTableInfo; both return
        /// whatever table this field holds after their query.
        /// </summary>
        private DataTable m_ClientTable;

        /// <summary>
        /// Fills and returns the cached table, passing the caller's SQL and event name through
        /// unchanged to the inherited query.
        /// </summary>
        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr, string eventName)
        {
            // The table is created only when the field is still null. If GetClentTableInfo has
            // already run, the field holds its GetClientTable_new table, and that table is reused
            // here instead of one from GetClientTable.
            if (m_ClientTable == null)
            {
                m_ClientTable = GetDataTable.GetClientTable();
            }
            QueryCommonTableSyncDBLib(client, sqlStr, eventName, m_ClientTable);
            // Callers get the field's instance itself, not a copy, so a later call on this object
            // can refill the table they hold.
            return m_ClientTable;
        }

        /// <summary>
        /// Unlike CommonQueryTableSyncDBData, this replaces m_ClientTable with a fresh
        /// GetClientTable_new table on every call. The field keeps that schema afterwards, so a
        /// later CommonQueryTableSyncDBData call reuses it.
        /// </summary>
        public DataTable GetClentTableInfo(IntPtr client, string sqlStr, string eventName)
        {
            m_ClientTable = GetDataTable.GetClientTable_new();
            QueryCommonTableSyncDBLib(client, sqlStr, eventName, m_ClientTable);
            return m_ClientTable;
        }

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal; for
            // example a'b becomes a''b. Null comes back as null, which string concatenation and
            // AppendFormat both render as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取根据客户标识检索的SQL语句
        /// </summary>
        /// <param name="clientID">客户对应</param>
        /// <returns></returns>
        public string GetClientByIDStr(string clientID)
        {
            // Selects the client columns, including DefaultUserID and ReserveString, with no
            // DeleteFlag filter, so deleted rows are returned as well.
            StringBuilder strBuilderTemp = new StringBuilder();
            strBuilderTemp.Append("Select ClientID,");
            strBuilderTemp.Append("ClientName,InvestorID,Password,");
            strBuilderTemp.Append("HedgeFlag,Currency,DeleteFlag,ReserveString,DefaultUserID");
            strBuilderTemp.Append(" from ClientTable ");
            // A null or empty clientID adds no WHERE clause, and the statement then returns every
            // row of ClientTable. For example, C01 gives ...from ClientTable  WHERE
            // ClientID='C01'.
            if (clientID != null && clientID.Length > 0)
            {
                strBuilderTemp.Append(" WHERE ClientID='" + EscapeSqlValue(clientID) + "'");
            }
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取检索根据条件的SQL字符串
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public string GetClientByCondition(string userID, string strWhere)
        {
            // The join path runs ClientTable to AccountTable by ClientID, AccountTable to
            // BAMapTable where KeyValue1 is the account code, and then to UserBAMapTable by
            // BAMapID.
            StringBuilder strBuilderTemp = new StringBuilder();
            strBuilderTemp.Append("Select distinct c.ClientID,c.Currency, c.ClientName,c.Password, c.HedgeFlag,c.DeleteFlag, c.InvestorID,c.ReserveString ,c.DefaultUserID from ClientTable c ");
            strBuilderTemp.Append("inner join AccountTable a on c.ClientID = a.ClientID ");
            strBuilderTemp.Append("inner join BAMapTable b on a.AccountCode = b.KeyValue1 ");
            strBuilderTemp.Append("inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID ");
            // UserAccessTable links the user mapped to an account (AccessUserID) with the user who
            // may view it (UserID). Rows come back only when that viewer is userID and ReadRight
            // is '1'.
            strBuilderTemp.Append("inner join UserAccessTable ua on  ub.UserID = ua.AccessUserID ");
            // The clause ends with a space, so strWhere can begin directly with a keyword, as in
            // and c.InvestorID='123'. A null userID is formatted as empty, giving ua.UserID =''.
            strBuilderTemp.AppendFormat("Where ua.ReadRight ='1' and ua.UserID ='{0}' ", EscapeSqlValue(userID));
            // strWhere is appended exactly as given, so it must be a complete continuation of the
            // WHERE clause, such as an AND term or an ORDER BY; null or empty adds nothing.
            if (strWhere != null && strWhere.Length > 0)
            {
                strBuilderTemp.Append(strWhere);
            }
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取所有客户的ID
        /// </summary>
        /// <returns></returns>
        public string GetAllClientID()
        {
            StringBuilder strBuilderTemp = new StringBuilder();
            // A row counts as live only when DeleteFlag is null, 0 or blank after trim, the same
            // test most of the query constants use. Results come back in ascending ClientID order.
            strBuilderTemp.Append("SELECT ClientID,ClientName FROM ClientTable WHERE (DeleteFlag is null or DeleteFlag=0 or trim(DeleteFlag)='') ORDER BY ClientID ASC");
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取所有投资者ID
        /// </summary>
        /// <returns></returns>
        public string GetAllInvestorID()
        {
            StringBuilder strBuilderTemp = new StringBuilder();
            // Uses the same live-row filter as GetAllClientID but returns only InvestorID, in
            // ascending order; with no distinct, repeated InvestorIDs appear once per row.
            strBuilderTemp.Append("SELECT InvestorID FROM ClientTable WHERE (DeleteFlag is null or DeleteFlag=0 or trim(DeleteFlag)='') ORDER BY InvestorID ASC");
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取插入SQL
        /// </summary>
        /// <returns></returns>
        public string GetInsetSql()
        {
            StringBuilder strBuilderTemp = new StringBuilder();
            // Template with eight placeholders filled by the caller: {0} ClientID, {1} ClientName,
            // {2} InvestorID, {3} Password, {4} HedgeFlag, {5} Currency, {6} CreateUser, {7}
            // ReserveString. CreateTime comes from getDate() at execution.
            strBuilderTemp.Append(" INSERT INTO ClientTable(ClientID,ClientName,InvestorID,Password,HedgeFlag,Currency,CreateTime,CreateUser,ReserveString) ");
            strBuilderTemp.Append(" VALUES ('{0}','{1}','{2}','{3}','{4}','{5}',getDate(),'{6}','{7}')");
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取更新SQL
        /// </summary>
        /// <returns></returns>
        public string GetUpdateSql()
        {
            StringBuilder strBuilderTemp = new StringBuilder();
            // The placeholders are out of column order: {5} is the ClientID in the WHERE clause,
            // {6} is ReserveString and {7} is DefaultUserID. Callers therefore pass eight
            // arguments with ClientID sixth, and CreateTime is reset to getDate() on every update.
            strBuilderTemp.Append("UPDATE ClientTable set ClientName='{0}',InvestorID='{1}',HedgeFlag='{2}',Currency='{3}',CreateUser='{4}',CreateTime=getDate(),ReserveString='{6}',DefaultUserID='{7}'");
            strBuilderTemp.Append(" WHERE ClientID='{5}'");
            return strBuilderTemp.ToString();
        }
        /// <summary>
        /// 获取删除SQL
        /// </summary>
        /// <returns></returns>
        public string GetDeleteSql()
        {
            StringBuilder strBuilderTemp = new StringBuilder();
            // {0} goes inside IN (...), so the caller supplies a ready-made list of quoted IDs
            // such as 'C01','C02'.
            strBuilderTemp.Append("delete from ClientTable where ClientID in ({0})");
            return strBuilderTemp.ToString();
        }

        /// <summary>
        /// 获取客户相关的资金状况信息表
        /// </summary>
        ///<param name="client">Client对应的Client</param>
        ///<param name="sqlStr">执行的查询SQL语句</param>
        public DataTable GetClientFundStateInfo(IntPtr client, string sqlStr)
        {
            // Builds a new table on every call, not shared with m_ClientTable, and tags the query
            // with the fixed event name _ClientFundStatusInfo.
            DataTable dt = GetDataTable.GetClientFundStatusInfoTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_ClientFundStatusInfo", dt);
            return dt;
        }

        /// <summary>
        /// 获取客户相关的资金状况信息表
        /// </summary>
        ///<param name="client">Client对应的Client</param>
        ///<param name="sqlStr">执行的查询SQL语句</param>
        public DataTable GetUserClientAccountInfo(IntPtr client, string sqlStr)
        {
            // Follows the same per-call pattern with the GetUserClientAccountTable schema. The
            // QUERY_USER_CLIENT_ACCOUNTINFO family and the MAXOVERNIGHTDATE constants all select
            // the same twelve columns, ClientID through OvernightDate, in one order. Variants that
            // don't fetch a column fill it with '0' or ''.
            DataTable dt = GetDataTable.GetUserClientAccountTable();
            QueryCommonTableSyncDBLib(client, sqlStr, "_UserClientAccountInfo", dt);
            return dt;
        }
        /// <summary>
        /// 获取客户相关的资金状况信息表，带信用账户金额
        /// </summary>
        ///<param name="client">Client对应的Client</param>
        ///<param name="sqlStr">执行的查询SQL语句</param>
        public DataTable GetUserClientAccountInfo_WithCreditAmount(IntPtr client, string sqlStr)
        {
            // Starts from the same schema as GetUserClientAccountInfo and appends a string
            // CreditAmount column before the query runs. This matches the _WITHCREDITAMOUNT
            // constants, which select CreditAmount as their thirteenth and last column.
            DataTable dt = GetDataTable.GetUserClientAccountTable();
            dt.Columns.Add("CreditAmount", typeof(string));
            QueryCommonTableSyncDBLib(client, sqlStr, "_UserClientAccountInfo_WithCreditAmount", dt);
            return dt;
        }
        
        /// <summary>
        /// 获取表名
        /// </summary>
        /// <returns></returns>
        public override string TableName()
        {
            return "ClientTable";
        }
        /// <summary>
        /// 表名  
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            return "_ClientTable";
        }        
    }
}
