/*
 * Loads LoginSSHelper.dll from the application's startup folder once, creates one instance of its
 * LoginSSHelper.LoginSSHelper type, and lets callers invoke that instance's public methods by name
 * with a single argument. GetInstance runs the load under a lock before the singleton is assigned,
 * so the type and target fields are set before any send call can run. If loading throws, the
 * exception is swallowed and the fields stay null, so each later send call fails inside its own
 * try, logs and returns false.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using StrategyMonitor.Server;

namespace LuaFrameWork.SystemFile
{
    public class CallLoginSSDllHelper
    {
        public delegate void OnSSEventMessageHander(SSMessageContainer ssMsgContainer);

        private static CallLoginSSDllHelper m_helper = null;

        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Guards the first-time load so concurrent first calls cannot load the DLL or create the
        /// target object twice.
        /// </summary>
        private static object obj4Lock = new object();

        private CallLoginSSDllHelper()
        {
        }

        public static CallLoginSSDllHelper GetInstance()
        {
            lock (obj4Lock)
            {
                if (m_helper == null)
                {
                    // Load first, then publish the instance, so a caller that sees a non-null
                    // m_helper also sees the loaded type and object.
                    InitLoginSSHelperDll();
                    m_helper = new CallLoginSSDllHelper();
                }
            }
            return m_helper;
        }
        private static void InitLoginSSHelperDll()
        {
            try
            {
                var assembly = Assembly.LoadFrom(Application.StartupPath + "\\LoginSSHelper.dll");
                m_LoginSSHelperType = assembly.GetType("LoginSSHelper.LoginSSHelper");
                m_obj = Activator.CreateInstance(m_LoginSSHelperType);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Static and set only by InitLoginSSHelperDll; shared by every call on the singleton.
        /// </summary>
        private static Type m_LoginSSHelperType;
        private static object m_obj;
        /// <summary>
        /// Finds a public method by exact name with GetMethod and calls it on the shared instance
        /// with obj as its only argument, discarding its result. Returns false when the name is not
        /// found or when lookup or call throws, for example on overloaded names or an argument of
        /// the wrong type.
        /// </summary>
        public bool CallLoginSSHelperSendMsg(string fuciontName, object obj)
        {
            try
            {
                var fuciton = m_LoginSSHelperType.GetMethod(fuciontName);
                if (fuciton == null)
                {
                    log.InfoFormat("call LoginSSHelper.dll not found method '{0}'", fuciontName);
                    return false;
                }
                fuciton.Invoke(m_obj, new object[] { obj });
                log.InfoFormat("call LoginSSHelper.dll method '{0}' success", fuciontName);
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Same lookup and call, but hands the method's result back through returnValue and reads
        /// it as a success flag.
        /// </summary>
        public bool CallLoginSSHelperSendMsg(string fuciontName, object obj, ref object returnValue)
        {
            try
            {
                log.InfoFormat("CallLoginSSHelperSendMsg functionName :{0}", fuciontName);
                var fuciton = m_LoginSSHelperType.GetMethod(fuciontName);
                if (fuciton == null)
                {
                    log.InfoFormat("call LoginSSHelper.dll not found method '{0}'", fuciontName);
                    return false;
                }
                log.InfoFormat("call LoginSSHelper.dll method '{0}' success", fuciontName);
                returnValue = fuciton.Invoke(m_obj, new object[] { obj });
                // Compares the result's text case-insensitively, so a bool false (text "False") or
                // the string "false" gives false, and any other result gives true.
                if (returnValue.ToString().ToLower() == "false")
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Does nothing; calling GetInstance().Nop() only forces the one-time DLL load.
        /// </summary>
        public void Nop()
        {
        }
    }
}
