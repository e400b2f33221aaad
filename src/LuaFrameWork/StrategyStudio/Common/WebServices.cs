/*
 * Keeps a shared registry of SOAP clients (WebServices4SLSM) keyed by service URL, reached through
 * the Instance singleton. On the first access to Instance, the private constructor builds the main
 * client from the common config file and switches to the spare URL when any step throws. Later
 * callers mostly use the indexer, which creates a client for an unknown URL and corrects its
 * request header. Every client gets the same timeout, a header whose user ID comes from the
 * environment matching its URL, and possibly a proxy read from an XML proxy file. The static
 * constructor also sets the process-wide certificate validation callback, so it applies to every
 * HTTPS request the process makes, not just these clients.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using StrategyStudio.Common;
using log4net;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using DesignView.Util;


namespace StrategyStudio.Common
{
    /// <summary>
    /// Webservice帮助类 主要封装了与后台数据交互的Webservice接口（WebServices4SLSM）
    /// </summary>
    public class WebServices
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 必须实例化该接口，然后在该接口基础上操作
        /// </summary>
        private static StrategyStudio.WebServicesInterface.WebServices4SLSM mainInterface;
        /// <summary>
        /// 返回WebServices4SLSM实例
        /// </summary>
        public StrategyStudio.WebServicesInterface.WebServices4SLSM MainInterface
        {
            // Returns the static main client. It stays null until the constructor builds it, which
            // happens only for the one login type it checks, or until SetMainWebServices runs.
            get
            {
                return mainInterface;
            }
        }

        /// <summary>
        /// Guards the one-time creation of the singleton in Instance.
        /// </summary>
        private static readonly object thisLock = new object();
        /// <summary>
        /// 返回WebServices单例实例
        /// </summary>
        public static WebServices Instance
        {
            get
            {
                // The second null check inside the lock stops two threads that both passed the
                // first check from creating two instances.
                if (instance == null)
                {
                    lock (thisLock)
                    {
                        if (instance == null)
                        {
                            instance = new WebServices();
                        }
                    }
                }
                return instance;
            }
        }
        private static WebServices instance;


        /// <summary>
        /// 实例化多个WebServices
        /// 键为WebServices对应的URL地址
        /// 值为WebServices对象
        /// </summary>
        private System.Collections.Generic.Dictionary<string, StrategyStudio.WebServicesInterface.WebServices4SLSM> WebServicesList = new System.Collections.Generic.Dictionary<string, StrategyStudio.WebServicesInterface.WebServices4SLSM>();
        /// <summary>
        /// 多个WebServices业务主机地址
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> webServiceList = new System.Collections.Generic.Dictionary<string, string>();

        /// <summary>
        /// Static field initializers run before this body, so timeOut is already 15000 here. A
        /// numeric registry value WebServicesTimeOut under CurrentUser overrides it. A missing or
        /// non-numeric value, or a read that throws, leaves 15000. The callback accepts a server
        /// certificate only when there are no SSL policy errors.
        /// </summary>
        static WebServices()
        {
            //HTTP SSL 校验服务器证书
            System.Net.ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => { return errors == System.Net.Security.SslPolicyErrors.None; };

            try
            {
                string timeOutValue = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "WebServicesTimeOut");
                int tempTime = 0;
                // Zero or a negative number is accepted here. The constructor resets those values
                // before building the main client.
                bool isSuccess = int.TryParse(timeOutValue, out tempTime);
                if (isSuccess)
                {
                    timeOut = tempTime;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// Used as each client's Timeout, which the SOAP client treats as milliseconds.
        /// </summary>
        private static int timeOut = 15000;

        /// <summary>
        /// 初始化WebServices
        /// </summary>
        private WebServices()
        {
            // For other login types no main client is built and nothing is registered. Clients are
            // then created on demand by the indexer or AddServicesInstance.
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                return;
            }

            string configFilePath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            string webServicesURL = string.Empty;
            string proxyFilePath = Application.StartupPath + DesignView.Util.Strings.proxyFile;

            bool isProxy = false;

            if (timeOut <= 0)
            {
                timeOut = 15000;
            }
            try
            {
                // The client object is created before any network call, so the catch block can
                // retarget this same object to the spare URL.
                mainInterface = new StrategyStudio.WebServicesInterface.WebServices4SLSM();
                //优先连接主服务器
                webServicesURL = StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(configFilePath, "CommonConfig/WebService");

                //设置webservices超时时间
                mainInterface.Timeout = timeOut;
                //连接主Web SOA地址
                mainInterface.Url = webServicesURL;
              
                // The header's user ID is looked up through EnvironmentManager by URL, so it
                // depends on environments already being loaded.
                mainInterface.MySoapHeaderValue = GetWebServicesHeader(webServicesURL);
                isProxy = IsProxy(proxyFilePath);
                if (isProxy)
                {
                    mainInterface.Proxy = GetWebProxy(proxyFilePath);
                }

                // Without a user ID the client is configured but never added to WebServicesList.
                // The indexer therefore builds a separate client for the same URL.
                if (string.IsNullOrEmpty(LogInfo.DZHUserID))
                {
                    return;
                }

                // This is the first real call to the server. A network error and a false result
                // both end in the catch block and switch to the spare URL.
                bool available = mainInterface.DTSDZHUsersIsAvailable(LogInfo.DZHUserID);
                if (!available)
                {
                    throw new Exception("用户" + LogInfo.DZHUserID + "对应的环境" + webServicesURL + "已过期。");
                }
                // The main URL is registered only after the availability check has passed.
                lock (WebServicesList)
                {
                    if (!WebServicesList.ContainsKey(webServicesURL))
                    {
                        WebServicesList.Add(webServicesURL, mainInterface);
                    }
                    else
                    {
                        WebServicesList[webServicesURL] = mainInterface;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                webServicesURL = StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(configFilePath, "CommonConfig/SpareWebService");
                log.Error("连接主WebServices：" + webServicesURL + "失败，程序开始连接备用主WebServices" + webServicesURL + "是否设置了代理：" + isProxy);

                // The spare server gets no availability check and is registered directly.
                try
                {
                    //主Web连接失败 连接备用主Web SOA地址
                    mainInterface.Url = webServicesURL;
                    // Clears any proxy set during the main attempt before the proxy file is read
                    // again.
                    mainInterface.Proxy = null;
                    //设置webservices超时时间
                    mainInterface.Timeout = timeOut;
                    mainInterface.MySoapHeaderValue = GetWebServicesHeader(webServicesURL);
                    isProxy = IsProxy(proxyFilePath);
                    if (isProxy)
                    {
                        mainInterface.Proxy = GetWebProxy(proxyFilePath);
                    }
                    lock (WebServicesList)
                    {
                        if (!WebServicesList.ContainsKey(webServicesURL))
                        {
                            WebServicesList.Add(webServicesURL, mainInterface);
                        }
                        else
                        {
                            WebServicesList[webServicesURL] = mainInterface;
                        }
                    }
                }
                catch (Exception exp)
                {
                    // A failed spare attempt is only logged. The constructor still completes, and
                    // Instance returns the object.
                    log.Error(exp);
                    log.Error("连接备用WebServices：" + webServicesURL + "失败，是否设置了代理：" + isProxy);
                }
            }
        }
        /// <summary>
        /// 指定一个主webServices
        /// </summary>
        /// <param name="webservicsURL"></param>
        /// <returns></returns>
        public bool SetMainWebServices(string webservicsURL)
        {
            // Reuses the existing main client object. Any WebServicesList entry already holding
            // that object now sends to the new URL as well.
            if (mainInterface == null)
            {
                mainInterface = new StrategyStudio.WebServicesInterface.WebServices4SLSM();
            }

            mainInterface.Timeout = timeOut;
            mainInterface.Url = webservicsURL;
            string proxyFilePath = Application.StartupPath + DesignView.Util.Strings.proxyFile;
            try
            {
                mainInterface.MySoapHeaderValue = GetWebServicesHeader(webservicsURL);

                // When the proxy file does not ask for a proxy, whatever proxy the client already
                // has is kept.
                bool isProxy = IsProxy(proxyFilePath);
                if (isProxy)
                {
                    mainInterface.Proxy = GetWebProxy(proxyFilePath);
                }
                lock (WebServicesList)
                {
                    if (!WebServicesList.ContainsKey(webservicsURL))
                    {
                        WebServicesList.Add(webservicsURL, mainInterface);
                    }
                    else
                    {
                        WebServicesList[webservicsURL] = mainInterface;
                    }
                }

                // Returns true without contacting the server. It returns false only when building
                // the header or proxy, or registering, throws.
                return true;

            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }


        }
        /// <summary>
        /// 添加一个新的WebServices
        /// </summary>
        /// <param name="WebServiceURL">所要添加的业务主机webServices地址</param>
        public void AddServicesInstance(string WebServiceURL)
        {
            // Discards the result. The two-argument overload either returns true or throws.
            AddServicesInstance(WebServiceURL, null);
        }
        /// <summary>
        /// 添加一个新的WebServices
        /// </summary>
        /// <param name="WebServiceURL">所要添加的业务主机webServices地址</param>
        /// <param name="dtsSystemID">系统ID</param>
        public bool AddServicesInstance(string WebServiceURL, string dtsSystemID)
        {

            // A quick check without the lock. The check is repeated under the lock below, because
            // Dictionary.Add throws on a key that another thread has just added.
            if (WebServicesList.ContainsKey(WebServiceURL))
            {
                return true;
            }
            bool isProxy = false;

            try
            {
                StrategyStudio.WebServicesInterface.WebServices4SLSM objWebServices;
                objWebServices = new StrategyStudio.WebServicesInterface.WebServices4SLSM();

                //设置webservices超时时间
                objWebServices.Timeout = timeOut;
                objWebServices.Url = WebServiceURL;
                // Unlike GetNewWebServices, no proxy is applied here. Callers set one later
                // through SetProxy.
                objWebServices.MySoapHeaderValue = GetWebServicesHeader(WebServiceURL);
                lock (WebServicesList)
                {
                    if (WebServicesList.ContainsKey(WebServiceURL))
                    {
                        return true;
                    }
                    else
                    {
                        WebServicesList.Add(WebServiceURL, objWebServices);
                        return true;
                    }
                }


            }
            catch (Exception ex)
            {
                // Logs and rethrows, so the indexer and SetProxy pass the failure on to their
                // callers.
                log.Error(ex);
                log.Error("连接WebServices：" + WebServiceURL + "失败，是否设置了代理：" + isProxy);
                throw ex;
            }
        }

        /// <summary>
        /// 创建一个新的WebServices
        /// </summary>
        /// <param name="WebServicesURL">新创建WebServices对应的URL地址</param>
        /// <returns></returns>
        public static StrategyStudio.WebServicesInterface.WebServices4SLSM GetNewWebServices(string WebServicesURL)
        {
            try
            {
                StrategyStudio.WebServicesInterface.WebServices4SLSM objWebServices;
                objWebServices = new StrategyStudio.WebServicesInterface.WebServices4SLSM();
                objWebServices.MySoapHeaderValue = GetWebServicesHeader(WebServicesURL);
                string proxyPath = Application.StartupPath + "\\Data\\CommonConfig\\ProxySetting.xml";
                if (IsProxy(proxyPath))
                {
                    objWebServices.Proxy = GetWebProxy(proxyPath);
                }
                //设置webservices超时时间
                objWebServices.Timeout = timeOut;
                objWebServices.Url = WebServicesURL;

                return objWebServices;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取相应务主机Web
        /// </summary>
        /// <param name="WebServicesURL"></param>
        /// <returns></returns>
        public StrategyStudio.WebServicesInterface.WebServices4SLSM this[string WebServicesURL]
        {
            // Registers an unknown URL first, then corrects the header. A null header is rebuilt.
            // A header still holding the fallback user ID "999" from GetWebServicesDTSUser is
            // looked up again. For example, a client created before its environment had a user ID
            // carries "999"; once the environment has DTSUserID "u1", the next access sets UserID
            // to "u1" and clears the password.
            get
            {
                if (!WebServicesList.ContainsKey(WebServicesURL))
                {
                    AddServicesInstance(WebServicesURL);
                }
                if (WebServicesList.ContainsKey(WebServicesURL))
                {
                    StrategyStudio.WebServicesInterface.WebServices4SLSM webServices = WebServicesList[WebServicesURL];

                    if (webServices.MySoapHeaderValue == null)
                    {
                        webServices.MySoapHeaderValue = GetWebServicesHeader(WebServicesURL);
                    }
                    else if (webServices.MySoapHeaderValue.UserID.Equals("999"))
                    {
                        string dtsUserId = GetWebServicesDTSUser(WebServicesURL);
                        webServices.MySoapHeaderValue.UserID = dtsUserId;
                        webServices.MySoapHeaderValue.Password = string.Empty;
                    }
                    return webServices;
                }
                return null;
            }
        }

        /// <summary>
        /// 获取WebServices包头的DTS用户(用于WebServices未登录时的免登陆访问)
        /// </summary>
        /// <param name="webservicesURL"></param>
        /// <returns></returns>
        private static string GetWebServicesDTSUser(string webservicesURL)
        {
            // Finds the environment whose web service URL matches. A null or empty DTSUserID falls
            // back to the fixed ID "999".
            VELRITOR.Common.DTSEnvironmentInfo envInfo = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomationWithWebServicesURL(webservicesURL);
            string dtsUserId = string.IsNullOrEmpty(envInfo.DTSUserID) ? "999" : envInfo.DTSUserID;
            return dtsUserId;
        }


        /// <summary>
        /// 获取WebServices请求头(requestHeader)
        /// </summary>
        /// <param name="webservicesURL"></param>
        /// <returns></returns>
        private static StrategyStudio.WebServicesInterface.MySoapHeader GetWebServicesHeader(string webservicesURL)
        {
            string dtsUserId = GetWebServicesDTSUser(webservicesURL);
            // Session is today's date formatted by the current culture's short date pattern, and
            // Password is always empty.
            StrategyStudio.WebServicesInterface.MySoapHeader header = new StrategyStudio.WebServicesInterface.MySoapHeader()
            {
                Session = DateTime.Today.ToShortDateString(),
                UserID = dtsUserId,
                Password = string.Empty
            };
            return header;
        }

        /// <summary>
        /// 判断是否使用代理
        /// </summary>
        /// <param name="configFilePath">代理文件路径</param>
        /// <returns></returns>
        public static bool IsProxy(string configFilePath)
        {

            if (string.IsNullOrEmpty(configFilePath))
            {
                return false;
            }
            if (!System.IO.File.Exists(configFilePath))
            {
                return false;
            }
            try
            {
                XmlDataDocument doc = new XmlDataDocument();
                // Without a resolver, the document does not load external resources it references.
                doc.XmlResolver = null;
                doc.Load(configFilePath);

                XmlNode node = doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYTYPE");

                bool isProxy = false;
                if (node != null)
                {
                    int type;
                    // A failed parse leaves type at 0, which takes the default branch.
                    int.TryParse(node.InnerText.Trim(), out type);
                    switch (type)
                    {
                        case 1:
                            isProxy = true;
                            break;
                        case 2:
                            isProxy = true;
                            break;
                        case 3:
                            isProxy = true;
                            break;
                        default:
                            isProxy = false;
                            break;
                    }

                }
                return isProxy;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 设置业务主机代理
        /// </summary>
        /// <param name="webServicesURL">被设置WebServices对应的URL</param>
        /// <param name="proxyIP">代理IP</param>
        /// <param name="proxyPort">代理端口</param>
        /// <returns></returns>
        public bool SetProxy(string webServicesURL, string dTSSystemID, string proxyIP, int proxyPort, string userName, string password)
        {
            // A URL not yet registered is registered first, and the given proxy address and
            // credentials are then applied to it.
            if (!WebServicesList.ContainsKey(webServicesURL))
            {
                AddServicesInstance(webServicesURL, dTSSystemID);
            }
            try
            {
                System.Net.WebProxy proxy = new System.Net.WebProxy(proxyIP, proxyPort);
                if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
                {
                    proxy.Credentials = new System.Net.NetworkCredential(userName, password);
                }
                WebServicesList[webServicesURL].Proxy = proxy;
                GetWebServicesDTSUser(webServicesURL);
                WebServicesList[webServicesURL].MySoapHeaderValue = GetWebServicesHeader(webServicesURL);
                WebServicesList[webServicesURL].Discover();
                return true;
            }

            catch (Exception ex)
            {
                log.Error("设置WebServices：" + webServicesURL + "代理失败，具体信息如下：" + ex.Message);
                throw ex;
            }
        }
        /// <summary>
        /// 删除业务主机代理
        /// </summary>
        /// <param name="webServicesURL">被删除WebServices对应的URL</param>
        /// <returns></returns>
        public bool DeleteProxy(string webServicesURL)
        {
            try
            {
                if (!WebServicesList.ContainsKey(webServicesURL))
                {
                    AddServicesInstance(webServicesURL);
                    return true;
                }
                WebServicesList[webServicesURL].Proxy = null;
                WebServicesList[webServicesURL].MySoapHeaderValue = GetWebServicesHeader(webServicesURL);
                WebServicesList[webServicesURL].Discover();
                return true;

            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Builds a proxy only for PROXYTYPE "1". IsProxy also returns true for types 2 and 3, and
        /// for those this method returns null, so callers assign a null proxy. The user name and
        /// password are stored encrypted in the file and are decrypted with AESBase64Decrypt, using
        /// the element name as the second argument.
        /// </summary>
        public static System.Net.WebProxy GetWebProxy(string configFilePath)
        {
            if (string.IsNullOrEmpty(configFilePath))
            {
                log.Info("WebServices文件为空，无法设置代理");
                return null;
            }
            if (!System.IO.File.Exists(configFilePath))
            {
                log.Info("WebServices文件不存在，无法设置代理");
                return null;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(configFilePath);

                XmlNode node = doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYTYPE");
                string type = node == null ? string.Empty : node.InnerText.Trim();
                if (type == "1")
                {
                    XmlNode nodeip = doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYIP");
                    XmlNode nodeport = doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYPORT");
                    XmlNode nodeusername = doc.SelectSingleNode("SOHS/PROXY_HOST/USERNAME");
                    XmlNode nodepassword = doc.SelectSingleNode("SOHS/PROXY_HOST/PASSWORD");
                    string ip = nodeip == null ? string.Empty : nodeip.InnerText.Trim();
                    string port = nodeport == null ? string.Empty : nodeport.InnerText.Trim();
                    string username = nodeusername == null ? string.Empty : StrategyStudio.Common.CommonFunction.AESBase64Decrypt(nodeusername.InnerText.Trim(), "USERNAME");
                    string password = nodepassword == null ? string.Empty : StrategyStudio.Common.CommonFunction.AESBase64Decrypt(nodepassword.InnerText.Trim(), "PASSWORD");
                    // An empty IP or port returns null. A port that is present but not numeric
                    // leaves ipport at 0, which is then passed to WebProxy.
                    if (string.IsNullOrEmpty(ip) || string.IsNullOrEmpty(port))
                    {
                        log.Info("WebServices代理地址或断口为空，无法设置代理");
                        return null;
                    }
                    int ipport;
                    int.TryParse(port, out ipport);
                    System.Net.WebProxy proxy = new System.Net.WebProxy(ip, ipport);
                    if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                    {
                        proxy.Credentials = new System.Net.NetworkCredential(username, password);
                    }
                    return proxy;
                }
                return null;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }



        }
    }
}
