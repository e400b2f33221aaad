/*
 * Forwards debug data from the script being debugged to every strategy monitor process that the
 * current studio started in client mode. Both public overloads wrap their payload in a small
 * DTSMessageData XML text holding the event id, the data and a type label. The private Send
 * encodes that text and delivers it with a synchronous WM_COPYDATA whose dwData is DebugLuaVMData.
 * One unmanaged buffer is allocated per call, shared by every recipient, and freed after the last
 * SendMessage has returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using StrategyStudio.Common;
using StrategyStudio.LuaMaker;
using StrategyStudio.MainForms;

namespace MyLuaDebugger
{
    /// <summary>
    /// 调试数据的类型
    /// </summary>
    public enum EventDataType
    {
        LuaTableScript
    }

    /// <summary>
    /// 送到界面的数据：{ 事件ID, 条件, 值, DataTable }
    /// </summary>
    public class SendToUIObj
    {
        public object[] ObjData;
    }

    /// <summary>
    /// 把调试中的脚本送给界面的数据转发给由Studio以客户端方式启动、正在运行当前策略的SM：
    /// WM_COPYDATA 10 (what the monitor reads as debug VM data)，DTSMessageData(InEventID, InEventData, EventDataType)
    /// </summary>
    public class DebugLuaVMProxy
    {
        private const int WM_COPYDATA = 0x4A;
        private const int DebugLuaVMData = 10;

        /// <summary>
        /// The message is labelled LuaTable whatever dataType is passed in.
        /// </summary>
        public void SendToSMWithDebugData(string eventID, string luaTableScript, EventDataType dataType)
        {
            Send(eventID, luaTableScript, "LuaTable");
        }

        public void SendToSMWithDebugData(string eventID, DataTable table)
        {
            // A null table is sent as empty data, still with the DataTable label.
            Send(eventID, table == null ? string.Empty : DataTableConvert.SerializeDataTableXml(table), "DataTable");
        }

        private void Send(string eventID, string data, string dataType)
        {
            string xml = string.Format("<DTSMessageData><InEventID>{0}</InEventID><InEventData><![CDATA[{1}]]></InEventData><EventDataType>{2}</EventDataType></DTSMessageData>",
                System.Security.SecurityElement.Escape(eventID), data, dataType);
            // Encoded in the system ANSI code page; cbData below is that byte count, and no
            // terminating null is sent.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(xml);
            IntPtr buffer = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)DebugLuaVMData;
                cds.cbData = bytes.Length;
                cds.lpData = buffer;
                // With no main form instance, the GUID filter passed to the handle lookup is null.
                string guid = MainForm.Instance == null ? null : MainForm.Instance.GUID;
                foreach (DTSStrategyHandle handle in CommonFunction.GetDTSStrategyHandleList(string.Empty, guid, string.Empty, StartType.Client))
                {
                    MethodFormCppDll.SendMessage(handle.SMHandle, WM_COPYDATA, 0, ref cds);
                }
            }
            finally
            {
                // SendMessage returns only after the receiver has handled the message, so freeing
                // here, after the loop, comes after every delivery.
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
