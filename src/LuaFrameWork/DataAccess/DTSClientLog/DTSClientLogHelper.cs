/*
 * Records a GUI operation in two ways: the detail always goes to the log4net logger, and, unless
 * the client-recording switch reads "0", the user ID, detail and SQL text go to a thread-pool
 * worker that inserts one row into DTSClientLogTable. One helper instance, one CommonAccess and
 * the cached local IP in CallBackClass are shared by all callers.
 */
using System;
using System.Reflection;
using System.Threading;
using DataAccess.Data;
using LuaFrameWork;
using log4net;

namespace DataAccess.DTSClientLog
{
    /// <summary>
    /// 用于保存一些GUI操作的日志信息的类
    /// </summary>
    public class DTSClientLogHelper
    {
        /// <summary>
        /// 返回自己。
        /// </summary>
        /// <returns></returns>
        public static DTSClientLogHelper GetInstance()
        {
            // Created on the first call; every later call returns that same instance.
            if (m_logHelper == null)
            {
                m_logHelper = new DTSClientLogHelper();
            }
            return m_logHelper;
        }

        /// <summary>
        /// 写本地日志。
        /// </summary>
        /// <param name="userID">	用户账号</param>
        /// <param name="detail">	简易描述用户对客户端的操作行为</param>
        /// <param name="sqlStatement">	执行该操作对应的SQL语句</param>
        public void WriteDTSClientLog(String userID, String detail, String sqlStatement)
        {
            log.Info(detail);

            // Only the exact string "0" stops the database row; any other value lets the insert
            // run, and the log4net line above is written either way.
            if (CallBackClass.EnableClientRecordLog == "0")
            {
                //禁用
                return;
            }


            // The worker reads these by index, so the order user ID, detail, SQL statement must
            // match SubThreadWritelog.
            string[] dataList = new string[3];
            dataList[0] = userID;
            dataList[1] = detail;
            dataList[2] = sqlStatement;
            // The insert runs on a pool thread, so this method returns before the row is written.
            ThreadPool.QueueUserWorkItem(SubThreadWritelog, dataList);

        }

        public void SubThreadWritelog(object obj)
        {
            string[] dataList = obj as string[];
            String userID = dataList[0];
            String detail = dataList[1];
            // Quotes in the SQL text are removed rather than doubled, so where a='x' is stored as
            // where a=x.
            String sqlStatement = dataList[2].Replace("'", "");

            if (CallBackClass.LoginLocalIP == "")
                CallBackClass.LoginLocalIP = CommonClass.GetLocalIPV4IP();

            string strQuery = string.Format(
                   @"insert into DTSClientLogTable(UserID,ClientIPAddress,OperationDetail,SQLStatement,CreateTime,ReserveString) values ('{0}','{1}','{2}','{3}',getdate(),'')",
                 EscapeSqlText(userID), EscapeSqlText(CallBackClass.LoginLocalIP), EscapeSqlText(detail), sqlStatement);
            m_access.ModifyTableSyncDBLib(CallBackClass.ClientSession, strQuery, "1");

        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote, so it's becomes it''s; null stays null, and string.Format
            // writes it as an empty value.
            return value == null ? null : value.Replace("'", "''");
        }
 

        protected readonly ILog log = LogManager.GetLogger(
          MethodBase.GetCurrentMethod().DeclaringType);
        private static CommonAccess m_access = new CommonAccess();

        private static DTSClientLogHelper m_logHelper = null;
        private static string m_EnableClientRecordLog = "0";
    }
}
