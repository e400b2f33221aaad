/*
 * Gives the program one static entry point to native code: Win32 messaging, a USB key library, a
 * login service library, and an event and strategy-engine library that comes in two builds.
 * InitEvnetLibType sets the private field m_evnetLibType. Most wrappers below test that field and
 * forward their arguments to MethodFormCppDll_OPENMAMA or MethodFormCppDll_TBV, so
 * InitEvnetLibType must be called first if the Tibrv build is wanted. Message helpers try
 * WindowMessages before falling back to user32. The WM_COPYDATA senders encode a string into an
 * unmanaged buffer, send it synchronously and then free the buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using log4net;
using System.Xml;
using System.IO;

namespace LuaFrameWork.SystemFile
{
    public class MethodFormCppDll
    {

        /// <summary>
        /// One logger for the whole class, named after the declaring type found by reflection when
        /// the type initializes. CheckSystemEventVersion logs caught exceptions to it, and the
        /// WM_COPYDATA senders log window handles and buffer addresses to it at Debug level.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 事件处理库类型。默认是OpenMaMa事件处理库。
        /// </summary>
        private static EventLibType m_evnetLibType = EventLibType.OpenMaMa;

        #region 常量声明
        //  /DEFINE MSG
        public const Int32 USER = 0x400;                               //// 第一个自定义消息；
        /// <summary>
        /// The custom codes count up from USER (0x400), the first message number Windows leaves to
        /// applications, so they stay clear of system messages. The values are hexadecimal, and
        /// 0x40A to 0x40F are not assigned in this list: RefreshMonitor follows LuaUpdateTree at
        /// 0x410.
        /// </summary>
        public const Int32 LuaEditorConnectCancel = 0x401;             ////  Lua编辑器断开SCS时
        public const Int32 MainFormConnectState = 0x402;               ////  主界面连接SCS时
        public const Int32 MainFormlmStatus = 0x403;                   ////  主界面处理SCS状态
        public const Int32 MainFormQutoStatus = 0x404;                 //// 
        public const Int32 MainFormClose = 0x405;                      //// 主界面关闭
        public const Int32 StrategyForm = 0x406;                       //// 包含特定事件信息的策略窗口
        public const Int32 FunctionForm = 0x407;                       //// 
        public const Int32 IsInit = 0x408;                             ////  环境
        //Lua树修改,用于通知外壳改变环境
        public const Int32 LuaUpdateTree = 0x409;                      //// luatree更新信息
        //主界面更新监控
        public const Int32 RefreshMonitor = 0x410;                     ////  主界面刷新monitor
        //
        public const Int32 TestParameters = 0x411;                     //// 
        public const Int32 HeartBeat = 0x412;                          //// 心跳
        public const Int32 ServerTime = 0x413;                         //// 服务器发来的时间
        //更新ss
        public const Int32 UpdateSS = 0x414;                           //// PLS退出的时候用来更新主界面的SS状态；
        /// <summary>
        /// CloseMainForm (0x415) and MainFormClose (0x405) are separate codes, so a receiver that
        /// matches one of them does not react to the other.
        /// </summary>
        public const Int32 CloseMainForm = 0x415;                      //// 关闭主界面；
        public const Int32 DownloadReport = 0x416;                     //// 下载报表；
        public const Int32 VITUALKEYCODE = 0x417;                      //// 虚拟键码
        public const Int32 WM_SUBWINDOWACTIVE = 0x420;                 //// ocx里，通用窗口激活；
        public const Int32 WM_LOCKFORM = 0x08D;                        //// 锁屏；
        public const Int32 WM_UNLOCKFORM = 0x08E;                      //// 解锁屏；
        public const Int32 WM_SUBWINDOWINACTIVE = 0x421;               //// ocx里，通用窗口失去激活；
        /// <summary>
        /// This is the same number as the Windows WM_QUERYOPEN message, which the system sends to a
        /// minimized window when it is asked to restore. A handler for this constant therefore also
        /// receives that system message.
        /// </summary>
        public const Int32 WM_QUERYOPEN = 0x13;                        //// 桌面最小化时点击TabItem，平台回主界面时传来此消息；
        public const Int32 SSLSESSION_ISINIT = 0x422;                  //// app初始化；
        public const Int32 LOGINSSISRUN = 0x423;                       //// app初始化；

        //登录相关消息
        public const Int32 LOGINRESULT = 0x501;                        //// 登录监控结果；
        public const Int32 LOGININFO = 0x502;                          //// 登录信息；
        public const Int32 CHANGEPWDINFO = 0x503;                      //// 密码修改信息；
        public const Int32 IsDateComing = 0x504;                       //// 
        public const Int32 CLOSECONTROLBAR = 0x505;                    //// 
        public const Int32 USERKICKOUT = 0x506;                        //// 
        public const Int32 RECONNECTLOGINSS = 0x507;                   //// 
        public const Int32 CERT = 0x508;                               //// 登录时提示信任远程数字证书
        /// <summary>
        /// This is the standard Windows WM_COPYDATA number. Its lParam points at a COPYDATASTRUCT,
        /// the system copies cbData bytes from lpData into the receiving process, and the receiver
        /// may read them only while it handles the message.
        /// </summary>
        public const Int32 WM_COPYDATA = 0x4A;
        public const Int32 WM_STUDIO = 0x4B;                           //// 发送消息给策略工作室
        public const Int32 CLOSEDTSSM = 0x4C;                          //// 关闭终端

        /// <summary>
        /// Template for SysEventVersion.xml. The doubled quotes in the verbatim string become
        /// single quotes, and string.Format puts the version in {0}, so "1.0" yields &lt;?xml
        /// version="1.0"?&gt;&lt;SysEventVersion&gt;1.0&lt;/SysEventVersion&gt;.
        /// </summary>
        private const string SYSEVENTVERSION = @"<?xml version=""1.0""?><SysEventVersion>{0}</SysEventVersion>";

        /// <summary>
        /// 开始
        /// </summary>
        public const int IsRun = 0x1402;
        /// <summary>
        /// 固定周期
        /// </summary>
        public const int FixedCycle = 0x1403;
        /// <summary>
        /// 重加载
        /// </summary>
        public const int IsRenew = 0x1404;

        /// <summary>
        /// 自定义周期
        /// </summary>
        public const int UserDefineCycle = 0x1405;


        #endregion

        #region DLL引用
        /// <summary>
        /// The raw user32 PostMessage is private, so callers go through the wrapper below, which
        /// gives WindowMessages the first chance at each message.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        private static extern int PostMessage_api(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam);

        public static int PostMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam)
        {
            // When WindowMessages.Post reports that it took the message, 1 is returned as success
            // and user32 is never called. Otherwise the native PostMessage result is passed back:
            // nonzero on success, zero on failure.
            return WindowMessages.Post(hWnd, Msg, wParam, lParam) ? 1 : PostMessage_api(hWnd, Msg, wParam, lParam);
        }

        /// <summary>
        /// This overload goes through PostMessage, so it returns as soon as the message is queued
        /// or taken by WindowMessages, not after the window has processed it. Its result is
        /// PostMessage's success flag, not a reply from the window.
        /// </summary>
        public static int SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam)
        {
            return PostMessage(hWnd, Msg, wParam, lParam);
        }
        /// <summary>
        /// 向下传string
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        [DllImport("User32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, string lParam);

        /// <summary>
        /// Because of CharSet.Ansi, the UKeyDLL imports marshal their string arguments, such as
        /// those of setUserID and setPin, as zero-terminated text in the system ANSI code page.
        /// </summary>
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "initUSBKey")]
        public static extern int initUSBKey();
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "initialize")]
        public static extern int initialize();
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "setUserID")]
        public static extern void setUserID(string userID);
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "setPin")]
        public static extern void setPin(string pin);
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "generateKey")]
        public static extern int generateKey();
        /// <summary>
        /// The byte[] parameters here and in readFinalKey are pinned for the duration of the call,
        /// so the library works on the caller's arrays directly. length is passed by reference, so
        /// the library can report a byte count back through it.
        /// </summary>
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "writeKeyToUSBKey")]
        public static extern int writeKeyToUSBKey(Byte[] userID, Byte[] value, ref int length);
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "readFinalKey")]
        public static extern int readFinalKey(Byte[] userID, Byte[] key, ref int length);
        /// <summary>
        /// These return sizes from the library. This class allocates no buffer itself; sizing the
        /// arrays and strings given to writeKeyToUSBKey, readFinalKey and getLastErrorMsg is the
        /// caller's job.
        /// </summary>
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "getMaxUserIDLen")]
        public static extern int getMaxUserIDLen();
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "getMaxKeyLen")]
        public static extern int getMaxKeyLen();
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "getMaxErrMsgLen")]
        public static extern int getMaxErrMsgLen();
        /// <summary>
        /// freeLibrary is an export of UKeyDLL, bound by its entry point name; it is not the
        /// kernel32 FreeLibrary function.
        /// </summary>
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "freeLibrary")]
        public static extern int freeLibrary();
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, EntryPoint = "getLastErrorMsg")]
        public static extern int getLastErrorMsg(ref string msg, ref int length);


        /// <summary>
        /// Win32 FlashWindow with bInvert true flips the caption and taskbar button between the
        /// active and inactive look once per call. Its return value reports the window's state
        /// before the call, not success.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FlashWindow")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        #region PostMessage使用过程中发现资源未及时释放，导致内存泄露，改用SendMessageTimeout
        /// <summary>
        /// This private binding is used only by the wrapper below, which lets WindowMessages answer
        /// first.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        private static extern IntPtr SendMessageTimeout_api(IntPtr hWnd, uint Msg, int wParam, ref COPYDATASTRUCT lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);

        /// <summary>
        /// Returns WindowMessages.Send's value as an IntPtr when it gives one, and the user32
        /// result otherwise. On the user32 path, zero means the call failed or timed out, and
        /// lpdwResult holds the window's reply.
        /// </summary>
        public static IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, int wParam, ref COPYDATASTRUCT lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult)
        {
            // The out parameter must be assigned on every path. When WindowMessages answers, the
            // native call never runs, so the reply slot stays zero.
            lpdwResult = UIntPtr.Zero;
            // WindowMessages.Send takes lParam by reference, so any change it makes to the
            // structure reaches the caller's copy.
            int? own = WindowMessages.Send(hWnd, (int)Msg, wParam, ref lParam);
            return own != null ? new IntPtr(own.Value) : SendMessageTimeout_api(hWnd, Msg, wParam, ref lParam, fuFlags, uTimeout, out lpdwResult);
        }
        /// <summary>
        /// A strategy server's status as the status callback gives it: 1 runs, 2 stopped.
        /// </summary>
        public enum SSStatus
        {
            Running = 1,
            SS_STOP = 2
        }

        /// <summary>
        /// Control requests beside SSEnum's: SSFunCtrlWait asks the strategy server to report the
        /// strategy's status when it changes, while the monitor waits for it to run.
        /// </summary>
        public static class SSFuncCtrl
        {
            public const int SSFunCtrlWait = 3;
        }

        /// <summary>
        /// dwData of the WM_COPYDATA notices a monitor sends the control bar.
        /// </summary>
        public enum enuVelsalixMessage
        {
            ESM_SM_LUANOTIFYERROR = 1013
        }

        /// <summary>
        /// The notices a monitor sends its host window; each carries a COPYDATASTRUCT, so each is
        /// WM_COPYDATA, told apart by dwData.
        /// </summary>
        public enum position
        {
            /// <summary>
            /// Both members equal 0x004A, the WM_COPYDATA number, so they compare equal. Casting
            /// 0x4A back to position cannot tell them apart, and ToString on either value may
            /// return either name.
            /// </summary>
            StartLoadSm = 0x004A,
            MouseMove = 0x004A
        }

        /// <summary>
        /// [Flags] lets the SMTO_ values be combined with |. They mirror the Win32
        /// SendMessageTimeout flags; SMTO_NORMAL (0) sets none of them, and it is the flag used by
        /// every helper in this class that chooses its own flags.
        /// </summary>
        [Flags]
        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            /// <summary>
            /// SMTO_BLOCK keeps the calling thread from processing other nonqueued messages while
            /// it waits. SMTO_ABORTIFHUNG returns at once if the receiver seems hung.
            /// SMTO_NOTIMEOUTIFNOTHUNG ignores the timeout for as long as the receiver keeps
            /// responding.
            /// </summary>
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8
        }
        /// <summary>
        /// There are three bindings of the same user32 function, differing only in the lParam
        /// structure and the return type. This one takes COPYDATASTRUCT2, whose unsigned dwData
        /// holds tags such as 0xF5A40000 that exceed the positive range of a 32-bit int.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        public static extern IntPtr SendMessageTimeout2(IntPtr hWnd, uint Msg, int wParam, ref COPYDATASTRUCT2 lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);
        /// <summary>
        /// This binding is declared to return int. The synchronous SendMessage overload further
        /// down returns this value as its own result.
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessageTimeout")]
        public static extern int SendMessageTimeout3(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);
        #endregion


        /// <summary>
        /// Private plain SendMessage with no timeout. The public SendMessage overload that takes
        /// COPYDATASTRUCT uses SendMessageTimeout3 instead.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        private static extern int SendMessage_api(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        /// <summary>
        /// SendMessage2 waits with no time limit for the receiver to handle the message, so a hung
        /// window blocks the caller. SendMessageToOtherProcess1 is the helper that uses it.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage2(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT2 lParam);

        /// <summary>
        /// IsWindow only says whether the handle names a window at the moment of the check. The
        /// window can close, and the handle value can be reused, right after the check.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "IsWindow")]
        public static extern bool IsWindow(IntPtr hWnd);

        /// <summary>
        /// kernel32 Beep plays a tone of frequency hertz for duration milliseconds and returns only
        /// when the tone ends. Windows accepts frequencies from 37 to 32767.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        public static extern bool Beep(int frequency, int duration);
        #endregion

        #region 登录监控DLL引用

        /// <summary>
        /// Two overloads bind the same ASInit export. The string overload encodes through the ANSI
        /// code page, while the byte[] overload hands over the bytes exactly as given, so the
        /// caller chooses both the encoding and whatever terminator the array holds.
        /// </summary>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi, EntryPoint = "ASInit")]
        public static extern int ASInit(String pszLinkStr, String pszAuthAddr);
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi, EntryPoint = "ASInit")]
        public static extern int ASInit(Byte[] pszLinkStr, Byte[] pszAuthAddr);
        /// <summary>
        /// 请求登录
        /// </summary>
        /// <param name="pszRequest"></param>
        /// <param name="pszReturnData"></param>
        /// <param name="cbMaxSize"></param>
        /// <param name="nTimeOut"></param>
        /// <returns></returns>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi, EntryPoint = "ASRequest")]
        public static extern int ASRequest(String pszRequest, ref String pszReturnData, int cbMaxSize, int nTimeOut);

        /// <summary>
        /// Here the reply is written into a caller-allocated byte array that is pinned for the
        /// call, so the caller can decode it with any encoding. The ref String overload above
        /// instead has the marshaller turn the returned text into a new managed string.
        /// </summary>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi, EntryPoint = "ASRequest")]
        public static extern int ASRequest(String pszRequest, Byte[] pszReturnData, int cbMaxSize, int nTimeOut);
        #endregion

        #region 初始化事件处理和策略引擎相关API

        /// <summary>
        /// 初始化事件处理库类型。
        /// </summary>
        /// <param name="eventlibType">事件处理库类型，"OPENMAMA" OpenMama模式，eventlibType为其他值时认为TIBRV模式。</param>
        public static void InitEvnetLibType(string eventlibType)
        {
            //事件处理库类型。默认是TIBRV事件处理库。
            if (eventlibType == "OPENMAMA")
            {
                // Only the exact, case-sensitive string "OPENMAMA" selects OpenMaMa. "openmama",
                // null or any other value falls to Tibrv. Until this method runs, the field's
                // initializer routes every wrapper to OpenMaMa.
                m_evnetLibType = EventLibType.OpenMaMa;
            }
            else
            {
                // The field is static, so a change here redirects every later call from all
                // threads. That includes calls that pass handles created earlier through the other
                // library.
                m_evnetLibType = EventLibType.Tibrv;
            }
        }

        /// <summary>
        /// 加载回放库。
        /// </summary>
        /// <param name="modifyDataCallback"></param>
        /// <param name="requestDataCallback"></param>
        /// <returns></returns>
        public static int initializeDBLibReplay([In] FPModifyDataCallbackProc modifyDataCallback, [In]FPQueryDataCallbackProc requestDataCallback)
        {
            // This wrapper keeps no reference to the callback delegates. If the native side stores
            // them, the delegates must stay referenced outside this class for as long as they may
            // be called.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.initializeDBLibReplay(modifyDataCallback, requestDataCallback);
            }
            else
            {
                return MethodFormCppDll_TBV.initializeDBLibReplay(modifyDataCallback, requestDataCallback);
            }
        }

        /// <summary>
        /// 初始化函数，初始化阶段加载触发器信息。
        /// </summary>
        /// <param name="handle">窗口句柄用于父窗口的切换。</param>
        /// <param name="fileName">日志系统初始化属性配置文件的文件名。</param>
        /// <param name="eventFileName">日志系统初始化事件配置文件的文件名。</param>
        /// <param name="dbFilePath">加载数据库文件的路径。</param>
        /// <param name="connectCallback">连接回调函数用于接收SCS连接成功的事件。</param>
        /// <param name="requestCallback">请求回调函数用于接收请求处理结果的事件。</param>
        /// <param name="ssStatusCallbackPro">接收策略引擎状态的回调函数。</param>
        /// <returns>
        /// R_OK，初始化成功。
        /// R_FAIL，初始化失败。
        /// </returns>
        public static int initialize(System.IntPtr handle, string fileName, string eventFileName, string dbFilePath, [In]FPConnectSCSCallbackProc connectCallback, [In]FPRequestCallbackProc requestCallback, [In]FPControlSSCallbackProc ssStatusCallbackPro)
        {
            // Result codes pass through untouched: the R_OK and R_FAIL values come from the chosen
            // library, and this wrapper neither checks nor logs them. The three callbacks fall
            // under the same delegate lifetime rule as initializeDBLibReplay.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.initialize(handle, fileName, eventFileName, dbFilePath, connectCallback, requestCallback, ssStatusCallbackPro);
            }
            else
            {
                return MethodFormCppDll_TBV.initialize(handle, fileName, eventFileName, dbFilePath, connectCallback, requestCallback, ssStatusCallbackPro);
            }
        }

        /// <summary>
        /// 参与事件的订阅功能。参与事件是通过二次开发系统提供的API由用户程序
        /// 发送并调用StrategyClient::subscribeEvent订阅，参与这种事件的订阅通过
        /// 策略ID进行。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能可参见StrategyClient init函数描述。</param>
        /// <param name="cStrategyID">策略的ID号，其值为1-MAX_STRATEGYID之间的任意值。</param>
        /// <param name="cEventID">事件类型的ID，事件编号可参见《策略引擎设计说明书》中的附录1：事件编号定义。</param>
        /// <param name="cVersionID">此策略的版本ID</param>
        /// <returns></returns>
        public static int subscribeEvent(System.IntPtr client, string cStrategyID, string cEventID, string cVersionID)
        {
            // The three IDs go on as strings in whatever form the caller gives. No range check
            // against the strategy ID limit happens in this class.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.subscribeEvent(client, cStrategyID, cEventID, cVersionID);
            }
            else
            {
                return MethodFormCppDll_TBV.subscribeEvent(client, cStrategyID, cEventID, cVersionID);
            }
        }

        /// <summary>
        /// 生成并发送事件
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="client">StrategyClient类指针，相关函数功能参见StrategyClient init函数描述。</param>
        /// <returns></returns>
        public static int sendEvent(int type, System.IntPtr client)
        {
            // The field setters take only a type and a name, not an event object, so whatever they
            // store lives in the chosen library, not in this class. sendEvent names the same type
            // value to send it.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.sendEvent(type, client);
            }
            else
            {
                return MethodFormCppDll_TBV.sendEvent(type, client);
            }
        }
        /// <summary>
        /// 带请求id的发送事件
        /// </summary>
        /// <param name="type"></param>
        /// <param name="client"></param>
        /// <param name="requestID"></param>
        /// <returns></returns>
        public static int sendEventWithRequestID(int type, System.IntPtr client, int requestID)
        {
            // requestID is passed on exactly as given; this class neither generates nor records
            // it.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.sendEventWithRequestID(type, client, requestID);
            }
            else
            {
                return MethodFormCppDll_TBV.sendEventWithRequestID(type, client, requestID);
            }
        }

        /// <summary>
        /// 释放StrategyClient类的指针资源。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能参见StrategyClient init函数描述。</param>
        public static void terminate(System.IntPtr client)
        {
            // terminate has no return value, so a failure inside the library cannot be seen
            // through this wrapper.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.terminate(client);
            }
            else
            {
                MethodFormCppDll_TBV.terminate(client);
            }
        }

        /// <summary>
        /// 关闭日志系统。
        /// </summary>
        public static void terminateEventLib()
        {
            // Unlike terminate, which is given a single client, terminateEventLib takes no handle
            // at all.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.terminateEventLib();
            }
            else
            {
                MethodFormCppDll_TBV.terminateEventLib();
            }
        }


        /// <summary>
        /// 设置事件为长整型字段代入相应的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">字段名称。</param>
        /// <param name="value">字段的值。</param>
        public static void setIntField(int type, string cName, int value)
        {
            // setIntField, setDoubleField and both setCharField overloads return nothing, so a
            // wrong field name or type cannot be detected through these wrappers.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setIntField(type, cName, value);
            }
            else
            {
                MethodFormCppDll_TBV.setIntField(type, cName, value);
            }
        }

        /// <summary>
        /// 设置事件为浮点数类型的字段代入相应的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">字段的名称。</param>
        /// <param name="value">字段的值。</param>
        public static void setDoubleField(int type, string cName, double value)
        {
            // The double goes across unchanged; this class does no conversion or rounding.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setDoubleField(type, cName, value);
            }
            else
            {
                MethodFormCppDll_TBV.setDoubleField(type, cName, value);
            }
        }

        /// <summary>
        /// 设置事件为字符串型的变长或定长字段的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">字段名称。</param>
        /// <param name="cValue">字段的值。</param>
        /// <param name="length">字段长度。</param>
        public static void setCharField(int type, string cName, string cValue, int length)
        {
            // length travels with the value. That is the difference from the overload below, which
            // sends only the string.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setCharField(type, cName, cValue, length);
            }
            else
            {
                MethodFormCppDll_TBV.setCharField(type, cName, cValue, length);
            }
        }
        /// <summary>
        /// 设置变长的触发器事件的属性值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">字段名称。</param>
        /// <param name="cValue">字段的值。</param>
        public static void setCharField(int type, string cName, string cValue)
        {
            // With no length argument, sizing the field is left to the chosen library's own
            // overload.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setCharField(type, cName, cValue);
            }
            else
            {
                MethodFormCppDll_TBV.setCharField(type, cName, cValue);
            }

        }

        /// <summary>
        /// 获取指定事件的详细属性部分，主要参数为事件类型和事件字段名称，
        /// 其后两个引用类型的参数分别为：字段类型、字段长度。
        /// </summary>
        /// <param name="type">事件类型</param>
        /// <param name="cName">事件字段名称</param>
        /// <param name="fieldType">字段类型</param>
        /// <param name="length">字段长度</param>
        public static void getFieldAttr(int type, string cName, ref int fieldType, ref int length)
        {
            // fieldType and length are ref, so the library's answers land directly in the caller's
            // variables. If the library writes nothing, they keep what they held before the call.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getFieldAttr(type, cName, ref fieldType, ref length);
            }
            else
            {
                MethodFormCppDll_TBV.getFieldAttr(type, cName, ref fieldType, ref length);
            }
        }

        /// <summary>
        /// 获取详细数据域中的一个属性的值，本函数获取一个长整型属性的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">属性的名称。</param>
        /// <param name="value">属性取值。</param>
        public static void getIntField(int type, string cName, ref int value)
        {
            // value is ref in the same way: the caller's variable receives the field, and keeps
            // its old content if the library leaves it alone.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getIntField(type, cName, ref value);
            }
            else
            {
                MethodFormCppDll_TBV.getIntField(type, cName, ref value);
            }
        }

        /// <summary>
        /// 获取详细数据域中一个属性的值，本函数获取一个浮点数的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">属性的名称。</param>
        /// <param name="value">属性取值。</param>
        public static void getDoubleField(int type, string cName, ref double value)
        {
            // Same ref pass-through as getIntField, for a double.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getDoubleField(type, cName, ref value);
            }
            else
            {
                MethodFormCppDll_TBV.getDoubleField(type, cName, ref value);
            }
        }
        /// <summary>
        /// 获取详细数据域中一个属性的值，这个函数先获取定长属性的值，如果此属性不是定长
        /// 的属性则再获取变长属性的值。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">属性的名称。</param>
        /// <param name="length">属性的长度。</param>
        /// <returns>属性的取值。</returns>
        public static string getCharField(int type, string cName, ref int length)
        {
            // length goes by reference and may come back changed. The returned string is built by
            // the chosen library; this getter and getCharFieldByDefaultEncoder differ only in
            // which library member they reach.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getCharField(type, cName, ref length);
            }
            else
            {
                return MethodFormCppDll_TBV.getCharField(type, cName, ref length);
            }
        }

        /// <summary>
        /// 获取详细数据域中一个属性的值，使用默认字符集解码。
        /// </summary>
        /// <param name="type">事件类型。</param>
        /// <param name="cName">属性的名称。</param>
        /// <param name="length">属性的长度。</param>
        /// <returns>属性的取值。</returns>
        public static string getCharFieldByDefaultEncoder(int type, string cName, ref int length)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getCharFieldByDefaultEncoder(type, cName, ref length);
            }
            else
            {
                return MethodFormCppDll_TBV.getCharFieldByDefaultEncoder(type, cName, ref length);
            }
        }
        /// <summary>
        /// 设置日志系统进行日志落地的级别。支持的事件日志级别可参见日志系统的初始化属性文件配置方法。
        /// </summary>
        /// <param name="level">事件日志文件的级别。</param>
        /// <returns>
        /// 0，级别设置成功
        /// 1，事件落地功能关闭
        /// 未知，错误。
        /// </returns>
        public static int setWriteEventLogFlag(int level)
        {
            // The 0 and 1 results come straight from the library. Any other value is returned as
            // it is, with no logging here.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.setWriteEventLogFlag(level);
            }
            else
            {
                return MethodFormCppDll_TBV.setWriteEventLogFlag(level);
            }
        }

        /// <summary>
        /// 请求启动和退出策略。
        /// </summary>
        /// <param name="operatorType">操作类型：0平台退出用户程序，1平台启动用户程序，2修改ini文件中参数。</param>
        /// <param name="cPortfoliID">组合ID。</param>
        /// <param name="cStrategyID">策略ID。</param>
        /// <param name="cVersion">版本信息。</param>
        /// <param name="cClientID">pls客户端id号, NULL时表示广播给所有的客户端处理此请求。</param>
        /// <returns></returns>
        public static int controlSS(int operatorType, string cPortfoliID, string cStrategyID, string cVersion, string cClientID)
        {
            // operatorType goes across as a plain int and is not checked against 0, 1 and 2. A
            // null cClientID is forwarded as null.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.controlSS(operatorType, cPortfoliID, cStrategyID, cVersion, cClientID);
            }
            else
            {
                return MethodFormCppDll_TBV.controlSS(operatorType, cPortfoliID, cStrategyID, cVersion, cClientID);
            }
        }
        /// <summary>
        /// 从字符串中加载事件类型。
        /// </summary>
        /// <param name="eventTypeXml">事件类型中的数据加载到事件库中。</param>
        public static void loadEventTypeFromXML(string eventTypeXml)
        {
            // This string overload shares its name with loadEventTypeFromXML(int) further down.
            // The compiler picks by argument type, and there is no implicit conversion from int to
            // string, so an int argument never reaches this overload.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                 MethodFormCppDll_OPENMAMA.loadEventTypeFromXML(eventTypeXml);
            }
            else
            {
                MethodFormCppDll_TBV.loadEventTypeFromXML(eventTypeXml);
            }
        }

        /// <summary>
        /// 从数据库中加载事件类型。
        /// </summary>
        /// <param name="client">StrategyClient类指针。</param>
        public static int loadEventTypeFromDB(System.IntPtr client)
        {
            // Runs before the load is dispatched, so any deletion of DTSSysEvent.xml it makes has
            // already happened when the chosen library starts. Its exceptions are logged and
            // swallowed, so the load goes ahead even when the check fails.
            CheckSystemEventVersion();

            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.loadEventTypeFromDB(client);
            }
            else
            {
                return MethodFormCppDll_TBV.loadEventTypeFromDB(client);
            }
        }
        /// <summary>
        /// Keeps SysEventVersion.xml in the database directory in step with
        /// CallBackClass.DTSSysEventVersion, and deletes DTSSysEvent.xml when either file is
        /// missing or the recorded version differs. Each path calls CallBackClass.GetDBDirectory()
        /// afresh and appends a backslash and the file name.
        /// </summary>
        private static void CheckSystemEventVersion()
        {
            try
            {
                // If either file is absent, the pair cannot be compared. Any remaining
                // DTSSysEvent.xml is deleted and a new version file is written with 1.0. For
                // example, if only DTSSysEvent.xml is present, it is deleted and
                // SysEventVersion.xml is created.
                if (!File.Exists(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml")
                           || !File.Exists(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml"))
                {
                    if (File.Exists(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml"))
                    {
                        File.Delete(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml");
                    }
                    // StreamWriter creates or overwrites the file as UTF-8 text, and the using
                    // block closes it before the method returns, so the next call can read it.
                    using (StreamWriter sw = new StreamWriter(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml"))
                    {
                        sw.Write(string.Format(SYSEVENTVERSION, "1.0"));
                    }
                    // This early return skips the version comparison below for this call.
                    return;
                }
                // Both files exist at this point. The root element is looked up by name; if it is
                // absent, node is null and nothing changes. A file that is not well-formed XML
                // makes Load throw, which lands in the catch.
                XmlDocument xd = new XmlDocument();
                xd.Load(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml");
                XmlNode node = xd.SelectSingleNode("SysEventVersion");
                // Example: the file says 1.0 and DTSSysEventVersion is 1.1, so DTSSysEvent.xml is
                // deleted and the file is rewritten to read 1.1. When both say 1.1, nothing is
                // touched.
                if (node != null && node.InnerText != CallBackClass.DTSSysEventVersion)
                {
                    if (File.Exists(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml"))
                    {
                        File.Delete(CallBackClass.GetDBDirectory() + "\\DTSSysEvent.xml");
                    }
                    // The version is written only after the delete. If File.Delete throws, the
                    // recorded version stays old, so the next call finds the mismatch again and
                    // retries the delete.
                    node.InnerText = CallBackClass.DTSSysEventVersion;
                    xd.Save(CallBackClass.GetDBDirectory() + "\\SysEventVersion.xml");
                }
            }
            catch (Exception ex)
            {
                // Errors from file access or XML parsing end here: they are logged and not
                // rethrown, so loadEventTypeFromDB continues.
                log.Error(ex);
            }
        }
        
        /// <summary>
        /// 指定策略加载数据
        /// </summary>
        /// <param name="client"></param>
        /// <param name="strategyID"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        public static int loadEventTypeFromDBForStrategy(System.IntPtr client,string strategyID,string version)
        {
            // Unlike loadEventTypeFromDB, this per-strategy load does not run
            // CheckSystemEventVersion first.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.loadEventTypeFromDBForStrategy(client, strategyID, version);
            }
            else
            {
                return MethodFormCppDll_TBV.loadEventTypeFromDBForStrategy(client, strategyID, version);
            }
        }
        /// <summary>
        /// 事件库ssclient状态变化回调函数设置
        /// </summary>
        /// <param name="lmStatusCallback"></param>
        /// <param name="qutoStatusCallback"></param>
        public static void setStatusCallback([In] FPStatusCallbackProc lmStatusCallback, [In] FPStatusCallbackProc qutoStatusCallback, [In] FPCALPServerstatusCallbackProc calpServerStatusCallback, [In] FPSTimeCallbackProc tmServerTimeCallback)
        {

            // All four callbacks are handed over in one call. This wrapper keeps none of the
            // delegates, so they need a reference elsewhere for as long as the library may call
            // them.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setStatusCallback(lmStatusCallback, qutoStatusCallback, calpServerStatusCallback, tmServerTimeCallback);
            }
            else
            {
                MethodFormCppDll_TBV.setStatusCallback(lmStatusCallback, qutoStatusCallback, calpServerStatusCallback, tmServerTimeCallback);
            }

        }
        /// <summary>
        /// 设置接收登录监控初始化完成信息回调函数。
        /// </summary>
        /// <param name="scsSSLSessionCallbackProc"></param>
        public static void setSSLSessionCallback([In] FPSCSSSLSessionCallbackProc scsSSLSessionCallbackProc)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                 MethodFormCppDll_OPENMAMA.setSSLSessionCallback(scsSSLSessionCallbackProc);
            }
            else
            {
                MethodFormCppDll_TBV.setSSLSessionCallback(scsSSLSessionCallbackProc);
            }

        }

        /// <summary>
        /// 回放库初始化函数，
        /// </summary>
        /// <param name="fileName">日志系统初始化文件的路径</param>
        /// <param name="modifyCallback">修改数据回调函数</param>
        /// <param name="queryCallback">查询数据回调函数</param>
        /// <returns></returns>
        public static int initializeDBLibReplay(string fileName, [In]FPModifyDataCallbackProc modifyCallback, [In]FPQueryDataCallbackProc queryCallback)
        {
            // This overload adds the log configuration file name to the two callbacks of the
            // initializeDBLibReplay overload above. The compiler picks between them by argument
            // count.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.initializeDBLibReplay(fileName,  modifyCallback, queryCallback);
            }
            else
            {
                return MethodFormCppDll_TBV.initializeDBLibReplay(fileName, modifyCallback, queryCallback);
            }

        }

        /// <summary>
        /// 查询表相应的记录数，同步模式，从数据库中查询数据，查询回来的数据放到相应的临时表中。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能可参见StrategyClient::init函数描述。</param>
        /// <param name="sql">用户的SQL。</param>
        /// <param name="tableName">表名称。</param>
        /// <param name="dbType">数据库类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dataCount">查询到的数据量。</param>
        /// <param name="errorInfo">如果失败时得到的错误信息。</param>
        /// <param name="resultEventName">查询结果的返回事件名。</param>
        /// <returns></returns>
        public static int queryTableSyncDBLib(System.IntPtr client, string sql,  string tableName,  ref int dbType,  ref int dataCount,  string errorInfo,  string resultEventName)
        {
            // dbType and dataCount go by reference and come back as the library sets them. The
            // byte[] overload below takes SQL that the caller has already encoded.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.queryTableSyncDBLib(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
            }
            else
            {
                return MethodFormCppDll_TBV.queryTableSyncDBLib(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
            }
        }

        public static int queryTableSyncDBLib(System.IntPtr client, byte[] sql, string tableName, ref int dbType, ref int dataCount, string errorInfo, string resultEventName)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.queryTableSyncDBLib(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
            }
            else
            {
                return MethodFormCppDll_TBV.queryTableSyncDBLib(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
            }
        }


        /// <summary>
        /// 从数据库中查询数据，查询回来的数据放到相应的临时表中，异步模式。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能可参见StrategyClient::init函数描述。</param>
        /// <param name="sql">用户的SQL。</param>
        /// <param name="tableName">表名称。</param>
        /// <param name="clientMessageID">用于标识响应数据库事件用的用户定义ID号。</param>
        /// <param name="resultEventName">查询结果的返回事件名。</param>
        /// <returns></returns>
        public static int queryTableAsyncDBLib(System.IntPtr client,  string sql,  string tableName,  string clientMessageID,  string resultEventName)
        {
            // clientMessageID and resultEventName are passed as given. This class records neither,
            // so matching the later response is up to the caller.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.queryTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
            else
            {
                return MethodFormCppDll_TBV.queryTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
        }

        public static int queryTableAsyncDBLib(System.IntPtr client, byte[] sql, string tableName, string clientMessageID, string resultEventName)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.queryTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
            else
            {
                return MethodFormCppDll_TBV.queryTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
        }

        /// <summary>
        /// 修改数据（同步函数）。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能参见StrategyClient::init函数描述。</param>
        /// <param name="sql">用户的SQL。</param>
        /// <param name="tableName">表名称。</param>
        /// <param name="errorInfo">如果失败时得到的错误信息。</param>
        /// <param name="operationType">操作类型，1 update 2 insert 3 delete。</param>
        /// <returns></returns>
        public static int modifyTableSyncDBLib(System.IntPtr client, byte[] sql, string tableName, string errorInfo, string operationType)
        {
            // operationType is a string, so the 1, 2 and 3 listed in the summary travel as text,
            // not numbers. sql arrives as bytes the caller has already encoded.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.modifyTableSyncDBLib(client, sql, tableName, errorInfo, operationType);
            }
            else
            {
                return MethodFormCppDll_TBV.modifyTableSyncDBLib(client, sql, tableName, errorInfo, operationType);
            }
        }

        /// <summary>
        /// 修改数据（异步模式）。
        /// </summary>
        /// <param name="client">StrategyClient类指针，相关函数功能参见StrategyClient::init函数描述。</param>
        /// <param name="sql">用户的SQL语句。</param>
        /// <param name="tableName">表名称。</param>
        /// <param name="clientMessageID">用于标识响应数据库事件用的用户定义ID号。</param>
        /// <param name="resultEventName">查询结果的返回事件名。</param>
        /// <returns></returns>
        public static int modifyTableAsyncDBLib(System.IntPtr client, byte[] sql, string tableName, string clientMessageID, string resultEventName)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.modifyTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
            else
            {
                return MethodFormCppDll_TBV.modifyTableAsyncDBLib(client, sql, tableName, clientMessageID, resultEventName);
            }
        }

        /// <summary>
        /// 给整型数据项赋值。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex">0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">数据项名称。</param>
        /// <param name="value">数据值。</param>
        public static void setDBLibIntField(int dbType, int dbIndex, string cName, int value)
        {
            // dbType and dbIndex pick the temporary table and pass through unchecked. A value
            // outside RT_DB, READ_DB and AID_DB, or a dbIndex other than 0 or 1, reaches the
            // library as it is.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setDBLibIntField(dbType, dbIndex, cName, value);
            }
            else
            {
                MethodFormCppDll_TBV.setDBLibIntField(dbType, dbIndex, cName, value);
            }
        }

        /// <summary>
        /// 给浮点型数量赋值。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex">0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">数据项名称。</param>
        /// <param name="value">数据值。</param>
        public static void setDBLibDoubleField(int dbType, int dbIndex, string cName, double value)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setDBLibDoubleField(dbType, dbIndex, cName, value);
            }
            else
            {
                MethodFormCppDll_TBV.setDBLibDoubleField(dbType, dbIndex, cName, value);
            }
        }

        /// <summary>
        /// 设置字符型数量的值。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex">0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">数据项名称。</param>
        /// <param name="value">数据值。</param>
        /// <param name="length">数据长度。</param>
        public static void setDBLibCharField(int dbType, int dbIndex, string cName, string value, int length)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setDBLibCharField(dbType, dbIndex, cName, value, length);
            }
            else
            {
                MethodFormCppDll_TBV.setDBLibCharField(dbType, dbIndex, cName, value, length);
            }
        }

        /// <summary>
        /// 获取整型属性。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex"> 0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">数据项名称。</param>
        /// <param name="value">数据值。</param>
        public static void getDBLibIntField(int dbType, int dbIndex, string cName, ref int value)
        {
            // value is ref, so the field read from the chosen table lands in the caller's
            // variable.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getDBLibIntField(dbType, dbIndex, cName, ref value);
            }
            else
            {
                MethodFormCppDll_TBV.getDBLibIntField(dbType, dbIndex, cName, ref value);
            }
        }

        /// <summary>
        /// 获取浮点型属性。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex"> 0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">数据项名称。</param>
        /// <param name="value">数据值。</param>
        public static void getDBLibDoubleField(int dbType, int dbIndex, string cName, ref double value)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getDBLibDoubleField(dbType, dbIndex, cName, ref value);
            }
            else
            {
                MethodFormCppDll_TBV.getDBLibDoubleField(dbType, dbIndex, cName, ref value);
            }
        }

        /// <summary>
        /// 获取字符型字段的属性值。
        /// </summary>
        /// <param name="dbType">临时表类型，分为RT_DB,READ_DB,AID_DB。</param>
        /// <param name="dbIndex">0为写数据的临时表，1为读数据的临时表，用于策略内。</param>
        /// <param name="cName">属性的名称。</param>
        /// <param name="cValue">属性取值。</param>
        /// <param name="length">属性取值长度。</param>
        public static void getDBLibCharField(int dbType, int dbIndex, string cName, [MarshalAs(UnmanagedType.LPStr)]StringBuilder cValue, ref int length)
        {
            // The same StringBuilder instance reaches the chosen library, so any text written into
            // it is read from the caller's own object. length goes by reference, and the capacity
            // is whatever the caller allocated.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.getDBLibCharField(dbType, dbIndex, cName, cValue, ref length);
            }
            else
            {
                MethodFormCppDll_TBV.getDBLibCharField(dbType, dbIndex, cName, cValue, ref length);
            }
        }

        /// <summary>
        /// 获取临时数据库中事件的类型。
        ///  </summary>
        /// <param name="gHandle">StrategyClient类指针，相关函数功能参见StrategyClient::init函数描述。</param>
        /// <param name="dbIndex">事件库数据索引。</param>
        /// <returns>事件类型，如果失败则返回0。</returns>
        public static int getDBLibEvent(int gHandle, int dbIndex)
        {
            // gHandle is an int here, while the other client-taking calls use IntPtr, so the
            // caller converts it. A return of 0 is the failure value.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getDBLibEvent(gHandle, dbIndex);
            }
            else
            {
                return MethodFormCppDll_TBV.getDBLibEvent(gHandle, dbIndex);
            }
        }

        /// <summary>
        /// 获取临时数据库中的内容，作为XML文件存储在指定的目录下，文件名固定为DBFile.xml。
        /// </summary>
        /// <param name="gHandle">StrategyClient类指针，相关函数功能参见StrategyClient::init函数描述。</param>
        /// <param name="filePath">文件存放的路径。</param>
        /// <param name="isTempData">0,读临时表(读应用的DB表),1,写临时表。</param>
        /// <returns>0失败 1成功。</returns>
        public static int getDBRecordXML(int gHandle, string filePath, int isTempData)
        {
            // filePath and isTempData pass through unchecked; this wrapper creates no folder and
            // reads no file.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getDBRecordXML(gHandle, filePath, isTempData);
            }
            else
            {
                return MethodFormCppDll_TBV.getDBRecordXML(gHandle, filePath, isTempData);
            }
        }

       
        /// <summary>
        /// 控制编辑器与GUI的安全模式。
        /// </summary>
        /// <param name="control">操作类型，0为断开，1为连接（之前应先调用addCalpHostPort来设置应用层地址，详见该函数描述）。</param>
        /// <param name="hostIP">GUI地址，control=0时可不填。</param>
        /// <param name="hostPort">GUI端口，control=0时可不填。</param>
        public static void controlGUISCS(int control, string hostIP, int hostPort)
        {
            // This wrapper does not enforce the required order between addCalpHostPort and control
            // 1, so a wrong order reaches the library unchanged.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                 MethodFormCppDll_OPENMAMA.controlGUISCS(control, hostIP, hostPort);
            }
            else
            {
                MethodFormCppDll_TBV.controlGUISCS(control, hostIP, hostPort);
            }
        }


        /// <summary>
        /// 控制策略引擎与GUI之间的安全模式。
        /// </summary>
        /// <param name="control">操作类型，0为断开，1为连接。</param>
        /// <param name="hostIP">GUI地址，control=0时可不填。</param>
        /// <param name="hostPort">GUI端口，control=0时可不填。</param>
        public static void controlSSLSCS(int control, string hostIP, int hostPort)
        {
            // hostIP and hostPort are forwarded even when control is 0.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.controlSSLSCS(control, hostIP, hostPort);
            }
            else
            {
                MethodFormCppDll_TBV.controlSSLSCS(control, hostIP, hostPort);
            }
        }

        /// <summary>
        /// 改变消息主题名称。
        /// </summary>
        /// <param name="guiEditSubj">设置与编辑器的主题名称。</param>
        /// <param name="guiMonSubj">设置与前置的主题名称。</param>
        /// <param name="sslSubj">设置与策略控制器的主题名称。</param>
        /// <returns></returns>
        public static int changeSubjects(string guiEditSubj, string guiMonSubj, string sslSubj)
        {
            // This three-subject overload and the two-subject one further down reach separate
            // library members. The compiler picks between them by argument count.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.changeSubjects(guiEditSubj, guiMonSubj, sslSubj);
            }
            else
            {
                return MethodFormCppDll_TBV.changeSubjects(guiEditSubj, guiMonSubj, sslSubj);
            }
        }

        /// <summary>
        /// 添加消息主题地址。
        /// </summary>
        /// <param name="hostIP">TIBRV连接服务器的IP地址。</param>
        /// <param name="hostPort">TIBRV连接服务器的端口。</param>
        /// <param name="sslPort">编辑器与策略间安全事件库连接的端口。</param>
        /// <returns></returns>
        public static int addCalpHostPort(string hostIP, int hostPort, int sslPort)
        {
            // This overload returns the library's result. The six-argument overload further down
            // also sets the subject names but returns nothing.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.addCalpHostPort(hostIP, hostPort, sslPort);
            }
            else
            {
                return MethodFormCppDll_TBV.addCalpHostPort(hostIP, hostPort, sslPort);
            }
        }
        /// <summary>
        /// 演示系统，获取事件ID
        /// </summary>
        /// <param name="type">事件类型</param>
        /// <returns></returns>
        public static string GetEventID(int type)
        {
            // type goes in as the int event type, and the returned string is produced by the
            // library.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.GetEventID(type);
            }
            else
            {
                return MethodFormCppDll_TBV.GetEventID(type);
            }
        }


        #region 多连接相关功能API
       
        /// <summary>
        /// 设置监控会话回调函数
        /// </summary>
        /// <param name="mscb"></param>
        public static void setMonitorSessionCallback([In] FPSCSMonitorSessionCallbackProc mscb)
        {
            // mscb is handed to the library as it is, and this class keeps no reference to it.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setMonitorSessionCallback(mscb);
            }
            else
            {
                MethodFormCppDll_TBV.setMonitorSessionCallback(mscb);
            }
        }

        /// <summary>
        /// 设置安全证书的文件路径。
        /// </summary>
        /// <param name="capath">证书路径</param>
        /// <param name="serverpath">服务端证书路径。</param>
        /// <param name="keypath">密钥路径</param>
        public static void setSSLCertificateFilePath(string capath, string serverpath, string keypath)
        {
            // The three paths are forwarded without any check that the files exist.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setSSLCertificateFilePath(capath, serverpath, keypath);
            }
            else
            {
                MethodFormCppDll_TBV.setSSLCertificateFilePath(capath, serverpath, keypath);
            }
        }
        /// <summary>
        /// 设置回调函数。
        /// </summary>
        /// <param name="ssStatusCallback">策略引擎状态改变回调函数。</param>
        /// <param name="ssEventCallback">策略引擎发来的事件将通过次函数发送给调用方。</param>
        /// <param name="scsEventCallback">平台服务器端发来的事件将调用用户提供的此回调函数。</param>
        public static void setSSCallbacks([In]FPSSStatusCallbackProc ssStatusCallback, [In]FPSSEventCallbackProc ssEventCallback, [In]FPSCSEventCallbackProc scsEventCallback)
        {
            // This void overload takes the SS-specific event delegate types. The int-returning
            // setSSCallbacks further down takes FPEventCallbackProc for both event callbacks, and
            // the delegate types of the arguments decide which overload the compiler picks.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setSSCallbacks(ssStatusCallback,  ssEventCallback,  scsEventCallback);
            }
            else
            {
                MethodFormCppDll_TBV.setSSCallbacks(ssStatusCallback, ssEventCallback, scsEventCallback);
            }
        }

        /// <summary>
        /// 添加消息主题地址。
        /// </summary>
        /// <param name="hostIP">TIBRV连接服务器的IP地址。</param>
        /// <param name="hostPort">TIBRV连接服务器的端口。</param>
        /// <param name="sslPort">编辑器与策略间安全事件库连接的端口。</param>
        /// <param name="guiEditSubj">设置与编辑器的主题名称。</param>
        /// <param name="guiMonSubj">设置与前置的主题名称。</param>
        /// <param name="sslSubj">设置与策略控制器的主题名称。</param>
        public static void addCalpHostPort(string hostIP, int hostPort, int sslPort, string guiEditSubj, string guiMonSubj, string sslSubj)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.addCalpHostPort(hostIP, hostPort, sslPort, guiEditSubj, guiMonSubj, sslSubj);
            }
            else
            {
                MethodFormCppDll_TBV.addCalpHostPort(hostIP, hostPort, sslPort, guiEditSubj, guiMonSubj, sslSubj);
            }

        }

        /// <summary>
        /// 删除地址管理器中的所有地址。
        /// </summary>
        public static void clrCalpHostPort()
        {
            // This class stores no addresses, index or session state of its own. The current
            // address configuration exists only behind clrCalpHostPort, setCurCalpCfgIndex and
            // resetSessions.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.clrCalpHostPort();
            }
            else
            {
                MethodFormCppDll_TBV.clrCalpHostPort();
            }
        }

        /// <summary>
        /// 选择前置管理器地址管理器的具体某一组地址。
        /// </summary>
        /// <param name="index">希望进行操作的地址组的编号。</param>
        public static void setCurCalpCfgIndex(int index)
        {
            // index passes unchecked; any range limit is up to the library.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.setCurCalpCfgIndex(index);
            }
            else
            {
                MethodFormCppDll_TBV.setCurCalpCfgIndex(index);
            }
        }


        /// <summary>
        /// 重置会话以应用新设置的前置与编辑器参数。
        /// </summary>
        public static void resetSessions()
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.resetSessions();
            }
            else
            {
                MethodFormCppDll_TBV.resetSessions();
            }
        }

        /// <summary>
        /// 停止对应指定会话的功能。
        /// </summary>
        /// <param name="session">会话的指针</param>
        public static void stopSession(System.IntPtr session)
        {
            // session is forwarded unchanged, including IntPtr.Zero or a session that has already
            // been stopped.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.stopSession(session);
            }
            else
            {
                MethodFormCppDll_TBV.stopSession(session);
            }
        }

        /// <summary>
        /// 向前置管理器发送信息获取请求。
        /// </summary>
        /// <param name="eventID">事件ID。</param>
        /// <param name="strategyID">策略ID。</param>
        /// <param name="versionID">版本ID。</param>
        /// <param name="condition">事件携带的条件数据</param>
        /// <param name="session">来自前置的对话标识。</param>
        /// <param name="requestID">请求ID。</param>
        /// <returns></returns>
        public static int sendUTF8Request(string eventID, string strategyID, string versionID, Byte[] condition, System.IntPtr session, int requestID)
        {
            // condition is bytes that are already encoded, UTF-8 when called from sendRequest. The
            // success value is whatever the library reports.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.sendUTF8Request(eventID, strategyID, versionID,condition, session, requestID);
            }
            else
            {
                return MethodFormCppDll_TBV.sendUTF8Request(eventID, strategyID, versionID, condition, session, requestID);
            }
        }

        /// <summary>
        /// This is the string form: it encodes condition to UTF-8, calls sendUTF8Request and
        /// discards its return value, so a failure is not visible to the caller.
        /// </summary>
        public static void sendRequest(string eventID, string strategyID, string versionID, string condition, System.IntPtr session, int requestID)
        {
            // Example: condition "é" becomes UTF-16 bytes E9 00 and then UTF-8 bytes C3 A9. A null
            // condition makes the encoding step throw ArgumentNullException before any request
            // goes out.
            sendUTF8Request(eventID, strategyID, versionID, ConverntToUTF8Bytes(condition), session, requestID);
        }



        /// <summary>
        /// 注销会话中发送数据请求的发布功能。
        /// </summary>
        /// <param name="eventID">事件ID</param>
        /// <param name="strategyID">策略ID</param>
        /// <param name="versionID">策略版本</param>
        /// <param name="session">标识对话的指针</param>
        /// <param name="requestID">请求ID号</param>
        /// <returns></returns>
        public static int sendUnrequest(string eventID, string strategyID, string versionID, System.IntPtr session, int requestID)
        {
            // eventID, strategyID, versionID, session and requestID pass as given. This class does
            // not track which requests are open.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.sendUnrequest(eventID, strategyID, versionID, session, requestID);
            }
            else
            {
                return MethodFormCppDll_TBV.sendUnrequest(eventID, strategyID, versionID, session, requestID);
            }
        }

        /// <summary>
        /// 请求前置管理器重新发送事件类型信息。
        /// </summary>
        /// <param name="session">标识发送请求参与事件的会话。</param>
        /// <param name="cStrategyID"></param>
        /// <param name="cEventID"></param>
        /// <param name="cVersionID"></param>
        /// <returns></returns>
        public static int reloadEventType(System.IntPtr session, string cStrategyID, string cEventID, string cVersionID)
        {
            // The order of the three strings is strategy, event, version, as in subscribeEvent; a
            // swap between them is not caught here.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.reloadEventType(session, cStrategyID, cEventID, cVersionID);
            }
            else
            {
                return MethodFormCppDll_TBV.reloadEventType(session, cStrategyID, cEventID, cVersionID);
            }
        }

        /// <summary>
        /// 查询指定的SSClient。
        /// </summary>
        /// <param name="portfoliID">组合编号。</param>
        /// <param name="strategyID">策略编号。</param>
        /// <param name="versionID">版本编号。</param>
        /// <returns>如果找到则返回SSClient指针。</returns>
        public static System.IntPtr findSSClient(string portfoliID, string strategyID, string versionID)
        {
            // The IntPtr comes straight from the library. This wrapper does not turn a not-found
            // result into an exception.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.findSSClient(portfoliID, strategyID, versionID);
            }
            else
            {
                return MethodFormCppDll_TBV.findSSClient(portfoliID, strategyID, versionID);
            }
        }

        /// <summary>
        /// 删除特定类型的事件。
        /// </summary>
        /// <param name="type">事件类型</param>
        /// <returns>0，成功。非0，失败。</returns>
        public static int deleteEvent(int type)
        {
            // The return value is forwarded; its 0 and nonzero meanings are the library's.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.deleteEvent(type);
            }
            else
            {
                return MethodFormCppDll_TBV.deleteEvent(type);
            }
        }
        #endregion
        #endregion

        #region 消息发送

        #region 消息发送改为同步

        /// <summary>
        /// 修改为同步发送
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="Msg"></param>
        /// <param name="wParam"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        public static int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam)
        {
            // Receives the reply when the user32 path is taken. The reply is not returned; only
            // the call's own result is.
            UIntPtr ret;
            // WindowMessages gets the first chance. A non-null answer becomes the result, and no
            // window message is sent.
            int? own = WindowMessages.Send(hWnd, Msg, wParam, ref lParam);
            if (own != null)
            {
                return own.Value;
            }
            // Otherwise the message is sent synchronously with a 5000 ms limit and no flags. The
            // result is nonzero on success and zero on failure or timeout, so a receiver that
            // takes longer than 5 seconds yields 0.
            return SendMessageTimeout3(hWnd, Msg, wParam, ref lParam, SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out ret);
        }
        #endregion
        /// <summary>
        /// 发送消息
        /// </summary>
        public static void SendMessageToOtherProcess(System.IntPtr winHandle, string strSend)
        {
            // Encoding.Default is the ANSI code page on .NET Framework and UTF-8 on .NET Core and
            // later, so the byte count depends on the runtime. No terminating zero is added here,
            // unlike in SendMessageToStudio.
            Byte[] sarr = System.Text.Encoding.Default.GetBytes(strSend);
            int len = sarr.Length;
            // The buffer is twice the byte count, but only len bytes are copied and cbData is set
            // to len, so the receiver sees exactly the encoded string.
            IntPtr ptrSend = Marshal.AllocHGlobal(len * 2);
            Marshal.Copy(sarr, 0, ptrSend, len);

            COPYDATASTRUCT2 cds;
            cds = new COPYDATASTRUCT2();
            // dwData tags the message for the receiver. Its high bit is set, and the unsigned
            // UIntPtr field holds it without any sign change.
            cds.dwData = (UIntPtr)0xF5A40000;
            cds.cbData = len;
            cds.lpData = ptrSend;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptrSend.ToString());

            UIntPtr rec;
            // Sends synchronously with a 5-second limit. Both the result and the reply are
            // ignored, so a timeout or failure is not reported to the caller.
            SendMessageTimeout2(winHandle, WM_COPYDATA, 0, ref cds, SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out rec);

            // Freeing right after the call fits the WM_COPYDATA rule that the receiver may use
            // lpData only while it handles the message.
            Marshal.FreeHGlobal(ptrSend);
        }
        /// <summary>
        /// Same steps as SendMessageToOtherProcess, but with dwData 0x33. The Debug log line
        /// records the handle and the buffer address.
        /// </summary>
        public static void SendDebugVMLuaMessageToStudio(System.IntPtr winHandle, string strSend)
        {
            Byte[] sarr = System.Text.Encoding.Default.GetBytes(strSend);
            int len = sarr.Length;
            IntPtr ptrSend = Marshal.AllocHGlobal(len * 2);
            Marshal.Copy(sarr, 0, ptrSend, len);

            COPYDATASTRUCT2 cds;
            cds = new COPYDATASTRUCT2();
            cds.dwData = (UIntPtr)0x33u;
            cds.cbData = len;
            cds.lpData = ptrSend;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptrSend.ToString());

            UIntPtr rec;
            SendMessageTimeout2(winHandle, WM_COPYDATA, 0, ref cds, SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out rec);

            Marshal.FreeHGlobal(ptrSend);
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        public static void SendMessageToOtherProcess1(System.IntPtr winHandle, string strSend)
        {
            // Same encoding and buffer as SendMessageToOtherProcess, but sent through SendMessage2
            // with no timeout, so the caller waits until the receiver returns, however long that
            // takes.
            Byte[] sarr = System.Text.Encoding.Default.GetBytes(strSend);
            int len = sarr.Length;
            IntPtr ptrSend = Marshal.AllocHGlobal(len * 2);
            Marshal.Copy(sarr, 0, ptrSend, len);

            COPYDATASTRUCT2 cds;
            cds = new COPYDATASTRUCT2();
            cds.dwData = (UIntPtr)0xF5A40000;
            cds.cbData = len;
            cds.lpData = ptrSend;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptrSend.ToString());

            SendMessage2(winHandle, WM_COPYDATA, 0, ref cds);

            Marshal.FreeHGlobal(ptrSend);
        }

        /// <summary>
        /// 发消息给桌面
        /// </summary>
        /// <param name="winHandle"></param>
        /// <param name="strSend"></param>
        public static void SendMessageToStudio(System.IntPtr winHandle, string strSend)
        {
            // Appending "\0" before encoding puts a zero byte at the end, and cbData counts it.
            // For example, "ab" in a single-byte code page becomes 61 62 00 with cbData 3, so the
            // receiver can read lpData as a C string.
            Byte[] sarr = System.Text.Encoding.Default.GetBytes(strSend+"\0");
            int len = sarr.Length;
            IntPtr ptrSend = Marshal.AllocHGlobal(len * 2);
            Marshal.Copy(sarr, 0, ptrSend, len);

            COPYDATASTRUCT2 cds;
            cds = new COPYDATASTRUCT2();
            // dwData is 0xA here, distinct from the 0xF5A40000 and 0x33 tags used by the other
            // senders.
            cds.dwData = (UIntPtr)0xAu;
            cds.cbData = len;
            cds.lpData = ptrSend;

            log.Debug("SendMessage to Studio,Studio handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptrSend.ToString());

            UIntPtr rec;
            SendMessageTimeout2(winHandle, WM_COPYDATA, 0, ref cds, SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out rec);

            Marshal.FreeHGlobal(ptrSend);
        }

        /// <summary>
        /// Encodes the string to UTF-16 with Encoding.Unicode, then converts those bytes to UTF-8;
        /// for well-formed text this equals Encoding.UTF8.GetBytes. "A中" gives 41 E4 B8 AD.
        /// </summary>
        private static Byte[] ConverntToUTF8Bytes(string unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            //将Unicode 字符集内容转换为UTF-8字符集中的字节数组
            Byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            Byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);

            return utf8Bytes;
        }

        /// <summary>
        /// UTF-8 bytes are re-encoded into Encoding.Default and then decoded from it, so the result
        /// depends on that encoding. Under code page 1252, UTF-8 E4 B8 AD (中) comes out as "?",
        /// while characters the code page holds survive. Where Default is UTF-8, the round trip
        /// changes nothing.
        /// </summary>
        public static string ConverntToUnicodeString(Byte[] utf8Bytes)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Default;

            //将UTF-8字节数组转换为默认字符集中的字节数组
            Byte[] unicodeBytes = Encoding.Convert(utf8, unicode, utf8Bytes);

            // GetCharCount sizes the array first so that GetChars fills it exactly; the result
            // equals unicode.GetString on the same bytes.
            Char[] chars = new Char[unicode.GetCharCount(unicodeBytes, 0, unicodeBytes.Length)];
            unicode.GetChars(unicodeBytes, 0, unicodeBytes.Length, chars, 0);
            string unicodeString = new string(chars);

            return unicodeString;
        }

        /// <summary>
        /// 发送
        /// </summary>
        /// <param name="iFrequency"></param>
        /// <param name="iDuration"></param>
        public static void ABeep(int iFrequency, int iDuration)
        {
            // Beep's Boolean result is dropped, and the call blocks for iDuration milliseconds.
            Beep(iFrequency, iDuration);
        }

        #region COPYDATASTRUCT
        #region COPYDATASTRUCT

        /// <summary>
        /// COPY STRUCT
        /// </summary>
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// The fields follow the order of the Win32 COPYDATASTRUCT: a pointer-sized tag, a
            /// 32-bit byte count and a pointer to the data. C# structs default to sequential
            /// layout, which keeps that order when the struct is marshalled.
            /// </summary>
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// This variant holds dwData unsigned, so that tag values with the high bit set keep their
        /// value; pointer-sized, its layout matches the native structure in a 32-bit and a 64-bit
        /// process.
        /// </summary>
        public struct COPYDATASTRUCT2
        {
            public UIntPtr dwData;
            /// <summary>
            /// cbData counts bytes at lpData, not characters; the senders in this class set it to
            /// the encoded byte length.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }
        #endregion
        #endregion
        #region 虚拟机相关函数

        public static int createEventObject(ref int handle, string strategyID, string versionID, string eventID)
        {
            // handle is ref, so whatever the library writes there reaches the caller's variable.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.createEventObject(ref handle, strategyID, versionID, eventID);
            }
            else
            {
                return MethodFormCppDll_TBV.createEventObject(ref handle, strategyID, versionID, eventID);
            }
        }

        /// <summary>
        /// 设置回调函数。
        /// </summary>
        /// <param name="ssStatusCallback">策略引擎状态改变回调函数。</param>
        /// <param name="ssEventCallback">策略引擎发来的事件将通过次函数发送给调用方。</param>
        /// <param name="scsEventCallback">平台服务器端发来的事件将调用用户提供的此回调函数。</param>
        /// <returns></returns>
        public static int setSSCallbacks([In]FPSSStatusCallbackProc ssStatusCallback, [In]FPEventCallbackProc ssEventCallback, [In]FPEventCallbackProc scsEventCallback)
        {
            // This overload returns the library's int, whereas the setSSCallbacks overload earlier
            // returns nothing. Neither keeps the delegates in this class.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.setSSCallbacks(ssStatusCallback, ssEventCallback, scsEventCallback);
            }
            else
            {
                return MethodFormCppDll_TBV.setSSCallbacks(ssStatusCallback, ssEventCallback, scsEventCallback);
            }
        }

        /// <summary>
        /// 改变消息主题名称
        /// </summary>
        /// <param name="guiEditSubj">编辑器发送消息主题</param>
        /// <param name="guiMonSubj">监控主题</param>
        /// <returns></returns>
        public static int changeSubjects(string guiEditSubj, string guiMonSubj)
        {
            // Two-subject form; no sslSubj is passed to the library.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.changeSubjects(guiEditSubj, guiMonSubj);
            }
            else
            {
                return MethodFormCppDll_TBV.changeSubjects(guiEditSubj, guiMonSubj);
            }
        }

        /// <summary>
        /// 获取系统事件数据类型，返回			
        /// E_TRANS_PRIVATE,
		///E_TRANS_FAST,
		///E_TRANS_REPLY，以此方式创建的策略引擎不受日志控制
        ///E_TRANS_PRIVATE_BATEST 操作策略调试引擎专用事件
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int getEventTypeDataType(int type)
        {
            // The E_TRANS_ values are numbers defined by the library; this method returns them
            // without any mapping.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getEventTypeDataType(type);
            }
            else
            {
                return MethodFormCppDll_TBV.getEventTypeDataType(type);
            }
        }
        /// <summary>
        /// 获取指定事件的类型，主要参数为策略ID号，版本号以及事件的ID，
        /// 如果不成功则返回的值不为R_OK，如果成功则返回策略类型，其后三个OUT类型的参数分别
        /// 为事件类型，事件的详细属性部分所占的字节数和模式下数据的类型。
        /// </summary>
        /// <param name="session"></param>
        /// <param name="cStrategyID"></param>
        /// <param name="cEventID"></param>
        /// <param name="cVersionID"></param>
        /// <returns></returns>
        public static int getEventDataType(System.IntPtr session, string cStrategyID, string cEventID, string cVersionID)
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.getEventDataType(session, cStrategyID, cEventID, cVersionID);
            }
            else
            {
                return MethodFormCppDll_TBV.getEventDataType(session, cStrategyID, cEventID, cVersionID);
            }
        }

        /// <summary>
        /// 获取处理库初始化后的本地IP地址
        /// </summary>
        public static string GetLocalIPAddress()
        {
            // Marshal.PtrToStringAnsi copies ANSI bytes up to the first zero into a new string,
            // and returns null for IntPtr.Zero. The pointer is not freed here, so its memory stays
            // with the library.
            IntPtr p = GetLocalIPAddress2();
            string s = Marshal.PtrToStringAnsi(p);
            return s;
        }

        /// <summary>
        /// 获取处理库初始化后的本地IP地址（返回pairlocalIPAddr_）
        /// </summary>
        public static IntPtr GetLocalIPAddress2()
        {
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.GetLocalIPAddress2();
            }
            else
            {
                return MethodFormCppDll_TBV.GetLocalIPAddress2();
            }
        }

        /// <summary>
        /// 从字符串中加载事件类型。
        /// </summary>
        /// <param name="eventTypeXml">事件类型中的数据加载到事件库中。</param>
        public static void loadEventTypeFromXML(int eventTypeXml)
        {
            // This int overload reaches the library's int-taking member; the compiler picks it by
            // argument type.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                MethodFormCppDll_OPENMAMA.loadEventTypeFromXML(eventTypeXml);
            }
            else
            {
                MethodFormCppDll_TBV.loadEventTypeFromXML(eventTypeXml);
            }
        }

        /// <summary>
        /// 策略引擎与GUI地址设置API。
        /// 注册与事件响应器之间的数据映射关系，这些映射关系可包含在数据包内或来自于数据库。
        /// 事件响应器中携带的数据包中包含了订阅事件对象的必要数据，当事件响应器已经
        /// 携带了这些必要的数据则不需要进行此方法的操作。
        /// </summary>
        /// <param name="portfolioID">组合ID。</param>
        /// <param name="strategyID">策略ID。</param>
        /// <param name="versionID">版本ID。</param>
        /// <param name="eventID">事件ID。</param>
        /// <param name="condition">定义多个数据字段。</param>
        /// <param name="requestID">向前置发送委托时的请求ID。</param>
        /// <returns></returns>
        public static int registerSSMapUTP8(string portfolioID, string strategyID, string versionID, string eventID, Byte[] condition, out int requestID)
        {
            // requestID is out, so the value the library sets is written directly into the
            // caller's variable.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.registerSSMapUTP8(portfolioID, strategyID, versionID, eventID, condition, out requestID);
            }
            else
            {
                return MethodFormCppDll_TBV.registerSSMapUTP8(portfolioID, strategyID, versionID, eventID, condition, out requestID);
            }
        }

        /// <summary>
        /// String form of registerSSMapUTP8: condition is encoded to UTF-8 as in sendRequest, and
        /// the int result is discarded, leaving requestID as the only output.
        /// </summary>
        public static void registerSSMap(string portfolioID, string strategyID, string versionID, string eventID,string condition, out int requestID)
        {
            registerSSMapUTP8(portfolioID, strategyID, versionID, eventID, ConverntToUTF8Bytes(condition), out requestID);
        }

        /// <summary>
        /// 指定策略加载
        /// </summary>
        public static int loadEventTypeFromDBWithID(System.IntPtr client, string strategyID, string versionID)
        {
            // A per-strategy load like loadEventTypeFromDBForStrategy, reaching a differently
            // named library member. Neither of the two runs CheckSystemEventVersion.
            if (m_evnetLibType == EventLibType.OpenMaMa)
            {
                return MethodFormCppDll_OPENMAMA.loadEventTypeFromDBWithID(client, strategyID, versionID);
            }
            else
            {
                return MethodFormCppDll_TBV.loadEventTypeFromDBWithID(client, strategyID, versionID);
            }
        }
        #endregion
        #endregion
    }
}
