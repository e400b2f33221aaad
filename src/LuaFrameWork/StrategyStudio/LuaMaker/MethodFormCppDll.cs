using System;
using System.Reflection;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using MyLuaDebugger;
using MyLuaDebugger.Commands;
using log4net;
namespace StrategyStudio.LuaMaker
{
    public class MethodFormCppDll
    {
        /// <summary>
        /// The logger is named after the declaring type, so log4net configuration can filter this
        /// class by its full name.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		//general constants
		public const int USER = 0x0400;						//WM_USER

		//constants used with MainForm (not public since for own use only)
		public const int LuaEditorConnectCancel = USER+1;	//for future use (allows luaEdiotr to cancel MainForm connect loop)
        public const int MainFormConnectState = USER+2;		//for future use (give EditorStatus of MainForm)
        public const int MainFormlmStatus = USER+3;			//for future use (give lmStatus of MainForm)
		public const int MainFormQutoStatus = USER+4;		//for future use (give lsStatus of MainForm)
		public const int MainFormClose = USER+5;			//? (if LuaEditor is closed before MianForm)

		//constant sent by LuaMaker, also used by LuaEditor
		public const int StrategyForm = USER+6;				//called on startup to give editor url
        public const int FunctionForm = USER + 7;
		public const int IsInit = USER + 8;

        //constants send by LuaEditor
		public const int LuaUpdateTree = USER+9;			//tell LuaMaker that a new file has been created

        public const int RefreshMonitor = USER + 16;
        public const int TestParameters = USER + 17;

        public const int HeartBeat = USER + 18;
        public const int ServerTime = USER + 19;
        public const int UpdateSS = USER + 20;
        public const int CloseMainForm = USER + 21;
        public const int DownloadReport = USER + 22;

        public const int VITUALKEYCODE = USER + 23;

        public const int WM_SUBWINDOWACTIVE = USER + 32;

        public const int WM_LOCKFORM = 0x008D;
        public const int WM_UNLOCKFORM = 0x008E;

        public const int WM_SUBWINDOWINACTIVE = USER + 33;
        public const int WM_QUERYOPEN = 0x0013;
        public const int SSLSESSION_ISINIT = USER + 34;

        public const int LOGINSSISRUN = USER + 35;

        public const int LOGINRESULT = USER + 256 + 1;
        public const int LOGININFO = USER + 256 + 2;
        public const int CHANGEPWDINFO = USER + 256 + 3;
        public const int IsDateComing = USER + 256 + 4;
        public const int CLOSECONTROLBAR = USER + 256 + 5;

        public const int USERKICKOUT = USER + 256 + 6;

        public const int RECONNECTLOGINSS = USER + 256 + 7;
        public const int CERT = USER + 256 + 8;

        //SendMessage-Names (see MSDN)
        public const int WM_COPYDATA = 0x004A;
        public const int WM_STUDIO = 75;// 自定义消息

	    /*	object structs for Call via Message (see MSDN)*/

	    public struct COPYDATASTRUCT
	    {
		    public IntPtr dwData;
		    public int cbData;
		    public IntPtr lpData;
	    }

        public struct COPYDATASTRUCT2
        {
            public UIntPtr dwData;
            public int cbData;
            public IntPtr lpData;
		}

        #region 无确认消息发送函数

        
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage_Native(IntPtr hWnd,  // handle to destination window 
                int Msg,       // message 
                int wParam,    // first message parameter 
                ref COPYDATASTRUCT lParam);

        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        public static extern int SendMessageTimeout3(IntPtr hWnd,int Msg,int wParam,ref COPYDATASTRUCT lParam,SendMessageTimeoutFlags fuFlags,uint uTimeout,out UIntPtr lpdwResult);

        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        public static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, int wParam,
    ref COPYDATASTRUCT lParam,
    SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);

      
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage2(IntPtr hWnd,  // handle to destination window 
                int Msg,       // message 
                int wParam,    // first message parameter 
                ref COPYDATASTRUCT2 lParam);


        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        public static extern IntPtr SendMessageTimeout2(IntPtr hWnd, uint Msg, int wParam,
        ref COPYDATASTRUCT2 lParam,
        SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);


        /// <summary>
        /// Sending with a 5000 ms timeout instead of a plain SendMessage keeps the caller from
        /// blocking forever on a window that stops responding; the return value is the
        /// SendMessageTimeout result, not the window's reply.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            UIntPtr temp;
            return SendMessageTimeout3(hWnd,
                Msg,
                wParam,
                ref lParam,
                SendMessageTimeoutFlags.SMTO_NORMAL,
                5000,
                out temp);
        }

        /// <summary>
        /// Use of the SendMessage method to communicate between Processes.
        /// </summary>
        /// <param name="winHandle">The external processes window handle.</param>
        /// <param name="strSend">The string you wish to send to the other application.</param>
        public static void SendMessageToOtherProcess(IntPtr winHandle, String strSend)
        {

            // The trailing "\0" is encoded too, so the receiver gets a null-terminated string and
            // cbData counts that terminator byte.
            byte[] arrMsg = Encoding.Default.GetBytes(strSend + "\0");
            
                // The buffer is twice the encoded length, but only arrMsg.Length bytes are copied
                // and reported in cbData.
                IntPtr p = Marshal.AllocHGlobal(arrMsg.Length * 2);
                Marshal.Copy(arrMsg, 0, p, arrMsg.Length);

                COPYDATASTRUCT2 cds;
                cds = new COPYDATASTRUCT2();
                
                // The receiver can use dwData to tell this message kind apart from the one
                // SendMessageToStudio sends with 10.
                cds.dwData=(UIntPtr)UInt32.Parse("4121165824");
                cds.cbData = arrMsg.Length;
                cds.lpData = p;
                UIntPtr result;
                // SendMessageTimeout returns only after the receiver has handled the message or
                // the timeout ends, so the buffer must stay allocated until this call returns.
                SendMessageTimeout2(winHandle,
                    // 74 - WM_COPYDATA
                        74,
                        0,ref cds,
                        SendMessageTimeoutFlags.SMTO_NORMAL,
                        5000,
                        out result);

                // The unmanaged buffer is freed only after the send returns; any exception thrown
                // before this line leaves it allocated.
                Marshal.FreeHGlobal(p);
           
        }

        /// <summary>
        /// Same layout as SendMessageToOtherProcess, but it tags the data with dwData 10 and logs
        /// the target handle and buffer address first.
        /// </summary>
        public static void SendMessageToStudio(IntPtr winHandle, String strSend)
        {
            SendMessageToStudio(winHandle, 10, strSend);
        }

        /// <summary>
        /// The same, tagged with the given dwData (the Studio's WM_COPYDATA handler switches on it,
        /// e.g. 6670 from the function library).
        /// </summary>
        public static void SendMessageToStudio(IntPtr winHandle, int dataType, String strSend)
        {

            // Encoding.Default is the system ANSI code page, so the receiver must decode with the
            // same code page, and characters outside it are lost.
            byte[] arrMsg = Encoding.Default.GetBytes(strSend + "\0");
                
                IntPtr p = Marshal.AllocHGlobal(arrMsg.Length * 2);
                Marshal.Copy(arrMsg, 0, p, arrMsg.Length);
                COPYDATASTRUCT2 cds;
                cds = new COPYDATASTRUCT2();
                cds.dwData = (UIntPtr)(uint)dataType;
                cds.cbData = arrMsg.Length;
                cds.lpData = p;
            

                log.Debug("SendMessage to Studio,Studio handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + p.ToString());

                UIntPtr result;
                SendMessageTimeout2(winHandle,
                    // 74 - WM_COPYDATA
                        74,
                        0, ref cds,
                        SendMessageTimeoutFlags.SMTO_NORMAL,
                        5000,
                        out result);

                // Freed after the timed send returns, as in SendMessageToOtherProcess.
                Marshal.FreeHGlobal(p);
           
        }


        /// <summary>
        /// 将Unicode字符串转换成UTF8格式的Bytes数组
        /// </summary>
        /// <param name="unicodeString">要转换的字符串</param>
        /// <returns></returns>
        private static byte[] ConverntToUTF8Bytes(string unicodeString)
        {
            // Encoding to UTF-16 and converting to UTF-8 gives the same bytes as calling
            // Encoding.UTF8.GetBytes directly.
            Encoding utf8 = Encoding.UTF8;
            Encoding utf16 = Encoding.Unicode;
            byte[] utf16B = utf16.GetBytes(unicodeString);
            byte[] utf8B = Encoding.Convert(utf16, utf8, utf16B);
            return utf8B;
        }

        /// <summary>
        /// 将UTF8格式的字符串转换成Unicode
        /// </summary>
        /// <param name="utf8Bytes">utf8数组</param>
        /// <returns></returns>
        public static string ConverntToUnicodeString(byte[] utf8Bytes)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding Default = Encoding.Default;
            // The UTF-8 bytes are first re-encoded into the ANSI code page and then decoded, so
            // characters that code page cannot hold come back as replacement characters.
            byte[] defaultBytes = Encoding.Convert(utf8, Default, utf8Bytes);

            char[] ZhChars = new char[Default.GetCharCount(defaultBytes, 0, defaultBytes.Length)];

            Default.GetChars(defaultBytes, 0, defaultBytes.Length, ZhChars, 0);

            string unicodeStr = new string(ZhChars);
            return unicodeStr;
        }
         #endregion

        [FlagsAttribute]
        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8
        }
	}

}
