/*
 * Builds one editable account row for a confirmation dialog, with an account code, a password, a
 * counter type, a counterparty and a login check box. On load it asks the web service for three
 * settings lists, each a semicolon-separated run of "a:b" pairs, and fills the counter type combo
 * from one of them. Each counter type choice then filters the counterparty combo through a
 * relation list, and the chosen values are copied into AccountType and CounterPartyCode. The
 * delete button hands the row's GUID back to the dialog. Window message 1047 carrying text is
 * typed into the password box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LuaFrameWork.WebServicesInterface4SM;
using System.Runtime.InteropServices;
using LuaFrameWork.SystemFile;
using LuaFrameWork;

namespace LoginSSHelper.Forms
{
    public partial class AddAccountItemControl_New : UserControl
    {
        /// <summary>
        /// Made per instance in the constructor; the dialog uses it to find this row when it is
        /// deleted.
        /// </summary>
        private string accountGuid = "";
        private string accountType = "";
        private string counterPartyCode = "";
        private bool isChecked;
        private WebServices4SLSM m_WebService;
        private ConfirmAccountDialog_New m_ConfirmInstance;

        /// <summary>
        /// Pairs read on Load from setting "11"; each pair is stored reversed, as (text after the
        /// colon, text before it).
        /// </summary>
        List<KeyValuePair<string, string>> counterPartyCodeList = new List<KeyValuePair<string, string>>();
        /// <summary>
        /// Pairs read on Load from setting "12", kept as (before colon, after colon); one key may
        /// appear more than once.
        /// </summary>
        List<KeyValuePair<string, string>> relationList = new List<KeyValuePair<string, string>>();

        public AddAccountItemControl_New(WebServices4SLSM webService,ConfirmAccountDialog_New confirmInstance)
        {
            // Set before InitializeComponent, so every row has its own GUID unless the AccountGuid
            // setter replaces it.
            accountGuid = Guid.NewGuid().ToString();
            InitializeComponent();
            m_WebService = webService;
            m_ConfirmInstance = confirmInstance;
        }



        #region 属性
        /// <summary>
        /// 资金账号的GUID
        /// </summary>
        public string AccountGuid
        {
            get { return accountGuid; }
            set { accountGuid = value; }
        }
        /// <summary>
        /// 是否选中 cbxLogin
        /// </summary>
        public bool IsChecked
        {
            set {
                // True checks the box and disables both the box and delete, so the row can be
                // neither unticked nor removed; false re-enables them but leaves the tick as it
                // is.
                if (value)
                {
                    this.cbxLogin.Checked = true;
                    this.cbxLogin.Enabled=false;
                    btnDelete.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                    this.cbxLogin.Enabled=true;
                }

                this.isChecked = value;
            }
            get { return this.isChecked; }
        }
        /// <summary>
        /// 柜台
        /// </summary>
        public string AccountType
        {
            get { return accountType; }
            set { accountType = value; }
        }
        /// <summary>
        /// 交易节点
        /// </summary>
        public string CounterPartyCode
        {
            get { return counterPartyCode; }
            set { counterPartyCode = value; }
        }
        #endregion

        /// <summary>
        /// 初始时加载柜台类型,柜台登录节点
        /// </summary>
        private void AddAccountItemControl_New_Load(object sender, EventArgs e)
        {
            // The row stays hidden while its lists are rebuilt and is shown again once the combos
            // are filled.
            this.Visible = false;

            string counterPartyCodeString = m_WebService.GetWebSettings("11");

            string[] counterPartyCodeTemp = counterPartyCodeString.Split(';');
            foreach (string item in counterPartyCodeTemp)
            {
                string[] codeTemp = item.Split(':');
                // For example "X:Y" is stored as Key "Y", Value "X", so it can be matched on its
                // Key against the Value of a relation pair.
                KeyValuePair<string, string> tempkeyValue = new KeyValuePair<string, string>(codeTemp[1], codeTemp[0]);
                counterPartyCodeList.Add(tempkeyValue);
            }
            string releationString = m_WebService.GetWebSettings("12");
            string[] releationTemp = releationString.Split(';');
            foreach (string item in releationTemp)
            {
                string[] relationTemp = item.Split(':');
                KeyValuePair<string, string> tempkeyValue = new KeyValuePair<string, string>(relationTemp[0],relationTemp[1]);
                relationList.Add(tempkeyValue);
            }

             string jy_counterPartyCode = m_WebService.GetWebSettings("10");
            string[] jy_counterPartyCode_TEMP = jy_counterPartyCode.Split(';');
             List<KeyValuePair<string, string>> dataSourceTemp = new List<KeyValuePair<string, string>>();
             foreach (string item in jy_counterPartyCode_TEMP)
             {
                 string[] dataTemp = item.Split(':');
                 // Key (text before the colon) is shown in the combo and Value becomes
                 // SelectedValue, as set just below.
                 dataSourceTemp.Add(new KeyValuePair<string, string>(dataTemp[0], dataTemp[1]));
             }

             cbxAccountType.DataSource = dataSourceTemp;
            cbxAccountType.DisplayMember = "Key";
            cbxAccountType.ValueMember = "Value";

            if (cbxAccountType.Items.Count > 0)
            {
                cbxAccountType.SelectedIndex = 0;
                // Called directly because setting SelectedIndex to the index it already holds
                // raises no SelectedIndexChanged, and the counterparty combo must still be filled.
                cbxAccountType_SelectedIndexChanged(cbxAccountType, new EventArgs());//刷新柜台交易方式
            }
            this.Visible = true;
        }

        #region 虚拟按键
        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref Message m)
        {
            int msg = m.Msg;
            // Only message 1047 is diverted to SendVirtualKey; every message, that one included,
            // still reaches the base handler.
            if (msg == 1047)
            {
                //接受windows下虚拟键盘发来的消息值，发送给焦点对象
                SendVirtualKey(m);
            }
            base.DefWndProc(ref m);
        }
        /// <summary>
        /// 点击键盘按钮弹出虚拟键盘
        /// </summary>
        public event EventHandler UserControlbuttonKeyBoard_Click;
        private void buttonKeyBoard_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing; the parent decides how to show a
            // keyboard.
            if (UserControlbuttonKeyBoard_Click != null)
            {
                UserControlbuttonKeyBoard_Click(sender, e);
            }

        }
        /// <summary>
        /// 设置密码输入框的是否显示为密码格式
        /// </summary>
        /// <param name="isSet">true:显示密码格式  ;false:显示一般格式 </param>
        public void SetPasswordChar(bool isSet)
        {
            if (isSet)
            {
                this.textBoxPwd.PasswordChar = '*';
            }
            else
            {
                // '\0' turns masking off, so the password shows as plain text.
                this.textBoxPwd.PasswordChar = '\0';
            }
        }
        /// <summary>
        /// 若处理的是键盘记录信息,则发送虚拟键给密码框
        /// </summary>
        /// <param name="m"></param>
        private void SendVirtualKey(Message m)
        {
            string keyValue = string.Empty;
            try
            {
                MethodFormCppDll.COPYDATASTRUCT mystr1 = new MethodFormCppDll.COPYDATASTRUCT();

                //通过结构COPYDATASTRUCT将m.lparam中的二进制信息提取出来
                mystr1 = (MethodFormCppDll.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(MethodFormCppDll.COPYDATASTRUCT));
                if (mystr1.cbData > 0)
                {
                    // cbData counts bytes and each UTF-16 char takes two, so 20 bytes gives 10
                    // chars; the string read up to its terminator is cut to that length.
                    int mychrArrayLength = mystr1.cbData / 2;
                    string s1 = Marshal.PtrToStringUni(mystr1.lpData);
                    keyValue = s1.Substring(0, mychrArrayLength);
                }

                // SendKeys types into the focused control, so the password box takes focus first;
                // SendKeys treats characters such as +, ^, % and braces as key codes.
                textBoxPwd.Focus();
                SendKeys.Send(keyValue);
                Console.WriteLine("unlock form send key = {0}", keyValue);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        /// <summary>
        /// 根据柜台类型得到交易方式
        /// </summary>
        private void cbxAccountType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is null when the combo has no item or no data source, and the method
            // then leaves the counterparty combo untouched.
            if (cbxAccountType.SelectedValue == null)
            {
                return;
            }

                // The old binding is dropped before DisplayMember and ValueMember are set again
                // and the new list is attached.
                this.cbxCounterPartyCode.DataSource = null;
                List<KeyValuePair<string, string>> CounterPartyCodeList = new List<KeyValuePair<string, string>>();

                foreach (KeyValuePair<string, string> keyValue in relationList)
                {
                    // Trace: type value "T", relation ("T","C") and counterparty ("C","Name") add
                    // ("C","Name"); the combo shows "Name" and its value is "C".
                    if (keyValue.Key == cbxAccountType.SelectedValue.ToString())
                    {
                        foreach (KeyValuePair<string, string> keyValue2 in counterPartyCodeList)
                        {
                            if (keyValue2.Key == keyValue.Value)
                            {
                                CounterPartyCodeList.Add(keyValue2);
                            }
                        }
                        // AccountType only changes when at least one relation key matches;
                        // otherwise the previous value stays.
                        this.AccountType = cbxAccountType.SelectedValue.ToString();
                    }
                }

                this.cbxCounterPartyCode.DisplayMember = "Value";
                this.cbxCounterPartyCode.ValueMember = "Key";
                this.cbxCounterPartyCode.DataSource = CounterPartyCodeList;

                if (this.cbxCounterPartyCode.Items.Count > 0)
                {
                    this.cbxCounterPartyCode.SelectedIndex = 0;
                }
        }
        /// <summary>
        /// 删除当前行
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (m_ConfirmInstance!=null)
            {
                // Removing the row is left to the dialog, which finds it by GUID; without a dialog
                // the click does nothing.
                m_ConfirmInstance.DeleteAccountItem(this.accountGuid);
            }
        }
        /// <summary>
        /// 触发交易方式变化
        /// </summary>
        private void cbxCounterPartyCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbxCounterPartyCode.SelectedValue != null)
            {
                // SelectedValue is the Key, meaning the counterparty code rather than the text
                // shown.
                this.CounterPartyCode = cbxCounterPartyCode.SelectedValue.ToString();
            }
            else
            {
                this.CounterPartyCode = "";
            }
        }
        /// <summary>
        /// 资金账户号不能超过16位检验
        /// </summary>
        private void txtAccountCode_TextChanged(object sender, EventArgs e)
        {
            // Typing or pasting 20 characters shows the warning and keeps only the first 16;
            // setting Text raises this event once more, but at 16 characters it passes, so it does
            // not loop.
            if (txtAccountCode.Text.Length > 16)
            {
                MessageBox.Show("资金帐户号长度不能超过16位!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtAccountCode.Text = txtAccountCode.Text.Substring(0, 16);
                // The caret goes back to the end, since replacing Text otherwise moves it to the
                // start.
                txtAccountCode.SelectionStart = txtAccountCode.Text.Length;
            }
        }
    }
}
