/*
 * Shows and edits the backup address list for one named HOST element in ClientConfig.xml, which
 * sits in the application's startup folder. On load, the HOST whose name matches ConnectName is
 * read, its ';'-separated ipport entries become rows of remoteHostDT, and its remaining attributes
 * go into m_ fields shared by every row. The user can add, edit, delete, reorder and latency-test
 * entries, and Save writes the list back in display order along with the shared settings. A test
 * snapshots the rows and pings each one on a thread pool thread, and each row update is marshalled
 * back with Invoke. BeginInvoke then re-enables the buttons and, for the auto test, sorts the rows
 * by measured time. ConnectName must be assigned before the form is shown, because both loading
 * and saving look the element up by it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork;
using LuaFrameWork.SMGui.Common;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// 向交易中心服务器列表添加记录
    /// </summary>
    public class IpConnect : BaseDialog
    {
        /// <summary>
        /// Format template for one HOST element, filled by position from {0} to {10}.
        /// </summary>
        private const string XMLNODE = "<HOST name='{0}' ipport='{1}' SCSGUIEDIT_CALP_SUBJECT='{2}' SCSMONITOR_CALP_SUBJECT='{3}' SCSSSL_CALP_SUBJECT='{4}' NewVersionPath='{5}'  FTP_User='{6}' FTP_Password='{7}' Update_Type='{8}' FTP_NewVersionPath='{9}'  NewVersionPath='{10}' />";
        /// <summary>
        /// Designer container, released in Dispose only when it is not null.
        /// </summary>
        private IContainer components;
        private DataGridView dataGridViewIpList;
        private Label label1;
        private Button buttonUp;
        private Button buttonDown;
        private Button buttonTest;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonClose;
        private Button buttonSave;
        private Button buttonEdit;
        private Button buttonAutotest;
        /// <summary>
        /// The logger is named after the declaring type, so these entries are grouped under
        /// IpConnect.
        /// </summary>
        protected readonly log4net.ILog log =
          log4net.LogManager.GetLogger(System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The designer container is disposed only on an explicit dispose (disposing is true), and
        /// then the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 自动生成代码
        /// <summary>
        /// Builds the grid and buttons. Column1, Column2, ColumnState and ColumnNote bind by
        /// DataPropertyName to the name, ipport, state and hostNote table columns. ColumnPrority
        /// has no data property, so its text comes from CellFormatting. Through AcceptButton, Enter
        /// runs a single test, and through CancelButton, Esc maps to buttonClose.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridViewIpList = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonUp = new System.Windows.Forms.Button();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonAutotest = new System.Windows.Forms.Button();
            this.ColumnPrority = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnstateInt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSCSGUIEDIT_CALP_SUBJECT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSCSMONITOR_CALP_SUBJECT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnSCSSSL_CALP_SUBJECT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFTP_User = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFTP_Password = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNewVersionPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FTP_User_temp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FTP_Password_temp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FTP_NewVersionPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HTTP_NewVersionPath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Update_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIpList)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewIpList
            // 
            this.dataGridViewIpList.AllowUserToAddRows = false;
            this.dataGridViewIpList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIpList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnPrority,
            this.ColumnstateInt,
            this.Column1,
            this.Column2,
            this.ColumnState,
            this.ColumnNote,
            this.ColumnSCSGUIEDIT_CALP_SUBJECT,
            this.ColumnSCSMONITOR_CALP_SUBJECT,
            this.ColumnSCSSSL_CALP_SUBJECT,
            this.ColumnFTP_User,
            this.ColumnFTP_Password,
            this.ColumnNewVersionPath,
            this.FTP_User_temp,
            this.FTP_Password_temp,
            this.FTP_NewVersionPath,
            this.HTTP_NewVersionPath,
            this.Update_Type});
            this.dataGridViewIpList.Location = new System.Drawing.Point(12, 39);
            this.dataGridViewIpList.Name = "dataGridViewIpList";
            this.dataGridViewIpList.RowHeadersVisible = false;
            this.dataGridViewIpList.RowTemplate.Height = 23;
            this.dataGridViewIpList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewIpList.Size = new System.Drawing.Size(419, 185);
            this.dataGridViewIpList.TabIndex = 0;
            this.dataGridViewIpList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewIpList_CellFormatting);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "备用连接线路";
            // 
            // buttonUp
            // 
            this.buttonUp.Location = new System.Drawing.Point(437, 92);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(28, 22);
            this.buttonUp.TabIndex = 2;
            this.buttonUp.Text = "上";
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.Location = new System.Drawing.Point(437, 130);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(28, 22);
            this.buttonDown.TabIndex = 2;
            this.buttonDown.Text = "下";
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Location = new System.Drawing.Point(97, 243);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(56, 22);
            this.buttonTest.TabIndex = 3;
            this.buttonTest.Text = "检测";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(159, 243);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(56, 22);
            this.buttonAdd.TabIndex = 3;
            this.buttonAdd.Text = "添加";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(285, 243);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(56, 22);
            this.buttonDelete.TabIndex = 3;
            this.buttonDelete.Text = "删除";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(409, 243);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(56, 22);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "关闭";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(347, 243);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(56, 22);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "保存";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(221, 243);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(56, 22);
            this.buttonEdit.TabIndex = 3;
            this.buttonEdit.Text = "编辑";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAutotest
            // 
            this.buttonAutotest.Location = new System.Drawing.Point(16, 243);
            this.buttonAutotest.Name = "buttonAutotest";
            this.buttonAutotest.Size = new System.Drawing.Size(75, 22);
            this.buttonAutotest.TabIndex = 3;
            this.buttonAutotest.Text = "自动检测";
            this.buttonAutotest.UseVisualStyleBackColor = true;
            this.buttonAutotest.Click += new System.EventHandler(this.buttonAutoTest_Click);
            // 
            // ColumnPrority
            // 
            this.ColumnPrority.HeaderText = "连接优先级";
            this.ColumnPrority.Name = "ColumnPrority";
            // 
            // ColumnstateInt
            // 
            this.ColumnstateInt.HeaderText = "stateInt";
            this.ColumnstateInt.Name = "ColumnstateInt";
            this.ColumnstateInt.Visible = false;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "name";
            this.Column1.HeaderText = "名称";
            this.Column1.Name = "Column1";
            this.Column1.Width = 110;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "ipport";
            this.Column2.HeaderText = "IP/端口";
            this.Column2.Name = "Column2";
            this.Column2.Width = 130;
            // 
            // ColumnState
            // 
            this.ColumnState.DataPropertyName = "state";
            this.ColumnState.HeaderText = "状态";
            this.ColumnState.Name = "ColumnState";
            this.ColumnState.Width = 80;
            // 
            // ColumnNote
            // 
            this.ColumnNote.DataPropertyName = "hostNote";
            this.ColumnNote.HeaderText = "note";
            this.ColumnNote.Name = "ColumnNote";
            this.ColumnNote.Visible = false;
            // 
            // ColumnSCSGUIEDIT_CALP_SUBJECT
            // 
            this.ColumnSCSGUIEDIT_CALP_SUBJECT.DataPropertyName = "SCSGUIEDIT_CALP_SUBJECT";
            this.ColumnSCSGUIEDIT_CALP_SUBJECT.HeaderText = "SCSMONITOR_CALP_SUBJECT";
            this.ColumnSCSGUIEDIT_CALP_SUBJECT.Name = "ColumnSCSGUIEDIT_CALP_SUBJECT";
            this.ColumnSCSGUIEDIT_CALP_SUBJECT.Visible = false;
            // 
            // ColumnSCSMONITOR_CALP_SUBJECT
            // 
            this.ColumnSCSMONITOR_CALP_SUBJECT.DataPropertyName = "SCSMONITOR_CALP_SUBJECT";
            this.ColumnSCSMONITOR_CALP_SUBJECT.HeaderText = "SCSMONITOR_CALP_SUBJECT";
            this.ColumnSCSMONITOR_CALP_SUBJECT.Name = "ColumnSCSMONITOR_CALP_SUBJECT";
            this.ColumnSCSMONITOR_CALP_SUBJECT.Visible = false;
            // 
            // ColumnSCSSSL_CALP_SUBJECT
            // 
            this.ColumnSCSSSL_CALP_SUBJECT.DataPropertyName = "SCSSSL_CALP_SUBJECT";
            this.ColumnSCSSSL_CALP_SUBJECT.HeaderText = "SCSSSL_CALP_SUBJECT";
            this.ColumnSCSSSL_CALP_SUBJECT.Name = "ColumnSCSSSL_CALP_SUBJECT";
            this.ColumnSCSSSL_CALP_SUBJECT.Visible = false;
            // 
            // ColumnFTP_User
            // 
            this.ColumnFTP_User.DataPropertyName = "FTP_User";
            this.ColumnFTP_User.HeaderText = "FTP_User";
            this.ColumnFTP_User.Name = "ColumnFTP_User";
            this.ColumnFTP_User.Visible = false;
            // 
            // ColumnFTP_Password
            // 
            this.ColumnFTP_Password.DataPropertyName = "FTP_Password";
            this.ColumnFTP_Password.HeaderText = "FTP_Password";
            this.ColumnFTP_Password.Name = "ColumnFTP_Password";
            this.ColumnFTP_Password.Visible = false;
            // 
            // ColumnNewVersionPath
            // 
            this.ColumnNewVersionPath.DataPropertyName = "NewVersionPath";
            this.ColumnNewVersionPath.HeaderText = "NewVersionPath";
            this.ColumnNewVersionPath.Name = "ColumnNewVersionPath";
            this.ColumnNewVersionPath.Visible = false;
            // 
            // FTP_User_temp
            // 
            this.FTP_User_temp.DataPropertyName = "FTP_User_temp";
            this.FTP_User_temp.HeaderText = "FTP_User_temp";
            this.FTP_User_temp.Name = "FTP_User_temp";
            this.FTP_User_temp.Visible = false;
            // 
            // FTP_Password_temp
            // 
            this.FTP_Password_temp.DataPropertyName = "FTP_Password_temp";
            this.FTP_Password_temp.HeaderText = "FTP_Password_temp";
            this.FTP_Password_temp.Name = "FTP_Password_temp";
            this.FTP_Password_temp.Visible = false;
            // 
            // FTP_NewVersionPath
            // 
            this.FTP_NewVersionPath.DataPropertyName = "FTP_NewVersionPath";
            this.FTP_NewVersionPath.HeaderText = "FTP_NewVersionPath";
            this.FTP_NewVersionPath.Name = "FTP_NewVersionPath";
            this.FTP_NewVersionPath.Visible = false;
            // 
            // HTTP_NewVersionPath
            // 
            this.HTTP_NewVersionPath.DataPropertyName = "HTTP_NewVersionPath";
            this.HTTP_NewVersionPath.HeaderText = "HTTP_NewVersionPath";
            this.HTTP_NewVersionPath.Name = "HTTP_NewVersionPath";
            this.HTTP_NewVersionPath.Visible = false;
            // 
            // Update_Type
            // 
            this.Update_Type.DataPropertyName = "Update_Type";
            this.Update_Type.HeaderText = "Update_Type";
            this.Update_Type.Name = "Update_Type";
            this.Update_Type.Visible = false;
            // 
            // IpConnect
            // 
            this.AcceptButton = this.buttonTest;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(477, 277);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonAutotest);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridViewIpList);
            this.Name = "IpConnect";
            this.Text = "设置备用线路";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form4_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IpConnect_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIpList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        /// <summary>
        /// Backs the grid for the whole dialog. BindIP adds its five columns once, and the up and
        /// down handlers replace this field with a rebuilt copy, so an array taken earlier, such as
        /// m_TestRows, still holds rows of the earlier table.
        /// </summary>
        private DataTable remoteHostDT = new DataTable("remoteHostInfo");
        private string m_ConnectName = "";
        /// <summary>
        /// These settings belong to the HOST element as a whole, not to any one row. BindIP fills
        /// them, the add and edit dialogs prefill from them and overwrite them, and
        /// buttonSave_Click writes them back.
        /// </summary>
        private string m_SCSGUIEDIT_CALP_SUBJECT = "";
        private string m_SCSMONITOR_CALP_SUBJECT = "";
        private string m_SCSSSL_CALP_SUBJECT = "";
        private string m_FTP_User_temp = "";
        private string m_FTP_Password_temp = "";
        private string m_FTP_NewVersionPath = "";
        private string m_HTTP_NewVersionPath = "";
        private string m_Update_Type = "";
        /// <summary>
        /// Snapshot of the table's rows, taken on the UI thread by SubThreadTest. The worker thread
        /// walks this array instead of enumerating the live table.
        /// </summary>
        private DataRow[] m_TestRows;
        private DataGridViewTextBoxColumn ColumnPrority;
        private DataGridViewTextBoxColumn ColumnstateInt;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn ColumnState;
        private DataGridViewTextBoxColumn ColumnNote;
        private DataGridViewTextBoxColumn ColumnSCSGUIEDIT_CALP_SUBJECT;
        private DataGridViewTextBoxColumn ColumnSCSMONITOR_CALP_SUBJECT;
        private DataGridViewTextBoxColumn ColumnSCSSSL_CALP_SUBJECT;
        private DataGridViewTextBoxColumn ColumnFTP_User;
        private DataGridViewTextBoxColumn ColumnFTP_Password;
        private DataGridViewTextBoxColumn ColumnNewVersionPath;
        private DataGridViewTextBoxColumn FTP_User_temp;
        private DataGridViewTextBoxColumn FTP_Password_temp;
        private DataGridViewTextBoxColumn FTP_NewVersionPath;
        private DataGridViewTextBoxColumn HTTP_NewVersionPath;
        private DataGridViewTextBoxColumn Update_Type;

        /// <summary>
        /// ConnectName has to be assigned after construction but before the form is shown, because
        /// Load uses it to find the HOST element.
        /// </summary>
        public IpConnect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 服务器名称标识
        /// </summary>
        public string ConnectName
        {
            get { return m_ConnectName; }
            set { m_ConnectName = value; }
        }

        /// <summary>
        /// form load
        /// </summary>
        private void Form4_Load(object sender, EventArgs e)
        {
            log.Info("form load");
            // Binding happens on Load rather than in the constructor, so the ConnectName set by
            // the caller is already in place.
            BindIP();
        }

        /// <summary>
        /// 绑定ＩＰ
        /// </summary>
        private void BindIP()
        {
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file makes Load throw out of the Load handler.
            doc.Load(Application.StartupPath + "\\ClientConfig.xml");
            // Only the first HOST whose name attribute equals m_ConnectName is read, so
            // ConnectName must be set before the form loads. The value is placed inside single
            // quotes in the XPath expression.
            XmlNodeList nodes = doc.SelectNodes(string.Format("SOHS/REMOTE_HOST/HOST[@name='{0}']", m_ConnectName));
            // Columns are added on every call. BindIP runs once from Load, and a second call would
            // throw because the column names already exist.
            remoteHostDT.Columns.Add("name", typeof(string));
            remoteHostDT.Columns.Add("ipport", typeof(string));
            remoteHostDT.Columns.Add("state", typeof(string));
            remoteHostDT.Columns.Add("hostNote", typeof(string));
            // stateInt starts as DBNull for every row loaded here and is filled only when a test
            // measures that row.
            remoteHostDT.Columns.Add("stateInt", typeof(int));
            // With no matching HOST, the table keeps its columns but has no rows, and the shared
            // settings stay empty strings.
            if (nodes.Count > 0)
            {
                //遍历出Host列表
                XmlNode node = nodes[0];
                // Entries are separated by ';', so "h1:7001:7002_Main;h2:7003:7004" yields two
                // rows. An empty attribute still yields one row with an empty address, because
                // splitting "" gives a single empty string.
                string[] iparray = node.Attributes["ipport"].Value.Split(';');
                for (int i = 0; i < iparray.Length; i++)
                {
                    DataRow dr = remoteHostDT.NewRow();
                    string ipport;
                    // The entry is split at the first '_'. For example, "h1:7001:7002_Main_B"
                    // gives ipport "h1:7001:7002" and name "Main_B". An entry without '_' keeps
                    // its whole text as ipport and leaves name DBNull.
                    if (iparray[i].IndexOf('_') != -1)
                    {
                        ipport = iparray[i].Substring(0, iparray[i].IndexOf('_'));
                        dr["name"] = iparray[i].Substring(iparray[i].IndexOf('_') + 1);
                    }
                    else
                    {
                        ipport = iparray[i];
                    }
                    dr["ipport"] = ipport;
                    // State starts as the "..." placeholder until a test replaces it.
                    dr["state"] = "...";
                    // Every row carries the whole HOST element's OuterXml, not just its own entry.
                    dr["hostNote"] = node.OuterXml;
                    remoteHostDT.Rows.Add(dr);
                }
                // These three attributes are required, and a missing one throws here. The
                // attributes below are optional and keep their "" defaults when absent.
                m_SCSGUIEDIT_CALP_SUBJECT = node.Attributes["SCSGUIEDIT_CALP_SUBJECT"].Value;
                m_SCSMONITOR_CALP_SUBJECT = node.Attributes["SCSMONITOR_CALP_SUBJECT"].Value;
                m_SCSSSL_CALP_SUBJECT = node.Attributes["SCSSSL_CALP_SUBJECT"].Value;
                if (node.Attributes["FTP_User_temp"] != null)
                {
                    m_FTP_User_temp = node.Attributes["FTP_User_temp"].Value;
                }
                if (node.Attributes["FTP_Password_temp"] != null)
                {
                    m_FTP_Password_temp = node.Attributes["FTP_Password_temp"].Value;
                }
                if (node.Attributes["FTP_NewVersionPath"] != null)
                {
                    m_FTP_NewVersionPath = node.Attributes["FTP_NewVersionPath"].Value;
                }
                // The NewVersionPath attribute is read into the HTTP path field.
                if (node.Attributes["NewVersionPath"] != null)
                {
                    m_HTTP_NewVersionPath = node.Attributes["NewVersionPath"].Value;
                }
                if (node.Attributes["Update_Type"] != null)
                {
                    m_Update_Type = node.Attributes["Update_Type"].Value;
                }
            }
            // The grid is bound to DefaultView so that the sort on stateInt set after a test takes
            // effect in the display.
            dataGridViewIpList.DataSource = remoteHostDT.DefaultView;
        }

        /// <summary>
        /// 自动测时
        /// </summary>
        private void buttonAutoTest_Click(object sender, EventArgs e)
        {
            // Both test buttons are disabled before the worker is queued, so neither can be
            // pressed again until SetTestButtonEnable re-enables them. The auto variant passes
            // true to ask for a sort afterwards.
            buttonTest.Enabled = false;
            buttonAutotest.Enabled = false;
            SubThreadTest(true);
        }

        /// <summary>
        /// 测时
        /// </summary>
        private void buttonTest_Click(object sender, EventArgs e)
        {
            // This works like the auto test but passes false, so results appear without reordering
            // the rows.
            buttonTest.Enabled = false;
            buttonAutotest.Enabled = false;
            SubThreadTest(false);
        }

        /// <summary>
        /// 开线程 测IP连接速度
        /// </summary>
        /// <param name="isNeedSort">是否需要排序</param>
        private void SubThreadTest(bool isNeedSort)
        {
            // The test runs on a thread pool thread. Both test buttons stay disabled until
            // SetTestButtonEnable runs back on the UI thread.
            m_TestRows = remoteHostDT.Select();
            // isNeedSort reaches the worker boxed as the state object, and TestNetConnect parses
            // it back.
            ThreadPool.QueueUserWorkItem(TestNetConnect, isNeedSort);
        }

        /// <summary>
        /// 添加ＩＰ
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Add mode prefills the dialog with the shared HOST settings and does not set the name
            // or address boxes.
            AddIpConfig addServerForm = new AddIpConfig();
            addServerForm.OprationType = "add";
            addServerForm.textBoxServerGUI.Text = m_SCSGUIEDIT_CALP_SUBJECT;
            addServerForm.textBoxServerMoniter.Text = m_SCSMONITOR_CALP_SUBJECT;
            addServerForm.textBoxServerSSL.Text = m_SCSSSL_CALP_SUBJECT;
            addServerForm.textBoxFTPUser.Text = m_FTP_User_temp;
            addServerForm.textBoxFTPPwd.Text = m_FTP_Password_temp;
            addServerForm.textBoxFTPNewVersionPath.Text = m_FTP_NewVersionPath;
            addServerForm.textBoxHTTPNewVersionPath.Text = m_HTTP_NewVersionPath;
            // An update type that matches neither string exactly leaves both boxes unchecked.
            if (m_Update_Type == "FTP")
            {
                addServerForm.checkBoxFTP.Checked = true;
            }
            if (m_Update_Type == "HTTP")
            {
                addServerForm.checkBoxHttp.Checked = true;
            }
            // Only an OK result changes anything. The new row gets the "..." state and a DBNull
            // stateInt, so it counts as unmeasured until the next test.
            if (addServerForm.ShowDialog() == DialogResult.OK)
            {
                //添加记录到列表
                DataRow dr = remoteHostDT.NewRow();
                dr["name"] = addServerForm.textBoxServerName.Text;
                // The address comes from the dialog's HostIpport property, while editing reads
                // textBoxServerIP directly.
                dr["ipport"] = addServerForm.HostIpport;
                dr["state"] = "...";
                dr["hostNote"] = addServerForm.HOST;
                remoteHostDT.Rows.Add(dr);

                // Accepting the dialog replaces the shared settings, so the values entered here
                // apply to every row on the next save.
                m_SCSGUIEDIT_CALP_SUBJECT = addServerForm.textBoxServerGUI.Text;
                m_SCSMONITOR_CALP_SUBJECT = addServerForm.textBoxServerMoniter.Text;
                m_SCSSSL_CALP_SUBJECT = addServerForm.textBoxServerSSL.Text;
                m_FTP_User_temp = addServerForm.textBoxFTPUser.Text;
                m_FTP_Password_temp = addServerForm.textBoxFTPPwd.Text;
                m_FTP_NewVersionPath = addServerForm.textBoxFTPNewVersionPath.Text;
                m_HTTP_NewVersionPath = addServerForm.textBoxHTTPNewVersionPath.Text;
                // The update type is "FTP" only when the FTP box is checked; every other case is
                // stored as "HTTP".
                m_Update_Type = addServerForm.checkBoxFTP.Checked ? "FTP" : "HTTP";
                // Rebinding to DefaultView refreshes the grid with the new row.
                dataGridViewIpList.DataSource = remoteHostDT.DefaultView;
                // Shows the dialog's HOST text to the user as a confirmation.
                BaseMessageBox.Show(addServerForm.HOST, CommonClass.DtsMsgTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 编辑记录
        /// </summary>
        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // With no row selected there is nothing to edit.
            if (dataGridViewIpList.SelectedRows.Count == 0)
            {
                return;
            }
            AddIpConfig addServerForm = new AddIpConfig();
            addServerForm.OprationType = "edit";
            // The table row is taken from the selected grid row's bound item, so it is right in
            // any display order.
            DataRow dr = ((DataRowView)dataGridViewIpList.SelectedRows[0].DataBoundItem).Row;
            addServerForm.textBoxServerName.Text = dr["name"].ToString();
            // The edit dialog also gets the current name and address, which add mode does not set.
            addServerForm.textBoxServerIP.Text = dr["ipport"].ToString();
            addServerForm.textBoxServerGUI.Text = m_SCSGUIEDIT_CALP_SUBJECT;
            addServerForm.textBoxServerMoniter.Text = m_SCSMONITOR_CALP_SUBJECT;
            addServerForm.textBoxServerSSL.Text = m_SCSSSL_CALP_SUBJECT;
            addServerForm.textBoxFTPUser.Text = m_FTP_User_temp;
            addServerForm.textBoxFTPPwd.Text = m_FTP_Password_temp;
            addServerForm.textBoxFTPNewVersionPath.Text = m_FTP_NewVersionPath;
            addServerForm.textBoxHTTPNewVersionPath.Text = m_HTTP_NewVersionPath;
            // Unlike the add path, this comparison ignores case.
            if (m_Update_Type.ToUpper() == "FTP")
            {
                addServerForm.checkBoxFTP.Checked = true;
            }
            else if (m_Update_Type.ToUpper() == "HTTP")
            {
                addServerForm.checkBoxHttp.Checked = true;
            }
            // On OK the same DataRow is updated in place. Only state is reset to "...", and
            // stateInt keeps its last value until the next test.
            if (addServerForm.ShowDialog() == DialogResult.OK)
            {
                //修改记录
                dr["name"] = addServerForm.textBoxServerName.Text;
                // Here the address is the text box content, not HostIpport as in the add path.
                dr["ipport"] = addServerForm.textBoxServerIP.Text;
                dr["state"] = "...";
                dr["hostNote"] = addServerForm.HOST;

                m_SCSGUIEDIT_CALP_SUBJECT = addServerForm.textBoxServerGUI.Text;
                m_SCSMONITOR_CALP_SUBJECT = addServerForm.textBoxServerMoniter.Text;
                m_SCSSSL_CALP_SUBJECT = addServerForm.textBoxServerSSL.Text;
                m_FTP_User_temp = addServerForm.textBoxFTPUser.Text;
                m_FTP_Password_temp = addServerForm.textBoxFTPPwd.Text;
                m_FTP_NewVersionPath = addServerForm.textBoxFTPNewVersionPath.Text;
                m_HTTP_NewVersionPath = addServerForm.textBoxHTTPNewVersionPath.Text;
                m_Update_Type = addServerForm.checkBoxFTP.Checked ? "FTP" : "HTTP";
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // With no row selected nothing is removed.
            if (dataGridViewIpList.SelectedRows.Count == 0)
            {
                return;
            }
            // The table row is again taken from the selected grid row's bound item, as in editing.
            remoteHostDT.Rows.Remove(((DataRowView)dataGridViewIpList.SelectedRows[0].DataBoundItem).Row);
            // Binding to the table shows the same rows as its view, because a DataTable used as a
            // data source supplies its DefaultView.
            dataGridViewIpList.DataSource = remoteHostDT;
        }

        /// <summary>
        /// save config file
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // The file is loaded again here, so only the matched HOST element changes, and the
            // rest of the document is written back as read.
            xmlDoc.Load(Application.StartupPath + "\\ClientConfig.xml");
            // This uses the same XPath as BindIP, so m_ConnectName must still match an existing
            // name attribute for anything to be saved.
            XmlNodeList nodes = xmlDoc.SelectNodes(string.Format("SOHS/REMOTE_HOST/HOST[@name='{0}']", m_ConnectName));
            // Saving an empty list asks for confirmation first. Cancelling returns before the file
            // is loaded for writing or changed.
            if (dataGridViewIpList.Rows.Count == 0)
            {
                if (BaseMessageBox.Show(string.Format("您要删除名称为:{0}的所有线路配置信息吗!", m_ConnectName), CommonClass.DtsMsgTitle,
                        MessageBoxButtons.OKCancel,
                        MessageBoxIcon.Information) == DialogResult.Cancel)
                {
                    return;
                }
            }
            // If no HOST with this name exists, nothing is created and the file is left unchanged.
            if (nodes.Count < 1)
            {
                BaseMessageBox.Show(string.Format("没有找到名称为:{0}的线路配置信息!", m_ConnectName), CommonClass.DtsMsgTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                log.Debug("没有找到SOHS根结点!");
                return;
            }
            StringBuilder sbIPList = new StringBuilder();
            // Rows are written in the view's order. After an auto test the saved order is
            // therefore the sorted one, and the fastest entry becomes the top row that
            // CellFormatting labels as preferred.
            foreach (DataRowView dr in remoteHostDT.DefaultView)
            {
                // Each row is written back as "ipport_name;" and the trailing ';' is then dropped.
                // For example, rows (a:1:2, A) and (b:3:4, B) give "a:1:2_A;b:3:4_B". A row with a
                // null name is written as "a:1:2_", which reads back with an empty name.
                sbIPList.AppendFormat("{0}_{1};", dr["ipport"], dr["name"]);
            }
            // An empty table leaves the builder empty, so ipport is saved as an empty string.
            if (sbIPList.Length > 0)
            {
                sbIPList.Remove(sbIPList.Length - 1, 1);
            }
            nodes[0].Attributes["name"].Value = m_ConnectName;
            nodes[0].Attributes["ipport"].Value = sbIPList.ToString();
            // Each attribute is created when missing and then assigned, so both older and newer
            // HOST elements can be saved.
            if (nodes[0].Attributes["SCSGUIEDIT_CALP_SUBJECT"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("SCSGUIEDIT_CALP_SUBJECT");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["SCSGUIEDIT_CALP_SUBJECT"].Value = m_SCSGUIEDIT_CALP_SUBJECT;
            if (nodes[0].Attributes["SCSMONITOR_CALP_SUBJECT"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("SCSMONITOR_CALP_SUBJECT");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["SCSMONITOR_CALP_SUBJECT"].Value = m_SCSMONITOR_CALP_SUBJECT;
            if (nodes[0].Attributes["SCSSSL_CALP_SUBJECT"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("SCSSSL_CALP_SUBJECT");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["SCSSSL_CALP_SUBJECT"].Value = m_SCSSSL_CALP_SUBJECT;
            if (nodes[0].Attributes["NewVersionPath"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("NewVersionPath");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["NewVersionPath"].Value = m_Update_Type == "FTP" ? m_FTP_NewVersionPath : m_HTTP_NewVersionPath;
            // FTP_User and FTP_Password are written only for the FTP type and are removed
            // otherwise. The _temp copies below are always kept so the edit dialog can prefill
            // them whichever type is chosen.
            if (m_Update_Type == "FTP")
            {
                if (nodes[0].Attributes["FTP_User"] == null)
                {
                    XmlAttribute attr = xmlDoc.CreateAttribute("FTP_User");
                    nodes[0].Attributes.Append(attr);
                }
                // The live FTP credentials are copied from the _temp fields, which are the values
                // the add and edit dialogs edit.
                nodes[0].Attributes["FTP_User"].Value = m_FTP_User_temp;
                if (nodes[0].Attributes["FTP_Password"] == null)
                {
                    XmlAttribute attr = xmlDoc.CreateAttribute("FTP_Password");
                    nodes[0].Attributes.Append(attr);
                }
                nodes[0].Attributes["FTP_Password"].Value = m_FTP_Password_temp;
            }
            else
            {
                if (nodes[0].Attributes["FTP_User"] != null)
                {
                    nodes[0].Attributes.Remove(nodes[0].Attributes["FTP_User"]);
                }
                if (nodes[0].Attributes["FTP_Password"] != null)
                {
                    nodes[0].Attributes.Remove(nodes[0].Attributes["FTP_Password"]);
                }
            }
            if (nodes[0].Attributes["FTP_User_temp"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("FTP_User_temp");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["FTP_User_temp"].Value = m_FTP_User_temp;
            if (nodes[0].Attributes["FTP_Password_temp"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("FTP_Password_temp");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["FTP_Password_temp"].Value = m_FTP_Password_temp;
            if (nodes[0].Attributes["Update_Type"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("Update_Type");
                nodes[0].Attributes.Append(attr);
            }
            // Update_Type is saved as held: "FTP" or "HTTP" after an accepted add or edit, or
            // otherwise the value read at load, which is "" when the attribute was absent.
            nodes[0].Attributes["Update_Type"].Value = m_Update_Type;
            if (nodes[0].Attributes["FTP_NewVersionPath"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("FTP_NewVersionPath");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["FTP_NewVersionPath"].Value = m_FTP_NewVersionPath;
            if (nodes[0].Attributes["NewVersionPath"] == null)
            {
                XmlAttribute attr = xmlDoc.CreateAttribute("NewVersionPath");
                nodes[0].Attributes.Append(attr);
            }
            nodes[0].Attributes["NewVersionPath"].Value = m_HTTP_NewVersionPath;
            // This overwrites ClientConfig.xml in the startup folder. It is the only path that
            // sets the result to OK.
            xmlDoc.Save(Application.StartupPath + "\\ClientConfig.xml");
            // Setting DialogResult on a modal form closes it and hands OK to the caller.
            DialogResult = DialogResult.OK;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Sets Cancel explicitly, which gives the same result as the button's own DialogResult
            // property.
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 上移
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            if (dataGridViewIpList.SelectedRows.Count == 0)
            {
                return;
            }
            // The selected index is the display position, which is also the position in
            // DefaultView that the loop below reads.
            int selectIndex = dataGridViewIpList.SelectedRows[0].Index;
            // The top row cannot move up.
            if (selectIndex == 0)
            {
                return;
            }
            // The move up is done by rebuilding a copy of the table with rows i and i+1 swapped,
            // where i is the selected index minus 1. For example, with A,B,C and C selected (index
            // 2), the result is A,C,B.
            DataTable temptable = remoteHostDT.Clone();
            int swapIndex = selectIndex;
            for (int i = 0; i < dataGridViewIpList.Rows.Count; i++)
            {
                if (swapIndex - 1 == i)
                {
                    // Rows are read through DefaultView, so if the view is sorted, that sorted
                    // order becomes the new table's stored order.
                    temptable.Rows.Add(remoteHostDT.DefaultView[i + 1].Row.ItemArray);
                    temptable.Rows.Add(remoteHostDT.DefaultView[i].Row.ItemArray);
                    i++; continue;
                }
                temptable.Rows.Add(remoteHostDT.DefaultView[i].Row.ItemArray);
            }
            // The field now points to the rebuilt copy, whose view has no Sort. ItemArray copies
            // keep each row's state and stateInt.
            remoteHostDT = temptable.Copy();
            temptable.Dispose();
            // The grid is rebound to the new table itself, not to its DefaultView.
            dataGridViewIpList.DataSource = remoteHostDT;
            //移动当前选中项
            if (swapIndex - 1 > 0)
            {
                dataGridViewIpList.Rows[0].Selected = false;
                dataGridViewIpList.Rows[swapIndex - 1].Selected = true;
            }
        }

        /// <summary>
        /// 下移
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            if (dataGridViewIpList.SelectedRows.Count == 0)
            {
                return;
            }
            int seletedIndex = dataGridViewIpList.SelectedRows[0].Index;
            // The last row cannot move down, which also keeps Rows[i + 1] within range in the loop
            // below.
            if (seletedIndex== dataGridViewIpList.Rows.Count-1)
            {
                return;
            }
            // Moving down uses the same rebuild and swaps the selected row with the next one. For
            // example, with A,B,C and A selected (index 0), the result is B,A,C and the selection
            // moves to index 1.
            DataTable temptable = remoteHostDT.Clone();
            int swapIndex= seletedIndex;
            for (int i = 0; i < dataGridViewIpList.Rows.Count; i++)
            {
                if (swapIndex == i)
                {
                    temptable.Rows.Add(remoteHostDT.DefaultView[i + 1].Row.ItemArray);
                    temptable.Rows.Add(remoteHostDT.DefaultView[i].Row.ItemArray);
                    i++; continue;
                }
                temptable.Rows.Add(remoteHostDT.DefaultView[i].Row.ItemArray);
            }
            // As when moving up, the field is replaced by the rebuilt copy, so the old view's Sort
            // no longer applies.
            remoteHostDT = temptable.Copy();
            temptable.Dispose();
            dataGridViewIpList.DataSource = remoteHostDT;

            // The moved row is selected at its new position and row 0 is deselected.
            if (swapIndex + 1 < dataGridViewIpList.Rows.Count)
            {
                dataGridViewIpList.Rows[0].Selected = false;
                dataGridViewIpList.Rows[swapIndex + 1].Selected = true;
            }
        }

        /// <summary>
        /// The delegate's signature matches SetTestButtonEnable so the call can be posted through
        /// BeginInvoke.
        /// </summary>
        private delegate void BooleanHander(DataTable dt, bool isNeedSort, bool enable);

        /// <summary>
        /// 测试连接
        /// </summary>
        private void TestNetConnect(object obj)
        {
            // The state argument is a boxed bool, so ToString gives "True" or "False", which
            // bool.Parse accepts.
            bool isNeedSort = bool.Parse(obj.ToString());
            // Rows are tested one after another from the snapshot taken on the UI thread.
            foreach (DataRow dr in m_TestRows)
            {
                string[] ipPortParts = dr["ipport"].ToString().Split(':');
                // Only entries with exactly three ':'-separated parts, such as "host:7001:7002",
                // are measured. Any other entry keeps its "..." state and a null stateInt.
                if (ipPortParts.Length == 3)
                {
                    IPAddress ip = null;
                    try
                    {
                        // Only the first address returned by DNS is pinged. A resolve or ping
                        // failure is logged, and the row keeps its previous values.
                        ip = Dns.GetHostEntry(ipPortParts[0]).AddressList[0];
                        object state = CommonClass.StartPing(ip, dr["name"].ToString());
                        // The state column is a string, so sorting on it would be lexical: "100"
                        // comes before "30". stateInt holds the same value as an int so the sort
                        // is numeric.
                        Invoke((MethodInvoker)delegate
                        {
                            // These writes run on the UI thread because the rows are bound to the
                            // grid.
                            dr["state"] = state;
                            dr["stateInt"] = dr["state"];
                        });
                        // Invoke has already run the update synchronously on the UI thread, so
                        // this line reads the new state.
                        log.InfoFormat("name:{0} speed:{1}", dr["name"].ToString(), dr["state"].ToString());
                    }
                    catch (Exception ex)
                    {
                        // A failure for one row does not stop the loop, and the next row is still
                        // tested.
                        SMExceptionLog.RecordDTSClientExceptionLog(GetType().Name, ex);
                    }
                }
            }
            // Once the form's handle is gone, the results are not posted back and the buttons stay
            // disabled. BeginInvoke moves the UI update onto the UI thread.
            if (IsHandleCreated)
            {
                BeginInvoke(new BooleanHander(SetTestButtonEnable), new object[] { remoteHostDT, isNeedSort, true });
            }
        }

        /// <summary>
        /// 设置界面
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="isNeedSort"></param>
        /// <param name="enable"></param>
        private void SetTestButtonEnable(DataTable dt, bool isNeedSort, bool enable)
        {
            log.InfoFormat("isNeedSort :{0}",isNeedSort);
            // This runs on the UI thread after every test, whether the rows are sorted or not.
            foreach (DataRow row in remoteHostDT.Rows)
            {
                // For example, a row that timed out with stateInt -1 becomes 2147483647 and so
                // follows a row measured at 45. Its state cell still holds -1 and still shows as a
                // timeout.
                if (row["stateInt"] == DBNull.Value || (int)row["stateInt"] == -1)
                {
                    row["stateInt"] = int.MaxValue;
                }
            }
            // A plain test skips the sort, so the rows keep their current order while their states
            // update.
            if (isNeedSort)
            {
                // This sorts the shared view by measured time, ascending. Timed-out and
                // unmeasured rows hold int.MaxValue in stateInt, so they sort last.
                remoteHostDT.DefaultView.Sort = "stateInt ASC";
                dataGridViewIpList.DataSource = remoteHostDT.DefaultView;

                // Refresh repaints the grid, so CellFormatting relabels whichever row is now
                // first.
                dataGridViewIpList.Refresh();
            }
            // Re-enabling both buttons here ends the lockout that began when the test was started.
            buttonTest.Enabled = enable;
            buttonAutotest.Enabled = enable;
        }

        /// <summary>
        /// 格式化单元格
        /// </summary>
        private void dataGridViewIpList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The priority label comes from the displayed row position, not from stored data.
            // Whatever row is shown first reads "优先使用", and every other row reads "备用".
            if (e.ColumnIndex == dataGridViewIpList.Columns["ColumnPrority"].Index)
            {
                // RowIndex 0 is the top displayed row, so reordering or sorting changes which
                // entry gets the preferred label.
                if (e.RowIndex == 0)
                {
                    e.Value = "优先使用";
                }
                else
                {
                    e.Value = "备用";
                }
            }
            if (e.ColumnIndex == dataGridViewIpList.Columns["ColumnState"].Index)
            {
                int speed = 0;
                String speedString = "";
                // Only numeric states are formatted, so "..." passes through unchanged. The bands
                // are: -1 is a timeout, below 30 is idle, below 50 is normal, and anything else is
                // busy. For example, 42 shows as "一般(42) ms".
                if (Int32.TryParse(e.Value.ToString(), out speed))
                {
                    if (speed == -1)
                    {
                        speedString = "超时";
                    }
                    else if (speed < 30)
                    {
                        speedString = "空闲";
                    }
                    else if (speed < 50)
                    {
                        speedString = "一般";
                    }
                    else
                    {
                        speedString = "繁忙";
                    }
                    // The number stays in the text, so 12 becomes "空闲(12) ms" and -1 becomes
                    // "超时(-1) ms".
                    e.Value = speedString + "(" + e.Value + ") ms";
                }
            }
        }

        private void IpConnect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This only logs the close. Nothing is saved here, so edits made since the last save
            // are dropped.
            log.Info("form close");
        }
    }
}
