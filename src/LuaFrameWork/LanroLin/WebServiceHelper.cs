/*
 * Lazily builds one shared SOAP proxy with a fixed header. It reads the proxy's URL from the
 * config file beside this assembly and gives callers the same instance afterwards.
 */
using System;
using ObdaNor.WebReference;

namespace LanroLin
{
    public class WebServiceHelper
    {
        private static WebServices4SLSM m_WebService;
        public static WebServices4SLSM GetInstance()
        {
            try
            {
                if( m_WebService == null )
                {
                    // Set process-wide on first use, this accepts an HTTPS certificate only when
                    // no SSL policy error is reported.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors) { return errors == System.Net.Security.SslPolicyErrors.None; };
                    m_WebService = new WebServices4SLSM();
                    m_WebService.MySoapHeaderValue = GetWebServicesHeader();
                    #region 配置文件中读取地址

                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    System.Reflection.Assembly dllAss;
                    dllAss = System.Reflection.Assembly.GetExecutingAssembly(); ;
                    string assemPath = dllAss.Location;

                    // The config is looked up next to the assembly's own file, for example
                    // X.dll.config, not the host program's config.
                    doc.Load(assemPath + ".config"); // 读取的dll的路径，进入来到dll的目录下面查找它的配置文件
                    System.Xml.XmlNode node = doc.SelectSingleNode(@"configuration/applicationSettings/LanroLin.Properties.Settings/setting/value");

                    #endregion
                    // Without this node the proxy keeps its generated default Url.
                    if (node != null)
                        m_WebService.Url = node.InnerText;
                    // The proxy Timeout is in milliseconds, so each call gives up after one
                    // second.
                    m_WebService.Timeout = 1000;//超时时间
                }
                return m_WebService;
            }
            catch (Exception)
            {
                // If loading the config throws after the proxy was created, this call returns
                // null, but m_WebService stays set, so the next call returns that proxy.
                return null;
            }
        }
        private static MySoapHeader GetWebServicesHeader()
        {
            MySoapHeader header = new MySoapHeader();
            header.Session = System.DateTime.Today.ToShortDateString();
            header.UserID = "999";
            header.Password = string.Empty;
            return header;
        }
    }
}
