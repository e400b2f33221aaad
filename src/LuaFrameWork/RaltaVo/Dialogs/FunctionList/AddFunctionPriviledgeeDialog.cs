/*
 * A Windows Forms dialog that adds or edits a privilege entry linking one or more functions to
 * either a user or a group, with a privilege value and remarks. The caller sets EditType and
 * DtFunctionPriviledge, and for edits also DR, before showing it. On load, InitData fills both
 * combo boxes, each headed by a -1 placeholder row. In edit mode the chosen row is then copied
 * into the controls. The function picker keeps names in the text box's Text and comma-separated
 * IDs in its Tag. buttonOK_Click checks for duplicates in DtFunctionPriviledge and closes with OK
 * only when the checks pass; callers then read the public controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;
using DataAccess.Data;


namespace RaltaVo.Dialogs.FunctionList
{

	/// <summary>
	/// AddFunctionPriviledgeeDialog 的摘要说明。
	/// </summary>
	public class AddFunctionPriviledgeeDialog : BaseDialog
	{
		/// <summary>
		/// Must be set before Load whenever EditType is not ADD, because InitEditData and the edit
		/// branch of buttonOK_Click index it directly.
		/// </summary>
		private DataRow m_dr = null; //要编辑的行

        #region 属性
        /// <summary>
        /// Compared to ADD case-insensitively; any other value, including this empty default,
        /// selects edit mode.
        /// </summary>
        private string m_editType = "";

        public string EditType
        {
            get { return m_editType; }
            set { m_editType = value; }
        }

        /// <summary>
        /// Existing entries searched for duplicates by buttonOK_Click; it needs FunctionID, UserID,
        /// GroupID and FunctionName columns.
        /// </summary>
        private DataTable m_dtFunctionPriviledge = new DataTable();

        public DataTable DtFunctionPriviledge
        {
            get { return m_dtFunctionPriviledge; }
            set { m_dtFunctionPriviledge = value; }
        }

        public DataRow DR
        {
            get { return m_dr; }
            set { m_dr = value; }
        }
        #endregion
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.RichTextBox richTextBoxDiscription;
        private Label label3;
        public TextBox textBoxFunctionID;
        private Label label4;
        private Label label5;
        private Button buttonGetFunctionID;
        public System.Windows.Forms.ComboBox comboBoxUserID;
        public System.Windows.Forms.ComboBox comboBoxGroupID;
        public System.Windows.Forms.NumericUpDown numericUpDownPriviledgeValue;

		public AddFunctionPriviledgeeDialog()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        private void AddFunctionPriviledgeeDialog_Load(object sender, System.EventArgs e)
        {
            InitData();

            if (m_editType.ToUpper() == "ADD")
            {
                this.Text = "添加权限设置项";
                // The designer sets Maximum to 1 and leaves Minimum at its default of 0, so 1 is
                // the highest value the control allows.
                numericUpDownPriviledgeValue.Value = 1;
            }
            else
            {
                this.Text = "修改权限设置项";
                InitEditData();
                // Editing keeps the single function of the edited row, so the picker is locked and
                // Tag keeps one ID instead of a list.
                buttonGetFunctionID.Enabled = false;
            }

        }

        private void InitEditData()
        {
            // Tag holds the ID and Text holds the display name, the same split the picker uses.
            textBoxFunctionID.Tag = m_dr["FunctionID"].ToString().Trim();
            textBoxFunctionID.Text = m_dr["FunctionName"].ToString().Trim();
            comboBoxUserID.SelectedValue = m_dr["UserID"].ToString().Trim();
            comboBoxGroupID.SelectedValue = m_dr["GroupID"].ToString().Trim();
            decimal value = 0;
            // If parsing fails, value stays 0, for example when the cell is empty; the result must
            // lie in the control's 0 to 1 range.
            decimal.TryParse(m_dr["PriviledgeValue"].ToString(), out value);
            numericUpDownPriviledgeValue.Value = value;
            richTextBoxDiscription.Text = m_dr["Remarks"].ToString().Trim();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Text and Tag are filled together by the picker, so empty Text means no function was
            // chosen.
            if (textBoxFunctionID.Text == "")
            {
                MessageBox.Show("请选择功能名称！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                buttonGetFunctionID.Select();
                return;
            }

            // -1 is the placeholder row from InitData; at least one of user or group must be a
            // real entry.
            if (comboBoxUserID.SelectedValue.ToString().Trim() == "-1" && comboBoxGroupID.SelectedValue.ToString().Trim() == "-1")
            {
                MessageBox.Show("请选择一个用户或组！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                comboBoxUserID.Select();
                return;
            }  

            DataRow[] drArr;
            string filter = "";
            string uid = comboBoxUserID.SelectedValue == null ? "0" : comboBoxUserID.SelectedValue.ToString().Trim();
            string groupid = comboBoxGroupID.SelectedValue == null ? "0" : comboBoxGroupID.SelectedValue.ToString().Trim();

            if (m_editType.ToUpper() == "ADD")
            {
                // For example a Tag of "3,7" checks functions 3 and 7 separately.
                string[] arr = textBoxFunctionID.Tag.ToString().Split(',');

                StringBuilder allExistFunction = new StringBuilder();

                foreach (string item in arr)
                {
                    // With item 3, uid 5 and groupid -1 this gives FunctionID=3 AND UserID='5' AND
                    // GroupID='-1'; FunctionID is left unquoted here.
                    filter = string.Format("FunctionID={0} AND UserID='{1}' AND GroupID='{2}'", item, uid, groupid);
                    drArr = m_dtFunctionPriviledge.Select(filter);
                    if (drArr.Length > 0)
                    {
                        // Only the first match per ID is named, so each existing function appears
                        // once in the prompt.
                        allExistFunction.AppendFormat("{0},", drArr[0]["FunctionName"].ToString());
                    }

                }

                if(allExistFunction.Length>0)
                {
                    // Drops the trailing comma, turning "A,B," into "A,B".
                    allExistFunction.Remove(allExistFunction.Length - 1, 1);

                    // Answering Yes falls through to DialogResult.OK; the dialog itself changes no
                    // rows.
                    if (MessageBox.Show(string.Format("'{0}'这些功能权限信息已设置,你要覆盖吗?", allExistFunction.ToString()), CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                    {
                        buttonGetFunctionID.Select();
                        return;
                    }
                }
                
            }
            else
            {
                // The duplicate check runs only when the function, user or group differs from the
                // edited row's own. Otherwise the row would match itself and the edit would always be blocked.
                if (textBoxFunctionID.Tag.ToString() != m_dr["FunctionID"].ToString().Trim()
                    || uid != m_dr["UserID"].ToString().Trim()
                    || groupid != m_dr["GroupID"].ToString().Trim())
                {
                    // In edit mode Tag holds a single ID, which is quoted here unlike the add
                    // branch.
                    filter = string.Format("FunctionID='{0}' AND UserID='{1}' AND GroupID='{2}'", textBoxFunctionID.Tag.ToString(), uid, groupid);
                    drArr = m_dtFunctionPriviledge.Select(filter);

                    if (drArr.Length > 0)
                    {
                        MessageBox.Show("当前权限信息已存在,请重新输入！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        buttonGetFunctionID.Select();
                        return;
                    }
               }
            }
            

            // Setting DialogResult closes the modal dialog; this is reached only after every check
            // above passes.
            this.DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// Loads users and groups and puts a placeholder with ID -1 first in each list, so a fresh
        /// dialog starts with neither chosen.
        /// </summary>
        private void InitData()
        {
            UserTableAccess userTableA = new UserTableAccess();
            DataTable dtUser = userTableA.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select UserID,UserName from dbo.UserTable order by UserID ASC", "_UserTable", null);
            DataRow nullRow = dtUser.NewRow();
            nullRow["UserName"] = "不选择用户";
            nullRow["UserID"] = -1;
            // Inserting at index 0 makes the placeholder the first item and the initial selection.
            dtUser.Rows.InsertAt(nullRow, 0);
            comboBoxUserID.DataSource = dtUser.DefaultView;
            comboBoxUserID.DisplayMember = "UserName";
            comboBoxUserID.ValueMember = "UserID";

            GroupTableAccess groupA = new GroupTableAccess();
            DataTable dtGroup = groupA.QueryCommonTableSyncDBLib(CallBackClass.ClientSession, "Select GroupID,GroupName,LeaderUserID,Remarks from GroupTable order by GroupID ASC", "_GroupTable", null);
            DataRow nullRow2 = dtGroup.NewRow();
            nullRow2["GroupName"] = "不选择组";
            nullRow2["GroupID"] = -1;
            dtGroup.Rows.InsertAt(nullRow2, 0);
            comboBoxGroupID.DataSource = dtGroup.DefaultView;
            comboBoxGroupID.DisplayMember = "GroupName";
            comboBoxGroupID.ValueMember = "GroupID";
        }


        /// <summary>
        /// Shows items as ID:Name, so GroupID 4 named Admins appears as "4:Admins"; rows with an
        /// empty ID keep the default text.
        /// </summary>
        private void comboBoxGroupID_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            if (drv != null && drv["GroupID"] != null && drv["GroupID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["GroupID"].ToString().TrimEnd(), drv["GroupName"].ToString().TrimEnd());
            }
        }

        private void comboBoxUserID_Format(object sender, ListControlConvertEventArgs e)
        {
            DataRowView drv = (DataRowView)e.ListItem;
            if (drv != null && drv["UserID"] != null && drv["UserID"].ToString().Length > 0)
            {
                e.Value = string.Format("{0}:{1}", drv["UserID"].ToString().TrimEnd(), drv["UserName"].ToString().TrimEnd());
            }
        }

        /// <summary>
        /// Passes the current IDs to the picker through ArrChecked, then rebuilds Text and Tag from
        /// the rows checked in the grid.
        /// </summary>
        private void buttonGetFunctionID_Click(object sender, System.EventArgs e)
        {
            FunctionListDialog dlg = new FunctionListDialog();
            if (textBoxFunctionID.Tag != null)
            {
                dlg.ArrChecked = textBoxFunctionID.Tag.ToString();
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {

                StringBuilder sbName = new StringBuilder();
                StringBuilder sbValue = new StringBuilder();
                foreach (DataGridViewRow drv in dlg.dataGridViewFunctionList.Rows)
                {
                    // The checkbox cell is compared as text, so only a value whose string form is
                    // true in any case counts.
                    if (drv.Cells["ColumnChecked"].Value.ToString().ToLower() == "true")
                    {
                        sbName.AppendFormat("{0},", drv.Cells["ColumnFunctionName"].Value.ToString());
                        sbValue.AppendFormat("{0},", drv.Cells["ColumnFunctionID"].Value.ToString());
                    }
                }
                // If nothing was checked, both strings stay empty, and buttonOK_Click then rejects
                // the empty Text.
                if (sbName.Length > 0)
                {
                    sbName.Remove(sbName.Length - 1, 1);
                }
                if (sbValue.Length > 0)
                {
                     sbValue.Remove(sbValue.Length - 1, 1);
                }
                this.textBoxFunctionID.Text = sbName.ToString();
                this.textBoxFunctionID.Tag = sbValue.ToString();
 
            }

        }

        /// <summary>
        /// Picking a real user resets the group to the placeholder; the group handler then sees -1
        /// and stops, so the two handlers do not loop.
        /// </summary>
        private void comboBoxUserID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxUserID.SelectedValue != null && comboBoxUserID.SelectedValue.ToString() != "-1")
            {
                comboBoxGroupID.SelectedValue = "-1";
            }
        }

        /// <summary>
        /// Mirror of the user handler, so at most one of user or group holds a real selection after
        /// a change.
        /// </summary>
        private void comboBoxGroupID_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (comboBoxGroupID.SelectedValue != null && comboBoxGroupID.SelectedValue.ToString() != "-1")
            {
                comboBoxUserID.SelectedValue = "-1";
            }
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			// The components container is disposed only when disposing is true; the base disposal
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.richTextBoxDiscription = new System.Windows.Forms.RichTextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxFunctionID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxUserID = new System.Windows.Forms.ComboBox();
            this.comboBoxGroupID = new System.Windows.Forms.ComboBox();
            this.numericUpDownPriviledgeValue = new System.Windows.Forms.NumericUpDown();
            this.buttonGetFunctionID = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriviledgeValue)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "用户名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "组名：";
            // 
            // richTextBoxDiscription
            // 
            this.richTextBoxDiscription.Location = new System.Drawing.Point(95, 167);
            this.richTextBoxDiscription.Name = "richTextBoxDiscription";
            this.richTextBoxDiscription.Size = new System.Drawing.Size(272, 122);
            this.richTextBoxDiscription.TabIndex = 5;
            this.richTextBoxDiscription.Text = "";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(198, 307);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(292, 307);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 7;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "功能编号：";
            // 
            // textBoxFunctionID
            // 
            this.textBoxFunctionID.Location = new System.Drawing.Point(95, 11);
            this.textBoxFunctionID.Name = "textBoxFunctionID";
            this.textBoxFunctionID.ReadOnly = true;
            this.textBoxFunctionID.Size = new System.Drawing.Size(205, 21);
            this.textBoxFunctionID.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 129);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "权限：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 167);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "说明：";
            // 
            // comboBoxUserID
            // 
            this.comboBoxUserID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUserID.FormattingEnabled = true;
            this.comboBoxUserID.Location = new System.Drawing.Point(95, 49);
            this.comboBoxUserID.Name = "comboBoxUserID";
            this.comboBoxUserID.Size = new System.Drawing.Size(272, 20);
            this.comboBoxUserID.TabIndex = 2;
            this.comboBoxUserID.SelectedIndexChanged += new System.EventHandler(this.comboBoxUserID_SelectedIndexChanged);
            this.comboBoxUserID.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxUserID_Format);
            // 
            // comboBoxGroupID
            // 
            this.comboBoxGroupID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGroupID.FormattingEnabled = true;
            this.comboBoxGroupID.Location = new System.Drawing.Point(95, 87);
            this.comboBoxGroupID.Name = "comboBoxGroupID";
            this.comboBoxGroupID.Size = new System.Drawing.Size(272, 20);
            this.comboBoxGroupID.TabIndex = 3;
            this.comboBoxGroupID.SelectedIndexChanged += new System.EventHandler(this.comboBoxGroupID_SelectedIndexChanged);
            this.comboBoxGroupID.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.comboBoxGroupID_Format);
            // 
            // numericUpDownPriviledgeValue
            // 
            this.numericUpDownPriviledgeValue.Location = new System.Drawing.Point(96, 125);
            this.numericUpDownPriviledgeValue.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownPriviledgeValue.Name = "numericUpDownPriviledgeValue";
            this.numericUpDownPriviledgeValue.Size = new System.Drawing.Size(271, 21);
            this.numericUpDownPriviledgeValue.TabIndex = 4;
            // 
            // buttonGetFunctionID
            // 
            this.buttonGetFunctionID.Location = new System.Drawing.Point(318, 10);
            this.buttonGetFunctionID.Name = "buttonGetFunctionID";
            this.buttonGetFunctionID.Size = new System.Drawing.Size(49, 23);
            this.buttonGetFunctionID.TabIndex = 1;
            this.buttonGetFunctionID.Text = "...";
            this.buttonGetFunctionID.UseVisualStyleBackColor = true;
            this.buttonGetFunctionID.Click += new System.EventHandler(this.buttonGetFunctionID_Click);
            // 
            // AddFunctionPriviledgeeDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(386, 341);
            this.Controls.Add(this.buttonGetFunctionID);
            this.Controls.Add(this.numericUpDownPriviledgeValue);
            this.Controls.Add(this.comboBoxGroupID);
            this.Controls.Add(this.comboBoxUserID);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.richTextBoxDiscription);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxFunctionID);
            this.Name = "AddFunctionPriviledgeeDialog";
            this.Text = "添加权限设置项";
            this.Load += new System.EventHandler(this.AddFunctionPriviledgeeDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPriviledgeValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
    }
}
