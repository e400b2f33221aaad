/*
 * Asks for the investor account, its type and its channel. The type list is filled from the
 * dictionary's keys of (code, title); choosing a type refills the channel list from that key's
 * list and selects the first channel. The preselected type is the one whose code equals
 * accountType, or else the first. OK requires all three values to be non-blank.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Asks which investor account to log in with: the account, its type and its counter-party
    /// channel, from the account types the web settings configure (type code and title, each with
    /// its channels' codes and titles).
    /// </summary>
    public class LoginInvestorInfoDialog : BaseDialog
    {
        /// <summary>
        /// Keys are (type code, type title), and values are that type's (channel code, channel
        /// title) pairs. The combo items are these same pairs, so a selected item can be used as a
        /// key directly.
        /// </summary>
        private Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> m_investorConfigDic;
        private TextBox textBoxDTSUserID = new TextBox();
        private ComboBox comboBoxInvestorType = new ComboBox();
        private ComboBox comboBoxCounterPartyCode = new ComboBox();

        public LoginInvestorInfoDialog(Dictionary<KeyValuePair<string, string>, List<KeyValuePair<string, string>>> investorConfigDic, string dtsUserID, string accountType)
        {
            this.m_investorConfigDic = investorConfigDic;
            this.Text = "资金账户信息";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(300, 150);
            this.comboBoxInvestorType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCounterPartyCode.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInvestorType.DisplayMember = "Value";
            // Showing "Value" puts the title on screen, while the code properties return the
            // pair's Key.
            this.comboBoxCounterPartyCode.DisplayMember = "Value";
            Control[] rows = new Control[] { this.textBoxDTSUserID, this.comboBoxInvestorType, this.comboBoxCounterPartyCode };
            string[] titles = new string[] { "资金账号:", "账户类型:", "通道:" };
            for (int i = 0; i < rows.Length; i++)
            {
                this.Controls.Add(new Label { Text = titles[i], Location = new Point(15, 18 + i * 30), AutoSize = true });
                rows[i].Location = new Point(90, 15 + i * 30);
                rows[i].Width = 190;
                this.Controls.Add(rows[i]);
            }
            Button buttonOK = new Button { Text = "确定", Location = new Point(110, 112) };
            Button buttonCancel = new Button { Text = "取消", Location = new Point(200, 112), DialogResult = DialogResult.Cancel };
            buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.CancelButton = buttonCancel;
            // The handler is wired before the types are added, so the preselection below also
            // fills the channel list.
            this.comboBoxInvestorType.SelectedIndexChanged += new EventHandler(this.comboBoxInvestorType_SelectedIndexChanged);
            this.textBoxDTSUserID.Text = dtsUserID;
            foreach (KeyValuePair<string, string> type in investorConfigDic.Keys)
            {
                this.comboBoxInvestorType.Items.Add(type);
                // When several keys share the code, the last one matched stays selected.
                if (type.Key == accountType)
                {
                    this.comboBoxInvestorType.SelectedItem = type;
                }
            }
            // If no code matches, the first type is used. With an empty dictionary both lists stay
            // empty and OK refuses.
            if (this.comboBoxInvestorType.SelectedIndex < 0 && this.comboBoxInvestorType.Items.Count > 0)
            {
                this.comboBoxInvestorType.SelectedIndex = 0;
            }
        }

        public string DTSUserID
        {
            get { return this.textBoxDTSUserID.Text.Trim(); }
        }

        /// <summary>The chosen account type's code.</summary>
        public string InvestorType
        {
            // Returns an empty string when nothing is selected, so the OK check can test for "".
            get { return this.comboBoxInvestorType.SelectedItem == null ? "" : ((KeyValuePair<string, string>)this.comboBoxInvestorType.SelectedItem).Key; }
        }

        /// <summary>The chosen channel's code.</summary>
        public string CounterPartyCode
        {
            get { return this.comboBoxCounterPartyCode.SelectedItem == null ? "" : ((KeyValuePair<string, string>)this.comboBoxCounterPartyCode.SelectedItem).Key; }
        }

        private void comboBoxInvestorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxCounterPartyCode.Items.Clear();
            // The lookup uses the boxed item taken from the dictionary's Keys. Its fields equal
            // the key's, so it is found.
            foreach (KeyValuePair<string, string> channel in this.m_investorConfigDic[(KeyValuePair<string, string>)this.comboBoxInvestorType.SelectedItem])
            {
                this.comboBoxCounterPartyCode.Items.Add(channel);
            }
            // A type with no channels leaves the channel list empty, so CounterPartyCode is "" and
            // OK refuses.
            if (this.comboBoxCounterPartyCode.Items.Count > 0)
            {
                this.comboBoxCounterPartyCode.SelectedIndex = 0;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The account is trimmed first, so an account of only spaces is refused as well.
            if (this.DTSUserID == "" || this.InvestorType == "" || this.CounterPartyCode == "")
            {
                MessageBox.Show("请输入资金账号并选择账户类型和通道!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
