/*
 * Builds and hands out SOAP web-service clients that share one timeout, one certificate-check rule
 * and one identity header. A lazily created singleton reads the timeout from the registry once and
 * sets up a static main client whose address comes from CallBackClass.WebServiceURL.
 * SetMainWebServices can later point that client at another address. Callers can also register
 * extra clients by URL and fetch them through the indexer, or get a fresh unregistered client from
 * GetNewWebServices. Every path that creates a client first resets the process-wide certificate
 * validation callback.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Reflection;
using log4net;
using StrategyMonitor.SMGui.Utils;
using Microsoft.Win32;
using StrategyMonitor.SMGui;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Net;

namespace LuaFrameWork.SMGui.Utils
{
    public class WebServices4SM
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly object thisLock = new object();

        /// <summary>
        /// Client timeout in milliseconds; the 60000 default applies only when the registry value
        /// is absent, and the constructor rewrites it once before any client is built.
        /// </summary>
        private static int timeOut = 60 * 1000;

        private const string ALMETRO_REGISTRY = "AlmeTro";

        private const string STRATEGY_STUDIO = "StrategyStudio";

        /// <summary>
        /// 注册表地址
        /// </summary>
        public static string almetroKeyPath = @"Software\AlmeTro\StrategyStudio";

        private static WebServices4SM instance;

        /// <summary>
        /// Static, so every caller of MainInterface shares this one client; it stays null if the
        /// constructor fails before it is assigned.
        /// </summary>
        private static WebServicesInterface4SM.WebServices4SLSM mainInterface;


        public static WebServices4SM Instance
        {
            get
            {
                // Double-checked locking: the second null test inside the lock stops two threads
                // that both saw null from each building an instance.
                if (instance == null)
                {
                    lock (thisLock)
                    {
                        if (instance == null)
                        {
                            instance = new WebServices4SM();
                        }
                    }
                }
                return instance;
            }
        }

        public static LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM MainInterface
        {
            get { return WebServices4SM.mainInterface; }
        }

        /// <summary>
        /// Registered clients keyed by the exact URL string, filled by AddServicesInstance and read
        /// by the indexer.
        /// </summary>
        private Dictionary<string, WebServicesInterface4SM.WebServices4SLSM> WebServicesList = new Dictionary<string, WebServicesInterface4SM.WebServices4SLSM>();

        /// <summary>
        /// URL-to-name cache for GetWebServiceClassName; AddServicesInstance also uses this object
        /// as its lock.
        /// </summary>
        private Dictionary<string, string> webServiceList = new Dictionary<string, string>();

        private WebServices4SM()
        {
            string webservicsURL = string.Empty;
            string TimeOutStr = DTSTools.ReadRegistryKey("CurrentUser", almetroKeyPath, "WebServicesTimeOut");
            if (!string.IsNullOrEmpty(TimeOutStr))
            {
                // A value that fails to parse sets timeOut to 0, which the next check turns into
                // the fallback.
                int.TryParse(TimeOutStr, out timeOut);
            }
            if (timeOut <= 0)
            {
                timeOut = 15 * 1000;
            }
            // The multiplier is applied after the fallback. A registry value of 20000 gives 80000
            // ms, an absent value gives 240000 ms, and an unparsable one gives 60000 ms.
            timeOut *= 4;
            try
            {
                // Accepts a server certificate only when standard validation reports no SSL policy
                // errors; the callback is process-wide and applies to all HTTPS requests.
                ServicePointManager.ServerCertificateValidationCallback = delegate (object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors) { return errors == SslPolicyErrors.None; };
                mainInterface = new LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM();
                webservicsURL = CallBackClass.WebServiceURL;
                mainInterface.Timeout = timeOut;
                mainInterface.Url = webservicsURL;
                mainInterface.MySoapHeaderValue = GetWebServicesHeader();
            }
            catch (Exception e)
            {
                // Logged and swallowed, so the singleton still exists and SetMainWebServices can
                // create the main client later.
                log.Error(e);
            }
        }

        /// <summary>
        /// Session is today's date as a culture-dependent short date string, so the header changes
        /// from day to day.
        /// </summary>
        private LuaFrameWork.WebServicesInterface4SM.MySoapHeader GetWebServicesHeader()
        {
            return new LuaFrameWork.WebServicesInterface4SM.MySoapHeader() 
            { 
                Session = DateTime.Today.ToShortDateString(), 
                UserID = CallBackClass.OwnerID, 
                Password = string.Empty 
            };
        }

        /// <summary>
        /// Re-targets the shared main client at a new URL, creating it first if the constructor did
        /// not, and refreshes its timeout and header.
        /// </summary>
        public Boolean SetMainWebServices(string webservicsURL)
        {
            if (mainInterface == null)
            {
                ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors) { return errors == SslPolicyErrors.None; };
                mainInterface = new LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM();
            }

            mainInterface.Timeout = timeOut;
            mainInterface.Url = webservicsURL;
            mainInterface.MySoapHeaderValue = this.GetWebServicesHeader();
            try
            {
                return true;
            }
            catch (Exception e)
            {
                log.Error(e);
                return false;
            }


        }

        /// <summary>
        /// Registers a client for a URL once; repeat calls with the same URL do nothing.
        /// </summary>
        public void AddServicesInstance(string WebServiceURL)
        {
            if (WebServicesList.ContainsKey(WebServiceURL))
            {
                return;
            }
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors) { return errors == SslPolicyErrors.None; };
                LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM interface1 = new LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM();
                interface1.Timeout = timeOut;
                interface1.Url = WebServiceURL;
                interface1.MySoapHeaderValue = this.GetWebServicesHeader();
                // The first check runs without the lock, so it is repeated here to keep two racing
                // callers from both adding the URL, which would make Dictionary.Add throw.
                lock (webServiceList)
                {
                    if (WebServicesList.ContainsKey(WebServiceURL))
                    {
                        return;
                    }
                    WebServicesList.Add(WebServiceURL, interface1);
                }
            }
            catch (Exception e)
            {
                log.Error(e);
            }
        }
        /// <summary>
        /// Returns a new client configured like the others but not stored anywhere; errors are
        /// logged and then passed on to the caller.
        /// </summary>
        public LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM GetNewWebServices(string WebServicesURL)
        {
            try
            {
                ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors) { return errors == SslPolicyErrors.None; };
                LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM interface1 = new LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM();
                interface1.Timeout = timeOut;
                interface1.Url = WebServicesURL;
                interface1.MySoapHeaderValue = this.GetWebServicesHeader();
                return interface1;
            }
            catch (Exception e)
            {
                log.Error(e);
                throw e;
            }
        }

        public LuaFrameWork.WebServicesInterface4SM.WebServices4SLSM this[string WebServicesURL]
        {
            get
            {
                if (WebServicesList.ContainsKey(WebServicesURL))
                {
                    return WebServicesList[WebServicesURL];
                }
                // Unregistered URLs give null rather than an exception.
                return null;
            }
        }

        private string GetWebServiceClassName(string webServiceURL)
        {
            if (webServiceList.ContainsKey(webServiceURL))
            {
                return webServiceList[webServiceURL];
            }
            else
            {
                // Takes the text after the last '/' up to the first '.', so ".../Service.asmx"
                // yields "Service"; the result is cached per URL.
                string[] arr = webServiceURL.Split('/');
                string webserviceName = arr[arr.Length - 1].Split('.')[0];
                webServiceList.Add(webServiceURL, webserviceName);
                return webserviceName;
            }
        }
    }
}
