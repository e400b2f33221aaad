/*
 * Gives managed code access to several native libraries: an event-communication DLL, a USB-key
 * DLL, a data-request DLL, User32 window messaging and the kernel32 Beep call. It also defines the
 * window-message numbers used between windows and processes. Most event-library exports are
 * declared with an _old suffix and reached through a public method of the same name without it.
 * That method first reads SMGui.BaseForm.Preview_Flag and, when it is set, returns a placeholder
 * instead of calling native code. Helper methods convert between .NET strings and UTF-8 byte
 * arrays so that text fields and request conditions reach the library as UTF-8, while plain string
 * parameters are marshalled as ANSI. The WM_COPYDATA senders copy a string into unmanaged memory,
 * send it synchronously and free the memory afterwards.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using log4net;
using System.Reflection;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Placed on the class, this attribute covers every P/Invoke declaration below. The runtime
    /// skips its security stack walk on each native call made through them.
    /// </summary>
    [System.Security.SuppressUnmanagedCodeSecurity] 
    public class MethodFormCppDll_OPENMAMA
    {
        /// <summary>
        /// One static logger is shared by the whole class. Only the four WM_COPYDATA senders write
        /// to it, at Debug level, logging the target window handle and the address of the unmanaged
        /// buffer they are about to send.
        /// </summary>
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

      

    //1024：EventCommunicator.dll收到CALP_SS_STATUS_UP事件时发送消息：gui不要发monitor request
        public const int USER = 0x400;
    //1025：EventCommunicator_dll连接SCS取消
        public const int LuaEditorConnectCancel = USER + 1;

    //1026：MainForm连接SCS状态显示切换consts.h中注册了：CALPConnectState = WM_USER + 2;
        public const int MainFormConnectState = USER + 2;

    //1027：MainForm的lmStatusCallback消息
        public const int MainFormlmStatus = USER + 3;

    //1028：MainForm的qutoStatusCallback消息
        public const int MainFormQutoStatus = USER + 4;

    //1029：MainForm关闭
        public const int MainFormClose = USER + 5;

    //1030：StrategyForm事件回调消息：consts.h:StrategyForm = WM_USER + 6;
        public const int StrategyForm = USER + 6;

    //1031：FunctionForm事件回调消息：consts.h:FunctionForm = WM_USER + 7;
        public const int FunctionForm = USER + 7;

    //1032：MainForm
        public const int IsInit = USER + 8;

    //1033：Lua编辑器有新文件创建时，向主界面发送刷新树消息
        public const int LuaUpdateTree = USER + 9;

    //1040：RefreshMonitor
        public const int RefreshMonitor = USER + 16;

    //1041：TestParameters
        public const int TestParameters = USER + 17;

    //1042：心跳  CLIENT_HEARTBEAT = WM_USER + 18;
        public const int HeartBeat = USER + 18;
    //1043：CALP服务器时间  consts.h中定义：WM_USER + 19 服务器时间通知，在接受到交易系统返回（是快速查询时的ISR返回）的所有数据后都会时间通知一次，
    //该事件中参数消息是时间戳，但是一部分交易系统不支持服务器时间，所以也有一些系统会给我们时间，那控制台上显示的就都是我们的
        public const int ServerTime = USER + 19;

    //1044：忽略SS状态开、关需要调用的消息  WM_USER + 20
        public const int UpdateSS = USER + 20;
        /// <summary>
        /// 0x400 + 21 = 1045. DownloadReport and VITUALKEYCODE follow as 1046 and 1047, so the
        /// values from USER + 16 to USER + 23 run without a gap.
        /// </summary>
        public const int CloseMainForm = USER + 21;
        public const int DownloadReport = USER + 22;
        public const int VITUALKEYCODE = USER + 23;

        /// <summary>
        /// USER + 32 = 1056, which leaves a gap after USER + 23. WM_SUBWINDOWINACTIVE is derived
        /// from this value as 1057, so changing this constant moves both of them.
        /// </summary>
        public const int WM_SUBWINDOWACTIVE = USER + 32;
        /// <summary>
        /// 0x8D = 141 and 0x8E = 142 are fixed numbers, not offsets from USER. Changing USER
        /// therefore leaves these two values where they are.
        /// </summary>
        public const int WM_LOCKFORM = 0X8D;
        public const int WM_UNLOCKFORM = 0X8E;

        public const int WM_SUBWINDOWINACTIVE = WM_SUBWINDOWACTIVE + 1;
        /// <summary>
        /// 0x0013 is the standard Win32 WM_QUERYOPEN number, so it is written out directly instead
        /// of being built from USER.
        /// </summary>
        public const int WM_QUERYOPEN = 0x0013;

        //LuaRunControl 引用
        public const int SSLSESSION_ISINIT = USER + 34;
        /// <summary>
        /// USER + 35 = 1059. It sits one above SSLSESSION_ISINIT (1058) and two above
        /// WM_SUBWINDOWINACTIVE (1057), so all three stay distinct.
        /// </summary>
        public const int LOGINSSISRUN = USER + 35;

        /// <summary>
        /// The login messages form a block at USER + 256 + n. LOGINRESULT is 0x400 + 0x100 + 1 =
        /// 1281, and the block runs through CERT at 1288. The trailing comments sit inside the
        /// expression, before the semicolon, and do not affect the value.
        /// </summary>
        public const int LOGINRESULT = USER + 256 + 1	     /* 登录结果 */;
        public const int LOGININFO = USER + 256 + 2	         /* 登录成功后服务器发送个人信息过来 */;
        public const int CHANGEPWDINFO = USER + 256 + 3	     /* 密码修改结果通知 */;
        public const int IsDateComing = USER + 256 + 4	     /* 是否要打开日期 */;
        public const int CLOSECONTROLBAR = USER + 256 + 5    /* 关闭右边的控制面板 */;
        public const int USERKICKOUT = USER + 256 + 6        /* 用户被踢下线 */;
        public const int RECONNECTLOGINSS = USER + 256 + 7        /* SSLSession断线消息,收到RECONNECTLOGINSS消息表示LoginSS由于网络原因与CALP Server断开了连接，Login已经无法用了，下次打开Lua模块时，SCS发后发送登录消息给SSLSession，SSLSession自行重新连接 */;
        //证书下载成功
        public const int CERT = USER + 256 + 8;

        /// <summary>
        /// 0x004A is the Win32 WM_COPYDATA number. The Send* methods below pass it together with a
        /// COPYDATASTRUCT2, so the receiving window gets a block of bytes plus a tag.
        /// </summary>
        public const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// 75 and 76 are plain numbers, not USER offsets, so they sit far below 1024 and outside
        /// the USER-based ranges above.
        /// </summary>
        public const int WM_STUDIO = 75;
        public const int CLOSEDTSSM = 76;

        /// <summary>
        /// USER + 0x1002 = 0x1402 = 5122. FixedCycle, IsRenew and UserDefineCycle follow as 5123,
        /// 5124 and 5125, well away from the login block at 1281–1288.
        /// </summary>
        public const int IsRun = USER + 0x1002;
        public const int FixedCycle = USER + 0x1003;
        public const int IsRenew = USER + 0x1004;
        public const int UserDefineCycle = USER + 0x1005;
        

        /// <summary>
        /// This overload and the three-parameter one further down both bind the same
        /// initializeDBLibReplay export. The managed overload chosen at the call site decides which
        /// argument list is pushed to that single native function.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "initializeDBLibReplay", CharSet = CharSet.Ansi)]
        public static extern int initializeDBLibReplay_old(FPModifyDataCallbackProc modifyDataCallback, FPQueryDataCallbackProc requestDataCallback);

        /// <summary>
        /// With CharSet.Ansi, the string parameters are converted to the system ANSI code page, so
        /// text outside it cannot pass through them. That is why the UTF-8 paths below use byte
        /// arrays. The three delegates become native function pointers, and the caller must keep
        /// them referenced for as long as the library may call back, or the garbage collector can
        /// reclaim them.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "initialize", CharSet = CharSet.Ansi)]
        public static extern int initialize_old(IntPtr handle, String fileName, String eventFileName, String dbFilePath, FPConnectSCSCallbackProc connectCallback, FPRequestCallbackProc requestCallback, FPControlSSCallbackProc ssStatusCallbackPro);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "subscribeEvent", CharSet = CharSet.Ansi)]
        public static extern int subscribeEvent_old(IntPtr client, String cStrategyID, String cEventID, String cVersionID);

        /// <summary>
        /// The sendEvent export takes an event object number and a session pointer. The int return
        /// value is handed back unchanged by the sendEvent wrapper.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "sendEvent", CharSet = CharSet.Ansi)]
        public static extern int sendEvent_old(int type, IntPtr client);
        /// <summary>
        /// The managed name differs from the export: sendEventWithRequestID_old binds the native
        /// sendEventByRequestId entry point.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "sendEventByRequestId", CharSet = CharSet.Ansi)]
        public static extern int sendEventWithRequestID_old(int type, IntPtr client,int requestID);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "terminate", CharSet = CharSet.Ansi)]
        public static extern void terminate_old(IntPtr client);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "terminateEventLib", CharSet = CharSet.Ansi)]
        public static extern void terminateEventLib_old();

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setIntField", CharSet = CharSet.Ansi)]
        public static extern void setIntField_old(int type, String cName, int value);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setDoubleField", CharSet = CharSet.Ansi)]
        public static extern void setDoubleField_old(int type, String cName, double value);

        /// <summary>
        /// This import is private and takes raw bytes. Outside code reaches it only through the
        /// public setCharField overloads, which convert the text to UTF-8 first.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setCharField", CharSet = CharSet.Ansi)]
        private static extern void setCharField_old(int type, String cName, Byte[] cValue, int length);

        /// <summary>
        /// Both ref ints are passed as pointers the native side can write through. If the native
        /// code writes nothing, the caller's values are kept.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getFieldAttr", CharSet = CharSet.Ansi)]
        public static extern void getFieldAttr_old(int type, String cName, ref int fieldType, ref int length);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getIntField", CharSet = CharSet.Ansi)]
        public static extern void getIntField_old(int type, String cName, ref int value);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDoubleField", CharSet = CharSet.Ansi)]
        public static extern void getDoubleField_old(int type, String cName, ref double value);

        /// <summary>
        /// The byte array is passed as a pointer to its contents, so anything the library writes
        /// into it is visible to the caller after the call. Its size is whatever the caller
        /// allocated.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getCharField", CharSet = CharSet.Ansi)]
        private static extern void getCharField_old(int type, String cName, Byte[] cValue, ref int length);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setWriteEventLogFlag", CharSet = CharSet.Ansi)]
        public static extern int setWriteEventLogFlag_old(int level);

        /// <summary>
        /// The cClientID string, like the other IDs, is marshalled as ANSI. The int result is
        /// passed straight back by controlSS when preview mode is off.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "controlSS", CharSet = CharSet.Ansi)]
        public static extern int controlSS_old(int operatorType,
                                           String cPortfoliID,
                                           String cStrategyID,
                                           String cVersion, String cClientID);

        /// <summary>
        /// A second declaration further down binds the same loadEventTypeFromXML export with an int
        /// argument. The argument type at the call site picks between them.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "loadEventTypeFromXML", CharSet = CharSet.Ansi)]
        public static extern void loadEventTypeFromXML_old(String eventTypeXml);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "loadEventTypeFromDB", CharSet = CharSet.Ansi)]
        public static extern int loadEventTypeFromDB_old(IntPtr client);
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "loadEventTypeFromDBForStrategy", CharSet = CharSet.Ansi)]
        public static extern int loadEventTypeFromDBForStrategy_old(IntPtr client, String strategyID, String version);
        /// <summary>
        /// All four delegates are handed to native code in one call. Each must stay referenced for
        /// as long as the library can invoke it.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setStatusCallback", CharSet = CharSet.Ansi)]
        public static extern void setStatusCallback_old(FPStatusCallbackProc lmStatusCallback,
                                                    FPStatusCallbackProc qutoStatusCallback,
                                                    FPCALPServerstatusCallbackProc calpServerStatusCallback,
                                                    FPSTimeCallbackProc tmServerTimeCallback);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setSSLSessionCallback", CharSet = CharSet.Ansi)]
        public static extern void setSSLSessionCallback_old(FPSCSSSLSessionCallbackProc scsSSLSessionCallbackProc);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "initializeDBLibReplay", CharSet = CharSet.Ansi)]
        public static extern int initializeDBLibReplay_old(String fileName, FPModifyDataCallbackProc modifyCallback, FPQueryDataCallbackProc queryCallback);

        /// <summary>
        /// There are two declarations of queryTableSyncDBLib. The string overload converts the SQL
        /// to ANSI, while the Byte[] overload below passes bytes unchanged, which lets a caller
        /// send SQL encoded as UTF-8.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "queryTableSyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableSyncDBLib_old(IntPtr client, String sql, String tableName, ref int dbType, ref int dataCount, String errorInfo, String resultEventName);
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "queryTableSyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableSyncDBLib_old(IntPtr client, Byte[] sql, String tableName, ref int dbType, ref int dataCount, String errorInfo, String resultEventName);

        /// <summary>
        /// As with the synchronous query, the string and Byte[] overloads bind one export. Only the
        /// marshalling of the SQL text differs.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "queryTableAsyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableAsyncDBLib_old(IntPtr client,String sql,String tableName,String clientMessageID,String resultEventName);
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "queryTableAsyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableAsyncDBLib_old(IntPtr client, Byte[] sql, String tableName, String clientMessageID, String resultEventName);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "modifyTableSyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int modifyTableSyncDBLib_old(IntPtr client, Byte[] sql, String tableName, String errorInfo, String operationType);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "modifyTableAsyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int modifyTableAsyncDBLib_old(IntPtr client, Byte[] sql, String tableName, String clientMessageID, String resultEventName);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setDBLibIntField", CharSet = CharSet.Ansi)]
        public static extern void setDBLibIntField_old(int dbType, int dbIndex, String cName, int value);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setDBLibDoubleField", CharSet = CharSet.Ansi)]
        public static extern void setDBLibDoubleField_old(int dbType, int dbIndex, String cName, double value);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setDBLibCharField", CharSet = CharSet.Ansi)]
        public static extern void setDBLibCharField_old(int dbType, int dbIndex, String cName, String value, int length);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDBLibIntField", CharSet = CharSet.Ansi)]
        public static extern void getDBLibIntField_old(int dbType, int dbIndex, String cName, ref int value);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDBLibDoubleField", CharSet = CharSet.Ansi)]
        public static extern void getDBLibDoubleField_old(int dbType, int dbIndex, String cName, ref double value);

        /// <summary>
        /// For a StringBuilder, the marshaller hands native code a buffer sized from the builder's
        /// capacity and copies the result back as ANSI text. The caller must set the capacity
        /// before the call.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDBLibCharField", CharSet = CharSet.Ansi)]
        public static extern void getDBLibCharField_old(int dbType, int dbIndex, String cName, [MarshalAs(UnmanagedType.LPStr)]StringBuilder cValue, ref int length);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDBLibEvent", CharSet = CharSet.Ansi)]
        public static extern int getDBLibEvent_old(int gHandle, int dbIndex);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getDBRecordXML", CharSet = CharSet.Ansi)]
        public static extern int getDBRecordXML_old(int gHandle, String filePath, int isTempData);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "controlGUISCS", CharSet = CharSet.Ansi)]
        public static extern void controlGUISCS_old(int control, String hostIP, int hostPort);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "controlSSLSCS", CharSet = CharSet.Ansi)]
        public static extern void controlSSLSCS_old(int control, String hostIP, int hostPort);
        //不要修改此函数，会引起DZH程序发信需要重新编译
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "changeSubjects", CharSet = CharSet.Ansi)]
        public static extern int changeSubjects_old(String guiEditSubj, String guiMonSubj, String sslSubj);

        #region 后加
        /// <summary>
        /// The three-parameter form returns int. The six-parameter declaration further down binds
        /// the same addCalpHostPort export but returns void.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "addCalpHostPort", CharSet = CharSet.Ansi)]
        public static extern int addCalpHostPort_old(String hostIP, int hostPort, int sslPort);
        /// <summary>
        /// This import is private. GetEventID supplies a 32-byte array for the native side to fill
        /// and treats a return of 1 as success.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getEventID", CharSet = CharSet.Ansi)]
        private static extern int getEventID_old(int handle, Byte[] eventID);
        #endregion
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setMonitorSessionCallback", CharSet = CharSet.Ansi)]
        public static extern void setMonitorSessionCallback_old(FPSCSMonitorSessionCallbackProc mscb);
        /// <summary>
        /// This import has no _old counterpart and no wrapper, so calls go to native code even
        /// while Preview_Flag is set.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setSSLCertificateFilePath", CharSet = CharSet.Ansi)]
        public static extern void setSSLCertificateFilePath(string capath, string serverpath, string keypath);

        /// <summary>
        /// There are two imports of setSSCallbacks: this one takes an FPSSEventCallbackProc and an
        /// FPSCSEventCallbackProc and returns void. The one further down takes two
        /// FPEventCallbackProc delegates and returns int. The delegate types of the arguments
        /// decide which is used.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setSSCallbacks", CharSet = CharSet.Ansi)]
        public static extern void setSSCallbacks_old(FPSSStatusCallbackProc ssStatusCallback, FPSSEventCallbackProc ssEventCallback, FPSCSEventCallbackProc scsEventCallback);

        #region 后加
        /*
        参数：  hostIP
                hostPort       CALP端口
                sslPort        SSL加密端口
                guiEditSubj    Subj名称
                guiMonSubj     Subj名称
                sslSubj         Subj名称
        */
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "addCalpHostPort", CharSet = CharSet.Ansi)]
        public static extern void addCalpHostPort_old(String hostIP, int hostPort, int sslPort, String guiEditSubj, String guiMonSubj, String sslSubj);
        #endregion

        //将hostIP和hostPort存入calpHostPortList静态成员中
        // hostIP  IP地址
        // hostPort 端口号
        #region 后加
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "clrCalpHostPort", CharSet = CharSet.Ansi)]
        public static extern void clrCalpHostPort_old();
        #endregion

        /// <summary>
        /// The index selects an entry in the host/port list that is filled by addCalpHostPort and
        /// emptied by clrCalpHostPort.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setCurCalpCfgIndex", CharSet = CharSet.Ansi)]
        public static extern void setCurCalpCfgIndex_old(int index);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "resetSessions", CharSet = CharSet.Ansi)]
        public static extern void resetSessions_old();

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "stopSession", CharSet = CharSet.Ansi)]
        public static extern void stopSession_old(IntPtr session);
        
        /// <summary>
        /// The managed name is sendUTF8Request_old, but the export is sendRequest. The condition
        /// travels as a byte array so UTF-8 reaches native code unchanged, while the three ID
        /// strings are marshalled as ANSI.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "sendRequest", CharSet = CharSet.Ansi)]
        public static extern int sendUTF8Request_old(string eventID,
                                string strategyID,
                                string versionID, Byte[] condition, IntPtr session, int requestID);
       
        /// <summary>
        /// Takes the same IDs, session and requestID as the request above but no condition.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "sendUnrequest", CharSet = CharSet.Ansi)]
        public static extern int sendUnrequest_old(string eventID,
                                string strategyID,
                                string versionID, IntPtr session, int requestID);

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "reloadEventType", CharSet = CharSet.Ansi)]
        public static extern int reloadEventType_old(IntPtr session,string cStrategyID, string cEventID, string cVersionID);
        /*
         /参数：  session 通讯会话关联对象
                cStrategyID  策略编号
                cEventID  事件ID
                cVersionID 事件版本
        */

        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "findSSClient", CharSet = CharSet.Ansi)]
        public static extern IntPtr findSSClient_old(string  portfoliID,
                                                 string  strategyID,
                                                 string  versionID);
        //删除数据对象实例
        //参数：  type 对象类型
       [DllImport("EventCommunicatorDLL.dll", EntryPoint = "deleteEvent", CharSet = CharSet.Ansi)]
        public static extern int deleteEvent_old(int type);
       ///<summary>
       ///定义在Windows NT和Windows 2000或更新版本的操作系统上进程间的数据结构
       /// </summary>
       [StructLayout(LayoutKind.Sequential)]
       public struct COPYDATASTRUCT
       {
           public IntPtr dwData; //个数
           /// <summary>
           /// cbData is 32-bit, while dwData and lpData are pointer-sized. Sequential layout lets
           /// the runtime insert the alignment padding that the Win32 structure has on both 32-bit
           /// and 64-bit processes.
           /// </summary>
           public int cbData;
           public IntPtr lpData;
       }
       //对其他进程发送消息
       [DllImport("User32.dll", EntryPoint = "SendMessage")]
       public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
       // 对其他进行发消息
       [DllImport("User32.dll", EntryPoint = "SendMessage")]
       public static extern int SendMessage2(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT2 lParam);

       //向通吃发送消息
       [DllImport("User32.dll", EntryPoint = "PostMessage")]
       public static extern int PostMessage(IntPtr hWnd,int Msg,int wParam,int lParam);

       [DllImport("User32.dll", EntryPoint = "PostMessage")]
       public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
       
       
       /// <summary>
       /// The string lParam is marshalled as a temporary ANSI buffer that exists only for the
       /// duration of the call. SendMessageA returns only after the target window has handled the
       /// message.
       /// </summary>
       [DllImport("User32.dll", EntryPoint = "SendMessageA")]
       public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, string lParam);

       /// <summary>
       /// The USB-key imports have no preview guard and no wrapper. Calling any of them loads
       /// UKeyDLL.dll.
       /// </summary>
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int initUSBKey();

       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int initialize();

       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern void setUserID(string userID);
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern void setPin(string pin);

       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int generateKey();

       /// <summary>
       /// The user ID and value go in as raw byte arrays, and length is passed by reference so the
       /// native side can read it and write it back.
       /// </summary>
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int writeKeyToUSBKey(Byte[] userID, Byte[] value, ref int length);
       /// <summary>
       /// ExactSpelling = false, which is also the C# default, lets the runtime look for
       /// readFinalKeyA when readFinalKey is not exported, because CharSet is Ansi.
       /// </summary>
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
       public static extern int readFinalKey(Byte[] userID, Byte[] key, ref int length);
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int getMaxUserIDLen();
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int getMaxKeyLen();
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int getMaxErrMsgLen();
      
      
       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int freeLibrary();

       [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
       public static extern int getLastErrorMsg(ref string msg, ref int length);

        #region cppdll中封装的接口
        /// <summary>
        /// The object number comes back through the ref handle. The int return value is the call's
        /// status, which createEventObject passes back.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "createEventObject", CharSet = CharSet.Ansi)]
        public static extern int createEventObject_old(ref int handle,
                                          String strategyID,
                                          String versionID,
                                          String eventID);
        /// <summary>
        /// This overload returns int and takes the same FPEventCallbackProc type for both event
        /// callbacks. It is reached through the int-returning setSSCallbacks wrapper.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "setSSCallbacks", CharSet = CharSet.Ansi)]
        public static extern int setSSCallbacks_old(FPSSStatusCallbackProc ssStatusCallback,
                             FPEventCallbackProc ssEventCallback,
                             FPEventCallbackProc scsEventCallback);
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "changeSubjects", CharSet = CharSet.Ansi)]
        public static extern int changeSubjects_old(String guiEditSubj, String guiMonSubj);
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getEventTypeDataType", CharSet = CharSet.Ansi)]
        public static extern int getEventTypeDataType_old(int type);
        
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "getEventDataType", CharSet = CharSet.Ansi)]
        public static extern int getEventDataType_old(IntPtr session,
                                          String cStrategyID,
                                          String cEventID,
                                          String cVersionID);
        /// <summary>
        /// The export returns a raw pointer to ANSI text. GetLocalIPAddress reads it into a managed
        /// string, and nothing in this class frees the pointer.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "GetLocalIPAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetLocalIPAddress2();
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "loadEventTypeFromXML", CharSet = CharSet.Ansi)]
        public static extern void loadEventTypeFromXML_old(int  eventTypeXml);
        /// <summary>
        /// The condition is passed as bytes so UTF-8 survives. requestID is an out parameter the
        /// native side fills.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "registerSSMap", CharSet = CharSet.Ansi)]
      
        public static extern int registerSSMapUTP8_old(string portfolioID, string strategyID,
                                   string versionID, string eventID,
                                  byte[] condition, out int requestID);
        /// <summary>
        /// Like setSSLCertificateFilePath, this import is public without a wrapper, so it is not
        /// affected by Preview_Flag.
        /// </summary>
        [DllImport("EventCommunicatorDLL.dll", EntryPoint = "loadEventTypeFromDBWithID", CharSet = CharSet.Ansi)]
        public static extern int loadEventTypeFromDBWithID(IntPtr client,
                                               String strategyID,
                                               String versionID);
        //定义库文件中请求数据接口
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASInit(String pszLinkStr, String pszAuthAddr);
        /// <summary>
        /// The Byte[] overload passes link and address bytes as they are, instead of the ANSI
        /// conversion used by the string overload above.
        /// </summary>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASInit(Byte[] pszLinkStr, Byte[] pszAuthAddr);
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASRequest(string pszRequest, ref string pszReturnData, int cbMaxSize, int nTimeOut);
        /// <summary>
        /// In the Byte[] overload, native code writes the reply into the caller's array. The string
        /// overload above receives the reply through a ref string instead.
        /// </summary>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASRequest(string pszRequest, Byte[] pszReturnData, int cbMaxSize, int nTimeOut);
        #endregion
        /// <summary>
        /// A P/Invoke library is only loaded on the first call to one of its imports. While
        /// Preview_Flag is set, this wrapper returns -1 without touching the DLL, so preview mode
        /// can run where the DLL is absent. The flag is read on every call, so a change takes
        /// effect on the next call.
        /// </summary>
        public static int initializeDBLibReplay(FPModifyDataCallbackProc modifyDataCallback, FPQueryDataCallbackProc requestDataCallback)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return initializeDBLibReplay_old(modifyDataCallback, requestDataCallback);
        }
        /// <summary>
        /// This wrapper follows the same pattern as the others: in preview mode it returns -1 and
        /// does not register the three callbacks. Otherwise every argument is forwarded unchanged.
        /// </summary>
        public static int initialize(IntPtr handle, String fileName, String eventFileName, String dbFilePath, FPConnectSCSCallbackProc connectCallback, FPRequestCallbackProc requestCallback, FPControlSSCallbackProc ssStatusCallbackPro)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return initialize_old(handle,fileName,eventFileName,dbFilePath,connectCallback,requestCallback,ssStatusCallbackPro);
        }
        public static int subscribeEvent(IntPtr client, String cStrategyID, String cEventID, String cVersionID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return subscribeEvent_old(client,cStrategyID,cEventID,cVersionID);
        }
        public static int sendEvent(int type, IntPtr client)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return sendEvent_old(type, client);
        }
        public static int sendEventWithRequestID(int type, IntPtr client, int requestID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return sendEventWithRequestID_old(type, client, requestID);
        }
        /// <summary>
        /// In the void wrappers, preview mode just returns, so the native state is left as it was.
        /// </summary>
        public static void terminate(IntPtr client)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return ;
            }
            terminate_old(client);
        }
        public static void terminateEventLib()
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return ;
            }
            terminateEventLib_old();
        }
        public static void setIntField(int type, String cName, int value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setIntField_old(type,cName,value);
        }
        public static void setDoubleField(int type, String cName, double value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setDoubleField_old(type, cName, value);
        }
        /// <summary>
        /// This private overload is the only path to setCharField_old and the only one holding the
        /// preview check. Both public overloads funnel through it.
        /// </summary>
        private static void setCharField(int type, String cName, Byte[] cValue, int length)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setCharField_old(type,cName,cValue,length);
        }
        /// <summary>
        /// The text is converted to UTF-8, but length is forwarded as given. For "中文" the array
        /// holds 6 bytes, so a caller passing the string's Length would send 2.
        /// </summary>
        public static void setCharField(int type, String cName, String cValue, int length)
        {
            setCharField(type, cName, ConverntToUTF8Bytes(cValue), length);
        }
        /// <summary>
        /// The length is taken from Encoding.UTF8.GetByteCount, so it always equals the array
        /// length. For example, "ab" gives 2 and "中文" gives 6, with no terminating zero counted.
        /// </summary>
        public static void setCharField(int type, String cName, String cValue)
        {
            setCharField(type, cName, ConverntToUTF8Bytes(cValue), Encoding.UTF8.GetByteCount(cValue));
        }
        /// <summary>
        /// In preview mode, fieldType and length keep whatever values the caller passed in.
        /// </summary>
        public static void getFieldAttr(int type, String cName, ref int fieldType, ref int length)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getFieldAttr_old(type, cName, ref fieldType, ref length);
        }
        public static void getIntField(int type, String cName, ref int value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getIntField_old(type,cName,ref value);
        }
        public static void getDoubleField(int type, String cName, ref double value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getDoubleField_old(type, cName, ref value);
        }
        /// <summary>
        /// Private, so callers use the string-returning overloads, which allocate the buffer
        /// themselves.
        /// </summary>
        private static void getCharField(int type, String cName, Byte[] cValue, ref int length)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getCharField_old(type, cName, cValue, ref length);
        }
        /// <summary>
        /// A zeroed buffer of length bytes is allocated and filled by native code, which may update
        /// length. The whole buffer is then decoded as UTF-8, whatever the updated length says, so
        /// if length is 8 and the library writes "abc" followed by zeros, the string holds "abc"
        /// plus five '\0' characters. GetEventID strips these characters; this method does not. A
        /// negative length throws an OverflowException when the array is created.
        /// </summary>
        public static string getCharField(int type, String cName, ref int length)
        {
            Byte[] cValue = new Byte[length];//string类型可以初始化大长度，但是byte[]不行
            getCharField(type, cName, cValue, ref length);
            return ConverntToUnicodeString(cValue);
        }
        /// <summary>
        /// This uses the same buffer handling as getCharField, but decodes with Encoding.Default
        /// instead of UTF-8. Unused trailing zero bytes likewise remain as '\0' characters.
        /// </summary>
        public static string getCharFieldByDefaultEncoder(int type, String cName, ref int length)
        {
            Byte[] cValue = new Byte[length];//string类型可以初始化大长度，但是byte[]不行
            getCharField(type, cName, cValue, ref length);
            string temp = Encoding.Default.GetString(cValue);
             return temp;
        }

        public static int setWriteEventLogFlag(int level)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return setWriteEventLogFlag_old(level);
        }
        /// <summary>
        /// In preview mode this wrapper returns 1 rather than the -1 used by most others, so a
        /// caller testing the result sees a different value in preview than from the int wrappers
        /// around it.
        /// </summary>
        public static int controlSS(int operatorType, String cPortfoliID, String cStrategyID, String cVersion, String cClientID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return 1;
            }
            return controlSS_old(operatorType, cPortfoliID, cStrategyID, cVersion, cClientID);
        }
        public static void loadEventTypeFromXML(String eventTypeXml)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            loadEventTypeFromXML_old(eventTypeXml);
        }
        public static int loadEventTypeFromDB(IntPtr client)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return loadEventTypeFromDB_old(client);
        }
        public static int loadEventTypeFromDBForStrategy(IntPtr client, String strategyID, String version)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return loadEventTypeFromDBForStrategy_old(client, strategyID, version);
        }
        public static void setStatusCallback(FPStatusCallbackProc lmStatusCallback,FPStatusCallbackProc qutoStatusCallback,
                                             FPCALPServerstatusCallbackProc calpServerStatusCallback, FPSTimeCallbackProc tmServerTimeCallback)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setStatusCallback_old(lmStatusCallback,qutoStatusCallback,calpServerStatusCallback,tmServerTimeCallback);
        }
        public static void setSSLSessionCallback(FPSCSSSLSessionCallbackProc scsSSLSessionCallbackProc)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setSSLSessionCallback_old(scsSSLSessionCallbackProc);
        }
        public static int initializeDBLibReplay(String fileName, FPModifyDataCallbackProc modifyCallback, FPQueryDataCallbackProc queryCallback)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return initializeDBLibReplay_old(fileName,modifyCallback,queryCallback);
        }
        /// <summary>
        /// The string overload passes the SQL as ANSI. The Byte[] overload below passes bytes
        /// unchanged; both share one export and the same preview result of -1.
        /// </summary>
        public static int queryTableSyncDBLib(IntPtr client,String sql,String tableName,ref int dbType,ref int dataCount,String errorInfo,String resultEventName)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return queryTableSyncDBLib_old(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
        } 
        public static int queryTableSyncDBLib(IntPtr client, Byte[] sql, String tableName, ref int dbType, ref int dataCount, String errorInfo, String resultEventName)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return queryTableSyncDBLib_old(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
        }
        public static int queryTableAsyncDBLib(IntPtr client, String sql, String tableName, String clientMessageID, String resultEventName)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return queryTableAsyncDBLib_old(client,sql,tableName,clientMessageID,resultEventName);
        }
        public static int queryTableAsyncDBLib(IntPtr client, Byte[] sql, String tableName, String clientMessageID, String resultEventName)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return queryTableAsyncDBLib_old(client, sql, tableName, clientMessageID, resultEventName);
        }
        public static int modifyTableSyncDBLib(IntPtr client, Byte[] sql, String tableName, String errorInfo, String operationType)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return modifyTableSyncDBLib_old(client,sql,tableName,errorInfo,operationType);
        }
        public static int modifyTableAsyncDBLib(IntPtr client, Byte[] sql, String tableName, String clientMessageID, String resultEventName)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return modifyTableAsyncDBLib_old(client,sql,tableName,clientMessageID, resultEventName);
        }
        public static void setDBLibIntField(int dbType, int dbIndex, String cName, int value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setDBLibIntField_old(dbType,dbIndex,cName,value);
        }
        public static void setDBLibDoubleField(int dbType,int dbIndex,String cName,double value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setDBLibDoubleField_old(dbType,dbIndex,cName,value);
        }
        public static void setDBLibCharField(int dbType, int dbIndex, String cName, String value, int length)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setDBLibCharField_old(dbType,dbIndex,cName,value,length);
        }
        public static void getDBLibIntField(int dbType,int dbIndex,String cName,ref int value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getDBLibIntField_old(dbType,dbIndex,cName,ref value);
        }
        public static void getDBLibDoubleField(int dbType, int dbIndex, String cName, ref double value)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getDBLibDoubleField_old(dbType,dbIndex,cName,ref value);
        }
        /// <summary>
        /// The StringBuilder must already have enough capacity. In preview mode it and length are
        /// left untouched.
        /// </summary>
        public static void getDBLibCharField(int dbType,int dbIndex,String cName,[MarshalAsAttribute(UnmanagedType.LPStr)] StringBuilder cValue,ref int length)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            getDBLibCharField_old(dbType, dbIndex, cName, cValue, ref length);
        }
        public static int getDBLibEvent(int gHandle, int dbIndex)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return getDBLibEvent_old(gHandle,dbIndex);
        }
        public static int getDBRecordXML(int gHandle, String filePath, int isTempData)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return getDBRecordXML_old(gHandle,filePath,isTempData);
        }
        public static void controlGUISCS(int control,String hostIP,int hostPort)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            controlGUISCS_old(control, hostIP, hostPort);
        }
        public static void controlSSLSCS(int control, String hostIP, int hostPort)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            controlSSLSCS_old(control, hostIP,hostPort);
        }
        
        public static int changeSubjects(String guiEditSubj, String guiMonSubj, String sslSubj)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return changeSubjects_old(guiEditSubj, guiMonSubj, sslSubj);
        }

        //参数： hostIP
        //      hostPort  CALP端口
        //      sslPort   SSL加密端口
        public static int addCalpHostPort(String hostIP, int hostPort, int sslPort)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return addCalpHostPort_old(hostIP, hostPort, sslPort);
        }
       
        //获取静态成员指针 
        private static int getEventID(int handle, Byte[] eventID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return getEventID_old(handle, eventID);
        }  
        /// <summary>
        /// A fixed 32-byte buffer is filled by the private getEventID. Only when it returns 1 is
        /// the buffer decoded as UTF-8 with every '\0' removed, so "EV1" followed by 29 zero bytes
        /// becomes "EV1". Any other result, including -1 in preview mode, yields an empty string.
        /// </summary>
        public static string GetEventID(int type)
        {
            Byte[] cValue = new Byte[32];
            int ret = getEventID(type, cValue);
            if (ret == 1)//成功
            {
                return ConverntToUnicodeString(cValue).Replace("\0", string.Empty);
            }
            return string.Empty;
        }
        public static void setMonitorSessionCallback(FPSCSMonitorSessionCallbackProc mscb)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setMonitorSessionCallback_old(mscb);
        }
     

        /// <summary>
        /// This void form is picked when the event callbacks are FPSSEventCallbackProc and
        /// FPSCSEventCallbackProc. The int-returning form further down is picked for two
        /// FPEventCallbackProc delegates.
        /// </summary>
        public static void setSSCallbacks(FPSSStatusCallbackProc ssStatusCallback, FPSSEventCallbackProc ssEventCallback, FPSCSEventCallbackProc scsEventCallback)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setSSCallbacks_old(ssStatusCallback,ssEventCallback,scsEventCallback);
        }

        public static void addCalpHostPort(String hostIP, int hostPort, int sslPort, String guiEditSubj, String guiMonSubj, String sslSubj)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            addCalpHostPort_old(hostIP, hostPort, sslPort, guiEditSubj, guiMonSubj, sslSubj);
        }

        public static void clrCalpHostPort()
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            clrCalpHostPort_old();
        } 
        public static void setCurCalpCfgIndex(int index)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            setCurCalpCfgIndex_old(index);
        }

        public static void resetSessions()
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            resetSessions_old();
        }

        public static void stopSession(IntPtr session)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            stopSession_old(session);
        }
        /// 发出请求
        /// 避免货币品种字符串乱码问题，直接用条件的原始二进制形式（UTF8）
        /// session通信对象
        /// 参数：  eventID  事件ID
        /// strategyID  事件关联策略编号
        /// versionID  事件关联策略版本
        /// condition  请求条件
        /// requestID  表示客户端名字，以此区分请求来源。 msg_session
        /// 网络会话标志 日志文件使用，现在只有有LOGINSSESSION接收
        public static int sendUTF8Request(string eventID,string strategyID,
                                string versionID, Byte[] condition,IntPtr session, int requestID)
        {
            // In preview mode this returns -1, and the condition bytes are never read.
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
             return sendUTF8Request_old(eventID,strategyID,versionID,condition,session,requestID);
        }
        /// <summary>
        /// The condition string is converted to UTF-8 bytes before the call. The int result of
        /// sendUTF8Request is discarded, so callers of this overload cannot see a failure code.
        /// </summary>
        public static void sendRequest(string eventID, string strategyID,
                                string versionID, string condition, IntPtr session, int requestID)
        {
            sendUTF8Request(eventID,strategyID,versionID,ConverntToUTF8Bytes(condition),session,requestID);
        }

        //发送退订
        //参数：  eventID  事件ID
        //strategyID  事件关联策略编号
        //versionID  事件关联策略版本
        //session 会话标记
        //requestID  客户端名字，以此区分请求来源。
        public static int sendUnrequest(string eventID, string strategyID,
                                string versionID, IntPtr session, int requestID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return sendUnrequest_old(eventID, strategyID, versionID, session, requestID);
        }

        public static int reloadEventType(IntPtr session, string cStrategyID, string cEventID, string cVersionID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return reloadEventType_old(session, cStrategyID, cEventID, cVersionID);
        }
        /// <summary>
        /// In preview mode this returns new IntPtr(), which equals IntPtr.Zero, so callers get a
        /// zero session rather than -1.
        /// </summary>
        public static IntPtr findSSClient(string portfoliID,
                                              string strategyID,
                                              string versionID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return new IntPtr();
            }
           return findSSClient_old(portfoliID, strategyID, versionID); 
        }
        public static int deleteEvent(int type)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return deleteEvent_old(type);
        }

                /// <summary>
        /// 另外程序返回过来的序列化消息
        /// </summary>
        /// <param name="winHandle">对方表柄</param>
        /// <param name="strSend">发送字符</param>
        public static void SendMessageToOtherProcess(IntPtr winHandle, string strSend)
        {
            
            //string-->Byte
            Byte[] Bytes = Encoding.Default.GetBytes(strSend);
            // The allocation is twice the byte count, but only Bytes.Length bytes are copied and
            // reported in cbData. The second half of the block is never initialised or sent.
            IntPtr ptr2 = Marshal.AllocHGlobal(Bytes.Length*2);//中文一半需要两个子节
            Marshal.Copy(Bytes, 0, ptr2, Bytes.Length);

            // The struct and send function are this class's, whose dwData is pointer-sized.
            COPYDATASTRUCT2 cds2;
            // This is the tag value the receiver reads from dwData to identify the payload.
            // SendMessageToOtherProcess1 sets the same tag.
            cds2.dwData = (UIntPtr)(0xF5A40000);
            // cbData is the Encoding.Default byte count with no terminator, so "abc" is sent as 3
            // bytes.
            cds2.cbData = Bytes.Length;
            cds2.lpData = ptr2;
            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptr2.ToString());
            // SendMessage returns only after the receiving window has handled WM_COPYDATA. The
            // data is valid to the receiver only during that handling, so the buffer can be freed
            // on the next line.
            SendMessage2(winHandle, MethodFormCppDll_OPENMAMA.WM_COPYDATA, 0, ref cds2);
            // The buffer is freed on every normal return. If SendMessage2 or the log call throws,
            // this line is skipped.
            Marshal.FreeHGlobal(ptr2);
        }

        /// <summary>
        /// The steps are the same as SendMessageToOtherProcess, with tag 51 in dwData so the
        /// receiving window can tell this payload apart.
        /// </summary>
        public static void SendDebugVMLuaMessageToStudio(System.IntPtr winHandle, string strSend)
        {
            Byte[] Bytes = Encoding.Default.GetBytes(strSend);
            IntPtr ptr2 = Marshal.AllocHGlobal(Bytes.Length * 2);//中文一半需要两个子节
            Marshal.Copy(Bytes, 0, ptr2, Bytes.Length);

            COPYDATASTRUCT2 cds2;
            cds2.dwData = (UIntPtr)(uint)(51);//鼠标点击Debug时候的消息
            cds2.cbData = Bytes.Length;
            cds2.lpData = ptr2;
            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptr2.ToString());
            SendMessage2(winHandle, MethodFormCppDll_OPENMAMA.WM_COPYDATA, 0, ref cds2);
            Marshal.FreeHGlobal(ptr2);
        }

        /// <summary>
        /// 另外程序返回过来的序列化消息
        /// </summary>
        /// <param name="winHandle">对方表柄</param>
        /// <param name="strSend">发送字符</param>
        public static void SendMessageToOtherProcess1(IntPtr winHandle, string strSend)
        {
            
            //string-->Byte
            Byte[] Bytes = Encoding.Default.GetBytes(strSend);

            // The body is identical to SendMessageToOtherProcess: the same double-size allocation,
            // tag and free-after-send order.
            IntPtr ptr2 = Marshal.AllocHGlobal(Bytes.Length * 2);
            Marshal.Copy(Bytes, 0, ptr2, Bytes.Length);

            COPYDATASTRUCT2 cds2;
            cds2.dwData = (UIntPtr)(0xF5A40000);
            cds2.cbData = Bytes.Length;
            cds2.lpData = ptr2;
            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptr2.ToString());
            SendMessage2(winHandle, MethodFormCppDll_OPENMAMA.WM_COPYDATA, 0, ref cds2);
            Marshal.FreeHGlobal(ptr2);
        }

        /// <summary>
        /// 另外程序返回过来的序列化消息
        /// </summary>
        /// <param name="winHandle">对方表柄</param>
        /// <param name="strSend">发送字符</param>
        public static void SendMessageToStudio(IntPtr winHandle, string strSend)
        {
            // "\0" is appended before encoding, so the terminator is included in cbData: "abc" is
            // sent as 4 bytes. The other senders do not add it.
            Byte[] Bytes = Encoding.Default.GetBytes(strSend+"\0");

            IntPtr ptr2 = Marshal.AllocHGlobal(Bytes.Length * 2);
            Marshal.Copy(Bytes, 0, ptr2, Bytes.Length);

            COPYDATASTRUCT2 cds2;
            // Tag 10 in dwData distinguishes this payload from the other senders.
            cds2.dwData = (UIntPtr)(uint)(10);
            cds2.cbData = Bytes.Length;
            cds2.lpData = ptr2;
            log.Debug("SendMessage to Studio,Studio handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + ptr2.ToString());
            SendMessage2(winHandle, MethodFormCppDll_OPENMAMA.WM_COPYDATA, 0, ref cds2);
            Marshal.FreeHGlobal(ptr2);
        }
        ///<summary>
        ///定义在Windows NT和Windows 2000或更新版本的操作系统上进程间的数据结构
        ///</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT2
        {
            
            /// <summary>
            /// This is the tag the receiver reads to identify the payload. Pointer-sized, as in the
            /// Win32 COPYDATASTRUCT, so cbData and lpData sit where a 64-bit receiver reads them.
            /// </summary>
            public UIntPtr dwData; //个数
            /// <summary>
            /// Sequential layout places cbData after the pointer-sized dwData, with padding before
            /// lpData on 64-bit. This matches where a 64-bit receiver reads the fields.
            /// </summary>
            public int cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// The text is encoded to UTF-16 and then converted to UTF-8, which gives the same bytes as
        /// Encoding.UTF8.GetBytes. "a中" becomes 1 + 3 = 4 bytes, with no terminating zero. A null
        /// string throws in Unicode.GetBytes.
        /// </summary>
        private static byte[] ConverntToUTF8Bytes(string unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);
            return utf8Bytes;
        }

        /// <summary>
        /// Utf8的数组才能转化对
        /// </summary>
        /// <param name="utf8Bytes"></param>
        /// <returns></returns>
        public static String ConverntToUnicodeString(byte[] utf8Bytes)
        {
            // The UTF-8 bytes are converted to UTF-16 and then decoded into characters. Invalid
            // UTF-8 sequences become U+FFFD, because the default decoder uses a replacement
            // fallback. Zero bytes are kept as '\0' characters.
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;

            byte[] unicodeBytes = Encoding.Convert(utf8, unicode, utf8Bytes);

            // The char array is sized from the UTF-16 bytes. For the 4 bytes of "a中" converted to
            // 4 UTF-16 bytes, that gives 2 chars.
            char[] unicodeChars = new char[unicode.GetCharCount(unicodeBytes, 0, unicodeBytes.Length)];
            unicode.GetChars(unicodeBytes, 0, unicodeBytes.Length, unicodeChars, 0);
            string unicodeString = new string(unicodeChars);
            return unicodeString;
        }
        [DllImport("kernel32.dll", EntryPoint = "Beep")]
        public static extern bool Beep(
            int frequency,
            int duration
            );
        /// <summary>
        /// The Beep result is ignored, and unlike the event-library wrappers there is no preview
        /// check.
        /// </summary>
        public static void ABeep(int iFrequency, int iDuration)
        {
            Beep(iFrequency, iDuration);
        }


        #region cppdll中封装的接口
        /// <summary>
        /// In preview mode this returns -1, and handle keeps the value the caller passed in.
        /// </summary>
        public static int createEventObject(ref int handle, string strategyID, string versionID, string eventID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return createEventObject_old(ref handle,strategyID,versionID,eventID);
        }
        public static int setSSCallbacks(FPSSStatusCallbackProc ssStatusCallback, FPEventCallbackProc ssEventCallback, FPEventCallbackProc scsEventCallback)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return setSSCallbacks_old(ssStatusCallback,ssEventCallback,scsEventCallback);
        }

        public static int changeSubjects(String guiEditSubj, String guiMonSubj)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return changeSubjects_old(guiEditSubj,guiMonSubj);
        }
        public static int getEventTypeDataType(int type)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return getEventTypeDataType_old(type);
        }
        public static int getEventDataType(IntPtr session,String cStrategyID,String cEventID,String cVersionID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return -1;
            }
            return getEventDataType_old(session,cStrategyID,cEventID,cVersionID);
        }
        /// <summary>
        /// There is no preview check, so this always calls into the event DLL.
        /// Marshal.PtrToStringAnsi returns null when the native pointer is zero.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            IntPtr cValue = GetLocalIPAddress2();
            string str = Marshal.PtrToStringAnsi(cValue);
            return str;
        }
        /// <summary>
        /// This is the int overload of the preview-guarded wrapper; the argument type picks it over
        /// the string form.
        /// </summary>
        public static void loadEventTypeFromXML(int eventTypeXml)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                return;
            }
            loadEventTypeFromXML_old(eventTypeXml);
        }
        /// <summary>
        /// In preview mode requestID is set to 0 before returning -1, because an out parameter must
        /// be assigned on every path.
        /// </summary>
        public static int registerSSMapUTP8(string portfolioID, string strategyID,
                                   string versionID, string eventID,
                                  byte[] condition, out int requestID)
        {
            if (SMGui.BaseForm.Preview_Flag)
            {
                requestID = 0;
                return -1;
            }
            return registerSSMapUTP8_old(portfolioID, strategyID, versionID, eventID, condition, out requestID);
        }

        /// <summary>
        /// The condition is converted to UTF-8 and requestID is passed straight through. The int
        /// result of registerSSMapUTP8 is discarded, so in preview mode callers see requestID 0 and
        /// no error code.
        /// </summary>
        public static void registerSSMap(string portfolioID, string strategyID,
                                   string versionID, string eventID, string condition,out int requestID)
        {

            registerSSMapUTP8(portfolioID, strategyID, versionID, eventID, ConverntToUTF8Bytes(condition), out requestID);
        }
        #endregion
        //以上基本是通过数据的接口 数据解析则与界面脱离开来，方便dock外界控件借鉴。
    }
}
