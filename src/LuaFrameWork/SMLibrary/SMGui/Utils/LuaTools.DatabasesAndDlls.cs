/*
 * Gives Lua scripts access to host services through the partial LuaTools class: web-service file
 * transfers, purging one user's strategy records, calling exported functions of native DLLs, SQL
 * against the DTS database and external ODBC, Oracle or SQL Server sources, grid filtering, string
 * re-encoding, and XML workspace messages sent to another process. The DTS and ODBC read and
 * change methods lock the Lock4LuaTools object of the system data handler for this guid, so those
 * calls run one at a time. Reads start a background thread that fills an ODBCHelper row queue, and
 * the calling thread drains that queue into a named Lua callback. Connections opened by the
 * Connect* methods are cached under connect string plus SQL, and ReadData works only on a pair
 * that one of them has opened.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LuaInterface;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Utils;
using System.Data.Common;
using System.Data.Odbc;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;
using log4net;
using System.Threading;
using System.Web;
using BaseForm = LuaFrameWork.SMGui.BaseForm;
using CallBackClass = LuaFrameWork.CallBackClass;
using CommonClass = LuaFrameWork.CommonClass;
using SystemFile = LuaFrameWork.SystemFile;


namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        #region WebService相关

        #region UpLoad WS File
        /// <summary>
        /// Passes empty ip and port and a final flag of false; the public variants below pass true.
        /// The method returns nothing, so any outcome must reach the script through
        /// luaCallBackFunc.
        /// </summary>
        public void UpLoadWSFileAsync(string key,
                              string fileName,
                              string inPutFileName,
                              string luaCallBackFunc)
        {
            CUpLoadWSFileAsync upLoadWSFileAsync = new CUpLoadWSFileAsync("",
                                                                          "",
                                                                          key,
                                                                          fileName,
                                                                          inPutFileName,
                                                                          guid,
                                                                          this,
                                                                          luaCallBackFunc,
                                                                          false);
            upLoadWSFileAsync.StartProcess();
        }

        /// <summary>
        /// Same as UpLoadWSFileAsync except the final flag is true; ip and port stay empty.
        /// </summary>
        public void UpLoadPublicWSFileAsync(string key,
                              string fileName,
                              string inPutFileName,
                              string luaCallBackFunc)
        {
            CUpLoadWSFileAsync upLoadWSFileAsync = new CUpLoadWSFileAsync("",
                                                                          "",
                                                                          key,
                                                                          fileName,
                                                                          inPutFileName,
                                                                          guid,
                                                                          this,
                                                                          luaCallBackFunc,
                                                                          true);
            upLoadWSFileAsync.StartProcess();
        }



        /// <summary>
        /// Same as UpLoadPublicWSFileAsync but forwards the caller's ip and port instead of empty
        /// strings.
        /// </summary>
        public void UpLoadPublicWSFileAsyncWithIpPort(string ip,
                                                      string port,
                                                      string key,
                                                      string fileName,
                                                      string inPutFileName,
                                                      string luaCallBackFunc)
        {
            CUpLoadWSFileAsync upLoadWSFileAsync = new CUpLoadWSFileAsync(ip,
                                                                          port,
                                                                          key,
                                                                          fileName,
                                                                          inPutFileName,
                                                                          guid,
                                                                          this,
                                                                          luaCallBackFunc,
                                                                          true);
            upLoadWSFileAsync.StartProcess();
        }

        #endregion

        #region DownLoad WS File
        /// <summary>
        /// Downloads into outPutFilePName with empty ip and port and the final flag true. The local
        /// variable name says upload, but the object is a CDownLoadWSFileAsync.
        /// </summary>
        public void DownLoadPublicWSFileAsync(string key,
                              string fileName,
                              string outPutFilePName,
                              string luaCallBackFunc)
        {
            CDownLoadWSFileAsync upLoadWSFileAsync = new CDownLoadWSFileAsync("",
                                                                              "",
                                                                              key,
                                                                              fileName,
                                                                              outPutFilePName,
                                                                              guid,
                                                                              this,
                                                                              luaCallBackFunc,
                                                                              true);
            upLoadWSFileAsync.StartProcess();
        }

        /// <summary>
        /// Same as DownLoadPublicWSFileAsync but with an explicit ip and port.
        /// </summary>
        public void DownLoadPublicWSFileAsyncWithIpPort(string ip,
                                                        string port,
                                                        string key,
                                                        string fileName,
                                                        string outPutFilePName,
                                                        string luaCallBackFunc)
        {
            CDownLoadWSFileAsync upLoadWSFileAsync = new CDownLoadWSFileAsync(ip,
                                                                              port,
                                                                              key,
                                                                              fileName,
                                                                              outPutFilePName,
                                                                              guid,
                                                                              this,
                                                                              luaCallBackFunc,
                                                                              true);
            upLoadWSFileAsync.StartProcess();
        }
        #endregion

        #endregion

        #region 删除虚拟机策略
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example,
        /// O'Neil becomes O''Neil. Null stays null, and string.Format then renders it as an empty
        /// string.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Calls the web service to delete the user's VM Lua strategies, then removes or detaches
        /// that user's rows in several tables. If the web call throws, result stays 0 and a
        /// disconnect message is shown, but the table cleanup still runs. Cleanup exceptions are
        /// caught and only logged at debug level. Only the web call's return value is returned;
        /// none of the cleanup counts affect it. The web-service timeout is raised for the whole
        /// method and restored just before returning.
        /// </summary>
        public int DeleteUserVMLuaStrategy(string dtsUserID)
        {
            log.InfoFormat("DeleteUserVMLuaStrategy Start. DTSUserID : {0}", dtsUserID);
            WebServices4SM wsp = WebServices4SM.Instance;
            // Saves the shared interface's timeout so it can be restored before returning; the
            // change affects every user of MainInterface until then.
            int webtimeout = WebServices4SM.MainInterface.Timeout;
            // 300000 ms is five minutes.
            WebServices4SM.MainInterface.Timeout = 300000;
            int result = 0;
            try
            {
                result = WebServices4SM.MainInterface.DeleteUserVMLuaStrategy(dtsUserID);
            }

            catch (Exception ex)
            {
                log.Info(ex);
                DTSTools.ShowWebDisconMessage();
            }
            #region 删除DTSUserPortfolioStrategyTable DTSUser表
            try
            {
                string safeUserID = EscapeSqlValue(dtsUserID);
                // The module-item rows must be read before they are deleted further down, because
                // their portfolio, strategy and version values decide which strategy-table rows to
                // remove.
                string sqlStr = string.Format("select * from gdts_module_item_dtsuser where DTSUserID='{0}' and IsVMLuaSS=0", safeUserID);
                DataSet ds = WebServices4SM.MainInterface.Query(sqlStr);
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Builds a single DELETE that ORs one group per row. Two rows give "... and
                    // ((PortfolioID='a' and ...) or (PortfolioID='b' and ...))" once the trailing
                    // "or " is trimmed.
                    string whereString = string.Format("delete from DTSUserPortfolioStrategyTable where UserID ='{0}' and (", safeUserID);
                    bool hasrow = false;
                    foreach (DataRow drSub in ds.Tables[0].Rows)
                    {
                        // A null check alone; a DBNull cell converts to "" through ToString.
                        string portfolioID = drSub["PortfolioID_L2C"] == null ? "" : drSub["PortfolioID_L2C"].ToString();
                        string templateStrategyId = drSub["TemplateStrategyID"] == null ? "" : drSub["TemplateStrategyID"].ToString();
                        string templateVersionID = drSub["TemplateVersionID"] == null ? "" : drSub["TemplateVersionID"].ToString();
                        whereString += string.Format("(PortfolioID='{0}' and StrategyID='{1}' and SVNVersion='{2}') or ",
                            EscapeSqlValue(portfolioID), EscapeSqlValue(templateStrategyId), EscapeSqlValue(templateVersionID));

                        // Set only once at least one row has been appended, so the trim below runs
                        // only when the string ends in "or ".
                        hasrow = true;
                    }
                    if (hasrow)
                    {
                        // Removes the last three characters, "or ", which leaves ") " before the
                        // closing parenthesis is added.
                        whereString = whereString.Remove(whereString.Length - 3);
                        whereString += ")";
                        // Operation type "3" is the delete code, the same one ChangeData4DTSDB
                        // checks against the DELETE keyword.
                        bool re = dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, whereString, "3");
                        log.DebugFormat("delete DTSUserPortfolioStrategyTable {0}", re);
                    }
                }
                else
                    log.InfoFormat("gdts_module_item_dtsuser Table Count : {0}, Row Count:{1}", ds.Tables.Count, ds.Tables[0].Rows.Count);
                #region gdts_module_item_dtsuser表 和 gdts_role_map_dtsuser表
                // Runs whether or not any strategy rows were found, because it sits outside the
                // if/else above.
                string gdts_module_item_dtsuser_DeleteString = string.Format("delete from  gdts_module_item_dtsuser where DTSUserID='{0}'", safeUserID);
                int count = WebServices4SM.MainInterface.Execute(gdts_module_item_dtsuser_DeleteString);
                log.DebugFormat("delete gdts_module_item_dtsuser count:{0}", count);

                gdts_module_item_dtsuser_DeleteString = string.Format("delete from gdts_role_map_dtsuser where DTSUserID='{0}'", safeUserID);
                count = WebServices4SM.MainInterface.Execute(gdts_module_item_dtsuser_DeleteString);
                log.DebugFormat("delete gdts_role_map_dtsuser count:{0}", count);

                #endregion

                #region 更新 gdts_solution表的ManagerID和 gdts_module表的CreateUserID
                // Ownership columns are cleared to an empty string rather than deleting the
                // modules or solutions the user owned.
                string gdts_module_UpdateString = string.Format("update gdts_module set CreateUserID ='' where CreateUserID='{0}'", safeUserID);
                count = WebServices4SM.MainInterface.Execute(gdts_module_UpdateString);
                log.DebugFormat("update gdts_module count:{0}", count);
                gdts_module_UpdateString = string.Format("update gdts_solution set ManagerID ='' where ManagerID='{0}'", safeUserID);
                count = WebServices4SM.MainInterface.Execute(gdts_module_UpdateString);
                log.DebugFormat("update gdts_solution count:{0}", count);
                {
                    // Writes an empty layout for this user under the configured directory key,
                    // replacing any saved layout.
                    bool ret = WebServices4SM.MainInterface.SaveFormLayout(CallBackClass.VELRITORConfigDirectory, dtsUserID, string.Empty);
                    log.InfoFormat("save layout ipport:{0} userid:{1} layout:{2} result :{3}",
                                   CallBackClass.VELRITORConfigDirectory, dtsUserID, "", ret);
                }

                #endregion
            }
            catch (Exception er)
            {
                log.Debug(er);
            }


            #endregion
            log.InfoFormat("DeleteUserVMLuaStrategy DTSUserID : {0}, Result: {1}", dtsUserID, result);
            // Restores the timeout saved at entry; every exception is caught above, so this line
            // is reached on all paths.
            WebServices4SM.MainInterface.Timeout = webtimeout;
            return result;
        }
        #endregion

        #region 调用C#中的Dll

        /// <summary>
        /// Returns the module handle as an int, or -1 when LoadLibrary yields zero (failure). Pass
        /// the returned value to CallNativeDllFunc and FreeDll.
        /// </summary>
        public int LoadDll(String dllFileName)
        {
            IntPtr result = LoadLibrary(dllFileName);
            if ((int)result <= 0)
                return -1;
            else
                return (int)result;  //返回句柄
        }

        /// <summary>
        /// Expects a handle returned by LoadDll; it is cast back to IntPtr for FreeLibrary.
        /// </summary>
        public void FreeDll(int dllHandle)
        {
            FreeLibrary((IntPtr)dllHandle);
        }

        /// <summary>
        /// Looks up funcName in the loaded module, and returns "-1" when the export is missing. It
        /// then converts each value of the Lua table to a string in key enumeration order and picks
        /// the TestN delegate whose parameter count equals the table's size, from 0 to 10. For
        /// example, {"a","b"} calls the export through Test2("a","b"). A table with more than 10
        /// entries matches no case, so r stays "-1".
        /// </summary>
        public string CallNativeDllFunc(int dllHandle, string funcName, object lt)
        {
            IntPtr result = GetProcAddress((IntPtr)dllHandle, funcName);
            if ((int)result <= 0)
                return "-1";
            LuaTable tempLt = lt as LuaTable;
            // Only a placeholder; each switch case assigns the delegate type that matches the
            // argument count.
            Type funcDelegateType = typeof(Test1);//我只关心本地方法的参数，而不关系他的返回值类型
            string r = "-1";
            List<string> paraList = new List<string>();
            foreach (object str in tempLt.Keys)   //LuaTable的key值也是按数值从小到大排列的，当然前提是初始化该table时是从1开始的
            {
                // Non-string Lua values, such as numbers, reach the native function as their
                // ToString text.
                paraList.Add(tempLt[str].ToString());
            }

            // Uses the key count rather than paraList.Count; both come from the same Keys
            // collection, so they agree.
            switch (tempLt.Keys.Count)
            {
                case 0:
                    funcDelegateType = typeof(Test0);  //参数是0个的
                    Test0 t0 = (Test0)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t0();
                    break;
                case 1:
                    funcDelegateType = typeof(Test1);  //参数是1个的
                    Test1 t1 = (Test1)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t1(paraList[0]);
                    break;
                case 2:
                    funcDelegateType = typeof(Test2);  //参数是2个的
                    Test2 t2 = (Test2)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t2(paraList[0], paraList[1]);
                    break;
                case 3:
                    funcDelegateType = typeof(Test3);  //参数是3个的
                    Test3 t3 = (Test3)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t3(paraList[0], paraList[1], paraList[2]);
                    break;
                case 4:
                    funcDelegateType = typeof(Test4);  //参数是4个的
                    Test4 t4 = (Test4)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t4(paraList[0], paraList[1], paraList[2], paraList[3]);
                    break;
                case 5:
                    funcDelegateType = typeof(Test5);  //参数是5个的
                    Test5 t5 = (Test5)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t5(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4]);
                    break;
                case 6:
                    funcDelegateType = typeof(Test6);  //参数是6个的
                    Test6 t6 = (Test6)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t6(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4], paraList[5]);
                    break;
                case 7:
                    funcDelegateType = typeof(Test7);  //参数是7个的
                    Test7 t7 = (Test7)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t7(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4], paraList[5], paraList[6]);
                    break;
                case 8:
                    funcDelegateType = typeof(Test8);  //参数是8个的
                    Test8 t8 = (Test8)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t8(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4], paraList[5], paraList[6], paraList[7]);
                    break;
                case 9:
                    funcDelegateType = typeof(Test9);  //参数是9个的
                    Test9 t9 = (Test9)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t9(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4], paraList[5], paraList[6], paraList[7], paraList[8]);
                    break;
                case 10:
                    funcDelegateType = typeof(Test10);  //参数是10个的
                    Test10 t10 = (Test10)Marshal.GetDelegateForFunctionPointer((IntPtr)result, funcDelegateType);
                    r = t10(paraList[0], paraList[1], paraList[2], paraList[3], paraList[4], paraList[5], paraList[6], paraList[7], paraList[8], paraList[9]);
                    break;
            }
            // Returns the string marshalled back from the native call, or "-1" when no case ran.
            return r;
        }
        #endregion
        #region 外联数据库操作
        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE through the sync database and returns a Lua table with
        /// Result "1" or "0" and a Message. operationType "1", "2" and "3" require the upper-cased
        /// SQL to contain INSERT, UPDATE and DELETE respectively. This is a substring test, so
        /// "update t set n='insert'" passes with type "1". Any other type returns at once with
        /// "operationtype error".
        /// </summary>
        public LuaTable ChangeData4DTSDB(string sql, string operationType)
        {
            lock ( 
                BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                LuaTable returnLt;
                // Creates a global Lua table named returnLt and reads it back. Each call replaces
                // that global, which is why the work happens under the per-guid lock.
                lua.NewTable("returnLt");
                returnLt = lua.GetTable("returnLt");

                // Upper-cased only for the keyword check; the original sql string is what gets
                // executed.
                string sqlUpper = sql.ToUpper();
                switch (operationType)
                {
                    case "1":
                        if (sqlUpper.Contains("INSERT") == false)
                        {
                            returnLt["Result"] = "0";
                            returnLt["Message"] = "sql does not match with the operationtype ";
                            return returnLt;
                        }
                        break;
                    case "2":
                        if (sqlUpper.Contains("UPDATE") == false)
                        {
                            returnLt["Result"] = "0";
                            returnLt["Message"] = "sql does not match with the operationtype ";
                            return returnLt;
                        }
                        break;
                    case "3":
                        if (sqlUpper.Contains("DELETE") == false)
                        {
                            returnLt["Result"] = "0";
                            returnLt["Message"] = "sql does not match with the operationtype ";
                            return returnLt;
                        }
                        break;
                    default:
                        returnLt["Result"] = "0";
                        returnLt["Message"] = "operationtype error";
                        return returnLt;
                }
                StrategyMonitor.SMGui.CustomerControls.BaseDataAccess dbAccess = new StrategyMonitor.SMGui.CustomerControls.BaseDataAccess();
                // The same operationType string is forwarded, so the keyword check and the
                // database operation use one code.
                bool result = dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, operationType);
                log.InfoFormat("ExecuteNonQuery sql :{0},operationType :{1},result :{2}", sql,
                               operationType, result);
                // Maps the boolean to the string codes Lua callers test: "1" for success, "0"
                // otherwise.
                returnLt["Result"] = result == true ? "1" : "0";
                returnLt["Message"] = "";
                return returnLt;
            }
        }

        /// <summary>
        /// Checks first that the Lua callback exists, then fills an ODBCHelper and starts
        /// ExecuteDataSet on a background thread. The calling thread blocks in Dequeue, feeding
        /// rows to the callback, until the end marker arrives or the read is flagged complete. The
        /// returned Result is always "1" with the helper's Message; the error text from Dequeue is
        /// not included.
        /// </summary>
        public LuaTable ReadDataFromDTSDB(string sql, string eventName, string functionName)
        {
            lock (
                BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                if (lua.GetFunction(functionName) == null)
                {
                    // Returns Result "0" naming the missing function, before any thread is
                    // started.
                    return this.ResultNotFoundFn(functionName);
                }
                ODBCHelper helper = new ODBCHelper();
                helper.Lua = lua;
                helper.Guid = guid;
                helper.CallBackFunctionName = functionName;
                helper.Sql = sql;
                helper.EventName = eventName;

                // A background thread, so an unfinished read does not keep the process alive at
                // exit.
                Thread objThread = new Thread(new ParameterizedThreadStart(this.DoReadDataFromDTSDBThread));
                objThread.IsBackground = true;
                objThread.Start(helper);

                // Runs on the calling thread while the lock is held, so every row callback
                // executes inside this method call.
                string error = Dequeue(helper);
                return NewResultLuaTable("1", helper.Message);
            }
        }

        /// <summary>
        /// Thread entry point; obj is the ODBCHelper passed to Thread.Start.
        /// </summary>
        private void DoReadDataFromDTSDBThread(object obj)
        {
            ODBCHelper helper = obj as ODBCHelper;
            helper.ExecuteDataSet();

        }

        /// <summary>
        /// Polls the helper's queue until ReadDataIsComplete is true or a row with Index -1 has
        /// been delivered. Each row goes to OnExecuteDataSetReceived, so delivery order equals
        /// queue order. If the read is marked complete, for example by AbortAllReadDataThreads,
        /// draining stops even with rows still queued. Exceptions end the loop, and their message
        /// is returned; an empty string means none was thrown.
        /// </summary>
        private string Dequeue(ODBCHelper helper)
        {
            string error = string.Empty;
            try
            {
                bool goon = true;
                while (goon && !helper.ReadDataIsComplete)
                {
                    // The unlocked count check avoids taking the lock when nothing is queued; the
                    // inner loop re-checks the count while holding the lock.
                    if (helper.QueueReaderRow.Count > 0)
                    {
                        // Holding the queue's own lock while dequeuing excludes only other code
                        // that locks the same queue object.
                        lock (helper.QueueReaderRow)
                        {
                            while (helper.QueueReaderRow.Count > 0)
                            {
                                if (helper.ReadDataIsComplete)
                                {
                                    break;
                                }
                                ReaderRow readerRow = helper.QueueReaderRow.Dequeue();
                                // Index -1 marks the final row; it is still handed to the callback
                                // before the loops stop.
                                if (readerRow.Index == -1)
                                {

                                    helper.OnExecuteDataSetReceived(readerRow);
                                    goon = false;
                                    break;
                                }
                                else
                                {
                                    helper.OnExecuteDataSetReceived(readerRow);
                                }

                            }
                            //继续等待数据
                        }
                    }

                }
            }
            catch (System.Exception ex)
            {
                error = ex.Message;
            }
            return error;
        }
        #endregion

        #region ODBC数据库操作
        /// <summary>
        /// Returns the affected row count as a string, or "0" when opening or executing throws. A
        /// failure therefore looks the same as a statement that changed no rows. The finally block
        /// closes the connection on both paths.
        /// </summary>
        public string ChangeData4ODBCDB(string connectString, string sql)
        {
            OdbcConnection connection = new OdbcConnection(connectString);
            try
            {
                connection.Open();
                OdbcCommand cmd = new OdbcCommand(sql, connection);
                return cmd.ExecuteNonQuery().ToString();
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                return "0";
            }
            finally
            {

                connection.Close();

            }
        }


        /// <summary>
        /// Creates or replaces the global Lua table returnLt with Result and Message fields. The
        /// lock is re-entrant, so calls from methods that already hold it do not block.
        /// </summary>
        private LuaTable NewResultLuaTable(string result, string message)
        {
            lock (
                BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                LuaTable returnLt;
                lua.NewTable("returnLt");
                returnLt = lua.GetTable("returnLt");

                returnLt["Result"] = result;
                returnLt["Message"] = message;
                return returnLt;
            }
        }

        /// <summary>
        /// Result "0" with a message naming the missing Lua function.
        /// </summary>
        private LuaTable ResultNotFoundFn(string functionName)
        {
            return NewResultLuaTable("0", string.Format("not found function '{0}'", functionName));
        }

        /// <summary>
        /// DBType 0 selects the generic external-database reader.
        /// </summary>
        public LuaTable ReadDataFromODBCDB(string connectString, string sql, string functionName)
        {
            return SubReadDataFromODBCDB_ByDBType(connectString, sql, functionName, 0);
        }

        /// <summary>
        /// Thread entry for DBType 0; runs the generic external read on the ODBCHelper passed as
        /// obj.
        /// </summary>
        private void DoReadDataFromODBCDBThread(object obj)
        {
            ODBCHelper helper = obj as ODBCHelper;
            helper.ExecuteDataSet_ExternalDataBase();
        }

        /// <summary>
        /// DBType 1 selects the Oracle reader.
        /// </summary>
        public LuaTable ReadDataFromODBCDB_ByOracle(string connectString, string sql, string functionName)
        {
            return SubReadDataFromODBCDB_ByDBType(connectString, sql, functionName, 1);
        }

        /// <summary>
        /// DBType 2 selects the SQL Server reader.
        /// </summary>
        public LuaTable ReadDataFromODBCDB_BySqlServer(string connectString, string sql, string functionName)
        {
            return SubReadDataFromODBCDB_ByDBType(connectString, sql, functionName, 2);
        }

        /// <summary>
        /// Shared path for the three external readers; callers here pass only 0, 1 or 2. After
        /// checking the callback and the SQL, it registers the helper and starts the reader thread
        /// for that type. It then drains rows into Lua on the calling thread and returns the
        /// helper's ErrorCode and Message.
        /// </summary>
        private LuaTable SubReadDataFromODBCDB_ByDBType(string connectString, string sql, string functionName, int DBType)
        {

            lock (
                BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                if (lua.GetFunction(functionName) == null)
                {
                    return this.ResultNotFoundFn(functionName);
                }
                if (string.IsNullOrEmpty(sql))
                {
                    return this.NewResultLuaTable("0", "sql is nothing");
                }

                ODBCHelper helper = new ODBCHelper(connectString, sql, functionName, lua, guid);
                // Registering the helper lets AbortAllReadDataThreads flag this read as complete
                // later.
                this.m_DBHelperList.Add(helper);

                Thread objThread = null;
                if (DBType == 0)
                {
                    objThread = new Thread(new ParameterizedThreadStart(this.DoReadDataFromODBCDBThread));
                }
                else if (DBType == 1)
                {
                    objThread = new Thread(new ParameterizedThreadStart(this.DoReadDataFromODBCDB_ByOracleThread));
                }
                else if (DBType == 2)
                {
                    objThread = new Thread(new ParameterizedThreadStart(this.DoReadDataFromODBCDB_BySqlServerThread));
                }
                objThread.IsBackground = true;
                objThread.Start(helper);

                string error = Dequeue(helper);
                // Runs after draining, so it can see whether the reader thread is still alive.
                SetDBHelperErrorCode(objThread, helper);
                return NewResultLuaTable(helper.ErrorCode, helper.Message);
            }
        }

        /// <summary>
        /// If the reader thread is still alive while ReadDataIsComplete is already true, the read
        /// was stopped early. The helper is then marked with ErrorCode "2" and a message saying the
        /// data was not fully read before being forcibly closed.
        /// </summary>
        private void SetDBHelperErrorCode(Thread thread, ODBCHelper helper)
        {
            if (thread != null && thread.IsAlive && helper.ReadDataIsComplete)
            {
                helper.ErrorCode = "2";
                helper.Message = "数据还没有读完，被强制关闭";
            }
        }

        /// <summary>
        /// Thread entry for DBType 1; runs the Oracle read on the ODBCHelper passed as obj.
        /// </summary>
        private void DoReadDataFromODBCDB_ByOracleThread(object obj)
        {
            ODBCHelper helper = obj as ODBCHelper;
            helper.ExecuteDataSet_ExternalDataBase_ByOracle();
        }

        /// <summary>
        /// Thread entry for DBType 2; runs the SQL Server read on the ODBCHelper passed as obj.
        /// </summary>
        private void DoReadDataFromODBCDB_BySqlServerThread(object obj)
        {
            ODBCHelper helper = obj as ODBCHelper;
            helper.ExecuteDataSet_ExternalDataBase_BySqlServer();
        }

        /// <summary>
        /// 停止所有取数线程,但定时取数会不断开
        /// </summary>
        private void AbortAllReadDataThreads()
        {
            // Only sets the completion flag, which makes any Dequeue loop stop; it does not abort
            // the threads themselves.
            foreach (ODBCHelper sph in m_DBHelperList)
            {
                if (sph != null)
                {
                    try
                    {
                        sph.ReadDataIsComplete = true;
                    }
                    catch (System.Exception e)
                    {
                        log.Error(e);

                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 取得应用程序目录
        /// </summary>
        /// <returns></returns>
        public string GetAppPath()
        {
            // Keeps everything up to and including the last backslash, so C:\App\x.exe gives
            // C:\App\.
            string appPath = Application.ExecutablePath;
            appPath = appPath.Substring(0, appPath.LastIndexOf("\\") + 1);
            return appPath;
        }


        /// <summary>
        /// 连接Open ODBC 数据库
        /// </summary>
        /// <param name="connectString"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public LuaTable ConnectODBCDB(string connectString, string sql)
        {
            // DBType 0, the generic ODBC connection.
            return SubConnectDB_ByDBType(connectString, sql, 0);
        }

        /// <summary>
        /// DBType 1, an Oracle connection.
        /// </summary>
        public LuaTable ConnectOracleDB(string connectString, string sql)
        {
            return SubConnectDB_ByDBType(connectString, sql, 1);
        }

        public LuaTable ConnectSqlServerDB(string connectString, string sql)
        {
            // DBType 2, a SQL Server connection.
            return SubConnectDB_ByDBType(connectString, sql, 2);
        }

        /// <summary>
        /// Caches one ConnectDBHelper per key made from connectString + "_" + sql. Opening the same
        /// pair again first closes the existing helper's connection, then replaces it. Every helper
        /// gets the shared m_dbCon and the Lua state. Empty input returns Result "0" before
        /// anything is opened. Otherwise the result table carries the helper's ErrorCode and
        /// ErrorMessage.
        /// </summary>
        private LuaTable SubConnectDB_ByDBType(string connectString, string sql, int DBType)
        {
            if (string.IsNullOrEmpty(connectString))
            {
                return this.NewResultLuaTable("0", "connectString is nothing");
            }
            if (string.IsNullOrEmpty(sql))
            {
                return this.NewResultLuaTable("0", "sql is nothing");
            }
            // The key must be built exactly as here for ReadData to find the connection later.
            if (this.m_connectDBList.ContainsKey(connectString + "_" + sql))
            {
                this.m_connectDBList[connectString + "_" + sql].CloseConnect();
            }
            ConnectDBHelper helper = new ConnectDBHelper(connectString, sql, DBType);
            helper.Lua = lua;
            helper.DbCon = m_dbCon;
            this.m_connectDBList[connectString + "_" + sql] = helper;
            helper.OpenConnect();
            return this.NewResultLuaTable(helper.ErrorCode, helper.ErrorMessage);
        }


        /// <summary>
        /// 读取ODBC数据
        /// </summary>
        /// <param name="connectString"></param>
        /// <param name="sql"></param>
        /// <param name="luatable"></param>
        /// <param name="isDoEvents"></param>
        public void ReadData(string connectString, string sql, int readRowCount, LuaTable luatable, int isDoEvents)
        {
            // Writes Result and Message into the caller's own luatable rather than creating a new
            // table. On success, the cached helper fills that table with up to readRowCount rows.
            if (string.IsNullOrEmpty(connectString))
            {
                luatable["Result"] = "0";
                luatable["Message"] = "connectString is nothing";
                return;
            }
            if (string.IsNullOrEmpty(sql))
            {
                luatable["Result"] = "0";
                luatable["Message"] = "sql is nothing";
                return;
            }

            // Requires a prior ConnectODBCDB, ConnectOracleDB or ConnectSqlServerDB call with the
            // same connectString and sql.
            if (m_connectDBList.ContainsKey(connectString + "_" + sql) == false)
            {
                luatable["Result"] = "0";
                luatable["Message"] = "this connectString and sql is not open";
                return;
            }
            m_connectDBList[connectString + "_" + sql].ReadData(readRowCount, luatable, isDoEvents);

        }

        /// <summary>
        /// Loads the issue-market table on first use, then returns the trimmed MarketCode of the
        /// first row whose IssueCode matches, or "" when none does.
        /// </summary>
        public string GetIssueMarketCode(string issueCode)
        {
            if (GetDataTable.DtIssueMarket == null)
                GetDataTable.GetIssueMarketTableData(false);
            string marketCode = "";
            // DataTable.Select expressions also escape a quote by doubling it, so EscapeSqlValue
            // serves here too.
            DataRow[] drList = GetDataTable.DtIssueMarket.Select(string.Format("IssueCode='{0}'", EscapeSqlValue(issueCode)));
            if (drList.Length > 0)
                marketCode = drList[0]["MarketCode"].ToString().Trim();
            else
                marketCode = "";
            return marketCode;
        }

        public LuaTable ReadData2File_ByOracle(string connectString, string sql, string localFilePath, LuaTable fieldTypeList, String functionName)
        {
            return null;
        }

        #region 对表格控件进行过滤排序

        /// <summary>
        /// 对表格控件进行过滤
        /// </summary>
        /// <param name="tableScope">表格控件scope</param>
        /// <param name="filterStr">过滤条件字符串</param>
        /// <returns>成功（True）失败（False）</returns>
        public bool AddTableFilter(string tableScope, string filterStr)
        {
            // Flag 1 is passed to setTargetControls when looking up the scope.
            return AddTableFilterByFlag(tableScope, filterStr, 1);
        }

        /// <summary>
        /// Fails when the scope can't be resolved or its first control isn't a
        /// CustomerDataGridView. A filter that already exists, compared case-insensitively, returns
        /// true without being re-applied. Otherwise it is added with LogicOperator.AND and the grid
        /// data is filtered again.
        /// </summary>
        public bool AddTableFilterByFlag(string tableScope, string filterStr, int flag)
        {
            if (!this.setTargetControls(tableScope, flag))
                return false;
            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
                return false;
            CustomerDataGridView cdgv = (CustomerDataGridView)targetControlsDic[tableScope][0];
            FilterInfo fi = new FilterInfo(filterStr, LogicOperator.AND);
            foreach (FilterInfo tmpObj in cdgv.FilterList)
            {
                if (tmpObj.RowFilter.ToLower() == filterStr.ToLower())
                {
                    log.InfoFormat("cdgv.FilterList has included this filter string:{0}", filterStr);
                    return true;
                }
            }
            cdgv.FilterList.Add(fi);
            cdgv.SetTableDataByFilter();
            return true;
        }

        public bool DeleteTableFilter(string tableScope, string filterStr)
        {
            return DeleteTableFilterByFlag(tableScope, filterStr, 1);
        }

        /// <summary>
        /// Scans from the end and removes only the last case-insensitive match. It returns true
        /// whether or not anything was removed, and refreshes the grid only after a removal.
        /// </summary>
        public bool DeleteTableFilterByFlag(string tableScope, string filterStr, int flag)
        {
            if (!this.setTargetControls(tableScope, flag))
                return false;
            if (!(targetControlsDic[tableScope][0] is CustomerDataGridView))
                return false;
            bool isRemove = false;
            CustomerDataGridView cdgv = (CustomerDataGridView)targetControlsDic[tableScope][0];
            for (int i = cdgv.FilterList.Count - 1; i >= 0; i--)
            {
                if (cdgv.FilterList[i].RowFilter.ToLower() == filterStr.ToLower())
                {
                    cdgv.FilterList.RemoveAt(i);
                    isRemove = true;
                    break;
                }
            }
            if (isRemove)
                cdgv.SetTableDataByFilter();
            return true;
        }
        #endregion
        #region 转换字符串编码
        /// <summary>
        /// 编码转换
        /// </summary>
        /// <param name="sourceEncoder">待转换的编码-相应语言的编码格式，如中文输入“gb2312”</param>
        /// <param name="destEncoder">目标编码-相应语言的编码格式，如中文输入“gb2312”</param>
        /// <param name="str">需转换的字符串</param>
        /// <returns></returns>
        public string ConvertStringEncoder(string sourceEncoder, string destEncoder, string str)
        {
            // An unknown encoding name throws here, before the try, so it reaches the caller
            // instead of returning an empty string.
            Encoding EncSource = Encoding.GetEncoding(sourceEncoder);
            Encoding EncDest = Encoding.GetEncoding(destEncoder);
            try
            {
                // Encodes the string to bytes with the system default code page and decodes them
                // as the source encoding. That text is encoded with the destination encoding, and
                // the resulting bytes are read back with the default code page. Any exception
                // gives an empty string.
                byte[] bytes = Encoding.Default.GetBytes(str);
                string msgMid = EncSource.GetString(bytes);
                byte[] UTFBytes = EncDest.GetBytes(msgMid);
                String retStr = Encoding.Default.GetString(UTFBytes);
                return retStr;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
            return string.Empty;
        }
        #endregion
        #region 获取SM的元素
        public object GetSMObjectByScope(string targetScope)
        {
            // Flag 0 is used for the scope lookup. The found control is also stored in
            // targetControl, so later calls on this object that use targetControl act on it.
            if (!this.setTargetControls(targetScope, 0))
                return null;
            if (this.targetControlsDic[targetScope].Count <= 0)
                return null;
            this.targetControl = this.targetControlsDic[targetScope][0];
            return targetControl;
        }

        public object GetSMObjectByScopeByWSID(string targetScope, string uniqueKeyCode)
        {
            // Looks the scope up inside the control set for uniqueKeyCode instead of the current
            // one; the match is also stored in targetControl.
            if (!this.setTargetControls(targetScope, uniqueKeyCode))
                return null;
            if (this.allTargetControlsDic[uniqueKeyCode][targetScope].Count <= 0)
                return null;
            this.targetControl = this.allTargetControlsDic[uniqueKeyCode][targetScope][0];
            return targetControl;
        }
        #endregion

        #region 判断大富翁是否开启
        /// <summary>
        /// 判断大富翁是否开启
        /// </summary>
        /// <returns></returns>
        public LuaTable IsDZHRunning()
        {
            // Uses a new GUID as the table name, so each call makes a separate global Lua table.
            // The table is an array: [1] is "1" when a main-form handle is known and "0"
            // otherwise, and [2] holds the configured prompt in the "0" case.
            LuaTable returnLt;
            string tableName = System.Guid.NewGuid().ToString();
            lua.NewTable(tableName);
            returnLt = lua.GetTable(tableName);
            if (CallBackClass.DZHMainFormHandle == IntPtr.Zero)
            {
                returnLt[1] = "0";
                returnLt[2] = CommonClass.GetCommonConfigMsg("NoDZHTerminalPrompt");
            }
            else
            {
                returnLt[1] = "1";
                returnLt[2] = "";
            }
            return returnLt;
        }
        #endregion

        #region 显示大富翁界面
        /// <summary>
        /// 显示大富翁界面
        /// </summary>
        /// <param name="obj"></param>
        public void ShowDZHPriceWorkSpace(object obj)
        {
            // Casts obj to LuaTable, which throws InvalidCastException for anything else. It
            // builds a DTSMessageData root with DataType "DZHWorkSpace" and a WorkSpaceName child,
            // adds content from the table through SubCreateXML4DZH, and sends the XML to the other
            // process.
            LuaTable lt = (LuaTable)obj;
            XmlDocument XD = new XmlDocument();
            XmlElement xe = XD.CreateElement("DTSMessageData");
            XmlNode xn = XD.AppendChild(xe);

            XmlAttribute xa = XD.CreateAttribute("DataType");
            xa.Value = "DZHWorkSpace";
            xn.Attributes.Append(xa);

            XmlElement xeChild1 = XD.CreateElement("WorkSpaceName");
            xeChild1.InnerText = "DragonView";
            xn.AppendChild(xeChild1);
            SubCreateXML4DZH(XD, xn, lt);
            string strSend = XD.OuterXml;
            CallSendMessageAPI(strSend);
        }
        #endregion

        #region 显示大富翁界面
        /// <summary>
        /// 显示大富翁界面
        /// </summary>
        /// <param name="obj"></param>
        public void ShowDZHChartWorkSpace(object obj)
        {
            // Builds exactly the same message as ShowDZHPriceWorkSpace, with the same DataType and
            // WorkSpaceName.
            LuaTable lt = (LuaTable)obj;
            XmlDocument XD = new XmlDocument();
            XmlElement xe = XD.CreateElement("DTSMessageData");
            XmlNode xn = XD.AppendChild(xe);

            XmlAttribute xa = XD.CreateAttribute("DataType");
            xa.Value = "DZHWorkSpace";
            xn.Attributes.Append(xa);

            XmlElement xeChild1 = XD.CreateElement("WorkSpaceName");
            xeChild1.InnerText = "DragonView";
            xn.AppendChild(xeChild1);
            SubCreateXML4DZH(XD, xn, lt);
            string strSend = XD.OuterXml;
            CallSendMessageAPI(strSend);
        }
        #endregion
        /// <summary>
        /// Adds an XML declaration that matches the system ANSI code page: GB2312 for 936,
        /// Shift-JIS for 932, and no encoding attribute otherwise. The text is then logged and sent
        /// to the window whose handle is in DZHMainFormHandle.
        /// </summary>
        private void CallSendMessageAPI(string strSend)
        {
            if (Encoding.Default.CodePage == 936)
            {
                strSend = strSend.Insert(0, "<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            }
            else if (Encoding.Default.CodePage == 932)
            {
                strSend = strSend.Insert(0, "<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            }
            else
            {
                strSend = strSend.Insert(0, "<?xml version=\"1.0\"?>");
            }
            log.Debug(strSend);
            SystemFile.MethodFormCppDll.SendMessageToOtherProcess(CallBackClass.DZHMainFormHandle, strSend);
        }
    }
}
