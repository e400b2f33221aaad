/*
 * Serves and sends inter-process commands between this Studio process and per-environment SM
 * processes. StartStudioServer registers this object as the Studio-side IPC interface, and
 * incoming calls reach ExecuteStudioCommand: an SMStarted message connects back to that
 * environment's SM server, while any other command is raised through GlobalEventManager. Outgoing
 * requests go through the RequestSMCommand overloads, which look up a Server_SM in
 * IPCTools.SM_ServerDic under a key built from the Studio process ID, the system ID and the user
 * ID. With no connection, the code either signals a running SM window recorded in the SQLite table
 * or starts a new SM process, and a thread-pool worker polls the dictionary for up to 30 seconds
 * before running the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using StrategyStudio.Common;
using StrategyStudio.BLL;
using VELRITOR.Common;
using System.Windows.Forms;
using System.Runtime.Remoting.Lifetime;
using System.Threading;
using System.Data;
using System.Diagnostics;
using System.Runtime.Remoting;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 用于响应Studio端其他进程的IPC请求
    /// 
    /// </summary>
    public class StudioIPCExecutor : VELRITOR.Common.IStudioExecutor
    {
        readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled by GetInstance from the current process ID and used as the first part of every
        /// SM_ServerDic key; methods called before GetInstance build keys with an empty prefix.
        /// </summary>
        static string processID = string.Empty;//Studio进程ID
        static StudioIPCExecutor instance = new StudioIPCExecutor();//实例

        /// <summary>
        /// The instance is created when the type loads; this call only fills processID before
        /// returning it.
        /// </summary>
        public static StudioIPCExecutor GetInstance()
        {
            if ( string.IsNullOrEmpty( StudioIPCExecutor.processID ) )
            {
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                StudioIPCExecutor.processID = currentProcess.Id.ToString();
                currentProcess.Dispose();
            }
            return StudioIPCExecutor.instance;
        }

        /// <summary>
        /// 启动Studio的IPC服务
        /// </summary>
        public void StartStudioServer()
        {
            // Reads the process ID directly instead of using processID, so this step does not
            // depend on GetInstance having run.
            string currentProcessId =System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
            IPCTools.StartStudioServer(currentProcessId);
            IPCTools.Studio_ServerDic[currentProcessId].AddInterface(this);
        }

        /// <summary>
        /// 响应其他进程命令
        /// </summary>
        /// <param name="DTSSystemID"></param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string ExecuteStudioCommand(string DTSSystemID, string command, params string[] param)
        {
            log.InfoFormat("收到SM命令DTSSystemID:{0},command:{1},param:{2},", DTSSystemID, command, string.Join("$$", param));
            try
            {
                // SMStarted is answered on the calling IPC thread with ConnectSMServer's text;
                // every other command goes to the global event's handlers, whose e.Result becomes
                // the reply.
                if (command == "SMStarted")//收到SM启动的消息，立刻打开Remoting通道
                {
                    return ConnectSMServer(DTSSystemID);
                }
                else//在主线程中处理来自SM的其他请求
                {
                    //将远程命令发送到Studio的主界面进程处理
                    ExecuteSMCommandEventArgs e = new ExecuteSMCommandEventArgs(DTSSystemID, command, param);
                    GlobalEventManager.OnExecuteSMCommand(e);
                    return e.Result;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                // Any failure is shown in a message box, and its message text is returned as the
                // reply to the remote caller.
                MessageBox.Show(ex.Message);
                return ex.Message;
            }
        }


        /// <summary>
        /// 连接到某个Id的SM服务
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <returns></returns>
        public string ConnectSMServer(string dtsSystemID)
        {
            try
            {
                bool contains = false;

                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
                // Example: Studio process 4120, system ID A and user u1 give the key 4120_A_u1;
                // every method here builds the key in this same format, so all of them must agree.
                string server_sm_key = processID + "_" + dtsSystemID + "_" + environment.DTSUserID;
                lock (IPCTools.SM_ServerDic)
                {
                    contains = IPCTools.SM_ServerDic.ContainsKey(server_sm_key);
                }
                
                // Only the lookup runs inside the lock; the connect call below runs outside it.
                if (!contains)
                {
                    //如果之前没有连接到该环境对应的SM的IPC服务，则建立连接
                    bool isSucceed = IPCTools.ConnectSMServer(server_sm_key);
                    // Returns "True" or "False" from bool.ToString; when a connection already
                    // exists, the empty string at the end is returned instead.
                    return isSucceed.ToString();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);

                return ex.Message;
            }
            return string.Empty;
        }

        /// <summary>
        /// 关闭远程通道
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <returns></returns>
        public bool DisconnectSMServer( string dtsSystemID )
        {
            // Resolves the ID to an environment so that the key includes its user ID.
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            return DisconnectSMServer(environment);
        }

        /// <summary>
        /// 关闭远程通道
        /// </summary>
        /// <param name="environment"></param>
        /// <returns></returns>
        public bool DisconnectSMServer(DTSEnvironmentInfo environment)
        {
            // Removes only the cached Server_SM entry under the key, and returns false when there
            // is none.
            string server_sm_key = processID + "_" + environment.DTSSystemID + "_" + environment.DTSUserID;
            lock (IPCTools.SM_ServerDic)
            {
                if (IPCTools.SM_ServerDic.ContainsKey(server_sm_key))
                {
                    IPCTools.SM_ServerDic.Remove(server_sm_key);
                    return true;
                }
            }
            return false;
        }

        #region 执行Request命令
        /// <summary>
        /// 广播式执命远程令
        /// </summary>
        /// <param name="command"></param>
        /// <param name="param"></param>
        public void RequestSMCommand(string command, params string[] param)
        {
            // Broadcasts with both flags set, so SM processes that are not running get started and
            // IPC errors trigger a restart.
            RequestSMCommand(true, true, command, param);
        }

        /// <summary>
        /// 执行某个命令
        /// </summary>
        /// <param name="isStartUnStartedSMProcess">指令是否需要Studio进程启动DTSSM进程</param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        public void RequestSMCommand(bool isStartUnStartedSMProcess, bool isIPCErrorReStart, string command, params string[] param)
        {
            foreach (DTSEnvironmentInfo role in EnvironmentManager.EnvironmentList)
            {
                // Each environment's result string is discarded.
                RequestSMCommand(role, isStartUnStartedSMProcess, isIPCErrorReStart, command, param);
            }
        }

        /// <summary>
        /// 给某个ID的SM发送命令
        /// </summary>
        /// <param name="dtsSystemID">该SM所用的环境id</param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string RequestSMCommand(string dtsSystemID, string command, params string[] param)
        {
            return RequestSMCommand(dtsSystemID, true, true, command, param);
        }


        /// <summary>
        /// 给某个ID的SM发送命令
        /// </summary>
        /// <param name="dtsSystemID">该SM所用的环境id</param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public string RequestSMCommand(string dtsSystemID, bool isStartUnStartedSMProcess, bool isIPCErrorReStart, string command, params string[] param)
        {
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            return RequestSMCommand(environment, isStartUnStartedSMProcess, isIPCErrorReStart, command, param);
        }


        /// <summary>
        /// 执行某个命令
        /// </summary>
        /// <param name="environment"></param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        public string RequestSMCommand(DTSEnvironmentInfo environment, string command, params string[] param)
        {
            return RequestSMCommand(environment, true, true, command, param);
        }

        public string RequestSMCommand(DTSEnvironmentInfo environment, bool isIPCErrorReStart, string command, params string[] param)
        {
            return RequestSMCommand(environment, true, isIPCErrorReStart, command, param);
        }


        /// <summary>
        /// 执行某个命令
        /// </summary>
        /// <param name="environment">执行该命的SM所用的环境</param>
        /// <param name="command"></param>
        /// <param name="param"></param>
        /// <param name="isStartUnStartedSMProcess">指令是否需要Studio进程启动DTSSM进程</param>
        public string RequestSMCommand(DTSEnvironmentInfo environment, bool isStartUnStartedSMProcess, bool isIPCErrorReStart, string command, params string[] param)
        {
            // The key has the same format as in ConnectSMServer, so a connection made after
            // SMStarted is found here.
            string server_sm_key = processID + "_" + environment.DTSSystemID + "_" + environment.DTSUserID;
            string result = string.Empty;
            bool contains = false;
            log.InfoFormat("请求执行环境{0}下的操作command：{1},param:{2}.", environment, command, string.Join("$$",param));

            lock (IPCTools.SM_ServerDic)
            {
                contains = IPCTools.SM_ServerDic.ContainsKey(server_sm_key);
            }

            try
            {
                // When there is no connection and isStartUnStartedSMProcess is false, nothing is
                // sent and an empty result is returned.
                if (!contains)//该SM的IPC没有被打开
                {
                    if (isStartUnStartedSMProcess)//唤醒或启动环境SM的进程，并在工作线程中执行该命令
                    {
                        ExecuteSMCommandEventArgs commandInfo = new ExecuteSMCommandEventArgs(environment.DTSSystemID, command, param);
                        string noticeInfo = ProcessNonSMProcessCmd(environment, commandInfo);
                        return noticeInfo;
                    }
                }
                else
                {
                    Server_SM smServer = null;
                    lock (IPCTools.SM_ServerDic)
                    {
                        smServer = IPCTools.SM_ServerDic[server_sm_key];
                    }

                    if (smServer != null)
                    {
                        result = smServer.ExecuteSMCommand(command, param);
                        log.InfoFormat("执行环境{0}下的操作command：{1},param:{2}成功,返回结果{3}", environment, command, string.Join("$$", param), result);
                    }
                }
            }
            catch (System.Runtime.Remoting.RemotingException rex)//IPC服务坏
            {
                // A RemotingException means the cached proxy no longer answered, so its entry is
                // dropped and the next request takes the not-connected path; with
                // isIPCErrorReStart set, a worker starts the SM process and retries the command.
                if (contains)
                {
                    lock (IPCTools.SM_ServerDic)
                    {
                        IPCTools.SM_ServerDic.Remove(server_sm_key);
                    }
                }
                if (isIPCErrorReStart)
                {
                    ExecuteSMCommandEventArgs commandInfo = new ExecuteSMCommandEventArgs(environment.DTSSystemID, command, param);
                    ThreadPool.QueueUserWorkItem(new WaitCallback(StartSMAndExecuteCmd), commandInfo);
                }
                result = string.Format("访问IPC通道{0}失败，可能因为该环境{1}的DTSSM进程已退出，重新启动该环境DTSSM进程。具体信息如下：{2}", server_sm_key, environment, rex.Message);
                log.Error(result);
            }//其他异常
            catch (Exception ex)
            {
                // Other exceptions leave the dictionary entry in place and return the formatted
                // error as the result.
                result = string.Format("执行环境{0}下的操作command：{1},param:{2}异常，具体信息如下：{3}", environment, command, string.Join("$$", param), ex.Message);
                log.Error(result);
            }
            return result;
        }

        private string ProcessNonSMProcessCmd(DTSEnvironmentInfo environment, ExecuteSMCommandEventArgs commandInfo)
        {
            bool isExecDirect = true;
            try
            {
                // EscapeSqlValue doubles any single quotes in the IDs so they stay inside the
                // quoted literals.
                string whereStr = string.Format(" systemid='{0}' and dtsuserid='{1}'",
                    EscapeSqlValue(environment.DTSSystemID), EscapeSqlValue(environment.DTSUserID));

                DataTable tb = SQLLiteHelper.GetInstance().ExecuteDataTable(SQLLiteHelper.SELECT + " where " + whereStr);

                // Each stored row is checked: a live VELRITOR window is sent the start message and
                // gets its own waiting worker, while rows whose handle does not parse or no longer
                // qualifies are deleted by ID.
                foreach (DataRow row in tb.Rows)
                {
                    string handleValue = row["ControlBarHandle"].ToString();
                    int handleInt = 0;
                    if (int.TryParse(handleValue, out handleInt))
                    {
                        IntPtr handle = new IntPtr(handleInt);
                        // A stored handle counts only if the window still exists and belongs to a
                        // VELRITOR process; handle values can be reused by unrelated windows after a
                        // process exits.
                        if (CommonFunction.IsWindow(handle) && CommonFunction.IsVELRITORProcessIntPtr(handle))
                        {
                            isExecDirect = false;
                            CommonFunction.SendMessageToVELRITOR(handle, DTSSMDWData.StartRemotingServer);
                            log.InfoFormat("向环境{0}的SM进程的controlbar:{1}发送启动Remoting通道消息。", environment, handleInt.ToString());
                            ThreadPool.QueueUserWorkItem(new WaitCallback(WaitSMExecuteCmd), commandInfo);
                            log.InfoFormat("环境ID为{0}的DTSSM进程已存在,向该进程发消息执行操作:{1}。", environment, commandInfo.ToString());
                        }
                        else
                        {
                            SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format(SQLLiteHelper.DELETE_BYID, row["ID"].ToString()));
                        }
                    }
                    else
                    {
                        SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format(SQLLiteHelper.DELETE_BYID, row["ID"].ToString()));
                    }
                }

                if (tb != null)
                {
                    tb.Dispose();
                    tb = null;
                }
            }
            catch (Exception ex)
            {
                // If the failure comes before any window is signalled, isExecDirect is still true,
                // so the code falls back to launching a new SM process.
                log.Error(ex);
            }


            // Returns a notice that the command will run in the background; after an existing
            // process has been signalled, the return is empty.
            if (isExecDirect)
            {
                ThreadPool.QueueUserWorkItem(new WaitCallback(StartSMAndExecuteCmd), commandInfo);
                log.InfoFormat("环境ID为{0}的DTSSM进程尚未启动，在工作线程中启动该环境DTSSM进程，并执行{1}命令,参数:{2}", environment, commandInfo.Command, string.Join("$$", commandInfo.Param));
                return string.Format("环境ID为{0}的DTSSM进程尚未启动,在工作线程中执行此操作。", environment);
            };
            return string.Empty;
        }

        private static string EscapeSqlValue(string value)
        {
            // Example: O'Neil becomes O''Neil; null passes through, and string.Format then writes
            // it as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 等待某个环境的SM进程IPC服务启动，然后执行某个命令
        /// </summary>
        /// <param name="command"></param>
        private void WaitSMExecuteCmd(object command)
        {
            // The cast yields null for any other argument type, and the next member access then
            // throws into the catch below.
            ExecuteSMCommandEventArgs commandInfo = command as ExecuteSMCommandEventArgs;
            string result = string.Empty;
            try
            {
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(commandInfo.DTSSystemID);
                bool contains = false;
                string server_sm_key = processID + "_" + commandInfo.DTSSystemID + "_" + environment.DTSUserID;
                DateTime doTime = DateTime.Now;
                lock (IPCTools.SM_ServerDic)
                {
                    contains = IPCTools.SM_ServerDic.ContainsKey(server_sm_key);
                }
                // Polls every 30 ms, taking the lock for each check, until another thread adds the
                // key for this environment.
                while (!contains)
                {
                    Thread.Sleep(30);
                    // After 30 seconds without the key, the command is dropped and only
                    // commandInfo.Result records the timeout.
                    if ((DateTime.Now - doTime).TotalSeconds > 30)
                    {
                        commandInfo.Result = string.Format("调用环境{0}下SM进程执行命令失败,30秒钟这内未启动IPC通道，取消此次操作:{1}", commandInfo.DTSSystemID, commandInfo);
                        log.Info(commandInfo.Result);
                        return;
                    }
                    lock (IPCTools.SM_ServerDic)
                    {
                        contains = IPCTools.SM_ServerDic.ContainsKey(server_sm_key);
                    }
                }

                Server_SM smServer = null;
                lock (IPCTools.SM_ServerDic)
                {
                    // Checked again because the entry can be removed between the loop's last check
                    // and this fetch, for example by DisconnectSMServer.
                    if (IPCTools.SM_ServerDic.ContainsKey(server_sm_key))
                    {
                        smServer = IPCTools.SM_ServerDic[server_sm_key];
                    }
                }

                //利用IPC调用SM进程的某个方法
                if (smServer != null)
                {
                    // The reply is kept in the local result and logged; commandInfo.Result is
                    // written only on the timeout path above.
                    result = smServer.ExecuteSMCommand(commandInfo.Command, commandInfo.Param);
                    log.InfoFormat("调用环境{0}下SM进程执行操作{1}成功,返回结果:{2}", commandInfo.DTSSystemID, commandInfo, result);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 启动某个环境SM进程，等待IPC服务，然后执行某个命令
        /// </summary>
        /// <param name="command"></param>
        private void StartSMAndExecuteCmd(object command)
        {
            ExecuteSMCommandEventArgs commandInfo = command as ExecuteSMCommandEventArgs;
            if (commandInfo == null)
            {
                return;
            }
            try
            {
                // The returned number is only logged; this local hides the static processID, which
                // WaitSMExecuteCmd still reads to build its key.
                int processID = CommonFunction.LoginVELRITOR(commandInfo.DTSSystemID, false);
                // Runs on this same worker thread, which stays busy for up to the 30-second wait.
                WaitSMExecuteCmd(commandInfo);
                log.InfoFormat("启动环境ID为{0}的DTSSM进程ID{1},操作{2}成功,返回结果:{3}", commandInfo.DTSSystemID, processID, commandInfo, commandInfo.Result);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion
    }
}
