/*
 * A WinForms row control that shows one funds account (code, type label, channel label) with a
 * password box, an on-screen keyboard button and a delete button. Keyboard clicks are forwarded to
 * subscribers of UserControlbuttonKeyBoard_Click, and typed characters come back as a window
 * message whose text is replayed into the password box. The account's password, type code and
 * channel code are kept in the Tag properties of the password box and the two labels. Delete asks
 * the owning ConfirmAccountDialog_New to remove the row by its AccountGuid, so that guid must stay
 * unchanged while the row is listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;
using StrategyMonitor.SMGui.CustomerControls;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace LoginSSHelper.Forms
{
    public class AccountItemControl_New : UserControl
    {
        /// <summary>
        /// Message id that DefWndProc treats as carrying keyboard text in a COPYDATASTRUCT pointed
        /// to by LParam.
        /// </summary>
        private const int WM_VIRTUALKEY_DATA = 1047;

        private IContainer components;
        public TextBox textBoxPwd;
        public Label labelAccountCode;
        public Button buttonKeyBoard;
        public Label labelAccountType;
        public Label labelCounterPartyCode;
        public CheckBox cbxLogin;
        public Label labelCheckState;
        private Button btnDelete;

        /// <summary>
        /// Replaced in both constructors with a new Guid, so each row gets its own key for
        /// deletion.
        /// </summary>
        private String accountGuid = "";

        /// <summary>
        /// guid
        /// </summary>
        public String AccountGuid
        {
            get { return accountGuid; }
            set { accountGuid = value; }
        }

        private String m_clientID = "";

        /// <summary>
        /// 本地ID
        /// </summary>
        public String ClientID
        {
            get { return m_clientID; }
            set { m_clientID = value; }
        }

        private String m_investorID = "";
        /// <summary>
        /// 资金帐号
        /// </summary>
        public String InvestorID
        {
            get { return m_investorID; }
            set { m_investorID = value; }
        }

        private bool isChecked;

        /// <summary>
        /// Setting true locks the row after successful verification: checkbox ticked and disabled,
        /// password masked as "****", the password box and keyboard button disabled. Setting false
        /// only re-enables the checkbox and leaves the other controls as they were.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (value)
                {
                    this.cbxLogin.Checked = true;
                    this.cbxLogin.Enabled = false;
                    textBoxPwd.Text = "****";
                    this.textBoxPwd.Enabled = false;
                    buttonKeyBoard.Enabled = false;
                    labelCheckState.Text = "验证成功";
                }
                else
                {
                    this.cbxLogin.Enabled = true;

                }
                isChecked = value;
            }
        }

        VirtualKeyBoardDialog keyboardDialog;
        public AccountItemControl_New()
        {
            InitializeComponent();
            accountGuid = Guid.NewGuid().ToString();
        }

        protected override void DefWndProc(ref Message m)
        {
            // The message is still passed to the base handler after the text is replayed.
            if (m.Msg == WM_VIRTUALKEY_DATA)
            {
                this.SendVirtualKey(m);
            }
            base.DefWndProc(ref m);
        }

        ConfirmAccountDialog_New m_ConfirmInstance;
        public AccountItemControl_New(String clientid, String investorID, String pwd, String accoutType, String locationID,
            Dictionary<String, String> counterDic, ConfirmAccountDialog_New confirmInstance)
        {

            accountGuid = Guid.NewGuid().ToString();
            InitializeComponent();

            this.labelAccountCode.Text = investorID;
            this.m_investorID = investorID;
            m_clientID = clientid;//资金账户保存了clientID
            // The password goes into Tag, not Text, so the box stays empty for input while the
            // given password remains reachable.
            this.textBoxPwd.Tag = pwd;
            m_ConfirmInstance = confirmInstance;
            // Maps the type code to a label: "S" securities, "F" futures, "M" credit, anything
            // else a generic account. The raw code is kept in the label's Tag.
            switch (accoutType)
            {
                case "S":
                    this.labelAccountType.Text = "证券资金账号"; ;
                    break;
                case "F":
                    this.labelAccountType.Text = "期货资金账号"; ;
                    break;
                case "M":
                    this.labelAccountType.Text = "信用资金账号";
                    break;
                default:
                    this.labelAccountType.Text = "资金账号";
                    break;
            }
            this.labelAccountType.Tag = accoutType;

            bool isFind = true;
            try
            {
                labelCounterPartyCode.Tag = locationID;
                isFind = false;

                // With no entry for locationID the label keeps its designer text "普通通道"; a null
                // counterDic throws here and is swallowed by the catch.
                if (counterDic.ContainsKey(locationID))
                {
                    this.labelCounterPartyCode.Text = counterDic[locationID];
                }
            }
            catch (Exception)
            {
            }

            if (isFind)
            {
                // Default channel code: "01" for credit accounts, "00" for all others.
                if (accoutType == "M")
                {
                    this.labelCounterPartyCode.Tag = "01";//通道
                    this.labelCounterPartyCode.Text = "信用通道";
                }
                else
                {
                    this.labelCounterPartyCode.Tag = "00";//通道

                    this.labelCounterPartyCode.Text = "普通通道";
                }
            }
        }

        EventHandler n;
        public event EventHandler UserControlbuttonKeyBoard_Click
        {
            // Synchronized accessors lock on this instance while the delegate field n is combined
            // or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                n += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                n -= value;
            }
        }

        private void buttonKeyBoard_Click(object sender, EventArgs e)
        {
            if (n != null)
            {
                // Forwards the keyboard button itself as sender.
                n(sender, e);
            }
        }

        public void SetPasswordChar(bool isSet)
        {
            if (isSet)
            {
                textBoxPwd.PasswordChar = '*';
            }
            else
            {
                textBoxPwd.PasswordChar = '\0';
            }
        }

        /// <summary>
        /// Reads cbData bytes of UTF-16 text, so the character count is half: cbData 6 gives 3
        /// characters. Focus moves to the password box first so SendKeys types into it; SendKeys
        /// treats characters such as + ^ % ~ and braces as special codes. Any failure, including a
        /// bad pointer, is silently ignored.
        /// </summary>
        private void SendVirtualKey(Message m)
        {
            string strVirtualKey = string.Empty;
            try
            {
                int iLength = 0;
                LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT myStruct = new LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT();
                myStruct = (LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(LuaFrameWork.SystemFile.MethodFormCppDll.COPYDATASTRUCT));
                if (myStruct.cbData > 0)
                {
                    iLength = myStruct.cbData / 2;
                    strVirtualKey = Marshal.PtrToStringUni(myStruct.lpData).Substring(0, iLength);
                }
                textBoxPwd.Focus();
                SendKeys.Send(strVirtualKey);
            }
            catch (Exception)
            { }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_ConfirmInstance != null)
            {
                // Nothing happens when the row was built with the parameterless constructor, since
                // no owner is set then.
                m_ConfirmInstance.DeleteAccountItem(accountGuid);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelAccountCode = new System.Windows.Forms.Label();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.buttonKeyBoard = new System.Windows.Forms.Button();
            this.cbxLogin = new System.Windows.Forms.CheckBox();
            this.labelAccountType = new System.Windows.Forms.Label();
            this.labelCounterPartyCode = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.labelCheckState = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelAccountCode
            // 
            this.labelAccountCode.AutoSize = true;
            this.labelAccountCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAccountCode.Location = new System.Drawing.Point(24, 10);
            this.labelAccountCode.Name = "labelAccountCode";
            this.labelAccountCode.Size = new System.Drawing.Size(101, 12);
            this.labelAccountCode.TabIndex = 0;
            this.labelAccountCode.Text = "CapitalAccount：";
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new System.Drawing.Point(363, 7);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(74, 21);
            this.textBoxPwd.TabIndex = 0;
            // 
            // buttonKeyBoard
            // 
            this.buttonKeyBoard.Image = global::LoginSSHelper.Properties.Resources.Keyboard;
            this.buttonKeyBoard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonKeyBoard.Location = new System.Drawing.Point(442, 7);
            this.buttonKeyBoard.Name = "buttonKeyBoard";
            this.buttonKeyBoard.Size = new System.Drawing.Size(36, 22);
            this.buttonKeyBoard.TabIndex = 1;
            this.buttonKeyBoard.Text = "...";
            this.buttonKeyBoard.UseVisualStyleBackColor = true;
            this.buttonKeyBoard.Click += new System.EventHandler(this.buttonKeyBoard_Click);
            // 
            // cbxLogin
            // 
            this.cbxLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxLogin.AutoSize = true;
            this.cbxLogin.Location = new System.Drawing.Point(3, 10);
            this.cbxLogin.Name = "cbxLogin";
            this.cbxLogin.Size = new System.Drawing.Size(15, 14);
            this.cbxLogin.TabIndex = 0;
            this.cbxLogin.UseVisualStyleBackColor = true;
            // 
            // labelAccountType
            // 
            this.labelAccountType.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAccountType.AutoSize = true;
            this.labelAccountType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelAccountType.Location = new System.Drawing.Point(131, 10);
            this.labelAccountType.Name = "labelAccountType";
            this.labelAccountType.Size = new System.Drawing.Size(53, 12);
            this.labelAccountType.TabIndex = 0;
            this.labelAccountType.Text = "账号类型";
            // 
            // labelCounterPartyCode
            // 
            this.labelCounterPartyCode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelCounterPartyCode.AutoSize = true;
            this.labelCounterPartyCode.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCounterPartyCode.Location = new System.Drawing.Point(247, 10);
            this.labelCounterPartyCode.Name = "labelCounterPartyCode";
            this.labelCounterPartyCode.Size = new System.Drawing.Size(53, 12);
            this.labelCounterPartyCode.TabIndex = 0;
            this.labelCounterPartyCode.Text = "普通通道";
            // 
            // btnDelete
            // 
            this.btnDelete.Enabled = false;
            this.btnDelete.Location = new System.Drawing.Point(485, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(46, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // labelCheckState
            // 
            this.labelCheckState.AutoSize = true;
            this.labelCheckState.Location = new System.Drawing.Point(537, 12);
            this.labelCheckState.Name = "labelCheckState";
            this.labelCheckState.Size = new System.Drawing.Size(0, 12);
            this.labelCheckState.TabIndex = 4;
            // 
            // AccountItemControl_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCheckState);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cbxLogin);
            this.Controls.Add(this.buttonKeyBoard);
            this.Controls.Add(this.textBoxPwd);
            this.Controls.Add(this.labelCounterPartyCode);
            this.Controls.Add(this.labelAccountType);
            this.Controls.Add(this.labelAccountCode);
            this.Name = "AccountItemControl_New";
            this.Size = new System.Drawing.Size(621, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
