using System;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Which event library MethodFormCppDll talks to: EventCommunicatorDLL (OpenMaMa) or
    /// EventCommunicatorDLL_TBV (Tibrv).
    /// </summary>
    public enum EventLibType
    {
        OpenMaMa,
        Tibrv
    }

    // The callbacks the event library calls. An event arrives as the handle its fields are read
    // from (getFieldAttr, getIntField, ...), with the session and the request ID it answers.
    public delegate void FPConnectSCSCallbackProc(bool started, IntPtr client);
    public delegate void FPRequestCallbackProc(int eventHandle, IntPtr client, int requestID);
    public delegate void FPControlSSCallbackProc(string portfolioID, string strategyID, string versionID, int status);
    public delegate void FPStatusCallbackProc(string marketCode, int status);
    public delegate void FPCALPServerstatusCallbackProc(string hostIP, int hostPort, int status);
    public delegate void FPSTimeCallbackProc(string serverTime);
    public delegate void FPSCSSSLSessionCallbackProc(bool started, IntPtr session);
    public delegate void FPSCSMonitorSessionCallbackProc(bool started, IntPtr session);
    public delegate void FPSSStatusCallbackProc(string portfolioID, string strategyID, string versionID, int status, IntPtr client);
    public delegate void FPSSEventCallbackProc(int eventHandle, IntPtr session, int requestID);
    public delegate void FPSCSEventCallbackProc(int eventHandle, IntPtr session, int requestID);
    public delegate void FPEventCallbackProc(int eventHandle, IntPtr session, int requestID);
    public delegate void FPModifyDataCallbackProc(int result, string clientMessageID);
    public delegate void FPQueryDataCallbackProc(int eventHandle, int dataCount, string clientMessageID);
}
