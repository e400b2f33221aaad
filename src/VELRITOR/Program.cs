/*
 * Starts the Windows Forms client on an STA thread named "UI", installs handlers for UI-thread and
 * unhandled exceptions plus an idle-time memory check, then runs the main control bar form with
 * the command-line arguments until it closes. Both exception handlers log the error. For
 * out-of-memory or access-violation errors they also write a full-memory minidump under the Logs
 * folder and tell the user its path. The idle handler forces a collection at most once every five
 * minutes while the working set exceeds 300 MB. A version check asks the web service whether the
 * executable is current, creating the shared service client on first use.
 */
using System;
using System.Runtime.InteropServices;
using VELRITOR.Common;
using log4net;
using System.Threading;
using LuaFrameWork.WebServicesInterface4SM; using WebReference = LuaFrameWork.WebServicesInterface4SM;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using LuaFrameWork.SMGui.Common;
using System.Reflection;
using LuaFrameWork;
using log4net.Config;
using log4net.Appender;
using RaltaVo;


namespace VELRITOR
{
    internal class Program
    {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// With both sizes set to -1, this Win32 call asks Windows to trim the process working set.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern bool SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        [DllImport("dbghelp.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool MiniDumpWriteDump(
            IntPtr hProcess,
            int ProcessId,
            IntPtr hFile,
            MINIDUMP_TYPE DumpType,
            IntPtr ExceptionParam,
            IntPtr UserStreamParam,
            IntPtr CallackParam
            );

        /// <summary>
        /// Subset of the dbghelp dump-type flags. CreateDump uses MiniDumpWithFullMemory.
        /// </summary>
        public enum MINIDUMP_TYPE
        {
            MiniDumpNormal = 0,
            MiniDumpWithDataSegs = 0x00000001,
            MiniDumpWithFullMemory = 0x00000002,
            MiniDumpWithHandleData = 0x00000004,
        }
        [STAThread]
        static void Main(string[] args)
        {
            Thread.CurrentThread.Name = "UI";

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CommonClass.InitVersion();
            try
            {
                // Handlers are attached before Application.Run, so exceptions raised while the
                // first form loads are already caught.
                Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ApplicationUnhandledException);
                // Turns off the cross-thread control access check for the whole process, so
                // background threads can touch controls without an exception.
                Control.CheckForIllegalCrossThreadCalls = false;
                Application.Idle += new EventHandler(ApplicationIdleEvent);
                Application.Run(new MainControlBarForm(args));
            }
            catch (Exception ex)
            {
                // Only exceptions escaping Run itself reach here. UI-thread exceptions go to
                // ApplicationThreadException instead.
                SMExceptionLog.RecordDTSClientExceptionLog("Program", ex);
            }
            finally
            {
                // Exit in finally ends the process even when foreground threads are still running,
                // and reports exit code 0 even after a caught failure.
                System.Environment.Exit(0);
            }
        }

        public static void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                if (e.Exception != null)
                {
                    // Only out-of-memory and access-violation errors produce a dump. Every other
                    // exception is only logged.
                    if (e.Exception is OutOfMemoryException || e.Exception is AccessViolationException)
                    {
                        CreateDump();
                    }
                    log.Error("ApplicationThreadException Message:", e.Exception);

                }
                else
                {
                    log.Fatal("ApplicationThreadException is null");
                }
            }
            catch (Exception exc)
            {
                log.Fatal("ApplicationThreadException is null", exc);
            }
        }


        /// <summary>
        /// Receives exceptions that nothing else caught, from any thread. ExceptionObject is typed
        /// as object, so a thrown non-Exception object takes the null branch.
        /// </summary>
        public static void ApplicationUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Exception exception = e.ExceptionObject as Exception;
                if (exception != null)
                {
                    if (exception is OutOfMemoryException || exception is AccessViolationException)
                    {
                        CreateDump();
                    }
                    log.Error("ApplicationUnhandledExceptionMessage:", exception);
                }
                else
                {
                    log.Fatal("ApplicationUnhandledException is null");
                }
            }
            catch (Exception exc)
            {
                log.Fatal("ApplicationThreadException is null", exc);
            }
        }

        private static void CreateDump()
        {
            string dumpFile = string.Empty;
            // Repeats until the second-resolution timestamp gives a name not yet on disk. For
            // example, a second dump within the same second loops until the clock moves on, so no
            // earlier dump is overwritten.
            do
            {
                dumpFile = string.Format(@"{0}\Logs\VELRITORDump{1}.dmp", Application.StartupPath, DateTime.Now.ToString("yyyyMMddhhmmss"));
            } while (File.Exists(dumpFile));

            using (FileStream file = new FileStream(dumpFile, FileMode.OpenOrCreate))
            {
                using (Process process = Process.GetCurrentProcess())
                {
                    // The raw handle stays valid because the FileStream remains open in the
                    // enclosing using block. A full-memory dump can be as large as the process's
                    // memory.
                    bool result = MiniDumpWriteDump(process.Handle, process.Id, file.SafeFileHandle.DangerousGetHandle(), MINIDUMP_TYPE.MiniDumpWithFullMemory, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
                    if (result)
                    {
                        // The message box blocks the calling thread until the user confirms.
                        MessageBox.Show("系统发生未知异常,请保留Dump文件并与管理员联系！" + System.Environment.NewLine + "Dump文件路径:" + dumpFile, "RaltaVo Exception",
                         MessageBoxButtons.OK,
                         MessageBoxIcon.Error);
                        log.Fatal("Create dump file successed!(Exception is null)" + "Path:" + dumpFile);
                    }
                    else
                    {
                        log.Fatal("Create dump file failed!(Exception  null)");
                    }
                }
                file.Flush();
                file.Close();
            }
        }



        /// <summary>
        /// Forces a full collection and waits for finalizers, so the objects they release are gone.
        /// Then, on NT-based Windows, it trims the working set so the freed pages leave it.
        /// </summary>
        public static void PlushMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        private static DateTime lastGCCollectTime = DateTime.Now; //最后一次触发GC.Collect()的时间
        private static TimeSpan m_interval = new TimeSpan(0, 5, 0);// 前后两次调用GC.collect()的时间间隔
        /// <summary>
        /// Runs each time the message loop goes idle. For example, at 350 MB with the last
        /// collection six minutes ago it collects and resets the timer, but at 350 MB only four
        /// minutes later it does nothing.
        /// </summary>
        public static void ApplicationIdleEvent(object sender, EventArgs e)
        {
            try
            {
                double workset = 0;
                // Dividing bytes by 1024 twice gives megabytes. For example, 314572800 bytes is
                // exactly 300 MB, which does not exceed the limit.
                workset = Process.GetCurrentProcess().WorkingSet64 / 1024d / 1024d;
                Process currentProcess = Process.GetCurrentProcess();
                if (workset > 300 && lastGCCollectTime.Add(m_interval) < DateTime.Now)
                {
                    log.DebugFormat("VELRITOR uses memory {0}M, exceeds 300M, invoke GC.collect()", workset);
                    System.GC.Collect();
                    lastGCCollectTime = DateTime.Now;

                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when the server sends no message. Otherwise it shows the update dialog with
        /// that message and returns the server's Success flag. Any exception leaves the result
        /// false.
        /// </summary>
        private static bool IsLastestCheck(string userID)
        {
            // A relative path, so the file version is read from StrategyStudio.exe in the current
            // directory.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo("StrategyStudio.exe");
            bool success = false;
            try
            {
                // The client is created once and reused afterwards. Its header, URL and 15-second
                // timeout are fixed by the first caller's user ID.
                if (m_WebService == null)
                {
                    m_WebService = new WebServices4SLSM();
                    m_WebService.MySoapHeaderValue = GetWebServicesHeader(userID);
                    m_WebService.Url = CommonClass.GetCommonConfigMsg("WebService");
                    m_WebService.Timeout = 15000;
                }

                Result result = m_WebService.CheckDTSClientVersion(info.FileVersion, userID);
                if (!string.IsNullOrEmpty(result.ReturnMessage))
                {
                    StrategyStudio.Dialogs.FrmUpdate frmUpdate = new StrategyStudio.Dialogs.FrmUpdate(result.ReturnMessage);
                    frmUpdate.ShowDialog();
                    success = result.Success;
                }
                else
                {
                    success = true;
                }
            }
            catch (Exception exc)
            {
                log.Error("比较文件版本出错，信息如下：\n" + exc);
            }
            if (!success)
            {
                log.Info("程序版本过低，需要升级方可使用，当前版本号为：" + info.FileVersion);
            }
            return success;
        }
        /// <summary>
        /// Finds the first -U switch (case-insensitive, trimmed) and returns the following argument
        /// trimmed. For example, {"-u", " 42 "} gives "42". It returns empty when -U is absent or
        /// is the last argument.
        /// </summary>
        private static string GetDtsUserID(string[] args)
        {
            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i].ToUpper().Trim() == "-U" && i + 1 < args.Length)
                        return args[i + 1].Trim();
                }
            }
            return "";
        }

        private static WebServices4SLSM m_WebService = null;

        /// <summary>
        /// Session holds today's date in the current culture's short date format, and the password
        /// is always empty.
        /// </summary>
        private static WebReference.MySoapHeader GetWebServicesHeader(string userID)
        {
            return new WebReference.MySoapHeader { Session = DateTime.Today.ToShortDateString(), UserID = userID, Password = string.Empty };
        }

    }
}
