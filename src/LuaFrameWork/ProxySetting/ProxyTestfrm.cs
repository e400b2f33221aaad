/*
 * Tests whether a proxy server can be reached and, for proxy type 1, whether it accepts an HTTP
 * CONNECT tunnel to a target host, then writes the verdict into the form's label. Loading the form
 * starts a worker thread that begins an asynchronous connect and waits on a ManualResetEvent,
 * which the connect callback sets. A connected socket goes to proxy, which sends type 1 to the
 * HTTP handshake and reports any other type as an unknown test. The worker never touches the label
 * itself: every result is sent to the UI thread through BeginInvoke and LabelValue.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

namespace ProxySetting
{
    public partial class proxytestfrm : Form
    {
        /// <summary>
        /// Constructor arguments kept for the worker thread; _timeout is in seconds.
        /// </summary>
        private int _proxytype;
        private String _proxyip;
        private int _proxyport;
        private String _username;
        private String _password;
        private String _hostip;
        private int _hostport;
        private int _timeout;
        DateTime _t1;
        /// <summary>
        /// Created in Load before the worker starts, because connectProxyServer calls Reset on it
        /// at once.
        /// </summary>
        private ManualResetEvent TimeoutObject = null;
        /// <summary>
        /// Signature of LabelValue, so label updates can be queued to the UI thread with
        /// BeginInvoke.
        /// </summary>
        public delegate void MyDelegate(Label lab, string value);

        public proxytestfrm(int proxytype, String proxyip, int proxyport, String username, String password, String hostip, int hostport, int timeout)
        {
            InitializeComponent();
            _proxytype = proxytype;
            _proxyip = proxyip;
            _proxyport = proxyport;
            _username = username;
            _password = password;

            _hostip = hostip;
            _hostport = hostport;
            _timeout = timeout;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        Thread m_th;
        private void proxytestfrm_Load(object sender, EventArgs e)
        {
            string str=string.Format("正在连接<{0}:{1}>,请稍等",_proxyip,_proxyport);
            this.labInfo.Text = str;
            TimeoutObject = new ManualResetEvent(false);
            //设置后台线程连接代理服务器
            m_th = new Thread(ProxyTestProc);
            m_th.Start();

        }

        private void ProxyTestProc()
        {
            connectProxyServer();
        }

        /*连接代理服务器 */        
        private void connectProxyServer()
        {
           
            // Clears any earlier signal so that WaitOne waits only for this connect attempt.
            TimeoutObject.Reset();

            Socket s = null;
            _t1 = DateTime.Now;
            string proxyip = _proxyip;
            try
            {
                s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                s.BeginConnect(proxyip, _proxyport, new AsyncCallback(ConnCallBackMethod), s);
                // Waits until the callback fires or the timeout ends; for example, _timeout 5
                // waits up to 5000 ms.
                if (TimeoutObject.WaitOne(_timeout * 1000, false))
                {
                    // The callback sets the event on failure too, so Connected tells a refused
                    // connect from a finished one.
                    if (s.Connected)
                        proxy(s);
                    else
                        this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：连接代理服务器失败。");
                }
                else
                {
                    this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：代理服务器没有响应。");
                }

            }
            catch
            {

                // Returns before Close and leaves the label showing the connecting message.
                return;
            }

            s.Close();
        }

        private void ConnCallBackMethod(IAsyncResult asyncresult)
        {
            Socket sock = (Socket)asyncresult.AsyncState;
            try
            {
                // Errors are swallowed here; the waiting thread learns the outcome from Connected
                // instead.
                sock.EndConnect(asyncresult);
            }
            catch
            {
            }
            // Set on every path so the worker wakes as soon as the attempt ends, not at the
            // timeout.
            TimeoutObject.Set();          
        }

        private void proxy(Socket s)
        {
            int t = _proxytype;                                               
            
                switch (t)
                {
                    
                    case 1:
                        HandShakeWithHTTP(s);
                        break;
                    default:
                        {
                            this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：未知代理测试。");                            
                        }
                        break;
                }
        }

        /*和HTTP代理进行握手*/       
        private void HandShakeWithHTTP(Socket s)
        {
            string pauth = "";
            // A Basic header is added when either field is non-empty; the two are joined as
            // "user:password" and Base64-encoded.
            if (_username.Length > 0 || _password.Length > 0)
            {
                string auth;
                auth = String.Format("{0}:{1}", _username, _password);
                byte[] bytes = System.Text.Encoding.Default.GetBytes(auth);
                pauth = String.Format("Proxy-authorization:basic {0}", Convert.ToBase64String(bytes));
            }
            string RequestText;
            try
            {
                // With no credentials, pauth is empty, so an empty line follows the request line
                // and ends the headers.
                RequestText = String.Format("CONNECT {0}:{1} HTTP/1.1\r\n{2}\r\n\r\n", _hostip, _hostport, pauth);
                byte[] sendText = stringTobytes(RequestText, RequestText.Length);
                s.Send(sendText);
            }
            catch
            {
                this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：发送连接命令失败。");
                return;
            }

            // Only one Receive of up to 256 bytes is made, which is enough for the status line.
            byte[] buf = new byte[256];
            try
            {
                if (IsSocketRead(s))
                {
                    s.Receive(buf);
                }
                else
                {
                    this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：接收代理服务器响应超时。");
                    return;
                }
            }
            catch (Exception ex)
            {
                this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：接收代理服务器响应失败,\n"+ex.Message);
                return;
            }

            string recvstr = System.Text.Encoding.UTF8.GetString(buf);
            recvstr = recvstr.ToLower();
            // Success either contains "connection established" or has a 200 status, e.g. "HTTP/1.1
            // 200 OK" lowercases to "http/1.1 200 ok", the first space is at 8, and the rest
            // starts with "200".
            if (recvstr.IndexOf("connection established") > 0 || (recvstr.StartsWith("http/", StringComparison.Ordinal) && recvstr.IndexOf(' ') > 0 && recvstr.Substring(recvstr.IndexOf(' ') + 1).StartsWith("200", StringComparison.Ordinal)))
            {
                this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：成功！HTTP代理服务器可用。\n");
            }
            else if(recvstr.IndexOf("unauthorized")>0)
            {
                this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：认证失败,ip限制、用户名或密码错误。");
            }
            else
            {
                // Any other reply is shown raw, lowercased, so the user can see what the server
                // sent.
                this.labInfo.BeginInvoke(new MyDelegate(LabelValue), this.labInfo, "测试结果：失败！\n失败原因：未知错误\n\n服务器返回的信息:\n"+recvstr);
            }
        }

        /// <summary>
        /// Runs on the UI thread when invoked through BeginInvoke.
        /// </summary>
        public void LabelValue(Label lab, string value)
        {
            lab.Text = value;
        }
        //关闭窗口
        private void proxytestfrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the worker if it is still waiting or reading when the window closes.
            if (m_th != null)
                m_th.Abort();
        }

        /// <summary>
        /// Encodes with the system default code page into an array of exactly nSize bytes: extra
        /// bytes are dropped and a shortfall is zero-filled, e.g. "ab" with nSize 4 gives 61 62 00
        /// 00.
        /// </summary>
        public byte[] stringTobytes(String str, int nSize)
        {            
            byte[] s = System.Text.Encoding.Default.GetBytes(str);
            byte[] sendText = new byte[nSize];            
            for (int i = 0; i < nSize; ++i)
            {
                if (i < s.Length)
                    sendText[i] = s[i];
                else
                    sendText[i] = 0;
            }

            return sendText;
        }

        private bool IsSocketRead(Socket s)
        {
            ArrayList listenList = new ArrayList(1);
            // Polls up to three times; the socket is re-added each pass because Select removes
            // sockets that are not readable.
            for (int i = 0; i < 3; i++)
            {
                listenList.Add(s);
                // The Select timeout is in microseconds, so each check waits 1 ms.
                Socket.Select(listenList, null, null, 1000);
                if (listenList.Count > 0)
                {
                    return true;
                }
                // The 1 s sleeps make the whole poll last about three seconds before it gives up.
                System.Threading.Thread.Sleep(1000);
            }
            return false;
        }

    }
}
