/*
 * Builds SQL text for account data and loads query results into DataTables through the helpers
 * inherited from BaseDataAccess. Most members are format strings whose {n} placeholders the caller
 * fills with string.Format. A few methods build finished SQL, quoting their arguments with
 * EscapeSql or reading LuaFrameWork.CallBackClass.OwnerID at call time. QueryTableSyncDBData (both
 * overloads), CommonQueryTableSyncDBData and QueryTableAsyncData share one cached m_AccountTable.
 * Only the first two add a seed row, and only when they are the ones that create the table, so
 * whether that row exists depends on which method ran first. Every other query method fills a new
 * table on each call.
 */
using System;
using System.Text;
using System.Data;
using LuaFrameWork.SMGui.Common;

namespace DataAccess.Data
{
    /// <summary>
    /// 账户数据访问表
    ///AccountTable
    /// </summary>
    public class AccountTableAccess : BaseDataAccess
    {
        /// <summary>
        /// Rebuilt on every read, so the SQL carries whatever OwnerID holds at that moment.
        /// </summary>
        public string GetAllAccountSql
        {
            get
            {
                return GetAccountSql();
            }
        }

        /// <summary>
        /// A where-clause fragment that matches every row; the leading space lets it be appended
        /// directly after other text.
        /// </summary>
        public string GetAllIndexInfo()
        {
            return " 1=1";
        }

        /// <summary>
        /// Each read returns the template with {0} still open; the caller formats it with a user
        /// ID.
        /// </summary>
        public string UserInvestorInfoSql
        {
            get
            {
                return GetUserInvestorInfo();
            }
        }

        /// <summary>
        /// Placeholders: {0} account code, {1} account name, {2} client ID, {3} creating user.
        /// DeleteFlag is fixed at 0 and CreateTime comes from the database's getDate().
        /// </summary>
        public string GetInsertSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into AccountTable (AccountCode,");  //账户编码
            strSql.Append(" AccountName, ClientID, DeleteFlag, ");  //账户名称 客户编码，删除标志
            strSql.Append("CreateUser,CreateTime) values ('{0}',");   //创建用户，创建时间
            strSql.Append("'{1}','{2}',0,'{3}',getDate())");
            return strSql.ToString();
        }

        /// <summary>
        /// {0} sits inside IN (...), so the caller supplies the whole list with its own quotes,
        /// e.g. "'C1','C2'". The BailTable and Fare2Table templates below have the same shape, so
        /// one list can be formatted into all three.
        /// </summary>
        public string GetDeleteSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from AccountTable Where ClientID in ({0})");
            return strSql.ToString();
        }

        public string GetDeleteBailTableSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from BailTable Where ClientID in ({0})");
            return strSql.ToString();
        }

        public string GetDeleteFare2TableSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from Fare2Table Where ClientID in ({0})");
            return strSql.ToString();
        }

        #region 完成Sql的拼凑工作
        /// <summary>
        /// 完成获取用户账户的Sql拼
        /// </summary>
        /// <returns></returns>
        private string GetUserInvestorInfo()
        {
            // The join chain runs ClientTable → AccountTable → BAMapTable (KeyValue1 holds the
            // account code) → UserBAMapTable → UserTable. DISTINCT collapses the repeats that
            // appear when one client has several mapped accounts. Rows are limited to {0} as the
            // user and KeyID1 = '5', and sorted by InvestorID.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("SELECT DISTINCT UserTable.UserID,ClientTable.ClientID,ClientTable.InvestorID,ClientTable.Password FROM ClientTable ");
            strSql.Append("INNER JOIN AccountTable ");
            strSql.Append("ON ClientTable.ClientID = AccountTable.ClientID ");
            strSql.Append("INNER JOIN BAMapTable ");
            strSql.Append("ON BAMapTable.KeyValue1 = AccountTable.AccountCode ");
            strSql.Append("INNER JOIN UserBAMapTable ");
            strSql.Append("ON UserBAMapTable.BAMapID = BAMapTable.BAMapID ");
            strSql.Append("INNER JOIN UserTable ");
            strSql.Append("ON UserTable.UserID = UserBAMapTable.UserID ");
            strSql.Append("WHERE UserTable.UserID = '{0}' AND BAMapTable.KeyID1 = '5' ");
            strSql.Append("ORDER BY ClientTable.InvestorID ASC ");
            return strSql.ToString();
        }

        /// <summary>
        /// A static field, not const, and formatted with {0} as the user ID. Rows need read right
        /// '1' through UserAccessTable. A DeleteFlag that is null, 0 or blank counts as not
        /// deleted, and account codes ending in "-000" are left out.
        /// </summary>
        public static string VIRTUAL_ACCOUT = "Select distinct a.AccountCode, a.AccountName ,a.AccountShortName,c.ClientID from ClientTable c " +
"inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 " +
"inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID inner join UserAccessTable ua on  ub.UserID = ua.AccessUserID " +
"Where ua.ReadRight ='1' and ua.UserID ='{0}' and (a.DeleteFlag is null or a.DeleteFlag = 0 or trim(a.DeleteFlag)='') and a.AccountCode not Like '%-000' ";

        /// <summary>
        /// Has no placeholders, so it can be sent as is; the not-deleted test matches the one in
        /// VIRTUAL_ACCOUT.
        /// </summary>
        public const string GetVirturalAccountUserInfoSql = "Select distinct ClientID, ClientName from ClientTable where DeleteFlag is null or DeleteFlag = 0 or trim(DeleteFlag)='' ORDER by ClientID";

        /// <summary>
        /// Same joins and read-right test as VIRTUAL_ACCOUT, but with no delete-flag or "-000"
        /// filters, and it returns only code and name.
        /// </summary>
        public const string GetVirturalAccountInfoSql = "Select distinct a.AccountCode, a.AccountName from ClientTable c " +
  "inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 " +
  "inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID inner join UserAccessTable ua on  ub.UserID = ua.AccessUserID " +
  "Where ua.ReadRight ='1' and ua.UserID ='{0}' ";

        /// <summary>
        /// The subquery picks the greatest calendar date earlier than {0} whose DayOffFlag is '0',
        /// and the outer query returns that row. If no such date exists, max() yields NULL and
        /// nothing is returned.
        /// </summary>
        public const string QUERY_LASTOVERNIGHTDATE = "SELECT Date,DayOffFlag,Type  from CalendarTable where Date = (select max(Date) from CalendarTable where Date < '{0}' and DayOffFlag = '0')";

        /// <summary>
        /// {0} appears twice: once as the client in the subquery that copies
        /// ClientTable.ReserveString, and once in the outer filter together with account code {1}.
        /// </summary>
        public const string UPDATE_ACCOUNTTYPE = "update AccountTable set ReserveString =( select ReserveString from ClientTable where ClientID ='{0}' ) where AccountCode = '{1}' and ClientID ='{0}'";
        /// <summary>
        /// The argument order is the reverse of UPDATE_ACCOUNTTYPE: {0} is the new value and {1}
        /// the client ID.
        /// </summary>
        public const string UPDATE_ACCOUNTTYPE_BYCLIENTID = "update AccountTable set ReserveString ='{0}' where ClientID ='{1}'";

        /// <summary>
        /// {2} fills both ClientID and ExternalAccountCode. {3} is ReserveString, {4} and {5} are
        /// StockAccountSH and StockAccountSZ, and {6} is the creator. Password and ClientNo are
        /// written as empty strings.
        /// </summary>
        public const string INSERT_AccountTable_InitData = " insert into AccountTable (AccountCode,AccountName,AccountShortName,ClientID,ExternalAccountCode,OfficeCode, ReserveString," +
            "CreateTime,TimeStamp,Password,ClientNo,StockAccountSH,StockAccountSZ,DeleteFlag,  CreateUser) values ('{0}','{1}',null,'{2}','{2}',null,'{3}'," +
            "getdate(),getdate(),'','','{4}','{5}',0,'{6}') " ;


        /// <summary>
        /// INSERT … SELECT with no where clause, so each row of BailRatioModelTable becomes one
        /// BailTable row for client {0}. {1} and {2} are the start and end dates and {3} is the
        /// creator.
        /// </summary>
        public const string INSERT_BailTable = "insert into BailTable (ClientID,BailRatioModelCode,StartDate,EndDate,MarketCode,UnderlyingIssueCode,IssueCode,SpeculationBailRatio, " +
            "SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ReserveString,CreateTime,CreateUser,TimeStamp ) " +
"select '{0}' ,BailRatioModelCode,'{1}','{2}',MarketCode,UnderlyingIssueCode,IssueCode,SpeculationBailRatio,  " +
"SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ReserveString,getdate(),'{3}',getdate() from BailRatioModelTable  ";

        /// <summary>
        /// Same copy as INSERT_BailTable, but keyed by account code {0} into AccountBailTable.
        /// </summary>
        public const string INSERT_AccountBailTable = "insert into AccountBailTable (AccountCode,BailRatioModelCode,StartDate,EndDate,MarketCode,UnderlyingIssueCode,IssueCode,SpeculationBailRatio, " +
            "SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ReserveString,CreateTime,CreateUser,TimeStamp) " +
"select '{0}' ,BailRatioModelCode,'{1}','{2}',MarketCode,UnderlyingIssueCode,IssueCode,SpeculationBailRatio, " +
"SpeculationBailBalance,HedgeBailRatio,HedgeBailBalance,ReserveString,getdate(),'{3}',getdate() from BailRatioModelTable  ";

        /// <summary>
        /// Copies each FareModelTable row into Fare2Table for client {0}, with {1} as creator.
        /// </summary>
        public const string INSERT_Fare2Table = "insert into Fare2Table (ClientID,ProductCode,MarketCode,UnderlyingIssueCode,IssueCode,FareRatioModelCode,OpenDropFareRatio,OpenDropFareBalance, " +
"DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,BuyStampTax,SellStampTax,TransferExpense,LowestTransferExpense,Commission, " +
"LowestCommission,ReserveString,CreateTime,CreateUser,TimeStamp) select '{0}',ProductCode,MarketCode,UnderlyingIssueCode," +
"IssueCode,FareRatioModelCode,OpenDropFareRatio, OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,BuyStampTax,SellStampTax,TransferExpense,  " +
"LowestTransferExpense,Commission,LowestCommission,ReserveString,getdate(),'{1}',getdate() from FareModelTable  ";

        /// <summary>
        /// Same FareModelTable copy, keyed by account code {0} into AccountFareTable.
        /// </summary>
        public const string INSERT_AccountFareTable = "insert into AccountFareTable (AccountCode,ProductCode,MarketCode,UnderlyingIssueCode,IssueCode,FareRatioModelCode,OpenDropFareRatio, " +
"OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,BuyStampTax,SellStampTax,TransferExpense, " +
"LowestTransferExpense,Commission,LowestCommission,ReserveString,CreateTime,CreateUser,TimeStamp) " +
"select '{0}',ProductCode,MarketCode,UnderlyingIssueCode,IssueCode,FareRatioModelCode,OpenDropFareRatio, " +
"OpenDropFareBalance,DropCuFareRatio,DropCuFareBalance,DeliverFareRatio,DeliverFareBalance,BuyStampTax,SellStampTax,TransferExpense,  " +
"LowestTransferExpense,Commission,LowestCommission,ReserveString,getdate(),'{1}',getdate() from FareModelTable  ";

        /// <summary>
        /// {3}, {4} and {5} are not quoted, so they must be numeric literals. The remaining balance
        /// and risk columns start at 0.
        /// </summary>
        public const string INSERT_FundStatusTable_initdata = "insert into FundStatusTable (AccountCode,UserID,OvernightDate,BasePriceLastPL,BasePricePL,AvailableFund,FareTotal, " +
"BailBalance,CreditBalance,SuperadBalance,DropProfit,HoldProfit,ProfitFloat,RiskRate1,RiskRate2,CreateTime,CreateUser,TimeStamp) " +
"values ('{0}','{1}','{2}',{3},{4},{5},0,0,0,0,0,0,0,0,0,getdate(),'{6}',getdate()) ";

/// <summary>
/// Same as the previous template plus CreditAmount from {7}, also unquoted, so it must be numeric.
/// </summary>
public const string INSERT_FundStatusTable_initdata_WithCreditAmount = "insert into FundStatusTable (AccountCode,UserID,OvernightDate,BasePriceLastPL,BasePricePL,AvailableFund,FareTotal, " +
"BailBalance,CreditBalance,SuperadBalance,DropProfit,HoldProfit,ProfitFloat,RiskRate1,RiskRate2,CreateTime,CreateUser,CreditAmount,TimeStamp) " +
"values ('{0}','{1}','{2}',{3},{4},{5},0,0,0,0,0,0,0,0,0,getdate(),'{6}',{7},getdate()) ";

        /// <summary>
        /// Filters on AccountCode {0} and OvernightDate {1}; no user column appears in the where
        /// clause.
        /// </summary>
        public const string Query_FundStatusTable_ByUserID = "select AccountCode,UserID,OvernightDate,BasePriceLastPL,BasePricePL,AvailableFund,FareTotal,BailBalance,CreditBalance,SuperadBalance, " +
            "DropProfit,HoldProfit,ProfitFloat,RiskRate1,RiskRate2,CreateUser,FrozenFund,UnFrozenFund from FundStatusTable where AccountCode='{0}' and OvernightDate ='{1}'";

        /// <summary>
        /// The derived table gathers user {0}'s BAMapTable rows. These are joined to accounts on
        /// KeyValue1 = AccountCode and kept only where KeyID1 = '5'. No delete-flag filter is
        /// applied.
        /// </summary>
        public const string Query_AccountCode_byUserID = "select a.AccountCode,a.AccountName,a.AccountShortName,a.ClientID from AccountTable a inner join " +
"(Select UserID,a.BAMapID, KeyID1, KeyValue1, KeyID2, KeyValue2, KeyID3, KeyValue3, KeyID4, KeyValue4, KeyID5, KeyValue5 " +
"from BAMapTable a, UserBAMapTable b where a.BAMapID = b.BAMapID and UserID='{0}' ) b on b.KeyValue1 = a.AccountCode where b.KeyID1 ='5' ";
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '…' literal, e.g. O'Neil becomes
        /// O''Neil. Null comes back as null, which both AppendFormat and string concatenation
        /// render as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps accounts whose client's DefaultUserID has granted read right '1' to the current
        /// OwnerID, and drops deleted accounts.
        /// </summary>
        private string GetAccountSql()
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.AccountCode,a.AccountName,a.ClientID,b.ClientName, ");
            strSql.Append("a.ExternalAccountCode,a.ReserveString,b.DefaultUserID from AccountTable  a ");
            strSql.Append("inner join ClientTable b on a.ClientID = b.ClientID ");
            strSql.Append("inner join UserAccessTable ua on b.DefaultUserID = ua.AccessUserID ");
            strSql.Append("where (a.DeleteFlag is null or a.DeleteFlag= 0 or trim(a.DeleteFlag)='') and ua.ReadRight='1' ");
            strSql.AppendFormat(" and ua.UserID = '{0}'", LuaFrameWork.CallBackClass.OwnerID);
            return strSql.ToString();
        }

        /// <summary>
        /// Looks up one non-deleted account by code with no access check; the code is quoted with
        /// EscapeSql.
        /// </summary>
        public string GetAccountByID(string accountCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.AccountCode,a.AccountName,a.ClientID,b.ClientName, ");
            strSql.Append("a.ExternalAccountCode,a.ReserveString,b.DefaultUserID from AccountTable  a ");
            strSql.Append("inner join ClientTable b on a.ClientID = b.ClientID ");
            strSql.Append("where (a.DeleteFlag is null or a.DeleteFlag= 0 or trim(a.DeleteFlag)='') ");
            strSql.AppendFormat("and a.AccountCode ='{0}' ", EscapeSql(accountCode));
            return strSql.ToString();
        }

        /// <summary>
        /// Selects every column, and deleted rows also match, so the caller judges existence by the
        /// row count.
        /// </summary>
        public string checkAccountCodeExist(string accountCode)
        {
            string strSql = string.Format("select * from AccountTable where AccountCode = '{0}'", EscapeSql(accountCode));
            return strSql;
        }

        /// <summary>
        /// Filters are added only for non-blank arguments, e.g. ("C1", "", "") adds only the
        /// ClientID filter. clientID and accountCode have Trim called on them, so they must not be
        /// null. A null accountType is not equal to "", so it produces ReserveString = ''.
        /// </summary>
        public string GetAccountSqlByClientID(string clientID, string accountCode, string accountType)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.AccountCode,a.AccountName,a.ClientID,b.ClientName, ");
            strSql.Append("a.ExternalAccountCode ,a.ReserveString from AccountTable  a ");
            strSql.Append("inner join ClientTable b on a.ClientID = b.ClientID ");
            // Unlike the account test, the client side matches only DeleteFlag = 0, not null or
            // blank.
            strSql.Append("where (a.DeleteFlag is null or a.DeleteFlag= 0 or trim(a.DeleteFlag)='') and b.DeleteFlag = 0 ");
            if (accountType != "")
            {
                strSql.AppendFormat(" and a.ReserveString = '{0}' ", EscapeSql(accountType));
            }
            if (clientID.Trim() != "")
            {
                strSql.Append("and a.ClientID = '" + EscapeSql(clientID) + "' ");
            }
            if (accountCode.Trim() != "")
            {
                strSql.Append("and a.AccountCode = '" + EscapeSql(accountCode) + "' ");
            }
            return strSql.ToString();
        }


        /// <summary>
        /// Lists accounts whose codes don't end in "-000", deleted ones included, optionally
        /// narrowed by the non-blank client and account arguments.
        /// </summary>
        public string GetNewID(string clientID, string accountCode)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select a.AccountCode,a.AccountName,a.ClientID,b.ClientName, ");
            strSql.Append("a.ExternalAccountCode,a.ReserveString from AccountTable  a ");
            strSql.Append("inner join ClientTable b on a.ClientID = b.ClientID ");
            strSql.Append("where a.AccountCode not like '%-000'\t ");

            if (clientID.Trim() != "")
            {
                strSql.Append("and a.ClientID = '" + EscapeSql(clientID) + "' ");
            }
            if (accountCode.Trim() != "")
            {
                strSql.Append("and a.AccountCode = '" + EscapeSql(accountCode) + "' ");
            }
            return strSql.ToString();
        }

        /// <summary>
        /// Created on first use and then reused by the four methods below, so every caller gets the
        /// same instance back.
        /// </summary>
        private DataTable m_AccountTable;
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_AccountTable == null)
            {
                m_AccountTable = GetDataTable.GetAccountTable();
                // The seed row goes into the first two columns of the account schema, and only
                // when this path creates the table.
                m_AccountTable.Rows.Add(new object[] { "", "-1" });
            }
            this.QueryTableSyncDBLib(client, sqlStr, m_AccountTable);
            return m_AccountTable;
        }

        public DataTable CommonQueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            if (m_AccountTable == null)
            {
                m_AccountTable = GetDataTable.GetAccountTable();
                m_AccountTable.Rows.Add(new object[] { "", "-1" });
            }
            // Uses GetResultEventName(), which is "_AccountTable", the same name the next overload
            // passes as a literal.
            this.QueryCommonTableSyncDBLib(client, sqlStr, this.GetResultEventName(), m_AccountTable);
            return m_AccountTable;
        }
        /// <summary>
        /// Unlike the two-argument overload, this one adds no seed row and uses
        /// QueryCommonTableSyncDBLib with "_AccountTable".
        /// </summary>
        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr, bool isGetLocalData)
        {
            if (m_AccountTable == null)
            {
                m_AccountTable = GetDataTable.GetAccountTable();
            }
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_AccountTable", m_AccountTable);
            return m_AccountTable;
        }

        public System.Data.DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            if (m_AccountTable == null)
            {
                m_AccountTable = GetDataTable.GetAccountTable();
            }
            // Returns the cached table without checking the outcome of the async call.
            this.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, m_AccountTable);
            return m_AccountTable;
        }

        /// <summary>
        /// A separate cache, so investor-info results never mix with the account table.
        /// </summary>
        private DataTable m_UserInvestorInfoTable;
        public DataTable GetUserInvestorInfoDBData(IntPtr client, string sqlStr)
        {
            if (m_UserInvestorInfoTable == null)
            {
                m_UserInvestorInfoTable = GetDataTable.GetUserInvestorInfoTable();
            }
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_UserInvestorInfo", m_UserInvestorInfoTable);
            return m_UserInvestorInfoTable;
        }

        /// <summary>
        /// This method and the ones after it build a new table on each call, so no result is shared
        /// between callers. Each passes its own result event name.
        /// </summary>
        public DataTable GetVirturalAccountUserInfoData(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetVirturalAccountUserInfoTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_VirturalAccountUserInfo", tmpTable);
            return tmpTable;
        }

        public DataTable GetVirturalAccountInfoData(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetVirturalAccountInfoTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_VirturalAccountInfo", tmpTable);
            return tmpTable;
        }

        public DataTable GetSearchAccountData(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetSearchAccountInfoTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_SearchAccountInfo", tmpTable);
            return tmpTable;
        }
        public DataTable GetNetTransferData(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetTransferInfoTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_NetTransferTable", tmpTable);
            return tmpTable;
        }
        public DataTable GetLastOvernightDate(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetCalendarTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_CalendarTable", tmpTable);
            return tmpTable;
        }
        /// <summary>
        /// Uses a new table with the account schema rather than m_AccountTable, so the cached table
        /// is left untouched.
        /// </summary>
        public DataTable GetAccountCodeByUserID(IntPtr client, string sqlStr)
        {
            DataTable tmpTable = GetDataTable.GetAccountTable();
            this.QueryCommonTableSyncDBLib(client, sqlStr, "_AccountTable", tmpTable);
            return tmpTable;
        }
      
        /// <summary>
        /// Both overrides give the base class this table's name and its default result event name.
        /// </summary>
        public override string TableName()
        {
            return "AccountTable";
        }
        public override string GetResultEventName()
        {
            return "_AccountTable";
        }
    }
}
