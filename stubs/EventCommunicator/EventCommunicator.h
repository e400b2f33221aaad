/*
 * Stand-in for EventCommunicatorDLL.dll, the event middleware between the suite and its trading
 * servers (SCS, SS, LoginSS, DBLib). The callback conventions it keeps with the managed side
 * (LuaFrameWork's FP*CallbackProc delegates, all cdecl, strings as UTF-8, bool as a 4-byte int):
 *
 *   FPConnectSCSCallbackProc(bool started, IntPtr session)        GUI session up (true) or down
 *   FPSCSSSLSessionCallbackProc(bool started, IntPtr session)     LoginSS (SSL) session up or down
 *   FPSCSMonitorSessionCallbackProc(bool started, IntPtr session) monitor session up or down
 *   FPRequestCallbackProc(int eventHandle, IntPtr session)        an event with no request ID
 *   FPSCSEventCallbackProc / FPSSEventCallbackProc / FPEventCallbackProc
 *       (int requestID, int eventHandle, IntPtr session)          a reply (SCS) or out-event (SS);
 *       an SCS reply is written into the handle its request was sent from
 *   FPControlSSCallbackProc(int operatorType, string portfolioID, string strategyID,
 *       string versionID, int status)                             the answer to controlSS
 *   FPSSStatusCallbackProc(string portfolioID, string strategyID, string versionID,
 *       int status, IntPtr ssSession)                             a strategy runs (1) or stopped (2)
 *   FPStatusCallbackProc(int status)                              lm / quote status
 *   FPCALPServerstatusCallbackProc(int status)                    1 connected, 0 not
 *   FPSTimeCallbackProc(string serverTime)                        "yyyyMMdd HH:mm:ss"
 *   FPQueryDataCallbackProc(string clientMessageID, int dbType, int dataCount)
 *   FPModifyDataCallbackProc(string clientMessageID, int result)  1 done, -1 failed
 *
 * Field types (getFieldAttr): 0 int, 1 double, 2 char, 3 varchar.
 */
#ifndef EVENT_COMMUNICATOR_H
#define EVENT_COMMUNICATOR_H

typedef void (*FPConnectCallback)(int started, void *session);
typedef void (*FPRequestCallback)(int handle, void *session);
typedef void (*FPEventCallback)(int requestID, int handle, void *session);
typedef void (*FPControlSSCallback)(int op, const char *p, const char *s, const char *v, int status);
typedef void (*FPSSStatusCallback)(const char *p, const char *s, const char *v, int status, void *session);
typedef void (*FPStatusCallback)(int status);
typedef void (*FPTimeCallback)(const char *time);
typedef void (*FPQueryDataCallback)(const char *clientMessageID, int dbType, int dataCount);
typedef void (*FPModifyDataCallback)(const char *clientMessageID, int result);

#endif
