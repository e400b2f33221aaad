/*
 * Runs the desktop application as one instance per executable path, chooses a startup route from
 * the command-line arguments, and installs process-wide exception and idle hooks. If another
 * process with the same module name and executable path is already running, this launch brings
 * that window to the front, passes its arguments there, and returns. With arguments, they are
 * parsed into shared login state, the IPC server is started, and the main form runs; the
 * "dts123456" user ID first goes through a proxy check and a ping dialog. With no arguments,
 * DTSUpgrade.exe is launched with that user ID and no window opens here.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.MainForms;

namespace DesignView
{
    internal static class Program
    {
        /// <summary>
        /// Time of the last forced collection. Application_Idle compares it with oneMinute so
        /// GC.Collect runs at most once per minute.
        /// </summary>
        private static DateTime lastGCCollectTime = DateTime.Now;
        private static TimeSpan oneMinute = new TimeSpan(0, 1, 0);

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Held in a field so the same delegate that is added to Application.Idle can be removed
        /// with -= once the message loop ends.
        /// </summary>
        private static EventHandler idleHandler;

        /// <summary>
        /// Read by Application_ThreadException. While it is true, thread exceptions are logged but
        /// no message box is shown.
        /// </summary>
        public static bool isExistingFlag = false;

        /// <summary>
        /// P/Invoke into dbghelp.dll. CreateDump passes its own process handle, process id and an
        /// open file handle, and a true result means the dump was written.
        /// </summary>
        [DllImport("dbghelp.dll", EntryPoint = "MiniDumpWriteDump")]
        public static extern bool MiniDumpWriteDump(
            IntPtr hProcess,
            int ProcessId,
            IntPtr hFile,
            MINIDUMP_TYPE DumpType,
            IntPtr ExceptionParam,
            IntPtr UserStreamParam,
            IntPtr CallackParam);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            //只允许运行一个实例
            string appName = Process.GetCurrentProcess().MainModule.ModuleName;
            // Process names have no extension, so a module named "X.exe" becomes "X" for
            // GetProcessesByName.
            string appProcName = Path.GetFileNameWithoutExtension(appName);

            System.Diagnostics.Process[] procName = System.Diagnostics.Process.GetProcessesByName(appProcName);

            // The current process is always in this list, so a length above one means at least one
            // other process has the same name.
            if (procName.Length > 1)
            {
                foreach (Process p in procName)
                {
                    // A matching name is not enough; the other process must also run from the same
                    // executable path. GetMainModulePath returns null when that module can't be
                    // read, and null never matches.
                    if (p.Id != Process.GetCurrentProcess().Id && GetMainModulePath(p) == Application.ExecutablePath)
                    {
                        CommonFunction.BringFormTop(p.MainWindowHandle);
                        // Sends this launch's arguments and the other process's id to its main
                        // window. This instance then returns without starting a message loop.
                        CommonFunction.SendLogonIDMessageToStrategyStudio(p.MainWindowHandle, args, p.Id.ToString());
                        log.Error("DTS-蓝海策略交易平台已启动!");
                        p.Dispose();
                        return;
                    }
                    // A process that doesn't match is released here before the next one is
                    // checked.
                    p.Dispose();
                }
            }

            // These hooks are installed before any dialog or form is created, so exceptions raised
            // during startup are also handled.
            idleHandler = Application_Idle;
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.Idle += idleHandler;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length > 0)
            {
                string strParam = string.Join(" ", args);
                try
                {
                    // Fills shared login state such as LogInfo from the arguments. If parsing
                    // throws, an error box is shown and startup stops.
                    CommonFunction.GetParamters(args);
                }
                catch (Exception ex)
                {
                    log.Error("启动参数失败，具体信息如下：" + ex.Message);
                    MessageBox.Show("启动参数不正确。", "启动失败", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                // ToLower makes the comparison case-insensitive, so "DTS123456" also takes this
                // branch.
                if (LogInfo.BRIVIFENUserID.ToLower() == "dts123456")
                {
                    string proxyconfig = System.Windows.Forms.Application.StartupPath + @"\Data\CommonConfig\ProxySetting.xml";
                    string proxytype = GlobalVariables.Instance.GetXmlNodeValue(proxyconfig, @"SOHS/PROXY_HOST/PROXYTYPE");
                    int iproxytype = 0;
                    // TryParse leaves 0 when PROXYTYPE is missing or not numeric, and the proxy
                    // check below is then skipped.
                    int.TryParse(proxytype, out iproxytype);

                    if (iproxytype > 0)
                    {
                        DTSWebProxy proxyhttp = new DTSWebProxy(proxyconfig);
                        //如果代理通不过，不连接webservice
                        string strproxyhttperror = "";
                        // If the proxy can't be reached, its error text is shown and startup ends
                        // before the IPC server starts.
                        bool bproxyhttpcon = proxyhttp.connectProxyServer(out strproxyhttperror);
                        if (bproxyhttpcon == false)
                        {
                            MessageBox.Show(strproxyhttperror, "VELRITOR");
                            return;
                        }
                    }

                    LogInfo.BRIVIFENHandle = IntPtr.Zero;
                    GlobalVariables.LogInType = LogType.DTS;
                    //当没有收到行情客户端启动的时候，表示DTS直接启动。
                    log.Info("收到DTSUpgrade消息：" + strParam);
                    try
                    {
                        StudioIPCExecutor.GetInstance().StartStudioServer();

                        FrmPingCommand frm = new FrmPingCommand();
                        // Only an OK result goes on to the main form. Any other result falls
                        // through to Environment.Exit.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // No environments after the ping dialog means none was returned for
                            // the configured web service URL. The prompt text is read from the
                            // common config XML, and startup ends.
                            if (EnvironmentManager.Count == 0)
                            {
                                string xmlPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
                                string noPermissionPrompt = GlobalVariables.Instance.GetXmlNodeValue(xmlPath, @"CommonConfig/NoPermissionPrompt");
                                log.Info("没有获取WebServirce地址为：【" + WebServices.Instance.MainInterface.Url + "】的环境。");
                                MessageBox.Show(noPermissionPrompt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                                return;
                            }
                            // Application.Run blocks until the main form closes.
                            Application.Run(new MainForm());
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                else
                {
                    log.Info("收到蓝海消息：" + strParam);
                    try
                    {
                        //启动IPC Server
                        StudioIPCExecutor.GetInstance().StartStudioServer();
                        LogInfo.LoginUserType = UserType.BRIVIFEN;
                        Application.Run(new MainForm());
                    }
                    catch (Exception ex)
                    {
                        log.Error("启动异常，具体信息如下：" + ex.Message);
                        log.Error(ex);
                    }
                    Application.Idle -= idleHandler;
                }

                // The exit code is 0 for every result of the argument path, including failures
                // that were only logged above.
                Environment.Exit(0);
            }
            else
            {
                // Without arguments, startup depends on the updater: if DTSUpgrade.exe is missing,
                // an error is shown; otherwise it is started with "-u dts123456" and this process
                // ends.
                string args1 = Path.Combine(Application.StartupPath, "DTSUpgrade.exe");
                if (!File.Exists(args1))
                {
                    log.Error("免认证登录，系统错误，丢失DTSUpgrade.exe文件。");
                    MessageBox.Show("系统错误，丢失DTSUpgrade.exe文件。", "错误",MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                Process.Start(args1, "-u dts123456");
                log.InfoFormat("免认证登录，程序启动{0}进行升级。", args1);
            }
        }

        /// <summary>
        /// Reading another process's MainModule can throw, for example when access is denied or the
        /// process has exited. Null then means no match.
        /// </summary>
        private static string GetMainModulePath(Process p)
        {
            try
            {
                return p.MainModule.FileName;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static void Application_Idle(object sender, EventArgs e)
        {
            try
            {
                double privateMemorySize = 0;
                Process process = Process.GetCurrentProcess();
                // This measures the working set, not private memory. WorkingSet64 is in bytes, so
                // dividing by 1024 twice gives megabytes; for example, 400 MB passes the 350
                // check.
                privateMemorySize = process.WorkingSet64 / 1024.0 / 1024.0;
                process.Dispose();
                process = null;
                // Both conditions must hold. With 400 MB in use and a last collection 30 seconds
                // ago, nothing happens until the minute has passed.
                if (privateMemorySize > 350 && (lastGCCollectTime + oneMinute) < DateTime.Now)
                {
                    GC.Collect();
                    lastGCCollectTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                log.Error("Application_Idle", ex);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // ExceptionObject need not be an Exception. When it isn't, a dump is written
                // instead of a log entry.
                var ex = e.ExceptionObject as Exception;
                if (ex != null)
                {
                    log.Error("UnhandledException", ex);
                }
                else
                {
                    CreateDump();
                }
            }
            catch (Exception ex)
            {
                log.Error("AppDomain.CurrentDomain.UnhandledException", ex);
            }
        }


        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                if (e.Exception != null)
                {
                    log.Debug("ThreadException", e.Exception);
                    // With the flag false, the exception text is shown to the user, and the
                    // message loop goes on after the box is closed.
                    if (!isExistingFlag)
                    {
                        MessageBox.Show("系统发生未处理异常!异常文本:" + e.Exception.Message, "未处理异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    CreateDump();
                }
            }
            catch (Exception ex)
            {
                log.Error("Application.ThreadException", ex);
            }
        }

        /// <summary>
        /// Writes a normal minidump of the current process under the logs folder of the startup
        /// path and tells the user where it is.
        /// </summary>
        private static void CreateDump()
        {
            string dumpFileName = string.Empty;
            int index = 0;
            do
            {
                // index starts at 0 and increases until the name is free. If StudDump0 and
                // StudDump1 already exist for today's date, StudDump2 is used.
                dumpFileName = string.Format(@"{0}\logs\StudDump{1}.{2}.dmp", Application.StartupPath, index++, DateTime.Now.ToString("yyyy-MM-dd"));
            } while (File.Exists(dumpFileName));

            // CreateNew throws if the file appeared after the existence check. A missing logs
            // folder also makes this constructor throw.
            using (FileStream dumpFileStream = new FileStream(dumpFileName, FileMode.CreateNew))
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    if (MiniDumpWriteDump(currentProcess.Handle, currentProcess.Id,
                            dumpFileStream.SafeFileHandle.DangerousGetHandle(),
                            MINIDUMP_TYPE.MiniDumpNormal,
                            IntPtr.Zero, IntPtr.Zero, IntPtr.Zero))
                    {
                        log.Fatal("Create dump file successed!Path:" + dumpFileName);
                        MessageBox.Show("系统发生未处理异常!Dump文件路径:" + dumpFileName, "未处理异常!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        log.Fatal("Create dump file failed!");
                    }
                }
                dumpFileStream.Flush();
                dumpFileStream.Close();
            }
        }

        /// <summary>
        /// These are bit flags for dbghelp's dump type, so members can be combined. CreateDump uses
        /// only MiniDumpNormal.
        /// </summary>
        public enum MINIDUMP_TYPE : int
        {
            MiniDumpNormal = 0x0000,
            MiniDumpWithDataSegs = 0x0001,
            MiniDumpWithFullMemory = 0x0002,
            MiniDumpWithHandleData = 0x0004,
        }
    }
}
