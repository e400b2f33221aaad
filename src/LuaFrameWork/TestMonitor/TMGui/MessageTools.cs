/*
 * Builds protocol events and sends them to a native client through MethodFormCppDll, for the
 * session that TestMonitorHandler resolves from a guid. Each public method runs the same sequence:
 * check CallBackClass.IsConnectSCS, require sdh.SsStatus == 1, look up the client handle by
 * portfolio, strategy and version, create an event for CallBackClass.ClientSession with a protocol
 * code, set its string fields, send it, then delete it. The constructor must run first, since
 * every method reads the session through sdh. Failures are logged; every method except the status
 * query also reports them in a MessageBox owned by messageForm.
 */
using log4net;
using System;
using LuaFrameWork.SystemFile;
using LuaFrameWork.TMControl;
using LuaFrameWork;
using System.Windows.Forms;
using LuaFrameWork.SSMessage;

namespace TestMonitor.TMGui
{
    public class MessageTools
    {
        /// <summary>
        /// Resolved once in the constructor; every send reads its portfolio, strategy and version
        /// IDs and its status fields at call time, so changes to the handler after construction are
        /// seen.
        /// </summary>
        private TMSystemDataHandler sdh;

        /// <summary>
        /// Sends for the session registered under guid in TestMonitorHandler.
        /// </summary>
        public MessageTools(string guid)
        {
            sdh = TestMonitorHandler.GetInstance().GetSystemDataHandler(guid);
        }

        /// <summary>
        /// Logger named after MessageTools, found by reflection on the declaring type of the
        /// running method.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); 

          /// <summary>
          /// 发送开始测试message
          /// </summary>
        public bool SendStartBackTestReq(Form messageForm, BTBean bt)
        {
            // Stays false on every early exit; it becomes true only when every native call in the
            // try block returns without throwing, whatever sendEvent returns.
            bool isSuccess = false;
            string portId = sdh.PortfolioID;
            string strategyId = sdh.StrategyID;
            string version = sdh.VersionID;
            string protocol = "T01";
            // The connection check comes before the status checks, so with no connection the user
            // sees only the initialization message.
            if (!CallBackClass.IsConnectSCS)
            {
                log.Error("SendStartBackTestReq==初始化未成功，测试不能启动！");

                MessageBox.Show(messageForm, "初始化未成功，测试不能启动！");
                return isSuccess;
            }
            // A back test is rejected when the status string is exactly "01"; any other value,
            // null included, lets the request go on.
            if (sdh.BackTestStatus == "01")
            {

                log.Error("SendStartBackTestReq==测试已经开始，请等待！");

                MessageBox.Show(messageForm, "测试已经开始，请等待！");
                return isSuccess;
            }
            // Only status 1 allows a send; 0 or any other value falls to the else branch.
            if (sdh.SsStatus == 1)
            {
                try
                {
                    // The handle is looked up on every call rather than cached, so it follows the
                    // current IDs in sdh.
                    IntPtr hssctClient = MethodFormCppDll.findSSClient(portId, strategyId, version);

                    // The "*" arguments and the protocol code "T01" are passed as they stand to
                    // subscribeEvent.
                    int hEvent = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", protocol, "*");
                    // Each BTBean property is copied under a fixed field name; the names must
                    // match what the receiving side reads.
                    MethodFormCppDll.setCharField(hEvent, "StartDate", bt.StartDate);
                    MethodFormCppDll.setCharField(hEvent, "EndDate", bt.EndDate);
                    MethodFormCppDll.setCharField(hEvent, "PriceInterval", bt.DataPbInterval);
                    MethodFormCppDll.setCharField(hEvent, "PriceDataType", bt.TestDateType);
                    MethodFormCppDll.setCharField(hEvent, "StrategyServerIDT", bt.EventSSId);
                    MethodFormCppDll.setCharField(hEvent, "VersionIDT", bt.EventVId);
                    MethodFormCppDll.setCharField(hEvent, "PortfolioIDT", bt.EventPPId);
                    MethodFormCppDll.setCharField(hEvent, "EventInfoString", bt.EventInfoString);
                    MethodFormCppDll.setCharField(hEvent, "ExecuteType", bt.ExecuteSimType);
                    MethodFormCppDll.setCharField(hEvent, "isPublishPrice", bt.IsMakePrice);
                    MethodFormCppDll.setCharField(hEvent, "IssueKeyString", bt.PriceKeyString);
                    MethodFormCppDll.setCharField(hEvent, "DataVersion", bt.EventDataVersion);

                     // Fields must already be set on hEvent at this point, since the send uses the
                     // handle as it stands.
                     int nRet = MethodFormCppDll.sendEvent(hEvent, hssctClient);
                     // Set only after sendEvent returns without throwing; if any native call
                     // throws, the flag is left as it was.
                     sdh.IsLocalBackTest = true;
                     log.Info("SendStartBackTestReq : "+protocol);
                    // Deletion follows the send, as the send needs the handle; if an earlier call
                    // throws, this line is not reached.
                    MethodFormCppDll.deleteEvent(hEvent);
                    isSuccess = true;

                }
                catch (Exception ex)
                {

                    // Only the exception message is logged, so the stack trace is not kept.
                    log.Error("StartBackTestReq==" + ex.Message);
                    MessageBox.Show(messageForm, "发送消息出现异常！");
                }
            }
            else
            {
                log.Error("SendStartBackTestReq==连接SS失败，测试不能启动");

                MessageBox.Show(messageForm, "连接SS失败，测试不能启动！");
            }
            return isSuccess;
        }


        /// <summary>
        /// 发送获取测试状态消息
        /// </summary>
        public bool SendQueryTestStatusReq(Form messageForm)
        {
            bool isSuccess = false;
            string portId = sdh.PortfolioID;
            string strategyId = sdh.StrategyID;
            string version = sdh.VersionID;
            string protocol = "T03";//查询测试状态
            // Unlike the other methods, this query never shows a MessageBox; messageForm is unused
            // and failures appear only in the log.
            if (!CallBackClass.IsConnectSCS)
            {
                log.Error("QueryTestStatusReq==初始化未成功，不能查询测试状态和信息！");
                return isSuccess;
            }
            if (sdh.SsStatus == 1)
            {
                try
                {
                    IntPtr hssctClient = MethodFormCppDll.findSSClient(portId, strategyId, version);
                    // Status query, protocol code "T03": the event carries no fields, only the
                    // protocol code, session and wildcards.
                    int hEvent = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", protocol, "*");
                    int nRet = MethodFormCppDll.sendEvent(hEvent, hssctClient);

                   
                    log.Info("QueryTestStatusReq : " + protocol);
                    MethodFormCppDll.deleteEvent(hEvent);
                    isSuccess = true;

                }
                catch (Exception ex)
                {

                    // Errors are only logged here, so callers learn of the failure solely through
                    // the false return.
                    log.Error("QueryTestStatusReq==" + ex.Message);
                     
                }
            }
            else
            {
                log.Error("QueryTestStatusReq==连接SS失败，不能查询测试状态和信息！");
            }
            return isSuccess;

        }

        /// <summary>
        /// 发送获取测试数据文件消息
        /// </summary>
        public bool SendTestDataFileReq(Form messageForm, string dataType)
        {
            bool isSuccess = false;
            string portId = sdh.PortfolioID;
            string strategyId = sdh.StrategyID;
            string version = sdh.VersionID;
            string protocol = "T05";//请求数据
            if (!CallBackClass.IsConnectSCS)
            {
                log.Error("TestDataFileReq==初始化未成功，不能请求数据！");

                MessageBox.Show(messageForm, "初始化未成功，不能请求数据！");
                return isSuccess;
            }
            if (sdh.SsStatus == 1)
            {
                try
                {
                    IntPtr hssctClient = MethodFormCppDll.findSSClient(portId, strategyId, version);
                    int hEvent = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", protocol, "*");
                    // The caller's dataType string is sent unchecked as the only field; null or
                    // empty goes to setCharField as given.
                    MethodFormCppDll.setCharField(hEvent, "DataType", dataType);
                    int nRet = MethodFormCppDll.sendEvent(hEvent, hssctClient);
                    
                    log.Info("TestDataFileReq : " + protocol);
                    MethodFormCppDll.deleteEvent(hEvent);
                    isSuccess = true;

                }
                catch (Exception ex)
                {

                    log.Error("TestDataFileReq==" + ex.Message);
                    MessageBox.Show(messageForm, "发送消息出现异常！");
                }
            }
            else
            {
                log.Error("TestDataFileReq==连接SS失败，不能请求数据！");

                MessageBox.Show(messageForm, "连接SS失败，不能请求数据！！");
            }
            return isSuccess;


        }

        /// <summary>
        /// 发送同步数据文件消息
        /// </summary>
        public bool SendSycnDataFileReq(Form messageForm,T09 bean)
        {
            bool isSuccess = false;
            string portId = sdh.PortfolioID;
            string strategyId = sdh.StrategyID;
            string version = sdh.VersionID;
            // The bean type and protocol code share the name T09; its four fields are copied
            // below.
            string protocol = "T09";//同步

            if (!CallBackClass.IsConnectSCS)
            {
                log.Error("SycnDataFileReq==初始化未成功，不能同步数据！");

                MessageBox.Show(messageForm, "初始化未成功，不能同步数据！");
                return isSuccess;
            }
            if (sdh.SsStatus == 1)
            {
                try
                {
                    IntPtr hssctClient = MethodFormCppDll.findSSClient(portId, strategyId, version);

                    int hEvent = MethodFormCppDll.subscribeEvent(CallBackClass.ClientSession, "*", protocol, "*");
                    MethodFormCppDll.setCharField(hEvent, "BeginDate", bean.BeginDate);
                    MethodFormCppDll.setCharField(hEvent, "EndDate", bean.EndDate);
                             
                    // The field is set between EndDate and Direct; nothing between the two
                    // setCharField groups alters the event.
                    MethodFormCppDll.setCharField(hEvent, "SycnOtherData", bean.SycnOtherData);
                    MethodFormCppDll.setCharField(hEvent, "Direct", bean.Direct);
                   int nRet = MethodFormCppDll.sendEvent(hEvent, hssctClient);
                     
                    log.Info("SycnDataFileReq : " + protocol);
                    MethodFormCppDll.deleteEvent(hEvent);
                    isSuccess = true;

                }
                catch (Exception ex)
                {

                    log.Error("SycnDataFileReq==" + ex.Message);
                    MessageBox.Show(messageForm, "发送消息出现异常！");
                }
            }
            else
            {
                log.Error("SycnDataFileReq==连接SS失败，不能同步数据！");

                MessageBox.Show(messageForm, "连接SS失败，不能同步数据！！");
            }
            // True means the event was sent without an exception, not that the other side accepted
            // it.
            return isSuccess;
        }
    }
}
