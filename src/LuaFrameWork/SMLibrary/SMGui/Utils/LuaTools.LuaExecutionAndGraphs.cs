/*
 * Connects the Lua VM with the host UI and does three jobs. It routes strategy input events either
 * to the local dispatcher or to the event helper, after resolving portfolio, strategy and version
 * IDs. It runs Lua functions under the instance's shared Lock4LuaTools lock. It also reads and
 * writes chart data addressed by a dotted target scope. ExecuteFunction is the common path for Lua
 * calls and returns null on every failure path. The graph methods share targetControlsDic as a
 * cache keyed by scope, and the Async variants queue work on the main form's thread with
 * BeginInvoke.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui.CustomerControls.LuaScript;
using StrategyMonitor.SMGui.Utils;
using static LuaFrameWork.SMGui.CustomerControls.DTSWebControl;
using System.Web;
using log4net;

using LuaInterface;
using System.Runtime.InteropServices;

using LuaFrameWork;

#endregion

namespace SMLibrary.SMGui.Utils
{
    /// <summary>
    /// Lua工具
    /// </summary>
    /// <remarks>
    /// 管理 Lua 对象创建,对象导出到 Lua 中,Lua 中执行脚本.
    /// </remarks>
    public partial class LuaTools
    {
        /// <summary>
        /// paramer[0]=portfolioID,[1]=strategyID,[2]=versionID,[3]=eventID,[4]="",[5]=CTableValueWrap.
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="lt"></param>
        /// <param name="luaCBFunction">自定义lua事件回掉函数名</param>
        public void DealInEventCallBack(string portfolioID, string strategyID, string versionID, string eventID, object lt, string luaCBFunction)
        {
            // Server run mode (DTSServerRunSS) with a dialog workspace present sends events
            // through the event helper. Every other combination falls to the local branch,
            // including a missing workspace. Each BaseForm.GetSystemDataHandler(guid) call looks
            // the handler up again by this instance's guid.
            if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetSystemDataHandler(guid).StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                // An empty strategy ID targets the current instance, whose IDs come from the
                // system data handler. The event is re-sent under the fixed ID "_LuaInputEvent",
                // and the caller's eventID travels inside the payload as the logical EventID.
                if (strategyID == "")
                {
                    portfolioID = BaseForm.GetSystemDataHandler(guid).PortfolioID;
                    strategyID = BaseForm.GetSystemDataHandler(guid).StrategyID;
                    versionID = BaseForm.GetSystemDataHandler(guid).VersionID;
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    DealInEventSub(portfolioID, strategyID, versionID, "_LuaInputEvent", eventID, lt, luaCBFunction);
                }
                else
                {
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    // Caller-supplied IDs are mapped through the system data handler first.
                    // Whether the database lookup below runs depends on whether the mapped
                    // portfolio or version comes back empty.
                    strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                    portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                    versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);
                    log.DebugFormat("before p:{0},s:{1},v:{2},u:{3}", portfolioID, strategyID, versionID, userID);
                    // When the mapping leaves the portfolio or version empty, they are filled from
                    // the database record for this user and strategy. If that record has no
                    // portfolio or version either, the event is dropped with no log line and no
                    // message.
                    if (portfolioID == "" || versionID == "")
                    {
                        CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (psv.portfolioID == "" || psv.versionID == "")
                        {
                            return;
                        }
                        else
                        {
                            portfolioID = psv.portfolioID;
                            versionID = psv.versionID;
                        }
                    }
                    log.DebugFormat("after p:{0},s:{1},v:{2}", portfolioID, strategyID, versionID);
                    // This happens only in the server run mode branch: the target instance is
                    // started, if it is stopped or has no status, before the event is delivered to
                    // it.
                    DTSTools.StartPSVIfStoppedOrNoStatus(portfolioID, strategyID, versionID, guid);
                    // 原来的参数：userID ok
                    DTSTools.DealInEvent(portfolioID, strategyID, versionID, eventID, lt, this, luaCBFunction);
                }
            }
            else
            {
                // 当前活动策略实例有自己的LuaDataDispatcher实例
                if (strategyID == "")
                {
                    // In local mode with an empty strategy ID, the raw lt goes straight to this
                    // workspace's LuaDataDispatcher. When the workspace no longer exists, the
                    // event is only logged and is lost.
                    if (BaseForm.GetDialogWorkSpace(guid) != null)
                    {
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventID, lt);
                    }
                    else
                    {
                        log.InfoFormat("dialog workspace is null,event {0} not sent", eventID);
                    }
                }
                else
                {
                    // Local mode with an explicit strategy uses the same ID mapping and database
                    // fallback as the server branch. It does not start the target instance before
                    // calling DealInEvent.
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;

                    strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID);
                    portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID);
                    versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID);

                    log.DebugFormat("before p:{0},s:{1},v:{2}", portfolioID, strategyID, versionID);
                    if (portfolioID == "" || versionID == "")
                    {
                        CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (psv.portfolioID == "" || psv.versionID == "")
                        {
                            return;
                        }
                        else
                        {
                            portfolioID = psv.portfolioID;
                            versionID = psv.versionID;
                        }
                    }
                    log.DebugFormat("after p:{0},s:{1},v:{2}", portfolioID, strategyID, versionID);
                    // 原来的参数：userID ok
                    DTSTools.DealInEvent(portfolioID, strategyID, versionID, eventID, lt, this, luaCBFunction);
                }
            }
        }
        /// <summary>
        /// 后台版本，便于不同人使用
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="lt"></param>
        public void DealInEvent4BgVMSS(string portfolioID, string strategyID, string versionID, string eventID, object lt)
        {
            // This background-VM variant does nothing when no dialog workspace exists. Unlike
            // DealInEventCallBack, it does not map IDs through the system data handler, so only an
            // empty portfolio or version triggers the database lookup.
            if (BaseForm.GetDialogWorkSpace(guid) != null)
            {
                if (strategyID == "")
                {
                    // An empty strategy ID is rejected with a message box instead of defaulting to
                    // the current instance as the callback variant does.
                    BaseMessageBox.Show("策略ID不能为空");
                }
                else
                {
                    string userID = BaseForm.GetSystemDataHandler(guid).UserID;
                    log.DebugFormat("before p:{0},s:{1},v:{2},u:{3}", portfolioID, strategyID, versionID, userID);
                    // 如果portfolioID为空，从数据库中读取PSV信息
                    if (portfolioID == "" || versionID == "")
                    {
                        CallBackClass.PSV psv = DTSTools.GetPSVInfoFromDB(userID, portfolioID, strategyID, versionID);
                        if (psv.portfolioID == "" || psv.versionID == "")
                        {
                            return;
                        }
                        else
                        {
                            portfolioID = psv.portfolioID;
                            versionID = psv.versionID;
                        }
                    }
                    log.DebugFormat("after p:{0},s:{1},v:{2}", portfolioID, strategyID, versionID);
                    // 原来的参数：userID ok
                    DealInEventSub(portfolioID, strategyID, versionID, "_LuaInputEvent", eventID, lt, "");
                }
            }
        }
        /// <summary>
        /// 发送不同的事件
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="lt"></param>
        /// <param name="logicEventID">真实的事件逻辑处理ID</param>
        private void DealInEventSub(string portfolioID, string strategyID, string versionID, string newEventID, string logicEventID, object lt, string luaCBFunction)
        {

            // Builds a two-key payload: EventID holds the logical event and Data holds lt as text.
            // The dispatch itself uses newEventID, so receivers must read the real event from
            // EventID.
            Dictionary<string, string> dicEvent = new Dictionary<string, string>();
            dicEvent["EventID"] = logicEventID;
            // A LuaTable is turned into text by the Lua function "serialize", which must be
            // defined in the loaded script. Any other object uses ToString, so callers must not
            // pass a null lt.
            if (lt is LuaTable)
            {
                object[] args1 = null;
                // Lock4LuaTools is held around the serialize call even though ExecuteFunction
                // takes the same lock again. This works because Monitor locks are reentrant on one
                // thread.
                lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
                {
                    // mod for AddTickByCache error 20150115
                    args1 = ExecuteFunction("serialize", lt);
                }
                // ExecuteFunction returns null on failure, and serialize may return no values.
                // Either case sends an empty Data string instead of aborting the event.
                if (args1 != null && args1.Length > 0)
                {
                    dicEvent["Data"] = args1[0].ToString();
                }
                else
                {
                    dicEvent["Data"] = "";
                    log.Info("parameter(lt) is null or empty string,so event data = empety string");
                }
            }
            else
            {
                dicEvent["Data"] = lt.ToString();
            }
            // 原来的参数：userID ok
            DTSTools.DealInEvent(portfolioID, strategyID, versionID, newEventID, dicEvent, this, luaCBFunction);
        }
        /// <summary>
        /// Lua执行时候所处的平台
        /// </summary>
        public CustomPanel SubPanel
        {
            // The graph methods below also overwrite this field whenever they resolve an uncached
            // target scope. It therefore holds the panel resolved most recently.
            set { subPanel = value; }
            get { return subPanel; }
        }
        /// <summary>
        /// 当前实例的guid
        /// </summary>
        public string Guid
        {
            get { return guid; }
        }
        /// <summary>
        /// 重新根据guid初始化事件目标
        /// </summary>
        /// <param name="pGuid"></param>
        private void SetGuid(string pGuid)
        {
            // guid selects which system data handler, workspace and lock every other method uses.
            // The message listener's event target is updated with it so both refer to the same
            // instance.
            guid = pGuid;
            this.tmsgListener.Guid_Event = guid;
        }
        /// <summary>
        /// 获取锁，用于Lua执行
        /// </summary>
        /// <returns></returns>
        public object GetLock4LuaExecute()
        {
            // Returns null after disposal. Callers that lock on the result must check it first,
            // because lock(null) throws ArgumentNullException.
            if (IsDisposed)
            {
                return null;
            }
            return BaseForm.GetSystemDataHandler(guid).Lock4LuaTools;
        }
        /// <summary>
        /// 返回Lua虚拟机
        /// </summary>
        /// <returns></returns>
        public Lua GetLuaVM()
        {
            // Direct VM access does not take Lock4LuaTools. Callers touching the VM must lock on
            // GetLock4LuaExecute themselves, as ExecuteFunction does internally.
            return lua;
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="function">方法名</param>
        /// <param name="args">方法参数集合，必须为字符串类型的集合</param>
        /// <returns>方法是否执行成功</returns>
        public bool Execute(string function, params string[] args)
        {
            // Success is judged only by a non-null result array from ExecuteFunction, whose
            // failure paths all return null.
            object[] results = ExecuteFunction(function, args);
            if (results == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 在用户界面线程中执行Lua代码，需要返回值的请不要使用该方法
        /// </summary>
        /// <param name="function">Lua Function</param>
        /// <param name="args">Parameter</param>
        public void ExecuteFunctionInUIThread(string function, params object[] args)
        {
            // Nothing happens when the main form has no handle yet or is disposed, because
            // BeginInvoke needs a live handle. The call is queued with IsShowMsgBox false and its
            // results are discarded, so no value reaches the caller.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated && !BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsDisposed)
            {
                // The delegate is created on first use and cached, so repeated calls reuse one
                // delegate instance.
                if (m_ExecuteFunctionDelegate == null)
                {
                    m_ExecuteFunctionDelegate = ExecuteFunction;
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_ExecuteFunctionDelegate, function, false, args);
            }
        }
        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="function">方法名</param>
        /// <param name="args">方法参数集合</param>
        /// <returns></returns>
        public object[] ExecuteFunction(string function, params object[] args)
        {
            // This convenience overload shows a message box when the named function is missing or
            // fails.
            return ExecuteFunction(function, true, args);
        }

        /// <summary>
        /// 执行方法
        /// </summary>
        /// <param name="function">方法名</param>
        /// <param name="IsShowMsgBox">是否弹出消息框</param>
        /// <param name="args">方法参数集合</param>
        /// <returns></returns>
        /// <example>
        /// ParaString myString=luatools.ExecuteFunction("log.info", "我是参数", true, args),这个方法通常用于获取执行结果。
        /// OnPortfolioCloseEvent这样的方法不要调用。
        /// </example>
        public object[] ExecuteFunction(string function, bool IsShowMsgBox, params object[] args)
        {
            object[] results = null;
            // This check comes before the lock, so a disposed instance returns without touching
            // the system data handler.
            if (m_IsDisposed)
            {
                log.Info("m_IsDisposed == true,return without execute function");
                return null;
            }
            LuaFunction func = null;            // lua function
            // All Lua access runs under the per-instance Lock4LuaTools, including the catch
            // blocks. The lock therefore stays held while any error dialog below is open, and
            // other threads waiting on the same lock block until it closes.
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                try
                {
                    if (lua == null)
                    {
                        return null;
                    }

                    if (function.Length <= 0)
                    {
                        log.Info("function name is empty,return without execute function");
                        return null;
                    }

                    // Looks up the global function by name. A missing function is written to the
                    // exception log, and its name is shown in a box only when IsShowMsgBox is
                    // true.
                    func = lua.GetFunction(function);
                    if (func == null)
                    {
                        if (IsShowMsgBox)
                        {
                            BaseMessageBox.Show(function, "Lua执行发生错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Execute(string function, object[] args)", "没有找到Lua方法：" + function);
                        return null;
                    }

                    if (CallBackClass.IsNeedLogs)
                        log.Debug(string.Format("function名称：{0}", function));


                    // args is the params array. A call with no extra arguments receives an empty
                    // array, not null, so the parameterless Call branch runs only when null is
                    // passed explicitly.
                    if (args != null)
                    {
                        results = func.Call(args);
                        args = null;
                    }
                    else
                    {
                        results = func.Call();
                    }
                    // Returning from inside try still runs the finally block, which disposes func.
                    return results;
                }
                catch (LuaScriptException lse)
                {
                    // Handles Lua script errors. The current instance's portfolio, strategy and
                    // version IDs are logged along with the function name before the user message
                    // is built.
                    log.InfoFormat("p:{0},s:{1},v:{2},lua Function Name:{3}"
                        , BaseForm.GetSystemDataHandler(guid).PortfolioID, BaseForm.GetSystemDataHandler(guid).StrategyID, BaseForm.GetSystemDataHandler(guid).VersionID, function);
                    // 尝试处理异常提示信息
                    string sFuncNotDefined = string.Empty;
                    // Recognises Lua's message for calling an undefined global. For example,
                    // "attempt to call global 'foo' (a nil value)" gives Groups.Count 2 and group
                    // 1 "foo", which produces a hint that foo is unsupported or undefined.
                    string pattern = @"attempt to call global '(.*)' \(a nil value\)";
                    if (Regex.IsMatch(lse.Message, pattern))
                    {
                        Match ma = Regex.Match(lse.Message, pattern);
                        if (ma.Groups.Count == 2)
                        {
                            string funName = ma.Groups[1].Value;
                            sFuncNotDefined = string.Format("\r\n此版本DTS客户端不支持'{0}'函数调用，或者'{0}'函数未定义。", funName);
                            log.Error(sFuncNotDefined);
                        }
                    }
                    log.Error(lse);

                    // The detail text carries stack traces and goes to the plain message box. The
                    // short text goes to the script editor's error display.
                    string strErrorInfoDetail = "异常：" + lse.Message + " 堆栈：" + lse.StackTrace;
                    string strErrorInfo = "异常：" + lse.Message;
                    if (lse.InnerException != null)
                    {
                        log.Error(lse.InnerException);
                        strErrorInfoDetail = strErrorInfoDetail + System.Environment.NewLine + " 内部异常：" + lse.InnerException.Message + " 堆栈：" + lse.InnerException.StackTrace;
                        strErrorInfo = strErrorInfo + System.Environment.NewLine + " 内部异常：" + lse.InnerException.Message;
                    }
                    // From here on, several conditions end handling with only the log written. A
                    // closing SM shows nothing at all.
                    if (m_CloseTheSM)
                    {
                        log.Info("m_CloseTheSM == true,return");
                        return null;
                    }
                    // When IsDzhSm is "2" and DzhSendOrderStrategyVisible is "0", errors return
                    // without any dialog.
                    if (BaseForm.GetSystemDataHandler(guid).IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0")
                        return null;

                    // In BatchProcessMode 1 no dialog is shown. ReOpenSM instead asks the main
                    // control window to restart this strategy instance, and the method returns
                    // null.
                    if (BaseForm.GetSingleXmlPart(guid).WorkSpacePart.BatchProcessMode == 1)
                    {
                        ReOpenSM();
                        return null;
                    }

                    // Extracts a line number by splitting on ':' and parsing element 1. "chunk:12:
                    // bad arg" gives "12", so iErrLocation is 12. When element 1 is not an
                    // integer, IsLocationRetrieved stays false and the plain message box is used.
                    // Source is consulted only when Message has no colon.
                    bool IsLocationRetrieved = false;
                    int iErrLocation = -1;
                    if (lse.Message.ToString().Contains(":"))
                    {
                        IsLocationRetrieved = Int32.TryParse(lse.Message.ToString().Split(':')[1], out iErrLocation);
                    }
                    else if (lse.Source.ToString().Contains(":"))
                    {
                        IsLocationRetrieved = Int32.TryParse(lse.Source.ToString().Split(':')[1], out iErrLocation);
                        // When the location comes from Source, Source is appended to both texts so
                        // that the file and line appear in whichever dialog is shown.
                        strErrorInfoDetail = strErrorInfoDetail + System.Environment.NewLine + lse.Source;        // 堆栈信息内部加入错误文件、行等信息
                        strErrorInfo = strErrorInfo + System.Environment.NewLine + lse.Source;
                    }

                    log.InfoFormat("m_IsEnterDisposeLuaProc:{0}", m_IsEnterDisposeLuaProc);
                    // No dialog is shown while the instance is inside its Lua dispose procedure.
                    if (!m_IsEnterDisposeLuaProc)
                    {
                        if (IsLocationRetrieved)
                        {
                            LuaMainForm frmMainLoad = new LuaMainForm();
                            frmMainLoad.OrignalLuaText = m_luaScript;
                            frmMainLoad.SetErrorText("第 " + iErrLocation + " 行执行异常！\n错误原因：" + strErrorInfo + sFuncNotDefined);
                            frmMainLoad.GetScintillaControl().DocumentHandler.Current.SetCurrentStepLine(iErrLocation - 1);
                            frmMainLoad.GetScintillaControl().Lines[iErrLocation - 1].Select();
                            frmMainLoad.ShowDialog();
                        }
                        else
                        {
                            BaseMessageBox.Show(strErrorInfoDetail + sFuncNotDefined, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    //add for log
                    log.Error(ex);
                    // Handles non-Lua exceptions: they are recorded and then either reopen the
                    // strategy or show a box. Unlike the Lua branch, the dispose-procedure check
                    // here also suppresses ReOpenSM, and the m_CloseTheSM flag is not consulted.
                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "Execute(string function, object[] args)", ex);
                    if (BaseForm.GetSystemDataHandler(guid).IsDzhSm == "2" && CallBackClass.DzhSendOrderStrategyVisible == "0")
                        return null;
                    log.InfoFormat("m_IsEnterDisposeLuaProc:{0}", m_IsEnterDisposeLuaProc);
                    if (!m_IsEnterDisposeLuaProc)
                    {
                        if (BaseForm.GetSingleXmlPart(guid).WorkSpacePart.BatchProcessMode == 1)
                        {
                            ReOpenSM();
                        }
                        else
                        {
                            BaseMessageBox.Show(ex.Message, "Lua脚本发生错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    return null;
                }
                finally
                {
                    // The LuaFunction reference is disposed on every exit from the try block,
                    // including the early returns inside the lock.
                    if (func != null)
                    {
                        func.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 把DTS M平台的DataTable格式转化为LuaTable
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public LuaTable JsTableToLuaTable(object array)
        {
            log.InfoFormat("call JsTableToLuaTable");
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                // 直接传空表会crash，改为创建一个空的表
                System.Guid guid = System.Guid.NewGuid();
                // This local guid shadows the instance field within this block. A fresh GUID
                // string gives each conversion its own table name, so converted tables do not
                // overwrite each other.
                string str = guid.ToString(); ;

                // The table is created in the VM under that generated name and fetched back as a
                // LuaTable. Each call adds another such named table.
                lua.NewTable(str);
                LuaInterface.LuaTable luatable = lua.GetTable(str);
                // array must be a JsTable. Any other type leaves jsTable null, and reading its
                // Table throws.
                JsTable jsTable = array as JsTable;

                Dictionary<object, object> table = jsTable.Table;

                // The source dictionary is locked while it is copied, so entries are read as one
                // snapshot relative to other code that locks the same dictionary.
                lock (table)
                {
                    if (table != null)
                    {
                        foreach (object key in table.Keys)
                        {
                            // Each entry is copied as-is under the same key. This loop does not
                            // convert nested values.
                            luatable[key] = table[key];
                        }
                    }
                }

                return luatable;
            }
        }

        public JsTable LuaTableToJsTable(object luaTable)
        {
            lock (BaseForm.GetSystemDataHandler(guid).Lock4LuaTools)
            {
                // Any input that is not a LuaTable, including null, yields an empty JsTable rather
                // than an error. Entries are copied shallowly, one per key.
                JsTable jsTable = new JsTable();

                LuaInterface.LuaTable luatable = luaTable as LuaInterface.LuaTable;
                if (luatable != null)
                {
                    foreach (object key in luatable.Keys)
                    {
                        jsTable.Table[key] = luatable[key];
                    }
                }

                return jsTable;
            }
        }

        /// <summary>
        /// 重启脚本
        /// </summary>
        public void ReOpenSM()
        {
            try
            {
                // Builds a command string from the main form handle and the instance's IDs. Handle
                // 1234 with p=P1, s=S2, v=V3 gives "1234,  -p P1 -s S2 -v V3 -n <name> -m
                // <model>", which is sent to the main control window by WM_COPYDATA.
                string PortfolioID = "";
                string strategyID = "";
                string versionID = "";
                string strategyName = "";
                string modelName = "";
                PortfolioID = BaseForm.GetSystemDataHandler(guid).PortfolioID;
                strategyID = BaseForm.GetSystemDataHandler(guid).StrategyID;
                versionID = BaseForm.GetSystemDataHandler(guid).VersionID;
                strategyName = BaseForm.GetSystemDataHandler(guid).StrategyName;
                modelName = BaseForm.GetSystemDataHandler(guid).ModelName;
                IntPtr fromHWND = BaseForm.GetSystemDataHandler(guid).MainFormHandler;
                log.InfoFormat("ReOpenSM p:{0} S:{1} V:{2}", PortfolioID, strategyID, versionID);
                string strMessage = fromHWND.ToString() + ",  -p " + PortfolioID + " -s " + strategyID + " -v " + versionID + " -n " + strategyName + " -m " + modelName;

                string temp = strMessage;
                // The string is copied into unmanaged UTF-16 memory. cbData counts two bytes per
                // char without a terminating null, so a 40-char message gives 80 bytes.
                IntPtr intPtrStr = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(temp);

                LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT copystruct;
                copystruct.dwData = (IntPtr)LuaFrameWork.SystemFile.MethodFormCppDll.enuVelsalixMessage.ESM_SM_LUANOTIFYERROR;//自定义类型
                copystruct.cbData = temp.Length * 2;
                copystruct.lpData = intPtrStr;

                // SendMessage is synchronous, so the receiver has finished with the buffer before
                // it is freed on the next line. Exceptions are only logged, and the caller never
                // learns of a failure.
                LuaFrameWork.SystemFile.MethodFormCppDll.SendMessage(CallBackClass.MainControlFormHanlde, WM_COPYDATA, 0, ref copystruct);

                System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtrStr);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// 释放LuaTable
        /// </summary>
        /// <param name="lt"></param>
        public void DisposeLuaTable(LuaInterface.LuaTable lt)
        {
            // Delegates the release to the shared helper.
            DTSTools.DisposeLuaTable(lt);
        }

        /// <summary>
        /// 获取进程内存
        /// </summary>
        /// <returns></returns>
        public int GetProcessMemory()
        {
            int MemSize = 0;
            try
            {
                // The working set in bytes is divided down to whole megabytes, truncating:
                // 157,286,400 bytes gives 150. The method returns 0 when the process query throws.
                MemSize = (int)(System.Diagnostics.Process.GetCurrentProcess().WorkingSet64 / 1024 / 1024);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return MemSize;
        }

        /// <summary>
        /// 写入日志文件
        /// </summary>
        /// <param name="message"></param>
        public void WriteLog(string message)
        {
            // The prefix marks lines written by scripts in the shared application log.
            log.InfoFormat("LuaScriptLog:{0}", message);
        }
        /// <summary>
        /// 返回指定图形的记录数
        /// </summary>
        /// <param name="targetScope"></param>
        /// <returns></returns>
        public int GetRecordOfGraph(string targetScope)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // targetScope needs at least three dot-separated parts: panel, graph and a numeric
            // assembly id, as in "Panel1.ChartGraph1.3". Fewer parts throw
            // IndexOutOfRangeException, and a non-numeric third part throws FormatException. Part
            // 1 serves as both the sub-panel name and the graph name.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);


            // The first lookup of a scope resolves the panel and control and caches them in
            // targetControlsDic under the full scope string, id included. Later calls reuse the
            // cached control. A failed lookup is not cached and is retried on the next call, and
            // each lookup overwrites the subPanel and targetControl fields.
            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return 0;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return 0;
                }
                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }
            // Only the first ChartGraphObj in the cached list counts. The method returns its
            // DataSource row count, or 0 when the list holds no chart.
            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph = control as
                    StockMonitor.Controls.ChartGraphObj;
                    int iRowCount = chartGraph.DataSource.Rows.Count;
                    return iRowCount;
                }
            }

            return 0;
        }
        /// <summary>
        /// 根据索引从图形中获取值
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="field"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public object GetValueOfGraph(string targetScope, string field, int index)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // Returns a boxed false when the panel or control cannot be resolved. It returns null
            // when the control is found but no chart has enough rows, so callers must handle both
            // values.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);

            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;
                    // With 5 rows, indexes 0 to 4 pass this check and index 5 skips this chart.
                    if (chartGraph.DataSource.Rows.Count >= (index + 1))
                    {
                        // The X-axis field is one shared column. Every other field lives in a
                        // per-assembly column named "<id>-<field>", so id 3 with field "close"
                        // reads column "3-close".
                        if (field == chartGraph.XScaleField)
                        {
                            return chartGraph.DataSource.Rows[index][field];
                        }
                        else
                        {
                            return chartGraph.DataSource.Rows[index][iAssemblyId + "-" + field];
                        }
                    }
                }
            }
            return null;
        }
        public object GetSourceValueOfGraph(string targetScope, string field, int index)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // Reads the chart's raw message store rather than its DataSource. It returns the
            // FieldInfo for field in the index-th message of DicStock[iAssemblyId]. The result is
            // null when the assembly id is absent, the index is past the end or the field is
            // missing, and a boxed false when resolution fails.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);

            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;
                    if (chartGraph.DicStock.ContainsKey(iAssemblyId))
                    {
                        // A counter is used because MsgDic is enumerated rather than indexed.
                        // Index 2 returns the third entry in enumeration order, and each call
                        // walks from the start, costing time in proportion to index.
                        int i = 0;
                        foreach (var item in chartGraph.DicStock[iAssemblyId].MsgDic)
                        {
                            if (i == index)
                            {
                                StrategyMonitor.Server.SSMessageContainer.FieldInfo fieldValue = null;
                                item.Value.TryGetValue(field, out fieldValue);
                                return fieldValue;
                            }
                            i++;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="key"></param>
        /// <param name="name"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetValueOfGraphByKey(string targetScope, string key, string name, int index)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // Resolves the scope the same way as the methods above but returns string.Empty on
            // failure. The lookup itself is delegated to the first chart's GetData, with the
            // assembly id, key, index and name.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);



            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return string.Empty;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return string.Empty;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;
                    string val = chartGraph.GetData(iAssemblyId, key, index, name);
                    return val;
                }
            }

            return string.Empty;
        }
        /// <summary>
        /// 添加合成K线的缓存线
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="condition"></param>
        public bool AddCandleByCache(string targetScope, string condition)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // The condition is applied to every ChartGraphObj in the cached list, not just the
            // first. Every return statement here yields false.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);


            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;

                    chartGraph.AddCandleByCache(iAssemblyId, condition);
                }
            }
            return false;
        }
        /// <summary>
        /// 设置指定图形显示数据
        /// </summary>
        /// <param name="key"></param>
        /// <param name="targetScope"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <example>
        /// luatools.SetValueOfGraphByKeyAsync(key,dispatchObj.Row.Get(0).ToString(),dispatchObj.Row.Get(0).ToString()+"|"+dispatchObj.Row.Get(1).ToString()+"|"+dispatchObj.Row.Get(2).ToString());
        /// </example>
        public bool SetValueOfGraphByKeyAsync(string key, string targetScope, string value)
        {
            // Queues SetValueOfGraphByKey_Impl on the main form's thread and returns true at once,
            // even when no handle exists and nothing was queued. The Impl result is discarded, and
            // unlike ExecuteFunctionInUIThread there is no IsDisposed check.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetValueOfGraphByKeyDelegate == null)
                {
                    m_SetValueOfGraphByKeyDelegate = SetValueOfGraphByKey_Impl;
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetValueOfGraphByKeyDelegate, key, targetScope, value);
            }
            return true;
        }
        /// <summary>
        /// 不建议使用，使用SetValueOfGraphByKeyAsync方法代替
        /// </summary>
        /// <param name="key"></param>
        /// <param name="targetScope"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetValueOfGraphByKey(string key, string targetScope, string value)
        {
            // Runs on the caller's thread, while the chart controls belong to the UI thread. The
            // Async variant routes the same work through BeginInvoke instead.
            return SetValueOfGraphByKey_Impl(key, targetScope, value);
        }
        public bool SetValueOfGraphByKey_Impl(string key, string targetScope, string value)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // Calls SetValueByKey on every ChartGraphObj for the scope, passing value before key.
            // Every return statement yields false.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);


            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;
                    chartGraph.SetValueByKey(iAssemblyId, value, key);
                }
            }
            return false;
        }
        /// <summary>
        /// 异步设置指定图形显示数据
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="value"></param>
        /// <example>
        /// LuaTools.SetValueOfGraph(TJXARBITRAGESTRATEGY.S17516XFCarbitrage.ChartGraph1,"R009 2013-08-19 45,000"); 
        /// </example>
        public bool SetValueOfGraphAsync(string targetScope, string value)
        {
            // Queues SetValueOfGraph_Impl on the main form's thread. It returns true regardless of
            // whether a handle existed or the later update succeeds.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetValueOfGraphDelegate == null)
                {
                    m_SetValueOfGraphDelegate = SetValueOfGraph_Impl;
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetValueOfGraphDelegate, targetScope, value);
            }
            return true;
        }
        /// <summary>
        /// 设置指定图形显示数据
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <example>
        /// LuaTools.SetValueOfGraph(TJXARBITRAGESTRATEGY.S17516XFCarbitrage.ChartGraph1,"2013-08-19 09:31|+1.0")
        /// 或者LuaTools.SetValueOfGraph(TJXARBITRAGESTRATEGY.S17516XFCarbitrage.ChartGraph1,"R009 2013-08-19 45,000"); 
        /// </example>
        public bool SetValueOfGraph(string targetScope, string value)
        {
            // Runs synchronously on the caller's thread and returns whether a chart received the
            // value.
            return SetValueOfGraph_Impl(targetScope, value);
        }
        private bool SetValueOfGraph_Impl(string targetScope, string value)
        {
            string panelName = null;          // 窗口名称
            string subPanelName = null;        // 子窗口名称
            string graphName = null;    // 图形名称

            // Unlike the keyed setter, this stops at the first ChartGraphObj and returns true once
            // its value is set. It returns false when the scope cannot be resolved or holds no
            // chart.
            string[] spilterResult = targetScope.Split(new char[] { '.' });
            panelName = spilterResult[0];
            subPanelName = spilterResult[1];
            graphName = spilterResult[1];
            int iAssemblyId = Convert.ToInt32(spilterResult[2]);


            if (!targetControlsDic.ContainsKey(targetScope))
            {
                if (panelName != null)
                {
                    subPanel = getSubPanel(panelName, subPanelName, 1);
                    if (subPanel == null)
                    {
                        return false;
                    }
                }
                targetControl = getTargetControl(subPanel, graphName);
                if (targetControl == null)
                {
                    return false;
                }

                List<Control> list = new List<Control>();
                list.Add(targetControl);
                targetControlsDic.Add(targetScope, list);
            }

            foreach (Control control in targetControlsDic[targetScope])
            {
                if (control is StockMonitor.Controls.ChartGraphObj)
                {
                    StockMonitor.Controls.ChartGraphObj chartGraph =
                    control as StockMonitor.Controls.ChartGraphObj;
                    chartGraph.SetValue(iAssemblyId, value);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 需要在主线程中执行的函数
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetMenuProperty(string targetScope, string menuName, string property, string value)
        {
            // This call is synchronous and does no Invoke. Per the summary, the caller must
            // already be on the main thread.
            return SetMenuPropertyByFlag(targetScope, menuName, property, value, 1); // 使用UI界面工作空间中的值
        }
        /// <summary>
        /// 异步方式去设置菜单属性
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetMenuPropertyByWSIDAsync(string targetScope, string menuName, string property, string value, string uniqueKeyCode)
        {
            // Queues SetMenuPropertyByWSID_Impl with all five arguments on the main form's thread.
            // It returns true even when nothing was queued because the handle does not exist.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.IsHandleCreated)
            {
                if (m_SetMenuPropertyByWSIDDelegate == null)
                {
                    m_SetMenuPropertyByWSIDDelegate = SetMenuPropertyByWSID_Impl;
                }
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.BeginInvoke(m_SetMenuPropertyByWSIDDelegate, targetScope, menuName, property, value, uniqueKeyCode);
            }
            return true;
        }
        /// <summary>
        /// 不建议使用，使用SetMenuPropertyByWSIDAsync方法代替
        /// </summary>
        /// <param name="targetScope"></param>
        /// <param name="menuName"></param>
        /// <param name="property"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool SetMenuPropertyByWSID(string targetScope, string menuName, string property, string value, string uniqueKeyCode)
        {
            // Synchronous counterpart that returns the Impl result directly on the caller's
            // thread.
            return SetMenuPropertyByWSID_Impl(targetScope, menuName, property, value, uniqueKeyCode);
        }
    }
}
