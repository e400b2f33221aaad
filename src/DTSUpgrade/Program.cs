/*
 * Starts the Windows Forms application once for each distinct command line, using a named mutex as
 * the guard, and shows MainForm with the raw arguments. Before the message loop starts, it hooks
 * two handlers that log exceptions from the UI thread and from other threads through the log4net
 * logger. A process-based duplicate check and a log dump of the current user's Windows role
 * memberships are kept as static helpers.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using ObdaNor.BRIVIFENGui;

using LuaFrameWork;

using System.Threading; 
using System.Reflection; 
using System.Net.NetworkInformation;
using System.Security.Principal;


using log4net;
using log4net.Config;

using System.Runtime.InteropServices; 

namespace ObdaNor
{  
    static class Program
    {
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);          
        [DllImport("user32.dll")]    
        private static extern bool ShowWindowAsync(IntPtr hWnd,int nCmdShow); 
        [DllImport("user32.dll")]    
        private static extern bool IsIconic(IntPtr hWnd);     
        [STAThread] 
        static void Main(String[] args){                   
            bool nonrunning=false;
            // The kernel reads a backslash in a mutex name as a namespace separator, so
            // backslashes become spaces. For example, C:\App\DTS.exe -a becomes C: App DTS.exe -a.
            String String_all_commandline = Environment.CommandLine.Replace('\\', ' ');
            // The mutex is created already owned. nonrunning is true only when no other process
            // holds this name, so a second launch with the same command line skips the whole block
            // and Main returns at once. Different arguments give a different name and another
            // instance.
            System.Threading.Mutex instance_m = new Mutex(true, String_all_commandline, out nonrunning);
            if (nonrunning) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                CommonClass.InitVersion();
               
                try
                {
                    // ThreadException gets exceptions raised in the UI message loop, and the
                    // domain's UnhandledException event gets those escaping other threads. Both
                    // handlers only log.
                    Application.ThreadException += new ThreadExceptionEventHandler(ApplicationThreadException);
                    System.Threading.Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(ApplicationUnhandledException);
                  
                    Application.Run(new MainForm(args));
                    instance_m.ReleaseMutex(); 
                }
                catch (Exception es)
                {
                    log.Info(es.ToString());
                }
                finally
                {
                    // This runs on both the normal and the exception path, ending the process with
                    // code 0 even if foreground threads are still alive.
                    Environment.Exit(0);
                }
            }           
        }
        /// <summary>
        /// GetCurrentMethod runs inside the static initializer, so DeclaringType is Program and the
        /// logger takes its name.
        /// </summary>
        static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Returns true only when another live process with the same name runs from the same folder
        /// as this one. Copies started from other folders do not count.
        /// </summary>
        private static bool CheckInstance()
        {                      
            Process curr=Process.GetCurrentProcess();
            string strProcName = curr.ProcessName;
            if( strProcName.IndexOf(".vshost")>=0)
            {
                return false;
            }
            //判断是否有相同的进程名称
            //第二判断是否，绝对路径是否是同一个，同一个才是同一个启动过的
            String strAppPatch = Application.StartupPath;
            Process[] existProcess = Process.GetProcessesByName(strProcName); 
            string fileName = "";       
            if (existProcess.Length>0)
            {             
                foreach (System.Diagnostics.Process p in existProcess)
                {
                    if (p.HasExited) continue;
                    // Cuts the module path at its last backslash to get the folder, for example
                    // C:\App\DTS.exe becomes C:\App, matching the form of Application.StartupPath.
                    fileName = p.MainModule.FileName.Remove(p.MainModule.FileName.LastIndexOf('\\'));
                    log.InfoFormat("procName:'{0}' fileName:'{1}' appPath:'{2}' p.Id ='{3}' existP.id = '{4}'", strProcName, fileName, strAppPatch, curr.Id, p.Id);
                if (fileName == strAppPatch && curr.Id != p.Id && ! p.HasExited) //如果以前启动的没关
                {
                    log.Info("exist Instance!!");
                      return true;  //退出
                }
                }      
                return false;
            }
            else
            {              
                return false;
            }            
         
        }        
        public static void DemonstrateWindowsBuiltInRoleEnum()
        {
            // Get the current principal object.
            AppDomain myDomain = Thread.GetDomain();
            // This makes Thread.CurrentPrincipal a WindowsPrincipal, which the cast on the next
            // line relies on.
            myDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
            WindowsPrincipal myPrincipal = (WindowsPrincipal)Thread.CurrentPrincipal;

// Display the identity name and authentication type

            log.InfoFormat("{0} belongs to: ", myPrincipal.Identity.Name.ToString());

// Find out what local groups the user belongs to

            Array wbirValues = Enum.GetValues(typeof(WindowsBuiltInRole));
            foreach (WindowsBuiltInRole role in wbirValues)
            {
                // The try covers one role at a time, so a role that cannot be checked logs an
                // error and the loop goes on.
                try
                {
                    log.InfoFormat("{0}? {1}.", role, myPrincipal.IsInRole(role));
                    log.InfoFormat("The RID for this role is: " + ((Int32)role), null);
                }
                catch (Exception)
                {
                    log.ErrorFormat("{0}: Could not obtain role for this RID.", role);
                }

            }

// Create a security identifier object for the Administrators group on this machine.
            SecurityIdentifier sidAdmin = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);

// Find out whether the current user is a member of the specified role.

            log.InfoFormat("{0}? {1}.", "Administrators", myPrincipal.IsInRole("BUILTIN\\Administrators"));
            log.InfoFormat("{0}? {1}.", "Users", myPrincipal.IsInRole("BUILTIN\\Users"));
            // Administrators membership is also tested by enum and by well-known SID, so these
            // results can be compared with the name-based test above.
            log.InfoFormat("{0}? {1}.", WindowsBuiltInRole.Administrator,
                            myPrincipal.IsInRole(WindowsBuiltInRole.Administrator));
            log.InfoFormat("WellKnownSidType BuiltinAdministratorsSid  {0}? {1}.", sidAdmin.Value, myPrincipal.IsInRole(sidAdmin));
        }
        /// <summary>
        /// application exception
        /// </summary>
        public static void ApplicationThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            try
            {
                if (e.Exception != null)
                {
                    if (e.Exception is System.OutOfMemoryException)
                    {

                    }
                    else if (e.Exception is System.AccessViolationException)
                    {

                    }
                    // Reached for every non-null exception, OutOfMemory and AccessViolation
                    // included.
                    log.Error("ApplicationThreadException Message:", e.Exception);
                }
                else
                {
                    log.Fatal("ApplicationThreadException is null");
                }
            }
            catch (Exception ex)
            {
                log.Fatal("ApplicationThreadException is null", ex);
            }
        }
        public static void ApplicationUnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            try
            {
                if (e != null)
                {
                    // ExceptionObject is typed object, so a thrown value that is not an Exception
                    // falls to the Fatal branch below.
                    Exception ex = e.ExceptionObject as Exception;
                    if (ex != null)
                    {
                        if (ex is System.OutOfMemoryException)
                        {

                        }
                        else if (ex is System.AccessViolationException)
                        {

                        }
                        log.Error("ApplicationUnhandledExceptionMessage:", ex);
                    }
                    else
                    {
                        log.Fatal("ApplicationUnhandledException is null");
                    }
                }
                else
                {
                    log.Fatal("ApplicationUnhandledException is null");
                }
            }
            catch (Exception ex)
            {
                log.Fatal("ApplicationThreadException is null", ex);
            }
        }
    }
}
