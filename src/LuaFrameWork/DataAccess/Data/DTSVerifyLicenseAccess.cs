/*
 * Keeps SQL templates for license checks against DTSLicenseDataTable (license keys with creation
 * time and effective days) and DTSVerifyLicenseTable (one login per license key, user, CPU id and
 * session, with a heartbeat time). Most statements come in pairs: a Sybase form using getdate and
 * datediff, and an Oracle form using sysdate. Callers pick the form for their database, fill the
 * {n} placeholders, and run the text through QueryTableSyncDBData or QueryTableAsyncData. Both of
 * those methods fill the single cached m_DTSVerifyLicenseTable.
 */
using System;
using System.Data;

namespace DataAccess.Data
{
	/// <summary>
	/// DTSVerifyLicenseAccess 数据访问类
	/// </summary>
	public class DTSVerifyLicenseAccess : BaseDataAccess
    {
        #region "SQL"
        #region "DTSLicenseDataTable"
        /// <summary>
        /// 检查许可证是否存在
        /// </summary>
        public const  string CHECK_LICENCEISEXIST = "select count(*) as RecordCount from DTSLicenseDataTable where LicenseKey ='{0}'";
        /// <summary>
        /// 查询DTSLicenseDataTable表
        /// </summary>
        public const string QUERY_DTSLICENSEDATATABLE = "select LicenseKey,LoginUserID,LoginTime,LastHeartBeatTime,CPUID,SessionID from DTSVerifyLicenseTable where LicenseKey ='{0}' and LoginUserID='{1}' and CPUID ='{2}'  order by LoginTime desc";
        /// <summary>
        /// 查询DTSLicenseDataTable表
        /// </summary>
        public const string QUERY_DTSLICENSEDATATABLE_ALL = "select LicenseKey,LoginUserID,LoginTime,LastHeartBeatTime,CPUID,SessionID from DTSVerifyLicenseTable order by LoginTime desc";
        /// <summary>
        /// 检查证书时间
        /// </summary>
        private const string CHECK_LICENCEISEXIST_EFFECTIVEDAYS_SYBASE= "select count(*) as RecordCount from DTSLicenseDataTable where LicenseKey ='{0}' and datediff( day,CreateTime,getdate()) > EffectiveDays ";
        /// <summary>
        /// 检查证书时间
        /// </summary>
        public const string CHECK_LICENCEISEXIST_EFFECTIVEDAYS_ORACLE = "select count(*) as RecordCount from DTSLicenseDataTable where LicenseKey ='{0}' and ceil( sysdate,LastHeartBeatTime) > EffectiveDays ";
        /// <summary>
        /// 检查账户是否激活(获得浮动)
        /// </summary>
        public const string CHECK_LICENCEISACITVE = "select count(*) as RecordCount from DTSVerifyLicenseTable where LicenseKey='{0}' and CPUID  <>'{1}' ";
        /// <summary>
        /// 删除DTSLicenseDataTable表的数据
        /// </summary>
        public const string DELETE_DTSLICENSEDATA_ALL = "delete from DTSLicenseDataTable";
        /// <summary>
        /// 插入DTSLicenseDataTable表
        /// </summary>
        public const string INSERT_DTSLICENSEDATA_SYBASE = "insert into DTSLicenseDataTable(LicenseOrgID,LicenseKey ,CreateTime,EffectiveDays) values('{0}','{1}',getdate(),{2})";
        /// <summary>
        /// 插入DTSLicenseDataTable表
        /// </summary>
        public const string INSERT_DTSLICENSEDATA_ORACLE = "insert into DTSLicenseDataTable(LicenseOrgID,LicenseKey ,CreateTime,EffectiveDays) values('{0}','{1}',sysdate,{2})";
        #endregion
        #region "DTSVerifyLicenseTable"
        /// <summary>
        /// 插入DTSVerifyLicenseTable表
        /// </summary>
        public const string INSERT_DTSVERIFYLICENSE_SYBASE = "insert into DTSVerifyLicenseTable(LicenseKey ,LoginUserID ,LoginTime ,LastHeartBeatTime ,CPUID ,SessionID ) values('{0}','{1}',getdate(),getdate(),'{2}','{3}')";
        /// <summary>
        /// 插入DTSVerifyLicenseTable表
        /// </summary>
        public const string INSERT_DTSVERIFYLICENSE_ORACLE = "insert into DTSVerifyLicenseTable(LicenseKey ,LoginUserID ,LoginTime ,LastHeartBeatTime ,CPUID ,SessionID ) values('{0}','{1}',sysdate,sysdate,'{2}','{3}')";
        /// <summary>
        /// 删除DTSVerifyLicenseTable表的记录
        /// </summary>
        public const string DELETE_DTSVERIFYLICENSE = "delete DTSVerifyLicenseTable where LicenseKey ='{0}' and  LoginUserID ='{1}' and CPUID ='{2}' and SessionID ='{3}'";
        /// <summary>
        /// 检查在线帐户心跳检测数据是否超时
        /// </summary>
        public const string CHECK_DTSVERIFYLICENSE_CHECK_SYBASE = "select count(*) as Record from DTSVerifyLicenseTable where LicenseKey ='{0}' and CPUID  !='{1}' and datediff( minute ,getdate(),'{2}') > 10";
        /// <summary>
        /// 检查在线帐户心跳检测数据是否超时
        /// </summary>
        public const string CHECK_DTSVERIFYLICENSE_CHECK_ORACLE = "select count(*) as Record from DTSVerifyLicenseTable where LicenseKey ='{0}' and CPUID  !='{1}' and  ceil( sysdate,'{2}') * 24 * 60 > 10";
        /// <summary>
        /// 设置心跳时间
        /// </summary>
        public const string SET_DTSVERIFYLICENSE_HEARTBEATTIME_SYBASE = "update DTSVerifyLicenseTable set LastHeartBeatTime = getdate() where LicenseKey ='{0}' and  LoginUserID ='{1}' and CPUID ='{2}' and SessionID ='{3}'";
        /// <summary>
        /// 设置心跳时间
        /// </summary>
        public const string SET_DTSVERIFYLICENSE_HEARTBEATTIME_ORACLE = "update DTSVerifyLicenseTable set LastHeartBeatTime = sysdate where LicenseKey ='{0}' and  LoginUserID ='{1}' and CPUID ='{2}' and SessionID ='{3}'";
        #endregion

        #endregion
        /// <summary>
        /// Shared by the sync and async query methods. Whichever of them creates it first fixes its
        /// schema, because each one calls a different GetDataTable factory.
        /// </summary>
        private DataTable m_DTSVerifyLicenseTable;

        public string GetCurrentUserInfo(string userID)
        {
            // Returns a bare filter fragment with the value unquoted; for example, u01 gives "
            // UserID = u01", and a null userID leaves just " UserID = ".
            return " UserID = " + userID ;
        }

        public DataTable QueryTableSyncDBData(IntPtr client, string sqlStr)
        {
            // Created once from GetDTSVerifyLicenseTable; later calls reuse the same table, which
            // is also the one QueryTableAsyncData fills and returns.
            if (m_DTSVerifyLicenseTable == null)
            {
                m_DTSVerifyLicenseTable = GetDataTable.GetDTSVerifyLicenseTable();
            }
            // Results are tagged with the fixed event name _DTSVerifyLicenseTable, the same value
            // GetResultEventName returns.
            QueryCommonTableSyncDBLib(client,sqlStr ,"_DTSVerifyLicenseTable",m_DTSVerifyLicenseTable);
            return m_DTSVerifyLicenseTable;
        }
        public DataTable QueryTableAsyncData(IntPtr client, string sqlStr, string clientMessageID)
        {
            // If this method runs before QueryTableSyncDBData, the cached table gets the
            // GetUserClientTable schema and keeps it for later sync queries as well.
            if (m_DTSVerifyLicenseTable == null)
            {
                m_DTSVerifyLicenseTable = GetDataTable.GetUserClientTable();
            }
            // clientMessageID is passed along with the request. A false result from the base call
            // makes this method return null instead of the table.
            if (this.QueryTableAsyncDBLib(client,sqlStr ,clientMessageID ,m_DTSVerifyLicenseTable))
            {
                return m_DTSVerifyLicenseTable;
            }
            return null;
        }
        /// <summary>
        /// 获取表名
        /// </summary>
        /// <returns></returns>
        public override String TableName()
        {
            return "DTSVerifyLicenseTable";
        }
        /// <summary>
        /// 唯一标记  
        /// </summary>
        /// <returns></returns>
        public override string GetResultEventName()
        {
            return "_DTSVerifyLicenseTable";
        }        
    }
}
