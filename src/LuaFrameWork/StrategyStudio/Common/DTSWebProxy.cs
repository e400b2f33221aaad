/*
 * Tests whether the HTTP proxy named in a configuration file can reach the web service.
 * connectProxyServer connects to the proxy over TCP, sends a CONNECT request for the service's
 * host and port, and judges the first reply. It returns true for a 200 status or an "established"
 * reply, and otherwise false with a message in error. Exceptions are caught and reported the same
 * way, so the method does not throw.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace StrategyStudio.Common
{
    /// <summary>
    /// 按代理配置文件(SOHS/PROXY_HOST)检查HTTP代理是否可用：连接代理，请求CONNECT到web服务的主机
    /// </summary>
    public class DTSWebProxy
    {
        private readonly string configFile;

        public DTSWebProxy(string configFile)
        {
            this.configFile = configFile;
        }

        public bool connectProxyServer(out string error)
        {
            error = string.Empty;
            WebProxy proxy = WebServices.GetWebProxy(configFile);
            if (proxy == null || proxy.Address == null)
            {
                error = "代理配置不完整。";
                return false;
            }
            Uri service = new Uri(Properties.Settings.Default.StrategyStudio_WebServicesInterface_WebServices4SLSM);
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // Wait returns false once 5000 ms pass without a connection, and that is
                    // reported as no response.
                    if (!client.ConnectAsync(proxy.Address.Host, proxy.Address.Port).Wait(5000))
                    {
                        error = "代理服务器没有响应。";
                        return false;
                    }
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 5000;
                    string auth = string.Empty;
                    NetworkCredential credential = proxy.Credentials as NetworkCredential;
                    if (credential != null)
                    {
                        // Basic scheme: the user name and password are joined by a colon, encoded
                        // with the system default code page, then Base64-encoded.
                        auth = "Proxy-authorization:basic " + Convert.ToBase64String(Encoding.Default.GetBytes(credential.UserName + ":" + credential.Password));
                    }
                    byte[] request = Encoding.ASCII.GetBytes(string.Format("CONNECT {0}:{1} HTTP/1.1\r\n{2}\r\n\r\n", service.Host, service.Port, auth));
                    stream.Write(request, 0, request.Length);
                    byte[] buffer = new byte[256];
                    // There is one read of at most 256 bytes, and the reply is lower-cased; a read
                    // that times out after 5000 ms throws into the catch block.
                    string reply = Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)).ToLower();
                    // Example: "HTTP/1.1 200 Connection established" passes both tests, while
                    // "HTTP/1.0 200 OK" passes only the second, because the text after its first
                    // space starts with 200.
                    if (reply.IndexOf("connection established") > 0 || (reply.StartsWith("http/", StringComparison.Ordinal) && reply.IndexOf(' ') > 0 && reply.Substring(reply.IndexOf(' ') + 1).StartsWith("200", StringComparison.Ordinal)))
                    {
                        return true;
                    }
                    error = reply.IndexOf("unauthorized") > 0 ? "代理认证失败,ip限制、用户名或密码错误。" : "代理服务器返回：" + reply;
                    return false;
                }
            }
            catch (Exception ex)
            {
                error = "连接代理服务器失败：" + ex.Message;
                return false;
            }
        }
    }
}
