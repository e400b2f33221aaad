using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ProxySetting;
using Xunit;

namespace Tools.Tests
{
    public class ProxySettingTests
    {
        /// <summary>
        /// The folder under the test binaries where the test reads the form's ProxySetting.xml and
        /// writes CommonConfig.xml.
        /// </summary>
        static readonly string ConfigDir = Path.Combine(Application.StartupPath, "Data", "CommonConfig");

        static FrmSetProxy Open()
        {
            var form = new FrmSetProxy();
            // Show returns at once, unlike ShowDialog, so the test can set controls and click
            // buttons straight after opening.
            form.Show();
            return form;
        }

        static void Fill(Form form, string ip, string port, string user, string password)
        {
            ((ComboBox)form.Controls["cbbProxyType"]).SelectedIndex = 1;
            form.Controls["txtProxyIP"].Text = ip;
            form.Controls["txtProxyPort"].Text = port;
            form.Controls["txtUserName"].Text = user;
            form.Controls["txtPassword"].Text = password;
        }

        [Fact]
        public void SavedSettingsAreReadBackWithTheCredentialsStoredEncrypted()
        {
            using (var form = Open())
            {
                Fill(form, "127.0.0.1", "3128", "trader", "secret");
                ((Button)form.Controls["btnSave"]).PerformClick();
                // The form is disposed at the end of this using block, before the file is read.
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            var doc = new XmlDocument();
            doc.Load(Path.Combine(ConfigDir, "ProxySetting.xml"));
            Assert.Equal("1", doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYTYPE").InnerText);
            Assert.Equal("3128", doc.SelectSingleNode("SOHS/PROXY_HOST/PROXYPORT").InnerText);
            // Only inequality is checked: the stored password must differ from the plain text,
            // whatever form the encryption gives it.
            Assert.NotEqual("secret", doc.SelectSingleNode("SOHS/PROXY_HOST/PASSWORD").InnerText);
            // A second form loads the saved file, so the user name, password and address must come
            // back exactly as they were typed.
            using (var form = Open())
            {
                Assert.Equal("trader", form.Controls["txtUserName"].Text);
                Assert.Equal("secret", form.Controls["txtPassword"].Text);
                Assert.Equal("127.0.0.1", form.Controls["txtProxyIP"].Text);
            }
        }

        /// <summary>
        /// An HTTP proxy on this machine that lets a CONNECT through only with the Basic
        /// credentials trader:secret.
        /// </summary>
        static TcpListener StartProxy()
        {
            // Port 0 lets the operating system choose a free port. Callers read the chosen port
            // back from LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // Clients are served one at a time. Each connection is read once, answered and
                    // closed before the next accept.
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            var buffer = new byte[1024];
                            // A single Read of at most 1024 bytes is taken as the whole request.
                            string request = Encoding.ASCII.GetString(buffer, 0, client.GetStream().Read(buffer, 0, buffer.Length));
                            // The header is matched exactly as written here, with no space after
                            // the colon. trader:secret encodes to dHJhZGVyOnNlY3JldA==.
                            string auth = "Proxy-authorization:basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes("trader:secret"));
                            // Both the CONNECT target and the credentials must match. Any other
                            // request, including one with a wrong password, gets 407.
                            string reply = request.StartsWith("CONNECT 127.0.0.1:8080 ") && request.Contains(auth)
                                ? "HTTP/1.1 200 Connection established\r\n\r\n" : "HTTP/1.1 407 Unauthorized\r\n\r\n";
                            byte[] bytes = Encoding.ASCII.GetBytes(reply);
                            client.GetStream().Write(bytes, 0, bytes.Length);
                            // The client has 200 ms to read the reply before disposing the
                            // TcpClient closes the connection.
                            Thread.Sleep(200);
                        }
                    }
                }
                catch (Exception e) when (e is SocketException || e is InvalidOperationException)
                {
                    // the listener was stopped
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        static string TestProxy(int port, string password)
        {
            Directory.CreateDirectory(ConfigDir);
            // CommonConfig.xml is rewritten before each test run, so every call starts from the
            // same web service address whatever earlier tests left in the folder.
            File.WriteAllText(Path.Combine(ConfigDir, "CommonConfig.xml"),
                "<CommonConfig><WebService>http://127.0.0.1:8080/WebServices4SLSM.asmx</WebService></CommonConfig>");
            string result = null;
            using (var form = Open())
            {
                Fill(form, "127.0.0.1", port.ToString(), "trader", password);
                // The lambda answers false for any dialog that is not a proxytestfrm, or whose
                // first label lacks the result prefix. It sets result only for the final result
                // text.
                Dialogs.While(() => ((Button)form.Controls["btnTest"]).PerformClick(), dialog =>
                {
                    if (!(dialog is proxytestfrm))
                    {
                        return false;
                    }
                    // Only the first Label in the dialog's own control collection is examined.
                    string text = dialog.Controls.OfType<Label>().First().Text;
                    if (!text.StartsWith("测试结果"))
                    {
                        return false;
                    }
                    result = text;
                    return true;
                });
            }
            // The result is null if no matching result dialog was seen.
            return result;
        }

        [Fact]
        public void ProxyTestConnectsThroughAnHttpProxyAndTellsAFailedLogIn()
        {
            TcpListener proxy = StartProxy();
            try
            {
                // The port the operating system gave the listener in StartProxy.
                int port = ((IPEndPoint)proxy.LocalEndpoint).Port;
                // The loop in StartProxy serves both calls in turn: the right password yields the
                // success text, and the wrong one gets 407, which the form reports as an
                // authentication failure.
                Assert.StartsWith("测试结果：成功", TestProxy(port, "secret"));
                Assert.Contains("认证失败", TestProxy(port, "wrong"));
            }
            finally
            {
                // Stopping the listener ends its accept loop, as the catch in StartProxy shows.
                proxy.Stop();
            }
        }

        [Fact]
        public void ProxyTestTellsAProxyThatRefusesTheConnection()
        {
            // A port of this machine where nothing listens, so the connection is refused at once.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Once Stop releases the port, nothing accepts connections on it.
            listener.Stop();

            // Here a connection failure is reported, not an authentication one, because no proxy
            // answers at all.
            Assert.Contains("连接代理服务器失败", TestProxy(port, "secret"));
        }
    }
}
