/*
 * Exposes helper methods to Lua scripts: building GetData script calls from a request string,
 * returning strategy, environment and query results as Lua tables or JSON, pushing data to a
 * registered handler, and running Lua functions in other workspaces or through a work queue. The
 * account bail and fare queries share one path: GetDTSDataSql builds a select that joins every
 * column of a template DataTable into a single '~'-separated Layout column, and SetDTSData splits
 * each returned Layout back into the template's columns in the same column order.
 * GetAccountFareTable then runs a second query and merges its extra fields into the first result
 * by primary key. ThreadDoFunction queues a function and a callback name; the queue handler runs
 * the function and then sends its results to the callback on the UI thread. TMessageListener
 * enqueues event messages under a lock and posts a drain to the event form's UI thread once that
 * form has a handle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data;

using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Utils;
using LuaFrameWork.Server;
using StrategyMonitor.Server;

using System.Runtime.InteropServices;

using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SystemFile;
using LuaInterface;

using DFIXWizard_CLI;

using Newtonsoft.Json;
using Pridedor.Liger.Utils.Queue;
using System.Diagnostics;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        #region 选股器
        /// <summary>
        /// 选股器数据请求信息构造
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        private List<string> GetDataScriptList(string dataType)
        {
            // Holds one GetData(...) script line per request found in the helper's string; it is
            // returned empty for a null or empty type, an unknown type, or an empty request
            // string.
            List<string> dataScriptList = new List<string>();
            int reqType = -1;
            string reqStr = string.Empty;
            string innerCode = string.Empty;
            string indexCode = string.Empty;

            if (string.IsNullOrEmpty(dataType))
                return dataScriptList;

            // Each known data type reads its request string from a different helper call, and
            // every known type sets reqType to 0.
            switch (dataType)
            {
                case "SecuritiesData":
                    reqStr = DFIXWizard_CLI_Helper.ReqStrFromDFIXWizard();
                    reqType = 0;
                    break;
                case "TimeSeriesData":
                    reqStr = DFIXWizard_CLI_Helper.ReqHisStrFromDFIXWizard();
                    reqType = 0;
                    break;
                case "BlockData":
                    reqStr = DFIXWizard_CLI_Helper.ReqBDStrFromDFIXWizard();
                    reqType = 0;
                    break;
                case "PlateTimeSeriesData":
                    reqStr = DFIXWizard_CLI_Helper.ReqBDHisStrFromDFIXWizard();
                    reqType = 0;
                    break;
                default:
                    return dataScriptList;
            }

            if (reqStr != string.Empty && reqStr != "" && reqStr != null)
            {
                log.Debug(reqStr);
            }

            // Known types all set reqType to 0 and unknown types have already returned, so in
            // practice this returns only when the helper gave a null or empty string.
            if (reqType == -1 || string.IsNullOrEmpty(reqStr))
                return dataScriptList;

            innerCode = string.Empty;
            indexCode = string.Empty;

            string title = string.Empty;
            string obj = string.Empty;
            string time1 = string.Empty;
            string time2 = string.Empty;
            string parameter = string.Empty;
            string ddeStr = string.Empty;


            // Line breaks are removed first so they cannot end up inside a parsed value and, from
            // there, in the generated script text.
            reqStr = reqStr.Replace("\r\n", "");

            // The case-insensitive split consumes each "service" marker, so every piece is one
            // request missing that prefix; an empty piece, such as the one before a leading
            // marker, is skipped below.
            string[] result = Regex.Split(reqStr, "service", RegexOptions.IgnoreCase);
            System.Text.StringBuilder requestBuider = new System.Text.StringBuilder();

            foreach (string value in result)
            {
                // Per-request fields are reset here so a value parsed from one request does not
                // carry into the next one's script.
                innerCode = string.Empty;
                indexCode = string.Empty;
                obj = string.Empty;
                time1 = string.Empty;
                time2 = string.Empty;
                parameter = string.Empty;
                if (string.IsNullOrEmpty(value))
                    continue;

                string ddeReq = string.Empty;
                // The consumed "service" prefix is put back so the first '&' field parses as a
                // normal key=value pair.
                string ss = "service" + value.ToString();
                string[] paramArray = ss.Split('&');
                string key = string.Empty;
                string val = string.Empty;

                for (int i = 0; i < paramArray.Length; i++)
                {
                    // The key is the text before the first '=' and the value is everything after
                    // it, so a value may contain '='. For example, "where=obj=A;time>=20200101"
                    // gives key "where" and value "obj=A;time>=20200101".
                    key = paramArray[i].Substring(0, paramArray[i].IndexOf("="));
                    val = paramArray[i].Substring(paramArray[i].IndexOf("=") + 1);
                    switch (key)
                    {
                        case "title":
                            // Each title is turned into a quoted Lua string and a comma list
                            // becomes several strings: a,b becomes "a","b".
                            if (val.Contains(","))
                            {
                                val = "\"" + val.Replace(",", "\",\"") + "\"";
                            }
                            else
                            {
                                val = "\"" + val + "\"";
                            }
                            title = val;
                            break;
                        case "where":
                            // The where value is split on ";time" without regard to case. For
                            // "obj=A,B;time>=20200101;time<=20201231" this gives obj "A","B",
                            // time1 20200101 and time2 20201231.
                            string[] wheres = Regex.Split(val, ";time", RegexOptions.IgnoreCase);
                            if (wheres[0].Contains(","))
                            {
                                // Replacing "obj=" with a quote opens the first string, and each
                                // comma closes one string and opens the next.
                                val = wheres[0].Replace("obj=", "\"").Replace(",", "\",\"") + "\"";
                                obj = val;
                            }
                            else
                            {
                                val = wheres[0].Replace("obj=", "\"") + "\"";
                                obj = val;
                            }
                            if (wheres.Length >= 2)
                            {
                                time1 = wheres[1].Replace(">=", "");
                                if (wheres.Length >= 3)
                                    time2 = wheres[2].Replace("<=", "");
                            }
                            break;
                        case "parameter":
                            // The parameter is re-read from the whole request rather than from
                            // val, because its value may contain '&' and the '&' split would cut
                            // it short. The method takes the text after "parameter=" up to
                            // "&where=", or up to "&response_times=" when there is no where part;
                            // if neither is found, parameter stays empty.
                            string[] parameters = Regex.Split(value.ToString(), "parameter=", RegexOptions.IgnoreCase);
                            if (parameters.Length == 2)
                            {
                                string[] wheresStrs = Regex.Split(parameters[1].ToString(), "&where=", RegexOptions.IgnoreCase);
                                if (wheresStrs.Length == 2)
                                {
                                    parameter = wheresStrs[0].ToString();
                                }
                                if (wheresStrs.Length == 1)
                                {
                                    string[] wheresStr = Regex.Split(parameters[1].ToString(), "&response_times=", RegexOptions.IgnoreCase);
                                    if (wheresStr.Length == 2)
                                        parameter = wheresStr[0].ToString();
                                }
                            }

                            break;
                        case "type":
                            // The type value becomes the first, quoted argument of GetData.
                            ddeStr = val;
                            break;
                    }



                }

                // The call takes the form
                // GetData("type",{titles}[,{objs}],{params}[,nil,nil,time1[,time2]]). For type T,
                // titles "a","b", obj "X", no parameter and time1 20200101, the result is
                // GetData("T",{"a","b"},{"X"},{},nil,nil,20200101).
                string dataScript = "GetData(\"" + ddeStr + "\",{" + title + "}";

                if (obj != "")
                {
                    dataScript = dataScript + ",{" + obj + "}";
                }
                // When obj is empty, the parameter table (or the empty {}) takes the third
                // argument position, so later arguments move forward by one.
                if (parameter != "")
                {
                    dataScript = dataScript + ",{" + parameter + "}";
                }
                else
                {
                    dataScript += ",{}";
                }

                // The time values are appended as raw text without quotes, so they reach Lua as
                // literals rather than strings.
                if (time1 != "")
                {
                    dataScript = dataScript + ",nil,nil," + time1;
                }

                if (time2 != "")
                {
                    dataScript = dataScript + "," + time2;
                }

                dataScript += ")";

                dataScriptList.Add(dataScript);

            }
            return dataScriptList;
        }

        public LuaTable GetStrategyInfo()
        {
            // Null strategy fields are turned into empty strings so the script always gets string
            // values for these keys.
            SystemDataHanlder systemDataHandler = BaseForm.GetSystemDataHandler(guid);
            string strGUID = systemDataHandler.StrategyGUID == null ? String.Empty : systemDataHandler.StrategyGUID;
            string strName = systemDataHandler.StrategyName == null ? String.Empty : systemDataHandler.StrategyName;
            string strVer4User = systemDataHandler.StrategyUserVersion == null ? String.Empty : systemDataHandler.StrategyUserVersion;
            string strVerIDForL2C = systemDataHandler.VersionID == null ? String.Empty : systemDataHandler.VersionID;
            string userID = CallBackClass.OwnerID;
            string userName = CallBackClass.OwnerName;
            string luaPath = systemDataHandler.LuaFileName == null ? String.Empty : systemDataHandler.LuaFileName;

            // The table is created under a fresh GUID name, so each call returns a distinct table
            // and never overwrites one an earlier call returned.
            string retGuid = System.Guid.NewGuid().ToString();
            lua.NewTable(retGuid);
            LuaTable strInfo = lua.GetTable(retGuid);

            strInfo["StrategyGUID"] = strGUID;
            strInfo["StrategyName"] = strName;
            strInfo["VersionID4VMLua"] = strVer4User;
            strInfo["VersionID4L2C"] = strVerIDForL2C;
            strInfo["UserID"] = userID;
            strInfo["UserName"] = userName;
            strInfo["StrategyPath"] = luaPath;
            // The DB path is the client's DB directory with a "\DB" subfolder appended.
            strInfo["DBPath"] = CallBackClass.GetDBDirectory() + "\\DB";
            strInfo["MainPath"] = Application.StartupPath;
            // The client mode enum is stored as its integer value, and the flag below is stored as
            // the string "1" or "0", not a boolean.
            strInfo["ClientMode"] = (int)systemDataHandler.ClientMode;
            strInfo["IsNoDZHMode"] = (CommonClass.IsNoDZHMode()) ? "1" : "0";
            return strInfo;
        }


        /// <summary>
        /// 查询数据库
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="condition">条件</param>
        /// <returns>返回存储过程保存的值的内容（多个数据行，则用"|"分割）</returns>
        public string QuerySMData(string tableName, string condition)
        {
            log.Debug("QuerySMData1");

            // The result is returned as a JSON string of the matched rows, or as an empty string
            // when nothing matched; it is not a "|"-joined list.
            DataRow[] drs = StrategyMonitor.SMGui.Utils.DTSTools.QuerySMData(tableName, condition);

            log.Debug("QuerySMData2");
            if (drs != null && drs.Length > 0)
            {
                // Clone copies only the schema, so importing the matched rows gives a table
                // holding just those rows rather than the whole source table that drs[0].Table
                // refers to.
                DataTable dtCloned = drs[0].Table.Clone();
                foreach (DataRow row in drs)
                {
                    dtCloned.ImportRow(row);
                }

                // Json.NET writes a DataTable as an array of objects, one per row, keyed by column
                // name.
                var json = JsonConvert.SerializeObject(dtCloned);

                return json;
            }

            log.Debug("QuerySMData3");
            return string.Empty;
        }

        /// <summary>
        /// Builds a column-major Lua table: one sub-table per column name, indexed from 1 by row.
        /// Rows (A=1,B=x) and (A=2,B=y) give A={1,2} and B={"x","y"}. It returns null for null or
        /// empty input.
        /// </summary>
        private LuaTable GetLuaTableFromDataRow(DataRow[] drs)
        {
            LuaTable table = null;
            if (drs != null && drs.Length > 0)
            {
                System.Guid retGuid = System.Guid.NewGuid();
                string luaNameGuid = retGuid.ToString();
                lua.NewTable(luaNameGuid);
                table = lua.GetTable(luaNameGuid);

                // Every sub-table is created before any row is read, so every column name has a
                // table even when its values are null.
                foreach (DataColumn col in drs[0].Table.Columns)
                {
                    string guid = System.Guid.NewGuid().ToString();
                    lua.NewTable(guid);
                    LuaTable subTable = lua.GetTable(guid);
                    table[col.ColumnName] = subTable;
                }

                int index = 1;
                foreach (System.Data.DataRow dr in drs)
                {
                    // Columns are taken from the first row's table, so all rows are read with that
                    // one schema.
                    foreach (DataColumn col in drs[0].Table.Columns)
                    {
                        ((LuaTable)table[col.ColumnName])[index] = dr[col.ColumnName];
                    }
                    index++;
                }
            }

            log.Debug("QuerySMData3");

            return table;
        }

        /// <summary>
        /// Returns the first result table converted to a Lua table, or null when sql is empty, the
        /// query throws, or no table comes back.
        /// </summary>
        public LuaTable Query(string sql)
        {
            LuaTable lt = null;
            if (string.IsNullOrEmpty(sql))
            {
                log.Info("Query sql is null.");
                return lt;
            }

            log.InfoFormat("Query : {0}", sql);
            try
            {
                WebServices4SM webService = WebServices4SM.Instance;
                DataSet ds = null;

                // The inner catch logs the failure and leaves ds null, so a failed query returns
                // null rather than throwing to the script.
                try
                {
                    ds = WebServices4SM.MainInterface.Query(sql);
                }
                catch (Exception ex)
                {
                    log.Info(ex);
                }

                if (ds != null && ds.Tables.Count > 0)
                {
                    lt = StrategyMonitor.SMGui.Utils.DTSTools.DataTableToLuaTable(ds.Tables[0], this.lua);
                }
            }
            catch (Exception ex)
            {
                log.Info(ex);
            }
            return lt;
        }

        public int UpdateWebDB(string modifySql)
        {
            // 0 is returned for empty input and for any failure, so the caller cannot tell those
            // cases apart from a zero result from Execute.
            int ret = 0;
            if (string.IsNullOrEmpty(modifySql))
            {
                log.Info("modify sql is null.");
                return ret;
            }

            log.InfoFormat("modifySql : {0}", modifySql);
            try
            {
                WebServices4SM webService = WebServices4SM.Instance;

                try
                {
                    ret = WebServices4SM.MainInterface.Execute(modifySql);
                }
                catch (Exception ex)
                {
                    log.Info(ex);
                }
            }
            catch (Exception ex)
            {
                log.Info(ex);
            }
            return ret;
        }

        /// <summary>
        /// 创建中转版时，获取DTSSM的运行模式
        /// </summary>
        /// <returns>NormalUser</returns>
        public string GetVELRITORRunMode()
        {
            // A null run mode is returned as an empty string, so the script never receives nil.
            if (CallBackClass.DZHRun != null)
            {
                return CallBackClass.DZHRun;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 通过报盘所在的SMSystemID，和进程句柄，表名全局参数信息，而非需要查询数据库
        /// </summary>
        /// <returns>
        /// 返回启动的SMSystemID和进程句柄、进程ID和HostName
        /// </returns>
        public LuaTable GetAllDTSEnv()
        {
            // Returns a 1-based array with one entry per recorded process that is still live. Each
            // entry holds [1] systemID, [2] companyCode, [3] hostName, [4] testOrProduction, [5]
            // "1" if it is this process or "0" if not, and [6] the investor list. The array is
            // empty, not null, when no row qualifies.
            LuaTable table = null;

            System.Guid retGuid = System.Guid.NewGuid();
            string luaNameGuid = retGuid.ToString();
            lua.NewTable(luaNameGuid);
            table = lua.GetTable(luaNameGuid);

            DataTable dt = SQLLiteHelper.GetInstance().GetData4SMProcess("select * from VELRITORProcessInfo");

            // The full process table is written to the log as XML only when logging is switched
            // on.
            if (CallBackClass.IsNeedLogs)
            {
                string str = StrategyMonitor.SMGui.Utils.DTSTools.DataTable2Xml(dt);
                log.Info(str);
            }

            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                string handle = dr["ControlBarHandle"].ToString();
                string investorList = dr["InvestorList"].ToString().Trim();
                string processID = dr["ProcessID"].ToString().Trim();
                string systemID = dr["SystemID"].ToString().Trim();
                string startArg = dr["StartArgument"].ToString().Trim();

                // These three values are taken by field name from the stored start-argument
                // string, not from separate columns.
                string companyCode = DTSTools.GetFieldValueFromSMArgs(startArg, "companyCode");
                string hostName = DTSTools.GetFieldValueFromSMArgs(startArg, "hostName");
                string testOrProduction = DTSTools.GetFieldValueFromSMArgs(startArg, "testOrProduction");

                // The stored handle is text parsed as a 32-bit decimal integer and then checked to
                // see whether it is still a live window.
                IntPtr hDTWindow = new IntPtr(Convert.ToInt32(handle));
                if (MethodFormCppDll.IsWindow(hDTWindow))
                {
                    System.UInt32 iCurProcessID = 0;
                    DTSTools.GetWindowThreadProcessId(hDTWindow, ref iCurProcessID);

                    // None of this loop is inside a try, so if one of these calls throws, the
                    // whole method throws and no table is returned.
                    System.Diagnostics.Process finishedProcess = Process.GetProcessById((int)iCurProcessID);
                    ProcessModule module = finishedProcess.MainModule;

                    // A row is accepted only if the window's owning process matches the recorded
                    // ProcessID and that process's main module name contains the given substring.
                    // This filters out stale rows whose handle or process id is now in use
                    // elsewhere.
                    if (iCurProcessID.ToString() == processID && MethodFormCppDll.IsWindow(hDTWindow) && module.ModuleName.ToLower().IndexOf("velritor") >= 0)
                    {
                        retGuid = System.Guid.NewGuid();
                        luaNameGuid = retGuid.ToString();
                        lua.NewTable(luaNameGuid);
                        LuaTable newTable = lua.GetTable(luaNameGuid);
                        newTable[1] = systemID;
                        newTable[2] = companyCode;
                        newTable[3] = hostName;
                        newTable[4] = testOrProduction;

                        // Comparing the owner with the current process marks which entry is the
                        // caller's own process.
                        if (Process.GetCurrentProcess().Id == (int)iCurProcessID)
                        {
                            newTable[5] = "1";
                        }
                        else
                        {
                            newTable[5] = "0";
                        }

                        newTable[6] = investorList;

                        // i advances only for accepted rows, so the result stays a dense array
                        // with no gaps left by rejected rows.
                        table[i] = newTable;
                        i = i + 1;
                    }
                }
            }

            return table;
        }

        /// <summary>
        /// 从lua发送数据到DTSSM
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="lt"></param>
        public void SendData2SM(string dataType, LuaTable lt)
        {
            // Nothing happens for an empty type or a null table.
            if (string.IsNullOrEmpty(dataType) || lt == null)
                return;

            log.InfoFormat("dataType:{0}", dataType);
            try
            {
                Dictionary<string, string> investorStatusDic = new Dictionary<string, string>();
                // Only the cloud-sync type, matched without regard to case, fills the dictionary;
                // any other type still calls the handler below, but with an empty dictionary.
                switch (dataType.ToLower())
                {
                    case "clientsubmittools_cloudsync":
                         foreach (DictionaryEntry kvp in lt)
                         {
                             if (kvp.Key != null && kvp.Value != null)
                             {
                                 // Keys become investor IDs and values become statuses; null
                                 // entries are skipped, and a repeated key keeps the last value
                                 // seen.
                                 investorStatusDic[kvp.Key.ToString()] = kvp.Value.ToString();
                                 log.InfoFormat("InvestorID:{0},Status:{1}", kvp.Key.ToString(), kvp.Value.ToString());
                             }
                         }

                        break;
                }

                // The handler receives a list that always has exactly one dictionary, and any
                // exception from it is logged at debug level and swallowed.
                if (DTSTools.RefreshInvestorHandler != null)
                {
                    List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();
                    dicList.Add(investorStatusDic);
                    DTSTools.RefreshInvestorHandler(dicList);

                }
            }
            catch (Exception e)
            {
                log.Debug(e);
            }
        }

        /// <summary>
        /// 调用任务空间的lua函数
        /// </summary>
        /// <param name="workSpaceID"></param>
        /// <param name="functionName"></param>
        /// <returns></returns>
        public string CallWSLuaFunction(string workSpaceID,string functionName,string param)
        {
            SystemDataHanlder systemDataHandler = BaseForm.GetSystemDataHandler(guid);

            // Searches only this instance's workspaces and compares IDs without regard to case.
            // The first match in enumeration order runs the function with param as its single
            // argument and returns the first result as a string; no match or no result gives an
            // empty string.
            foreach (string key in systemDataHandler.DicDialogWorkSpace.Keys)
            {
                if (systemDataHandler.DicDialogWorkSpace[key].WorkSpaceID.ToLower() == workSpaceID.ToLower())
                {
                    object [] objs = systemDataHandler.DicDialogWorkSpace[key].LuaTools.ExecuteFunction(functionName, new object[]{param} );
                    if (objs != null && objs.Length > 0)
                    { return objs[0].ToString(); }
                    else
                    { return string.Empty; }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 创建lua表
        /// </summary>
        /// <param name="luaTableName"></param>
        /// <returns></returns>
        public LuaTable NewLuaTable(string luaTableName)
        {
            // Unlike the other table builders here, the caller chooses the table's global name.
            lua.NewTable(luaTableName);
            LuaTable lt = lua.GetTable(luaTableName);
            return lt;
        }

        /// <summary>
        /// The static field means one access object is shared by every instance.
        /// </summary>
        private static CommonAccess dbAccess = new CommonAccess();

        /// <summary>
        /// 查询DTS数据
        /// </summary>
        /// <param name="type">数据类型</param>
        /// <param name="whereSql">where条件</param>
        /// <returns>JSON字符串</returns>
        public string QueryDTSData(string type, string whereSql)
        {
            string strRetJson = string.Empty;
            log.InfoFormat("QueryDTSData type: {0}, whereSql:{1}.", type, whereSql);

            // A null or unrecognised type returns an empty string; the two known types are matched
            // without regard to case.
            if (type != null)
            {
                switch (type.ToLower())
                {
                    case "accountbailtable":
                        strRetJson = GetAccountBailTable(whereSql);
                        break;
                    case "accountfaretable":
                        strRetJson = GetAccountFareTable(whereSql);
                        break;
                }
            }

            return strRetJson;
        }

        private string GetAccountBailTable(string whereSql)
        {
            #region dts数据表
            // Column order is the contract: GetDTSDataSql writes CONCAT fields in this order and
            // SetDTSData reads split fields back by the same position, so adding or moving a
            // column changes both sides together.
            DataTable AccountBailTable = new DataTable("AccountBailTable");
            AccountBailTable.Columns.Add("AccountCode", typeof(string));
            AccountBailTable.Columns.Add("StartDate", typeof(string));
            AccountBailTable.Columns.Add("EndDate", typeof(string));
            AccountBailTable.Columns.Add("MarketCode", typeof(string));
            AccountBailTable.Columns.Add("UnderlyingIssueCode", typeof(string));
            AccountBailTable.Columns.Add("IssueCode", typeof(string));
            AccountBailTable.Columns.Add("BuySell", typeof(string));
            AccountBailTable.Columns.Add("SpeculationBailRatio", typeof(double));
            AccountBailTable.Columns.Add("SpeculationBailBalance", typeof(double));
            AccountBailTable.Columns.Add("HedgeBailRatio", typeof(double));
            AccountBailTable.Columns.Add("HedgeBailBalance", typeof(double));
            AccountBailTable.Columns.Add("ReserveString", typeof(string));
            AccountBailTable.Columns.Add("ArbBailRatio", typeof(double));
            AccountBailTable.Columns.Add("ArbBailBalance", typeof(double));
            AccountBailTable.Columns.Add("BailRatioModelCode", typeof(string));
            #endregion

            // Key columns are joined as raw values, while the other columns are null-guarded in
            // the SQL to '' or 0 so the field count stays fixed.
            List<string> keyList = new List<string>();
            keyList.Add("AccountCode");
            keyList.Add("StartDate");
            keyList.Add("EndDate");
            keyList.Add("MarketCode");
            keyList.Add("UnderlyingIssueCode");
            keyList.Add("IssueCode");
            keyList.Add("BuySell");
            string selectSql = GetDTSDataSql("AccountBailTable", AccountBailTable, whereSql, keyList);
            log.InfoFormat("GetAccountBailTable sql: {0}", selectSql);
            DataTable resultDT = dbAccess.GetAccountFareOrBailTable(CallBackClass.ClientSession, selectSql);
            log.InfoFormat("GetAccountBailTable count: {0}", resultDT.Rows.Count);
            SetDTSData(resultDT, AccountBailTable);

            string strRetJson = string.Empty;
            try
            {
                strRetJson = Newtonsoft.Json.JsonConvert.SerializeObject(AccountBailTable);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return strRetJson;
        }

        private string GetAccountFareTable(string whereSql)
        {
            #region dts数据表
            DataTable AccountFareTable = new DataTable("AccountFareTable");
            AccountFareTable.Columns.Add("AccountCode", typeof(string));
            AccountFareTable.Columns.Add("ProductCode", typeof(string));
            AccountFareTable.Columns.Add("MarketCode", typeof(string));
            AccountFareTable.Columns.Add("UnderlyingIssueCode", typeof(string));
            AccountFareTable.Columns.Add("IssueCode", typeof(string));
            AccountFareTable.Columns.Add("FareRatioModelCode", typeof(string));
            AccountFareTable.Columns.Add("OpenDropFareRatio", typeof(double));
            AccountFareTable.Columns.Add("OpenDropFareBalance", typeof(double));
            AccountFareTable.Columns.Add("DropCuFareRatio", typeof(double));
            AccountFareTable.Columns.Add("DropCuFareBalance", typeof(double));
            AccountFareTable.Columns.Add("DeliverFareRatio", typeof(double));
            AccountFareTable.Columns.Add("DeliverFareBalance", typeof(double));
            #endregion

            List<string> keyList = new List<string>();
            keyList.Add("AccountCode");
            keyList.Add("ProductCode");
            keyList.Add("MarketCode");
            keyList.Add("UnderlyingIssueCode");
            keyList.Add("IssueCode");
            string selectSql = GetDTSDataSql("AccountFareTable", AccountFareTable, whereSql, keyList);
            log.InfoFormat("GetAccountFareTable sql: {0}", selectSql);
            // This first pass fills only the fare columns declared above; the columns added below
            // start as DBNull in every loaded row.
            DataTable resultDT = dbAccess.GetAccountFareOrBailTable(CallBackClass.ClientSession, selectSql);
            log.InfoFormat("GetAccountFareTable count: {0}", resultDT.Rows.Count);
            SetDTSData(resultDT, AccountFareTable);

            #region dts数据表2
            AccountFareTable.Columns.Add("BuyStampTax", typeof(double));
            AccountFareTable.Columns.Add("SellStampTax", typeof(double));
            AccountFareTable.Columns.Add("TransferExpense", typeof(double));
            AccountFareTable.Columns.Add("LowestTransferExpense", typeof(double));
            AccountFareTable.Columns.Add("Commission", typeof(double));
            AccountFareTable.Columns.Add("LowestCommission", typeof(double));
            AccountFareTable.Columns.Add("ReserveString", typeof(string));
            // The five-column primary key is set after loading so the second pass can look up rows
            // with Rows.Find.
            AccountFareTable.PrimaryKey = new DataColumn[] { AccountFareTable.Columns["AccountCode"], AccountFareTable.Columns["ProductCode"], AccountFareTable.Columns["MarketCode"], AccountFareTable.Columns["UnderlyingIssueCode"], AccountFareTable.Columns["IssueCode"] };
            #endregion

            #region dts数据表3
            // The second template reads the same source table with a different column list: the
            // five keys, then six doubles and ReserveString. In the split Layout, indices 0-4 are
            // the keys, 5-10 are the doubles and 11 is ReserveString.
            DataTable AccountFareTable2 = new DataTable("AccountFareTable");
            AccountFareTable2.Columns.Add("AccountCode", typeof(string));
            AccountFareTable2.Columns.Add("ProductCode", typeof(string));
            AccountFareTable2.Columns.Add("MarketCode", typeof(string));
            AccountFareTable2.Columns.Add("UnderlyingIssueCode", typeof(string));
            AccountFareTable2.Columns.Add("IssueCode", typeof(string));
            AccountFareTable2.Columns.Add("BuyStampTax", typeof(double));
            AccountFareTable2.Columns.Add("SellStampTax", typeof(double));
            AccountFareTable2.Columns.Add("TransferExpense", typeof(double));
            AccountFareTable2.Columns.Add("LowestTransferExpense", typeof(double));
            AccountFareTable2.Columns.Add("Commission", typeof(double));
            AccountFareTable2.Columns.Add("LowestCommission", typeof(double));
            AccountFareTable2.Columns.Add("ReserveString", typeof(string));
            selectSql = GetDTSDataSql("AccountFareTable", AccountFareTable2, whereSql, keyList);
            log.InfoFormat("GetAccountFareTable2 sql: {0}", selectSql);
            resultDT = dbAccess.GetAccountFareOrBailTable(CallBackClass.ClientSession, selectSql);
            log.InfoFormat("GetAccountFareTable2 count: {0}", resultDT.Rows.Count);
            // The try covers the whole loop, so a row that fails to parse stops the rows after it,
            // while updates already made stay in place.
            try
            {
                if (resultDT != null && resultDT.Rows.Count > 0)
                {
                    foreach (DataRow row in resultDT.Rows)
                    {
                        string value = row["Layout"] == null ? string.Empty : row["Layout"].ToString();
                        string[] keyValues = value.Split('~');
                        if (keyValues != null && keyValues.Length > 0)
                        {
                            // The lookup values follow the primary key's column order. A
                            // second-pass row whose keys match no first-pass row is dropped.
                            object[] param = new object[] { keyValues[0], keyValues[1], keyValues[2], keyValues[3], keyValues[4] };
                            DataRow drSet = AccountFareTable.Rows.Find(param);
                            if (drSet != null)
                            {
                                drSet["BuyStampTax"] = Convert.ToDouble(keyValues[5]);
                                drSet["SellStampTax"] = Convert.ToDouble(keyValues[6]);
                                drSet["TransferExpense"] = Convert.ToDouble(keyValues[7]);
                                drSet["LowestTransferExpense"] = Convert.ToDouble(keyValues[8]);
                                drSet["Commission"] = Convert.ToDouble(keyValues[9]);
                                drSet["LowestCommission"] = Convert.ToDouble(keyValues[10]);
                                drSet["ReserveString"] = keyValues[11];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            #endregion

            string strRetJson = string.Empty;
            try
            {
                strRetJson = Newtonsoft.Json.JsonConvert.SerializeObject(AccountFareTable);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return strRetJson;
        }

        private string GetDTSDataSql(string tableName, DataTable dtsDataDt, string whereSql, List<string> keyList)
        {
            System.Text.StringBuilder queryStringBuilder = new System.Text.StringBuilder();
            // Produces text such as "select '' as UserID,1 as LayoutID,1 as LayoutItemID,
            // CONCAT(A,'~',cast(if(isnull(B),0,B) as char(12)),'~') as Layout from T where ...".
            // Only String and Double columns add fields, and the tables here use only those two
            // types.
            queryStringBuilder.Append("select '' as UserID,1 as LayoutID,1 as LayoutItemID,");
            if (dtsDataDt != null && dtsDataDt.Columns.Count > 0)
            {
                queryStringBuilder.Append(" CONCAT(");
                foreach (DataColumn dc in dtsDataDt.Columns)
                {
                    string column = dc.ColumnName;
                    if (keyList.Contains(column))
                    {
                        // Key columns are joined without a null guard, whereas non-key columns get
                        // one of the two guarded forms below.
                        if (dc.DataType.Name == "String")
                        {
                            queryStringBuilder.Append(string.Format("{0},'~',", column));
                        }
                        else if (dc.DataType.Name == "Double")
                        {
                            queryStringBuilder.Append(string.Format("cast({0} as char(12)),'~',", column));
                        }
                    }
                    else if (dc.DataType.Name == "String")
                    {
                        queryStringBuilder.Append(string.Format("if(isnull({0}),'',{0}),'~',", column));
                    }
                    else if (dc.DataType.Name == "Double")
                    {
                        queryStringBuilder.Append(string.Format("cast(if(isnull({0}),0,{0}) as char(12)),'~',", column));
                    }
                }
                // This removes only the last comma, so the CONCAT ends with '~'. A Layout such as
                // "X~1.5~" then splits into three parts, and the empty last part lies past the
                // columns that SetDTSData reads.
                queryStringBuilder.Remove(queryStringBuilder.Length - 1, 1);
                queryStringBuilder.Append(") as Layout");
            }
            queryStringBuilder.Append(" from " + tableName);
            if (whereSql != null && whereSql.Length > 0)
            {
                // The where text is appended exactly as given by the script.
                queryStringBuilder.Append(" where " + whereSql);
            }
            return queryStringBuilder.ToString();
        }

        private void SetDTSData(DataTable resultDT, DataTable DTSDataDT)
        {
            // The try surrounds the whole loop, so one bad row ends the load; rows added before it
            // stay in the table.
            try
            {
                if (resultDT != null && resultDT.Rows.Count > 0)
                {
                    foreach (DataRow row in resultDT.Rows)
                    {
                        string value = row["Layout"] == null ? string.Empty : row["Layout"].ToString();
                        string[] keyValues = value.Split('~');
                        if (keyValues != null && keyValues.Length > 0)
                        {
                            DataRow dr = DTSDataDT.NewRow();
                            if (DTSDataDT != null && DTSDataDT.Columns.Count > 0)
                            {
                                int i = 0;
                                foreach (DataColumn dc in DTSDataDT.Columns)
                                {
                                    string column = dc.ColumnName;
                                    if (dc.DataType.Name == "String")
                                    {
                                        dr[column] = keyValues[i];
                                    }
                                    else if (dc.DataType.Name == "Double")
                                    {
                                        dr[column] = Convert.ToDouble(keyValues[i]);
                                    }
                                    i++;
                                }
                            }
                            DTSDataDT.Rows.Add(dr);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 由USStrategy调出, 在UI线程执行某个Lua函数，执行后值放在第二个参数的String属性上面。
        /// </summary>
        /// <param name="luaFunction">方法名</param>
        /// <param name="lt">参数</param>
        /// <param name="luaCBFunction">回调方法名</param>
        public void ThreadDoFunction(string luaFunction, object lt, string luaCBFunction)
        {
            // The queue is created on first use with SubThreadDo as its handler; this creation is
            // not guarded by a lock.
            if (m_ThreadDoFunctionQueue == null)
            {
                m_ThreadDoFunctionQueue = new ThreadQueue<Object[]>(this.SubThreadDo);
            }

            // Each item is a triple: the function name, its single argument, and the callback
            // name.
            m_ThreadDoFunctionQueue.Enqueue(new object[] { luaFunction, lt, luaCBFunction });
        }

        private void SubThreadDo(Object[] objs)
        {
            // The function's results are passed as the callback's arguments when the callback runs
            // on the UI thread.
            object[] objRes = ExecuteFunction(objs[0].ToString(), new object[] { objs[1] });
            string luaCBFunction = objs[2].ToString();

            ExecuteFunctionInUIThread(luaCBFunction, objRes);
        }

        /// <summary>
        /// 控制窗口闪烁
        /// </summary>
        /// <param name="workSpaceID"></param>
        /// <param name="StartOrStop"></param>
        public void BlinkWindow(string workSpaceID, int StartOrStop)
        {
            // Searches the workspaces of every system handler, not just this instance's, and stops
            // at the first ID match without regard to case. A value of 1 starts flashing and any
            // other value stops it.
            foreach (SystemDataHanlder systemDataHandler in LuaFrameWork.SMGui.BaseForm.DicSystemDataHanlder.Values)
            {
                foreach (string key in systemDataHandler.DicDialogWorkSpace.Keys)
                {
                    if (systemDataHandler.DicDialogWorkSpace[key].WorkSpaceID.ToLower() == workSpaceID.ToLower())
                    {
                        if (StartOrStop == 1)
                        {
                            // The form's IsFlashing flag is set before the flash starts or stops,
                            // so it reflects the requested state.
                            systemDataHandler.DicDialogWorkSpace[key].FormInstance.IsFlashing = true;
                            FlashWindow.Start(systemDataHandler.DicDialogWorkSpace[key].FormInstance);
                        }
                        else
                        {
                            systemDataHandler.DicDialogWorkSpace[key].FormInstance.IsFlashing = false;
                            FlashWindow.Stop(systemDataHandler.DicDialogWorkSpace[key].FormInstance);
                        }

                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 远程呼叫句柄，静态变量，防止同时访问
        /// </summary>
        private static volatile object m_objLock4RegistrySMHandle = new object();

        /// <summary>
        /// MessageBox消息的监听类
        /// </summary>
        public partial class TMessageListener : IEventListener, IDisplayGUIData
        {
            /// <summary>
            /// Names the dialog workspace whose form runs the drain on its UI thread.
            /// </summary>
            public string Guid_Event
            {
                get { return guid_Event; }
                set { guid_Event = value; }
            }

            public Dictionary<IntPtr, Dictionary<string, string>> SessionDic
            {
                get { return sessionDic; }
                set { sessionDic = value; }
            }

            public void OnEventMessage(IEventMessage msg)
            {
                // Enqueuing under the queue's lock means the message is fully added before any
                // drain can see it.
                lock (m_TMessageQueue)
                {
                    this.m_TMessageQueue.Enqueue(msg);
                }

                if (BaseForm.GetDialogWorkSpace(guid_Event) != null && BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.IsHandleCreated)//消息循环机制影响，必须so判断句柄状态
                {
                    // A new delegate is built for each post. A message queued while the form has
                    // no handle waits until a later post drains it.
                    BaseForm.GetDialogWorkSpace(guid_Event).FormInstance.BeginInvoke(new TMessageDelegate(DealWithTMessage));
                }
            }
        }
        #endregion
    }
}
