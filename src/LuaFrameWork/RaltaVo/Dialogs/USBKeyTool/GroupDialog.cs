/*
 * Shows a form for adding a group or editing an existing one, and writes the result to the group
 * table through GroupTableAccess. The constructor that is used sets the mode: the parameterless
 * one keeps m_option at "Add", and passing a non-blank group ID switches it to "Update". On load,
 * initInterFace fills the leader drop-down from the user table; in update mode it also locks the
 * ID box and fills the fields from the stored row. btnSubmit_Click validates the ID, builds insert
 * or update SQL from the access class's format strings, and on success refreshes the owning
 * UserManager, if set, before setting DialogResult to OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DataAccess.Data;
using LuaFrameWork;

namespace RaltaVo.Dialogs.USBKeyTool
{
    /// <summary>
    /// <strong>GroupDialog</strong>
    /// </summary>
    /// <remarks>组编辑添加窗体</remarks>
    public class GroupDialog : BaseParentForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox groupIDTxt;
        private System.Windows.Forms.Label groupIDLbl;
        private System.Windows.Forms.TextBox groupNameTxt;
        private System.Windows.Forms.Label groupNameLbl;
        private System.Windows.Forms.Label LeaderUserIDLbl;
        private System.Windows.Forms.ComboBox cboLeaderID;
        private System.Windows.Forms.Label remarksLbl;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Optional owner form. When it is set and not disposed, a successful add or update calls
        /// its InitGroup and LoadGroupInfo so its group display shows the change.
        /// </summary>
        public UserManager UserManager;

        #region 窗口生成代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.remarksLbl = new System.Windows.Forms.Label();
            this.cboLeaderID = new System.Windows.Forms.ComboBox();
            this.LeaderUserIDLbl = new System.Windows.Forms.Label();
            this.groupNameTxt = new System.Windows.Forms.TextBox();
            this.groupNameLbl = new System.Windows.Forms.Label();
            this.groupIDTxt = new System.Windows.Forms.TextBox();
            this.groupIDLbl = new System.Windows.Forms.Label();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtRemark);
            this.groupBox1.Controls.Add(this.remarksLbl);
            this.groupBox1.Controls.Add(this.cboLeaderID);
            this.groupBox1.Controls.Add(this.LeaderUserIDLbl);
            this.groupBox1.Controls.Add(this.groupNameTxt);
            this.groupBox1.Controls.Add(this.groupNameLbl);
            this.groupBox1.Controls.Add(this.groupIDTxt);
            this.groupBox1.Controls.Add(this.groupIDLbl);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(270, 327);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "组设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(11, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(11, 12);
            this.label1.TabIndex = 8;
            this.label1.Text = "*";
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(30, 169);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(216, 141);
            this.txtRemark.TabIndex = 7;
            // 
            // remarksLbl
            // 
            this.remarksLbl.AutoSize = true;
            this.remarksLbl.Location = new System.Drawing.Point(28, 143);
            this.remarksLbl.Name = "remarksLbl";
            this.remarksLbl.Size = new System.Drawing.Size(41, 12);
            this.remarksLbl.TabIndex = 6;
            this.remarksLbl.Text = "备注：";
            // 
            // cboLeaderID
            // 
            this.cboLeaderID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeaderID.FormattingEnabled = true;
            this.cboLeaderID.Location = new System.Drawing.Point(113, 100);
            this.cboLeaderID.Name = "cboLeaderID";
            this.cboLeaderID.Size = new System.Drawing.Size(133, 20);
            this.cboLeaderID.TabIndex = 5;
            // 
            // LeaderUserIDLbl
            // 
            this.LeaderUserIDLbl.AutoSize = true;
            this.LeaderUserIDLbl.Location = new System.Drawing.Point(28, 103);
            this.LeaderUserIDLbl.Name = "LeaderUserIDLbl";
            this.LeaderUserIDLbl.Size = new System.Drawing.Size(65, 12);
            this.LeaderUserIDLbl.TabIndex = 4;
            this.LeaderUserIDLbl.Text = "组管理员：";
            // 
            // groupNameTxt
            // 
            this.groupNameTxt.Location = new System.Drawing.Point(113, 63);
            this.groupNameTxt.Name = "groupNameTxt";
            this.groupNameTxt.Size = new System.Drawing.Size(100, 21);
            this.groupNameTxt.TabIndex = 3;
            // 
            // groupNameLbl
            // 
            this.groupNameLbl.AutoSize = true;
            this.groupNameLbl.Location = new System.Drawing.Point(28, 68);
            this.groupNameLbl.Name = "groupNameLbl";
            this.groupNameLbl.Size = new System.Drawing.Size(53, 12);
            this.groupNameLbl.TabIndex = 2;
            this.groupNameLbl.Text = "组名称：";
            // 
            // groupIDTxt
            // 
            this.groupIDTxt.Location = new System.Drawing.Point(113, 27);
            this.groupIDTxt.Name = "groupIDTxt";
            this.groupIDTxt.Size = new System.Drawing.Size(100, 21);
            this.groupIDTxt.TabIndex = 1;
            // 
            // groupIDLbl
            // 
            this.groupIDLbl.AutoSize = true;
            this.groupIDLbl.Location = new System.Drawing.Point(28, 32);
            this.groupIDLbl.Name = "groupIDLbl";
            this.groupIDLbl.Size = new System.Drawing.Size(53, 12);
            this.groupIDLbl.TabIndex = 0;
            this.groupIDLbl.Text = "组编号：";
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(118, 338);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 22);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "确认";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(199, 338);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GroupDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 366);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("SimSun", 9F);
            this.Name = "GroupDialog";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "组管理添加/修改";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupDialog_FormClosing);
            this.Load += new System.EventHandler(this.GroupDialog_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        } 
        #endregion

        #region 变量定义
        /// <summary>
        /// 组编号
        /// </summary>
        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        /// <summary>
        /// Logger named after the declaring type; here it writes only the load and close messages.
        /// </summary>
        protected readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 操作类型(Add:添加操作，Update:修改操作)
        /// </summary>
        private string m_option = "Add";

        /// <summary>
        /// 访问组表类
        /// </summary>
        private DataAccess.Data.GroupTableAccess dataAccess = new DataAccess.Data.GroupTableAccess();

        /// <summary>
        /// 访问用户表类
        /// </summary>
        private DataAccess.Data.UserTableAccess userAccess = new DataAccess.Data.UserTableAccess();

        /// <summary>
        /// 记录组编号
        /// </summary>
        private string groupID = string.Empty;
        #endregion            
        #region 主窗口(初始化、加载、关闭、取消、修改、确认、清空、退出、删除)事件处理
        /// <summary>
        /// 组添加窗体
        /// </summary>
        public GroupDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 组修改窗体
        /// </summary>
        /// <param name="groupID">组编号</param>
        public GroupDialog(string groupID)
            : this()
        {
            // TrimEnd turns an all-whitespace ID such as "  " into length 0, so blank IDs keep the
            // form in Add mode, exactly like the parameterless constructor.
            if (groupID != null && groupID.TrimEnd().Length > 0)
            {
                this.groupID = groupID;
                m_option = "Update";
            }
        }

        /// <summary>
        /// 加载主窗口
        /// </summary>
        private void GroupDialog_Load(object sender, EventArgs e)
        {
            this.log.Info("form load");
            initInterFace();
        }

        /// <summary>
        /// 组编号是否为整数
        /// </summary>
        private static bool IsValidGroupID(string value)
        {
            long number;
            // Accepts anything long.TryParse parses with its default style, so a leading sign or
            // surrounding whitespace passes ("-5", " 12"). Values outside the long range fail.
            return value != null && long.TryParse(value, out number);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so O'Neil becomes O''Neil and can sit inside a
            // single-quoted SQL literal. A null value is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initInterFace()
        {
            // User IDs are loaded before the group row because Text on a DropDownList combo box
            // only selects a value that matches an existing item. The leader can only be shown
            // once the list is filled.
            DataTable dataTable = userAccess.QueryCommonTableSyncDBLib(LuaFrameWork.CallBackClass.ClientSession,
                                                                       "Select UserID,UserName from dbo.UserTable order by UserID ASC",
                                                                       this.userAccess.GetResultEventName(), null);
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Trailing spaces are trimmed so each item matches the likewise trimmed
                // LeaderUserID value set below.
                string userID = dataRow["UserID"].ToString().TrimEnd();
                this.cboLeaderID.Items.Add(userID);
            }
            if (m_option == "Update")
            {
                // The ID identifies the row being edited, so it cannot be changed in update mode.
                this.groupIDTxt.Enabled = false;
                // A non-numeric ID leaves all fields empty. Only an ID that parses as a long is
                // put into the condition string.
                if (!IsValidGroupID(groupID))
                {
                    return;
                }
                DataTable dt = dataAccess.GetGroupByCondition(" GroupID=" + groupID);
                // If no row matches, the fields stay empty and the form stays in Update mode.
                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    this.groupIDTxt.Text = dr["GroupID"].ToString().TrimEnd();
                    this.groupNameTxt.Text = dr["GroupName"].ToString().TrimEnd();
                    this.cboLeaderID.Text = dr["LeaderUserID"].ToString().TrimEnd();
                    this.txtRemark.Text = dr["Remarks"].ToString().TrimEnd();
                }
            }
            else
            {
                // In add mode the leader cannot be chosen, because the insert arguments take no
                // value from this combo box.
                this.cboLeaderID.Enabled = false;
            }
        }
        /// <summary>
        /// 取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 添加、修改按钮
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            string vGroupID = this.groupIDTxt.Text;
            string vGroupName = this.groupNameTxt.Text;
            string vLeaderUserID = this.cboLeaderID.Text;
            string vRemarks = this.txtRemark.Text;
            // groupID is overwritten with the typed text before any check. The GroupID property
            // therefore holds the last submitted text even when the submission is rejected.
            this.groupID = vGroupID;
            // Checks run in order: blank, then numeric, then, in Add mode only, duplicate. Each
            // failure shows a message and leaves the form open for correction.
            if (vGroupID == null || vGroupID.TrimEnd().Length == 0)
            {
                MessageBox.Show("请填写组编号!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (!IsValidGroupID(vGroupID))
            {
                MessageBox.Show("组编号必须为数字!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The lookup runs in both modes, but its rows are used only in Add mode to reject an
            // ID that already exists.
            DataTable dt = dataAccess.GetGroupByCondition(" GroupID=" + vGroupID);
            if (m_option == "Add")
            {
                if (dt.Rows.Count > 0)
                {
                    MessageBox.Show("该组编号已经存在!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    string strProcedureid = "1";
                    string sql = "";
                    // Insert placeholders in order are the ID, escaped name, owner ID, escaped
                    // remarks, and owner ID again. The ID needs no escaping because it already
                    // parsed as a number.
                    sql = string.Format(dataAccess.GetInsertSql(), vGroupID, EscapeSql(vGroupName), CallBackClass.OwnerID, EscapeSql(vRemarks), CallBackClass.OwnerID);
                    if (dataAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, strProcedureid))
                    {
                        // The owner is refreshed before DialogResult is set, so its group list
                        // already shows the change when the dialog returns.
                        if (this.UserManager != null && !this.UserManager.IsDisposed)
                        {
                            this.UserManager.InitGroup();
                            this.UserManager.LoadGroupInfo();
                        }
                        // DialogResult OK reports success to the caller; under ShowDialog it also
                        // closes the form. On failure the form stays open.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show("添加失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else if (m_option == "Update")
            {
                string strProcedureid = "2";
                string sql = "";
                // Update placeholders in order are the escaped name, escaped leader ID, escaped
                // remarks, owner ID, and then the numeric group ID that picks the row.
                sql = string.Format(dataAccess.GetUpdateSql(), EscapeSql(vGroupName), EscapeSql(vLeaderUserID), EscapeSql(vRemarks), CallBackClass.OwnerID, vGroupID);
                if (dataAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession, sql, strProcedureid))
                {
                    if (this.UserManager != null && !this.UserManager.IsDisposed)
                    {
                        this.UserManager.InitGroup();
                        this.UserManager.LoadGroupInfo();
                    }
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("修改失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void GroupDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.log.Info("form close");
        }
        #endregion            

}
}
