/*
 * Runs the client login: it loads server choices and saved credentials from XML files into the
 * login form's controls, connects to the chosen server, and checks the user either from a server
 * reply event or by querying the user tables directly. One shared instance, built by GetInstance
 * around the form's controls, holds the UI references and per-login state, while most results are
 * written to static fields of CallBackClass that the rest of the client reads. InitData must run
 * before Connect, because Connect splits the host string that LoadIpAndPort binds into the combo
 * box. Replies arrive through OnSSEventMessage, which runs ValidateUser and then drops the request
 * from the shared pending-event dictionary.
 */
namespace VELRITOR
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.Data;
    using System.Security.Cryptography;
    using StrategyMonitor.Server;
    using DataAccess.Data;
    using RaltaVo.Dialogs;
    using StrategyMonitor.SMGui;
    using System.Reflection;
    using System.IO;
    using System.Xml;
    using DataAccess.XmlData;
    using log4net;
    using DataAccess.DTSClientLog;
    using LuaFrameWork.SystemFile;
    using LuaFrameWork;
    using LuaFrameWork.IPOperate;
    using System.Runtime.CompilerServices;
    using DataAccess;

    #endregion

    /// <summary>
    /// Implements IEventListener so the messaging layer can deliver login replies here; every
    /// validation step reports failures through modal MessageBox dialogs and client log records
    /// rather than through exceptions.
    /// </summary>
    public class LoginHelper : IEventListener
    {
        /// <summary>
        /// Handlers are combined into the private delegate lo; SetLabelText invokes them with
        /// status text, for example while Connect searches for the server.
        /// </summary>
        public event SetLabelTextHandle SetLabelTextEvent
        {
            // Synchronized on an instance accessor locks the instance, so concurrent add and
            // remove calls cannot lose a handler while combining delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                lo += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                lo -= value;
            }
        }

        #region private

        /// <summary>
        /// One log4net logger per declaring type, resolved through reflection so the name follows
        /// this class.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// XPath of the host entries in the client config; each HOST element needs name, ipport and
        /// three subject attributes, which LoadIpAndPort joins into one combo value.
        /// </summary>
        private const string REMOTE_HOST = "SOHS/REMOTE_HOST/HOST";

        /// <summary>
        /// The single shared instance handed out by GetInstance; the controls it holds come from
        /// whichever call created it.
        /// </summary>
        private static LoginHelper m_LoginHelper;
        /// <summary>
        /// Filled from SOHS/Version by LoadIpAndPort; ShowCurrentVersionInfo shows it only when it
        /// is not empty.
        /// </summary>
        private string m_currentVersion = "";
        /// <summary>
        /// Holds the LoginState value from the server reply or the UserStateTable row of the last
        /// validation.
        /// </summary>
        private string m_loginState = "";
        /// <summary>
        /// Display name of the host used, recorded only after a direct validation succeeds.
        /// </summary>
        private string m_ConnectionName = "";

        private TextBox textBoxUserID;
        private TextBox textBoxPwd;
        private ComboBox remoteHostComboBox;
        private ComboBox comboBoxAccountType;
        private ComboBox comboboxcontrol;
        /// <summary>
        /// When this checkbox is null, validation stores false in CallBackClass.IsGetLocalData.
        /// </summary>
        private CheckBox checkBoxIsGetLocalData;
        private ToolStripStatusLabel toolStripStatusLabelVersion;
        private ToolStripStatusLabel toolStripStatusLabelMsg;
        private StatusStrip statusStrip1;

        /// <summary>
        /// Last host value taken from the combo box; Connect keeps the previous value when nothing
        /// is selected.
        /// </summary>
        private string m_connectStr = "";
        /// <summary>
        /// Background thread that keeps calling ConnectDTSServer; Connect stops and joins any
        /// earlier one before it clears the session.
        /// </summary>
        private Thread m_subThreadReConnectSCS = null;
        /// <summary>
        /// Created once by QuerySS and never restarted while the field stays non-null.
        /// </summary>
        private Thread subCheckLoginSSStateThread = null;
        private bool m_isReconnect = false;
        /// <summary>
        /// Read by SubThreadCheckLogsinSSState; once true, that thread stops re-sending the login
        /// request.
        /// </summary>
        private bool m_LoginSSIsCallBack = false;
        private bool m_isSSLCallBack = false;

        /// <summary>
        /// Data access objects kept for the instance's lifetime and reused by every direct
        /// validation query.
        /// </summary>
        private UserTableAccess access = new UserTableAccess();
        private UserStateTableAccess stateAccess = new UserStateTableAccess();
        private string m_ValidationCode = "";

        /// <summary>
        /// Backing delegate of SetLabelTextEvent; null when no handler is attached.
        /// </summary>
        SetLabelTextHandle lo;
        /// <summary>
        /// Counts rejected replies in the reply-driven path for this process; in the Productive
        /// version the count reaching 5 locks the account.
        /// </summary>
        private int m_loginSSFaild = 0;
        /// <summary>
        /// Stop flag polled by GetReConnectSCS's loop; Connect sets it before stopping the thread
        /// and clears it afterwards.
        /// </summary>
        private bool m_IsStopReconectSCS = false;
        /// <summary>
        /// Set by LoadEventTypeDB from the native load result and cleared at the start of each
        /// Connect.
        /// </summary>
        private bool loadEventTypeFromDBSuccess = false;
        #endregion

        #region delegate

        /// <summary>
        /// Signature of SetLabelTextEvent handlers; they receive the status text to show.
        /// </summary>
        public delegate void SetLabelTextHandle(string messge);
        private delegate void SetLabelTextHander(string text);
        private delegate void ShowResultDialogHandle(string msg);
        private delegate void ValidateUserHandler(SSMessageContainer ssMsgContainer);

        #endregion

        #region method

        /// <summary>
        /// Creates the instance on the first call only, so later calls return it unchanged and
        /// ignore their arguments; for example a second call with a different password box still
        /// gets the first call's controls.
        /// </summary>
        public static LoginHelper GetInstance
            (
            TextBox _textBoxUserID,
            TextBox _textBoxPwd,
            ComboBox _remoteHostComboBox,
            ComboBox _comboBoxAccountType
            )
        {
            if (m_LoginHelper == null)
            {
                m_LoginHelper = new LoginHelper();
                m_LoginHelper.textBoxUserID = _textBoxUserID;
                m_LoginHelper.textBoxPwd = _textBoxPwd;
                m_LoginHelper.remoteHostComboBox = _remoteHostComboBox;
                m_LoginHelper.comboBoxAccountType = _comboBoxAccountType;
            }
            return m_LoginHelper;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// 从配置文件中取得登录信息
        /// </summary>
        public void LoadLoginInfo()
        {
            // No saved login file means the form keeps its current values.
            if (File.Exists(Application.StartupPath + "\\LoginInfo.xml") == false)
            {
                return;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(Application.StartupPath + "\\LoginInfo.xml");
                // Expects a DTS/LoginInfo element; each attribute is optional and only the ones
                // present overwrite the form.
                XmlNode node = doc.SelectSingleNode("DTS/LoginInfo");
                if(node != null)
                {
                    if (node.Attributes["UserID"] != null)
                    {
                        this.textBoxUserID.Text = node.Attributes["UserID"].Value.ToString();
                    }
                    if (node.Attributes["Connection"] != null)
                    {
                        // SelectedValue only takes effect once the combo box is bound, which is
                        // why InitData runs LoadIpAndPort before this method.
                        this.remoteHostComboBox.SelectedValue = node.Attributes["Connection"].Value.ToString();
                    }
                    if (node.Attributes["AccountType"] != null)
                    {
                        this.comboBoxAccountType.SelectedValue = node.Attributes["AccountType"].Value.ToString();
                    }
                    if (node.Attributes["PassWord"] != null)
                    {
                        // An empty PassWord attribute means no password was saved; a non-empty one
                        // is decrypted with AESHelper, reversing SaveLoginInfo.
                        if (node.Attributes["PassWord"].Value.ToString() != "")
                        {
                            this.textBoxPwd.Text = LuaFrameWork.SystemFile.AESHelper.Decrypt(node.Attributes["PassWord"].Value.ToString());
                        }
                        else
                        {
                            this.textBoxPwd.Text = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as bad XML or a decrypt error, is logged; fields already
                // filled before the error keep their new values.
                log.Error(ex);
            }
        }

        /// <summary>
        /// 更新登录信息文件
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="connection"></param>
        /// <param name="accountType"></param>
        /// <param name="pwd"></param>
        public void SaveLoginInfo(string userID, string connection, string accountType, string pwd)
        {
            // The old file is deleted first; a failed delete is only logged because doc.Save below
            // writes the file again either way.
            if (File.Exists(Application.StartupPath + "\\LoginInfo.xml"))//如果有登录信息文件则删除
            {
                try
                {
                    File.Delete(Application.StartupPath + "\\LoginInfo.xml");
                }
                catch (System.Exception ex)
                {
                    log.Error(ex);
                }
            }

            // Builds DTS/LoginInfo with UserID, Connection, AccountType and PassWord attributes,
            // the exact shape LoadLoginInfo reads back.
            XmlDocument doc = new XmlDocument();
            XmlElement rootElement = doc.CreateElement("DTS");
            XmlElement loginInfo = doc.CreateElement("LoginInfo");

            XmlAttribute userIDAttr = doc.CreateAttribute("UserID");
            userIDAttr.Value = userID;
            loginInfo.Attributes.Append(userIDAttr);

            XmlAttribute connectionAttr = doc.CreateAttribute("Connection");
            connectionAttr.Value = connection;
            loginInfo.Attributes.Append(connectionAttr);

            XmlAttribute accounttypeAttr = doc.CreateAttribute("AccountType");
            accounttypeAttr.Value = accountType;
            loginInfo.Attributes.Append(accounttypeAttr);

            XmlAttribute pwdAttr = doc.CreateAttribute("PassWord");
            // An empty password is stored as an empty attribute, not encrypted, so LoadLoginInfo
            // can tell that nothing was saved.
            if (pwd != "")
            {
                pwdAttr.Value = LuaFrameWork.SystemFile.AESHelper.Encrypt(pwd);
            }
            else
            {
                pwdAttr.Value = "";
            }
            loginInfo.Attributes.Append(pwdAttr);

            rootElement.AppendChild(loginInfo);
            doc.AppendChild(rootElement);

            // Not wrapped in try, so a write failure propagates to the caller.
            doc.Save(Application.StartupPath + "\\LoginInfo.xml");
        }

        public void InitData()
        {
            // Order matters: the host combo must be bound before LoadLoginInfo selects a saved
            // connection, and the version text must be read before ShowCurrentVersionInfo displays
            // it.
            LoadIpAndPort();
            LoadLoginInfo();
            ShowCurrentVersionInfo();
        }

        /// <summary>
        /// 从配置回去IP和端口并绑定值到下拉框
        /// </summary>
        public void LoadIpAndPort()
        {
            // lbint is reused as the out target of several TryParse calls; each CallBackClass
            // field is assigned only when its own parse succeeds, so a bad value leaves that
            // setting unchanged.
            int lbint = 1;
            XmlDocument doc = ReadData.GetClientConfigXmlDoc();
            // IsuserLB chooses the path later: ValidateUser_new validates directly for 0 or 2 and
            // from the reply otherwise, and Connect uses the balanced connect for any value above
            // 0.
            XmlNodeList nodelist = doc.SelectNodes("SOHS/ISUSELB");
            if (nodelist.Count > 0)
            {
                if (int.TryParse(nodelist[0].InnerText, out lbint))
                {
                    CallBackClass.IsuserLB = lbint;
                }
            }

            XmlNodeList ipAndPortNodeList = doc.SelectNodes(REMOTE_HOST);

            DataTable ipAndPortInfo = new DataTable("remoteHostInfo");
            ipAndPortInfo.Columns.Add("hostName");
            ipAndPortInfo.Columns.Add("ipport");

            if (ipAndPortNodeList != null)
            {
                // With IsuserLB 1 the native clrCalpHostPort call runs before the host rows are
                // built.
                if (CallBackClass.IsuserLB == 1)
                {
                    LuaFrameWork.SystemFile.MethodFormCppDll.clrCalpHostPort();
                }
                foreach (XmlNode temp in ipAndPortNodeList)
                {
                    DataRow dr = ipAndPortInfo.NewRow();
                    dr["hostName"] = temp.Attributes["name"].Value;
                    // Joins four attributes with '|', e.g. ipport host:9000 with subjects A, B and
                    // C gives host:9000|A|B|C; Connect splits this back and requires exactly four
                    // parts. A HOST element missing any of these attributes throws here.
                    dr["ipport"] = temp.Attributes["ipport"].Value + "|" + temp.Attributes["SCSGUIEDIT_CALP_SUBJECT"].Value + "|" + temp.Attributes["SCSMONITOR_CALP_SUBJECT"].Value + "|" + temp.Attributes["SCSSSL_CALP_SUBJECT"].Value;
                    ipAndPortInfo.Rows.Add(dr);
                }
                // ValueMember is ipport, so SelectedValue is the joined string while the user sees
                // hostName.
                this.remoteHostComboBox.DataSource = ipAndPortInfo;
                this.remoteHostComboBox.DisplayMember = "hostName";
                this.remoteHostComboBox.ValueMember = "ipport";
            }

            //获取屏幕保护间隔
            XmlNodeList TimeNodeList = doc.SelectNodes("SOHS/LOCKSCREEN");
            // The minute attribute is multiplied by 60, e.g. 5 gives 300; an unparseable value or
            // one below 1 becomes 1, giving 60.
            if (TimeNodeList != null && TimeNodeList.Count > 0)
            {
                int maxTime = 1;
                int.TryParse(TimeNodeList[0].Attributes["minute"].Value.ToString(), out maxTime);
                if (maxTime < 1)
                {
                    maxTime = 1;
                }
                CallBackClass.HideFormTime = (maxTime * 60);
                CallBackClass.HideFormMaxTime = (maxTime * 60);
            }

            //取得是否是查看模式还是管理模式
            XmlNodeList ISMMANAGERMODE = doc.SelectNodes("SOHS/ISMANAGERMODE");
            // The inner text is copied as is, with no parsing.
            if (ISMMANAGERMODE.Count > 0)
            {
                CallBackClass.ISMANAGERMODE = ISMMANAGERMODE[0].InnerText;
            }

            //取得手工SS的子版本信息
            XmlNodeList SUBVERIOFNXMLNODE = doc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (SUBVERIOFNXMLNODE.Count > 0)
            {
                // Joins NODENAME and SUBNODENAME with a slash, e.g. A and B give A/B.
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}", SUBVERIOFNXMLNODE[0].Attributes["NODENAME"].Value.ToString(), SUBVERIOFNXMLNODE[0].Attributes["SUBNODENAME"].Value.ToString());
            }

            //取得SS是否可编辑
            XmlNodeList controlTypeList = doc.SelectNodes("SOHS/ISEDITMODE");
            if (controlTypeList.Count > 0)
            {
                // Only the exact text 1 sets ISEDITMODE; any other value leaves the field as it
                // was.
                if (controlTypeList[0].InnerXml == "1")
                {
                    CallBackClass.ISEDITMODE = 1;
                }
            }

            // CONTROLSS_INTERVAL and CONTROL_SS_INTERVAL below are separate nodes feeding separate
            // CallBackClass fields.
            XmlNodeList nodeControlSsIntervalList = doc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (nodeControlSsIntervalList.Count > 0)
            {
                if (int.TryParse(nodeControlSsIntervalList[0].InnerXml, out lbint))
                {
                    CallBackClass.CONTROLSS_INTERVAL = lbint;
                }
            }

            XmlNodeList reconnect_interval = doc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (reconnect_interval.Count > 0)
            {
                // RECONNECT_INTERVAL is later passed to Thread.Sleep, so it is read as
                // milliseconds.
                if (int.TryParse(reconnect_interval[0].InnerXml, out lbint))
                {
                    CallBackClass.RECONNECT_INTERVAL = lbint;
                }
            }

            XmlNodeList nodeControlSSIntervalList = doc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (nodeControlSSIntervalList.Count > 0)
            {
                if (int.TryParse(nodeControlSSIntervalList[0].InnerXml, out lbint))
                {
                    CallBackClass.CONTROL_SS_INTERVAL = lbint;
                }
            }

            XmlNodeList nodecontrolssList = doc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (nodecontrolssList.Count > 0)
            {
                if (int.TryParse(nodecontrolssList[0].InnerXml, out lbint))
                {
                    CallBackClass.CONTROL_SS_MAX_COUNT = lbint;
                }
            }

            XmlNodeList ueCodeConfig = doc.SelectNodes("SOHS/Version");
            if (ueCodeConfig.Count > 0)
            {
                m_currentVersion = ueCodeConfig[0].InnerText;
            }

            // Kept as the raw inner XML string, not parsed.
            XmlNodeList USEDYNAMICCODE = doc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (USEDYNAMICCODE.Count > 0)
            {
                CallBackClass.IsUseDynamicCode = USEDYNAMICCODE[0].InnerXml;
            }
        }

        /// <summary>
        /// 检查帐户信息
        /// </summary>
        /// <returns></returns>
        public bool CheckAccountInfo()
        {
            // Checks only apply to the Simulate and Productive versions; every other version skips
            // to returning true. Each branch that finds a user type returns directly, so the
            // closing generic error message is reached only when the client query finds no row.
            bool returnResult = false;

            int userType = 0;
            if (CommonClass.CurrentVersion == QuaveTro.Simulate
                || CommonClass.CurrentVersion == QuaveTro.Productive)
            {
                //仿真版的入口验证需要创建临时交易账户,匹配该用户的账号类型与原用户一致
                #region 仿真版
                if (this.comboBoxAccountType.SelectedValue != null
                    && this.comboBoxAccountType.SelectedValue.ToString() == "0")
                {
                    // Account type 0 is checked against the user table only; CheckUserType returns
                    // 0, 1 or 2, so one of the three branches always returns.
                    userType = CheckUserType(textBoxUserID.Text);
                    if (userType == 1)
                    {
                        MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false; 
                    }
                    else if (userType == 2)
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false; 
                    }
                    else if (userType == 0)
                    {
                        return true;
                    }
                }
                ClientTableAccess ca = new ClientTableAccess();
                // Finds a non-deleted client whose InvestorID equals the entered ID and that is
                // linked through AccountTable, BAMapTable and UserBAMapTable; a DeleteFlag that is
                // null, 0 or blank counts as active.
                string SqlCmd = string.Format(@"Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID from ClientTable c  
   inner join AccountTable a on c.ClientID = a.ClientID
   inner join BAMapTable b on a.AccountCode = b.KeyValue1
   inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID
   where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", EscapeSql(textBoxUserID.Text));
                DataTable dtUser = ca.CommonQueryTableSyncDBData(CallBackClass.ClientSession, SqlCmd, "_ClientTable");

                // An empty result shows the missing-account message, then falls through to the
                // generic error message at the end as well.
                if (dtUser.Rows.Count == 0)
                {
                    log.InfoFormat("资金账号'{0}'不存在！", textBoxUserID.Text);
                    MessageBox.Show(string.Format("资金账号'{0}'不存在！", textBoxUserID.Text), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    returnResult = false;
                }
                else
                {
                    //根据资金账号类型测试，入口账号用户必须显示匹配
                    if (dtUser.Rows[0]["ReserveString"].ToString().Trim() == this.comboBoxAccountType.SelectedValue.ToString())
                    {
                        returnResult = true;
                    }
                    else
                    {
                        log.InfoFormat("资金账号'{0}'类型不匹配！输入类型'{1}',实际类型'{2}'", textBoxUserID.Text, this.comboBoxAccountType.SelectedValue, dtUser.Rows[0]["ReserveString"].ToString().Trim());

                        returnResult = false;
                        MessageBox.Show("资金账号类型不匹配，请重新选择！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // OwnerID becomes the client's default user, so later checks and log records
                    // refer to that user rather than to the entered account.
                    CallBackClass.OwnerID = dtUser.Rows[0]["DefaultUserID"].ToString().Trim();//交易员
                    userType = CheckUserType(CallBackClass.OwnerID);
                    if (userType == 1)
                    {
                        MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false; 
                    }
                    else if (userType == 2)
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false; 
                    }
                    else if (userType == 0)
                    {
                        return true;
                    }
                } 
                #endregion
            }
            else
            {
                returnResult = true;
            }

            // Reached only when returnResult is still false, which here means the account query
            // found no row.
            if (returnResult == false)
            {
                MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return returnResult;
        }

        /// <summary>
        /// Returns 1 when no UserTable row exists, 2 when the first row's UserType is not 3, and 0
        /// otherwise; it queries over the SSL client session.
        /// </summary>
        private int CheckUserType(string userID)
        {
            string oCondition = string.Format("UserID = '{0}'", EscapeSql(userID));
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, oCondition);

            if (dt.Rows.Count == 0)
                return 1;

            if (dt.Rows[0]["UserType"].ToString() != "3")
                return 2;

            return 0;
        }

#region 验证USBkey数据
        /// <summary>
        /// 验证USBkey数据
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="usbKey"></param>
        /// <returns></returns>
        private bool CheckUSBKey(string userID, string usbKey)
        {
            // Reads the user ID and key from the USB key through the native library and checks
            // both against the expected values. Every failure frees the library, shows a warning
            // and returns false; an exception is logged and reported as a driver problem.
            try
            {
                //清空内存中的数据,方式各用户之间的USBKey安全信息被窃取
                LuaFrameWork.SystemFile.MethodFormCppDll.initialize();
                // The PIN must be set after initialize and before readFinalKey.
                LuaFrameWork.SystemFile.MethodFormCppDll.setPin(CallBackClass.USBkeyPin);

                string szUserIDRead = "", szKeyRead = "";
                int errorCode1 = 0, countUserIDRead = 0, countKeyRead = 0, iTemp = 0;

                // Buffer sizes come from the native library's own maximum lengths.
                countUserIDRead = LuaFrameWork.SystemFile.MethodFormCppDll.getMaxUserIDLen();
                countKeyRead = LuaFrameWork.SystemFile.MethodFormCppDll.getMaxKeyLen();

                byte[] bszUserIDRead = new byte[countUserIDRead];
                byte[] bszKeyRead = new byte[countKeyRead];

                // A nonzero return code means the read failed; the buffers are converted before
                // that code is checked.
                errorCode1 = LuaFrameWork.SystemFile.MethodFormCppDll.readFinalKey(bszUserIDRead, bszKeyRead, ref iTemp);

                szUserIDRead = LuaFrameWork.SystemFile.MethodFormCppDll.ConverntToUnicodeString(bszUserIDRead);
                szKeyRead = LuaFrameWork.SystemFile.MethodFormCppDll.ConverntToUnicodeString(bszKeyRead);

                if (0 != errorCode1)
                {
                    FreeUSBKey();

                    MessageBox.Show("读取USBkey数据出错!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The user ID stored on the key must equal the login user ID exactly.
                if (szUserIDRead != userID)
                {
                    FreeUSBKey();

                    MessageBox.Show("USBkey用户同登录用户不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // The stored USBKey value, trimmed, must equal the uppercase hex MD5 of the key
                // read from the device; the comparison is case-sensitive.
                string szMD5 = GetMD5Data(szKeyRead);
                if (usbKey.Trim() != szMD5)
                {
                    FreeUSBKey();

                    MessageBox.Show("USBkey密钥不匹配!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);

                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The success path frees the library separately; because FreeUSBKey rethrows, a
            // failure here also makes the check fail.
            try
            {
                FreeUSBKey();
            }
            catch (Exception ex)
            {
                log.Error(ex);

                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }
        

        /// <summary>
        /// An empty input returns the literal error instead of a hash.
        /// </summary>
        private string GetMD5Data(string convertString)
        {
            if (convertString == "")
            {
                return "error";
            }

            MD5CryptoServiceProvider md5CryptoSP = new MD5CryptoServiceProvider();

            // Hashes Encoding.Default bytes, and BitConverter output such as AB-CD-... loses its
            // dashes, leaving 32 uppercase hex characters.
            string szMD5 = BitConverter.ToString(md5CryptoSP.ComputeHash(Encoding.Default.GetBytes(convertString), 0, convertString.Length));
            szMD5 = szMD5.Replace("-", "");

            return szMD5;
        }
#endregion
        /// <summary>
        /// 验证用户
        /// </summary>
        public void ValidateUser(SSMessageContainer ssMsgContainer)
        {
            // The bool result of ValidateUser_new is discarded; afterwards the request ID is
            // removed from the shared EventFieldInfoDic under its lock, whatever the outcome,
            // whenever a container was given.
            ValidateUser_new(ssMsgContainer);
            
            if (ssMsgContainer != null)
            {
                lock (CallBackClass.EventFieldInfoDic)
                {
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(ssMsgContainer.RequestID))
                    {
                        CallBackClass.EventFieldInfoDic.Remove(ssMsgContainer.RequestID);
                    }
                }
            }
        }

        private bool ValidateUser_new(SSMessageContainer ssMsgContainer)
        {
            // With IsuserLB 0 or 2 the reply's contents are ignored and the user is checked
            // directly against the database tables.
            if (CallBackClass.IsuserLB == 0 || CallBackClass.IsuserLB == 2)
            {
                return ValidateUser_NotUseLB();
            }

            #region 返回验证消息处理
            // Copies identity fields from the reply into CallBackClass before anything is checked,
            // so failure log records already carry the reply's UserID.
            CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
            CallBackClass.OwnerID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();
            CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
            CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            // UserType 4 or 5 marks the owner as a manager; the OK case sets the same flag again.
            if (ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "4" || ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "5")
            {
                CallBackClass.OwnerIsManager = true;
            }
            else
            {
                CallBackClass.OwnerIsManager = false;
            }
            int state = 0;
            // OwnerPasswordState stays unchanged when PasswordState is not an integer.
            if (int.TryParse(ssMsgContainer.FieldInfoDic["PasswordState"].FieldValue.ToString(), out state))
            {
                CallBackClass.OwnerPasswordState = state;
            }

            //首先检查是否连接登录成功
            if (CommonClass.CurrentVersion == QuaveTro.Simulate
                || CommonClass.CurrentVersion == QuaveTro.Productive)
            {
                // A nonzero ReplyStatus in Simulate or Productive first checks the lock state,
                // which returns false for a locked account or a missing state row. Otherwise the
                // failure is counted, and in Productive the fifth rejected reply, e.g.
                // m_loginSSFaild going from 4 to 5, writes PasswordState 2 and stops. Below five,
                // the switch shows the specific reason.
                if (ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString() != "0")
                {
                    if (CheckPAUserIsLocked() == false)
                    {
                        return false;

                    }

                    m_loginSSFaild++;

                    if (CommonClass.CurrentVersion == QuaveTro.Productive && m_loginSSFaild >= 5)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                            string.Format("密码错误达到5次，该账户已锁定！登录号:{0}", this.textBoxUserID.Text), "");
                        UserStateTableAccess userStateAccess = new UserStateTableAccess();
                        userStateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSql(CallBackClass.OwnerID)), "3");

                        MessageBox.Show(string.Format("登录失败已达5次，请联系管理员！"), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        return false;
                    }
                }
            }

            int verifyCode = 0;
            bool returnResult = false;
            // Unparseable ReplyStatus text leaves verifyCode 0.
            int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out verifyCode);
            switch (verifyCode)
            {
                // USB key verification runs only when the reply's UsbKeyState is 1; passing it, or
                // not needing it, sets SCSIsInit and logs the successful login.
                case (int)UserValidateResult.OK:
                    CallBackClass.UsbKeyState = ssMsgContainer.FieldInfoDic["UsbKeyState"].FieldValue.ToString();

                    if (CallBackClass.UsbKeyState == "1")
                    {
                        bool usbKeyResult = CheckUSBKey(ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString(), ssMsgContainer.FieldInfoDic["UsbKey"].FieldValue.ToString());
                        if (!usbKeyResult)
                        {
                            initStatus();
                            return false;
                        }
                    }
                    CallBackClass.SCSIsInit = true;

                    CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
                    if (CallBackClass.OwnerType == "4" || CallBackClass.OwnerType == "5")
                    {
                        CallBackClass.OwnerIsManager = true;
                    }
                    else
                    {
                        CallBackClass.OwnerIsManager = false;
                    }
                    m_loginState = ssMsgContainer.FieldInfoDic["LoginState"].FieldValue.ToString();
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                            string.Format("登录系统成功！登录号:{0}", this.textBoxUserID.Text), "");

                    returnResult = true;
                    break;
                case (int)UserValidateResult.NameNotExist:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:用户名不存在,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:用户名不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                case (int)UserValidateResult.PasswordError:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:密码错误,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:密码错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxPwd.Select();
                    initStatus();
                    returnResult = false;
                    break;
                case (int)UserValidateResult.UserCantLogin:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:当前用户已锁定,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前用户已锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                case (int)UserValidateResult.HashAssetMgmtNotSet:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:当前该资金账号默认用户没有配置,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前该资金账号默认用户没有配置!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                // After the password-change dialog this case still returns false, so the user must
                // log in again; on OK PasswordState is set to 1 through the web service, and a
                // failure there is only logged.
                case (int)UserValidateResult.PasswordNotSetted:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //弹出修改密码对话框
                    ChangePasswordDialog chpwdDialog = new ChangePasswordDialog(CallBackClass.OwnerID);
                    chpwdDialog.StartPosition = FormStartPosition.CenterParent;
                    DialogResult dr = chpwdDialog.ShowDialog();
                    //修改密码成功后，更改PASSWORD状态信息
                    if (dr == DialogResult.OK)
                    {
                        try
                        {
                            WebServiceHelper.GetInstance().ModifyTableSyncDBLib(string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                            EscapeSql(CallBackClass.OwnerID)), "2");
                        }
                        catch (Exception ex)
                        {
                            log.Info(ex);
                        }
                        log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                        log.InfoFormat("BrokerActivate change Password Success.");
                    }
                    initStatus();
                    returnResult = false;
                    break;
                case (int)UserValidateResult.SfkeyAuthenticateFail:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:软证书认证失败,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:软证书认证失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                case (int)UserValidateResult.SfkeyFileNotApprove:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录认证错误!原因:当前请求登录的用户号不在许可范围内,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录认证错误,原因:当前请求登录的用户号不在许可范围内!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                // The server's Reason field is shown to the user and written to the client log.
                case (int)UserValidateResult.NotAllowLogin:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                            string.Format("登录认证错误!原因:{1},登录号:{0}", this.textBoxUserID.Text, ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), "");
                    MessageBox.Show(string.Format("登录认证错误!原因:{0},请联系管理员！", ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
                default:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录系统失败!登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("登录失败,请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    returnResult = false;
                    break;
            }
            return returnResult;
            #endregion
        }

        private void initStatus()
        {
        }

        /// <summary>
        /// Returns false when the user has no UserStateTable row or when PasswordState is 2;
        /// otherwise it stores LoginState and the parsed password state and returns true. It looks
        /// up CallBackClass.OwnerID, which the caller has already set from the reply.
        /// </summary>
        private bool CheckPAUserIsLocked()
        {
            UserStateTableAccess userStateAccess = new UserStateTableAccess();
            DataTable userStateInfo = userStateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession,
                            string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSql(CallBackClass.OwnerID)), "_UserStateTable", null);
            if (userStateInfo == null || userStateInfo.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState,CallBackClass.IsConnectSCS,CallBackClass.IsConnectSSL);
                // The unknown-state message appears only while all three connection flags are
                // true; otherwise the failure is only written to the debug log.
                if ((userStateInfo == null || userStateInfo.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             string.Format("登录失败!登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }

           
            this.m_loginState = userStateInfo.Rows[0]["LoginState"].ToString().Trim();

            int loginPasswordState = 0;
            int.TryParse(userStateInfo.Rows[0]["PasswordState"].ToString(), out loginPasswordState);
            CallBackClass.OwnerPasswordState = loginPasswordState;

            if (userStateInfo.Rows[0]["PasswordState"].ToString() == "2")
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             string.Format("登录失败!用户被锁定,登录号:{0}", this.textBoxUserID.Text), "");
                MessageBox.Show("登录认证错误,当前用户被锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus(); ;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets OwnerID from the trimmed entry first so log records carry it, then hands Simulate
        /// and Productive over to ValidateUser_NotUseLB_PA. The order is user row, state row, USB
        /// key, lock, first-login, password, route check, and only then are the session globals
        /// filled.
        /// </summary>
        private bool ValidateUser_NotUseLB()
        {
            CallBackClass.OwnerID = this.textBoxUserID.Text.Trim();
            if (CommonClass.CurrentVersion == QuaveTro.Simulate
                || CommonClass.CurrentVersion == QuaveTro.Productive)
            {
                return ValidateUser_NotUseLB_PA();
            }
            string oCondition = " UserID = '" + EscapeSql(this.textBoxUserID.Text.Trim()) + "'";
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, oCondition);
            
            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dt == null || dt.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }
            
           

            
            DataTable dtState = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession,
                string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSql(this.textBoxUserID.Text.Trim())), "_UserStateTable", null);
            if (dtState == null || dtState.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dtState == null || dtState.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "当前用户的密码状态未知,请联系系统管理员", "");
                    MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }

            //usbKey验证
            CallBackClass.UsbKeyState = dtState.Rows[0]["USBKeyState"].ToString().Trim();
            int stateUsbKey = 0;
            int.TryParse(dtState.Rows[0]["USBKeyState"].ToString(), out stateUsbKey);
            // The USB key is checked only when USBKeyState parses to 1.
            if (stateUsbKey == 1)
            {
                bool usbKeyResult = CheckUSBKey(this.textBoxUserID.Text, dtState.Rows[0]["USBKey"].ToString());
                if (!usbKeyResult)
                {
                    initStatus();
                    return false;
                }
            }

            this.m_loginState = dtState.Rows[0]["LoginState"].ToString().Trim();

            int loginPasswordState = 0;
            int.TryParse(dtState.Rows[0]["PasswordState"].ToString(), out loginPasswordState);
            CallBackClass.OwnerPasswordState = loginPasswordState;
            if (dtState.Rows[0]["PasswordState"].ToString() == "2")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "当前用户被锁定，请联系管理员！", "");
                MessageBox.Show("当前用户被锁定，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus();
                return false;
            }

            // PasswordState 0 with LoginState 1 forces the password-change dialog and always
            // returns false, whatever the dialog result.
            if (dtState.Rows[0]["PasswordState"].ToString() == "0" &&
                dtState.Rows[0]["LoginState"].ToString() == "1")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "您的登录帐户是初始状态，并且已经登录过，此帐户已经被锁定", "");
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //弹出修改密码对话框
                ChangePasswordDialog chpwdDialog = new ChangePasswordDialog(CallBackClass.OwnerID);
                chpwdDialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = chpwdDialog.ShowDialog();
                //修改密码成功后，更改PASSWORD状态信息
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        WebServiceHelper.GetInstance().ModifyTableSyncDBLib(string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                            EscapeSql(CallBackClass.OwnerID)), "2");
                    }
                    catch (Exception ex)
                    {
                        log.Info(ex);
                    }
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return false;
            }

            // The trimmed entry goes through CommonClass.EncryptPassward and is compared with the
            // stored Password using ToUpper on both sides, so letter case does not matter.
            string strPWD = this.textBoxPwd.Text.Trim();
            strPWD = CommonClass.EncryptPassward(strPWD);
            if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != strPWD.ToUpper())
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "密码错误", "");
                initStatus();
                // The increment runs on the server, but faildcount comes from dtState, which was
                // read before it. With a stored count of 4 this failure writes 5 yet reads 4 and
                // does not lock; the next failure reads 5 and sets PasswordState 2.
                stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSql(textBoxUserID.Text.Trim())), "3");
                int faildcount = 0;
                int.TryParse(dtState.Rows[0]["FaildCount"].ToString(), out faildcount);
                
                if (faildcount == 5 || faildcount > 5)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "您的账户已锁定", "");
                    MessageBox.Show("登录认证错误,您的账户已锁定，请联系管理员 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSql(textBoxUserID.Text.Trim())), "3");
                    return false;
                }

                
                MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // OwnerID is replaced with the table's UserID, TrimEnd only, so it follows the stored
            // spelling rather than the entry.
            CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
            CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
            CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();

            // When route checking is on, the route is written from Login_ConnectionStr, then the
            // routes file is read and sent over the SSL session; failure at either step stops the
            // login.
            if (CallBackClass.IsCheckRoute)
            {
                G49_50RoutesTools g4950Rt = new G49_50RoutesTools();
                bool Success = g4950Rt.WriteRoute(CallBackClass.Login_ConnectionStr);

                if (Success == false)
                {
                    MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    return false;
                }

                string sRouteInfo = g4950Rt.readRoutesFile(g4950Rt.routesFilePath());
                bool bresult = g4950Rt.sendReceiveMsg(CallBackClass.SSLClientSession, sRouteInfo);

                if (bresult == false)
                {
                    MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    return false;
                }
            }

            CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
            if (dt.Rows[0]["UserType"].ToString().Trim() == "4" || dt.Rows[0]["UserType"].ToString().Trim() == "5")
            {
                CallBackClass.OwnerIsManager = true;
            }
            else
            {
                CallBackClass.OwnerIsManager = false;
            }
            // A null checkbox yields false.
            CallBackClass.IsGetLocalData = this.checkBoxIsGetLocalData != null && this.checkBoxIsGetLocalData.Checked;
            CallBackClass.SCSIsInit = true;
            // The combo box text, the host's display name, is recorded as the connection name.
            m_ConnectionName = this.remoteHostComboBox.Text;
            return true;

        }
        /// <summary>
        /// 帐户认证
        /// </summary>
        /// <returns></returns>
        private bool ValidateUser_NotUseLB_PA()
        {
            // Same sequence as ValidateUser_NotUseLB, with generic user-facing messages and extra
            // user-type rules before success.
            string oCondition = " UserID = '" + EscapeSql(this.textBoxUserID.Text.Trim()) + "'";
            DataTable dt = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, oCondition);

            if (dt == null || dt.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dt == null || dt.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }

            DataTable dtState = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession,
                string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSql(this.textBoxUserID.Text.Trim())), "_UserStateTable", null);
            if (dtState == null || dtState.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if ((dtState == null || dtState.Rows.Count < 1) && CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             string.Format("登录失败，原因：当前用户的密码状态未知,登录号:{0}", this.textBoxUserID.Text), "");
                    MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                initStatus();
                return false;
            }

            //usbKey验证
            CallBackClass.UsbKeyState = dtState.Rows[0]["USBKeyState"].ToString().Trim();
            int stateUsbKey = 0;
            int.TryParse(dtState.Rows[0]["USBKeyState"].ToString(), out stateUsbKey);
            if (stateUsbKey == 1)
            {
                bool usbKeyResult = CheckUSBKey(this.textBoxUserID.Text, dtState.Rows[0]["USBKey"].ToString());
                if (!usbKeyResult)
                {
                    initStatus();
                    return false;
                }
            }

            this.m_loginState = dtState.Rows[0]["LoginState"].ToString().Trim();

            int loginPasswordState = 0;
            int.TryParse(dtState.Rows[0]["PasswordState"].ToString(), out loginPasswordState);
            CallBackClass.OwnerPasswordState = loginPasswordState;

            if (dtState.Rows[0]["PasswordState"].ToString() == "2")
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                            string.Format("登录失败,原因：当前用户已锁定,登录号:{0}", this.textBoxUserID.Text), "");
                MessageBox.Show("登录认证错误！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus();
                return false;
            }

            if (dtState.Rows[0]["PasswordState"].ToString() == "0" &&
                dtState.Rows[0]["LoginState"].ToString() == "1")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             "并且已经登录过，此帐户已经被锁定", "");
                log.InfoFormat("您的登录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定，请联系管理员!");
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                //弹出修改密码对话框
                ChangePasswordDialog chpwdDialog = new ChangePasswordDialog(CallBackClass.OwnerID);
                chpwdDialog.StartPosition = FormStartPosition.CenterParent;
                DialogResult dr = chpwdDialog.ShowDialog();
                //修改密码成功后，更改PASSWORD状态信息
                if (dr == DialogResult.OK)
                {
                    try
                    {
                        WebServiceHelper.GetInstance().ModifyTableSyncDBLib(string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'",
                            EscapeSql(CallBackClass.OwnerID)), "2");
                    }
                    catch (Exception ex)
                    {
                        log.Info(ex);
                    }
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return false;
            }

            string strPWD = this.textBoxPwd.Text.Trim();
            strPWD = CommonClass.EncryptPassward(strPWD);
            if (dt.Rows[0]["Password"].ToString().Trim().ToUpper() != strPWD.ToUpper())
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                             string.Format("登录失败,原因：密码错误,登录号:{0}", this.textBoxUserID.Text), "");

                initStatus();
                stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSql(textBoxUserID.Text.Trim())), "3");
                int faildcount = 0;
                int.TryParse(dtState.Rows[0]["FaildCount"].ToString(), out faildcount);
                // faildcount is the value read before this failure's increment, so the lock
                // follows the same one-behind count as the direct path.
                if (faildcount == 5 || faildcount > 5)
                {
                    log.InfoFormat("登录认证错误,您的账户已锁定，请联系管理员 ！");
                    MessageBox.Show("登录认证错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    stateAccess.ModifyTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSql(textBoxUserID.Text.Trim())), "3");
                    return false;
                }

                log.InfoFormat("密码错误 ！");
                MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            CallBackClass.OwnerID = dt.Rows[0]["UserID"].ToString().TrimEnd();
            CallBackClass.OwnerName = dt.Rows[0]["UserName"].ToString().TrimEnd();
            CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();

            if (CallBackClass.IsCheckRoute)
            {
                G49_50RoutesTools g4950Rt = new G49_50RoutesTools();
                bool Success = g4950Rt.WriteRoute(CallBackClass.Login_ConnectionStr);

                if (Success == false)
                {
                    MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    return false;
                }

                string sRouteInfo = g4950Rt.readRoutesFile(g4950Rt.routesFilePath());
                bool bresult = g4950Rt.sendReceiveMsg(CallBackClass.SSLClientSession, sRouteInfo);

                if (bresult == false)
                {
                    MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    initStatus();
                    return false;
                }
            }

            CallBackClass.OwnerType = dt.Rows[0]["UserType"].ToString().Trim();
            // User types 1 and 2 are refused outright; in the Productive version anything other
            // than 3 is also refused below.
            if (CallBackClass.OwnerType == "1" || CallBackClass.OwnerType == "2")
            {
                MessageBox.Show("不是交易员，不能登录客户端！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus();
                return false;
            }
            //Productive版只有交易员才可以登录
            if (CommonClass.CurrentVersion == QuaveTro.Productive
                && CallBackClass.OwnerType != "3")
            {
                MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                initStatus(); ;
                return false;
            }
            // Success sets the same globals as the direct path and then writes a success record to
            // the client log.
            CallBackClass.IsGetLocalData = this.checkBoxIsGetLocalData != null && this.checkBoxIsGetLocalData.Checked;
            CallBackClass.SCSIsInit = true;
            m_ConnectionName = this.remoteHostComboBox.Text;

            //写日志
            DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID,
                                              string.Format("登录成功!登录号:{0}", this.textBoxUserID.Text), "");
            
            return true;
        }

        /// <summary>
        /// Shows msg in an information box with the common title.
        /// </summary>
        private void ShowResultDialog(string msg)
        {
            MessageBox.Show(msg, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Stops any earlier reconnect thread, clears the SCS session, resets the connection flags
        /// and registers the native callbacks, then connects according to IsuserLB. Every exception
        /// in this method, including a non-numeric port, is logged and shown as a connection
        /// failure.
        /// </summary>
        public void Connect()
        {
           
            try
            {

                if (m_subThreadReConnectSCS != null)
                {
                    // The stop flag is set before Abort so the loop also ends by itself if it
                    // wakes first.
                    m_IsStopReconectSCS = true;
                    try
                    {
                        m_subThreadReConnectSCS.Abort();
                        m_subThreadReConnectSCS.Join();
                        m_subThreadReConnectSCS = null;
                    }
                    catch (Exception ex)
                    {
                       log.Info(ex);
                    }
                }
                //断开连接
                VELRITOR.Common.ConnectLoginTools.GetInstance().ClearSCSSession();
                loadEventTypeFromDBSuccess = false;
                CallBackClass.IsConnectState = false;
                CallBackClass.IsConnectSCS = false;
                // Cleared after the old thread is gone, so a new reconnect loop is not stopped at
                // once.
                m_IsStopReconectSCS = false;
                SetLabelText("系统正在搜索服务器......");
                LuaFrameWork.SystemFile.MethodFormCppDll.initializeDBLibReplay(CallBackClass.ModifDataCallBackMethod, CallBackClass.QueryDataCallBack);
                // When the combo box has no selection, the previous host string is reused.
                m_connectStr = this.remoteHostComboBox.SelectedValue != null ? this.remoteHostComboBox.SelectedValue.ToString() : m_connectStr;
                string[] tempCon = m_connectStr.Split('|');
                if (CallBackClass.IsuserLB > 0)
                {
                    // The host value must have exactly four '|' parts: address plus the three
                    // subjects.
                    if(tempCon.Length != 4)
                    {
                        MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }

                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = tempCon[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = tempCon[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = tempCon[3];

                    // The balanced path builds the IP/port list and connects through
                    // ConnectLoginTools, then starts the retry thread, which keeps trying until
                    // both connection flags are true.
                    VELRITOR.Common.ConnectLoginTools.GetInstance().InitialCBIPPortList();
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();

                    if (m_subThreadReConnectSCS == null)
                    {
                        m_subThreadReConnectSCS = new System.Threading.Thread(new System.Threading.ThreadStart(GetReConnectSCS));
                        m_subThreadReConnectSCS.IsBackground = true;
                        m_subThreadReConnectSCS.Start();
                    }
                }
                else
                {
                    if (tempCon.Length != 4)
                    {
                        MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }

                    string temParm = tempCon[0];
                    // The first part must be ip:port, e.g. host:9000 gives ip host and port 9000;
                    // any other shape shows the configuration message.
                    string[] ipinfo = temParm.Split(':');
                    if (ipinfo.Length != 2)
                    {
                        MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        initStatus();
                        return;
                    }
                    string ip = ipinfo[0].ToString();
                    string port = ipinfo[1].ToString();
                    int remotePort = System.Convert.ToInt32(port);

                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = tempCon[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = tempCon[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = tempCon[3];

                    CallBackClass.HostIp = ip;
                    CallBackClass.HostPort = remotePort;

                    // Subjects are passed to the native layer before controlGUISCS opens the
                    // connection to ip and port.
                    LuaFrameWork.SystemFile.MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT
                       , CallBackClass.SCSMONITOR_CALP_SUBJECT
                       , CallBackClass.SCSSSL_CALP_SUBJECT);

                    LuaFrameWork.SystemFile.MethodFormCppDll.controlGUISCS(1, ip, remotePort);
                }
            }
            catch (Exception ex)
            {
                log.Error( ex);
                MessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Sleeps RECONNECT_INTERVAL milliseconds, returns once both IsConnectState and
        /// IsConnectSCS are true, and otherwise calls ConnectDTSServer again, until Connect sets
        /// the stop flag.
        /// </summary>
        private void GetReConnectSCS()
        {
            int count = 0;
            while (!m_IsStopReconectSCS)
            {
                Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);

                if (CallBackClass.IsConnectState  && CallBackClass.IsConnectSCS)
                {
                    log.DebugFormat("连接成功!{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}", count, CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL,
                        CallBackClass.HostIp, CallBackClass.HostPort, CallBackClass.SSLPort);
                    return;
                }

                VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
            }
        }

        private void SetLibConnectList(int index)
        {
            // Loads ClientConfig.xml from the startup folder and picks the SOHS node at index when
            // the list is long enough.
            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList nodelist = doc.SelectNodes("SOHS");

            if (nodelist.Count < index)
            {
                return;
            }

            XmlNode node = nodelist[index];
        }

        /// <summary>
        /// 取得最新SS
        /// </summary>
        private void QuerySS()
        {
          
            // Checks the account first; on success it registers a fresh SSInfo under the login
            // portfolio, strategy and version key and sends the ControlSS request while holding
            // the SsStatusDic lock, so the entry exists before any reply can look for it.
            m_isSSLCallBack = true;
            
            #region 用户验证
            if (!this.CheckAccountInfo())
            {
                this.initStatus();
                return;
            }
            #endregion

            #region 请求SS
            LuaFrameWork.CallBackClass.PSV ps = new LuaFrameWork.CallBackClass.PSV();
            lock (CallBackClass.SsStatusDic)
            {
                ps.portfolioID = CallBackClass.Loginss_PortfolioID;
                ps.strategyID = CallBackClass.Loginss_StrategyID;
                ps.versionID = CallBackClass.Loginss_VersionID;
                SSInfo sss = new SSInfo();
                CallBackClass.SsStatusDic[ps] = sss;
                CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
            }

            // Only one checking thread is ever started, because the field is never reset here.
            if (subCheckLoginSSStateThread == null)
            {
                subCheckLoginSSStateThread = new Thread(new ThreadStart(SubThreadCheckLogsinSSState));
                subCheckLoginSSStateThread.IsBackground = true;
                subCheckLoginSSStateThread.Start();
            }
            #endregion 
        }

        /// <summary>
        /// 检测登录SS状态，未完成重拨3次
        /// </summary>
        private void SubThreadCheckLogsinSSState()
        {
            // The loop runs with count 0, 1 and 2, re-sending the request three times at 5 second
            // intervals; if m_LoginSSIsCallBack is still false after about 15 seconds, the failure
            // message is shown.
            int count = 0;
            do
            {
                System.Threading.Thread.Sleep(5000);
                if (m_LoginSSIsCallBack)
                {
                    return;
                }
                LuaFrameWork.CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
                count++;
            } while (count <= 2);
            MessageBox.Show("连接登录服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            initStatus();
        }

        private void SendLoginMessage()
        {
            //失败重连标识-该标识直接重New对象以连接SCS
            m_isReconnect = false;
            LuaFrameWork.SystemFile.CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", this);
        }

       private  void LoadEventTypeDB()
        {
            // A native result of exactly 1 counts as success; any other value leaves the flag
            // false.
            int iResult = LuaFrameWork.SystemFile.MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);
            if (iResult == 1)
            {
                loadEventTypeFromDBSuccess = true;
                return;
            }
            else
            {
                loadEventTypeFromDBSuccess = false;
            }
        }
        private void SetUIEnable(bool enable)
        {
        }

        public void ShowCurrentVersionInfo()
        {
            // Returns without change when any status strip control is missing; the version label
            // is shown only for a non-empty version.
            if (this.statusStrip1 == null || this.toolStripStatusLabelMsg == null || this.toolStripStatusLabelVersion == null)
            {
                return;
            }
            if (m_currentVersion != "")
            {
                this.toolStripStatusLabelVersion.Text = string.Format("版本:{0}", m_currentVersion);
                this.toolStripStatusLabelVersion.Visible = true;
            }

            int widthStatus = this.statusStrip1.Width;
            int widthCurMsg = this.toolStripStatusLabelMsg.Width;
            int widthVersionInfo = this.toolStripStatusLabelVersion.Width;
        }

        /// <summary>
        /// 释放加密锁
        /// </summary>
        public void FreeUSBKey()
        {
            // Frees the native library; any exception is logged and then rethrown, so callers such
            // as CheckUSBKey must catch it.
            try
            {
                LuaFrameWork.SystemFile.MethodFormCppDll.freeLibrary();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void SetLabelText(string messge)
        {
            if (lo != null)
            {
                lo(messge);
            }
        }

        #region 解析返回消息

        /// <summary>
        /// Generic events are ignored by this listener.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }
        /// <summary>
        /// 解释返回消息
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            // Only RequestReplyEvent messages trigger validation; any other EventID is ignored.
            if (ssMsgContainer.EventID == "RequestReplyEvent")
            {
                ValidateUser(ssMsgContainer);
            }
        }

        #endregion

        #endregion
    }

}
