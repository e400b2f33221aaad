/*
 * A modal dialog for editing several orders at once. The user picks a buy/sell side, an account, a
 * quantity and a price, and "＊" or an empty field means each order keeps its own value. The
 * constructor stores the issue codes of the orders. The Load handler fills the account box, and
 * the OK handler checks the quantity against each issue's lot size and checks the price before
 * reporting OK. The caller then reads the public controls directly, and reads the scaled price
 * through Price.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using RaltaVo.Language;
using DataAccess.XmlData;
using DataAccess.Data;
using LuaFrameWork;


namespace RaltaVo.Dialogs
{

    /// <summary>
    /// Summary description for EditMulNumberDialog.
    /// </summary>
    public class EditMulNumberDialog : BaseDialog
    {
        /// <summary>
        /// The logger is keyed by this class and is used only for the load and close messages.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Label buySellLabel;
        private System.Windows.Forms.Label accountLabel;
        private System.Windows.Forms.Label quantityLabel;
        private System.Windows.Forms.Label priceLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        /// <summary>
        /// These four controls are public so the caller can read the chosen values after the dialog
        /// returns. Quantity and price are plain TextBoxes, while side and account are drop-down
        /// lists.
        /// </summary>
        public TextBox quantityCombobox;
        public ComboBox buySellCombobox;
        public ComboBox accountCombobox;
        public TextBox priceCombobox;
        private Label label1;
        /// <summary>
        /// Written only by buttonOK_Click. Before OK is pressed it holds whatever the Price setter
        /// last stored.
        /// </summary>
        private double m_Price;
        /// <summary>
        /// The constructor replaces this empty list with the caller's list. If the caller passes
        /// null, checkQty throws as soon as a quantity is entered.
        /// </summary>
        private ArrayList issuceCodeList = new ArrayList();
        #region 变量定义
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 

        #region 方法
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageLabel = new System.Windows.Forms.Label();
            this.buySellLabel = new System.Windows.Forms.Label();
            this.buySellCombobox = new System.Windows.Forms.ComboBox();
            this.accountCombobox = new System.Windows.Forms.ComboBox();
            this.accountLabel = new System.Windows.Forms.Label();
            this.quantityLabel = new System.Windows.Forms.Label();
            this.priceLabel = new System.Windows.Forms.Label();
            this.quantityCombobox = new System.Windows.Forms.TextBox();
            this.priceCombobox = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(17, 8);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(185, 12);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "对选择的多条委托更改下列项的值";
            // 
            // buySellLabel
            // 
            this.buySellLabel.AutoSize = true;
            this.buySellLabel.Location = new System.Drawing.Point(17, 56);
            this.buySellLabel.Name = "buySellLabel";
            this.buySellLabel.Size = new System.Drawing.Size(29, 12);
            this.buySellLabel.TabIndex = 1;
            this.buySellLabel.Text = "买卖";
            // 
            // buySellCombobox
            // 
            this.buySellCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.buySellCombobox.FormattingEnabled = true;
            this.buySellCombobox.Items.AddRange(new object[] {
            "＊",
            "买",
            "卖"});
            this.buySellCombobox.Location = new System.Drawing.Point(54, 54);
            this.buySellCombobox.Name = "buySellCombobox";
            this.buySellCombobox.Size = new System.Drawing.Size(109, 20);
            this.buySellCombobox.TabIndex = 2;
            this.buySellCombobox.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // accountCombobox
            // 
            this.accountCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            this.accountCombobox.Location = new System.Drawing.Point(54, 82);
            this.accountCombobox.Name = "accountCombobox";
            this.accountCombobox.Size = new System.Drawing.Size(109, 20);
            this.accountCombobox.TabIndex = 4;
            this.accountCombobox.SelectedIndexChanged += new System.EventHandler(this.accountCombobox_SelectedIndexChanged);
            // 
            // accountLabel
            // 
            this.accountLabel.AutoSize = true;
            this.accountLabel.Location = new System.Drawing.Point(17, 86);
            this.accountLabel.Name = "accountLabel";
            this.accountLabel.Size = new System.Drawing.Size(29, 12);
            this.accountLabel.TabIndex = 3;
            this.accountLabel.Text = "账号";
            // 
            // quantityLabel
            // 
            this.quantityLabel.AutoSize = true;
            this.quantityLabel.Location = new System.Drawing.Point(180, 56);
            this.quantityLabel.Name = "quantityLabel";
            this.quantityLabel.Size = new System.Drawing.Size(29, 12);
            this.quantityLabel.TabIndex = 5;
            this.quantityLabel.Text = "数量";
            // 
            // priceLabel
            // 
            this.priceLabel.AutoSize = true;
            this.priceLabel.Location = new System.Drawing.Point(180, 86);
            this.priceLabel.Name = "priceLabel";
            this.priceLabel.Size = new System.Drawing.Size(29, 12);
            this.priceLabel.TabIndex = 7;
            this.priceLabel.Text = "价格";
            // 
            // quantityCombobox
            // 
            this.quantityCombobox.Location = new System.Drawing.Point(217, 54);
            this.quantityCombobox.Name = "quantityCombobox";
            this.quantityCombobox.Size = new System.Drawing.Size(109, 21);
            this.quantityCombobox.TabIndex = 8;
            this.quantityCombobox.TextChanged += new System.EventHandler(this.quantityCombobox_TextChanged);
            // 
            // priceCombobox
            // 
            this.priceCombobox.Location = new System.Drawing.Point(217, 82);
            this.priceCombobox.Name = "priceCombobox";
            this.priceCombobox.Size = new System.Drawing.Size(109, 21);
            this.priceCombobox.TabIndex = 9;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(159, 123);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 22);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "确认";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(251, 123);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 22);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.TabStop = false;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(293, 12);
            this.label1.TabIndex = 12;
            this.label1.Text = "\"＊\"和\"空\"表示点击“确认”后各项的值与源数据一致";
            // 
            // EditMulNumberDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(338, 152);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.priceCombobox);
            this.Controls.Add(this.quantityCombobox);
            this.Controls.Add(this.priceLabel);
            this.Controls.Add(this.quantityLabel);
            this.Controls.Add(this.accountCombobox);
            this.Controls.Add(this.accountLabel);
            this.Controls.Add(this.buySellCombobox);
            this.Controls.Add(this.buySellLabel);
            this.Controls.Add(this.messageLabel);
            this.Name = "EditMulNumberDialog";
            this.Text = "多单修改";
            this.Load += new System.EventHandler(this.EditMulNumberDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditMulNumberDialog_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region 属性
        /// <summary>
        /// The OK handler overwrites any value set here, so the setter only matters if the dialog
        /// is cancelled.
        /// </summary>
        public double Price
        {
            get { return m_Price; } 
            set { m_Price = value; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// InitializeComponent runs after the list is stored. The list is not used until the user
        /// presses OK.
        /// </summary>
        public EditMulNumberDialog(ArrayList issueCodes)
        {
            // The caller's list is kept by reference and read only when OK is pressed.
            issuceCodeList = issueCodes;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region 事件
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // cancelButton already has DialogResult.Cancel, so a modal dialog reports Cancel
            // whether it ends through that result or through this Close.
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Both values start at 0 because each one is only assigned when its text parses.
            double buySell = 0,price=0;
            // An empty or blank quantity skips every quantity check, meaning each order keeps its
            // own quantity.
            if (!isEmpty(quantityCombobox.Text))
            {
                // On success, the parsed quantity is stored in buySell.
                if (!isEmpty(quantityCombobox.Text) && !double.TryParse(quantityCombobox.Text, out buySell))
                {
                    // Text such as "12a" is rejected here and the dialog stays open.
                    MessageBox.Show(RaltaVo.Language.String.NumberOnly, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (buySell < 0)
                {
                    // Zero passes this check; only values below 0 are refused.
                    MessageBox.Show("数量不可为负数!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return; 
                }

                string s;
                // checkQty parses quantityCombobox.Text again itself. It is safe to call only
                // after the TryParse above has succeeded.
                if (!checkQty(out s))
                {
                    MessageBox.Show(s, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            
                // The price is checked whether or not a quantity was entered.
                string priceText = priceCombobox.Text;
                // An empty price leaves price at 0, so Price becomes 0 as well.
                if (!isEmpty(priceText) && !double.TryParse(priceText, out price))
                {
                    MessageBox.Show(RaltaVo.Language.String.PriceError, CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }else if (price < 0)
                {
                    // As with quantity, a price of 0 is accepted.
                    MessageBox.Show("价格不可为负数!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return; 
                }

            // The caller gets the entered price multiplied by ReadData.SinglePrice. For example,
            // with a factor of 100, an entry of 12.5 gives 1250.
            m_Price = price * ReadData.SinglePrice;

            // Setting DialogResult closes a modal dialog and reports OK. Every rejected input
            // returns before this point, so the dialog stays open.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Text that is null or only whitespace counts as empty.
        /// </summary>
        private bool isEmpty(string value)
        {
            if (value == null)
            {
                return true;
            }
            else if (value.Trim().Length == 0)
            {
                return true;
            }
            return false;
        }

        private bool checkQty(out string message)
        {
            // The market table is searched once per issue code, so its cost grows with the number
            // of selected orders.
            DataTable dataTable = GetDataTable.DtIssueMarket;
            bool allWholeLots = true;
            string falseMsg = "";
            // This holds the lot sizes already tested, keyed by the lot size itself.
            Hashtable checkedEvenLot = new Hashtable();
            foreach (object issuceCode in issuceCodeList)
            {
                string str = issuceCode.ToString();
                // Doubling single quotes keeps the issue code a literal inside the DataTable
                // filter expression, so a code containing a quote cannot end the string early.
                DataRow[] dataRows = dataTable.Select("IssueCode='" + str.Replace("'", "''") + "'");
                double evenlot=0;
                // Issue codes with no market row or an EvenLot that does not parse are not
                // checked. Only the first matching row is used. Each distinct lot size is checked
                // once, so the warning lists it once even when many orders share it.
                if (dataRows.Length > 0 && double.TryParse(dataRows[0]["EvenLot"].ToString(), out evenlot) && !checkedEvenLot.Contains(evenlot))
                {

                    checkedEvenLot.Add(evenlot, evenlot);
                    // Double.Parse here accepts what TryParse already accepted in buttonOK_Click,
                    // because both use the current culture. For example, 250 / 100 = 2.5 truncates
                    // to 2 and fails, while 300 / 100 = 3 passes.
                    double qty = Double.Parse(quantityCombobox.Text) / evenlot;
                    // The cast truncates toward zero, so any fractional part makes qtyResult
                    // differ from qty.
                    int qtyResult = (int)qty;
                    if (qtyResult != qty)
                    {
                        // Every failing lot size is added to the message, so the user sees all of
                        // them in one warning.
                        falseMsg = falseMsg + "\n请确保输入的数量必须是" + evenlot + "的整数倍!";
                        allWholeLots = false;
                    }
                }
            }
            // If no lot size fails, the message is empty and the result is true.
            message = falseMsg;
            return allWholeLots;
        }

        /// <summary>
        /// This handler, like the other empty handlers below, is attached in InitializeComponent
        /// but does nothing.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void EditMulNumberDialog_Load(object sender, EventArgs e)
        {
            log.Info("form load");

            // The table is copied so that inserting the "＊" row does not change the shared account
            // table.
            DataTable dataTable = GetDataTable.DtAccountType.Copy();
            // Only AccountCode is set on the inserted row. Its other columns keep the table's
            // defaults.
            DataRow dataRow = dataTable.NewRow();
            dataRow["AccountCode"] = "＊";
            dataTable.Rows.InsertAt(dataRow, 0);
            // Because the bound table now starts with "＊", index 0 of the list is that row.
            accountCombobox.DataSource = dataTable;
            accountCombobox.DisplayMember = "AccountCode";
            accountCombobox.ValueMember = "AccountCode";

            // Index 0 is "＊" in both boxes, meaning keep each order's existing value.
            buySellCombobox.SelectedIndex = 0;
            // Selecting index 0 here relies on the "＊" row having just been inserted at position
            // 0.
            accountCombobox.SelectedIndex = 0;
        }

        private void accountCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void quantityCombobox_TextChanged(object sender, EventArgs e)
        {
        }

        private void EditMulNumberDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This handler runs however the dialog closes: by OK, Cancel or the window's close
            // box.
            log.Info("form close");
        }

        #endregion

    }
}
