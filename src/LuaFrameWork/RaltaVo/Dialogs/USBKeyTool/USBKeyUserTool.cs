/*
 * Writes a newly generated key for a typed user ID to a USB key through the native
 * MethodFormCppDll wrapper. It then stores an MD5 hex digest of that key in UserStateTable on the
 * server. The native library is initialized on Load and freed on FormClosing. A click checks the
 * user ID and connects to the server once through ConnectSCS, which reads the host and subjects
 * from ClientConfig.xml and waits for CallBackClass.ClientSession. It then runs setUserID, setPin,
 * generateKey, initUSBKey and writeKeyToUSBKey in that order, stopping at the first nonzero
 * result. CheckUSBKey turns each native result into a bool and a warning box.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using LuaFrameWork;
using SystemFile = LuaFrameWork.SystemFile;
using DataAccess.Data;

namespace RaltaVo.Dialogs.USBKeyTool
{
    /// <summary>
    /// 类名称：USBKeyUserTool.cs
    /// 初始版本：1.0.0
    /// 类功能概述：USBKey生成工具
    /// 添加日期：2011年8月25日
    /// </summary>
    public class USBKeyUserTool : LuaFrameWork.BaseParentForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxUserID;
        private System.Windows.Forms.Button buttonwriteKeyToUSBKey;

        public USBKeyUserTool()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Used only by UpdateUserStateTable to send the update through the client session.
        /// </summary>
        private DataAccess.Data.UserStateTableAccess stateAccess = new DataAccess.Data.UserStateTableAccess();
        /// <summary>
        /// 载入前初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USBKeyUserTool_Load(object sender, EventArgs e)
        {
            LuaFrameWork.SystemFile.MethodFormCppDll.initialize();
        }

        /// <summary>
        /// 关闭前释放
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void USBKeyUserTool_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A nonzero result from freeLibrary shows a warning through CheckUSBKey, but the close
            // still goes ahead because e.Cancel is never set.
            FreeUSBKey();
        }


        private void FreeUSBKey()
        {
            int result = 0;
            result = LuaFrameWork.SystemFile.MethodFormCppDll.freeLibrary();
            CheckUSBKey("FreeUSBKey", result);
        }

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonwriteKeyToUSBKey_Click(object sender, EventArgs e)
        {
            // The button stays disabled while a write runs, so a second click can't start another;
            // every return below turns it back on.
            buttonwriteKeyToUSBKey.Enabled = false;
            int result = 0;
            int pValueLen = 0;
            int maxUserIDLen = 0;
            int maxKeyLen = 0;
            string outUseKey = "";

            // Input made only of whitespace counts as empty.
            if (textBoxUserID.Text.Trim() == "")
            {
                MessageBox.Show("请输入用户名!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                buttonwriteKeyToUSBKey.Enabled = true;
                return;
            }

            // The server connection is opened first, so the key is not written to the device
            // unless the server can take it. It is opened once per form. After ConnectSCS succeeds,
            // m_IsSCSConnected skips it on later clicks. If ConnectSCS fails, the flag stays false
            // and the next click tries again.
            if (!m_IsSCSConnected)
            {
                if (!ConnectSCS())
                {
                    MessageBox.Show("更新USBkey 失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    buttonwriteKeyToUSBKey.Enabled = true;
                    return;
                }
            }

            SystemFile.MethodFormCppDll.setUserID(textBoxUserID.Text);
            // The PIN comes from CallBackClass.USBkeyPin and is never typed on this form.
            SystemFile.MethodFormCppDll.setPin(LuaFrameWork.CallBackClass.USBkeyPin);

            //生成验证码
            result = SystemFile.MethodFormCppDll.generateKey();
            if (!CheckUSBKey("generateKey", result))
            {
                buttonwriteKeyToUSBKey.Enabled = true;
                return;
            }

            // The buffers are sized from the library's reported maximums. After writeKeyToUSBKey,
            // keyValue is converted to the string sent to the server.
            maxUserIDLen = SystemFile.MethodFormCppDll.getMaxUserIDLen();
            maxKeyLen = SystemFile.MethodFormCppDll.getMaxKeyLen();
            byte[] userIDValue = new byte[maxUserIDLen];
            byte[] keyValue = new byte[maxKeyLen];

            //初始化USBKey
            result = SystemFile.MethodFormCppDll.initUSBKey();
            if (!CheckUSBKey("initUSBKey", result))
            {
                buttonwriteKeyToUSBKey.Enabled = true;
                return;
            }

            //将验证码写入USBKey
            result = SystemFile.MethodFormCppDll.writeKeyToUSBKey(userIDValue, keyValue, ref pValueLen);
            if (!CheckUSBKey("writeKeyToUSBKey",result))
            {
                buttonwriteKeyToUSBKey.Enabled = true;
                return;
            }

            //获取用户名存储
            SystemFile.MethodFormCppDll.ConverntToUnicodeString(userIDValue);
           //获取验证码存储
            outUseKey = SystemFile.MethodFormCppDll.ConverntToUnicodeString(keyValue);

            //更新服务器USb内容
            UpdateUserStateTable(outUseKey);

            buttonwriteKeyToUSBKey.Enabled = true;
            return;
        }

        /// <summary>
        /// Set only at the end of ConnectSCS, after ClientSession is nonzero.
        /// </summary>
        bool m_IsSCSConnected = false;

        private bool UpdateUserStateTable(string usbKey)
        {
            // The server gets the MD5 hex digest of the key string, not the key itself.
            usbKey = GetMD5Data(usbKey);

            // Single quotes in the user ID are doubled so the SQL string literal stays whole. The
            // digest is hex only, so it holds no quotes. The call depends on the ClientSession
            // that ConnectSCS waited for.
            bool result = stateAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, string.Format("update UserStateTable  set " +
                            "USBKey = '{0}' where UserID ='{1}'", usbKey, textBoxUserID.Text.Trim().Replace("'", "''")),"3");

            if (result)
            {
                MessageBox.Show("更新USBkey 成功!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("更新USBkey 失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }

        /// <summary>
        /// 检测返回值
        /// </summary>
        /// <param name="item">方法名</param>
        /// <param name="result">返回值</param>
        /// <returns></returns>
        private bool CheckUSBKey(string item, int result)
        {
            // Zero means success. Any other value shows the box for the named step, and a step
            // name not listed shows no box but still returns false.
            if (result == 0)
            {
                return true;
            }

            switch (item)
            {
                    //生成验证码失败
                case "generateKey":
                    MessageBox.Show("生成验证码失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                    //初始化USBKey失败
                case "initUSBKey":
                    MessageBox.Show("初始化USBKey失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                    //更新USBKey失败
                case "writeKeyToUSBKey":
                    MessageBox.Show("更新USBKey失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                case "FreeUSBKey":
                    MessageBox.Show("释放USBKey失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                default:
                    break;
            }
            string message = "";
            int errorCode = 0;
            SystemFile.MethodFormCppDll.getLastErrorMsg(ref message, ref errorCode);
            return false;
        }

        /// <summary>
        /// 释放USB key
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonfree_Click(object sender, EventArgs e)
        {
            SystemFile.MethodFormCppDll.freeLibrary();
        }

        private bool ConnectSCS()
        {
            try
            {
                LuaFrameWork.CallBackClass.checkSSConnectThread.IsBackground = true;
                LuaFrameWork.CallBackClass.checkSSConnectThread.Start();
                RefreshForm("CallBackClass.checkSSConnectThread.Start");

                // Status callbacks are registered, and then the library is initialized with the
                // config file, event-type file and DB folder that sit beside the executable.
                LuaFrameWork.SystemFile.MethodFormCppDll.setStatusCallback(CallBackClass.ImStatusCallbackProc,
                    CallBackClass.QutoStatusCallbackProc,
                    CallBackClass.ConnectionCallbackProc,
                    CallBackClass.ServerTimeCallback);
                RefreshForm("MethodFormCppDll.setStatusCallback");

                LuaFrameWork.SystemFile.MethodFormCppDll.initialize(IntPtr.Zero,
                    Application.StartupPath + "\\ClientConfig.xml",
                    Application.StartupPath + "\\DB_EventType.xml",
                    Application.StartupPath + "\\DB",
                    CallBackClass.SCSCallBack,
                    CallBackClass.RequestCallBack,
                    CallBackClass.ControlSSCallBack);

                RefreshForm("MethodFormCppDll.initialize");

                SystemFile.MethodFormCppDll.initializeDBLibReplay(new SystemFile.FPModifyDataCallbackProc(CallBackClass.ModifDataCallBackMethod), CallBackClass.QueryDataCallBack);
                RefreshForm("MethodFormCppDll.initializeDBLibReplay");

                // The result has the form "ipport|guiSubject|monitorSubject", and it must split
                // into exactly three parts. For example, "host:9000|S1|S2" gives host "host", port
                // 9000 and the two subjects.
                string result = LoadIpAndPort();

                RefreshForm(result);
                string[] remoteHost = result.ToString().Split(new char[] { '|' });
                if (remoteHost.Length != 3)
                {
                    MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                string ipPort = remoteHost[0];
                string[] ipPortArray = ipPort.Split(new char[] { ':' });
                if (ipPortArray.Length != 2)
                {
                    MessageBox.Show("服务器REMOTE_HOST配置不正确，请联系管理员", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                string hostIp = ipPortArray[0].ToString();
                string hostPort = ipPortArray[1].ToString();
                // A port that isn't numeric throws here. The catch returns false without a box of
                // its own, and the click handler then shows its failure message.
                int intPort = int.Parse(hostPort);

                CallBackClass.SCSGUIEDIT_CALP_SUBJECT = remoteHost[1];
                CallBackClass.SCSMONITOR_CALP_SUBJECT = remoteHost[2];

                // The subjects are stored in CallBackClass and handed to the native side before
                // controlGUISCS connects to the host and port.
                LuaFrameWork.SystemFile.MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT);

                LuaFrameWork.SystemFile.MethodFormCppDll.controlGUISCS(1, hostIp, intPort);

                CallBackClass.HostIp = hostIp;
                CallBackClass.HostPort = intPort;

                // The loop does nothing in its body, so it ends only when ClientSession is set
                // elsewhere to a nonzero handle. Until then the click handler doesn't return.
                do
                {
                    ;
                }
                while (CallBackClass.ClientSession == IntPtr.Zero);

                m_IsSCSConnected = true;
                return true;
           }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 加载服务器IP和端口地址信息
        /// </summary>
        /// <returns></returns>
        private string LoadIpAndPort()
        {
            // Only the first HOST node under SOHS/REMOTE_HOST is read; its ipport and two subject
            // attributes are joined with '|'.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList xmlHostList = xmlDoc.SelectNodes("SOHS/REMOTE_HOST/HOST");
            DataTable remoteHostsList = new DataTable("remoteHostInfo");
            remoteHostsList.Columns.Add("hostName");
            remoteHostsList.Columns.Add("ipport");

            if (xmlHostList != null)
            {
                return xmlHostList[0].Attributes["ipport"].Value + "|" + xmlHostList[0].Attributes["SCSGUIEDIT_CALP_SUBJECT"].Value +
                    "|" + xmlHostList[0].Attributes["SCSMONITOR_CALP_SUBJECT"].Value;
            }

            return "";
        }

        /// <summary>
        /// 加载主机名配置
        /// </summary>
        /// <returns></returns>
        private string LoadSCSHostConfig()
        {
            // Returns the first HOST node's full XML, or an empty string when there is none.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            XmlNodeList xmlHostList = xmlDoc.SelectNodes("SOHS/REMOTE_HOST/HOST");

            if (xmlHostList.Count > 0)
            {
                return xmlHostList[0].OuterXml.ToString();
            }

            return "";
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="message"></param>
        private void RefreshForm(string message)
        {
        }

            /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="ConvertString"></param>
        /// <returns></returns>
        private String GetMD5Data(string ConvertString)
        {
            // BitConverter gives pairs such as "AB-CD-…"; removing the dashes leaves 32 uppercase
            // hex digits for the 16-byte hash.
            MD5CryptoServiceProvider md5Service = new MD5CryptoServiceProvider();
            string md5result = System.BitConverter.ToString(md5Service.ComputeHash(
                System.Text.Encoding.Default.GetBytes(ConvertString), 0, ConvertString.Length));
            md5result = md5result.Replace("-", ""); return md5result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three events are hooked here: the generate button's Click, and the form's Load and
        /// FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.buttonwriteKeyToUSBKey = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(40, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "UserID";
            // 
            // textBoxUserID
            // 
            this.textBoxUserID.Location = new System.Drawing.Point(72, 13);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new System.Drawing.Size(100, 20);
            this.textBoxUserID.TabIndex = 19;
            // 
            // buttonwriteKeyToUSBKey
            // 
            this.buttonwriteKeyToUSBKey.BackColor = System.Drawing.SystemColors.Control;
            this.buttonwriteKeyToUSBKey.Location = new System.Drawing.Point(231, 12);
            this.buttonwriteKeyToUSBKey.Name = "buttonwriteKeyToUSBKey";
            this.buttonwriteKeyToUSBKey.Size = new System.Drawing.Size(75, 23);
            this.buttonwriteKeyToUSBKey.TabIndex = 13;
            this.buttonwriteKeyToUSBKey.Text = "生成";
            this.buttonwriteKeyToUSBKey.UseVisualStyleBackColor = false;
            this.buttonwriteKeyToUSBKey.Click += new System.EventHandler(this.buttonwriteKeyToUSBKey_Click);
            // 
            // USBKeyUserTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(340, 72);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxUserID);
            this.Controls.Add(this.buttonwriteKeyToUSBKey);
            this.MaximizeBox = false;
            this.Name = "USBKeyUserTool";
            this.Text = "USBKey管理页";
            this.Load += new System.EventHandler(this.USBKeyUserTool_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USBKeyUserTool_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
