/*
 * Modal dialog for adding or editing a routing choice, which is a combination of product code,
 * market code, sending user and default destination. On Load it fills the four drop-down lists.
 * Product and market come from fixed code tables, and users and destinations come from database
 * queries through the client session. In edit mode it then records the current row's values and
 * selects them. OK trims the four selected values and looks them up in the caller's table, and it
 * refuses any combination that already exists unless, when editing, it equals the original values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LuaFrameWork;

namespace RaltaVo.Dialogs.Destination
{
    public class AddDestinationDecisionDialog : BaseDialog
    {
        //<summary>
        //@brief 编辑窗口类型 Add：新增 ，Edit：编辑
        //</summary>
        public string EditType
        {
            get { return m_editType; }
            set { m_editType = value; }
        }

        //<summary>
        //@brief 已有下单线路选择数据，用于重复检查
        //</summary>
        public DataTable DtWorkstationProcess
        {
            // This table is only read by the duplicate check and must contain ProductCode,
            // MarketCode, SenderID and DefaultDestinationNo columns.
            get { return this.m_dtWorkstationProcess; }
            set { this.m_dtWorkstationProcess = value; }
        }

        //<summary>
        //@brief 行属性，处理编辑当前行内容
        //</summary>
        private DataRow m_dr = null;
        /// <summary>
        /// The row being edited. It must contain ProductCode, MarketCode, SenderID and
        /// DefaultDestinationNo. Its values are read but never written here.
        /// </summary>
        public DataRow Dr
        {
            get { return this.m_dr; }
            set { this.m_dr = value; }
        }


        //<summary>
        //@brief 窗口编辑方式
        //</summary>
        private string m_editType = "";

        //<summary>
        //@brief 原下单线路选择的内容产品代码 (产品代码为界面要选择项，默认为空)
        //</summary>
        private string m_oldProductCode = "";

        //<summary>
        //@brief 原下单线路选择的内容市场代码 (市场代码为界面要选择项，默认为空)
        //</summary>
        private string m_oldMarketCode = "";

        //<summary>
        //@brief 原下单线路选择的内容发送委托用户 (发送委托用户为界面要选择项，默认为空)
        //</summary>
        private string m_oldSenderID = "";

        //<summary>
        //@brief 原下单线路选择的内容默认下单线路 (默认下单线路为界面要选择项，默认为空)
        //</summary>
        private string m_oldDefaultDestinationNo = "";

        /// <summary>
        /// Defaults to an empty table so the field is never null, but buttonOK_Click filters by
        /// column name, so callers must assign a table with the four columns before OK is pressed.
        /// </summary>
        private DataTable m_dtWorkstationProcess = new DataTable();

        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose skips it and only the base dispose
        /// runs.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// The combo boxes are public and the dialog keeps no result of its own. After OK, the
        /// caller reads the chosen values through these controls' SelectedValue.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBoxMarketCode;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox comboBoxProductCode;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.ComboBox comboBoxUserID;
        public System.Windows.Forms.ComboBox comboBoxDefaultDestinationNo;

        public AddDestinationDecisionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The four lists must be bound before InitData runs, because setting SelectedValue can
        /// only select an item that already exists in the bound list.
        /// </summary>
        private void AddDestinationDecisionDialog_Load(object sender, EventArgs e)
        {
            //产品代码
            InitProductCode();

            //市场代码
            InitMarketCode();

            //发送委托用户
            InitUserID();

            //默认下单线路
            InitDefaultDestinationNo();

            // Any EditType other than "ADD" (case-insensitive) is edit mode, including the empty
            // default, so callers must set Dr before showing the dialog unless EditType is "ADD".
            if (m_editType.ToUpper() == "ADD")
            {
                this.Text = "添加下单线路选择";
            }
            else
            {
                this.Text = "修改下单线路选择";
                //获取当前行内容，并存储原内容
                InitData();
            }
        }

        //初始化产品代码
        private void InitProductCode()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Display", typeof(string));
            dt.Columns.Add("Value", typeof(string));

            // The "*" row is the wildcard. Its value is whitespace, which buttonOK_Click trims to
            // an empty string before comparing.
            dt.Rows.Add(new object[] { "*", "  " });
            dt.Rows.Add(new object[] { "权证", "02" });
            dt.Rows.Add(new object[] { "基金", "03" });
            dt.Rows.Add(new object[] { "股票", "10" });
            dt.Rows.Add(new object[] { "商品期货", "21" });
            dt.Rows.Add(new object[] { "商品期权", "22" });
            dt.Rows.Add(new object[] { "商品期货跨期", "26" });
            dt.Rows.Add(new object[] { "期货", "31" });
            dt.Rows.Add(new object[] { "期权", "32" });
            dt.Rows.Add(new object[] { "期货跨期", "36" });

            // Binding through DefaultView makes SelectedValue return the Value column string, with
            // padding included, such as "  " for the wildcard.
            comboBoxProductCode.DataSource = dt.DefaultView;
            comboBoxProductCode.DisplayMember = "Display";
            comboBoxProductCode.ValueMember = "Value";
        }

        //初始化市场代码
        private void InitMarketCode()
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("Display", typeof(string));
            dt.Columns.Add("Value", typeof(string));

            // Same wildcard convention as the product list, with a single-space value.
            dt.Rows.Add(new object[] { "*", " " });
            dt.Rows.Add(new object[] { "上证", "1" });
            dt.Rows.Add(new object[] { "深证", "2" });
            dt.Rows.Add(new object[] { "中金", "3" });
            dt.Rows.Add(new object[] { "上期", "4" });
            dt.Rows.Add(new object[] { "郑商", "5" });
            dt.Rows.Add(new object[] { "大商", "6" });

            comboBoxMarketCode.DataSource = dt.DefaultView;
            comboBoxMarketCode.DisplayMember = "Display";
            comboBoxMarketCode.ValueMember = "Value";
        }

        //初始化发送委托用户
        private void InitUserID()
        {
            DataAccess.Data.UserTableAccess userTableAccess = new DataAccess.Data.UserTableAccess();

            // Returns every user ordered by UserID, with the UserID and UserName columns that the
            // display members and Format handler rely on.
            DataTable dt = userTableAccess.QueryCommonTableSyncDBLib(
                                                                        LuaFrameWork.CallBackClass.ClientSession, 
                                                                        "Select UserID,UserName from dbo.UserTable order by UserID ASC"
                                                                        , "_UserTable"
                                                                        , null
                                                                    );            

            //插入空格用户
            DataRow row = dt.NewRow();
            // A single space is used so that the Format handler's length check passes and the row
            // displays as ":*", since the ID trims to nothing. buttonOK_Click trims it to "".
            row["UserID"] = " ";
            row["UserName"] = "*";
            // The wildcard row is inserted at index 0 so it is first in the list and is the
            // default selection in add mode.
            dt.Rows.InsertAt(row, 0); 

            comboBoxUserID.DataSource = dt;
            comboBoxUserID.DisplayMember = "UserName";
            comboBoxUserID.ValueMember = "UserID";
        }

        //初始化默认下单线路
        private void InitDefaultDestinationNo()
        {
            // The query's DestinationNo and DestinationName columns feed both the value and
            // display members and the Format handler.
            DataAccess.Data.DestinationTableAccess destinationTableAccess = new DataAccess.Data.DestinationTableAccess();
            // No wildcard row is added here, so the first route in DestinationNo order is the
            // default selection in add mode.
            DataTable dt = destinationTableAccess.GetDestinationTable(LuaFrameWork.CallBackClass.ClientSession,
                @"select DestinationNo,DestinationName,SubjectName,OnlineOfflineType,MarketCode,ProgramID,MarketCategory,ReserveString from DestinationTable order by DestinationNo");

            // Bound directly to the DataTable, so each list item is a DataRowView of its default
            // view, which the Format handler expects.
            comboBoxDefaultDestinationNo.DataSource = dt;
            comboBoxDefaultDestinationNo.DisplayMember = "DestinationName";
            comboBoxDefaultDestinationNo.ValueMember = "DestinationNo";
        }

        //初始化数据，只有在修改记录时才使用
        private void InitData()
        {
            //产品代码
            m_oldProductCode = m_dr["ProductCode"].ToString().Trim();

            //市场代码
            m_oldMarketCode = m_dr["MarketCode"].ToString().Trim();

            //发送委托用户
            m_oldSenderID = m_dr["SenderID"].ToString().Trim();

            //默认下单线路
            m_oldDefaultDestinationNo = m_dr["DefaultDestinationNo"].ToString().Trim();

            // The untrimmed row values are used here because SelectedValue must equal a list value
            // exactly, padding included. The product wildcard is selected only if the row holds "
            // ", and the market wildcard only if it holds " ".
            comboBoxProductCode.SelectedValue = m_dr["ProductCode"].ToString();
            comboBoxMarketCode.SelectedValue = m_dr["MarketCode"].ToString();
            comboBoxUserID.SelectedValue = m_dr["SenderID"].ToString();
            comboBoxDefaultDestinationNo.SelectedValue = m_dr["DefaultDestinationNo"].ToString();
        }

        /// <summary>
        /// Runs as each user item is turned into display text, and it replaces the UserName display
        /// member with the combined text.
        /// </summary>
        private void comboBoxUserID_Format(object sender, ListControlConvertEventArgs e)
        {
            // The cast holds because the list is bound to a DataTable, whose items are DataRowView
            // instances.
            DataRowView item = (DataRowView)e.ListItem;

            // Only rows with a non-empty UserID are shown as "ID:Name". For example, UserID "A1 "
            // and UserName "Desk " display as "A1:Desk".
            if (item != null && item["UserID"] != null && item["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", item["UserID"].ToString().TrimEnd(), item["UserName"].ToString().TrimEnd());
            }
        }

        private void comboBoxDefaultDestinationNo_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView item = (DataRowView)e.ListItem;

            // Shows "No:Name" with trailing padding removed. For example, DestinationNo "7 " and
            // DestinationName "Route " display as "7:Route".
            if (item != null && item["DestinationNo"] != null && item["DestinationNo"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", item["DestinationNo"].ToString().TrimEnd(), item["DestinationName"].ToString().TrimEnd());
            }

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            //产品代码
            string productCode = comboBoxProductCode.SelectedValue == null ? "" : comboBoxProductCode.SelectedValue.ToString().Trim();

            //市场代码
            string marketCode = comboBoxMarketCode.SelectedValue == null ? "" : comboBoxMarketCode.SelectedValue.ToString().Trim();

            //发送委托用户
            string senderID = comboBoxUserID.SelectedValue == null ? "" : comboBoxUserID.SelectedValue.ToString().Trim();

            //默认下单线路
            string defaultDestinationNo = comboBoxDefaultDestinationNo.SelectedValue == null ? "" : comboBoxDefaultDestinationNo.SelectedValue.ToString().Trim();

            
            // Single quotes are doubled so a value holding a quote cannot break the DataTable
            // filter expression. The values are trimmed first, so a wildcard entry is matched as
            // an empty string.
            DataRow[] rows = m_dtWorkstationProcess.Select(string.Format("ProductCode='{0}' and MarketCode='{1}' and SenderID='{2}' and DefaultDestinationNo='{3}'", productCode.Replace("'", "''"), marketCode.Replace("'", "''"), senderID.Replace("'", "''"), defaultDestinationNo.Replace("'", "''")));
            
            
            //判断内容是否有改变
            if (m_editType.ToUpper() == "ADD" || ((m_editType.ToUpper() != "ADD") && (productCode != m_oldProductCode || marketCode != m_oldMarketCode || senderID != m_oldSenderID || defaultDestinationNo != m_oldDefaultDestinationNo)))
            {
                // Any matching row at all counts as a duplicate. Exact string equality is used, so
                // the wildcard "" only matches rows stored as "" after trimming.
                if (rows.Length > 0)
                {
                    MessageBox.Show("当前下单线路选择信息已存在！", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning without setting DialogResult keeps the modal dialog open so the
                    // user can change the selection.
                    return;
                }
            }

            // buttonOK has no DialogResult of its own, so the dialog only closes with OK here,
            // after the check passes.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its
        /// controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the labels, lists and buttons and wires the Load, Click and Format
        /// handlers. All four lists use DropDownList style, so users can only pick listed values.
        /// AcceptButton makes Enter run buttonOK_Click. CancelButton and the button's own Cancel
        /// result make Esc or Cancel close the dialog without any check.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMarketCode = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxProductCode = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxUserID = new System.Windows.Forms.ComboBox();
            this.comboBoxDefaultDestinationNo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 133);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "默认下单线路：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 55);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "市场代码：";
            // 
            // comboBoxMarketCode
            // 
            this.comboBoxMarketCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMarketCode.FormattingEnabled = true;
            this.comboBoxMarketCode.Location = new System.Drawing.Point(132, 51);
            this.comboBoxMarketCode.Name = "comboBoxMarketCode";
            this.comboBoxMarketCode.Size = new System.Drawing.Size(212, 20);
            this.comboBoxMarketCode.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(177, 166);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 4;
            this.buttonOK.Text = "确认";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 166);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "产品类型：";
            // 
            // comboBoxProductCode
            // 
            this.comboBoxProductCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProductCode.FormattingEnabled = true;
            this.comboBoxProductCode.Location = new System.Drawing.Point(132, 12);
            this.comboBoxProductCode.Name = "comboBoxProductCode";
            this.comboBoxProductCode.Size = new System.Drawing.Size(212, 20);
            this.comboBoxProductCode.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "发送委托的用户：";
            // 
            // comboBoxUserID
            // 
            this.comboBoxUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserID.FormattingEnabled = true;
            this.comboBoxUserID.Location = new System.Drawing.Point(132, 90);
            this.comboBoxUserID.Name = "comboBoxUserID";
            this.comboBoxUserID.Size = new System.Drawing.Size(212, 20);
            this.comboBoxUserID.TabIndex = 2;
            this.comboBoxUserID.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxUserID_Format);
            // 
            // comboBoxDefaultDestinationNo
            // 
            this.comboBoxDefaultDestinationNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultDestinationNo.FormattingEnabled = true;
            this.comboBoxDefaultDestinationNo.Location = new System.Drawing.Point(132, 129);
            this.comboBoxDefaultDestinationNo.Name = "comboBoxDefaultDestinationNo";
            this.comboBoxDefaultDestinationNo.Size = new System.Drawing.Size(212, 20);
            this.comboBoxDefaultDestinationNo.TabIndex = 2;
            this.comboBoxDefaultDestinationNo.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxDefaultDestinationNo_Format);
            // 
            // AddDestinationDecisionDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(351, 205);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboBoxProductCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxDefaultDestinationNo);
            this.Controls.Add(this.comboBoxUserID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxMarketCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Name = "AddDestinationDecisionDialog";
            this.Text = "添加下单线路选择";
            this.Load += new System.EventHandler(this.AddDestinationDecisionDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
