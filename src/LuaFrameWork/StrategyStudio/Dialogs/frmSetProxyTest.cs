/*
 * Tests a proxy by connecting to it on a background thread and showing the outcome in the label.
 * Load starts the thread, which resolves the proxy host and starts an asynchronous connect. The
 * connect callback signals a shared ManualResetEvent, and the thread waits up to 6 seconds for it.
 * For proxy type 1 the thread then sends an HTTP CONNECT for the target host and port and
 * classifies the reply. Messages reach the label through BeginInvoke, because the worker thread
 * must not set control text directly; closing the form aborts the worker.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Collections;
using System.Net;
using System.IO;

namespace StrategyStudio.Dialogs
{
    public partial class frmSetProxyTest : Form
    {
        /// <summary>
        /// Connection settings stored by the constructor and read later by Load and the worker
        /// thread.
        /// </summary>
        private int _proxytype;
        private string _proxyip;
        private int _proxyport;
        private string _username;
        private string _password;
        private string _hostip;
        private int _hostport;

        private Thread m_th;
        /// <summary>
        /// Shared by the worker thread and the connect callback: it is reset before connecting, set
        /// by the callback, and waited on with a timeout.
        /// </summary>
        private ManualResetEvent TimeoutObject;

        public frmSetProxyTest(int proxytype, string proxyip, int proxyport, string username, string password, string hostip, int hostport)
        {
            InitializeComponent();
            _proxytype = proxytype;
            _proxyip = proxyip;
            _proxyport = proxyport;
            _username = username;
            _password = password;
            _hostip = hostip;
            _hostport = hostport;
        }
        private void frmSetProxyTest_Load(object sender, EventArgs e)
        {
            string title = string.Format("正在连接<{0}:{1}>,请稍等", _proxyip, _proxyport);
            this.labInfo.Text = title;
            // The event must exist before the thread starts, because connectProxyServer resets it
            // straight away.
            TimeoutObject = new ManualResetEvent(false);
            m_th = new Thread(ProxyTestProc);
            m_th.IsBackground = true;
            m_th.Start();

        }

        private void ProxyTestProc()
        {
            connectProxyServer();
        }

        private void connectProxyServer()
        {
            TimeoutObject.Reset();
            Socket s = null;
            IPAddress ip = null;
            try
            {
                // Only the first resolved address is used; any resolution error is reported as a
                // bad address and the thread ends.
                ip = Dns.Resolve(_proxyip).AddressList[0];
            }
            catch
            {
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：ip地址错误。" });
                return;
            }
            try
            {
                //创建tcp/ip流套接字
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                //连接到代理服务器
                s.BeginConnect(ip, _proxyport, new AsyncCallback(ConnCallBackMethod), s);
                // The connect callback fires on failure as well as success, so true only means the
                // attempt finished within 6 seconds; a refused connection leaves the socket
                // unconnected.
                if (TimeoutObject.WaitOne(6000, false))
                {
                    if (s.Connected)
                        proxy(s);
                    else
                        labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：连接代理服务器失败。" });
                }
                else
                {
                    labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：代理服务器没有响应。" });
                }
            }
            catch
            {
                // An exception from socket creation, the connect or the handshake ends the thread
                // with no new message, so the label keeps its previous text.
                return;
            }
            s.Close();

        }

        private void ConnCallBackMethod(IAsyncResult asyncresult)
        {
            // Ends the connect, then signals the waiting thread.
            Socket sock = (Socket)asyncresult.AsyncState;
            try
            {
                // EndConnect throws when the connect fails. The exception is swallowed so that Set
                // still runs and the waiting thread wakes to check s.Connected.
                sock.EndConnect(asyncresult);
            }
            catch
            {
            }
            TimeoutObject.Set();
        }

        private void proxy(Socket s)
        {
            int type = _proxytype;
            // Only type 1 has a handshake (HTTP); any other value is reported as an unknown proxy
            // test.
            switch (type)
            {
                case 1:
                    HandShakeWithHTTP(s);
                    break;
                default:
                    labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：未知代理测试。" });
                    break;
            }
        }

        //与HTTP代理协商  //http://tools.ietf.org/html/draft-luotonen-web-proxy-tunneling-01
        private void HandShakeWithHTTP(Socket s)
        {
            string proxyauthorization = "";
            // Credentials are added when either field is non-empty; for example, user "a" with an
            // empty password encodes "a:".
            if ((_username.Length > 0) || (_password.Length > 0))
            {
                string user = string.Format("{0}:{1}", _username, _password);
                byte[] bytesbase64 = System.Text.Encoding.Default.GetBytes(user);
                proxyauthorization = string.Format("Proxy-authorization:basic {0}", Convert.ToBase64String(bytesbase64));
            }
            string sendContent;
            byte[] sendBytes;
            try
            {
                // The request is the CONNECT line, then the authorization line (empty when there
                // are no credentials), then the blank line that ends the headers.
                sendContent = string.Format("CONNECT {0}:{1} HTTP/1.1\r\n{2}\r\n\r\n", _hostip, _hostport, proxyauthorization);
                // The string's character count is passed as the buffer size.
                sendBytes = stringTobytes(sendContent, sendContent.Length);
                s.Send(sendBytes);
            }
            catch
            {
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：发送连接命令失败。" });
                return;
            }
            // A single Receive reads at most 256 bytes, which is enough for the status line.
            byte[] bytes = new byte[256];
            try
            {
                if (IsSocketRead(s))
                {
                    s.Receive(bytes);
                }
                else
                {
                    labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：接收代理服务器响应超时。" });
                    return;
                }
            }
            catch (Exception ex)
            {
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：接收代理服务器响应失败,\n" + ex.Message });
                return;
            }

            // Bytes that were not filled stay zero and decode as NUL characters. Lowercasing makes
            // the text checks below case-insensitive.
            string result = Encoding.UTF8.GetString(bytes);
            result = result.ToLower();

            // Matches a 200 status code or the lowercased reason phrase, e.g. "HTTP/1.0 200 Connection established".
            if (result.IndexOf("connection established") > 0 || (result.StartsWith("http/", StringComparison.Ordinal) && result.IndexOf(' ') > 0 && result.Substring(result.IndexOf(' ') + 1).StartsWith("200", StringComparison.Ordinal)))
            {
                // Traced example: "http/1.1 407 proxy authentication required" fails this branch,
                // because the text after the first space starts with "407", not "200".
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：成功！HTTP代理服务器可用。\n" });
            }
            else if (result.IndexOf("unauthorized") > 0)
            {
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：认证失败,用户名或密码错误。" });
            }
            else
            {
                labInfo.BeginInvoke(new MyDelegate(LabelValue), new object[] { labInfo, "测试结果：失败！\n失败原因：未知错误,请检查hostip和端口是否正确" });
            }

        }

        /// <summary>
        /// The signature matches LabelValue, so BeginInvoke can run the label update on the UI
        /// thread.
        /// </summary>
        public delegate void MyDelegate(Label lab, string value);
        public void LabelValue(Label lab, string value)
        {
            lab.Text = value;
        }

        private void frmSetProxyTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_th != null)
            {
                // Aborting stops the worker if it is still waiting or receiving when the dialog
                // closes.
                m_th.Abort();
            }
        }

        //把string转成byte数组，避免出现乱码
        public byte[] stringTobytes(string str, int nSize)
        {
            byte[] strbyte = System.Text.Encoding.Default.GetBytes(str);
            // The result is always nSize long: encoded bytes are copied up to nSize and the rest
            // are zero-filled; "ab" with nSize 4 gives a, b, 0, 0.
            byte[] returnbytes = new byte[nSize];
            for (int i = 0; i < nSize; i++)
            {
                if (i < strbyte.Length)
                    returnbytes[i] = strbyte[i];
                else
                    returnbytes[i] = 0;
            }
            return returnbytes;
        }

        private bool IsSocketRead(Socket s)
        {
            ArrayList LList = new ArrayList(1);
            for (int i = 0; i < 3; i++)
            {
                // The socket is added again on each pass because Select removes sockets that are
                // not readable, leaving the list empty.
                LList.Add(s);
                // Select's timeout is in microseconds, so each poll waits 1 ms. With the 1-second
                // sleep, the three tries span about 3 seconds before the method reports a timeout.
                Socket.Select(LList, null, null, 1000);
                if (LList.Count > 0)
                {
                    return true;
                }
                Thread.Sleep(1000);
            }
            return false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
