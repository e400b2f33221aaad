/*
 * Runs one strategy's Lua script in a separate VMSSLua.exe process and answers that process's
 * calls back into the UI. The constructor registers this object on an IPC server named by the
 * strategy data handler's Guid, copies runtime DLLs into the LuaJIT folder, starts the child and
 * then waits until a startup report with code 0 connects the IPC client and sets m_isVMLuaStarted.
 * Calls from Lua come in through the I-prefixed members and are forwarded to SendToUI,
 * DealInEvent, RegistOutEvent and related methods. Calls into Lua go out through RMClient4VMLua
 * under m_Lock4ExecuteFunction. Dispose undoes the setup.
 */
using System;
using System.Collections.Generic;
using LuaCLI;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui;
using System.Windows.Forms;
using System.IO;
using StrategyMonitor.SMGui.Utils;
using System.Data;
using StrategyMonitor.SMGui.Common;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using StrategyMonitor.Server;
using static LuaFrameWork.ControlSSInstance;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.Common;
using log4net;
using log4net.Repository;
using log4net.Appender;
using log4net.Layout;
using log4net.Core;
using Pridedor.Liger.Remoting;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
	namespace LuaFrameWork.LocalLuaVM
{
    /// <summary>
    /// Every BaseForm lookup in this class is keyed by the guid field, which the constructor sets
    /// and the Guid property can replace, so all dispatch, logging and remote calls follow whatever
    /// that field holds.
    /// </summary>
    public class PureCLILuaVM
        : IPureCLILuaVM4SM
    {
        #region 系统变量
        /// <summary>
        /// 用户Lua文件路径
        /// </summary>
        private const string UserModelLuaPath = @"\lua\user\";
        /// <summary>
        /// 系统Lua文件路径
        /// </summary>
        private const string SystemModeLuaPath = @"\lua\system\";

        /// <summary>
        /// 用户Lua文件路径
        /// </summary>
        private const string UserModelRelativePath = @"\lua\";
        /// <summary>
        /// Host-side logger for caught exceptions and debug traces. It is separate from
        /// m_StrategyLog, which InitializeSSLog builds per strategy and WriteAplLog writes to.
        /// </summary>
        private readonly static log4net.ILog log
            = log4net.LogManager.GetLogger(
            System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        //表示调用lua中的_SendToUIScript方法时所需的界面容器
        private Dictionary<int, DialogWorkSpace[]> m_dicDW4SendToUIScript = new Dictionary<int, DialogWorkSpace[]>();

        /// <summary>
        /// Lua vm
        /// </summary>
        private LuaVM m_luaVM;
        /// <summary>
        /// Strategy's guid!
        /// </summary>
        private String guid;
        /// <summary>
        /// 策略日志
        /// </summary>
        private ILog m_StrategyLog;
        /// <summary>
        /// Maps a request string to its request ID. UnRegisterData removes every key whose value
        /// equals a cancelled ID, so several strings can share one ID and are dropped together.
        /// </summary>
        internal Dictionary<string, int> m_requestStringDic = new Dictionary<string, int>();
        /// <summary>
        /// Written by the IPC startup callback and polled by the sleep loop in StartVMLuaProcess.
        /// It is volatile so that the loop rereads the field on each pass instead of reusing a
        /// cached false.
        /// </summary>
        private volatile bool m_isVMLuaStarted = false;
        /// <summary>
        /// Set at the end of Dispose, so any later Dispose call returns at once.
        /// </summary>
        private bool m_IsDisposed;
        /// <summary>
        /// Timer name mapped to the loop threads started under that name. Registering the same name
        /// twice adds a second thread, and StopTimerByName aborts all of them together.
        /// </summary>
        private Dictionary<string, List<Thread>> threadDic = new Dictionary<string, List<Thread>>();
        /// <summary>
        /// Out-event listeners keyed by their RequestID. RegistOutEvent adds entries under a lock
        /// on this dictionary, RefreshOutEventByRequestID reads them, and UnrequestEvent hands the
        /// whole dictionary to DTSTools.
        /// </summary>
        private Dictionary<int, IEventListener> outEventListenerList = new Dictionary<int, IEventListener>();
        /// <summary>
        /// Each Loop thread keeps posting its functions while this stays true.
        /// </summary>
        private bool loopFlag = true;
        private Dictionary<int, LuaValue[]> m_LuaValueDic4Args = new Dictionary<int, LuaValue[]>();

        /// <summary>
        /// Windows working-set API. SwapMemory passes -1 for both sizes, which asks the system to
        /// trim as many pages as it can from the process working set.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "SetProcessWorkingSetSize", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern bool SetProcessWorkingSetSize(IntPtr pProcess, int dwMinimumWorkingSetSize, int dwMaximumWorkingSetSize);

        /// <summary>
        /// Returns a pseudo-handle for the current process, which does not need to be closed.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetCurrentProcess", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        internal static extern IntPtr GetCurrentProcess();

        #endregion

        private string m_luaScript = string.Empty;

        /// <summary>
        /// Within this class only GetInitialPath and InitialSSParamValue use m_luaVM directly.
        /// Script execution otherwise goes through the remote VMLua server.
        /// </summary>
        public LuaVM LuaVM
        {
            get { return m_luaVM; }
            set { m_luaVM = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// LUA执行调用锁
        /// </summary>
        public object m_Lock4ExecuteFunction = new object();
        /// <summary>
        /// UI界面锁
        /// </summary>
        public object m_Lock4SendToUI = new object();
        /// <summary>
        /// Kept separate from m_Lock4SendToUI, so script messages and regular UI dispatch do not
        /// wait on each other. It also guards the shared arrays in m_dicDW4SendToUIScript.
        /// </summary>
        public object m_Lock4SendToUIScript = new object();
        /// <summary>
        /// 构造函数
        /// </summary>
        public PureCLILuaVM(string p_guid)
        {
            // Must be assigned first, because the lookup below and every later BaseForm call read
            // it.
            guid = p_guid;
            // The IPC server name is the data handler's Guid, not p_guid itself. The same value
            // keys the VMLua client dictionary and becomes the -g argument of the child process.
            string serverName = BaseForm.GetSystemDataHandler(p_guid).Guid;
            // Setup runs only when no server exists under this name. A second instance created for
            // the same name gets no server registration, no file copy and no child process.
            if (!RMServer4SM.GetInstance().SM_ServerDic.ContainsKey(serverName))
            {
                RMServer4SM.GetInstance().StartIpcSMServer(serverName);
                // Registers this instance as the interface the child calls into. This happens
                // before the child starts, so its startup report can reach IVMLuaStarted.
                RMServer4SM.GetInstance().SM_ServerDic[serverName].AddInterface4SM(this);
                //刷新环境信息
                CopyCLILuaFiles();
                // Blocks the constructor until the child has reported a successful start.
                StartVMLuaProcess(p_guid);
            }

        }



        /// <summary>
        /// 刷新环境变量
        /// </summary>
        private void CopyCLILuaFiles()
        {
            try
            {
                string sourceDir = Application.StartupPath;

                // Target is the LuaJIT subfolder, which is also where VMSSLua.exe is started from.
                string destDir = Application.StartupPath + "\\LuaJIT";
                ////写死文件个数
                DTSTools.CopyFileMD5(sourceDir, destDir, "LuaCLI.dll");
                // CopyFileMD5 is called once for each listed name. An exception stops the
                // remaining copies and is caught below.
                DTSTools.CopyFileMD5(sourceDir, destDir, "Log4Net.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "Remoting.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "dp.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "System.Data.SQLite.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "DataProxy.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "LibTable.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "Util.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "Utils.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "log.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "Sqlite3.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "iconv.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "iconv.dll");
                DTSTools.CopyFileMD5(sourceDir, destDir, "dzh_base.dll");
            }
            catch (Exception ex)
            {
                // A failed copy is logged only, and the constructor still goes on to start the
                // child process.
                log.Error(ex);
            }
        }

        private void ProcLuaLibFilesByXML(string sourceDir, string destDir)
        {
            try
            {
                XmlDocument doc
                    = new XmlDocument();
                doc.Load(Application.StartupPath + "\\LuaJIT\\LuaLibFiles.xml");
                XmlNodeList list
                    = doc.SelectNodes("lualibfiles/file");
                foreach (XmlNode node in list)
                {
                    DTSTools.CopyFile(sourceDir, destDir, node.InnerText);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 启动VMLua进程
        /// </summary>
        /// <param name="p_guid"></param>
        private void StartVMLuaProcess(string p_guid)
        {
            string ISNODZHMode = string.Empty;
            // The -m value is "0" in no-DZH mode and "1" otherwise. This is the reverse of the
            // IsNoDZHMode string that GetStrategyInfo puts in its table.
            if (CommonClass.IsNoDZHMode())
            {
                ISNODZHMode = "0";
            }
            else
            {
                ISNODZHMode = "1";

            }

            // Builds arguments such as "-g <guid> -h 1312 -n Demo -m 1". Here -h is the main
            // form's window handle formatted as a decimal number and -n is the strategy name.
            string parameters
                = string.Format(@"-g {0} -h {1} -n {2} -m {3}",
                BaseForm.GetSystemDataHandler(p_guid).Guid,
                BaseForm.GetSystemDataHandler(p_guid).MainFormInstance.Handle,
                  BaseForm.GetSystemDataHandler(p_guid).StrategyName,
                  ISNODZHMode);
            ProcessStartInfo startInfo
                = new ProcessStartInfo(Application.StartupPath + @"\LuaJIT\VMSSLua.exe", parameters);

            Process process
                = new Process();
            process.StartInfo = startInfo;
            // The process object is not kept. From here on, the child is reached only through the
            // IPC server and client.
            process.Start();
            // Polls every 100 ms with no time limit. The constructor returns only after
            // IVMLuaStarted or SM_Server_VMLuaStartedEvent receives code 0.
            while (!m_isVMLuaStarted)
            {
                Thread.Sleep(100);
            }
        }
        //*********sm的事件方法*********
        #region
        private void SM_Server_VMLuaStartedEvent(int errorCode)
        {
            // A non-zero code leaves the flag false and does not connect the client.
            if (errorCode == 0)
            {
                // Connects first, so the flag becomes true only after the connection call has
                // returned.
                RMClient4VMLua.GetInstance().ConnectIpcVMLuaServer(BaseForm.GetSystemDataHandler(guid).Guid);
                m_isVMLuaStarted = true;
            }
        }

        /// <summary>
        /// Snapshot of the data handler's strategy fields for the child process. IGetStrategyInfo
        /// returns this object.
        /// </summary>
        private StrategyInfo SM_Server_GetStrategyInfoEvent()
        {
            return new StrategyInfo()
            {
                StrategyGUID = BaseForm.GetSystemDataHandler(guid).StrategyGUID,
                StrategyID = BaseForm.GetSystemDataHandler(guid).StrategyID,
                StrategyName = BaseForm.GetSystemDataHandler(guid).StrategyName,
                VMLuaFileName = BaseForm.GetSystemDataHandler(guid).LuaFileName,
                LuaFileIsEncrypted=BaseForm.GetSystemDataHandler(guid).LuaFileIsEncrypted,
                IsEncode= BaseForm.GetSystemDataHandler(guid).IsEncode,
            };

        }
        #endregion
        //*********LuaName的事件方法*********
        #region
        private void m_luaVM_OnError(int errorCode, string errorMsg)
        {
            // Combines the code and text into one message box string.
            string sb = "错误代码：" + errorCode + "   错误内容：" + errorMsg;
            LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(sb);
        }

        private void m_luaVM_OnSwapMemory()
        {
            this.SwapMemory();
        }

        /// <summary>
        /// These m_luaVM_On* handlers each forward one local VM callback to the public method with
        /// the same role and add no logic of their own.
        /// </summary>
        private void m_luaVM_OnSControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            ControlSS(operationType, portfolioID, strategyID, versionID);
        }

        private int m_luaVM_OnRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            return RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
        }

        private void m_luaVM_OnSendToUIScript(string eventID, LuaCLI.LuaTable obj)
        {
            SendToUIScript(eventID, obj);
        }

        private string m_luaVM_OnDealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            return DealInEvent(portfolioID, strategyID, versionID, eventID, fields);
        }

        private string m_luaVM_OnGetStrategyGUID()
        {
            return GetStrategyGUID();
        }

        private void m_luaVM_OnWriteAplLog(string logString)
        {
            WriteAplLog(logString);
        }

        private bool m_luaVM_OnSendToUIWithCond(string eventID, string condition, LuaCLI.LuaTable obj)
        {
            return SendToUIWithCond(eventID, condition, obj);
        }

        private void m_luaVM_OnStopTimerByName(string name)
        {
            StopTimerByName(name);
        }

        private void m_luaVM_OnRegisterTimerByName(string name, string interval, string functions)
        {
            RegisterTimerByName(name, interval, functions);
        }

        private void m_luaVM_OnLuaCallSendToUI(string eventID, LuaCLI.LuaValue data)
        {
            SendToUI(eventID, data);
        }

        private string m_luaVM_OnGetStrategyConfigDataPath()
        {
            return GetStrategyConfigDataPath();
        }
        #endregion
        //*********接口方法*********
        #region
        /// <summary>
        /// 释放资源
        /// </summary>
        public   void Dispose()
        {
            // Makes Dispose idempotent.
            if (m_IsDisposed)
                return;
            try
            {
                // Asks the child's server, looked up by the handler Guid, to dispose its Lua VM. A
                // failure is logged and teardown continues.
                RMClient4VMLua.GetInstance().VMLua_ServerDic[BaseForm.GetSystemDataHandler(this.guid).Guid].DisposeLuaVM(BaseForm.GetSystemDataHandler(this.guid).Guid);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            try
            {
                string serverName = BaseForm.GetSystemDataHandler(guid).Guid;
                // Stops the IPC server opened in the constructor. m_IsDisposed is set afterwards
                // even if either step failed.
                RMServer4SM.GetInstance().StopIpcSMServer(serverName);

            }
            catch (Exception ex)
            {

                log.Error(ex);
            }

            m_IsDisposed = true;
        }

        /// <summary>
        /// 初始化LUA路径
        /// </summary>
        private void GetInitialPath()
        {
            string userModelPath = string.Empty;
            string systemModelPath = string.Empty;
            string dzhlocalresource = string.Empty;
            string dzhpublicpath = string.Empty;
            string commondata = string.Empty;
            string sourcePath = string.Empty;
            // DTSTools fills six strings that are used together below.
            DTSTools.GetLuaInitialPath(out userModelPath, out systemModelPath, out dzhlocalresource, out dzhpublicpath, out commondata, out sourcePath);

            // The six values are joined with single spaces and run as one Lua chunk, so together
            // they must form valid Lua statements.
            m_luaVM.DoString(userModelPath + " " + systemModelPath + " " + dzhlocalresource + " " + dzhpublicpath + " " + commondata + " " + sourcePath);

            // 这句用来检验ｐａｔｈ是否设置成功！
            m_luaVM.DoString(" return package.path;");

            // Loads the API module for the current mode before dp_Async.
            if (CommonClass.IsNoDZHMode())
            {
                m_luaVM.DoString(" require(\"LAPI_NOGW\")");
            }
            else
            {
                m_luaVM.DoString(" require(\"LAPI\")");
            }
            m_luaVM.DoString(" require(\"dp_Async\")");

            // The main form handle goes to Lua as a number, which is a double, built from ToInt64.
            LuaCLI.LuaValue h = new LuaCLI.LuaValue();
            h.ValueType = LuaValueType.NUMBER;
            h.numValue = BaseForm.GetSystemDataHandler(guid).MainFormInstance.Handle.ToInt64();
            LuaCLI.LuaValue[] results;
            // Calls the Lua function _SetMainFormHandle with the handle as its only argument. The
            // returned values are not used.
            m_luaVM.ExecuteFunction("_SetMainFormHandle", out results, h);
        }

        /// <summary>
        /// 完成策略参数的初始化。
        /// 
        /// 因为发送第一个事件时要需要添加版本、策略，组合参数！
        /// </summary>
        /// <param name="gdsFileName"></param>
        private void InitialSSParamValue(string gdsFileName)
        {
            // A missing file returns without touching the Lua state.
            if (!File.Exists(gdsFileName)) return;
            XmlDocument doc = new XmlDocument();
            doc.Load(gdsFileName);

            // Replaces the Lua global __args with a new empty table, discarding anything it held
            // before.
            m_luaVM.DoString("__args = {}");

        }

        #endregion
        //*********SM自身方法*********
        #region
        public string QuerySMData(string tableName, string condition)
        {
            // Returns an empty string when DTSTools finds no rows or returns null.
            DataRow[] drs = DTSTools.QuerySMData(tableName, condition);
            if (drs != null && drs.Length > 0)
            {
                // Clone copies only the schema. ImportRow then copies each row into that schema.
                // For example, two rows with columns Code and Name serialize as
                // [{"Code":"1","Name":"a"},{"Code":"2","Name":"b"}].
                DataTable dt = drs[0].Table.Clone();
                foreach (DataRow dr in drs)
                {
                    dt.ImportRow(dr);
                }
                var s= JsonConvert.SerializeObject(dt);
                return s;
            }
            return string.Empty;
        }
        /// <summary>
        /// Builds a column-major Lua table of strings. For example, rows (A=1,B=x) and (A=2,B=y)
        /// become t.A={[1]="1",[2]="2"} and t.B={[1]="x",[2]="y"}. The method returns null for null
        /// or empty input.
        /// </summary>
        private LuaTable GetLuaTableFromDataRow(DataRow[] drs)
        {

            LuaTable t = null;
            if (drs != null && drs.Length > 0)
            {

                t = new LuaTable();
                // The first pass seeds every column with an empty sub-table, so the TABLE check
                // further down holds for each column.
                foreach (DataColumn dc in drs[0].Table.Columns)
                {
                    LuaValue key1 = new LuaValue();
                    LuaTable tableValue1 = new LuaTable();
                    key1.ValueType = LuaValueType.TABLE;
                    key1.tableValue = tableValue1;
                    t[dc.ColumnName] = key1;
                }
                // Row index starts at 1 to match Lua's 1-based arrays and advances once per row.
                int j = 1;
                foreach (DataRow dr in drs)
                {
                    foreach (DataColumn dc in drs[0].Table.Columns)
                    {
                        // A database null becomes an empty string through DBNull's ToString.
                        string value = dr[dc.ColumnName] != null ? dr[dc.ColumnName].ToString() : string.Empty;
                        if (t[dc.ColumnName].ValueType == LuaValueType.TABLE)
                        {
                            LuaValue key = new LuaValue();
                            key.ValueType = LuaValueType.NUMBER;
                            key.numValue = j;
                            LuaValue tableValue = new LuaValue();
                            tableValue.ValueType = LuaValueType.STRING;
                            tableValue.strValue = value;
                            t[dc.ColumnName].tableValue[key] = tableValue;
                        }
                    }
                    j++;
                }
            }

            return t;
        }
        public LuaCLI.LuaTable GetStrategyInfo()
        {

            // Null fields become empty strings, so each entry below is created as a string
            // LuaValue.
            SystemDataHanlder sdh = BaseForm.GetSystemDataHandler(guid);
            string strategyGUID = sdh.StrategyGUID != null ? sdh.StrategyGUID : string.Empty;
            string strategyName = sdh.StrategyName != null ? sdh.StrategyName : string.Empty;
            string userVersionID = sdh.StrategyUserVersion != null ? sdh.StrategyUserVersion : string.Empty;
            string versionID = sdh.VersionID != null ? sdh.VersionID : string.Empty;
            string userID = CallBackClass.OwnerID;
            string userName = CallBackClass.OwnerName;
            string strategyPath = sdh.LuaFileName != null ? sdh.LuaFileName : string.Empty;

            LuaTable stategyInfoTable = new LuaTable();
            stategyInfoTable["StrategyGUID"] = new LuaValue(strategyGUID);
            stategyInfoTable["StrategyName"] = new LuaValue(strategyName);
            stategyInfoTable["VersionID4VMLua"] = new LuaValue(userVersionID);//Lua中策略的用户版本号。用户策略名+用户版本号构成2进程中的唯一的策略ID。
            stategyInfoTable["VersionID4L2C"] = new LuaValue(versionID);
            stategyInfoTable["UserID"] = new LuaValue(userID);
            stategyInfoTable["UserName"] = new LuaValue(userName);
            stategyInfoTable["StrategyPath"] = new LuaValue(strategyPath);
            // Database folder is the directory from CallBackClass with \DB appended.
            stategyInfoTable["DBPath"] = new LuaValue(CallBackClass.GetDBDirectory() + "\\DB");
            stategyInfoTable["MainPath"] = new LuaValue(Application.StartupPath);
            // The enum is cast to int and then to double, because Lua numbers are doubles.
            stategyInfoTable["ClientMode"] = new LuaValue((double)(int)sdh.ClientMode);
            // "1" in no-DZH mode and "0" otherwise.
            stategyInfoTable["IsNoDZHMode"] = new LuaValue(CommonClass.IsNoDZHMode() ? "1" : "0");
            return stategyInfoTable;
        }

        /// <summary>
        /// 获取运行时IVersion策略配置文件的缓存路径
        /// </summary>
        /// <returns>返回策略对应的配置文件缓存路径</returns>
        public string GetStrategyConfigDataPath()
        {
            String path = Application.ExecutablePath;
            // Keeps the executable's folder including the trailing backslash. For example,
            // C:\App\Main.exe becomes C:\App\.
            path = path.Substring(0, path.LastIndexOf("\\") + 1);
            // The GUID comes through the dialog workspace's form, not through
            // GetSystemDataHandler.
            string strategyID = BaseForm.GetDialogWorkSpace(guid).FormInstance.GetSystemDataHandler().StrategyGUID;//获取策略标识

            // For example, C:\App\ with GUID abc gives C:\App\data\abc\. The folder is created
            // when it is missing.
            path = path + "data\\" + strategyID + "\\";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
        /// <summary>
        /// Send data to Given event event listeners!
        /// </summary>
        /// <param name="eventId"></param>
        public bool SendToUI(string eventID, Object obj)
        {
            // Stays false when there are no workspaces. Otherwise the loop overwrites it, so the
            // method returns the last workspace's result. For example, three workspaces answering
            // true, true, false give false.
            bool sendResult = false;
            Dictionary<string, DialogWorkSpace> lists;
            DialogWorkSpace[] tmpList;
            lock (m_Lock4SendToUI)
            {
                lists = BaseForm.GetAllDialogWorkSpace(guid);
                // No workspace collection for this guid means a debug log entry and false.
                if (lists == null)
                {
                    log.Debug(
                        string.Format(
                        "SendToUI失败，eventId:{0}",
                        eventID));
                    return sendResult;
                }

                // Copies the values into a fresh array, so dispatch goes through a snapshot rather
                // than the live dictionary.
                tmpList = new DialogWorkSpace[lists.Count];
                lists.Values.CopyTo(tmpList, 0);
                foreach (DialogWorkSpace aHandler in tmpList)
                {
                    sendResult = aHandler.LuaDataDispatcher.SendDataToListener(eventID, string.Empty, obj);

                }
                tmpList = null;
            }
            return sendResult;
        }

        /// <summary>
        /// 给UIScript模块发送消息，有别于SendToUI，消息传递给UIScript模块后，不再进行数据分发，进行简单处理
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="obj"></param>
        public void SendToUIScript(string eventID, Object obj)
        {

            lock (m_Lock4SendToUIScript)
            {
                Dictionary<string, DialogWorkSpace> lists= BaseForm.GetAllDialogWorkSpace(guid);
                if (lists == null)
                {
                    log.Debug(string.Format("SendToUIScript失败，eventId:{0}", eventID));
                    return;
                }
                // Keeps one reusable array per workspace count. For example, every call that finds
                // two workspaces refills the same two-slot array. This reuse stays within
                // m_Lock4SendToUIScript.
                if (!m_dicDW4SendToUIScript.ContainsKey(lists.Count))
                {
                    m_dicDW4SendToUIScript[lists.Count]= new DialogWorkSpace[lists.Count];
                }
                DialogWorkSpace[] tmpList = m_dicDW4SendToUIScript[lists.Count];
                lists.Values.CopyTo(tmpList, 0);
                foreach (DialogWorkSpace aHandler in tmpList)
                {
                    
                        // Unlike SendToUI, each listener's result is ignored and nothing is
                        // returned.
                        aHandler.LuaDataDispatcher.SendDataToListenerObject(eventID, string.Empty, obj);

                    
                }
                tmpList = null;

            }
           
          
        }

        /// <summary>
        /// 带条件的SendToUI
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool SendToUIWithCond(string eventID, string condition, Object obj)
        {
            bool sendResult;
            lock (m_Lock4SendToUI)
            {
                // Sends only to the single workspace returned by GetDialogWorkSpace and passes the
                // condition along. It takes the same lock as SendToUI.
                sendResult = BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendDataToListener(eventID, condition, obj);
            }
            return sendResult;
        }

        //<summary>
        //DataApi.MarketData["Server"]["DailyData"]({ args = { P = { name = "000559", },  },  callbacks = {
        //    ReceiveData = function(__query, __error, _data)
        //       if __error ~= nil then   end
        //    end,
        //  },
        //}
        //)
        //</summary>  
        //参数： requestString ,"{ args = {C={}, SC={}, P={name="000559",...},},callbacks={ReceiveData=function(__query,__error,_data) if __error~=nil then end end,},}"
        //返回： string  
        //功能：发送请求
        public string GetDataLua(string requestString)
        {
            string result = string.Empty;

            // Synchronous request: the data arrives through the out parameter, and the returned
            // request ID is only logged, despite the "result" label in the format string.
            int requestID = DZHDataManager.GetInstance().SyncReqData(requestString, out result);
            log.InfoFormat("requestString:{0},result:{1}", requestString, requestID);
            return result;
        }
        public void RegisterTimerByName(string name, string interval, string functions)
        {
            // Splits on semicolons and drops empty pieces. For example, "f1;;f2;" gives
            // ["f1","f2"].
            string[] functionA = functions.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(Loop);
            Thread thr = new Thread(pts);
            thr.IsBackground = true;
            // Loop unpacks this array: element 0 is the interval string and element 1 is the
            // function name array.
            object[] p = { interval, functionA };
            // The thread is already running before it is recorded in threadDic.
            thr.Start(p);
            // An existing name gets the new thread added to its list, so two registrations give
            // two independent loops.
            if (threadDic.ContainsKey(name))
            {
                if (threadDic[name] != null)
                {
                    threadDic[name].Add(thr);
                }
            }
            else
            {
                List<Thread> t = new List<Thread>();
                t.Add(thr);
                threadDic[name] = t;
            }

        }

        /// <summary>
        /// 取消数据请求
        /// </summary>
        public void UnRegisterData(int requestID)
        {
            // Cancels at the data manager first, then drops the local mappings.
            DZHDataManager.GetInstance().CancelReq(requestID);
            List<string> lstKey = new List<string>();
            // Keys are collected first and removed in a second pass, because removing from a
            // Dictionary while enumerating it throws.
            foreach (var item in this.m_requestStringDic)
            {
                if (item.Value.Equals(requestID))
                {
                    var key = item.Key;
                    lstKey.Add(key);
                }
            }
            foreach (var item in lstKey)
            {
                m_requestStringDic.Remove(item);
            }
        }

        public void StopTimerByName(string name)
        {
            if (threadDic != null && threadDic.ContainsKey(name))
            {
                List<Thread> ListThr = threadDic[name];
                if (ListThr != null && ListThr.Count > 0)
                {
                    foreach (Thread thr in ListThr)
                    {
                        if (thr != null && thr.IsAlive)
                        {
                            // Aborts every live thread under the name. The threads stay listed in
                            // threadDic afterwards, and Loop's catch block logs the resulting
                            // abort exception.
                            thr.Abort();
                        }

                    }
                }
            }
        }
        public void WriteAplLog(string logString)
        {
            // The strategy logger is created the first time something is written to it.
            if (m_StrategyLog == null)
            {
                InitializeSSLog();
            }
            m_StrategyLog.Info(logString);
        }
        public void LuaDebugger()
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string GetStrategyGUID()
        {
            // Returns an empty string when there is no data handler for this guid.
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                return string.Empty;
            }
            else
            {
                return BaseForm.GetSystemDataHandler(guid).StrategyGUID;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="fields"></param>
        /// <returns></returns>
        public string DealInEvent(string portfolioID, string strategyID, string versionID, string eventID, Object fields)
        {
            //自动补全联入策略的PortfolioID和VersionID的信息
            //DealInEvent参数中策略ID不能为空
            if (strategyID == null)
            {
                // Only null is rejected. An empty strategyID skips the ID completion below but
                // still goes on through the mapping and sending steps.
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("策略Lua _DealInEven的参数EventID:" + eventID + ", strategyID 不能为空。");
                return string.Empty;
            }
            // Without a data handler, the method returns an empty string and sends nothing.
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                return string.Empty;
            }

            if (strategyID != "")
            {
                // When portfolio or version is blank, both are looked up from the database for the
                // user's strategy.
                if (portfolioID == "" || versionID == "")
                {
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userID,
                     portfolioID,
                     strategyID,
                     versionID);
                    // An incomplete lookup returns "1050".
                    if (psv.portfolioID == "" || psv.versionID == "")
                    {
                        return "1050";
                    }
                    portfolioID = psv.portfolioID;
                    versionID = psv.versionID;
                }
            }

            // 如果策略联入策略时输入了用户自己的组合、策略和版本，则将其转换为平台生成的组合、策略和版本
            portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
            // Converts the user's own portfolio, strategy and version IDs into the
            // platform-generated ones.
            strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
            versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);

            // The table check comes after StartPSVIfStoppedOrNoStatus, so a bad fields argument
            // still reports "1050". A failed send goes to the exception log, and an empty string is
            // returned once the other entities are sent.
            if (!(fields is LuaTable))
            {
                // This check runs before StartPSVIfStoppedOrNoStatus. A non-table fields value
                // shows this message and returns "1050" without starting anything.
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("最后一个参数必须是LuaTable！");
                return "1050";
            }

            //如果策略处于监控状态，则不启动，如果策略处于停止或者没有状态，则生成策略实例并启动
            DTSTools.StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, guid);
            LuaTable lt = fields as LuaTable;
            // Each dictionary is one event record, and one ControlSSBean is sent per record.
            List<Dictionary<String, String>> dicList = GetFieldValueFromLuaTable(lt);
            bool sendFailed = false;
            foreach (Dictionary<String, String> dicInfo in dicList)
            {
                ControlSSBean ss = new ControlSSBean();
                ss.InEventPortfolioID = portfolioID;
                ss.InEventStrategyID = strategyID;
                ss.InEventVersionID = versionID;
                ss.InEventEventID = eventID;

                try
                {
                    // lua配置中 联入事件与C中语义不匹配 应该设为 策略 因为是取 名字为strategyID的策略信息 
                    int subScriptionHandle = LuaFrameWork.SystemFile.MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, strategyID,
                        eventID, versionID);

                    foreach (string key in dicInfo.Keys)
                    {
                        int type = 0;
                        int index = 0;

                        // getFieldAttr reports the field's type code for the subscription. Codes
                        // 0, 1, 2 and 3 map to int, double and string, and any other code drops
                        // the field.
                        LuaFrameWork.SystemFile.MethodFormCppDll.getFieldAttr(subScriptionHandle, key, ref type, ref index);
                        switch (type)
                        {
                            case 0:
                                int intTemp = 0;
                                // A value that fails to parse leaves 0. For example, "abc" in an
                                // int field is sent as 0, and the same applies to doubles.
                                int.TryParse(dicInfo[key].ToString(), out intTemp);
                                ss.InEventIntDic[key] = intTemp;
                                break;
                            case 1:
                                double doubleTemp = 0;
                                double.TryParse(dicInfo[key].ToString(), out doubleTemp);
                                ss.InEventDoubleDic[key] = doubleTemp;
                                break;
                            case 2:
                            case 3:
                                ss.InEventCharDic[key] = dicInfo[key].ToString();
                                break;
                            default:
                                break;
                        }
                    }
                    // Releases the subscription handle once all fields of this record are typed.
                    LuaFrameWork.SystemFile.MethodFormCppDll.deleteEvent(subScriptionHandle);//取消联入事件后删除缓存列表。

                    ControlSSInstance.GetInstance().SendInEvent(ss);
                }
                catch (Exception e)
                {
                    // A failed record is logged and marked, and the loop continues with the next
                    // record.
                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "SendInEvent", e);
                    sendFailed = true;
                }
            }
            // Returns "0000" only when every record was sent. For example, if the second of three
            // records throws, the first and third are still sent and the result is an empty
            // string.
            return sendFailed ? string.Empty : "0000";

        }

        private List<Dictionary<String, String>> GetFieldValueFromLuaTable(LuaTable lt)
        {
            List<Dictionary<String, String>> lstDic = new List<Dictionary<string, string>>();
            bool isList = false;
            // The list form is chosen when any key, not any value, is itself a table.
            foreach (LuaValue key in lt.Keys)
            {
                if (key.ValueType == LuaValueType.TABLE)
                {
                    isList = true;
                    break;
                }
            }
            if (!isList)
            {
                Dictionary<String, String> dic = new Dictionary<string, string>();
                foreach (LuaValue key in lt.Keys)
                {
                    // A flat table becomes one dictionary of stringified keys and values. For
                    // example, {price=10, code="A"} gives one record.
                    dic[key.ToString()] = lt[key].ToString();
                }
                lstDic.Add(dic);
            }
            else
            {
                // The list form is delegated to DTSTools. Records are added in the order its
                // dictionary enumerates its keys.
                Dictionary<int, Dictionary<string, string>> dicTbl = DTSTools.GetFieldValueListFromLuaTable(lt);
                foreach (int index in dicTbl.Keys)
                {
                    lstDic.Add(dicTbl[index]);
                }
            }
            return lstDic;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="cbFuncName"></param>
        /// <returns></returns>
        public int RegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                // Returns -1 when there is no data handler or the database lookup cannot fill in
                // the portfolio and version. This uses the same completion and mapping steps as
                // DealInEvent.
                return -1;
            }

            //自动补全联入策略的PortfolioID和VersionID的信息
            if (strategyID != "")
            {
                if (portfolioID == "" || versionID == "")
                {
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userID,
                     portfolioID,
                     strategyID,
                     versionID);
                    if (psv.portfolioID == "" || psv.versionID == "")
                    {
                        return -1;
                    }
                    portfolioID = psv.portfolioID;
                    versionID = psv.versionID;
                }
            }

            // 如果策略联入策略时输入了用户自己的组合、策略和版本，则将其转换为平台生成的组合、策略和版本
            portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
            strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
            versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);

            //如果策略处于监控状态，则不启动，如果策略处于停止或者没有状态，则生成策略实例并启动
            DTSTools.StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, guid);
            // The listener receives this instance and the guid. Its RequestID becomes both the
            // dictionary key and the return value.
            OutEventListener4PureLua cbHandler
                = new OutEventListener4PureLua(portfolioID, strategyID, versionID, eventID, condition, cbFuncName, this, guid);
            lock (outEventListenerList)
            {
                outEventListenerList[cbHandler.RequestID] = cbHandler;

            }
            return cbHandler.RequestID;
        }

        public void ControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            // Defaults to Query, so an unrecognised code such as "3" is treated as "0".
            SSEnum @sSEnum = SSEnum.Query;//0

            switch (operationType)
            {
                case "-1":
                    sSEnum = SSEnum.ForciblyQuery;
                    break;
                case "0":
                    sSEnum = SSEnum.Query;
                    break;
                case "1":
                    sSEnum = SSEnum.Start;
                    break;
                case "2":
                    sSEnum = SSEnum.Stop;
                    break;
                default:
                    break;
            }
            CallBackClass.ControlSS(sSEnum, portfolioID, strategyID, versionID);
        }

        public void RefreshOutEventByRequestID(int requestID, string condition)
        {
            // Unknown request IDs are ignored. The cast matches what RegistOutEvent stores.
            if (outEventListenerList.ContainsKey(requestID))
            {
                OutEventListener4PureLua handler = (OutEventListener4PureLua)outEventListenerList[requestID];
                handler.RefreshOutEvent(condition);
            }
        }

        public void SwapMemory()
        {
            IntPtr pHandle = GetCurrentProcess();
            // Trims the process working set through the imported API. The returned bool is
            // ignored.
            SetProcessWorkingSetSize(pHandle, -1, -1);
            log.Debug("Call SwapMemory()");
        }
        public  void UnrequestEvent( string portfolioID, string strategyID, string versionID, string eventID, int requestID)
        {
            // Passes the listener dictionary and guid to DTSTools, which handles the request.
            DTSTools.UnrequestEvent(portfolioID, strategyID, versionID, eventID, requestID, outEventListenerList, this.guid);
        }
        #endregion
        #region 策略方法
        public void DoFunction(object obj)
        {
            // Expects object[]{function name, string[] args}. Loop fills only element 0, so timer
            // calls run with null arguments.
            object[] objA = obj as object[];
            Execute(objA[0].ToString(), objA[1] as string[]);
        }
        private delegate void DoFunctionDelegate(object obj);

        internal void Loop(object obj)
        {
            try
            {
                object[] p = obj as object[];
                // An unparsable interval falls back to 1000 ms. For example, "500" gives 500 and
                // "abc" gives 1000.
                int interval = 1000;
                if (!int.TryParse(p[0].ToString(), out interval))
                {
                    interval = 1000;
                }
                while (loopFlag)
                {
                    string[] functionA = p[1] as string[];
                    foreach (string function in functionA)
                    {
                        // Functions are posted only once the form has a window handle, which
                        // BeginInvoke needs. Functions skipped in a round are not retried until
                        // the next round.
                        if (BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                        {
                            object[] o = new object[2];
                            o[0] = function;

                            // BeginInvoke queues DoFunction on the UI thread and returns at once,
                            // so the timer thread never waits for the Lua call to finish.
                            BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new DoFunctionDelegate(this.DoFunction), new object[] { o });
                        }
                    }
                    // The interval is counted from the moment the functions are posted, not from
                    // when they finish.
                    Thread.Sleep(interval);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        internal object[] DoFile(string luaFileName)
        {

            object[] result = null;
            // Uses the same lock as ExecuteFunction, so loading the file and function calls to the
            // child cannot interleave.
            lock (m_Lock4ExecuteFunction)
            {
                // The path is only checked for existence here. DoLuaFile itself takes no argument.
                if (!File.Exists(luaFileName))
                {
                    LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show(string.Format("Lua文件：{0} 不存在，无法执行策略。", luaFileName));
                    return result;
                }
                result = null;
                try {
                    // Any exception from the remote call is logged, and the method returns null.
                    result = RMClient4VMLua.GetInstance().VMLua_ServerDic[BaseForm.GetSystemDataHandler(this.guid).Guid].DoLuaFile();
                }
                catch (Exception ex)
            {
                log.Error(ex);
            }

            }

            return result;
        }

        public bool Execute(string function, string[] args)
        {
            // An empty name returns false without calling out.
            if (function.Length <= 0) return false;

            object[] results = ExecuteFunction(function,args);
            // Null covers both a call that threw and a call that returned no result array.
            if (results == null)
            {
                return false;
            }
            return true;
        }

        public object[] ExecuteFunction(string function, params object[] args)
        {
            object[] results = null; 
            lock (m_Lock4ExecuteFunction)
            {
                // An empty name returns null, still inside the lock.
                if (function.Length <= 0) return results;

                results = null;
                try
                {
                    // Looks up the child's server by the handler Guid and forwards the arguments.
                    // Any exception is logged and null is returned.
                    results = RMClient4VMLua.GetInstance().VMLua_ServerDic[BaseForm.GetSystemDataHandler(this.guid).Guid].ExecuteFunction(function, args);
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            return results;
        }
        #endregion

        #region 初始化SS Log
        private void InitializeSSLog()
        {
            // Base path is Logs\SS_<strategy name> under the startup folder. The date pattern
            // below is appended to it.
            String logPath = System.Windows.Forms.Application.StartupPath + @"\Logs\SS_" + BaseForm.GetSystemDataHandler(guid).StrategyName;
            if (m_StrategyLog != null)
            {
                return;
            }
            // One log4net repository per strategy name, reused by any later instance with the same
            // name.
            string repositoryName = "SSRepository" + BaseForm.GetSystemDataHandler(guid).StrategyName;
            ILoggerRepository curRepository = null;
            ILoggerRepository[] allRepository = LogManager.GetAllRepositories();
            bool repositoryExists = false;
            //应用程序logs文件夹
            foreach (ILoggerRepository repository in allRepository)
            {
                if (repository.Name == repositoryName)
                {
                    repositoryExists = true;
                    break;
                }
            }
            if (!repositoryExists)
            {
                curRepository = LogManager.CreateRepository(repositoryName);

                RollingFileAppender roller = new RollingFileAppender();
                PatternLayout patternLayout = new PatternLayout("%d [%t] %-5p %c (%L) - %m%n");

                patternLayout.Header = "\r\n----------------------header--------------------------\r\n";
                patternLayout.Footer = "\r\n----------------------footer--------------------------\r\n";
                roller.Layout = patternLayout;
                roller.File = logPath;
                // With a non-static file name, the active file is the base path followed by . plus
                // yyyyMMdd plus .log.
                roller.StaticLogFileName = false;
                roller.DatePattern = "'.'yyyyMMdd'.log'";
                // Composite rolls by both date and size, with a new file after 20MB. A
                // MaxSizeRollBackups of -1 keeps backups without limit.
                roller.RollingStyle = RollingFileAppender.RollingMode.Composite;
                roller.MaxSizeRollBackups = -1;
                roller.MaximumFileSize = "20MB";
                roller.AppendToFile = true;
                roller.Threshold = Level.All;
                roller.ActivateOptions();
                // Attaches the appender only when the repository is new, so repeated
                // initialisation does not duplicate output.
                log4net.Config.BasicConfigurator.Configure(curRepository, roller);
            }
            else
            {
                curRepository = LogManager.GetRepository(repositoryName);
            }

            // The strategy logger is named SSLog inside the per-strategy repository.
            m_StrategyLog = LogManager.GetLogger(curRepository.Name, "SSLog");
        }
        #endregion

        #region IVMLua Member

        /// <summary>
        /// These I-prefixed members are the interface entry points the child process calls. Each
        /// one forwards to the matching public method.
        /// </summary>
        public bool ISendToUI(string eventID, object obj)
        {
            return SendToUI(eventID, obj);
        }

        public bool ISendToUIWithCond(string eventID, string condition, object obj)
        {
           return SendToUIWithCond(eventID,condition,obj);
        }

        public StrategyInfo IGetStrategyInfo()
        {
            return SM_Server_GetStrategyInfoEvent();
        }

        public string IDealInEvent(string portfolioID, string strategyID, string versionID, string eventID, object fields)
        {
            return DealInEvent(portfolioID, strategyID, versionID, eventID, fields);
        }
        public void ISendToUIScript(string eventID, Object obj)
        {
            SendToUIScript(eventID, obj);
        }

        public int IRegistOutEvent(string portfolioID, string strategyID, string versionID, string eventID, string condition, string cbFuncName)
        {
            return RegistOutEvent(portfolioID, strategyID, versionID, eventID, condition, cbFuncName);
        }

        public void IControlSS(string operationType, string portfolioID, string strategyID, string versionID)
        {
            ControlSS(operationType, portfolioID, strategyID, versionID);
        }

        /// <summary>
        /// Same behaviour as SM_Server_VMLuaStartedEvent. Code 0 connects the client and releases
        /// the wait in StartVMLuaProcess.
        /// </summary>
        public void IVMLuaStarted(int errorCode)
        {
            if (errorCode == 0)
            {
                RMClient4VMLua.GetInstance().ConnectIpcVMLuaServer(BaseForm.GetSystemDataHandler(guid).Guid);
                m_isVMLuaStarted = true;
            }
        }

        /// <summary>
        /// Returns the LuaTable form of the strategy details, while IGetStrategyInfo returns a
        /// StrategyInfo object.
        /// </summary>
        public LuaCLI.LuaTable IGetStrategyInfo4LuaTable()
        {
          return  GetStrategyInfo();
        }

        public string IQuerySMData(string tableName, string condition)
        {
            return QuerySMData(tableName, condition);
        }
        #endregion
    }
}
