/*
 * Passes subject messages between a debugged Lua script and open SM windows. PublishEvent wraps
 * the subject and body in XML and sends it by WM_COPYDATA to each SM handle that is not zero.
 * ProcessSMMessage parses incoming XML and looks up the Lua function that SetEventHandler
 * registered for its subject. It then calls that function with an empty source, the subject and
 * the body. Every access to the handler map is locked, and Dispose empties the map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using StrategyStudio.Common;
using StrategyStudio.MainForms;

namespace StrategyStudio.LuaMaker.LuaDebugger
{
    /// <summary>
    /// 调试中的脚本与SM之间的订阅消息：_PublishEvent发给已打开的SM，SM发来的消息(WM_COPYDATA 75)
    /// 交给_SetPublishEventHandler为该主题登记的Lua函数，参数为(来源, 主题, 内容)
    /// </summary>
    public class SMMessageHandler : IDisposable
    {
        private const int WM_COPYDATA = 0x4A;
        private const int SMSubjectMessage = 75;
        private readonly Dictionary<string, string> m_HandlerDic = new Dictionary<string, string>();

        public void SetEventHandler(string subject, string callBackFunction)
        {
            lock (m_HandlerDic)
            {
                // A repeated subject replaces the earlier function.
                m_HandlerDic[subject] = callBackFunction;
            }
        }

        public void PublishEvent(string subject, string messageBody)
        {
            // Only the subject is XML-escaped, and the body goes into the CDATA section as given.
            string xml = string.Format("<?xml version=\"1.0\"?><SMSubjectMessage><Subject>{0}</Subject><MessageBody><![CDATA[{1}]]></MessageBody></SMSubjectMessage>",
                System.Security.SecurityElement.Escape(subject), messageBody);
            IntPtr data = Marshal.StringToHGlobalUni(xml);
            try
            {
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)SMSubjectMessage;
                // StringToHGlobalUni stores two bytes per UTF-16 char, so 100 chars give 200
                // bytes; the terminating null is not counted.
                cds.cbData = xml.Length * 2;
                cds.lpData = data;
                List<DTSStrategyHandle> handles;
                lock (GlobalVariables.SMHandleList)
                {
                    // The handle list is copied under its lock, so the blocking SendMessage calls
                    // run outside it.
                    handles = new List<DTSStrategyHandle>(GlobalVariables.SMHandleList);
                }
                foreach (DTSStrategyHandle handle in handles)
                {
                    if (handle.SMHandle != IntPtr.Zero)
                        MethodFormCppDll.SendMessage(handle.SMHandle, WM_COPYDATA, 0, ref cds);
                }
            }
            finally
            {
                // The buffer is freed only after every synchronous SendMessage has returned.
                Marshal.FreeHGlobal(data);
            }
        }

        /// <summary>
        /// SM发来的SMSubjectMessage
        /// </summary>
        public void ProcessSMMessage(string message)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(message);
            XmlNode subjectNode = doc.SelectSingleNode("SMSubjectMessage/Subject");
            XmlNode bodyNode = doc.SelectSingleNode("SMSubjectMessage/MessageBody");
            string subject = subjectNode == null ? string.Empty : subjectNode.InnerText;
            string callBack;
            lock (m_HandlerDic)
            {
                // A subject with no registered function is dropped, and a missing Subject node
                // looks up the empty string.
                if (!m_HandlerDic.TryGetValue(subject, out callBack)) return;
            }
            if (MainForm.Instance != null && MainForm.Instance.App != null)
            {
                MainForm.Instance.App.ExecuteFunction(callBack, string.Empty, subject, bodyNode == null ? string.Empty : bodyNode.InnerText);
            }
        }

        public void Dispose()
        {
            lock (m_HandlerDic)
            {
                m_HandlerDic.Clear();
            }
        }
    }
}
