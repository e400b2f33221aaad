using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using LuaFrameWork.SMGui;

namespace LuaFrameWork.SystemFile
{
    ///<summary>
    /// 动态调用非托管DLL, 而不是托管DLL.
    ///</summary>
    [System.Security.SuppressUnmanagedCodeSecurity]
    public class MethodFormCppDll_TBV
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region kernel32

	    [DllImport("kernel32.dll", EntryPoint = "Beep")]   
	    public static extern bool Beep(int frequency, int duration); 

	    #endregion


        #region  自定义封送数据

        #region 重要的结构定义
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT2
        {
            public UInt32 dwData;
            public int cbData;
            public IntPtr lpData;
        }
        #endregion

        #region 消息定义
        //DataQuery/DataQuery.h(表示从DataQuery复制来的)
        public const int USER = 0x0400;
        public const int LuaEditorConnectCancel = (USER + 1);
        public const int MainFormConnectState = (USER + 2);
        //不用了
        public const int MainFormlmStatus = (USER + 3);
        //不用了
        public const int MainFormQutoStatus = (USER + 4);
        
        public const int MainFormClose = (USER + 5);
        public const int StrategyForm = (USER + 6);
        public const int FunctionForm = (USER + 7);
        public const int IsInit = (USER + 8);
        public const int LuaUpdateTree = (USER + 9);
        public const int RefreshMonitor = (USER + 16);
        public const int TestParameters = (USER + 17);
        //不用了
        public const int HeartBeat = (USER + 18);
        public const int ServerTime = (USER + 19);
        public const int UpdateSS = (USER + 20);
        public const int CloseMainForm = (USER + 21);
        public const int DownloadReport = (USER + 22);
        public const int VITUALKEYCODE = (USER + 23);

        //子窗口有操作
        public const int WM_SUBWINDOWACTIVE = (USER + 32);

        public const int WM_LOCKFORM = 141;

        public const int WM_UNLOCKFORM = 142;

        //子窗口没有操作
        public const int WM_SUBWINDOWINACTIVE = (USER + 33);
        
        //Linux去掉的窗口快关
        public const int WM_QUERYOPEN = 0x0013;

        public const int SSLSESSION_ISINIT = (USER + 34);

        public const int LOGINSSISRUN = (USER + 35);

        //for Login
        public const int LOGINRESULT = (USER + 257);
        public const int LOGININFO = (USER + 258);
        public const int CHANGEPWDINFO = (USER + 259);
        public const int IsDateComing = (USER + 260);
        public const int CLOSECONTROLBAR = (USER + 261);
        public const int USERKICKOUT = (USER + 262);
        public const int RECONNECTLOGINSS = (USER + 263);
        public const int CERT = (USER + 264);

        //---AS 消息通信
        public const int WM_COPYDATA = 0x4A;
        public const int WM_STUDIO = 75;
        public const int CLOSEDTSSM = 76;

        //DataQuery/SMForm.h
        public const int IsRun = 5122;
        public const int FixedCycle = 5123;
        public const int IsRenew = 5124;
        public const int UserDefineCycle = 5125;
        #endregion
        #endregion

        #region 声明DLL函数
        //1
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "initializeDBLibReplay", CharSet=CharSet.Ansi)]
        public static extern int initializeDBLibReplay_old([In]FPModifyDataCallbackProc modifyDataCallback, [In]FPQueryDataCallbackProc requestDataCallback);
        //2
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "initialize", CharSet=CharSet.Ansi)]
        public static extern int initialize_old(IntPtr handle, string fileName, 
            string eventFileName, string dbFilePath, [In]FPConnectSCSCallbackProc connectCallback, [In]FPRequestCallbackProc requestCallback, 
            [In]FPControlSSCallbackProc ssStatusCallbackPro);
        //3
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "subscribeEvent", CharSet=CharSet.Ansi)]
        public static extern int subscribeEvent_old(IntPtr client, string cStrategyID, string cEventID, string cVersionID);
        //4
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "sendEvent", CharSet=CharSet.Ansi)]
        public static extern int sendEvent_old(int type, IntPtr client);
        //5
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "sendEventByRequestId", CharSet=CharSet.Ansi)]
        public static extern int sendEventWithRequestID_old(int type, IntPtr client, int requestID);
        //6
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "terminate", CharSet=CharSet.Ansi)]
        public static extern void terminate_old(IntPtr client);
        //7
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "terminateEventLib", CharSet=CharSet.Ansi)]
        public static extern void terminateEventLib_old();

        //8
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setIntField", CharSet=CharSet.Ansi)]
        public static extern void setIntField_old(int type, string cName, int value);
        //9
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setDoubleField", CharSet=CharSet.Ansi)]
        public static extern void setDoubleField_old(int type, string cName, double value);
        //10
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setCharField", CharSet=CharSet.Ansi)]
        private static extern void setCharField_old(int type, string cName, byte[] cValue, int length);

        //12
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getFieldAttr", CharSet=CharSet.Ansi)]
        public static extern void getFieldAttr_old(int type, string cName, ref int fieldType, ref int length);
        //13
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getIntField", CharSet=CharSet.Ansi)]
        public static extern void getIntField_old(int type, string cName, ref int value);
        //14
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDoubleField", CharSet=CharSet.Ansi)]
        public static extern void getDoubleField_old(int type, string cName, ref double value);
        //15
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getCharField", CharSet=CharSet.Ansi)]
        private static extern void getCharField_old(int type, string cName, byte[] cValue, ref int length);
        //16
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setWriteEventLogFlag", CharSet=CharSet.Ansi)]
        public static extern int setWriteEventLogFlag_old(int level);

        //17
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "controlSS", CharSet=CharSet.Ansi)]
        public static extern int controlSS_old(int operatorType, string cPortfoliID, string cStrategyID, string cVersion, string cClientID);
        //18
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "loadEventTypeFromXML", CharSet=CharSet.Ansi)]
        public static extern void loadEventTypeFromXML_old(string eventTypeXml);

        //19
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "loadEventTypeFromDB", CharSet=CharSet.Ansi)]
        public static extern int loadEventTypeFromDB_old(IntPtr client);

        //20
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "loadEventTypeFromDBForStrategy", CharSet=CharSet.Ansi)]
        public static extern int loadEventTypeFromDBForStrategy_old(IntPtr client, string strategyID, string version);

        //21
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setStatusCallback", CharSet=CharSet.Ansi)]
        public static extern void setStatusCallback_old([In]FPStatusCallbackProc lmStatusCallback, [In]FPStatusCallbackProc qutoStatusCallback, [In] FPCALPServerstatusCallbackProc calpServerStatusCallback, [In]FPSTimeCallbackProc tmServerTimeCallback);

        //22
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setSSLSessionCallback", CharSet=CharSet.Ansi)]
        public static extern void setSSLSessionCallback_old([In] FPSCSSSLSessionCallbackProc scsSSLSessionCallbackProc);

        //23
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "initializeDBLibReplay", CharSet=CharSet.Ansi)]
        public static extern int initializeDBLibReplay_old(string fileName, [In]FPModifyDataCallbackProc modifyCallback, [In]FPQueryDataCallbackProc queryCallback);

        //24
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "queryTableSyncDBLib", CharSet=CharSet.Ansi)]
        public static extern int queryTableSyncDBLib_old(IntPtr client, string sql, string tableName, 
            ref int dbType, ref int dataCount, string errorInfo, string resultEventName);
        //25
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "queryTableSyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableSyncDBLib_old(IntPtr client, byte[] sql, string tableName,
            ref int dbType, ref int dataCount, string errorInfo, string resultEventName);

        //26
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "queryTableAsyncDBLib", CharSet=CharSet.Ansi)]
        public static extern int queryTableAsyncDBLib_old(IntPtr client, string sql, string tableName, 
            string clientMessageID, string resultEventName);
        //27
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "queryTableAsyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int queryTableAsyncDBLib_old(IntPtr client, byte[] sql, string tableName,
            string clientMessageID, string resultEventName);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "modifyTableSyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int modifyTableSyncDBLib_old(IntPtr client, byte[] sql, string tableName,
            string errorInfo, string operationType);
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "modifyTableAsyncDBLib", CharSet = CharSet.Ansi)]
        public static extern int modifyTableAsyncDBLib_old(IntPtr client, byte[] sql, string tableName,
            string clientMessageID, string resultEventName);

        //28
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setDBLibIntField", CharSet=CharSet.Ansi)]
        public static extern void setDBLibIntField_old(int dbType, int dbIndex, string cName, int value);
        //29
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setDBLibDoubleField", CharSet=CharSet.Ansi)]
        public static extern void setDBLibDoubleField_old(int dbType, int dbIndex, string cName, double value);
        //30
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setDBLibCharField", CharSet=CharSet.Ansi)]
        public static extern void setDBLibCharField_old(int dbType, int dbIndex, string cName, string value, int length);
        //31
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDBLibIntField", CharSet=CharSet.Ansi)]
        public static extern void getDBLibIntField_old(int dbType, int dbIndex, string cName, ref int value);
        //32
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDBLibDoubleField", CharSet=CharSet.Ansi)]
        public static extern void getDBLibDoubleField_old(int dbType, int dbIndex, string cName, ref double value);
        //33
        // dbType,现在可以为0，1，2，但是由于genLua里面 OperatorType+DBDataTime相加才是DataType
        // 为了保证0，2这样类型能够运行，所以这里dbType区有对应的后面加64的值
        // 0盘后60天    +DBDataTime(0)
        // 1盘后1天前   +DBDataTime(6)
        // 2盘前        +DBDataTime(192)
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDBLibCharField", CharSet=CharSet.Ansi)]
        public static extern void getDBLibCharField_old(int dbType, int dbIndex, string cName, 
            [MarshalAs(UnmanagedType.LPStr)]StringBuilder cValue, ref int length);

        //34
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDBLibEvent", CharSet=CharSet.Ansi)]
        public static extern int getDBLibEvent_old(int gHandle, int dbIndex);
        //35
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getDBRecordXML", CharSet=CharSet.Ansi)]
        public static extern int getDBRecordXML_old(int gHandle, string filePath, int isTempData);

        //36
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "controlGUISCS", CharSet=CharSet.Ansi)]
        public static extern void controlGUISCS_old(int control, string hostIP, int hostPort);
        //37
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "controlSSLSCS", CharSet=CharSet.Ansi)]
        public static extern void controlSSLSCS_old(int control, string hostIP, int hostPort);

        //38
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "changeSubjects", CharSet=CharSet.Ansi)]
        public static extern int changeSubjects_old(string guiEditSubj, string guiMonSubj, string sslSubj);
        //39
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "addCalpHostPort", CharSet=CharSet.Ansi)]
        public static extern int addCalpHostPort_old(string hostIP, int hostPort, int sslPort);
        //40
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getEventID", CharSet=CharSet.Ansi)]
        private static extern int getEventID_old(int handle, byte[] eventID);
        //41
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setMonitorSessionCallback", CharSet=CharSet.Ansi)]
        public static extern void setMonitorSessionCallback_old([In] FPSCSMonitorSessionCallbackProc mscb);
        //42
        [DllImport("EventCommunicatorDLL_TBV.dll", CharSet=CharSet.Ansi)]
        public static extern void setSSLCertificateFilePath(string capath, string serverpath, string keypath);
        
        //43
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setSSCallbacks", CharSet = CharSet.Ansi)]
        public static extern void setSSCallbacks_old([In]FPSSStatusCallbackProc ssStatusCallback, [In] FPSSEventCallbackProc ssEventCallback, [In] FPSCSEventCallbackProc scsEventCallback);

        //44
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "addCalpHostPort", CharSet = CharSet.Ansi)]
        public static extern void addCalpHostPort_old(string hostIP, int hostPort, int sslPort, string guiEditSubj, string guiMonSubj, string sslSubj);

        //45
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "clrCalpHostPort", CharSet = CharSet.Ansi)]
        public static extern void clrCalpHostPort_old();

        //46
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setCurCalpCfgIndex", CharSet = CharSet.Ansi)]
        public static extern void setCurCalpCfgIndex_old(int index);

        //47
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "resetSessions", CharSet = CharSet.Ansi)]
        public static extern void resetSessions_old();

        //48
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "stopSession", CharSet = CharSet.Ansi)]
        public static extern void stopSession_old(IntPtr session);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll", EntryPoint = "PostMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("User32.dll", EntryPoint = "SendMessageA")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, string lParam);

        //49
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int initUSBKey();

        //50
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int initialize();

        //51
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern void setUserID(string userID);

        //52
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern void setPin(string pin);

        //53
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int generateKey();

        //54
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int writeKeyToUSBKey(byte[] userID, byte[] value, ref int length);

        //55
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int readFinalKey(byte[] userID, byte[] key, ref int length);

        //56
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int getMaxUserIDLen();

        //57
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int getMaxKeyLen();

        //58
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int getMaxErrMsgLen();

        //59
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int freeLibrary();

        //60
        [DllImport("UKeyDLL.dll", CharSet = CharSet.Ansi)]
        public static extern int getLastErrorMsg(ref string msg, ref int length);

        //61
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "sendRequest", CharSet = CharSet.Ansi)]
        public static extern int sendUTF8Request_old(string eventID, string strategyID, string versionID, byte[] condition, IntPtr session, int requestID);
        //62
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "sendUnrequest", CharSet = CharSet.Ansi)]
        public static extern int sendUnrequest_old(string eventID, string strategyID, string versionID, IntPtr session, int requestID);

        //63
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "reloadEventType", CharSet = CharSet.Ansi)]
        public static extern int reloadEventType_old(IntPtr session, string cStrategyID, string cEventID, string cVersionID);
        //64
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "findSSClient", CharSet = CharSet.Ansi)]
        public static extern IntPtr findSSClient_old(string portfoliID, string strategyID, string versionID);
        //65
        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "deleteEvent", CharSet = CharSet.Ansi)]
        public static extern int deleteEvent_old(int type);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage2(IntPtr hWnd, int Msg, int wParam, ref COPYDATASTRUCT2 lParam);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "createEventObject", CharSet = CharSet.Ansi)]
        public static extern int createEventObject_old(ref int handle, string strategyID, string versionID, string eventID);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "setSSCallbacks", CharSet = CharSet.Ansi)]
        public static extern int setSSCallbacks_old([In] FPSSStatusCallbackProc ssStatusCallback, [In] FPEventCallbackProc ssEventCallback, [In] FPEventCallbackProc scsEventCallback);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "changeSubjects", CharSet = CharSet.Ansi)]
        public static extern int changeSubjects_old(string guiEditSubj, string guiMonSubj);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getEventTypeDataType", CharSet = CharSet.Ansi)]
        public static extern int getEventTypeDataType_old(int type);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "getEventDataType", CharSet = CharSet.Ansi)]
        public static extern int getEventDataType_old(IntPtr session, string cStrategyID, string cEventID, string cVersionID);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "GetLocalIPAddress", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetLocalIPAddress2();

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "loadEventTypeFromXML", CharSet = CharSet.Ansi)]
        public static extern void loadEventTypeFromXML_old(int eventTypeXml);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "registerSSMap", CharSet = CharSet.Ansi)]
        public static extern int registerSSMapUTP8_old(string portfolioID, string strategyID, string versionID, string eventID, byte[] condition, out int requestID);

        [DllImport("EventCommunicatorDLL_TBV.dll", EntryPoint = "loadEventTypeFromDBWithID", CharSet = CharSet.Ansi)]
        public static extern int loadEventTypeFromDBWithID(IntPtr client, string strategyID, string versionID);

        #endregion

        #region  c++dll导出函数

        #region 原有
        public static int initializeDBLibReplay([In]FPModifyDataCallbackProc modifyDataCallback, [In]FPQueryDataCallbackProc requestDataCallback)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return initializeDBLibReplay_old(modifyDataCallback, requestDataCallback);
        }

        public static int initialize(IntPtr handle, string fileName, string eventFileName, string dbFilePath, 
            [In]FPConnectSCSCallbackProc connectCallback, [In]FPRequestCallbackProc requestCallback, 
            [In]FPControlSSCallbackProc ssStatusCallbackPro)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return initialize_old(handle, fileName, eventFileName, dbFilePath, connectCallback, requestCallback, ssStatusCallbackPro);
        }

        //0答案：成功提交
        //2答案：与eventbus客户端通信失败，请检查网络是否通畅
        //3答案：自己客户端未初始化，或者参数有误（比如client传空等）
        public static int subscribeEvent(IntPtr client, string cStrategyID, string cEventID, string cVersionID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return subscribeEvent_old(client, cStrategyID, cEventID, cVersionID);
        }
        
        /// <summary>
        /// 成功，返回0
        /// 失败，重新连接SCS
        /// notes:没有类型：EVENT_DISCONNECT, EVENT_INVALID等
        /// </summary>
        /// <param name="type"></param>
        /// <param name="client"></param>
        /// <returns></returns>
        public static int sendEvent(int type, IntPtr client)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return sendEvent_old(type, client);
        }

        
        /// <summary>
        /// 返回值：正常：0		异常<0：客户端连接SCS没有准备好
        /// notes:必须发送同类型的事件类型：sent_event_id为同类型的时候，requestTypeID=0
        /// 
        /// </summary>
        /// <param name="type"></param>
        /// <param name="client"></param>
        /// <param name="requestID"></param>
        /// <returns></returns>
        public static int sendEventWithRequestID(int type, IntPtr client, int requestID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return sendEventWithRequestID_old(type, client, requestID);
        }

        /// <summary>
        /// 断开client到Eventbus的连接
        /// 将释放Eventbus客户端通信所有空间，也包括申请的全局变量
        /// </summary>
        /// <param name="client"></param>
        public static void terminate(IntPtr client)
        {
            if (BaseForm.Preview_Flag)
                return;

            terminate_old(client);
        }

        /// <summary>
        /// 断开和库的连接： 不会释放Eventbus客户端通信所有空间
        /// </summary>
        public static void terminateEventLib()
        {
            if (BaseForm.Preview_Flag)
                return;

            terminateEventLib_old();
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void setIntField(int type, string cName, int value)
        {
            if (BaseForm.Preview_Flag)
                return;

            setIntField_old(type, cName, value);
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void setDoubleField(int type, string cName, double value)
        {
            if (BaseForm.Preview_Flag)
                return;

            setDoubleField_old(type, cName, value);
        }

        private static void setCharField(int type, string cName,byte[] cValue, int length)
        {
            if (BaseForm.Preview_Flag)
                return;

            setCharField_old(type, cName, cValue, length);
        }

        /// <summary>
        /// 设置字段值，如果类型为数组，则length表示长度
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="cValue"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static void setCharField(int type, string cName, string cValue, int length)
        {
            setCharField(type, cName, ConverntToUTF8Bytes(cValue), length);
        }

        /// <summary>
        /// 设置字符
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="cValue"></param>
        public static void setCharField(int type, string cName, string cValue)
        {
            setCharField(type, cName, ConverntToUTF8Bytes(cValue), System.Text.Encoding.UTF8.GetByteCount(cValue));
        }

        /// <summary>
        /// 获取要设置的字段值的类型和长度
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="fieldType"></param>
        /// <param name="length"></param>
        public static void getFieldAttr(int type, string cName, ref int fieldType, ref int length)
        {
            if (BaseForm.Preview_Flag)
                return;

            getFieldAttr_old(type, cName, ref fieldType, ref length);
        }

        public static void getIntField(int type, string cName, ref int value)
        {
            if (BaseForm.Preview_Flag)
                return;

            getIntField_old(type, cName, ref value);
        }

        public static void getDoubleField(int type, string cName, ref double value)
        {
            if (BaseForm.Preview_Flag)
                return;

            getDoubleField_old(type, cName, ref value);
        }

        private static void getCharField(int type, string cName, byte[] cValue, ref int length)
        {
            if (BaseForm.Preview_Flag)
                return;

            getCharField_old(type, cName, cValue, ref length);
        }

        public static string getCharField(int type, string cName, ref int length)
        {
            byte[] myByte = new byte[length];
            getCharField(type, cName, myByte, ref length);

            return ConverntToUnicodeString(myByte);
        }

        /// <summary>
        ///  获取字符串类型的字段值
        /// </summary>
        /// <param name="type"></param>
        /// <param name="cName"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string getCharFieldByDefaultEncoder(int type, string cName, ref int length)
        {
            byte[] myByte = new byte[length];
            getCharField(type, cName, myByte, ref length);

            string myString = System.Text.Encoding.Default.GetString(myByte);
            return myString;
        }

        /// <summary>
        /// LOG
        /// </summary>
        /// <param name="level">0级别不写</param>
        /// <returns></returns>
        public static int setWriteEventLogFlag(int level)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return setWriteEventLogFlag_old(level);
        }

        /// <summary>
        /// 发送控制消息1，启动, 2，关闭
        /// 返回：
        ///0－成功
        ///1－当前未登录，不允许启动信号源
        ///2－cPortfoliID错误
        ///3－cStrategyID错误
        ///4－cVersion错误
        ///5－cClientID错误
        ///6－operatorType错误
        ///7－已经有相同的信号源模块在运行中
        ///8－没有正确的license权限
        /// </summary>
        /// <param name="operatorType"></param>
        /// <param name="cPortfoliID"></param>
        /// <param name="cStrategyID"></param>
        /// <param name="cVersion"></param>
        /// <param name="cClientID"></param>
        /// <returns></returns>
        public static int controlSS(int operatorType, string cPortfoliID, string cStrategyID, string cVersion, string cClientID)
        {
            if (BaseForm.Preview_Flag)
                return 1;

            return controlSS_old(operatorType, cPortfoliID, cStrategyID, cVersion, cClientID);
        }

        /// <summary>
        /// 加载事件类型文件xml
        /// </summary>
        /// <param name="eventTypeXml"></param>
        public static void loadEventTypeFromXML(string eventTypeXml)
        {
            if (BaseForm.Preview_Flag)
                return;

            loadEventTypeFromXML_old(eventTypeXml);
        }
        #endregion

        #endregion

        public static int loadEventTypeFromDB(IntPtr client)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return loadEventTypeFromDB_old(client);
        }

        public static int loadEventTypeFromDBForStrategy(IntPtr client, string strategyID, string version)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return loadEventTypeFromDBForStrategy_old(client, strategyID, version);
        }

        public static void setStatusCallback([In]FPStatusCallbackProc lmStatusCallback, [In]FPStatusCallbackProc qutoStatusCallback, [In] FPCALPServerstatusCallbackProc calpServerStatusCallback, [In]FPSTimeCallbackProc tmServerTimeCallback)
        {
            if (BaseForm.Preview_Flag)
                return;

            setStatusCallback_old(lmStatusCallback, qutoStatusCallback, calpServerStatusCallback, tmServerTimeCallback);
        }

        public static void setSSLSessionCallback([In] FPSCSSSLSessionCallbackProc scsSSLSessionCallbackProc)
        {
            if (BaseForm.Preview_Flag)
                return;

            setSSLSessionCallback_old(scsSSLSessionCallbackProc);
        }

        public static int initializeDBLibReplay(string fileName, [In]FPModifyDataCallbackProc modifyCallback, [In]FPQueryDataCallbackProc queryCallback)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return initializeDBLibReplay_old(fileName, modifyCallback, queryCallback);
        }

        public static int queryTableSyncDBLib(IntPtr client, string sql, string tableName, ref int dbType, ref int dataCount, string errorInfo, string resultEventName)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return queryTableSyncDBLib_old(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
        }
        public static int queryTableSyncDBLib(IntPtr client, byte[] sql, string tableName, ref int dbType, ref int dataCount, string errorInfo, string resultEventName)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return queryTableSyncDBLib_old(client, sql, tableName, ref dbType, ref dataCount, errorInfo, resultEventName);
        }

        public static int queryTableAsyncDBLib(IntPtr client, string sql, string tableName, string clientMessageID, string resultEventName)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return queryTableAsyncDBLib_old(client, sql, tableName, clientMessageID, resultEventName);
        }
        public static int queryTableAsyncDBLib(IntPtr client, byte[] sql, string tableName, string clientMessageID, string resultEventName)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return queryTableAsyncDBLib_old(client, sql, tableName, clientMessageID, resultEventName);
        }
        public static int modifyTableSyncDBLib(IntPtr client, byte[] sql, string tableName, string errorInfo, string operationType)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return modifyTableSyncDBLib_old(client, sql, tableName, errorInfo, operationType);
        }
        public static int modifyTableAsyncDBLib(IntPtr client, byte[] sql, string tableName, string clientMessageID, string resultEventName)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return modifyTableAsyncDBLib_old(client, sql, tableName, clientMessageID, resultEventName);
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void setDBLibIntField(int dbType, int dbIndex, string cName, int value)
        {
            if (BaseForm.Preview_Flag)
                return;

            setDBLibIntField_old(dbType, dbIndex, cName, value);
        }

        /// <summary>
        /// 设置字段值
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void setDBLibDoubleField(int dbType, int dbIndex, string cName, double value)
        {
            if (BaseForm.Preview_Flag)
                return;

            setDBLibDoubleField_old(dbType, dbIndex, cName, value);
        }

        /// <summary>
        /// 设置字段值，如果类型为数组，则length表示长度
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        /// <param name="length"></param>
        public static void setDBLibCharField(int dbType, int dbIndex, string cName, string value, int length)
        {
            if (BaseForm.Preview_Flag)
                return;

            setDBLibCharField_old(dbType, dbIndex, cName, value, length);
        }

        /// <summary>
        /// 获取设置字段值
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void getDBLibIntField(int dbType, int dbIndex, string cName, ref int value)
        {
            if (BaseForm.Preview_Flag)
                return;

            getDBLibIntField_old(dbType, dbIndex, cName, ref value);
        }

        /// <summary>
        /// 获取设置字段值
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="value"></param>
        public static void getDBLibDoubleField(int dbType, int dbIndex, string cName, ref double value)
        {
            if (BaseForm.Preview_Flag)
                return;

            getDBLibDoubleField_old(dbType, dbIndex, cName, ref value);
        }

        /// <summary>
        /// 获取设置字段值，如果类型为数组，则length表示长度
        /// </summary>
        /// <param name="dbType"></param>
        /// <param name="dbIndex"></param>
        /// <param name="cName"></param>
        /// <param name="cValue"></param>
        /// <param name="length"></param>
        public static void getDBLibCharField(int dbType, int dbIndex, string cName, [MarshalAs(UnmanagedType.LPStr)] StringBuilder cValue, ref int length)
        {
            if (BaseForm.Preview_Flag)
                return;

            getDBLibCharField_old(dbType, dbIndex, cName, cValue, ref length);
        }

        /// <summary>
        /// 获取事件
        /// </summary>
        /// <param name="gHandle"></param>
        /// <param name="dbIndex">默认为0</param>
        /// <returns></returns>
        public static int getDBLibEvent(int gHandle, int dbIndex)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return getDBLibEvent_old(gHandle, dbIndex);
        }

        /// <summary>
        /// 将数据库回放文件转换为xml
        /// </summary>
        /// <param name="gHandle"></param>
        /// <param name="filePath"></param>
        /// <param name="isTempData">
        /// 0－aShare1.dat aShare1.idx
        /// 1－tempDay1.dat tempDay1.idx
        ///</param>
        /// <returns></returns>
        public static int getDBRecordXML(int gHandle, string filePath, int isTempData) 
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return getDBRecordXML_old(gHandle, filePath, isTempData);
        }

        /// <summary>
        /// 操作GUISCS服务：启动和关闭
        /// </summary>
        /// <param name="control"></param>
        /// <param name="hostIP"></param>
        /// <param name="hostPort"></param>
        public static void controlGUISCS(int control, string hostIP, int hostPort)
        {
            if (BaseForm.Preview_Flag)
                return;

            controlGUISCS_old(control, hostIP, hostPort);
        }

        /// <summary>
        /// 操作SSLSCS服务：启动和关闭
        /// </summary>
        /// <param name="control"></param>
        /// <param name="hostIP"></param>
        /// <param name="hostPort"></param>
        public static void controlSSLSCS(int control, string hostIP, int hostPort)
        {
            if (BaseForm.Preview_Flag)
                return;

            controlSSLSCS_old(control, hostIP, hostPort);
        }

        /// <summary>
        ///设置客户端用的订阅信号源事件主题名称字符串和订阅回测数据的主题字符串
        ///注：调用此方法后，会自动连接服务器，上层需要检查连接状态，
        ///待成功连接后才能发送订阅信息
        /// </summary>
        /// <param name="guiEditSubj"></param>
        /// <param name="guiMonSubj"></param>
        /// <param name="sslSubj"></param>
        /// <returns></returns>
        public static int changeSubjects(string guiEditSubj, string guiMonSubj, string sslSubj)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return changeSubjects_old(guiEditSubj, guiMonSubj, sslSubj);
        }

        /// <summary>
        /// 只添加Calp程序
        /// </summary>
        /// <param name="hostIP">Fe的IP地址</param>
        /// <param name="hostPort">服务端口</param>
        /// <param name="sslPort"></param>
        /// <returns>-1: 失败   1成功</returns>
        public static int addCalpHostPort(string hostIP, int hostPort, int sslPort)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return addCalpHostPort_old(hostIP, hostPort, sslPort);
        }

        /// <summary>
        /// 返回事件ID
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="eventID"></param>
        /// <returns></returns>
        private static int getEventID(int handle, byte[] eventID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return getEventID_old(handle, eventID);
        }

        public static string GetEventID(int type)
        {
            byte[] bytes = new byte[32];

            int ret;

            ret = getEventID(type, bytes);

            if (ret == 1)
            {
                return ConverntToUnicodeString(bytes).Replace("\0",string.Empty);
            }

            return string.Empty;
        }

        /// <summary>
        /// 设置回调函数
        /// </summary>
        /// <param name="mscb"></param>
        public static void setMonitorSessionCallback([In] FPSCSMonitorSessionCallbackProc mscb)
        {
            if (BaseForm.Preview_Flag)
                return;
            setMonitorSessionCallback_old(mscb);
        }
        
        /// <summary>
        /// 设置回调函数
        /// </summary>
        /// <param name="ssStatusCallback"></param>
        /// <param name="ssEventCallback"></param>
        /// <param name="scsEventCallback"></param>
        public static void setSSCallbacks([In] FPSSStatusCallbackProc ssStatusCallback, [In] FPSSEventCallbackProc ssEventCallback, [In] FPSCSEventCallbackProc scsEventCallback)
        {
            if (BaseForm.Preview_Flag)
                return;
            setSSCallbacks_old(ssStatusCallback, ssEventCallback, scsEventCallback);
        }

        /// <summary>
        /// 添加CALP, Fe主机与端口
        /// </summary>
        /// <param name="hostIP"></param>
        /// <param name="hostPort"></param>
        /// <param name="sslPort"></param>
        /// <param name="guiEditSubj"></param>
        /// <param name="guiMonSubj"></param>
        /// <param name="sslSubj"></param>
        public static void addCalpHostPort(string hostIP, int hostPort, int sslPort, string guiEditSubj, string guiMonSubj, string sslSubj)
        {
            if (BaseForm.Preview_Flag)
                return;
            addCalpHostPort_old(hostIP, hostPort, sslPort, guiEditSubj, guiMonSubj, sslSubj);
        }

        /// <summary>
        /// 清除CALP配置表
        /// </summary>
        public static void clrCalpHostPort()
        {
            if (BaseForm.Preview_Flag)
                return;
            clrCalpHostPort_old();
        }

        /// <summary>
        /// 开始CALP连接, 发送连接请求
        /// </summary>
        /// <param name="index"></param>
        public static void setCurCalpCfgIndex(int index)
        {
            if (BaseForm.Preview_Flag)
                return;
            setCurCalpCfgIndex_old(index);
        }

        public static void resetSessions()
        {
            if (BaseForm.Preview_Flag)
                return;

            resetSessions_old();
        }

        public static void stopSession(IntPtr session)
        {
            if (BaseForm.Preview_Flag)
                return;

            stopSession_old(session);
        }

        public static int sendUTF8Request(string eventID, string strategyID, string versionID, byte[] condition, IntPtr session, int requestID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return sendUTF8Request_old(eventID, strategyID, versionID, condition, session, requestID);
        }

        public static void sendRequest(string eventID, string strategyID, string versionID, string condition, IntPtr session, int requestID)
        {
            sendUTF8Request(eventID, strategyID, versionID, ConverntToUTF8Bytes(condition), session, requestID);
        }

        public static int sendUnrequest(string eventID, string strategyID, string versionID, IntPtr session, int requestID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return sendUnrequest_old(eventID, strategyID, versionID, session, requestID);
        }

        public static int reloadEventType(IntPtr session, string cStrategyID, string cEventID, string cVersionID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return reloadEventType_old(session, cStrategyID, cEventID, cVersionID);
        }

        public static IntPtr findSSClient(string portfoliID, string strategyID, string versionID)
        {
            if (BaseForm.Preview_Flag)
                return IntPtr.Zero;

            return findSSClient_old(portfoliID, strategyID, versionID);
        }

        public static int deleteEvent(int type)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return deleteEvent_old(type);
        }

        //和断父窗口发送消息
        public static void SendMessageToOtherProcess(IntPtr winHandle, string strSend)
        {
            byte[] bBuf = System.Text.Encoding.Default.GetBytes(strSend);

            //先建立字节数组缓冲区
            IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(bBuf.Length * 2);

            System.Runtime.InteropServices.Marshal.Copy(bBuf, 0, buf, bBuf.Length);

            //构造自定义数据结构
            MethodFormCppDll.COPYDATASTRUCT2 cd;
            cd = new MethodFormCppDll.COPYDATASTRUCT2();

            cd.dwData = (UIntPtr)0xF5A40000;
            cd.cbData = bBuf.Length;
            cd.lpData = buf;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + buf.ToString());
            //发消息给父窗口进程，相当于远程控制父窗口
            MethodFormCppDll.SendMessage2(winHandle, WM_COPYDATA, 0, ref cd);
            //释放内存
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
        }

        public static void SendDebugVMLuaMessageToStudio(IntPtr winHandle, string strSend)
        {
            byte[] bBuf = System.Text.Encoding.Default.GetBytes(strSend);

            //先建立字节数组缓冲区
            IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(bBuf.Length * 2);

            System.Runtime.InteropServices.Marshal.Copy(bBuf, 0, buf, bBuf.Length);

            //构造自定义数据结构
            MethodFormCppDll.COPYDATASTRUCT2 cd;
            cd = new MethodFormCppDll.COPYDATASTRUCT2();

            cd.dwData = (UIntPtr)51u;
            cd.cbData = bBuf.Length;
            cd.lpData = buf;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + buf.ToString());
            //发消息给父窗口进程，相当于远程控制父窗口
            MethodFormCppDll.SendMessage2(winHandle, WM_COPYDATA, 0, ref cd);
            //释放内存
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
        }

        //和断父窗口发送消息
        public static void SendMessageToOtherProcess1(IntPtr winHandle, string strSend)
        {
            byte[] bBuf = System.Text.Encoding.Default.GetBytes(strSend);

            //先建立字节数组缓冲区
            IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(bBuf.Length * 2);

            System.Runtime.InteropServices.Marshal.Copy(bBuf, 0, buf, bBuf.Length);

            //构造自定义数据结构
            MethodFormCppDll.COPYDATASTRUCT2 cd;
            cd = new MethodFormCppDll.COPYDATASTRUCT2();

            cd.dwData = (UIntPtr)0xF5A40000;
            cd.cbData = bBuf.Length;
            cd.lpData = buf;

            log.Debug("SendMessage to DZH,DZH handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + buf.ToString());
            //发消息给父窗口进程，相当于远程控制父窗口
            MethodFormCppDll.SendMessage2(winHandle, WM_COPYDATA, 0, ref cd);
            //释放内存
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
        }

        //和断父窗口发送消息
        public static void SendMessageToStudio(IntPtr winHandle, string strSend)
        {
            // 加了'\0'
            byte[] bBuf = System.Text.Encoding.Default.GetBytes(strSend + "\0");

            //先建立字节数组缓冲区
            IntPtr buf = System.Runtime.InteropServices.Marshal.AllocHGlobal(bBuf.Length * 2);

            System.Runtime.InteropServices.Marshal.Copy(bBuf, 0, buf, bBuf.Length);

            //构造自定义数据结构
            MethodFormCppDll.COPYDATASTRUCT2 cd;
            cd = new MethodFormCppDll.COPYDATASTRUCT2();

            cd.dwData = (UIntPtr)10u;
            cd.cbData = bBuf.Length;
            cd.lpData = buf;

            log.Debug("SendMessage to Studio,Studio handle:" + winHandle.ToString() + ",CopyDataStruct.lpData:" + buf.ToString());
            //发消息给父窗口进程，相当于远程控制父窗口
            MethodFormCppDll.SendMessage2(winHandle, WM_COPYDATA, 0, ref cd);
            //释放内存
            System.Runtime.InteropServices.Marshal.FreeHGlobal(buf);
        }

        private static byte[] ConverntToUTF8Bytes(string unicodeString)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] utf8Bytes = Encoding.Convert(unicode, utf8, unicodeBytes);
            return utf8Bytes; 
        }

        public static string ConverntToUnicodeString(byte[] utf8Bytes)
        {
            Encoding utf8 = Encoding.UTF8;
            Encoding ascii = Encoding.Default;
            byte[] asciiBytes = Encoding.Convert(utf8, ascii, utf8Bytes);
            char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
            ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
            string toName = new string(asciiChars);
            return toName;
        }

        public static void ABeep(int iFrequency, int iDuration)
        {
            Beep(iFrequency, iDuration);
        }

        public static int createEventObject(ref int handle, string strategyID, string versionID, string eventID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return createEventObject_old(ref handle, strategyID, versionID, eventID);
        }

        /// <summary>
        /// 设置客户端SS/SCS事件响应回调函数
        /// </summary>
        /// <param name="ssStatusCallback">信号源状态改变的回调</param>
        /// <param name="ssEventCallback">响应请求的SS事件回调函数</param>
        /// <param name="scsEventCallback">通过SCS转发的订阅事件的SCS事件回调函数</param>
        /// <returns></returns>
        public static int setSSCallbacks([In] FPSSStatusCallbackProc ssStatusCallback, [In] FPEventCallbackProc ssEventCallback, [In] FPEventCallbackProc scsEventCallback)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return setSSCallbacks_old(ssStatusCallback, ssEventCallback, scsEventCallback);
        }

        /// <summary>
        /// 让客户端修改订阅的信号源事件主题名称字符串和订阅回测数据的主题字符串
        /// 注：调用此方法后，会自动连接服务器，上层需要检查连接状态，待成功连接后才能发送订阅信息
        /// </summary>
        /// <param name="guiEditSubj"></param>
        /// <param name="guiMonSubj"></param>
        /// <returns></returns>
        public static int changeSubjects(string guiEditSubj, string guiMonSubj)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return changeSubjects_old(guiEditSubj, guiMonSubj);
        }

        /// <summary>
        /// 获取事件类型值对应的数据文件类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns>类型代码: -1表示错误，0表示普通事件，1表示通过USocketClientMinute对象通信的通道，2表示静态数据，3表示通过USocketClientContinousLevel对象通信的通道，4表示通过USocketOrderLib对象通信的通道</returns>
        public static int getEventTypeDataType(int type)
        {

            if (BaseForm.Preview_Flag)
                return -1;

            return getEventTypeDataType_old(type);
        }

        /// <summary>
        /// 通过订阅事件已经订阅事件回应的事件返回结果，获取对应的请求的订阅事件对应的数据类型
        /// </summary>
        /// <param name="session"></param>
        /// <param name="cStrategyID"></param>
        /// <param name="cEventID"></param>
        /// <param name="cVersionID"></param>
        /// <returns>类型代码: -1表示客户端错误, -2表示无对应数据类型</returns>
        public static int getEventDataType(IntPtr session, string cStrategyID, string cEventID, string cVersionID)
        {
            if (BaseForm.Preview_Flag)
                return -1;

            return getEventDataType_old(session, cStrategyID, cEventID, cVersionID);
        }

        public static string GetLocalIPAddress()
        {
            IntPtr ipPtr = GetLocalIPAddress2();
            string str = Marshal.PtrToStringAnsi(ipPtr);
            return str;
        }

        /// <summary>
        /// 加载事件类型文件xml
        /// </summary>
        /// <param name="eventTypeXml"></param>
        public static void loadEventTypeFromXML(int eventTypeXml)
        {
            if (BaseForm.Preview_Flag)
                return;

            loadEventTypeFromXML_old(eventTypeXml);
        }
        
        /// <summary>
        /// 通过字符串发送请求：订阅，返回值：1：订阅成功-2：身份认证未通过-3：已经存在订阅-4：登录用户已经发送登录请求-5：未连接服务器-6：未登录-7：其他错误
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="eventID"></param>
        /// <param name="condition"></param>
        /// <param name="requestID"></param>
        /// <returns></returns>
        public static int registerSSMapUTP8(string portfolioID, string strategyID, string versionID, string eventID, byte[] condition, out int requestID)
        {
            if (BaseForm.Preview_Flag)
            {
                requestID = 0;
                return -1;
            }
            return registerSSMapUTP8_old(portfolioID, strategyID, versionID, eventID, condition, out requestID);
        }

        public static void registerSSMap(string portfolioID, string strategyID, string versionID, string eventID, string condition, out int requestID)
        {
            registerSSMapUTP8(portfolioID, strategyID, versionID, eventID, ConverntToUTF8Bytes(condition), out requestID);
        }

        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASInit(string pszLinkStr, string pszAuthAddr);
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASInit(byte[] pszLinkStr, byte[] pszAuthAddr);

        /// <summary>
        /// 20餐在请求
        /// </summary>
        /// <param name="pszRequest"></param>
        /// <param name="pszReturnData"></param>
        /// <param name="cbMaxSize"></param>
        /// <param name="nTimeOut"></param>
        /// <returns></returns>
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASRequest(string pszRequest, ref string pszReturnData, int cbMaxSize, int nTimeOut);
        [DllImport("asinterface.dll", CharSet = CharSet.Ansi)]
        public static extern int ASRequest(string pszRequest, byte[] pszReturnData, int cbMaxSize, int nTimeOut);
    }
}
