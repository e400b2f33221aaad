/*
 * Declares the two event library back ends and the native callback signatures through which the
 * library reports into managed code. MethodFormCppDll keeps one EventLibType and routes every call
 * to the matching back end. The delegates are the types its setup calls take, such as initialize,
 * setStatusCallback, setSSCallbacks and initializeDBLibReplay. Because native code keeps a pointer
 * to each delegate passed, the managed instance must stay referenced for as long as the library
 * may call it.
 */
using System;
using System.Runtime.InteropServices;

namespace LuaFrameWork.SystemFile
{
    /// <summary>
    /// Which event library MethodFormCppDll talks to: EventCommunicatorDLL (OpenMaMa) or
    /// EventCommunicatorDLL_TBV (Tibrv).
    /// </summary>
    public enum EventLibType
    {
        /// <summary>
        /// This is the starting value in MethodFormCppDll; InitEvnetLibType keeps it only for the
        /// exact text "OPENMAMA".
        /// </summary>
        OpenMaMa,
        /// <summary>
        /// Chosen by InitEvnetLibType for any other text.
        /// </summary>
        Tibrv
    }

    // The callbacks the event library calls (cdecl). An event arrives as the handle its fields are
    // read from (getFieldAttr, getIntField, ...), with the request ID it answers and its session.
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPConnectSCSCallbackProc(bool started, IntPtr client);
    /// <summary>
    /// Passed to initialize as the request callback.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPRequestCallbackProc(int eventHandle, IntPtr client);
    /// <summary>
    /// Passed to initialize; its string arguments are marshalled as ANSI, the default for this
    /// attribute.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPControlSSCallbackProc(int operatorType, string portfolioID, string strategyID, string versionID, int status);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPStatusCallbackProc(int status);
    /// <summary>
    /// setStatusCallback takes this for the CALP server status, beside two FPStatusCallbackProc
    /// callbacks.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPCALPServerstatusCallbackProc(int status);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSTimeCallbackProc(string serverTime);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSCSSSLSessionCallbackProc(bool started, IntPtr session);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSCSMonitorSessionCallbackProc(bool started, IntPtr session);
    /// <summary>
    /// SSStatus names status 1 as running and 2 as stopped.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSSStatusCallbackProc(string portfolioID, string strategyID, string versionID, int status, IntPtr client);
    /// <summary>
    /// These three event delegates share one signature; setSSCallbacks takes the SS and SCS types
    /// in one overload and FPEventCallbackProc for both in the other.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSSEventCallbackProc(int requestID, int eventHandle, IntPtr session);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPSCSEventCallbackProc(int requestID, int eventHandle, IntPtr session);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPEventCallbackProc(int requestID, int eventHandle, IntPtr session);
    /// <summary>
    /// Passed to initializeDBLibReplay; clientMessageID is the id given to an asynchronous modify
    /// or query call.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPModifyDataCallbackProc(string clientMessageID, int result);
    /// <summary>
    /// dataCount is the number of records the query returned.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void FPQueryDataCallbackProc(string clientMessageID, int dbType, int dataCount);
}
