/*
 * Builds and sends the inter-process message that asks the strategy studio to start or stop
 * background running. A single shared instance is obtained through GetInstance. SetControlBarForm
 * stores the control bar window handle, system ID and company code that every outgoing message
 * includes, so it should be called before sending. SendMsg2StrategyStudio dispatches on the
 * message type, and SendStartStopBgSSMsg turns the parameter array into an XML string. That string
 * is passed to SendMessageToOtherProcess together with the strategy studio's window handle.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using log4net;

namespace LuaFrameWork.SMGui.Utils
{
    /// <summary>
    /// The messages the monitor sends the strategy studio (IPCMsgHandler.SendMsg2StrategyStudio).
    /// </summary>
    public enum MsgType4StrategyStudio
    {
        /// <summary>
        /// This is the only message type, and it is the only value SendMsg2StrategyStudio acts on;
        /// any other value sends nothing.
        /// </summary>
        StartStopBgSS
    }

    /// <summary>
    /// 进程间通讯消息处理
    /// </summary>
    public class IPCMsgHandler
    {
        /// <summary>
        /// These stay zero and empty until SetControlBarForm is called, and messages sent earlier
        /// carry these defaults.
        /// </summary>
        private IntPtr m_ControlBarFormHandle = IntPtr.Zero;  //控制栏窗体句柄

        private string m_dtsSystemID = string.Empty;       //DTS系统ID
        private string m_companyCode = string.Empty;       //公司编码


        protected static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public IPCMsgHandler()
        {
        }

        /// <summary>
        /// Created once when the class is first used. The public constructor still allows separate
        /// instances that do not share this state.
        /// </summary>
        private static IPCMsgHandler m_Instance = new IPCMsgHandler();
        public static IPCMsgHandler GetInstance()
        {
            return m_Instance;
        }

        /// <summary>
        /// 发送消息给智能盯盘
        /// </summary>
        /// <param name="msgType"></param>
        /// <param name="objParam"></param>
        public void SendMsg2StrategyStudio(MsgType4StrategyStudio msgType, object objParam)
        {
            if (msgType == MsgType4StrategyStudio.StartStopBgSS)
            {
                SendStartStopBgSSMsg(objParam);
            }
        }

        //设置控制栏窗体句柄
        public void SetControlBarForm(IntPtr handle, string dtsSystemID, string companyCode)
        {
            m_ControlBarFormHandle = handle;
            m_dtsSystemID = dtsSystemID;
            m_companyCode = companyCode;
        }

        /*发启动/停止后台运行消息给智能盯盘
         *objParam为object数组，依次为客户端模式、盯盘窗口句柄、策略GUID、策略版本
         */
        private void SendStartStopBgSSMsg(object objParam)
        {
            // objParam must be an object[] with at least four elements of type int, IntPtr, string
            // and string, in that order; otherwise the cast or indexing throws.
            object[] objAry = objParam as object[];
            int clientMode = (int)objAry[0];
            IntPtr angelScriptMainFormEditorHandle = (IntPtr)objAry[1];
            string sgrStrategyGUID = (string)objAry[2];
            string sgrStrategyVersion = (string)objAry[3];
            StringBuilder sbData = new StringBuilder();

            // The XML declaration names GB2312 or Shift-JIS when the system ANSI code page is 936
            // or 932, and names no encoding for any other code page.
            if (System.Text.Encoding.Default.CodePage == 936)
                sbData.Append("<?xml version=\"1.0\" encoding=\"GB2312\"?>");
            else if (System.Text.Encoding.Default.CodePage == 932)
                sbData.Append("<?xml version=\"1.0\" encoding=\"Shift-JIS\"?>");
            else
                sbData.Append("<?xml version=\"1.0\"?>");
            sbData.Append("<DTSMessageData DataType=\"Layout\">");
            //Event由事件名和DTS系统ID组成
            sbData.AppendFormat("<Event>{0}</Event>", "StartOrStopBgSS," + m_dtsSystemID);
           
            // The handle is written with IntPtr's default formatting, which is its decimal value.
            sbData.AppendFormat("<DTSMainHandle>{0}</DTSMainHandle>", m_ControlBarFormHandle);
            sbData.AppendFormat("<SMFormHandle>{0}</SMFormHandle><StrategyGUID>{1}</StrategyGUID><CompanyCode>{2}</CompanyCode>", angelScriptMainFormEditorHandle, sgrStrategyGUID, m_companyCode);
            sbData.AppendFormat("<DTSSystem>{0}</DTSSystem>", CallBackClass.VELRITORConfigDirectory);
            sbData.AppendFormat("<ClientMode>{0}</ClientMode>", clientMode);
            sbData.AppendFormat("<StrategyVersion>{0}</StrategyVersion>", sgrStrategyVersion);
            sbData.Append("</DTSMessageData>");
            string strSend = sbData.ToString();

            log.InfoFormat("Send message to dzh StrategyStudioHandle :{0} strSend :{1}",CallBackClass.StrategyStudioMainFormHandle,strSend);
            LuaFrameWork.SystemFile.MethodFormCppDll.SendMessageToOtherProcess(CallBackClass.StrategyStudioMainFormHandle, strSend);
        }
    }
}
