/*
 * A dialog for picking a row from a DataTable bound to a combo box, or for typing a new name.
 * Before showing it, the caller sets DataSource, DisplayMember, ValueMember and PrimaryKey, and
 * optionally SelectedType, Description and SelectedValue. On OK, btnOK_Click compares the typed
 * text with the rows. Text that matches no row is saved as a category through AddType and appended
 * as a new row. The row whose PrimaryKey equals the combo's selected value then becomes
 * Environment, and the dialog closes with DialogResult.OK. For the DTSEnvironment type the combo
 * becomes a drop-down list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using DesignView.Util;

namespace StrategyStudio.Dialogs
{
    public class DTSEnvrionments : System.Windows.Forms.Form
    {
        #region 私有变量

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Null until btnOK_Click finds a matching row.
        /// </summary>
        private System.Data.DataRow environment;
        private string primaryKey;
        private string displayMember;
        private string valueMember;
        /// <summary>
        /// Changed only by the SelectedValue setter, and only when the value matches a row; the
        /// user's choice in the combo does not update it.
        /// </summary>
        private string selectedValue;
        private System.Data.DataTable dataSource;
        private string description;
        /// <summary>
        /// Set only inside AddType, and never reset to false.
        /// </summary>
        private bool isAddNew;

        /// <summary>
        /// 选择对话框类型
        /// </summary>
        private SelectType selectType = SelectType.DTSEnvironment;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbbEnvironment;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        #endregion

        #region 属性

        /// <summary>
        /// 选择的环境信息
        /// </summary>
        public System.Data.DataRow Environment
        {
            get
            {
                return environment;
            }
        }

        /// <summary>
        /// 主键
        /// </summary>
        public string PrimaryKey
        {
            get
            {
                return primaryKey;
            }
            set
            {
                primaryKey = value;
            }
        }

        /// <summary>
        /// 显示属性
        /// </summary>
        public string DisplayMember
        {
            get
            {
                return displayMember;
            }
            set
            {
                displayMember = value;
                // Also used by btnOK_Click as the column to match against and to fill when a new
                // row is added.
                this.cbbEnvironment.DisplayMember = value;
            }
        }

        /// <summary>
        /// 值属性
        /// </summary>
        public string ValueMember
        {
            get
            {
                return valueMember;
            }
            set
            {
                valueMember = value;
                this.cbbEnvironment.ValueMember = value;
            }
        }

        /// <summary>
        /// 指定的值
        /// </summary>
        public string SelectedValue
        {
            get
            {
                return selectedValue;
            }
            set
            {
                // Silently ignored until DataSource is set, so set DataSource and ValueMember
                // before this property.
                if (string.IsNullOrEmpty(value) || dataSource == null)
                {
                    return;
                }
                // Single quotes are doubled for the filter syntax: with ValueMember "ID" and value
                // a'b the filter is ID='a''b'.
                DataRow[] dRows = dataSource.Select(this.valueMember + "='" + value.Replace("'", "''") + "'");
                if (dRows.Length == 0)
                {
                    return;
                }
                selectedValue = value;
                this.cbbEnvironment.SelectedValue = value;
            }
        }

        /// <summary>
        /// 数据源
        /// </summary>
        public System.Data.DataTable DataSource
        {
            get
            {
                return dataSource;
            }
            set
            {
                dataSource = value;
                this.cbbEnvironment.DataSource = value;
            }
        }

        /// <summary>
        /// 选择的类型
        /// </summary>
        public SelectType SelectedType
        {
            get
            {
                return selectType;
            }
            // Read by the Load handler to decide the combo style and by AddType to decide what to
            // save.
            set { selectType = value; }
        }

        /// <summary>
        /// 描述信息
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                // One value becomes the window title, the group box caption and the label text.
                this.Text = description = groupBox1.Text = label1.Text = value;
            }
        }

        /// <summary>
        /// 是否点击了增加按钮
        /// </summary>
        public bool IsAddNew
        {
            get
            {
                return isAddNew;
            }
        }
        #endregion

        #region 枚举
        /// <summary>
        /// The four category members choose which StrategyManager call AddType makes.
        /// DTSEnvironment saves nothing and locks the combo to its list.
        /// </summary>
        public enum SelectType
        {
            /// <summary>
            /// 本地策略分类
            /// </summary>
            LocalStrategyCategory,
            /// <summary>
            /// 本地函数分类
            /// </summary>
            LocalFunctionCategory,
            /// <summary>
            /// 服务器策略分类
            /// </summary>
            SystemStrategyCategory,
            /// <summary>
            /// 服务器函数分类
            /// </summary>
            SystemFunctionCategory,
            /// <summary>
            /// DTS环境
            /// </summary>
            DTSEnvironment
        }
        #endregion

        #region 构造函数

        public DTSEnvrionments()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which sets ShowIcon to false.
            ShowIcon = true;
            Icon = Properties.Resources.BRIVIFEN_Icon_New;
        }
        #endregion

        #region 事件

        private void DTSEnvrionments_Load(object sender, EventArgs e)
        {
            // DropDownList blocks free typing, so the text is always one of the listed items.
            if (selectType == SelectType.DTSEnvironment)
            {
                this.cbbEnvironment.DropDownStyle = ComboBoxStyle.DropDownList;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Reads the table back from the combo and does nothing if none is bound.
            DataTable dt = this.cbbEnvironment.DataSource as DataTable;
            if (dt == null)
            {
                return;
            }
            string text = this.cbbEnvironment.Text.Trim();
            if (string.IsNullOrEmpty(text))
            {
                MessageBox.Show("请选择数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // Uses the selected item's value only if that item's display text still equals the
            // typed text. For example, with "Alpha"/1 selected and "Beta" typed, value is empty,
            // so the edited text is not taken as the old selection.
            string value = this.cbbEnvironment.SelectedValue == null || this.cbbEnvironment.GetItemText(this.cbbEnvironment.SelectedItem).Trim() != text ? string.Empty : this.cbbEnvironment.SelectedValue.ToString();
            bool isNew = true;
            foreach (DataRow row in dt.Rows)
            {
                // With no ValueMember, rows are matched by display text; otherwise they are
                // matched by value.
                bool found = string.IsNullOrEmpty(valueMember)
                    ? row[displayMember].ToString() == text
                    : row[valueMember].ToString() == value;
                if (found)
                {
                    isNew = false;
                    break;
                }
            }
            if (isNew)
            {
                // The new row is added whatever AddType saves, and its value column, if one
                // exists, gets the same text.
                AddType(text);
                DataRow newRow = dt.NewRow();
                newRow[displayMember] = text;
                if (newRow.Table.Columns.Contains(valueMember))
                {
                    newRow[valueMember] = text;
                }
                dt.Rows.Add(newRow);
                // Selects the new row by its text, which matches only when the value column was
                // filled with that text.
                this.cbbEnvironment.SelectedValue = text;
            }
            if (this.cbbEnvironment.SelectedValue == null)
            {
                MessageBox.Show("请选择数据。", "必须选择一条数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // Looks the row up by PrimaryKey rather than ValueMember, so that column must hold the
            // same values the combo returns. Quotes are escaped the same way as in SelectedValue.
            DataRow[] dRows = dt.Select(primaryKey + "='" + this.cbbEnvironment.SelectedValue.ToString().Replace("'", "''") + "'");
            if (dRows.Length < 1)
            {
                MessageBox.Show("请选择数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // If several rows match, the first is taken.
            environment = dRows[0];
            DialogResult = DialogResult.OK;
            // DialogResult is already OK, so closing through the cancel handler still returns OK
            // to the caller.
            btnCancle_Click(null, null);
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 增加分类
        /// </summary>
        /// <param name="categoryName"></param>
        private void AddType(string categoryName)
        {
            // Both paths are built by appending string constants to the application's startup
            // folder.
            string userConfigPath = Application.StartupPath + Strings.StrategyConfigPath;
            string systemConfigPath = Application.StartupPath + Strings.SysStrategyConfigPath;
            StrategyManager manager = new StrategyManager();
            switch (selectType)
            {
                // The two local types always set isAddNew. The two system types set it only when
                // the manager call returns true.
                case SelectType.LocalFunctionCategory:
                    manager.AddUserModelLuaFile(userConfigPath, categoryName, string.Empty, string.Empty);
                    isAddNew = true;
                    break;
                case SelectType.LocalStrategyCategory:
                    manager.AddUserStrategyCategory(userConfigPath, categoryName);
                    isAddNew = true;
                    break;
                case SelectType.SystemFunctionCategory:
                    if (manager.AddSystemModelCategory(systemConfigPath, categoryName, string.Empty))
                    {
                        isAddNew = true;
                    }
                    break;
                case SelectType.SystemStrategyCategory:
                    if (manager.AddSystemStrategyCategory(systemConfigPath, categoryName))
                    {
                        isAddNew = true;
                    }
                    break;
                // DTSEnvironment saves nothing and leaves isAddNew unchanged.
                default:
                    break;
            }
        }
        #endregion

        #region 设计器生成的代码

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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbbEnvironment = new System.Windows.Forms.ComboBox();
            this.btnCancle = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cbbEnvironment);
            this.groupBox1.Location = new System.Drawing.Point(11, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(406, 113);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " 信息  ";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请选择要运行的DTS环境";
            // 
            // cbbEnvironment
            // 
            this.cbbEnvironment.FormattingEnabled = true;
            this.cbbEnvironment.Location = new System.Drawing.Point(153, 28);
            this.cbbEnvironment.Name = "cbbEnvironment";
            this.cbbEnvironment.Size = new System.Drawing.Size(233, 20);
            this.cbbEnvironment.TabIndex = 0;
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(321, 134);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(76, 23);
            this.btnCancle.TabIndex = 2;
            this.btnCancle.Text = "取消(&C)";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(226, 134);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // DTSEnvrionments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(428, 170);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DTSEnvrionments";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DTS环境列表";
            this.Load += new System.EventHandler(this.DTSEnvrionments_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
