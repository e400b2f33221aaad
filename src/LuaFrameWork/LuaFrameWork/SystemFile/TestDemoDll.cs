/*
 * Declares the managed entry points into the native DllDemo.dll, the callback delegate types the
 * DLL calls back through, and EnumWindows from user32. All string arguments to DllDemo.dll are
 * marshalled as ANSI. The typed set and get field calls address a value by a type code and a field
 * name. sendEvent and terminate take an IntPtr client of the same kind that the connect and
 * request callbacks receive.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;
using TestMonitor.Utils;
using LuaFrameWork;
using System;
using log4net;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace LuaFrameWork.SystemFile
{
    public class TestDemoDll
    {
        /// <summary>
        /// The callback is marshalled to a native function pointer. The caller must keep the
        /// delegate instance referenced for as long as the DLL may call it, or the garbage
        /// collector can reclaim it.
        /// </summary>
        [DllImport("DllDemo.dll", EntryPoint = "initialize", CharSet = CharSet.Ansi)]
        public static extern
        bool initialize(string fileName, [In]FPConnectSCSCallbackProc connectCallback);

        [DllImport("DllDemo.dll", EntryPoint = "subscribeEvent", CharSet = CharSet.Ansi)]
        public static extern
        int subscribeEvent(string cStrategyID, string cEventID, string cVersionID);

        [DllImport("DllDemo.dll", EntryPoint = "sendEvent", CharSet = CharSet.Ansi)]
        public static extern
        bool sendEvent(int type, [In]FPRequestCallbackProc connectCallback, IntPtr client);

        [DllImport("DllDemo.dll", EntryPoint = "terminate", CharSet = CharSet.Ansi)]
        public static extern
        void terminate(IntPtr client);

        [DllImport("DllDemo.dll", EntryPoint = "setIntField", CharSet = CharSet.Ansi)]
        public static extern
        void setIntField(int type, string cName, int value);

        [DllImport("DllDemo.dll", EntryPoint = "setDoubleField", CharSet = CharSet.Ansi)]
        public static extern
        void setDoubleField(int type, string cName, double value);

        [DllImport("DllDemo.dll", EntryPoint = "setCharField", CharSet = CharSet.Ansi)]
        public static extern
        void setCharField(int type, string cName, string cValue, int length);

        /// <summary>
        /// Through the ref arguments, the value passed in is sent to the native side and the value
        /// it writes is copied back into the caller's variable.
        /// </summary>
        [DllImport("DllDemo.dll", EntryPoint = "getIntField", CharSet = CharSet.Ansi)]
        public static extern
        void getIntField(int type, string cName, ref int value);

        [DllImport("DllDemo.dll", EntryPoint = "getDoubleField", CharSet = CharSet.Ansi)]
        public static extern
        void getDoubleField(int type, string cName, ref double value);

        [DllImport("DllDemo.dll", EntryPoint = "getCharField", CharSet = CharSet.Ansi)]
        private static extern
        void getCharFieldNative(int type, string cName, StringBuilder cValue, int length);

        /// <summary>
        /// Wraps the native getter. The StringBuilder is sized length + 1 so that length characters
        /// plus a terminating null fit, and its contents then replace whatever cValue held before.
        /// </summary>
        public static
        void getCharField(int type, string cName, ref string cValue, int length)
        {
            StringBuilder buffer = new StringBuilder(length + 1);
            getCharFieldNative(type, cName, buffer, length);
            cValue = buffer.ToString();
        }

        [DllImport("DllDemo.dll", EntryPoint = "CC", CharSet = CharSet.Ansi)]
        public static extern
        bool CC(string fileName, [In]CCTest connectCallback);

        //回调函数
        public delegate void FPConnectSCSCallbackProc(bool started, IntPtr client);
        public delegate void FPRequestCallbackProc(int type, IntPtr client);

        public delegate void CCTest(int i);

        /// <summary>
        /// EnumWindows calls the callback once for each top-level window with its handle and the
        /// param value, and stops early when the callback returns false.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnumWindows(WINCallBack cb, IntPtr param);
        //具体的回调委托
        public delegate bool WINCallBack(int handle, IntPtr param);

    }
}
