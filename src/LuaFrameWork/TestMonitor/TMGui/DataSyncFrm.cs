/*
 * Dialog that collects a date range, a copy direction and an extra-data flag, and sends them as a
 * sync request. Confirm fills a T09 message and hands it to MessageTools with the main form's
 * Guid. On success it writes a log line to the main form, sets its progress bar to 0 and closes;
 * otherwise the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using log4net;
namespace TestMonitor.TMGui
{
    public class DataSyncFrm : LuaFrameWork.BaseParentForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker endDTP;
        private System.Windows.Forms.DateTimePicker beginDTP;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button confirmBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.RadioButton formalToTestRB;
        private System.Windows.Forms.RadioButton testToFormalRB;
        /// <summary>
        /// Owner window: it supplies the Guid for MessageTools and receives the log line and the
        /// progress update.
        /// </summary>
        private TestMonitorFrm mainForm;

        protected readonly ILog log = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Backs the Guid property; confirmBtn_Click sends with mainForm.Guid, not with this value.
        /// </summary>
        private string guid=string.Empty;
        public DataSyncFrm(TestMonitorFrm tmFrm)
        {
            this.mainForm = tmFrm;
            InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSyncFrm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.endDTP = new System.Windows.Forms.DateTimePicker();
            this.beginDTP = new System.Windows.Forms.DateTimePicker();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.formalToTestRB = new System.Windows.Forms.RadioButton();
            this.testToFormalRB = new System.Windows.Forms.RadioButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.confirmBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.AccessibleDescription = null;
            this.groupBox1.AccessibleName = null;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackgroundImage = null;
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.endDTP);
            this.groupBox1.Controls.Add(this.beginDTP);
            this.groupBox1.Font = null;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // endDTP
            // 
            this.endDTP.AccessibleDescription = null;
            this.endDTP.AccessibleName = null;
            resources.ApplyResources(this.endDTP, "endDTP");
            this.endDTP.BackgroundImage = null;
            this.endDTP.CalendarFont = null;
            this.endDTP.CustomFormat = null;
            this.endDTP.Font = null;
            this.endDTP.Name = "endDTP";
            // 
            // beginDTP
            // 
            this.beginDTP.AccessibleDescription = null;
            this.beginDTP.AccessibleName = null;
            resources.ApplyResources(this.beginDTP, "beginDTP");
            this.beginDTP.BackgroundImage = null;
            this.beginDTP.CalendarFont = null;
            this.beginDTP.CustomFormat = null;
            this.beginDTP.Font = null;
            this.beginDTP.Name = "beginDTP";
            // 
            // groupBox2
            // 
            this.groupBox2.AccessibleDescription = null;
            this.groupBox2.AccessibleName = null;
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.BackgroundImage = null;
            this.groupBox2.Controls.Add(this.formalToTestRB);
            this.groupBox2.Controls.Add(this.testToFormalRB);
            this.groupBox2.Font = null;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // formalToTestRB
            // 
            this.formalToTestRB.AccessibleDescription = null;
            this.formalToTestRB.AccessibleName = null;
            resources.ApplyResources(this.formalToTestRB, "formalToTestRB");
            this.formalToTestRB.BackgroundImage = null;
            this.formalToTestRB.Font = null;
            this.formalToTestRB.Name = "formalToTestRB";
            this.formalToTestRB.UseVisualStyleBackColor = true;
            this.formalToTestRB.CheckedChanged += new System.EventHandler(this.testToFormalRB_CheckedChanged);
            // 
            // testToFormalRB
            // 
            this.testToFormalRB.AccessibleDescription = null;
            this.testToFormalRB.AccessibleName = null;
            resources.ApplyResources(this.testToFormalRB, "testToFormalRB");
            this.testToFormalRB.BackgroundImage = null;
            this.testToFormalRB.Font = null;
            this.testToFormalRB.Name = "testToFormalRB";
            this.testToFormalRB.UseVisualStyleBackColor = true;
            this.testToFormalRB.CheckedChanged += new System.EventHandler(this.testToFormalRB_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.AccessibleDescription = null;
            this.checkBox1.AccessibleName = null;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackgroundImage = null;
            this.checkBox1.Font = null;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // confirmBtn
            // 
            this.confirmBtn.AccessibleDescription = null;
            this.confirmBtn.AccessibleName = null;
            resources.ApplyResources(this.confirmBtn, "confirmBtn");
            this.confirmBtn.BackgroundImage = null;
            this.confirmBtn.Font = null;
            this.confirmBtn.Name = "confirmBtn";
            this.confirmBtn.UseVisualStyleBackColor = true;
            this.confirmBtn.Click += new System.EventHandler(this.confirmBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.AccessibleDescription = null;
            this.cancelBtn.AccessibleName = null;
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.BackgroundImage = null;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = null;
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // DataSyncFrm
            // 
            this.AcceptButton = this.confirmBtn;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelBtn;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.confirmBtn);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataSyncFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DataSyncFrm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DataSyncFrm_FormClosing);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both radio buttons share this handler. Checking either one enables Confirm, and nothing
        /// here ever disables it.
        /// </summary>
        private void testToFormalRB_CheckedChanged(object sender, EventArgs e)
        {
            if (testToFormalRB.Checked)
            {
                this.confirmBtn.Enabled = true;
            }
            if (formalToTestRB.Checked)
            {
                this.confirmBtn.Enabled = true;
            }
        }

        private void confirmBtn_Click(object sender, EventArgs e)
        {
            // The flag is sent as text: "1" when checkBox1 is checked, else "0".
            string sycnOtherData = "0";
            if (this.checkBox1.Checked)
            {
                sycnOtherData = "1";
            }
            else
            {
                sycnOtherData = "0";
            }
            // The direction is "0" for testToFormalRB and "1" for formalToTestRB; if neither is
            // checked, it stays "0".
            string direct = "0";
            if (this.testToFormalRB.Checked)
            {
                direct = "0";
            }
            else if (this.formalToTestRB.Checked)
            {
                direct = "1";
            }

            LuaFrameWork.SSMessage.T09 sycnInfo = new LuaFrameWork.SSMessage.T09();
            sycnInfo.SycnOtherData = sycnOtherData;
            sycnInfo.Direct = direct;
            // Only the date part goes out, as yyyyMMdd; the time of day is dropped.
            sycnInfo.BeginDate = String.Format("{0:yyyyMMdd}", this.beginDTP.Value);
            sycnInfo.EndDate = String.Format("{0:yyyyMMdd}", this.endDTP.Value);

        MessageTools msgTool = new MessageTools(mainForm.Guid);
        bool sendSuccess = msgTool.SendSycnDataFileReq(this, sycnInfo);
        // If the send fails, the dialog stays open with its inputs intact so the user can try
        // again.
        if (sendSuccess)
            {
            mainForm.writeLogApp("请求同步数据...");
            this.mainForm.showProgressBar(0);
                this.Close();
            }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /**
        * FormLoad
        */
        private void DataSyncFrm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }
        /**
        * FormClosing
        */
        private void DataSyncFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
    }
}
