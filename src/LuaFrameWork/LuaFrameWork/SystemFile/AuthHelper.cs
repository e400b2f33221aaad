/*
 * Builds tag=value authentication requests, sends them through a native library and parses the
 * replies. AuthHelperConfig.InitData loads settings from ClientConfig.xml, then GetInstance
 * initializes the library once and records whether that worked. Each public Get...MsgInfo method
 * joins three parts: a standard header (tags 35, 49, 56, 34, 52), a request block (9000-9004) and
 * a body of its own tags, with the text <SOH> ending each field. Request swaps <SOH> for the 0x01
 * byte, calls the library and turns the reply back into <SOH> text. Callers feed ResponseMsg to
 * GetResponseInfo and CheckResponseResult, which read tag 9101 for success and 9102 for the
 * failure reason.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LuaFrameWork.SystemFile;
using log4net;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Windows.Forms;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Management;

namespace LuaFrameWork.SystemFile
{
    public class AuthHelper
    {
        #region 静态数据
        /// <summary>
        /// Single shared instance, created lazily by GetInstance; it stays null until the first
        /// call.
        /// </summary>
        private static AuthHelper m_AuthHelper = null;
        protected static readonly ILog log = LogManager.GetLogger( MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Header template: GetStandardMsgHeadInfo fills in the message type, the sender ID twice
        /// (tags 49 and 56), the next sequence number and a local timestamp.
        /// </summary>
        private const string STANDARDMSG = "35={0}<SOH>49={1}<SOH>56={2}<SOH>34={3}<SOH>52={4}<SOH>";
        private const string REQUESTMSG = "9000={0}<SOH>9001={1}<SOH>9002={2}<SOH>9003={3}<SOH>";
        /// <summary>
        /// Same as REQUESTMSG plus tag 9004; GetRequestMsgInfo chooses it when localMac is not the
        /// empty string.
        /// </summary>
        private const string REQUESTMSG_MAC = "9000={0}<SOH>9001={1}<SOH>9002={2}<SOH>9003={3}<SOH>9004={4}<SOH>";
        private const string LINKMSG = "9299={0}<SOH>";
        private const string AUTHPWDMSG_9201 = "9201={0}<SOH>";
        private const string AUTHPWDMSG = "9201={0}<SOH>9206={1}<SOH>9401={2}<SOH>";
        private const string AUTHPWDMSG_9201_9401 = "9201={0}<SOH>9401={1}<SOH>";
        private const string CHANGEPWDMSG = "9201={0}<SOH>9202={1}<SOH>";
        private const string ADDUSERMSG = "9209={0}<SOH>9201={1}<SOH>9210={2}<SOH>";
        private const string DYNPWDMSG = "9203={0}<SOH>9401={1}<SOH>";
        private const string AUTHCERTMSG = "9204={0}<SOH>9401={1}<SOH>";
        private const string BINDCERTMSG = "9204={0}<SOH>";

        /// <summary>
        /// True only when ASInit returned 0; CheckLinkServerSuccess reads it before certificate
        /// requests.
        /// </summary>
        private bool m_LinkServerFinished;

        /// <summary>
        /// Static, so one counter is shared by every message the process builds and is never reset.
        /// </summary>
        private static int m_seqNum = 0;
        #endregion

        #region 属性
        public int SeqNum
        {
            get
            {
                // Reading the property has a side effect, because each get consumes a number.
                // Starting from 0, the first header gets 34=1 and the second gets 34=2.
                m_seqNum++;
                return m_seqNum;
            }
        }
        #endregion

        #region 构造函数及初始化
        //外部用，初始化
        public static AuthHelper GetInstance()
        {
            // Order matters: the instance is stored first, then InitData loads Ipport, and only
            // then does InitLib pass Ipport to ASInit. Because the field is set before InitData
            // runs, an exception from InitData reaches the caller. Later calls then return the
            // same instance with the link flag left false.
            if (AuthHelper.m_AuthHelper == null)
            {
                m_AuthHelper = new AuthHelper();
                AuthHelperConfig.InitData();
                m_AuthHelper.m_LinkServerFinished = m_AuthHelper.InitLib();
            }

            return m_AuthHelper;
        }

        /// <summary>
        /// The flag it reads is set when the native library initializes successfully in
        /// GetInstance, so callers fail here if that initialization failed.
        /// </summary>
        private bool CheckLinkServerSuccess()
        {
            if (!m_AuthHelper.m_LinkServerFinished)
            {
                BaseMessageBox.Show("连接认证服务器失败！", CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Information);
            }

            return m_AuthHelper.m_LinkServerFinished;
        }

        private bool InitLib()
        {
            try
            {
                // ASInit returns 0 on success. Any other code, or an exception such as a failure
                // to load the library, leaves the link flag false.
                int result = MethodFormCppDll.ASInit("test", AuthHelperConfig.Ipport);

                log.InfoFormat("InitLib : param:{0} result :{1}", AuthHelperConfig.Ipport, result);

                return result == 0 ? true : false;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 转换成Utf8编码字符串
        /// </summary>
        /// <param name="unicodeString"></param>
        /// <returns></returns>
        private byte[] ConverntToUTF8Bytes(string unicodeString)
        {
            // Encodes the string to UTF-16 and converts that to UTF-8, so the result equals
            // Encoding.UTF8.GetBytes(unicodeString).
            Encoding utf8 = Encoding.UTF8;
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(unicodeString);
            byte[] resultBytes = Encoding.Convert(unicode,utf8, unicodeBytes);
            return resultBytes;
        }
        #endregion

        #region 请求的消息处理  
        /// <summary>
        /// Sends one finished message and wraps the native return code together with the decoded
        /// reply. Codes -1, -2 and -3 also raise a message box, but the info object is still
        /// returned so the caller can read Result. Any exception is logged and yields null.
        /// </summary>
        private AuthResultInfo Request(string requestInfo)
        {
            try
            {
                log.InfoFormat("begin Request:responseMsg :{0}", MaskSecrets(requestInfo));
                // The reply buffer is 4096 bytes and its length is passed alongside it; the last
                // argument, 3000, goes to ASRequest unchanged.
                byte[] responseBytes = new byte[4096];

                //将<SOH>替换为符号\x0001
                requestInfo = requestInfo.Replace("<SOH>", "\x0001");
                int result = MethodFormCppDll.ASRequest(requestInfo, responseBytes, 4096, 3000);

                //转换成c#可识别的字符串
                string responseMsg = System.Text.Encoding.Default.GetString(responseBytes);

                //将服务器发回的\x0001置换回<SOH>
                responseMsg = responseMsg.Replace("\x0001", "<SOH>");

                // The whole buffer is decoded with the system ANSI code page, so bytes past the
                // reply remain as '\0' characters after the last <SOH>. GetResponseInfo drops that
                // tail because it contains no '='.
                AuthResultInfo info = new AuthResultInfo(result, responseMsg);

                // Only these three codes produce a message; any other nonzero code is returned
                // silently.
                switch (result)
                {
                    case -1:
                        BaseMessageBox.Show("请求数据有误", CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        break;
                    case -2:
                        BaseMessageBox.Show("参数pszRequest为空字符串", CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        break;
                    case -3:
                        BaseMessageBox.Show("超时！", CommonClass.DtsMsgTitle,MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                        break;
                    default:
                        break;
                }

                log.InfoFormat("end Request: param:{0} result :{1} responseMsg :{2}", MaskSecrets(requestInfo), result, responseMsg);

                return info;
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// Hides the values of tags 9201, 9202 and 9203 before logging. A tag counts only at the
        /// start of the string or right after &lt;SOH&gt; or 0x01, and its value runs lazily up to
        /// the next separator or the end. Example: 9001=u1&lt;SOH&gt;9201=abc&lt;SOH&gt; becomes
        /// 9001=u1&lt;SOH&gt;9201=***&lt;SOH&gt;, while 19201=x is left alone because no separator
        /// comes before it.
        /// </summary>
        private static string MaskSecrets(string msg)
        {
            // Null and empty input come back unchanged instead of reaching Regex.Replace, which
            // throws on null.
            if (string.IsNullOrEmpty(msg))
            {
                return msg;
            }
            return Regex.Replace(msg, "(^|<SOH>|\u0001)(920[123])=.*?(?=<SOH>|\u0001|$)", "$1$2=***");
        }
        #endregion

        #region 各种消息类型构造
        /// <summary>
        /// Example: type UA900, sender S and counter at 4 give
        /// 35=UA900&lt;SOH&gt;49=S&lt;SOH&gt;56=S&lt;SOH&gt;34=5&lt;SOH&gt;52=&lt;local time as
        /// yyyyMMdd-HH:mm:ss&gt;&lt;SOH&gt;.
        /// </summary>
        private string GetStandardMsgHeadInfo(string msgType)
        {

            string msgHead = string.Format(AuthHelper.STANDARDMSG, msgType, AuthHelperConfig.SenderComplID, AuthHelperConfig.SenderComplID, this.SeqNum, System.DateTime.Now.ToString("yyyyMMdd-HH:mm:ss"));

            return msgHead;
        }

        private string GetStandardMsgEndInfo()
        {
            return "";
        }

        /// <summary>
        /// Returns the header plus the request block; callers append their own body. Tag 9003
        /// carries the address from the native GetLocalIPAddress. A null localMac also takes the
        /// 9004 branch, since null != "" is true, and formats 9004 as empty.
        /// </summary>
        private string GetRequestMsgInfo(string account, string msgType,string localMac)
        {
            string msgContent="";
            if (localMac != "")
            {
                msgContent = string.Format(AuthHelper.REQUESTMSG_MAC, AuthHelperConfig.Version, account, AuthHelperConfig.Yybid, GetLocalIPV4IP(),localMac);
            }
            else
            {
                msgContent = string.Format(AuthHelper.REQUESTMSG, AuthHelperConfig.Version, account, AuthHelperConfig.Yybid, GetLocalIPV4IP());
            }
            string msgHead = GetStandardMsgHeadInfo(msgType);
            string msgInfo = msgHead + msgContent;
            log.InfoFormat("GetRequestMsgInfo msgInfo:{0}", msgInfo);
            return msgInfo;
        }

        /// <summary>
        /// The 9299 body follows the request block, so the message reads header, 9000-9003, then
        /// 9299=LinkStr.
        /// </summary>
        public AuthResultInfo GetLinkMsgInfo(string account)
        {
            string msgContent = string.Format(AuthHelper.LINKMSG, AuthHelperConfig.LinkStr);
            string msgContent1 = GetRequestMsgInfo(account, "UA900","");
            string msgInfo = msgContent1 + msgContent;
            log.InfoFormat("GetLinkMsgInfo msgInfo:{0}", msgInfo);
            AuthResultInfo result = this.Request(msgInfo);
            return result;
        }

        /// <summary>
        /// Makes two round trips. A UA900 link request must come back with 9101=0 before the UA901
        /// request carrying 9201 is sent. If the link is refused, CheckResponseResult has already
        /// shown the reason and this returns null.
        /// </summary>
        public AuthResultInfo GetAuthPWDMsgInfo(string account,string authpwd)
        {
            AuthResultInfo linkresult = this.GetLinkMsgInfo(account);
            // GetInstance returns this same singleton, so these calls act on the current object.
            Dictionary<string, string> linkResultInfo = AuthHelper.GetInstance().GetResponseInfo(linkresult.ResponseMsg);
            if (!AuthHelper.GetInstance().CheckResponseResult(linkResultInfo))
            {
                return null;
            }

            string msgContent = string.Format(AuthHelper.AUTHPWDMSG_9201, authpwd);
            string msgHeadEnd = GetRequestMsgInfo(account, "UA901","");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetAuthPWDMsgInfo msgInfo:{0}", MaskSecrets(msgInfo));
            return this.Request(msgInfo);
        }

        /// <summary>
        /// 获得修改密码的消息
        /// </summary>
        /// <param name="authpwd">原密码</param>
        /// <param name="newpwd">新密码</param>
        /// <returns></returns>
        public AuthResultInfo GetChangePWDMsgInfo(string accountcode,string authpwd, string newpwd)
        {
            // The first value goes in 9201 and the second in 9202, and both are masked in the log.
            string msgContent = string.Format(AuthHelper.CHANGEPWDMSG, authpwd, newpwd);
            string msgHeadEnd = GetRequestMsgInfo(accountcode, "UA902","");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetChangePWDMsgInfo msgInfo:{0}", MaskSecrets(msgInfo));
            return this.Request(msgInfo);
        }

        /// <summary>
        /// The new account is used both as the request-block account (9001) and as tag 9209.
        /// </summary>
        public AuthResultInfo GetAddUserMsgInfo(string otheraccount,string authpwd,string usertype)
        {
            string msgContent = string.Format(AuthHelper.ADDUSERMSG,otheraccount, authpwd, usertype);
            string msgHeadEnd = GetRequestMsgInfo(otheraccount, "UA909","");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetAddUserMsgInfo msgInfo:{0}", MaskSecrets(msgInfo));
            return this.Request(msgInfo);
        }

        public AuthResultInfo GetDynPWDMsgInfo(string account,string dynpwd,string markflag)
        {
            string msgContent = string.Format(AuthHelper.DYNPWDMSG, dynpwd,markflag);
            // Passing "0" as localMac selects the request variant, so 9004=0 is sent.
            string msgHeadEnd = GetRequestMsgInfo(account, "UA903", "0");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetDynPWDMsgInfo     msgInfo:{0}", MaskSecrets(msgInfo));
            AuthResultInfo registerresult = this.Request(msgInfo); 

            return registerresult;
        }

        public AuthResultInfo GetAuthCertMsgInfo(string accountcode, string thcumb,string markflag)
        {
            // The two certificate requests check the link flag first; if ASInit failed, they show
            // a message box and return null before building anything.
            if (!CheckLinkServerSuccess())
            {
                return null;
            }

            string msgContent = string.Format(AuthHelper.AUTHCERTMSG, thcumb, markflag);
            string msgHeadEnd = GetRequestMsgInfo(accountcode, "UA902","");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetAuthCertMsgInfo msgInfo:{0}", msgInfo);
            return this.Request(msgInfo);
        }

        public AuthResultInfo GetBindCertMsgInfo(string accountcode, string thcumb)
        {
            if (!CheckLinkServerSuccess())
            {
                return null;
            }

            string msgContent = string.Format(AuthHelper.BINDCERTMSG, thcumb);
            string msgHeadEnd = GetRequestMsgInfo(accountcode, "UA905","");
            string msgInfo = msgHeadEnd + msgContent;
            log.InfoFormat("GetBindCertMsgInfo msgInfo:{0}", msgInfo);
            return this.Request(msgInfo);
        }

        /// <summary>
        /// Sends only the header and request block, with no body. The MAC goes in 9004 when
        /// GetLocalMAC finds one; an empty result leaves the tag out.
        /// </summary>
        public AuthResultInfo GetBindHardMsgInfo(string accountcode)
        {
            string localMac = GetLocalMAC();

            string msgHeadEnd = GetRequestMsgInfo(accountcode, "UA906",localMac);
            log.InfoFormat("GetBindHardMsgInfo msgInfo:{0}", msgHeadEnd);
            return this.Request(msgHeadEnd);
        }

        public AuthResultInfo GetLinkTestMsgInfo(string account)
        {
            // Header and request block only; this and GetShowIPMsgInfo differ just in message
            // type.
            string msgHeadEnd = GetRequestMsgInfo(account, "UA999","");
            log.InfoFormat("GetLinkTestMsgInfo msgInfo:{0}", msgHeadEnd);
            return this.Request(msgHeadEnd);
        }

        public AuthResultInfo GetShowIPMsgInfo(string account)
        {
            string msgHeadEnd = GetRequestMsgInfo(account, "UA907","");
            log.InfoFormat("GetShowIPMsgInfo msgInfo:{0}", msgHeadEnd);
            return this.Request(msgHeadEnd);
        }
        #endregion

        #region 返回数据处理

        /// <summary>
        /// Turns a reply into a tag-to-value map. A piece between &lt;SOH&gt; markers is kept only
        /// when it splits into exactly two parts on '=', so empty pieces, the '\0' tail and values
        /// containing '=' are dropped. Example: 9101=1&lt;SOH&gt;9102=-4&lt;SOH&gt; gives {9101: 1,
        /// 9102: -4}. A tag that appears twice makes Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string, string> GetResponseInfo(string responseStr)
        {
            Regex regex = new Regex("<SOH>");
            string[] strtemp =regex.Split(responseStr);

            Dictionary<string, string> resultInfo = new Dictionary<string, string>();
            foreach (string str in strtemp)
            {
                string[] temp = str.Split(new char[] { '=' });
                if (temp.Length == 2)
                {
                    resultInfo.Add(temp[0], temp[1]);
                }
            }

            return resultInfo;
        }
        #endregion

        #region 工具化方法

        private string GetLocalIPV4IP()
        {
            // The address comes from the native library and is logged each time a request block is
            // built.
            string localipvp4 = MethodFormCppDll.GetLocalIPAddress();
            log.InfoFormat("LocalIp :{0}", localipvp4);
            return localipvp4;
        }


        /// <summary>
        /// 获取本地网卡Mac地址
        /// </summary>
        /// <returns></returns>
        public string GetLocalMAC()
        {
            // Each IP-enabled adapter overwrites the result, so the last one enumerated wins; if
            // there is none, the empty string is returned.
            string mac = "";

            ManagementClass search = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection searchResult = search.GetInstances();
            foreach (ManagementObject result in searchResult)
            {
                if ((bool)result["IPEnabled"] == true)
                {
                    mac = result["MACAddress"].ToString();
                }

            }

            return mac;
        }


        /// <summary>
        /// Uses the same codes as Request; any other value shows a box with an empty message.
        /// </summary>
        public void ShowRequestError(int requestResult)
        {
            string message="";
            if (requestResult == -1)
            {
                message = "请求数据有误！";
            }
            else if (requestResult == -2)
            {
                message = "参数pszRequest为空字符串!";
            }
            else if (requestResult == -3)
            {
                message = "请求数据超时！";
            }

            BaseMessageBox.Show(message,CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// Success means tag 9101 is present and equals "0". Any other 9101 value returns false
        /// after showing the text for a known 9102 code, or the raw 9102 value otherwise; without
        /// 9102, the failure is silent. A reply with no 9101 also returns false without a message.
        /// </summary>
        public bool CheckResponseResult(Dictionary<string, string> responseInfo)
        {
            if (responseInfo.ContainsKey("9101")&& responseInfo["9101"] != "0")
            {
                if (responseInfo.ContainsKey("9102"))
                {
                    switch (responseInfo["9102"])
                    {
                        case "-1":
                            BaseMessageBox.Show("安全密码认证失败", CommonClass.DtsMsgTitle, MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                            break;
                        case "-2":
                            BaseMessageBox.Show("动态口令认证失败", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case "-3":
                            BaseMessageBox.Show("证书指纹认证失败", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case "-4":
                            BaseMessageBox.Show("登录账号不存在", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        case "-5":
                            BaseMessageBox.Show("用户进行了硬件绑定，当前客户端不允许登录", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                        default:
                            BaseMessageBox.Show(responseInfo["9102"], CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            break;
                    }
                }
                return false;
            }
            else if (responseInfo.ContainsKey("9101")&&responseInfo["9101"]== "0")
            { 
                return true;
            }
            else if (!responseInfo.ContainsKey("9101"))
            {
                return false;
            }
            return true;
            
        }
        #endregion



    }

    /// <summary>
    /// Pairs the ASRequest return code with the decoded reply text in &lt;SOH&gt; form.
    /// </summary>
    public class AuthResultInfo
    {
        public int Result { get { return m_Result; } set { m_Result = value; } }
        public string ResponseMsg { get { return m_ResponseMsg; } set { m_ResponseMsg = value; } }
        public AuthResultInfo(int result, string responseMsg)
        {
            m_Result = result;
            m_ResponseMsg = responseMsg;
        }

        private int m_Result;
        private string m_ResponseMsg = "";
    }

    /// <summary>
    /// Plain holder whose string properties all default to empty.
    /// </summary>
    public class LoginAuthInfo
    {
        public string LastTime { get { return m_lastTime; } set { m_lastTime = value; } }
        public string LastIP { get { return m_lastIP; } set { m_lastIP = value; } }
        public string LastSource { get { return m_lastSource; } set { m_lastSource = value; } }
        public string LastVersion { get { return m_lastVersion; } set { m_lastVersion = value; } }
        public string LastMac { get { return m_lastMac; } set { m_lastMac = value; } }
        public string LoginCnt { get { return m_loginCnt; } set { m_loginCnt = value; } }
        public string LoginType { get { return m_loginType; } set { m_loginType = value; } }

        private string m_lastTime="";
        private string m_lastIP="";
        private string m_lastSource="";
        private string m_lastVersion="";
        private string m_lastMac="";
        private string m_loginCnt="";
        private string m_loginType="";
    }

    /// <summary>
    /// Process-wide settings used to build messages; the field initializers are the values kept
    /// when ClientConfig.xml lacks an element.
    /// </summary>
    public class AuthHelperConfig
    {
        private static string m_ipport = "";
        private static string m_linkStr="STEP_TORNERIA_ASK_LINK";
        private static string m_senderComplID="garvitia";
        private static string m_version = "V1.51";
        private static string m_markflag = "10";
        private static string m_authType = "2";
        private static string m_yybid = "9999";

        #region 外部属性
        public static string Ipport { get { return m_ipport; } set { m_ipport = value; } }
        public static string LinkStr { get { return m_linkStr; } set { m_linkStr = value; } }
        public static string SenderComplID { get { return m_senderComplID; } set { m_senderComplID = value; } }
        public static string Version { get { return m_version; } set { m_version = value; } }
        public static string Markflag { get { return m_markflag; } set { m_markflag = value; } }
        public static string AuthType { get { return m_authType; } set { m_authType = value; } }
        public static string Yybid { get { return m_yybid; } set { m_yybid = value; } }

        #endregion

        /// <summary>
        /// Loads ClientConfig.xml from the application folder and overwrites each setting whose
        /// element exists under SOHS/AUTHCONFIG, using only the first match. Setting XmlResolver to
        /// null stops external DTDs and entities from being fetched. If the file is missing or
        /// malformed, Load throws before any setting changes.
        /// </summary>
        public static void InitData()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(Application.StartupPath + @"\ClientConfig.xml");
            System.Xml.XmlNodeList xnl = doc.SelectNodes("SOHS/AUTHCONFIG/IPPORT");
            if (xnl.Count > 0)
            {
                // InnerXml keeps any markup and escaped entities as they are written, for example
                // "&amp;" stays "&amp;".
                m_ipport = xnl[0].InnerXml;
            }

            System.Xml.XmlNodeList xnl1 = doc.SelectNodes("SOHS/AUTHCONFIG/LINKSTR");
            if (xnl1.Count > 0)
            {
                m_linkStr = xnl1[0].InnerXml;
            }


            System.Xml.XmlNodeList xnl2 = doc.SelectNodes("SOHS/AUTHCONFIG/SENDERCOMPLID");
            if (xnl2.Count > 0)
            {
                m_senderComplID = xnl2[0].InnerXml;
            }

            System.Xml.XmlNodeList xnl3 = doc.SelectNodes("SOHS/AUTHCONFIG/VERSION");
            if (xnl3.Count > 0)
            {
                m_version = xnl3[0].InnerXml;
            }

            System.Xml.XmlNodeList xnl4 = doc.SelectNodes("SOHS/AUTHCONFIG/MARKFLAG");
            if (xnl4.Count > 0)
            {
                m_markflag = xnl4[0].InnerXml;
            }


            System.Xml.XmlNodeList xnl5 = doc.SelectNodes("SOHS/AUTHCONFIG/AUTHTYPE");
            if (xnl5.Count > 0)
            {
                m_authType = xnl5[0].InnerXml;
            }


            System.Xml.XmlNodeList xnl6 = doc.SelectNodes("SOHS/AUTHCONFIG/YYBID");
            if (xnl6.Count > 0)
            {
                m_yybid = xnl6[0].InnerXml;
            }
        }
    }
}
