/*
 * Drives the client login: it reads the client configuration into shared CallBackClass settings
 * and the host combo, keeps the last user's connection, account type and encrypted password in
 * LoginInfo.xml, connects to the selected server, and validates the user. With IsuserLB 0 or 2,
 * validation queries UserTable and UserStateTable itself, compares the encrypted password, counts
 * failures and locks the account. With any other value, it reads the fields of a RequestReplyEvent
 * that arrives through OnSSEventMessage. The single instance is created and bound to the form's
 * controls on the first GetInstance call. Outcomes reach the user mainly as message boxes and
 * client-log entries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;
using log4net;
using DataAccess.Data;
using StrategyMonitor.Server;
using DataAccess.XmlData;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.IPOperate;
using StrategyMonitor.SMGui;

using RaltaVo.Dialogs;
using System.Text;
using DataAccess.DTSClientLog;

namespace RaltaVo.Common
{
    using QuaveTro = LuaFrameWork.QuaveTro;
    public class LoginHelper : IEventListener
    {
        /// <summary>
        /// Logger named after LoginHelper, taken from the running method's declaring type.
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private string m_currentVersion = "";
        private string m_loginState = "";
        private delegate void SetLabelTextHander(string text);
        /// <summary>
        /// XPath of the host entries that LoadIpAndPort lists. Each entry needs name, ipport and
        /// the three subject attributes.
        /// </summary>
        private const string REMOTE_HOST = "SOHS/REMOTE_HOST/HOST";
        /// <summary>
        /// Shared instance returned by GetInstance.
        /// </summary>
        private static LoginHelper m_LoginHelper;

        private System.Windows.Forms.TextBox textBoxUserID;
        private System.Windows.Forms.TextBox textBoxPwd;
        private System.Windows.Forms.ComboBox remoteHostComboBox;
        private System.Windows.Forms.ComboBox comboBoxAccountType;
        private System.Windows.Forms.ComboBox comboboxcontrol;
        private System.Windows.Forms.CheckBox checkBoxIsGetLocalData;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelVersion;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMsg;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Set to the host combo's display text only after a successful local validation.
        /// </summary>
        private string m_ConnectionName = "";
        /// <summary>
        /// Last host value in the form "ipport|guiedit|monitor|ssl". Connect keeps it when the
        /// combo has no selection.
        /// </summary>
        private string m_connectStr = "";
        private UserTableAccess access = new UserTableAccess();
        private UserStateTableAccess stateAccess = new UserStateTableAccess();
        /// <summary>
        /// Background retry thread that Connect starts in balanced mode and stops before any new
        /// connection attempt.
        /// </summary>
        private Thread m_subThreadReConnectSCS = null;

        private string m_ValidationCode = "";
        private Thread subCheckLoginSSStateThread = null;
        private bool m_isReconnect = false;
        /// <summary>
        /// Checked by the login polling thread after each wait; once true, that thread stops
        /// resending.
        /// </summary>
        private bool m_LoginSSIsCallBack = false;
        private bool m_isSSLCallBack = false;
        /// <summary>
        /// Counts non-zero ReplyStatus replies in the securities editions for the life of this
        /// instance. In Edition_Securities, reaching 5 locks the account.
        /// </summary>
        private int m_loginSSFaild = 0;
        /// <summary>
        /// Loop condition of GetReConnectSCS. Connect sets it to end a running retry loop and
        /// clears it before starting a new one.
        /// </summary>
        private bool m_IsStopReconectSCS = false;
        /// <summary>
        /// Backing delegate for SetLabelTextEvent. SetLabelText invokes it with status text such as
        /// the server-search message in Connect.
        /// </summary>
        private SetLabelTextHandle m_setLabelTextHandler;
        public event SetLabelTextHandle SetLabelTextEvent
        {
            add
            {
                // Locks on this instance while combining, so handlers added or removed from
                // several threads at once are not lost.
                lock (this)
                {
                    this.m_setLabelTextHandler += value;
                }
            }

            remove
            {
                lock (this)
                {
                    this.m_setLabelTextHandler -= value;
                }
            }
        }

        /// <summary>
        /// Only the first call creates the instance and stores the four controls. Later calls
        /// return the same instance and ignore their arguments, so the controls cannot be rebound.
        /// </summary>
        public static LoginHelper GetInstance(System.Windows.Forms.TextBox _textBoxUserID,
            System.Windows.Forms.TextBox _textBoxPwd,
            System.Windows.Forms.ComboBox _remoteHostComboBox,
             System.Windows.Forms.ComboBox _comboBoxAccountType)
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
        /// Doubles each single quote so the value can sit inside a '...' SQL literal; for example,
        /// ab'c becomes ab''c. A null value is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Restores the saved connection, account type and password only when the saved UserID
        /// equals the text already typed in the user ID box; otherwise nothing changes. Any
        /// exception, such as a missing UserID attribute, is logged and the form keeps its current
        /// values.
        /// </summary>
        public void LoadLoginInfo()
        {
            if (!File.Exists(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml")) return;

            try
            {
                XmlDocument xmlDoc_OpenPositionConditions = new XmlDocument();
                xmlDoc_OpenPositionConditions.Load(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml");
                XmlNode dtsNode = xmlDoc_OpenPositionConditions.SelectSingleNode("DTS/LoginInfo");
                if (dtsNode != null)
                {
                    if (this.textBoxUserID.Text != dtsNode.Attributes["UserID"].Value.ToString())
                    {
                        return;
                    }

                    if (dtsNode.Attributes["Connection"] != null)
                    {
                        // The saved value is the packed ipport string that LoadIpAndPort made the
                        // combo's ValueMember, so the host list must already be bound.
                        this.remoteHostComboBox.SelectedValue = dtsNode.Attributes["Connection"].Value.ToString();
                    }

                    if (dtsNode.Attributes["AccountType"] != null)
                    {
                        this.comboBoxAccountType.SelectedValue = dtsNode.Attributes["AccountType"].Value.ToString();
                    }

                    if (dtsNode.Attributes["PassWord"] != null)
                    {
                        if (dtsNode.Attributes["PassWord"].Value.ToString() != "")
                        {
                            // The attribute holds AESHelper.Encrypt output written by
                            // SaveLoginInfo. An empty attribute clears the password box instead of
                            // decrypting.
                            this.textBoxPwd.Text = AESHelper.Decrypt(dtsNode.Attributes["PassWord"].Value.ToString());
                        }
                        else { this.textBoxPwd.Text = ""; }

                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Rewrites LoginInfo.xml as a single DTS/LoginInfo element with four attributes. A failed
        /// delete is only logged, and Save then writes over the file; errors from Save reach the
        /// caller. An empty password is stored as an empty attribute, which LoadLoginInfo treats as
        /// no password.
        /// </summary>
        public void SaveLoginInfo(string userID, string connection, string accountType, string pwd)
        {
            if (File.Exists(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml"))
            {
                try
                {
                    File.Delete(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml");
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }

            }
            XmlDocument xmlDoc_OpenPositionConditions = new XmlDocument();
            XmlElement dtsNode = xmlDoc_OpenPositionConditions.CreateElement("DTS");
            XmlElement node_TradingInfo = xmlDoc_OpenPositionConditions.CreateElement("LoginInfo");
            XmlAttribute attType = xmlDoc_OpenPositionConditions.CreateAttribute("UserID");
            attType.Value = userID;
            node_TradingInfo.Attributes.Append(attType);
            XmlAttribute attType_DefenceLoss_Percentage = xmlDoc_OpenPositionConditions.CreateAttribute("Connection");
            attType_DefenceLoss_Percentage.Value = connection;
            node_TradingInfo.Attributes.Append(attType_DefenceLoss_Percentage);
            XmlAttribute attType_AccountType = xmlDoc_OpenPositionConditions.CreateAttribute("AccountType");
            attType_AccountType.Value = accountType;
            node_TradingInfo.Attributes.Append(attType_AccountType);
            XmlAttribute attType_Pwd = xmlDoc_OpenPositionConditions.CreateAttribute("PassWord");
            if (pwd != "")
            {
                attType_Pwd.Value = AESHelper.Encrypt(pwd);
            }
            else { attType_Pwd.Value = ""; }

            node_TradingInfo.Attributes.Append(attType_Pwd);

            dtsNode.AppendChild(node_TradingInfo);
            xmlDoc_OpenPositionConditions.AppendChild(dtsNode);
            xmlDoc_OpenPositionConditions.Save(CallBackClass.GetDBDirectory() + "\\LoginInfo.xml");
        }

        public void InitData()
        {
            // Must come first: LoadLoginInfo sets SelectedValue on the host combo that this binds,
            // and ShowCurrentVersionInfo shows the version this reads.
            LoadIpAndPort();
            LoadLoginInfo();
            ShowCurrentVersionInfo();
        }

        public void LoadIpAndPort()
        {
            // Reused as the out target of each TryParse. Every assignment below is guarded by
            // TryParse succeeding, so a bad value leaves that setting as it was.
            int outvalue = 1;
            //读取服务器配置
            XmlDocument xmlDoc = ReadData.GetClientConfigXmlDoc();
            XmlNodeList xmlIsuser_LB = xmlDoc.SelectNodes("SOHS/ISUSELB");
            // ISUSELB chooses the connect path in Connect and the validation path in
            // ValidateUser_new. If the element is absent or not numeric, IsuserLB keeps its
            // earlier value.
            if (xmlIsuser_LB.Count > 0 && int.TryParse(xmlIsuser_LB[0].InnerText, out outvalue))
            {
                CallBackClass.IsuserLB = outvalue;
            }
            XmlNodeList xmlConnecionList = xmlDoc.SelectNodes(REMOTE_HOST);
            DataTable remoteHostInfo = new DataTable("remoteHostInfo");
            remoteHostInfo.Columns.Add("hostName");
            remoteHostInfo.Columns.Add("ipport");
            //SCSGUIEDIT_CALP_SUBJECT; SCSMONITOR_CALP_SUBJECT; SCSSSL_CALP_SUBJECT
            if (null != xmlConnecionList)
            {
                if (CallBackClass.IsuserLB == 1)
                {
                    // Only mode 1 calls the native clrCalpHostPort before the hosts are listed;
                    // mode 2 does not.
                    MethodFormCppDll.clrCalpHostPort();
                }
                foreach (XmlNode node in xmlConnecionList)
                {
                    DataRow drHost = remoteHostInfo.NewRow();
                    drHost["hostName"] = node.Attributes["name"].Value;
                    // Packs four values with '|', e.g. "host:9000|s1|s2|s3". Connect splits this
                    // string and rejects anything that is not exactly four parts. A host element
                    // missing any of these attributes throws here.
                    drHost["ipport"] = node.Attributes["ipport"].Value + "|" + node.Attributes["SCSGUIEDIT_CALP_SUBJECT"].Value + "|" + node.Attributes["SCSMONITOR_CALP_SUBJECT"].Value + "|" + node.Attributes["SCSSSL_CALP_SUBJECT"].Value;
                    remoteHostInfo.Rows.Add(drHost);

                }
                // Binding the table makes SelectedValue the packed ipport string, while the user
                // sees the host name.
                this.remoteHostComboBox.DataSource = remoteHostInfo;
                this.remoteHostComboBox.DisplayMember = "hostName";
                this.remoteHostComboBox.ValueMember = "ipport";
            }

            XmlNodeList lockScreen = xmlDoc.SelectNodes("SOHS/LOCKSCREEN");
            if (lockScreen != null && lockScreen.Count > 0)
            {
                int minute = 1;
                // A non-numeric minute makes TryParse set 0, which the check below raises to 1.
                // For example, "5" gives 300 seconds for both values, and "x" gives 60.
                int.TryParse(lockScreen[0].Attributes["minute"].Value.ToString(), out minute);
                if (minute < 1)
                {
                    minute = 1;
                }
                CallBackClass.HideFormTime = minute * 60;
                CallBackClass.HideFormMaxTime = minute * 60;
            }

            XmlNodeList isManager = xmlDoc.SelectNodes("SOHS/ISMANAGERMODE");
            if (isManager.Count > 0)
            {
                CallBackClass.ISMANAGERMODE = isManager[0].InnerText;
            }

            XmlNodeList subVersionNode = xmlDoc.SelectNodes("SOHS/SUBVERIONXMLNODE");
            if (subVersionNode.Count > 0)
            {
                // Joins the two attributes with a slash; NODENAME "A" and SUBNODENAME "B" give
                // "A/B".
                CallBackClass.SubverionXMLNode = string.Format("{0}/{1}", subVersionNode[0].Attributes["NODENAME"].Value.ToString(), subVersionNode[0].Attributes["SUBNODENAME"].Value.ToString());
            }

            XmlNodeList isEdit = xmlDoc.SelectNodes("SOHS/ISEDITMODE");
            // Only an inner XML of exactly "1" turns edit mode on. Any other value leaves
            // ISEDITMODE unchanged rather than resetting it.
            if ((isEdit.Count > 0) && Equals(isEdit[0].InnerXml, "1"))
            {
                CallBackClass.ISEDITMODE = 1;
            }

            XmlNodeList control_ss_interval = xmlDoc.SelectNodes("SOHS/CONTROLSS_INTERVAL");
            if (control_ss_interval.Count > 0 && int.TryParse(control_ss_interval[0].InnerXml, out outvalue))
            {
                CallBackClass.CONTROLSS_INTERVAL = outvalue;
            }
            // GetReConnectSCS passes this value to Thread.Sleep, so it is read as milliseconds
            // between reconnect attempts.
            XmlNodeList reconnect_interval = xmlDoc.SelectNodes("SOHS/RECONNECT_INTERVAL");
            if (reconnect_interval.Count > 0 && int.TryParse(reconnect_interval[0].InnerXml, out outvalue))
            {
                CallBackClass.RECONNECT_INTERVAL = outvalue;
            }
            // A separate element from CONTROLSS_INTERVAL above; each fills its own CallBackClass
            // field.
            XmlNodeList controlss_interval = xmlDoc.SelectNodes("SOHS/CONTROL_SS_INTERVAL");
            if (controlss_interval.Count > 0 && int.TryParse(controlss_interval[0].InnerXml, out outvalue))
            {
                CallBackClass.CONTROL_SS_INTERVAL = outvalue;
            }
            XmlNodeList controlss_maxcount = xmlDoc.SelectNodes("SOHS/CONTROL_SS_MAX_COUNT");
            if (controlss_maxcount.Count > 0 && int.TryParse(controlss_maxcount[0].InnerXml, out outvalue))
            {
                CallBackClass.CONTROL_SS_MAX_COUNT = outvalue;
            }
            //获得当前version
            XmlNodeList verison = xmlDoc.SelectNodes("SOHS/Version");
            if (verison.Count > 0)
            {
                // Displayed later by ShowCurrentVersionInfo as the version text.
                m_currentVersion = verison[0].InnerText;
            }

            //USBKey Config
            XmlNodeList xmlUsbKey = xmlDoc.SelectNodes("SOHS/AUTHCONFIG/ISUSEDYNAMICCODE");
            if (xmlUsbKey.Count > 0)
            {
                // Stored as the raw inner XML string, without parsing.
                CallBackClass.IsUseDynamicCode = xmlUsbKey[0].InnerXml;
            }
        }

        /// <summary>
        /// Check account info
        /// </summary>
        /// <returns>是否检验通过</returns>
        public bool CheckAccountInfo()
        {
            // In the securities editions, checks the typed ID against the tables before the login
            // strategy is queried; every other edition passes. CheckUserType returns 0 for a
            // client user (UserType "3"), 1 for no row, and 2 for any other type. Each failure
            // shows its own message box.
            bool checkResult = false;
            int reslut = 0;
            if (CommonClass.CurrentVersion == QuaveTro.Edition_Securities_PA || CommonClass.CurrentVersion == QuaveTro.Edition_Securities)
            {
                // Account type "0" checks the typed ID directly as a user. Because CheckUserType
                // returns only 0, 1 or 2, this branch always returns.
                if (comboBoxAccountType.SelectedValue != null && comboBoxAccountType.SelectedValue.ToString() == "0")
                {
                    reslut = CheckUserType(this.textBoxUserID.Text);
                    if (reslut == 1)
                    {
                        MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (reslut == 2)
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (reslut == 0)
                    {
                        return true;
                    }
                }
                ClientTableAccess accessClient = new ClientTableAccess();
                //获取ownerID
                string filter = string.Format("Select distinct c.ClientID,c.ClientName,c.InvestorID,c.Password,c.HedgeFlag,c.Currency,c.DeleteFlag,c.ReserveString,c.DefaultUserID from ClientTable c " +
                    "  inner join AccountTable a on c.ClientID = a.ClientID inner join BAMapTable b on a.AccountCode = b.KeyValue1 inner join UserBAMapTable ub on  ub.BAMapID = b.BAMapID where c.InvestorID='{0}' and (c.DeleteFlag is null or c.DeleteFlag=0 or trim(c.DeleteFlag)='')", EscapeSqlValue(this.textBoxUserID.Text));
                DataTable _clientTable = accessClient.CommonQueryTableSyncDBData(CallBackClass.ClientSession, filter, "_ClientTable");
                if (_clientTable.Rows.Count == 0)
                {
                    log.InfoFormat("资金账号'{0}'不存在！", this.textBoxUserID.Text);
                    MessageBox.Show(string.Format("资金账号'{0}'不存在！", this.textBoxUserID.Text), CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    checkResult = false;
                }
                else
                {
                    // ReserveString holds the fund account's type, which must equal the value
                    // selected in the account-type combo.
                    if (_clientTable.Rows[0]["ReserveString"].ToString().Trim() == this.comboBoxAccountType.SelectedValue.ToString())
                    {
                        checkResult = true;
                    }
                    else
                    {
                        log.InfoFormat("资金账号'{0}'类型不匹配！输入类型'{1}',实际类型'{2}'", this.textBoxUserID.Text, this.comboBoxAccountType.SelectedValue, _clientTable.Rows[0]["ReserveString"].ToString().Trim());
                        checkResult = false;
                        MessageBox.Show("资金账号类型不匹配，请重新选择！", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    // From here OwnerID is the fund account's default user, so the user-type check
                    // and later steps act on that user rather than on the typed ID.
                    CallBackClass.OwnerID = _clientTable.Rows[0]["DefaultUserID"].ToString().Trim();
                    reslut = CheckUserType(CallBackClass.OwnerID);
                    if (reslut == 1)
                    {
                        MessageBox.Show(string.Format("{0}此用户不存在!", CallBackClass.OwnerID), CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (reslut == 2)
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else if (reslut == 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                checkResult = true;
            }
            // Reached with false only when the client lookup found no row, so that case shows this
            // message after the one above.
            if (!checkResult)
            {
                MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return checkResult;

        }

        /// <summary>
        /// Returns 1 when no UserTable row matches, 2 when the row's UserType is not "3", and 0
        /// otherwise. The query goes through the SSL client session.
        /// </summary>
        private int CheckUserType(string userID)
        {
            string filter = string.Format("UserID = '{0}'", EscapeSqlValue(userID));
            DataTable _UserTable = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, filter);
            if (_UserTable.Rows.Count == 0)
            {
                return 1;
            }
            if (_UserTable.Rows[0]["UserType"].ToString() != "3")
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Compares the USB key with the user record. It sets the PIN, sizes buffers from the
        /// native maximum lengths, reads the user ID and key, and fails on a non-zero read result,
        /// a user mismatch or a hash mismatch. Each early failure frees the native library first.
        /// Any exception, including one rethrown by FreeUSBKey, shows the driver-installation
        /// message and returns false.
        /// </summary>
        private bool CheckUSBKey(string userID, string usbKey)
        {
            try
            {
                MethodFormCppDll.initialize();
                MethodFormCppDll.setPin(CallBackClass.USBkeyPin);
                string outUserIDString = "";
                string outKeyString = "";
                int retResult = 0;
                int nMaxUserIDLen = 0;
                int nMaxKeyLen = 0;

                int bufferLen = 0;
                nMaxUserIDLen = MethodFormCppDll.getMaxUserIDLen();
                nMaxKeyLen = MethodFormCppDll.getMaxKeyLen();
                byte[] outUserID = new byte[nMaxUserIDLen];
                byte[] outKey = new byte[nMaxKeyLen];

                // bufferLen is passed by reference but not read afterwards; the strings are built
                // from the whole buffers.
                retResult = MethodFormCppDll.readFinalKey(outUserID, outKey, ref bufferLen);

                outUserIDString = MethodFormCppDll.ConverntToUnicodeString(outUserID);
                outKeyString = MethodFormCppDll.ConverntToUnicodeString(outKey);

                if (retResult != 0)
                {
                    FreeUSBKey();
                    MessageBox.Show("读取USBkey数据出错!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }

                if (outUserIDString != userID)
                {
                    FreeUSBKey();
                    MessageBox.Show("USBkey用户同登录用户不匹配!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }

                // The device key is hashed and compared with the stored value after trimming only
                // the stored side. The comparison is case-sensitive, and GetMD5Data yields
                // uppercase hex.
                string outcryptString = GetMD5Data(outKeyString);
                if (usbKey.Trim() != outcryptString)
                {
                    FreeUSBKey();
                    MessageBox.Show("USBkey密钥不匹配!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
            // Releases the library after a successful check. A failure here still fails the whole
            // check, because FreeUSBKey rethrows.
            try
            {
                FreeUSBKey();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show("读取USBkey数据出错,请确保USBKey驱动安装正确!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        private string GetMD5Data(string convertString)
        {
            // An empty key yields the literal "error" instead of a hash.
            if (convertString == "")
            {
                return "error";
            }
            System.Security.Cryptography.MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // Hashes the first convertString.Length bytes of the Encoding.Default encoding, which
            // is all of them when each character is one byte. BitConverter gives uppercase pairs
            // such as "9E-10-7D", which become "9E107D", or 32 characters for MD5's 16 bytes.
            string result = BitConverter.ToString(provider.ComputeHash(Encoding.Default.GetBytes(convertString), 0, convertString.Length));
            result = result.Replace("-", "");
            return result;
        }

        private delegate void ValidateUserHandler(SSMessageContainer ssMsgContainer);

        /// <summary>
        /// Runs the validation and then drops the request's entry from EventFieldInfoDic under its
        /// lock, whatever the outcome. The boolean result of ValidateUser_new is not used.
        /// </summary>
        public void ValidateUser(SSMessageContainer ssMsgContainer)
        {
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
            // Modes 0 and 2 validate against the tables and ignore the message. Any other IsuserLB
            // value reads the server's reply fields below.
            if (CallBackClass.IsuserLB == 0 || CallBackClass.IsuserLB == 2)
            {
                return ValidateUser_NotUseLB();
            }
            //登录权证
            CallBackClass.LoginSequence = ssMsgContainer.FieldInfoDic["LoginSequence"].FieldValue.ToString();
            CallBackClass.OwnerID = ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString();
            CallBackClass.OwnerName = ssMsgContainer.FieldInfoDic["UserName"].FieldValue.ToString();
            CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
            // User types "4" and "5" mark the owner as a manager; every other type clears the
            // flag.
            if (ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "4" || ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString() == "5")
            {
                CallBackClass.OwnerIsManager = true;
            }
            else { CallBackClass.OwnerIsManager = false; }
            //密码状态
            int passwordState = 0;
            // A PasswordState that does not parse leaves OwnerPasswordState unchanged.
            if (int.TryParse(ssMsgContainer.FieldInfoDic["PasswordState"].FieldValue.ToString(), out passwordState))
            {
                CallBackClass.OwnerPasswordState = passwordState;
            }
            if (CommonClass.CurrentVersion == QuaveTro.Edition_Securities_PA || CommonClass.CurrentVersion == QuaveTro.Edition_Securities)
            {
                // In the securities editions, a non-zero status first checks UserStateTable. A
                // missing row or PasswordState "2" ends the login there. Otherwise the counter
                // rises; in Edition_Securities the fifth failure writes PasswordState 2 and
                // returns. For example, the fourth failure still reaches the switch and shows its
                // reason, while the fifth shows only the lock message.
                if (ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString() != "0")
                {
                    if (CheckPAUserIsLocked() == false)
                    {
                        return false;
                    }
                    m_loginSSFaild++;
                    if (CommonClass.CurrentVersion == QuaveTro.Edition_Securities && m_loginSSFaild >= 5)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("密码错误达到5次，该账户已锁定！登录号:{0}", textBoxUserID.Text), string.Empty);
                        UserStateTableAccess access = new UserStateTableAccess();
                        access.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "3");
                        MessageBox.Show("登录失败已达5次，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
            }
            bool loginSuccess = false;
            int replyStatus = 0;
            int.TryParse(ssMsgContainer.FieldInfoDic["ReplyStatus"].FieldValue.ToString(), out replyStatus);
            switch (replyStatus)
            {
                case 0:
                    #region usbKey

                    CallBackClass.UsbKeyState = ssMsgContainer.FieldInfoDic["UsbKeyState"].FieldValue.ToString();
                    // UsbKeyState "1" requires the device to match the reply's UserID and UsbKey
                    // before the login counts as successful.
                    if (CallBackClass.UsbKeyState == "1")
                    {
                        bool b_checkresult = CheckUSBKey(ssMsgContainer.FieldInfoDic["UserID"].FieldValue.ToString(), ssMsgContainer.FieldInfoDic["UsbKey"].FieldValue.ToString());
                        if (b_checkresult == false)
                        {
                            initStatus();
                            return false;
                        }
                    }
                    #endregion
                    // Set only after the USB check passes, so a key failure never marks SCS as
                    // initialised.
                    CallBackClass.SCSIsInit = true;


                    CallBackClass.OwnerType = ssMsgContainer.FieldInfoDic["UserType"].FieldValue.ToString();
                    if (CallBackClass.OwnerType == "4" || CallBackClass.OwnerType == "5")
                    {
                        CallBackClass.OwnerIsManager = true;
                    }
                    else { CallBackClass.OwnerIsManager = false; }
                    // Keeps the reply's LoginState in m_loginState.
                    m_loginState = ssMsgContainer.FieldInfoDic["LoginState"].FieldValue.ToString();
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录系统成功！登录号:{0}", textBoxUserID.Text), string.Empty);

                    loginSuccess = true;
                    break;
                // Failure codes: 1 unknown user, 2 wrong password, 3 locked user, 4 no default
                // user configured for the fund account, 5 initial password must be changed, 6 soft
                // certificate failed, 7 user outside the licensed range, and 8 a reason text from
                // the server. Each code writes the client log, shows a box and returns false.
                case 1:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:用户名不存在,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:用户名不存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                case 2:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:密码错误,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:密码错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Puts focus back in the password box so the user can retype it.
                    textBoxPwd.Select();
                    initStatus();
                    loginSuccess = false;
                    break;
                case 3:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前用户已锁定,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:当前用户已锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                case 4:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前该资金账号默认用户没有配置,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:当前该资金账号默认用户没有配置!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                case 5:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Opens the change-password dialog modally. On OK, it marks the password as
                    // changed through the web service. The login still fails, so the user must
                    // sign in again with the new password.
                    ChangePasswordDialog dlg = new ChangePasswordDialog(CallBackClass.OwnerID);
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                            string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)),
                            "2"
                         );// 1: init password. 2 user  modify password
                        log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                        log.InfoFormat("BrokerActivate change Password Success.");
                    }
                    initStatus();
                    loginSuccess = false;
                    break;
                case 6:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:软证书认证失败,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:软证书认证失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                case 7:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:当前请求登录的用户号不在许可范围内,登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录认证错误,原因:当前请求登录的用户号不在许可范围内!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                case 8:
                    // Code 8 is the only case that reads the Reason field and shows it in both the
                    // log and the message box.
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录认证错误!原因:{1},登录号:{0}", textBoxUserID.Text, ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), string.Empty);
                    MessageBox.Show(string.Format("登录认证错误!原因:{0},请联系管理员！", ssMsgContainer.FieldInfoDic["Reason"].FieldValue.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
                default:
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录系统失败!登录号:{0}", textBoxUserID.Text), string.Empty);
                    MessageBox.Show("登录失败,请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    initStatus();
                    loginSuccess = false;
                    break;
            }
            return loginSuccess;
        }

        private void initStatus()
        {
        }

        /// <summary>
        /// Returns true only when a UserStateTable row exists for OwnerID and its PasswordState is
        /// not "2". As side effects, it sets m_loginState and OwnerPasswordState from that row.
        /// </summary>
        private bool CheckPAUserIsLocked()
        {
            UserStateTableAccess access = new UserStateTableAccess();
            DataTable _userStateTable = access.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(CallBackClass.OwnerID)), "_UserStateTable", null);
            if (_userStateTable == null || _userStateTable.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (_userStateTable == null || _userStateTable.Rows.Count < 1)
                {
                    // The message appears only while the CPS, SCS and SSL flags are all true. With
                    // any link down, the method returns false after just the debug log.
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败!登录号:{0}", textBoxUserID.Text), string.Empty);
                        MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                initStatus();
                return false;
            }
            m_loginState = _userStateTable.Rows[0]["LoginState"].ToString().Trim();
            int TryParsePasswordState = 0;
            int.TryParse(_userStateTable.Rows[0]["PasswordState"].ToString(), out TryParsePasswordState);
            CallBackClass.OwnerPasswordState = TryParsePasswordState;
            if (_userStateTable.Rows[0]["PasswordState"].ToString() == "2")
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败!用户被锁定,登录号:{0}", textBoxUserID.Text), string.Empty);
                MessageBox.Show("登录认证错误,当前用户被锁定!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                initStatus();
                return false;
            }
            return true;
        }

        private bool ValidateUser_NotUseLB()
        {
            // Set before any query, so the logs and table updates below use the typed ID.
            // Securities editions take the _PA variant.
            CallBackClass.OwnerID = this.textBoxUserID.Text.Trim();
            if (CommonClass.CurrentVersion == QuaveTro.Edition_Securities_PA || CommonClass.CurrentVersion == QuaveTro.Edition_Securities)
            {
                return ValidateUser_NotUseLB_PA();
            }
            // Local validation runs in this order: user row, state row, USB key, lock and
            // initial-password states, password comparison, optional route check, and owner
            // fields. A failure at any step returns false.
            string filter = " UserID = '" + EscapeSqlValue(this.textBoxUserID.Text.Trim()) + "'";
            DataTable _userTable = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, filter);
            if (_userTable == null || _userTable.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (_userTable == null || _userTable.Rows.Count < 1)
                {
                    // As in CheckPAUserIsLocked, the message appears only while all three
                    // connection flags are true; otherwise only the debug log is written.
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                initStatus();
                return false;
            }
            string filter2 = string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim()));
            DataTable _userStateTable = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, filter2, "_UserStateTable", null);
            if (_userStateTable == null || _userStateTable.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (_userStateTable == null || _userStateTable.Rows.Count < 1)
                {
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户的密码状态未知,请联系系统管理员", string.Empty);
                        MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                initStatus();
                return false;
            }
            #region usbKey
            CallBackClass.UsbKeyState = _userStateTable.Rows[0]["USBKeyState"].ToString().Trim();
            int TryParseUsbState = 0;
            // A USBKeyState that does not parse counts as 0, and only 1 triggers the device check.
            int.TryParse(_userStateTable.Rows[0]["USBKeyState"].ToString(), out TryParseUsbState);
            if (TryParseUsbState == 1)
            {
                bool b_checkresult = CheckUSBKey(this.textBoxUserID.Text, _userStateTable.Rows[0]["USBKey"].ToString());
                if (b_checkresult == false)
                {
                    initStatus();
                    return false;
                }
            }
            #endregion
            m_loginState = _userStateTable.Rows[0]["LoginState"].ToString().Trim();
            //密码状态
            int TryParsePasswordState = 0;
            int.TryParse(_userStateTable.Rows[0]["PasswordState"].ToString(), out TryParsePasswordState);
            CallBackClass.OwnerPasswordState = TryParsePasswordState;
            // State "2" means locked. State "0" with LoginState "1" means an initial password has
            // already been used once, so the user must change it and log in again.
            if (_userStateTable.Rows[0]["PasswordState"].ToString() == "2")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "当前用户被锁定，请联系管理员！", string.Empty);
                MessageBox.Show("当前用户被锁定，请联系管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                initStatus();
                return false;
            }
            else if (_userStateTable.Rows[0]["PasswordState"].ToString() == "0" &&
                _userStateTable.Rows[0]["LoginState"].ToString() == "1")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "您的登录帐户是初始状态，并且已经登录过，此帐户已经被锁定", string.Empty);
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ChangePasswordDialog dlg = new ChangePasswordDialog(CallBackClass.OwnerID);
                dlg.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                        string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)),
                        "2"
                     );// 1: init password. 2 user  modify password
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return false;
            }
            else
            {
                string enterPassword = this.textBoxPwd.Text.Trim();
                // The trimmed input is passed through CommonClass.EncryptPassward, and both sides
                // are uppercased, so the stored "ab12" matches a computed "AB12".
                enterPassword = CommonClass.EncryptPassward(enterPassword);
                if (_userTable.Rows[0]["Password"].ToString().Trim().ToUpper() != enterPassword.ToUpper())
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "密码错误", string.Empty);
                    initStatus();
                    // Adds one to FaildCount on the server through the client session.
                    stateAccess.ModifyTableSyncDBLib(
                        CallBackClass.ClientSession,
                        string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim())),
                        "3");

                    int tempFaildCount = 0;
                    // Uses the FaildCount read before the increment above. With a stored 4, this
                    // wrong attempt shows only the normal error; the next wrong attempt reads 5
                    // and writes PasswordState 2.
                    int.TryParse(_userStateTable.Rows[0]["FaildCount"].ToString(), out tempFaildCount);
                    if (tempFaildCount == 5 || tempFaildCount > 5)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "您的账户已锁定", string.Empty);
                        MessageBox.Show("登录认证错误,您的账户已锁定，请联系管理员 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        stateAccess.ModifyTableSyncDBLib(
                            CallBackClass.SSLClientSession,
                            string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim())),
                            "3");
                        return false;
                    }
                    else
                    {
                        MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                {
                    // Owner fields are taken from the matched row with only trailing spaces
                    // removed; UserType is fully trimmed.
                    CallBackClass.OwnerID = _userTable.Rows[0]["UserID"].ToString().TrimEnd();
                    CallBackClass.OwnerName = _userTable.Rows[0]["UserName"].ToString().TrimEnd();
                    CallBackClass.OwnerType = _userTable.Rows[0]["UserType"].ToString().Trim();
                    // When route checking is on, the route for Login_ConnectionStr is written, the
                    // routes file is read, and its content is sent over the SSL session. Either
                    // failure aborts the login with the network-fault message.
                    if (CallBackClass.IsCheckRoute)
                    {
                        G49_50RoutesTools routesTools = new G49_50RoutesTools();

                        bool b_WriteRoute = false;
                        b_WriteRoute = routesTools.WriteRoute(CallBackClass.Login_ConnectionStr);
                        if (b_WriteRoute == false)
                        {
                            MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            initStatus();
                            return false;
                        }
                        string _rs_setRoutes = routesTools.readRoutesFile(routesTools.routesFilePath());
                        bool b_sendRoutes = routesTools.sendReceiveMsg(CallBackClass.SSLClientSession, _rs_setRoutes);
                        if (b_sendRoutes == false)
                        {
                            MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            initStatus();
                            return false;
                        }
                    }


                    CallBackClass.OwnerType = _userTable.Rows[0]["UserType"].ToString().Trim();
                    if (_userTable.Rows[0]["UserType"].ToString().Trim() == "4" || _userTable.Rows[0]["UserType"].ToString().Trim() == "5")
                    {
                        CallBackClass.OwnerIsManager = true;
                    }
                    else { CallBackClass.OwnerIsManager = false; }
                    // True only when the checkbox field is set and checked; a null field gives
                    // false.
                    CallBackClass.IsGetLocalData = checkBoxIsGetLocalData != null && checkBoxIsGetLocalData.Checked;
                    CallBackClass.SCSIsInit = true;
                    // Stores the display name, not the packed value, of the selected host.
                    this.m_ConnectionName = this.remoteHostComboBox.Text;
                    return true;
                }
            }
        }

        /// <summary>
        /// Same steps as ValidateUser_NotUseLB, with generic messages for the locked and
        /// wrong-password cases. After the password matches, it also rejects user types "1" and
        /// "2", and in Edition_Securities any type other than "3". Only a full pass writes the
        /// success entry to the client log.
        /// </summary>
        private bool ValidateUser_NotUseLB_PA()
        {
            string filter = " UserID = '" + EscapeSqlValue(this.textBoxUserID.Text.Trim()) + "'";
            DataTable _userTable = access.QueryTableSyncDBData(CallBackClass.SSLClientSession, filter);
            if (_userTable == null || _userTable.Rows.Count < 1)
            {
                log.DebugFormat("UserTable.Rows.Count = 0 or null CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (_userTable == null || _userTable.Rows.Count < 1)
                {
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }

                initStatus();
                return false;
            }
            string filter2 = string.Format("Select UserID,PasswordState,LoginState,FaildCount,Confirmer,ConfirmTime,USBKey,USBKeyState from dbo.UserStateTable where UserID = '{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim()));
            DataTable _userStateTable = stateAccess.QueryCommonTableSyncDBLib(CallBackClass.SSLClientSession, filter2, "_UserStateTable", null);
            if (_userStateTable == null || _userStateTable.Rows.Count == 0)
            {
                log.DebugFormat("UserStateTable.Rows.Count:0 CPS:{0},SCS:{1},SSL:{2}", CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL);
                if (_userStateTable == null || _userStateTable.Rows.Count < 1)
                {
                    if (CallBackClass.IsConnectState && CallBackClass.IsConnectSCS && CallBackClass.IsConnectSSL)
                    {
                        DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败，原因：当前用户的密码状态未知,登录号:{0}", textBoxUserID.Text), string.Empty);
                        MessageBox.Show("当前用户的密码状态未知,请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                initStatus();
                return false;
            }
            #region usbKey
            CallBackClass.UsbKeyState = _userStateTable.Rows[0]["USBKeyState"].ToString().Trim();
            int TryParseUsbState = 0;
            int.TryParse(_userStateTable.Rows[0]["USBKeyState"].ToString(), out TryParseUsbState);
            if (TryParseUsbState == 1)
            {
                bool b_checkresult = CheckUSBKey(this.textBoxUserID.Text, _userStateTable.Rows[0]["USBKey"].ToString());
                if (b_checkresult == false)
                {
                    initStatus();
                    return false;
                }
            }
            #endregion
            m_loginState = _userStateTable.Rows[0]["LoginState"].ToString().Trim();
            //密码状态
            int TryParsePasswordState = 0;
            int.TryParse(_userStateTable.Rows[0]["PasswordState"].ToString(), out TryParsePasswordState);
            CallBackClass.OwnerPasswordState = TryParsePasswordState;
            if (_userStateTable.Rows[0]["PasswordState"].ToString() == "2")
            {
                log.InfoFormat("用户被锁定 PasswordState =2 !");
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：当前用户已锁定,登录号:{0}", textBoxUserID.Text), string.Empty);
                MessageBox.Show("登录认证错误！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                initStatus();
                return false;
            }
            else if (_userStateTable.Rows[0]["PasswordState"].ToString() == "0" &&
                _userStateTable.Rows[0]["LoginState"].ToString() == "1")
            {
                DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, "并且已经登录过，此帐户已经被锁定", string.Empty);
                log.InfoFormat("您的登录帐户是初始状态，并且已经登录过，为了您的系统的安全，此帐户已经被锁定，请联系管理员!");
                MessageBox.Show("登录认证错误,原因:登录帐户是初始状态，需要修改密码后重新登录!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                ChangePasswordDialog dlg = new ChangePasswordDialog(CallBackClass.OwnerID);
                dlg.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    WebServiceHelper.GetInstance().ModifyTableSyncDBLib(
                        string.Format("update UserStateTable  set PasswordState = 1 where UserID ='{0}'", EscapeSqlValue(CallBackClass.OwnerID)),
                        "2"
                     );// 1: init password. 2 user  modify password
                    log.InfoFormat("BrokerActivate Success. DtsSystemID : {0}", CallBackClass.OwnerID);
                    log.InfoFormat("BrokerActivate change Password Success.");
                }
                initStatus();
                return false;
            }
            else
            {
                string enterPassword = this.textBoxPwd.Text.Trim();
                enterPassword = CommonClass.EncryptPassward(enterPassword);
                if (_userTable.Rows[0]["Password"].ToString().Trim().ToUpper() != enterPassword.ToUpper())
                {
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录失败,原因：密码错误,登录号:{0}", textBoxUserID.Text), string.Empty);
                    initStatus();
                    stateAccess.ModifyTableSyncDBLib(
                        CallBackClass.ClientSession,
                        string.Format("update UserStateTable  set FaildCount = FaildCount + 1 where UserID ='{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim())),
                        "3");

                    int tempFaildCount = 0;
                    int.TryParse(_userStateTable.Rows[0]["FaildCount"].ToString(), out tempFaildCount);
                    // As in the non-PA path, the threshold uses the count read before this
                    // attempt's increment.
                    if (tempFaildCount == 5 || tempFaildCount > 5)
                    {
                        log.InfoFormat("登录认证错误,您的账户已锁定，请联系管理员 ！");
                        MessageBox.Show("登录认证错误!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        stateAccess.ModifyTableSyncDBLib(
                            CallBackClass.SSLClientSession,
                            string.Format("update UserStateTable  set PasswordState = 2 where UserID ='{0}'", EscapeSqlValue(this.textBoxUserID.Text.Trim())),
                            "3");
                        return false;
                    }
                    else
                    {
                        log.InfoFormat("密码错误 ！");
                        MessageBox.Show("登录认证错误 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                {
                    CallBackClass.OwnerID = _userTable.Rows[0]["UserID"].ToString().TrimEnd();
                    CallBackClass.OwnerName = _userTable.Rows[0]["UserName"].ToString().TrimEnd();
                    CallBackClass.OwnerType = _userTable.Rows[0]["UserType"].ToString().Trim();
                    if (CallBackClass.IsCheckRoute)
                    {
                        G49_50RoutesTools routesTools = new G49_50RoutesTools();

                        bool b_WriteRoute = false;
                        b_WriteRoute = routesTools.WriteRoute(CallBackClass.Login_ConnectionStr);
                        if (b_WriteRoute == false)
                        {
                            MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            initStatus();
                            return false;
                        }
                        string _rs_setRoutes = routesTools.readRoutesFile(routesTools.routesFilePath());
                        bool b_sendRoutes = routesTools.sendReceiveMsg(CallBackClass.SSLClientSession, _rs_setRoutes);
                        if (b_sendRoutes == false)
                        {
                            MessageBox.Show("网络存在故障 ！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            initStatus();
                            return false;
                        }
                    }


                    CallBackClass.OwnerType = _userTable.Rows[0]["UserType"].ToString().Trim();
                    // Types "1" and "2" are rejected as non-traders in both securities editions.
                    if (CallBackClass.OwnerType == "1" || CallBackClass.OwnerType == "2")
                    {
                        MessageBox.Show("不是交易员，不能登录客户端！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        initStatus();
                        return false;
                    }
                    if (CommonClass.CurrentVersion == QuaveTro.Edition_Securities && CallBackClass.OwnerType != "3")
                    {
                        MessageBox.Show("管理员用户不可登录客户端!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        initStatus();
                        return false;
                    }
                    CallBackClass.IsGetLocalData = checkBoxIsGetLocalData != null && checkBoxIsGetLocalData.Checked;
                    CallBackClass.SCSIsInit = true;
                    this.m_ConnectionName = this.remoteHostComboBox.Text;
                    DTSClientLogHelper.GetInstance().WriteDTSClientLog(CallBackClass.OwnerID, string.Format("登录成功!登录号:{0}", textBoxUserID.Text), string.Empty);
                    return true;
                }
            }
        }
        private delegate void ShowResultDialogHandle(string msg);
        private void ShowResultDialog(string msg)
        {
            MessageBox.Show(msg, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Starts a fresh connection to the selected host. It stops any retry thread, clears the
        /// SCS session, resets the connect flags, posts a status message and registers the native
        /// DB callbacks. In balanced mode (IsuserLB above 0), the connection goes through
        /// ConnectLoginTools with a retry thread. Otherwise it connects directly to the single
        /// ip:port. Any exception is logged and shows the connection-failed box.
        /// </summary>
        public void Connect()
        {
            try
            {
                if (m_subThreadReConnectSCS != null)
                {
                    // The flag ends the retry loop; Abort and Join make sure the old thread has
                    // finished before the flag is cleared again further down. Errors here are
                    // logged at info level and do not stop the new connection.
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
                VELRITOR.Common.ConnectLoginTools.GetInstance().ClearSCSSession();
                // Forces the event types to be loaded again after reconnecting; LoadEventTypeDB
                // sets the flag back to true on success.
                loadEventTypeFromDBSuccess = false;
                CallBackClass.IsConnectState = false;
                CallBackClass.IsConnectSCS = false;
                m_IsStopReconectSCS = false;
                SetLabelText("系统正在搜索服务器......");
                MethodFormCppDll.initializeDBLibReplay(CallBackClass.ModifDataCallBackMethod, CallBackClass.QueryDataCallBack);
                // Without a selection, the previous value is reused. On the very first call that
                // value is empty, and the split below gives one part, which fails the four-part
                // check.
                m_connectStr = this.remoteHostComboBox.SelectedValue != null ? this.remoteHostComboBox.SelectedValue.ToString() : m_connectStr;
                string[] strTemp = m_connectStr.Split(new char[] { '|' });
                if (CallBackClass.IsuserLB > 0)
                {
                    // Both modes require exactly four '|'-separated parts, e.g.
                    // "host:9000|s1|s2|s3". In this mode the host part is not parsed here.
                    if (strTemp.Length != 4)
                    {
                        System.Windows.Forms.MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        initStatus();
                        return;
                    }
                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = strTemp[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = strTemp[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = strTemp[3];
                    VELRITOR.Common.ConnectLoginTools.GetInstance().InitialCBIPPortList();
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                    // The thread is created only while the field is null, which the stop step
                    // above ensures after a clean Join.
                    if (m_subThreadReConnectSCS == null)
                    {
                        m_subThreadReConnectSCS = new System.Threading.Thread(GetReConnectSCS);
                        m_subThreadReConnectSCS.IsBackground = true;
                        m_subThreadReConnectSCS.Start();
                    }
                }
                else
                {
                    if (strTemp.Length != 4)
                    {
                        System.Windows.Forms.MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        initStatus();
                        return;
                    }
                    string content_1 = strTemp[0];
                    string[] ipPort = content_1.Split(new char[] { ':' });
                    // The first part must be exactly host:port; a value with no colon or several
                    // colons is rejected.
                    if (ipPort.Length != 2)
                    {
                        System.Windows.Forms.MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        initStatus();
                        return;
                    }
                    string ip = ipPort[0].ToString();
                    string portStr = ipPort[1].ToString();
                    // A non-numeric port throws FormatException, which the outer catch turns into
                    // the connection-failed box.
                    int port = Convert.ToInt32(portStr);

                    CallBackClass.SCSGUIEDIT_CALP_SUBJECT = strTemp[1];
                    CallBackClass.SCSMONITOR_CALP_SUBJECT = strTemp[2];
                    CallBackClass.SCSSSL_CALP_SUBJECT = strTemp[3];

                    CallBackClass.HostIp = ip;
                    CallBackClass.HostPort = port;

                    MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                    // The 1 is GUIType.CONNECT, passed with the parsed host and port after the
                    // native subjects are updated.
                    MethodFormCppDll.controlGUISCS(1, ip, port);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                MessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Sleeps RECONNECT_INTERVAL milliseconds and then retries ConnectDTSServer while either
        /// the CPS or the SCS flag is down. It exits once both are up, or when Connect sets the
        /// stop flag.
        /// </summary>
        private void GetReConnectSCS()
        {
            int i = 0;
            while (!m_IsStopReconectSCS)
            {
                Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);
                if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS)
                {
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                }
                else
                {
                    log.DebugFormat("连接成功!{0} CPS :{1} SCS :{2} SSL :{3} IP: {4} Port:{5} SSLPort:{6}", i,CallBackClass.IsConnectState, CallBackClass.IsConnectSCS, CallBackClass.IsConnectSSL,CallBackClass.HostIp,CallBackClass.HostPort,CallBackClass.SSLPort);
                    break;
                }
            }
        }

        private void SetLibConnectList(int index)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(System.Windows.Forms.Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList xmlIpAndPartList = xmlDoc.SelectNodes("SOHS");
            if (xmlIpAndPartList.Count < index)
            {
                return;
            }
            XmlNode ipnode = xmlIpAndPartList[index];
        }

        private delegate void SendLoginMessageHandler();

        /// <summary>
        /// Requires CheckAccountInfo to pass. It registers a fresh SSInfo for the login strategy's
        /// portfolio, strategy and version in SsStatusDic under that dictionary's lock, then sends
        /// the control request. The polling thread is started only once per instance.
        /// </summary>
        private void QuerySS()
        {
            m_isSSLCallBack = true;
            if (!CheckAccountInfo())
            {
                initStatus();
                return;
            }

            lock (CallBackClass.SsStatusDic)
            {
                LuaFrameWork.CallBackClass.PSV psv = new LuaFrameWork.CallBackClass.PSV();
                psv.portfolioID = CallBackClass.Loginss_PortfolioID;
                psv.strategyID = CallBackClass.Loginss_StrategyID;
                psv.versionID = CallBackClass.Loginss_VersionID;
                SSInfo ssInfo = new SSInfo();
                CallBackClass.SsStatusDic[psv] = ssInfo;
                CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);
            }

            if (subCheckLoginSSStateThread == null)
            {
                subCheckLoginSSStateThread = new Thread(new ThreadStart(SubThreadCheckLogsinSSState));
                subCheckLoginSSStateThread.IsBackground = true;
                subCheckLoginSSStateThread.Start();
            }
            return;
        }

        /// <summary>
        /// Makes three rounds: wait five seconds, stop if the callback flag is set, otherwise
        /// resend the request. After the third resend (count reaches 3) it shows the
        /// connection-failed message, about 15 seconds after starting.
        /// </summary>
        private void SubThreadCheckLogsinSSState()
        {
            int count = 0;
            do
            {
                Thread.Sleep(5000);

                if (m_LoginSSIsCallBack)
                {
                    return;
                }

                CallBackClass.ControlSS((SSEnum)(-1), CallBackClass.Loginss_PortfolioID, CallBackClass.Loginss_StrategyID, CallBackClass.Loginss_VersionID);

                count++;
            } while (count <= 2);

            MessageBox.Show("连接登录服务器失败!", CommonClass.DtsMsgTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            initStatus();
            return;
        }

        /// <summary>
        /// Clears the reconnect flag before asking CallLoginSSDllHelper to send the login message,
        /// passing this instance along with the command name.
        /// </summary>
        private void SendLoginMessage()
        {
            m_isReconnect = false;
            CallLoginSSDllHelper.GetInstance().CallLoginSSHelperSendMsg("SendLoginMessage", this);
        }

        //是否已经加载完了数据库中的eventType文件
        private bool loadEventTypeFromDBSuccess = false;

        /// <summary>
        /// Only a native result of 1 counts as loaded; any other value leaves the flag false.
        /// </summary>
        private void LoadEventTypeDB()
        {
            int retResult = MethodFormCppDll.loadEventTypeFromDB(CallBackClass.ClientSession);
            if (retResult == 1)
            {
                loadEventTypeFromDBSuccess = true;
            }
            else
            {
                loadEventTypeFromDBSuccess = false;
            }
        }

        private void SetUIEnable(bool enable)
        {
        }

        /// <summary>
        /// Does nothing unless the status strip and both labels are set. The version label is shown
        /// only when LoadIpAndPort found a Version element.
        /// </summary>
        public void ShowCurrentVersionInfo()
        {
            if (statusStrip1 == null || toolStripStatusLabelMsg == null || toolStripStatusLabelVersion == null)
            {
                return;
            }
            if (m_currentVersion != "")
            {
                toolStripStatusLabelVersion.Text = String.Format("版本:{0}", m_currentVersion);
                toolStripStatusLabelVersion.Visible = true;
            }
            var width1 = statusStrip1.Width;
            var width = this.toolStripStatusLabelMsg.Width;
            var width2 = this.toolStripStatusLabelVersion.Width;
        }

        /// <summary>
        /// Logs and rethrows a native free failure, so callers such as CheckUSBKey can report it to
        /// the user.
        /// </summary>
        public void FreeUSBKey()
        {
            try
            {
                MethodFormCppDll.freeLibrary();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }

        }
        /// <summary>
        /// Runs the subscribers on the caller's thread; with no subscribers the text is dropped.
        /// </summary>
        void SetLabelText(string messge)
        {
            if (m_setLabelTextHandler != null)
            {
                m_setLabelTextHandler(messge);
            }
        }
        #region IEventListener Members
        public delegate void SetLabelTextHandle(string messge);
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Only RequestReplyEvent messages are acted on; they carry the login reply that
        /// ValidateUser reads. Other event IDs are ignored.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (ssMsgContainer.EventID == "RequestReplyEvent")
            {
                ValidateUser(ssMsgContainer);
            }
        }
        #endregion
    }
}
