/*
 * Three WinForms controls that build themselves from shared data looked up by a guid: the system
 * data handler, the XML part and the dialog workspace. GUIPropertyForm sends a G17 request when it
 * loads. It fills its grid from the G17 reply's XML. On submit it sends G19 and G35, and it closes
 * once a G35 reply arrives. CustomerLabel sizes and styles itself from an EventCondition and
 * registers a request id with an event dispatcher. It copies one referenced field from matching
 * callbacks into its Text, and can regroup numeric text. CustomerImage places a picture box, loads
 * its image and runs a Lua chunk on click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork;
using LuaEditor.Messages;
using LuaFrameWork.LocalLuaVM;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// Dialog for choosing a property version: it listens for callbacks, requests the version list,
    /// and sends the chosen version back to the server.
    /// </summary>
    public class GUIPropertyForm : LuaFrameWork.BaseParentForm,StrategyMonitor.Server.IEventListener,LuaFrameWork.Messages.ISCSEventListener,LuaFrameWork.Server.IDisplayGUIData
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPro;
        private System.Windows.Forms.DataGridView dgvPro;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        /// <summary>
        /// Logger named after the declaring type, resolved once per instance.
        /// </summary>
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//log4net
        /// <summary>
        /// Raw IDs copied from the handler at construction; every request passes them through the
        /// handler's GetPortfolioID, GetStrategyID and GetVersionID before sending.
        /// </summary>
        private string portfolioID = string.Empty;//组合ID
        private string strategyID = string.Empty;//策略ID
        private string versionID = string.Empty;//版本ID
        /// <summary>
        /// Key used by each BaseForm lookup; every request and the submit path depend on it
        /// resolving to a handler.
        /// </summary>
        private string guid = string.Empty;

        public GUIPropertyForm(string guid)
        {
            this.guid = guid;
            InitializeComponent();
            // When no handler exists for the guid, the three IDs stay empty strings, and the load
            // and submit paths send nothing.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                this.portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).PortfolioID;
                this.strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).StrategyID;
                this.versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).VersionID;
            }
        }
        /// <summary>
        /// 窗体加载时
        /// </summary>
        private void GUIPropertyForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Both listener keys added here are removed in GUIPropertyForm_FormClosing; any
                // key added or renamed must change in both places.
                CallBackClass.AddSCSListener("G18",this);
                CallBackClass.AddSCSListener("G36", this);
                log.Info("form load");
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
                {
                    // The request carries the user and mapped IDs with an empty reserve string;
                    // its reply is handled in OnEventMessage.
                    LuaFrameWork.SCSMessage.G17 request = new LuaFrameWork.SCSMessage.G17()
                    {
                        MessageType = "G17",
                        UserID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).UserID,
                        PortfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID),
                        CodeID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID),
                        VersionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID),
                        ReserveString = string.Empty
                    };
                    request.SendMsg();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 接收事件
        /// </summary>
        /// <see cref="IEventListener.OnEventMessage"/>
        /// <param name="msg"></param>
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {
            // Both type checks run on every message, not as an else-if, so each message is tested
            // against G17 and then G35.
            if (msg is LuaFrameWork.SCSMessage.G17)
            {
                LuaFrameWork.SCSMessage.G17 responseMessage = msg as LuaFrameWork.SCSMessage.G17;
                string responseDetails = responseMessage.Details;
                try
                {
                    // The reply's Details are marshalled to the grid's UI thread; if the grid
                    // handle does not exist yet, the reply is dropped.
                    if (this.dgvPro.IsHandleCreated)
                    {
                    this.dgvPro.BeginInvoke(new ShowPropertyDelegate(ShowProperties), new object[] { responseDetails });
                    }
                }
                catch (Exception ex)
                {
                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnEventMessage", ex);
                }
            }

            // A G35 reply closes the form through IsSaveSuccess, so it is marshalled only while
            // the form still has a live, undisposed handle.
            if (msg is  LuaFrameWork.SCSMessage.G35)
            {
                LuaFrameWork.SCSMessage.G35 saveGUIPropertyVersionResponse = msg as LuaFrameWork.SCSMessage.G35;
                try
                {
                    if (this.IsHandleCreated && !this.IsDisposed)
                    {
                        this.BeginInvoke(new saveVersionDelegate(IsSaveSuccess), new object[] {  saveGUIPropertyVersionResponse });
                    }
                }
                catch (Exception ex)
                {
                    LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnEventMessage", ex);
                }
            }
        }

        /// <summary>
        /// Does nothing; this form takes its data only through OnEventMessage.
        /// </summary>
        public void OnSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {

        }
        /// <summary>
        /// 展示属性版本列表
        /// </summary>
        /// <param name="details"></param>
        private void ShowProperties(string details)
        {
            // Builds a fresh two-column table from the reply and binds it. The column names must
            // equal the DataPropertyName of Column1 and Column2 so the designer columns show the
            // data. For example, a root holding one PROPERTY_RECORD with PROPERTY_VERION "3" and
            // PROPERTY_DESCRIPTION "init" yields one row ("3", "init").
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // The string is rewritten in place by reference before parsing, so LoadXml sees
                // the converted text.
                LuaFrameWork.CallBackClass.ConvertToValidXmlStr(ref details);
                xmlDoc.LoadXml(details);
                XmlNode root = xmlDoc.DocumentElement;
                DataTable dt = new DataTable();
                DataColumn dc = new DataColumn("属性版本", typeof(string));
                DataColumn dc0 = new DataColumn("描述", typeof(string));
                dt.Columns.Add(dc);
                dt.Columns.Add(dc0);
                foreach (XmlNode node in root.ChildNodes)
                {
                    // Only direct children of the root named PROPERTY_RECORD become rows; other
                    // nodes are skipped.
                    if (node.Name == "PROPERTY_RECORD")
                    {
                        DataRow dr = dt.NewRow();
                        // Tag names are compared exactly and case-sensitively. A record missing
                        // either child keeps DBNull in that cell.
                        foreach (XmlNode node0 in node.ChildNodes)
                        {
                            if (node0.Name == "PROPERTY_VERION")
                            {
                                dr["属性版本"] = node0.InnerText;
                            }
                            else if (node0.Name == "PROPERTY_DESCRIPTION")
                            {
                                dr["描述"] = node0.InnerText;
                            }
                        }
                        dt.Rows.Add(dr);
                    }
                }
                // Assigned only after the whole table is built, so a parse error leaves the
                // previous rows on screen and is only logged.
                this.dgvPro.DataSource = dt;
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "ShowProperties", ex);
            }
        }
        /// <summary>
        /// 判断更新是否成功
        /// </summary>
        /// <param name="saveGUIPropertyVersionResponse"></param>
        private void IsSaveSuccess(LuaFrameWork.SCSMessage.G35 saveGUIPropertyVersionResponse)
        {
            // Response type "2" is a rejection, reported with the reason, the details and the
            // mapped text for the reason code.
            if (saveGUIPropertyVersionResponse.ResponseType.Equals("2"))//拒绝
            {
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("错误原因:" + saveGUIPropertyVersionResponse.RejectReason + "\n详细信息：" + saveGUIPropertyVersionResponse.Details+" "+CommonClass.getMappingString(saveGUIPropertyVersionResponse.RejectReason), "属性版本上传保存失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The form closes on every G35 reply, whether or not it was rejected.
            this.Close();
        }
        /// <summary>
        /// 点击确定按钮
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                // The grid allows single, full-row selection only, so this check means the user
                // has picked exactly one version row.
                if (this.dgvPro.SelectedRows.Count == 1)
                {
                    // Cell 0 is bound to the version column; its text is sent both as
                    // PropertyVersionID in G19 and as CurSVNVersion in G35.
                    string propertyVersion = this.dgvPro.SelectedRows[0].Cells[0].Value.ToString();
                    // Uses the handler's raw IDs, not the mapped ones. With PortfolioID "P1" and
                    // StrategyID "S1" the key is "P1#S1", and that saved form size entry is
                    // dropped.
                    string keyName = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).PortfolioID + "#" + LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).StrategyID;
                    LayoutConfig.GetInstance().DicFormSize.Remove(keyName);
                    LuaFrameWork.SCSMessage.G19 request = new LuaFrameWork.SCSMessage.G19()
                    {
                        MessageType = "G19",
                        UserID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).UserID,
                        PortfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID),
                        CodeID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID),
                        VersionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID),
                        PropertyVersionID = propertyVersion,
                        ReserveString = string.Empty
                    };

                    //消息id
                    request.ClientMessageID = CommonMessages.GetClientMessage();
                    // The client message id is recorded in the owning main form's list only when
                    // the owner is a MainForm, and never twice.
                    if (Owner != null)
                    {
                        if (Owner is LuaFrameWork.SMGui.MainForm)
                        {
                            if (!(Owner as LuaFrameWork.SMGui.MainForm).GetSystemDataHandler().MessageIDList.Contains(request.ClientMessageID))
                            {
                                (Owner as LuaFrameWork.SMGui.MainForm).GetSystemDataHandler().MessageIDList.Add(request.ClientMessageID);
                            }
                        }
                    }

                    // G19 goes out first and G35 second; the form stays open until the G35 reply
                    // reaches IsSaveSuccess.
                    request.SendMsg();

                    LuaFrameWork.SCSMessage.G35 uprequest = new LuaFrameWork.SCSMessage.G35()
                    {
                        MessageType = "G35",
                        UserID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).UserID,
                        PortfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(portfolioID),
                        CodeID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(strategyID),
                        VersionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(versionID),
                        CurSVNVersion = propertyVersion,
                        ReserveString = string.Empty
                    };
                    uprequest.SendMsg();
                }
            }
        }

        /// <summary>
        /// Unregisters both listener keys added at load and re-enables an owning MainForm.
        /// </summary>
        private void GUIPropertyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            LuaFrameWork.CallBackClass.RemoveListener("G18", this);
            LuaFrameWork.CallBackClass.RemoveListener("G36", this);
            if (this.Owner != null && this.Owner is LuaFrameWork.SMGui.MainForm)
            {
                (this.Owner as LuaFrameWork.SMGui.MainForm).MainFormCanBeUse(true);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// SCS callbacks are routed through OnEventMessage, so they pass the same G17/G35 type
        /// checks.
        /// </summary>
        public void OnSCSEventMessage(LuaFrameWork.SCSMessage.SCSBaseMessage callBackValue)
        {
            this.OnEventMessage(callBackValue);
        }
      
        /// <summary>
        /// Signature used with BeginInvoke to run ShowProperties on the grid's UI thread.
        /// </summary>
        private delegate void ShowPropertyDelegate(string details);

        /// <summary>
        /// Signature used with BeginInvoke to run IsSaveSuccess on the form's UI thread.
        /// </summary>
        private delegate void saveVersionDelegate(LuaFrameWork.SCSMessage.G35 saveGUIPropertyVersionResponse);


        /// <summary>
        /// This overload and the two members below have empty bodies; they satisfy the interfaces.
        /// </summary>
        public void OnSCSEventMessage(string strategyID, string xmlDocstr)
          {
          }
          
          public void OnSCSEventMessage(string userID, string strategyID, string version,
                                     string content)
          {
                
          }

          public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
          {
          }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then always defers to the
            // base form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUIPropertyForm));
            this.lblPro = new System.Windows.Forms.Label();
            this.dgvPro = new System.Windows.Forms.DataGridView();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPro)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPro
            // 
            this.lblPro.AccessibleDescription = null;
            this.lblPro.AccessibleName = null;
            resources.ApplyResources(this.lblPro, "lblPro");
            this.lblPro.Font = null;
            this.lblPro.Name = "lblPro";
            // 
            // dgvPro
            // 
            this.dgvPro.AccessibleDescription = null;
            this.dgvPro.AccessibleName = null;
            this.dgvPro.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvPro, "dgvPro");
            this.dgvPro.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPro.BackgroundColor = System.Drawing.Color.White;
            this.dgvPro.BackgroundImage = null;
            this.dgvPro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPro.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.dgvPro.Font = null;
            this.dgvPro.MultiSelect = false;
            this.dgvPro.Name = "dgvPro";
            this.dgvPro.ReadOnly = true;
            this.dgvPro.RowHeadersVisible = false;
            this.dgvPro.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPro.RowTemplate.Height = 23;
            this.dgvPro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleDescription = null;
            this.btnSubmit.AccessibleName = null;
            resources.ApplyResources(this.btnSubmit, "btnSubmit");
            this.btnSubmit.BackgroundImage = null;
            this.btnSubmit.Font = null;
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "属性版本";
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "描述";
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // GUIPropertyForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.dgvPro);
            this.Controls.Add(this.lblPro);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GUIPropertyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.GUIPropertyForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GUIPropertyForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPro)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Label that formats itself from an EventCondition and, when its referenced event is known,
    /// registers for event data and shows one field's value as its Text.
    /// </summary>
    public class CustomerLabel : System.Windows.Forms.Label, StrategyMonitor.Server.IEventListener,LuaFrameWork.Server.IDisplayGUIData
    {
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//log4net
        /// <summary>
        /// Names the event and the field whose value becomes the label text; looked up by name in
        /// OutEventList.
        /// </summary>
        private StrategyMonitor.SMGui.Common.ReferenceEvent referenceEvent;
        /// <summary>
        /// Event details found in OutEventList; stays null, and nothing is registered, when no
        /// handler exists, the reference is null or its name is missing.
        /// </summary>
        private StrategyMonitor.SMGui.Common.IOEvent outEventInfo;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts at int.MinValue, is replaced in initLabel, and is passed by reference to
        /// RegistEventListener. Callbacks are matched against it, and Dispose removes the field
        /// info stored under it.
        /// </summary>
        private int requestID = int.MinValue;
        private string guid = string.Empty;
        /// <summary>
        /// When true, numeric Text is regrouped by dealWithSubBit on each text change.
        /// </summary>
        private bool subBit = false;

        public CustomerLabel(StrategyMonitor.SMGui.Common.EventCondition eventCondition, string guid)
        {
            this.guid = guid;
            InitializeComponent();
            // Must be set before initLabel, because initLabel and NewRegisterSS read it to find
            // and register the event.
            this.referenceEvent = eventCondition.ReferenceEvent;
            this.initLabel(eventCondition);
            dealWithSubBit();
            // Attached last, so the texts set during initialisation do not trigger regrouping
            // through this handler.
            this.TextChanged += new EventHandler(CustomerLabel_TextChanged);
        }


        public CustomerLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            dealWithSubBit();
            this.TextChanged += new EventHandler(CustomerLabel_TextChanged);
        }

        void CustomerLabel_TextChanged(object sender, EventArgs e)
        {
            dealWithSubBit();
        }

        private void dealWithSubBit()
        {
            // Keeps the number of decimals the text already had. "1234.50" gives n = 7 - 4 - 1 = 2
            // and becomes "1,234.50" under "N2"; "1234" gives n = 0 and becomes "1,234".
            // Separators follow the current culture.
            if (this.subBit && StrategyMonitor.SMGui.Utils.DTSTools.IsNumber(Text))
            {
                Decimal d = Convert.ToDecimal(Text);

                int n = 0;
                if (Text.IndexOf(".") != -1)
                {
                    n = Text.Length - Text.IndexOf(".") - 1;
                }
                // Assigning Text raises TextChanged again, so this method runs a second time on
                // the formatted string.
                Text = d.ToString("N" + n.ToString());
            }
        }

        public bool SubBit
        {
            // Setting the flag does not reformat the current text; it takes effect at the next
            // text change.
            set
            {
                subBit = value;
            }
            get
            {
                return subBit;
            }
        }

        private void initLabel(StrategyMonitor.SMGui.Common.EventCondition eventCondition)
        {
            // A new request id is drawn each time the label is initialised; registration and
            // callback matching use it.
            this.requestID = LuaFrameWork.CallBackClass.GetRequestID();
            this.Name = eventCondition.Name;
            if (eventCondition.DisplayName != null)
            {
                this.Text = eventCondition.DisplayName;
            }

            if (eventCondition.Position != null)
            {
                if (eventCondition.Position.Size != null)
                {
                    // AutoSize is turned off first, or the label would resize to its text and
                    // ignore the configured width and height.
                    this.AutoSize = false;
                    System.Drawing.Size size = new System.Drawing.Size(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
                    this.Size = size;
                }

                if (eventCondition.Position.Upleft != null)
                {
                    System.Drawing.Point loc = new System.Drawing.Point(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
                    this.Location = loc;
                }
            }

            if (eventCondition.Font != null)
            {
                // Italic and Bold are OR-ed onto Regular, so both can apply together.
                System.Drawing.FontStyle fs = System.Drawing.FontStyle.Regular;
                if (eventCondition.Font.Italic)
                {
                    fs = fs | System.Drawing.FontStyle.Italic;
                }
                if (eventCondition.Font.Bold)
                {
                    fs = fs | System.Drawing.FontStyle.Bold;
                }
                this.Font = new System.Drawing.Font(eventCondition.Font.Type, eventCondition.Font.Size, fs);
                System.Drawing.Color color = eventCondition.Font.Color;
                this.ForeColor = color;
            }
            // Only the horizontal part comes from the condition; the vertical part is always
            // Middle. Other values keep the current alignment.
            switch (eventCondition.TextAlign)
            {
                case HorizontalAlignment.Left:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    break;
                case HorizontalAlignment.Center:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    break;
                case HorizontalAlignment.Right:
                    this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                    break;
            }
            // Color.Empty means no background was configured, so the inherited colour is kept.
            if (eventCondition.BackColor != System.Drawing.Color.Empty)
            {
                this.BackColor = eventCondition.BackColor;
            }
            this.Visible = eventCondition.Visible;
            // Rescales the font built above to fit this control, using the workspace's NeedZoom
            // setting.
            this.Font = StrategyMonitor.SMGui.Common.StringHandler.GetSuitableFont(this.Font, this, 1.0f, LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(guid).WorkSpacePart.NeedZoom);

            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (this.referenceEvent != null)
                {
                    // An unknown event name ends initialisation here, leaving outEventInfo null
                    // and the label unregistered.
                    if (LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(guid).OutEventList.ContainsKey(this.referenceEvent.Name))
                    {
                        this.outEventInfo = LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(guid).OutEventList[this.referenceEvent.Name];
                    }
                    else
                    {
                        return;
                    }
                }
            }

            if (this.outEventInfo != null)
            {
                NewRegisterSS();
            }
        }

        private void NewRegisterSS()
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                // A zero form handle means the dialog workspace has no window yet, so the label
                // does not register.
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // The event's IDs are mapped through the handler the same way GUIPropertyForm maps its
            // own IDs.
            string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(this.outEventInfo.PortfolioID);

            string strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(this.outEventInfo.StrategyID);

            string versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(this.outEventInfo.VersionID);

            string eventID = this.outEventInfo.EventID;

            // Each usable condition contributes "Name#Value;"; conditions with a null or empty name
            // or value are left out of the filter.
            StringBuilder filterStr = new StringBuilder();
            foreach (Condition cond in this.outEventInfo.Condition)
            {
                if (cond.Name != null && cond.Name.Length > 0 && cond.Value != null && cond.Value.Length > 0)
                {
                    filterStr.Append(cond.Name + "#" + cond.Value + ";");
                }
            }
            string filterString = string.Empty;
            if (filterStr.ToString().Length > 0)
            {
                filterString = filterStr.ToString();
                // Drops the trailing ';' left by the last appended condition. For conditions
                // (Code, 600000), (Side, "") and (Dir, B) the result is "Code#600000;Dir#B".
                filterString = filterString.Substring(0, filterString.Length - 1);
            }

            // The referenced field comes first, then each condition name not yet listed, including
            // names whose value was left out of the filter.
            List<string> fieldList = new List<string>();
            if(this.referenceEvent!=null)
            {
                if (this.referenceEvent.Field != null && this.referenceEvent.Field.Length > 0)
                {
                    fieldList.Add(this.referenceEvent.Field);
                }  
            }
            foreach (Condition cond in this.outEventInfo.Condition)
            {
                if (!fieldList.Contains(cond.Name))
                {
                    fieldList.Add(cond.Name);
                }
            }

            // In DTSServerRunSS mode the full IDs and field list go to OutEventDispatcher.
            // Otherwise only the event id and filter go to LuaDataDispatcher. Both calls may
            // update requestID through the ref argument.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
            {
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID,eventID,filterString, guid, ref this.requestID, fieldList, this, false, null);
                return;
            }
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, filterString, guid, ref this.requestID, this);
        }
        /// <summary>
        /// 接收事件
        /// </summary>
        /// <see cref="IEventListener.OnEventMessage"/>
        /// <param name="msg"></param>
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {

        }

        /// <summary>
        /// Marshals onto the dialog workspace form's UI thread, not this label's. Data that arrives
        /// before that form has a handle is dropped.
        /// </summary>
        public void OnSSEventMessage(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            try
            {
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new SetLabelText(UpdateLabelText), new object[] { ssMsgContainer });
                }
            }
            catch (Exception ex)
            {
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }
        }
        /// <summary>
        /// 更新文本信息
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        private void UpdateLabelText(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Control commands are checked first; a message they handle never reaches the text
                // update below.
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                {
                    return;
                }
                int ssCallBackRequestId = ssMsgContainer.RequestID;
                // A match through DTSTools sends the message down the pure-Lua path, which applies
                // its own request-id filter.
                if (DTSTools.CheckDataMatch(ssCallBackRequestId,guid))
                {
                    SubUpdateLabelText4PureLua(ssMsgContainer);
                    return;
                }
                // In this path the text changes only when the id is this label's, field info is
                // registered under it and its field name list is not empty.
                if (ssCallBackRequestId == this.requestID)
                {
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(ssCallBackRequestId))
                    {
                        StrategyMonitor.Server.SSEventFieldInfo outEventFieldInfo = LuaFrameWork.CallBackClass.EventFieldInfoDic[ssCallBackRequestId];
                        List<string> fieldNameList = outEventFieldInfo.FieldNameList;
                        if (fieldNameList != null && fieldNameList.Count > 0)
                        {
                            Dictionary<string, StrategyMonitor.Server.SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                            // Dictionary keys are unique, so at most one entry equals the
                            // referenced field and the text is set at most once per message.
                            foreach (string key in fieldInfoDic.Keys)
                            {
                                StrategyMonitor.Server.SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[key];
                                if (fieldInfo.FieldValue != null && key == this.referenceEvent.Field)
                                {
                                    this.Text = fieldInfo.FieldValue.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the failing request id at debug level and records the exception, so one bad
                // message does not reach the UI thread's caller.
                this.log.Debug("UpdateLabelText method. request Id : " + ssMsgContainer.RequestID + ". Error Message :" + ex.Message.ToString());
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateLabelText", ex);
            }
        }

        private void SubUpdateLabelText4PureLua(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            // Request id 0 is accepted by every label. A positive id must equal this label's.
            // Negative ids are never accepted, so an unregistered label still holding int.MinValue
            // ignores a message carrying int.MinValue.
            if (ssMsgContainer.RequestID == 0 || (ssMsgContainer.RequestID > 0 && ssMsgContainer.RequestID == requestID))
            {
                Dictionary<string, StrategyMonitor.Server.SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                foreach (string key in fieldInfoDic.Keys)
                {
                    StrategyMonitor.Server.SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[key];
                    if (fieldInfo.FieldValue != null)
                    {
                        // Null field values are skipped, so a missing value leaves the previous
                        // text in place.
                        if (key == this.referenceEvent.Field)
                        {
                            this.Text = fieldInfo.FieldValue.ToString();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 匹配回调
        /// </summary>
        /// <param name="callBackRequestID"></param>
        /// <returns></returns>
        private bool CheckDataMatch(int callBackRequestID)
        {
            // In DTSServerRunSS mode a match needs this label's id and registered field info.
            // Otherwise id 0 or this label's id matches.
            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormInstance.GetSystemDataHandler().StrategyRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                return callBackRequestID == this.requestID && LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(callBackRequestID);
            }
            else
            {
                if (callBackRequestID == 0)
                {
                    return true;
                }
                return (callBackRequestID == this.requestID);
            }
        }
        /// <summary>
        /// Applies the pure-Lua filter directly on the caller's thread, with no command check and
        /// no BeginInvoke, unlike OnSSEventMessage.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            SubUpdateLabelText4PureLua(ssMsgContainer);
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The shared field-info dictionary is locked while this label's entry is removed;
                // removal runs for both disposing and finalising calls.
                lock (LuaFrameWork.CallBackClass.EventFieldInfoDic)
                {
                    LuaFrameWork.CallBackClass.RemoveEventFieldInfo(this.requestID, this);
                }
           }
            finally
            {
                // Kept in finally so components and the base label are disposed even if the
                // removal throws.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Signature used with BeginInvoke to run UpdateLabelText on the workspace form's thread.
        /// </summary>
        private delegate void SetLabelText(StrategyMonitor.Server.SSMessageContainer ssMsgContainer);
    }

    ///
    ///自定义的图片
    ///
    public class CustomerImage : System.Windows.Forms.PictureBox
    {
        private readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);//log4net
        /// <summary>
        /// Kept after Init because the click handler reads its OnClick chunk.
        /// </summary>
        StrategyMonitor.SMGui.Common.EventCondition eventCondition;
        private System.ComponentModel.IContainer components;
        private string guid = string.Empty;
        private bool isError = true; //图片是否能加载
        public CustomerImage(StrategyMonitor.SMGui.Common.EventCondition eventCondition, string guid)
        {
            InitializeComponent();
            this.guid = guid;
            this.eventCondition = eventCondition;
            Init();
        }
        /// <summary>
        /// Applies name, visibility, enabled state, position, image, size mode and click behaviour
        /// from the condition, in that order.
        /// </summary>
        private void Init()
        {
            this.Name = eventCondition.Name;
            this.Visible = eventCondition.Visible;
            this.Enabled = eventCondition.CtrlEnable;
            if (eventCondition != null)
            {
                if (eventCondition.Position != null)
                {
                    Upleft ptupleft = eventCondition.Position.Upleft;
                    if (ptupleft != null)
                    {
                        System.Drawing.Point locpt = new System.Drawing.Point(ptupleft.X, ptupleft.Y);
                        this.Location = locpt;
                    }
                    CustomSize size = eventCondition.Position.Size;
                    if (size != null)
                    {
                        System.Drawing.Size newSize = new System.Drawing.Size(size.W, size.H);
                        this.Size = newSize;
                    }
                }
            }
            // The extension must match one of these exactly, case included. A source ending in
            // ".PNG" matches none, so no image is set.
            string[] arrPossibleExtension = new string[6] { ".bmp", ".jpg", ".jpeg", ".gif", ".tiff", ".png" };
            string ext = System.IO.Path.GetExtension(eventCondition.Src);
            foreach (string currrentExt in arrPossibleExtension)
            {
                if (currrentExt == ext)
                {
                    this.Image = StrategyMonitor.SMGui.Utils.DTSTools.GetImagePath(eventCondition.Src);
                    // When the path yields no image, the PictureBox's ErrorImage is shown in its
                    // place.
                    if (this.Image == null)
                    {
                        this.Image = this.ErrorImage;
                    }
                    break;
                }
            }
            // Matches the configured name against the enum's fields ignoring case, so "zoom"
            // selects Zoom. No match keeps the current mode.
            foreach (System.Reflection.FieldInfo field in typeof(PictureBoxSizeMode).GetFields())
            {
                if (string.Equals(field.Name, this.eventCondition.SizeMode, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.SizeMode = (PictureBoxSizeMode)Enum.Parse(typeof(PictureBoxSizeMode), field.Name, true);
                    break;
                }
            }
            // A click handler and hand cursor are added only when a Lua chunk is configured.
            if (!string.IsNullOrEmpty(eventCondition.OnClick))
            {
                this.Click += new EventHandler(CustomerImage_Click);
                this.Cursor = Cursors.Hand;
            }
        }

        void CustomerImage_Click(object sender, EventArgs e)
        {
            // Runs the configured chunk in the dialog workspace, passing this control as the
            // source.
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, eventCondition.OnClick);
        }

        /// <summary>
        /// This designer path sets no condition and never calls Init, so such an image has no
        /// source, layout or click behaviour.
        /// </summary>
        public CustomerImage(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on explicit disposal, then always defers to the
            // base picture box.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
