/*
 * Creates one shared web service client on first use and returns that same object on every later
 * call. On creation it gets a SOAP header built from today's date and CallBackClass.OwnerID, the
 * URL from CallBackClass and a timeout read from ClientConfig.xml. These values are read only
 * once, so later changes do not reach the client. Any exception during setup is logged and gives
 * null.
 */
using System;
using LuaFrameWork;
using LuaFrameWork.WebServicesInterface4SM;
using log4net;
using System.Xml;
using System.Reflection;
namespace StrategyMonitor.Server
{
    public class WebServiceHelper
    {
        protected static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private static WebServices4SLSM m_WebService = null;

        public static WebServices4SLSM GetInstance()
        {
            try
            {
                if (m_WebService == null)
                {
                    m_WebService = new WebServices4SLSM();
                    m_WebService.MySoapHeaderValue = GetWebServicesHeader();
                    m_WebService.Url = CallBackClass.WebServiceURL;
                    //将配置文件中的值用于设定WebService的超时时间
                    m_WebService.Timeout = InitWebServiceTimeout();
                }
                return m_WebService;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }
        private static MySoapHeader GetWebServicesHeader()
        {
            MySoapHeader mySoapHeader = new MySoapHeader();
            // Session is today's date as a short string, formatted by the current culture. The
            // password is always empty.
            mySoapHeader.Session = System.DateTime.Today.ToShortDateString();
            mySoapHeader.UserID = CallBackClass.OwnerID;
            mySoapHeader.Password = string.Empty;
            return mySoapHeader;
        }

        /// <summary>
        /// 从配置文件中读取WebService的超时值，或者使用缺省值
        /// </summary>
        /// <returns></returns>
        private static int InitWebServiceTimeout()
        {
            // The default of 15000 is kept when the node is missing or its text is not an integer.
            int result = 15000;
            XmlDocument xd = new XmlDocument();
            // The file is loaded from the startup directory. If it is missing or malformed, Load
            // throws, and GetInstance catches that.
            xd.Load(System.Windows.Forms.Application.StartupPath + "\\ClientConfig.xml");
            // The XPath is SOHS/WebServcieTimeOut, spelled exactly as written. For example, text "
            // 30000 " gives 30000, while "30s" keeps 15000.
            XmlNode timeOutNode = xd.SelectSingleNode("SOHS/WebServcieTimeOut");
            if (timeOutNode != null)
            {
                int tempTimeOut = 0;
                if (int.TryParse(timeOutNode.InnerText.Trim(), out tempTimeOut))
                {
                    result = tempTimeOut;
                }
            }

            return result;
        }
    }
}
