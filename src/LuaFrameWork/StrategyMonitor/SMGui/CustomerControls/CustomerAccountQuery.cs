/*
 * Shows an account statement report as HTML inside a WebBrowser, with a top bar for choosing a
 * date, day or month mode and an asset account, plus buttons to query, print, save as CSV and
 * close. The constructor builds the controls from a ReportConfig and registers two listeners: one
 * for the report reply event and one for the event that lists account codes. Replies arrive
 * through OnSSEventMessage or SendDataToDisplay. Each reply is matched by request ID and event ID,
 * stored under a static lock, and then posted to the UI thread, where showHTML renders the report
 * or SetAccountCode fills the account list. A query takes a new request ID, registers it on a
 * worker thread and sends the date, account and mode as conditions; SaveAsCSV writes the last
 * stored reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using System.IO;
using System.Threading;
using LuaFrameWork.SystemFile;
using LuaFrameWork;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using log4net;
using System.Reflection;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// A user control that is both an event listener and a GUI data sink, so the dispatchers looked
    /// up by guid can push server messages into it.
    /// </summary>
    public class CustomerAccountQuery : UserControl, IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        readonly ILog log = LogManager.GetLogger
           (MethodBase.GetCurrentMethod().DeclaringType);

        #region 成员变量

        /// <summary>
        /// Designer container; it is disposed only when Dispose is called with disposing set to
        /// true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Panel pnlAccountQuery;
        private WebBrowser wbAccount;
        private SaveFileDialog sfgAccount;
        private Button btnClose;
        /// <summary>
        /// Layout and data description of the report: menu bar, result browser, OK button, font,
        /// title, tail, field groups and table fields; nearly every method reads it.
        /// </summary>
        public ReportConfig reportConfig;
        private DateTimePicker txtQueryDate;
        private RadioButton rdoDay;
        private ComboBox cboAccount;
        private Button queryButton;
        /// <summary>
        /// Most recent report reply accepted by OnSSEventMessage; it stays null until the first
        /// reply, and btnSave_Click uses that null to refuse saving before any query.
        /// </summary>
        private SSMessageContainer webMsg;

        /// <summary>
        /// Request ID of the report reply listener; it is filled by reference during registration
        /// and replaced with a fresh ID on each query.
        /// </summary>
        private int webRequestID;
        public int WebRequestID
        {
            get { return webRequestID; }
            set { webRequestID = value; }
        }

        /// <summary>
        /// Request ID of the account code listener, filled by reference in newRegisterAccount and
        /// released in Dispose.
        /// </summary>
        private int accountRequestID;
        public int AccountRequestID
        {
            get { return accountRequestID; }
            set { accountRequestID = value; }
        }

        /// <summary>
        /// Event ID a reply must carry to count as a report; it stays empty until
        /// newRegisterReportSS sets it, so no reply matches before registration.
        /// </summary>
        private string m_webEventID = string.Empty;
        /// <summary>
        /// This radio button is replaced by a new one in initControl when the menu bar is shown;
        /// otherwise this initial instance is the one Dispose releases.
        /// </summary>
        private RadioButton rdoMonth = new RadioButton();
        /// <summary>
        /// Event ID a reply must carry to count as an account code; it is set in
        /// newRegisterAccount.
        /// </summary>
        private string m_accountEventID = string.Empty;
        /// <summary>
        /// Every account reply received so far, one SSMessageContainer per account; the combo box
        /// is rebuilt from the whole list each time.
        /// </summary>
        private List<SSMessageContainer> accountMsg = new List<SSMessageContainer>();
        /// <summary>
        /// The lock is static, so all instances of this control share it; it guards webMsg and
        /// accountMsg between the receiving thread, the UI thread and SaveAsCSV.
        /// </summary>
        private static object lockThis = new object();
        /// <summary>
        /// Key passed to BaseForm and the dispatchers to find the system data handler and dialog
        /// workspace this control belongs to.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Parameterless delegate used with BeginInvoke to run showHTML or SetAccountCode on the UI
        /// thread.
        /// </summary>
        private delegate void UpdateWebDelegate();

        #endregion

        #region 文件选择

        /// <summary>
        /// Teardown first removes both request IDs from CallBackClass so no further replies are
        /// routed here, then disposes the controls built in initControl.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finally block makes sure the designer components and the base control are
            // disposed even if unregistering or disposing a child throws.
            try
            {
                LuaFrameWork.CallBackClass.RemoveEventFieldInfo(webRequestID, this);
                LuaFrameWork.CallBackClass.RemoveEventFieldInfo(accountRequestID, this);
                if (rdoDay != null)
                {
                    rdoDay.Dispose();
                }
                if (txtQueryDate != null)
                {
                    txtQueryDate.Dispose();
                }
                if (rdoMonth != null)
                {
                    rdoMonth.Dispose();
                }
                if (cboAccount != null)
                {
                    cboAccount.Dispose();
                }
                if (queryButton != null)
                {
                    queryButton.Dispose();
                }
            }
            finally
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates only the panel, browser, save dialog and close button; everything else on the
        /// menu bar is built at run time in initControl.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomerAccountQuery));
            this.pnlAccountQuery = new Panel();
            this.wbAccount = new WebBrowser();
            this.sfgAccount = new SaveFileDialog();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // pnlAccountQuery
            // 
            this.pnlAccountQuery.AccessibleDescription = null;
            this.pnlAccountQuery.AccessibleName = null;
            resources.ApplyResources(this.pnlAccountQuery, "pnlAccountQuery");
            this.pnlAccountQuery.BackgroundImage = null;
            this.pnlAccountQuery.Font = null;
            this.pnlAccountQuery.Name = "pnlAccountQuery";
            this.pnlAccountQuery.Paint += new PaintEventHandler(this.pnlAccountQuery_Paint);
            // 
            // wbAccount
            // 
            this.wbAccount.AccessibleDescription = null;
            this.wbAccount.AccessibleName = null;
            resources.ApplyResources(this.wbAccount, "wbAccount");
            this.wbAccount.MinimumSize = new Size(20, 20);
            this.wbAccount.Name = "wbAccount";
            // 
            // sfgAccount
            // 
            resources.ApplyResources(this.sfgAccount, "sfgAccount");
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // CustomerAccountQuery
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.wbAccount);
            this.Controls.Add(this.pnlAccountQuery);
            this.Font = null;
            this.Name = "CustomerAccountQuery";
            this.Load += new EventHandler(this.CustomerAccountQuery_Load);
            this.Resize += new EventHandler(this.CustomerAccountQuery_Resize);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The order matters: InitializeComponent must create the panel and browser before
        /// initControl lays them out, and the listeners are registered only after the controls
        /// exist.
        /// </summary>
        public CustomerAccountQuery(ReportConfig reportConfig, string guid)
        {
            this.guid = guid;
            this.reportConfig = reportConfig;
            this.InitializeComponent();
            this.initControl();
            // Registers for report replies; this runs before the control has a window handle, so
            // early replies are stored and only shown once BeginInvoke is possible.
            this.newRegisterReportSS();
            // cboAccount exists only when initControl built the menu bar, so account codes are
            // requested only when there is a combo box to hold them.
            if (cboAccount != null)
            {
                this.newRegisterAccount();
            }
        }

        #region 初始化界面
        /// <summary>
        /// Sends a configured in-event to the strategy with no conditions. DTS server mode routes
        /// it through DTSTools.DealInEvent; any other mode sends it through the workspace's Lua
        /// data dispatcher with an empty condition string.
        /// </summary>
        public void DealInEvent(StrategyMonitor.SMGui.Common.ReportControl.ReportEvent inEvent)
        {
            // Nothing is sent when there is no system data handler for this guid.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                try
                {
                    if (inEvent == null)
                        return;

                    // The configured IDs are mapped through the system data handler to the IDs the
                    // server uses.
                    string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(inEvent.PortfolioID);
                    string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(inEvent.StrategyID);
                    string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(inEvent.VersionID);
                    Dictionary<string, string> conditionDic = new Dictionary<string, string>();
                    if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                    {
                        StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(portfolioID, strategyID, versionID, inEvent.EventID, conditionDic, guid);
                    }
                    else
                    {
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(inEvent.EventID, "");
                    }
                }
                catch (Exception error)
                {
                    // Failures are logged and not rethrown, so a failed in-event leaves the
                    // control usable.
                    log.Error(error);
                }
            }
        }
        /// <summary>
        /// Draws a 3D border around the menu bar panel each time it paints; the Resize handler
        /// invalidates the panel so the border is redrawn at the new size.
        /// </summary>
        private void pnlAccountQuery_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            ControlPaint.DrawBorder3D(g, this.pnlAccountQuery.Bounds);
        }

        #endregion


        #endregion 

        #region 事件以及method
        /// <summary>
        /// 另存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e)
        {

            // The CSV filter and settings on this dialog are set in initControl.
            DialogResult result = sfgAccount.ShowDialog();
            if (result == DialogResult.OK)
            {
                // webMsg is null until a report reply has arrived, which means no query has
                // returned data yet.
                if (webMsg != null)
                {
                    SaveAsCSV(sfgAccount.FileName);
                }
                else
                {
                    BaseMessageBox.Show("保存失败，您尚未进行查询！", "保存提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void queryButton_Click(object sender, EventArgs e)
        {
            // A query runs only when the menu bar has an in-event configured.
            if (this.reportConfig.MenuBar != null && this.reportConfig.MenuBar.InEvent != null)
            {
                try
                {
                    if (BaseForm.GetSystemDataHandler(guid) != null)
                    {
                        // The previous request's field info is dropped before a new request ID is
                        // taken, so replies to the old request no longer map to this control.
                        CallBackClass.RemoveEventFieldInfo(webRequestID, this);

                        webRequestID = CallBackClass.GetRequestID();

                        // The browser is cleared at once so the old report is not shown while the
                        // new reply is pending.
                        wbAccount.DocumentText = "";
                        // registerReportSS can block, polling every 200 ms for a session, so it
                        // runs on its own thread; it runs alongside the in-event sent below.
                        Thread thread = new Thread(new ThreadStart(registerReportSS));
                        thread.Start();

                        ReportControl queryOutEvent = this.reportConfig.MenuBar;

                        string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(queryOutEvent.InEvent.PortfolioID);
                        string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(queryOutEvent.InEvent.StrategyID);
                        string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(queryOutEvent.InEvent.VersionID);
                        Dictionary<string, string> conditionDic = new Dictionary<string, string>();
                        DateTime dt = txtQueryDate.Value;
                        string year = dt.Year.ToString();
                        // The month and day are padded to two digits by hand: month 3 and day 5
                        // give "03" and "05".
                        string month = (dt.Month.ToString().Length == 1 ? "0" + (dt.Month.ToString()) : dt.Month.ToString());
                        string day = (dt.Day.ToString().Length == 1 ? "0" + (dt.Day.ToString()) : dt.Day.ToString());
                        // Day mode sends yyyyMMdd and month mode sends yyyyMM; with the values
                        // above these are the year followed by 0305, or the year followed by 03.
                        if (rdoDay.Checked)
                        {
                            conditionDic["DateTime"] = year + month + day;
                        }
                        else
                        {
                            conditionDic["DateTime"] = year + month;
                        }
                        conditionDic["AccountCode"] = cboAccount.Text;
                        // DateType tells the strategy which mode was chosen: "1" for a daily
                        // statement and "2" for a monthly one.
                        conditionDic["DateType"] = rdoDay.Checked ? "1" : "2";
                        // The query always goes through DTSTools, whatever the run mode, carrying
                        // the DateTime, AccountCode and DateType conditions.
                        StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(portfolioID, strategyID, versionID, queryOutEvent.InEvent.EventID, conditionDic, guid);
                    }
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Opens the browser's own print dialog for the rendered report.
            wbAccount.ShowPrintDialog();
        }


        /// <summary>
        /// Called on whatever thread delivers server data. A reply is accepted only when DTSTools
        /// confirms its request ID matches and its event ID equals the one registered. One message
        /// can be checked against both the report and the account listener.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (DTSTools.CheckDataMatch(ssMsgContainer.RequestID, webRequestID,guid)
                && m_webEventID == ssMsgContainer.EventID)
            {
                lock (lockThis)
                {
                    // Only the latest report reply is kept; a newer one replaces the older one
                    // before it is rendered.
                    webMsg = ssMsgContainer;
                    // The render is posted through BeginInvoke, so controls are touched only on
                    // the thread that owns the handle. Before the handle exists the reply is
                    // stored but not shown.
                    if (this.IsHandleCreated && !this.IsDisposed) this.BeginInvoke(new UpdateWebDelegate(showHTML));
                }
            }
            if (DTSTools.CheckDataMatch(ssMsgContainer.RequestID, accountRequestID,guid)
                && m_accountEventID == ssMsgContainer.EventID)
            {
                lock (lockThis)
                {
                    // Account replies accumulate, so each one becomes an entry in the list;
                    // nothing removes duplicates.
                    accountMsg.Add(ssMsgContainer);
                    // Before the handle exists, only the Add happens; CustomerAccountQuery_Load
                    // lists the stored entries later.
                    if (this.IsHandleCreated && !this.IsDisposed) this.BeginInvoke(new UpdateWebDelegate(SetAccountCode));
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. It rebuilds the combo box from every stored account reply,
        /// reading each one's AccountCode field, and selects the first entry.
        /// </summary>
        private void SetAccountCode()
        {
            lock (lockThis)
            {
                cboAccount.Items.Clear();
                foreach (SSMessageContainer item in accountMsg)
                {
                    cboAccount.Items.Add(item.FieldInfoDic["AccountCode"].FieldValue.ToString());
                }
                // Setting index 0 needs at least one item; every caller runs it only when
                // accountMsg is not empty.
                cboAccount.SelectedIndex = 0;
            }
        }

        #endregion

        #region 参照2005find report
        /// <summary>
        /// Repaints the panel so its 3D border follows the new size.
        /// </summary>
        private void CustomerAccountQuery_Resize(object sender, EventArgs e)
        {
            pnlAccountQuery.Invalidate();
        }

        /// <summary>
        /// 从CustomFont中获取字体
        /// </summary>
        /// <param name="customFont"></param>
        /// <returns></returns>
        public Font GetFontFromXml(CustomFont customFont)
        {
            // Turns the Bold and Italic flags into a FontStyle; with neither set the style stays
            // Regular.
            FontStyle style = FontStyle.Regular;
            if (customFont.Bold && customFont.Italic)
            {
                style = FontStyle.Bold | FontStyle.Italic;
            }
            else if (customFont.Bold)
            {
                style = FontStyle.Bold;
            }
            else if (customFont.Italic)
            {
                style = FontStyle.Italic;
            }
            // The configured size is scaled by 1.4, so a size of 10 gives a 14-point font.
            Font font = new Font(customFont.Type, customFont.Size * 1.4f, style);
            return font;
        }

        /// <summary>
        /// 初始化报表界面
        /// </summary>
        public void initControl()
        {
            // Default font and color, used unless the report config supplies its own ReportFont.
            Font font = new Font("宋体", 9, FontStyle.Regular);
            Color color = this.ForeColor;
            if (reportConfig.ReportFont != null)
            {
                color = reportConfig.ReportFont.Color;
                font = GetFontFromXml(reportConfig.ReportFont);
            }
            #region 菜单栏
            // The whole query bar is built only when the menu bar is configured and visible;
            // otherwise the panel is hidden and the account controls are never created.
            if (reportConfig.MenuBar != null && reportConfig.MenuBar.Visible)
            {
                this.pnlAccountQuery.BackColor = SystemColors.Control;
                Label reportDateLabel = new Label();
                reportDateLabel.AutoSize = true;
                reportDateLabel.Text = "查询日期：";
                reportDateLabel.Font = font;
                reportDateLabel.ForeColor = color;
                this.pnlAccountQuery.Controls.Add(reportDateLabel);
                reportDateLabel.BringToFront();


                txtQueryDate = new DateTimePicker();
                txtQueryDate.Name = "txtQueryDate";
                txtQueryDate.ForeColor = color;
                txtQueryDate.Size = new Size(120, 20);
                this.pnlAccountQuery.Controls.Add(txtQueryDate);
                txtQueryDate.BringToFront();

                //资产账号
                Label lblInstance = new Label();
                lblInstance.AutoSize = true;
                lblInstance.Text = "资产账号：";
                lblInstance.Font = font;
                lblInstance.ForeColor = color;
                this.pnlAccountQuery.Controls.Add(lblInstance);
                lblInstance.BringToFront();
                // A DropDownList combo box lets the user pick only account codes received from the
                // server, not type one in.
                cboAccount = new BaseComboBox();
                cboAccount.Size = new Size(120, 20);
                cboAccount.Name = "cboAccount";
                cboAccount.DropDownStyle = ComboBoxStyle.DropDownList;
                this.pnlAccountQuery.Controls.Add(cboAccount);
                cboAccount.BringToFront();

                queryButton = new Button();
                queryButton.Text = "查询";
                queryButton.Name = "queryButton";
                queryButton.Font = font;
                queryButton.ForeColor = color;
                queryButton.AutoSize = true;
                queryButton.Click += new EventHandler(queryButton_Click);
                this.pnlAccountQuery.Controls.Add(queryButton);
                queryButton.BringToFront();
                // The panel height follows the auto-sized query button plus 10 px. For example, a
                // 23 px button gives a 33 px panel, and the browser starts at y = 33.
                this.pnlAccountQuery.Height = queryButton.Height + 10;
                wbAccount.Location = new Point(0, this.pnlAccountQuery.Height);
                pnlAccountQuery.Width = this.Width;
                wbAccount.Width = this.Width;

                // Each control is centred vertically at (panel height − control height) / 2, so
                // the 23 px button sits at y = 5. Controls are chained left to right using the
                // Right edge of the one before, mostly with 10 px gaps.
                reportDateLabel.Location = new Point(8, (pnlAccountQuery.Height - reportDateLabel.Height) / 2);
                txtQueryDate.Location = new Point(reportDateLabel.Right, (pnlAccountQuery.Height - txtQueryDate.Height) / 2);
                lblInstance.Location = new Point(txtQueryDate.Right + 10, (pnlAccountQuery.Height - lblInstance.Height) / 2);
                cboAccount.Location = new Point(lblInstance.Right, (pnlAccountQuery.Height - cboAccount.Height) / 2);
                queryButton.Location = new Point(cboAccount.Right + 10, (pnlAccountQuery.Height - queryButton.Height) / 2);

                Button btnPrintRpt = new Button();
                btnPrintRpt.Text = "打印";
                btnPrintRpt.Font = font;
                btnPrintRpt.ForeColor = color;
                btnPrintRpt.AutoSize = true;
                btnPrintRpt.Click += new EventHandler(this.btnPrint_Click);
                this.pnlAccountQuery.Controls.Add(btnPrintRpt);
                btnPrintRpt.BringToFront();
                btnPrintRpt.Location = new Point(queryButton.Right + 10, (pnlAccountQuery.Height - btnPrintRpt.Height) / 2);

                Button btnSaveAs = new Button();
                btnSaveAs.Text = "另存为";
                btnSaveAs.ForeColor = color;
                btnSaveAs.Font = font;
                btnSaveAs.AutoSize = true;
                this.pnlAccountQuery.Controls.Add(btnSaveAs);
                btnSaveAs.Click += new EventHandler(btnSave_Click);
                btnSaveAs.BringToFront();
                btnSaveAs.Location = new Point(btnPrintRpt.Right + 10, (pnlAccountQuery.Height - btnSaveAs.Height) / 2);


                rdoDay = new RadioButton();
                // Day mode is the default, so a query sends the full date unless the month button
                // is chosen.
                rdoDay.Checked = true;
                rdoDay.Text = "日帐单";
                rdoDay.ForeColor = color;
                rdoDay.Font = font;
                rdoDay.Location = new Point(btnSaveAs.Right + 10, (pnlAccountQuery.Height - rdoDay.Height) / 2);
                this.pnlAccountQuery.Controls.Add(rdoDay);
                rdoDay.BringToFront();
                rdoMonth = new RadioButton();
                rdoMonth.Text = "月帐单";
                rdoMonth.ForeColor = color;
                rdoMonth.Font = font;
                rdoMonth.Location = new Point(rdoDay.Right, (pnlAccountQuery.Height - rdoMonth.Height) / 2);
                this.pnlAccountQuery.Controls.Add(rdoMonth);
                rdoMonth.BringToFront();

                // Filter index 1 is the CSV entry; CheckFileExists is false so the user can name a
                // new file.
                this.sfgAccount.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                this.sfgAccount.FilterIndex = 1;
                this.sfgAccount.RestoreDirectory = true;
                this.sfgAccount.CheckFileExists = false;
            }
            else
            {
                this.pnlAccountQuery.Visible = false;
            }
            #endregion

            #region 浏览区
            // The browser is hidden unless the config has a visible result browser.
            if (reportConfig.ResultBrowser == null || !reportConfig.ResultBrowser.Visible)
            {
                this.wbAccount.Visible = false;
            }
            #endregion

            #region 关闭按钮
            if (reportConfig.OkButton == null || !reportConfig.OkButton.Visible)
            {
                this.btnClose.Visible = false;
            }
            #endregion

            #region 重新设置区域
            // With the menu bar hidden, the browser moves to the top and grows by the panel's
            // height to fill the freed space.
            if (!this.pnlAccountQuery.Visible)
            {
                this.wbAccount.Location = new Point(0, 0);
                this.wbAccount.Height = this.wbAccount.Height + this.pnlAccountQuery.Height;
            }
            // With the close button hidden, the browser stretches down to the control's bottom
            // edge.
            if (!this.btnClose.Visible)
            {
                this.wbAccount.Height = this.wbAccount.Height + (this.Bottom - this.wbAccount.Bottom);
            }
            #endregion

            // height adds up the visible areas from the top so the close button can be placed 2 px
            // below them.
            int height = 0;

            btnClose.AutoSize = true;
            btnClose.Font = font;
            btnClose.ForeColor = color;
            if (this.wbAccount.Visible)
            {
                height = height + this.wbAccount.Height;
            }
            if (this.pnlAccountQuery.Visible)
            {
                height = height + this.pnlAccountQuery.Height;
            }
            btnClose.Location = new Point(btnClose.Location.X, height + 2);
            if (this.btnClose.Visible)
            {
                height = height + this.btnClose.Height;
            }
            this.BackColor = SystemColors.Control;
        }

        #endregion

        #region DTSTool方法

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // When the OK button has an in-event, it is sent through DTSTools with no
                // conditions before closing.
                if (this.reportConfig.OkButton.InEvent != null && BaseForm.GetSystemDataHandler(guid) != null)
                {
                    ReportControl closeInEvent = this.reportConfig.OkButton;

                    string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(closeInEvent.InEvent.PortfolioID);
                    string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(closeInEvent.InEvent.StrategyID);
                    string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(closeInEvent.InEvent.VersionID);

                    Dictionary<string, string> conditionDic = new Dictionary<string, string>();
                    StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(portfolioID, strategyID, versionID, closeInEvent.InEvent.EventID, conditionDic, guid);
                }
                // The hosting form is disposed unless it is the main form, so a docked instance
                // does not close the application.
                if (this.ParentForm != null && !(this.ParentForm is MainForm))
                {
                    this.ParentForm.Dispose();
                }
            }
            catch (Exception)
            {
            }
        }

        public void OnEventMessage(IEventMessage msg)
        {

        }
        /// <summary>
        /// 查询带返回数据
        /// </summary>
        private void newRegisterReportSS()
        {
            // Registers the report reply listener once at construction. It collects every field
            // name the report shows, from the field groups and from the table fields, so the
            // dispatcher knows which fields to deliver.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Registration is skipped when the dialog workspace has no form handle yet.
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                    return;
                if (this.reportConfig.ResultBrowser != null)
                {
                    try
                    {
                        ReportControl queryOutEvent = this.reportConfig.ResultBrowser;
                        string eventID = queryOutEvent.OutEvent.EventID;
                        // Storing the event ID here is what lets OnSSEventMessage accept report
                        // replies.
                        m_webEventID = eventID;
                        string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(queryOutEvent.OutEvent.PortfolioID);
                        string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(queryOutEvent.OutEvent.StrategyID);
                        string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(queryOutEvent.OutEvent.VersionID);

                        string conditionString = "";
                        List<string> fieldList = new List<string>();
                        foreach (ReportFieldGroup fieldGroup in reportConfig.FieldGroup)
                        {
                            foreach (ReportFieldGroup.ReportField reportField in fieldGroup.FieldMap)
                            {
                                fieldList.Add(reportField.Name);
                            }
                        }
                        foreach (ReportTableField tableField in reportConfig.ReportTableField)
                        {
                            fieldList.Add(tableField.Name);
                        }
                        // In DTS server mode the listener goes through the out-event dispatcher
                        // and an SS query is issued for the same strategy and event. Other modes
                        // register with the Lua data dispatcher, where no field list is passed.
                        if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                        {
                            // webRequestID is passed by reference and is assigned by the
                            // dispatcher.
                            BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(
                            portfolioID, strategyID, versionID, eventID,
                            conditionString, guid, ref webRequestID, fieldList, this, true, null);
                            OutEventDispatcher.RegistSSInfo registSSInfo = new OutEventDispatcher.RegistSSInfo();
                            registSSInfo.portfolioID = portfolioID;
                            registSSInfo.strategyID = strategyID;
                            registSSInfo.versionID = versionID;
                            registSSInfo.eventID = eventID;
                            BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
                        }
                        else
                        {
                            BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, conditionString, guid, ref webRequestID, this);
                        }
                        // Once the listener exists, the result browser's in-event is fired so the
                        // strategy can send an initial reply.
                        if (this.reportConfig.ResultBrowser != null && this.reportConfig.ResultBrowser.InEvent != null)
                        {
                            this.DealInEvent(reportConfig.ResultBrowser.InEvent);
                        }
                    }
                    catch (Exception error)
                    {
                        // Errors are only logged at debug level, so a failed registration leaves
                        // the browser empty without any prompt.
                        log.Debug("CustomerAccountQuery newRegisterReportSS. Error massage: " + error.Message
                            + " StackTrace: " + error.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// 查询带返回数据
        /// </summary>
        private void registerReportSS()
        {
            // Runs on a worker thread started by queryButton_Click for the new webRequestID. It
            // waits for a server session for the strategy, records which fields the request
            // expects, sends the request and files it under the strategy's session info so
            // callbacks can find it.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                    return;
                if (this.reportConfig.ResultBrowser != null)
                {
                    try
                    {
                        ReportControl queryOutEvent = this.reportConfig.ResultBrowser;
                        // This local copy of the event ID is used below; it does not change the
                        // field checked in OnSSEventMessage.
                        string m_webEventID = queryOutEvent.OutEvent.EventID;
                        string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(queryOutEvent.OutEvent.PortfolioID);
                        string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(queryOutEvent.OutEvent.StrategyID);
                        string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(queryOutEvent.OutEvent.VersionID);



                        // The portfolio, strategy and version triple is the key into
                        // CallBackClass.SsStatusDic and SsRequestIdDic.
                        CallBackClass.PSV pSV = new LuaFrameWork.CallBackClass.PSV();
                        pSV.portfolioID = portfolioID;
                        pSV.strategyID = strategyID;
                        pSV.versionID = versionID;

                        string conditionString = "";
                        IntPtr session = IntPtr.Zero;
                        // Loops until a session handle is available. An SS query is started only
                        // when no entry exists for this key yet, so concurrent callers do not
                        // start it twice. The loop then waits 200 ms before reading the handle
                        // again.
                        while (session == IntPtr.Zero)
                        {
                            //* 创建SS对象标量字典
                            lock (CallBackClass.SsStatusDic)
                            {
                                if (!CallBackClass.SsStatusDic.ContainsKey(pSV))
                                {
                                    SSInfo sSInfo = new SSInfo();
                                    CallBackClass.SsStatusDic[pSV] = sSInfo;
                                    CallBackClass.ControlSS(SSEnum.Query, portfolioID, strategyID, versionID, guid);
                                }
                            }
                            Thread.Sleep(200);
                            // The loop returns quietly if the system data handler disappears, for
                            // example when the workspace goes away, instead of waiting forever.
                            if (BaseForm.GetSystemDataHandler(guid) != null)
                            {
                                lock (CallBackClass.SsStatusDic)
                                {
                                    SSInfo sSInfo = CallBackClass.SsStatusDic[pSV];
                                    session = sSInfo.SsSession;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }

                        // The field info for this request ID is added only once. It names the
                        // receiving control and every report field the reply should carry.
                        if (!CallBackClass.EventFieldInfoDic.ContainsKey(webRequestID))
                        {
                            SSEventFieldInfo eventFieldInfo = new SSEventFieldInfo();
                            eventFieldInfo.EventID = m_webEventID;
                            eventFieldInfo.SvnVersion = versionID;
                            eventFieldInfo.RequestID = webRequestID;
                            eventFieldInfo.StrategyID = strategyID;
                            eventFieldInfo.ReceiverFormList.Add(this);
                            foreach (ReportFieldGroup item in reportConfig.FieldGroup)
                            {
                                foreach (ReportFieldGroup.ReportField reportField in item.FieldMap)
                                {
                                    eventFieldInfo.FieldNameList.Add(reportField.Name);
                                }
                            }
                            foreach (ReportTableField item in reportConfig.ReportTableField)
                            {
                                eventFieldInfo.FieldNameList.Add(item.Name);
                            }
                            lock (CallBackClass.EventFieldInfoDic)
                            {
                                CallBackClass.EventFieldInfoDic.Add(webRequestID, eventFieldInfo);
                            }
                        }
                        // The event type is reloaded for the client session before the request is
                        // sent, using the strategy, event and version.
                        LuaFrameWork.SystemFile.MethodFormCppDll.reloadEventType(
                                LuaFrameWork.CallBackClass.ClientSession, strategyID, m_webEventID, versionID);

                        //发送请求事件的包到服务器上
                        ControlSSInstance.GetInstance().SendAsynRequestMethod(
                            m_webEventID, strategyID, versionID,
                            conditionString, session, webRequestID);

                        //给SS对象标量字典中添加一个事件信息对象，这个对象中包了请求ID，事件ID和condition的对象
                        lock (CallBackClass.SsStatusDic)
                        {
                            // The request is noted on the strategy's session info with its ID,
                            // event, condition and the fact that it was sent. The request ID is
                            // also added to the handler's per-strategy ID map, which is created
                            // the first time.
                            if (CallBackClass.SsStatusDic.ContainsKey(pSV))
                            {
                                SSInfo sSInfo = CallBackClass.SsStatusDic[pSV];
                                SSInfo.RequestEventInfo requestEventInfo = new SSInfo.RequestEventInfo();
                                requestEventInfo.EventID = m_webEventID;
                                requestEventInfo.Condition = conditionString;
                                requestEventInfo.RequestID = webRequestID;
                                requestEventInfo.IsSendRequest = true;
                                sSInfo.RequestEventInfoList.Add(requestEventInfo);

                                //把请求ID，和请求状态字典联系在一起，主要是为了得到请求状态，在回调的时候用到
                                if (BaseForm.GetSystemDataHandler(guid).SsRequestIdDic.ContainsKey(pSV))
                                {
                                    Dictionary<int, int> sSRequestID = BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[pSV];
                                    sSRequestID[webRequestID] = webRequestID;
                                }
                                else
                                {
                                    Dictionary<int, int> sSRequestID = new Dictionary<int, int>();
                                    sSRequestID[webRequestID] = webRequestID;
                                    BaseForm.GetSystemDataHandler(guid).SsRequestIdDic[pSV] = sSRequestID;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                // As in newRegisterReportSS, the result browser's in-event follows the request;
                // this happens even if the steps above failed.
                if (this.reportConfig.ResultBrowser != null && this.reportConfig.ResultBrowser.InEvent != null)
                {
                    this.DealInEvent(reportConfig.ResultBrowser.InEvent);
                }
            }
        }

        /// <summary>
        /// Registers the listener for account codes in the same way as newRegisterReportSS, but
        /// asks only for the AccountCode field and uses accountRequestID. It needs the menu bar to
        /// have an out-event.
        /// </summary>
        private void newRegisterAccount()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                    return;
                if (reportConfig.MenuBar != null && reportConfig.MenuBar.OutEvent != null)
                {
                    try
                    {
                        ReportControl queryOutEvent = reportConfig.MenuBar;
                        string eventID = queryOutEvent.OutEvent.EventID;
                        // Setting this event ID is what lets account replies reach accountMsg.
                        m_accountEventID = eventID;
                        string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(queryOutEvent.OutEvent.PortfolioID);
                        string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(queryOutEvent.OutEvent.StrategyID);
                        string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(queryOutEvent.OutEvent.VersionID);

                        string conditionString = "";
                        List<string> fieldList = new List<string>();
                        fieldList.Add("AccountCode");
                        if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                        {
                            BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(
                            portfolioID, strategyID, versionID, eventID,
                            conditionString, guid, ref accountRequestID, fieldList, this, true, null);
                            OutEventDispatcher.RegistSSInfo registSSInfo = new OutEventDispatcher.RegistSSInfo();
                            registSSInfo.portfolioID = portfolioID;
                            registSSInfo.strategyID = strategyID;
                            registSSInfo.versionID = versionID;
                            registSSInfo.eventID = eventID;
                            BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
                        }
                        else
                        {
                            BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, conditionString, guid, ref accountRequestID, this);
                        }
                    }
                    catch (Exception error)
                    {
                        log.Debug("CustomerAccountQuery newRegisterReportSS. Error massage: " + error.Message
                            + " StackTrace: " + error.StackTrace);
                    }
                }
            }
        }

        #endregion

        #region 自定义方法

        //网页内容 
        StringBuilder strHTML = new StringBuilder();
        /// <summary>
        /// 组装网页,填充内容。
        /// </summary>
        public void showHTML()
        {
            // Rebuilds the report HTML from webMsg and reportConfig on the UI thread. A reply with
            // no fields leaves the browser showing what it had.
            try
            {
                strHTML = new System.Text.StringBuilder();
                if (webMsg.FieldInfoDic != null && webMsg.FieldInfoDic.Count > 0)
                {
                    strHTML.Append("<html><head><meta http-equiv='content-Type'content='text/html;charset=gb2312'>");
                    strHTML.Append("<title></title>");
                    strHTML.Append("</head><body>");
                    // The title banner appears only when ReportTitle is not blank; each space
                    // becomes two &nbsp; so spacing survives HTML.
                    if (reportConfig.ReportTitle.Trim() != "")
                    {
                        strHTML.Append("<table width='800' border='0' cellpadding='0' cellspacing='0'>");
                        strHTML.Append("<tr><td align='center' height='40' valign='middle' style='border-top:2px solid black;border-bottom:2px solid black;'>");
                        strHTML.Append("<font style='font-size:14px;font-weight:bold;font-family:宋体;'>" + reportConfig.ReportTitle.Replace(" ", "&nbsp;&nbsp;") + "</font></td></tr></table>");
                    }
                    foreach (ReportFieldGroup group in reportConfig.FieldGroup)
                    {
                        string style = string.Empty;
                        // In a non-table group each field is a title cell and a value cell.
                        // ShowHeadLine values 1 to 8 pick the CSS style of the group's top border,
                        // and any other value gives no border.
                        if (!group.TableStyle)
                        {
                            switch (group.ShowHeadLine)
                            {
                                case 1: style = "border-top:" + group.HeadLineWidth + " dotted black"; break;
                                case 2: style = "border-top:" + group.HeadLineWidth + " dashed black"; break;
                                case 3: style = "border-top:" + group.HeadLineWidth + " solid black"; break;
                                case 4: style = "border-top:" + group.HeadLineWidth + " double black"; break;
                                case 5: style = "border-top:" + group.HeadLineWidth + " groove black"; break;
                                case 6: style = "border-top:" + group.HeadLineWidth + " ridge black"; break;
                                case 7: style = "border-top:" + group.HeadLineWidth + " inset black"; break;
                                case 8: style = "border-top:" + group.HeadLineWidth + " outset black"; break;
                            }
                            if (style != "")
                                strHTML.Append("<table border='0' cellpadding='0' cellspacing='0' style='" + style + ";font-size:" + group.FontSize + "px;margin-top:20px;'>");
                            else
                                strHTML.Append("<table border='0' cellpadding='0' cellspacing='0' style='font-size:" + group.FontSize + "px;margin-top:20px;'>");
                            if (group.GroupTitle.Trim() != "")
                            {
                                strHTML.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + group.TitleHeight + "px;font-size:" + group.TitleSize + "px;'>" + group.GroupTitle.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                            }

                            for (int i = 0; i < group.FieldMap.Count; i++)
                            {
                                strHTML.Append("<tr>");
                                style = string.Empty;
                                // Each field's Seperator uses the same 1 to 8 scale, here for the
                                // bottom border of its row; for example 3 with LineWidth 1px gives
                                // "border-bottom:1px solid black".
                                switch (group.FieldMap[i].Seperator)
                                {
                                    case 1: style = "border-bottom:" + group.FieldMap[i].LineWidth + " dotted black"; break;
                                    case 2: style = "border-bottom:" + group.FieldMap[i].LineWidth + " dashed black"; break;
                                    case 3: style = "border-bottom:" + group.FieldMap[i].LineWidth + " solid black"; break;
                                    case 4: style = "border-bottom:" + group.FieldMap[i].LineWidth + " double black"; break;
                                    case 5: style = "border-bottom:" + group.FieldMap[i].LineWidth + " groove black"; break;
                                    case 6: style = "border-bottom:" + group.FieldMap[i].LineWidth + " ridge black"; break;
                                    case 7: style = "border-bottom:" + group.FieldMap[i].LineWidth + " inset black"; break;
                                    case 8: style = "border-bottom:" + group.FieldMap[i].LineWidth + " outset black"; break;
                                }
                                if (style != "")
                                {
                                    strHTML.Append("<td style='" + style + ";font-family:宋体;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.HeadAlign + "'>" + group.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                    // Values are HTML-encoded before spaces are expanded, so the
                                    // inserted &nbsp; entities are not encoded again. A field name
                                    // missing from the reply throws, and the catch below reports
                                    // it.
                                    strHTML.Append("<td style='" + style + ";font-family:宋体;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.ValueAlign + "'>" + HtmlEncode(webMsg.FieldInfoDic[group.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                }
                                else
                                {
                                    strHTML.Append("<td  style='font-family:Arail;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.HeadAlign + "'>" + group.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                    strHTML.Append("<td  style='font-family:Arail;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.ValueAlign + "'>" + HtmlEncode(webMsg.FieldInfoDic[group.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                }
                                strHTML.Append("</tr>");
                            }
                            strHTML.Append("</table>");
                        }
                        else
                        {
                            // A table-style group draws a grid: the table gives the top and left
                            // edges, and each cell adds its right and bottom edges.
                            strHTML.Append("<table border='0' cellpadding='0' cellspacing='0' style='border-top:1px solid black;border-left:1px solid black;font-size:" + group.FontSize + "px;margin-top:20px;'>");
                            if (group.GroupTitle.Trim() != "")
                            {
                                strHTML.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + group.TitleHeight + "px;font-size:" + group.TitleSize + "px;'>" + group.GroupTitle.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                            }

                            for (int i = 0; i < group.FieldMap.Count; i++)
                            {
                                strHTML.Append("<tr>");
                                strHTML.Append("<td style='border-right:1px solid black;border-bottom:1px solid black;font-family:宋体;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.HeadAlign + "'>" + group.FieldMap[i].Title.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                strHTML.Append("<td style='border-right:1px solid black;border-bottom:1px solid black;font-family:Arial;' height='" + group.RowHeight + "' width='" + group.ColumnWidth + "' align='" + group.ValueAlign + "'>" + HtmlEncode(webMsg.FieldInfoDic[group.FieldMap[i].Name].FieldValue.ToString()).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                strHTML.Append("</tr>");
                            }
                            strHTML.Append("</table>");
                        }
                    }
                    // Each table field is one reply value holding records separated by ";" with
                    // fields separated by ",". It becomes a captioned table with a header row of
                    // column names.
                    foreach (ReportTableField tableField in reportConfig.ReportTableField)
                    {
                        strHTML.Append("<table border='0' cellpadding='0' cellspacing='0' style='font-size:"
                            + tableField.FontSize + "px;margin-top:20px;border-top:2px solid black;' width='" + tableField.Width + "'>");
                        strHTML.Append("<Caption style='font-family:宋体;font-weight:bold;line-height:" + tableField.TitleHeight + "px;font-size:" + tableField.TitleSize + ";'>" + tableField.Title.Replace(" ", "&nbsp;&nbsp;") + "</Caption>");
                        strHTML.Append("<tr>");
                        List<int> indexList = new List<int>();
                        // Statistic lists 1-based column numbers separated by ";"; for example
                        // "2;4" totals the second and fourth columns.
                        string[] statistics = tableField.Statistic.Split(';');
                        foreach (string statistic in statistics)
                        {
                            if (statistic.Trim().Length > 0)
                            {
                                indexList.Add(Convert.ToInt32(statistic.Trim()));
                            }
                        }
                        foreach (ReportTableField.TableField field in tableField.Columns)
                        {
                            strHTML.Append("<td style='font-family:宋体;' height='" + tableField.RowHeight + "' align='" + tableField.Align + "'>" + field.Column.Replace(" ", "&nbsp;&nbsp;") + "</td>");
                            // Totals are reset before each render so they hold only this reply's
                            // sums; SaveAsCSV reuses them later.
                            field.SumValue = 0;
                        }
                        strHTML.Append("</tr>");
                        string value = webMsg.FieldInfoDic[tableField.Name].FieldValue.ToString();
                        // A value of "0" with more than one column means no records, so the rows
                        // and the totals row are skipped.
                        if (value == "0" && tableField.Columns.Count > 1)
                        {
                            continue;
                        }
                        string[] records = value.Split(';');
                        foreach (string record in records)
                        {
                            if (record.Trim() != "")
                            {
                                string[] fields = record.Split(',');
                                strHTML.Append("<tr>");
                                for (int i = 0; i < fields.Length; i++)
                                {
                                    if (fields[i].Trim() != "")
                                    {
                                        strHTML.Append("<td height='" + tableField.RowHeight + "' style='border-top:1px dashed black;font-family:Arail;' align='" + tableField.Align + "'>" + HtmlEncode(fields[i]).Replace(" ", "&nbsp;&nbsp;") + "</td>");
                                    }
                                    else
                                    {
                                        strHTML.Append("<td height='" + tableField.RowHeight + "' style='border-top:1px dashed black;font-family:Arail;' align='" + tableField.Align + "'>&nbsp;</td>");
                                    }
                                    // i + 1 turns the 0-based field index into the 1-based column
                                    // number used by Statistic. Text that does not parse adds 0,
                                    // since TryParse sets temp to 0 on failure.
                                    if (indexList.Contains(i + 1))
                                    {
                                        double temp = 0;
                                        double.TryParse(fields[i], out temp);
                                        tableField.Columns[i].SumValue += temp;
                                    }
                                }
                                strHTML.Append("</tr>");
                            }
                        }
                        // With records "a,1.5;b,2" and Statistic "2", the totals row shows the
                        // label in column 1 and 3.50 in column 2; columns not listed get a blank
                        // cell.
                        if (indexList.Count > 0)
                        {
                            strHTML.Append("<tr>");
                            for (int i = 0; i < tableField.Columns.Count; i++)
                            {
                                if (i == 0)
                                {
                                    strHTML.Append("<td height='30' style='border-top:1px dashed black;font-family:宋体;' align='" + tableField.Align + "'>" + "合计：</td>");
                                }
                                else if (indexList.Contains(i + 1))
                                {
                                    strHTML.Append("<td style='border-top:1px dashed black;font-family:Arial;' align='" + tableField.Align + "'>" + tableField.Columns[i].SumValue.ToString("#0.00") + "</td>");
                                }
                                else
                                {
                                    strHTML.Append("<td style='border-top:1px dashed black;'>&nbsp;</td>");
                                }
                            }
                            strHTML.Append("</tr>");
                        }
                        strHTML.Append("</table>");
                    }
                    // ReportTail is added as raw HTML, without encoding.
                    if (reportConfig.ReportTail != null && reportConfig.ReportTail.Trim() != "")
                    {
                        strHTML.Append("<table width='800' border='0' cellpadding='0' cellspacing='0' style='border-top:2px solid black;margin-top:20px;'><tr><td style='line-height:30px;'>");
                        strHTML.Append(reportConfig.ReportTail);
                        strHTML.Append("</td></tr></table>");
                    }
                    strHTML.Append("</body></html>");
                    // Setting DocumentText makes the browser load the new page in place of the old
                    // one.
                    wbAccount.DocumentText = strHTML.ToString();
                }

            }
            catch (Exception error)
            {
                // The error is shown to the user; the previous report stays in the browser.
                BaseMessageBox.Show(error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Escapes the five HTML special characters. "&amp;" is replaced first so the entities
        /// added afterwards are not escaped again; for example a&lt;b becomes a&amp;lt;b. Null or
        /// empty text is returned unchanged.
        /// </summary>
        private static string HtmlEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                .Replace("\"", "&quot;").Replace("'", "&#39;");
        }

        /// <summary>
        /// 另存为csv
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool SaveAsCSV(string fileName)
        {
            // Holds the shared lock so webMsg cannot be replaced by a new reply during the write.
            // It returns false for an empty file name or when an existing file cannot be deleted.
            lock (lockThis)
            {
                bool result = false;
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Any existing file is deleted first because the stream is opened with
                    // FileMode.CreateNew, which fails if the file is still there.
                    if (System.IO.File.Exists(fileName))
                    {
                        try
                        {
                            System.IO.File.Delete(fileName);
                        }
                        catch (Exception error)
                        {
                            BaseMessageBox.Show(error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    try
                    {
                        // Encoding.Default writes in the system ANSI code page, so Chinese titles
                        // and labels keep that code page.
                        using (StreamWriter file = new StreamWriter(new FileStream(fileName, FileMode.CreateNew), Encoding.Default))
                        {
                            // 报表标题
                            file.WriteLine(this.reportConfig.ReportTitle);
                            // 字段分组
                            foreach (ReportFieldGroup group in this.reportConfig.FieldGroup)
                            {
                                // 字段组标题
                                file.WriteLine(group.GroupTitle);
                                // 字段
                                foreach (ReportFieldGroup.ReportField field in group.FieldMap)
                                {
                                    // Each group field is written as "title,value", and values are
                                    // written without quoting.
                                    file.WriteLine(field.Title + "," + this.webMsg.FieldInfoDic[field.Name].FieldValue.ToString());
                                }
                            }
                            // 表格字段
                            foreach (ReportTableField table in this.reportConfig.ReportTableField)
                            {
                                List<int> indexList = new List<int>();
                                string[] statistics = table.Statistic.Split(';');
                                foreach (string statistic in statistics)
                                {
                                    if (statistic.Trim().Length > 0)
                                    {
                                        indexList.Add(Convert.ToInt32(statistic.Trim()));
                                    }
                                }
                                file.WriteLine(table.Title);
                                for (int i = 0; i < table.Columns.Count; i++)
                                {
                                    file.Write(table.Columns[i].Column + (i == table.Columns.Count - 1 ? "" : ","));
                                }
                                file.WriteLine("");
                                // 字段值
                                string[] records = this.webMsg.FieldInfoDic[table.Name].FieldValue.ToString().Split(';');
                                foreach (string record in records)
                                {
                                    string[] fields = record.Split(',');
                                    if (fields.Length > 0 && fields[0].Trim().Length > 0)
                                    {
                                        file.WriteLine(record);
                                    }
                                }
                                // The totals row reuses the SumValue figures computed by the last
                                // showHTML run. With three columns and Statistic "2" the pieces
                                // are "合计：,", "3.50," and " ,"; the last one loses its comma,
                                // which gives 合计：,3.50, followed by a space.
                                if (indexList.Count > 0)
                                {
                                    for (int i = 0; i < table.Columns.Count; i++)
                                    {
                                        string result2 = "";
                                        if (i == 0)
                                        {
                                            result2 = "合计：,";
                                        }
                                        else if (indexList.Contains(i + 1))
                                        {
                                            result2 = table.Columns[i].SumValue.ToString("0.00") + ",";
                                        }
                                        else
                                        {
                                            result2 = " ,";
                                        }
                                        if (i == table.Columns.Count - 1)
                                        {
                                            result2 = result2.Substring(0, result2.Length - 1);
                                        }
                                        file.Write(result2);
                                    }
                                    file.WriteLine("");
                                }
                            }
                            file.Flush();
                            file.Close();
                        }
                    }
                    catch (Exception error)
                    {
                        // A write error is shown to the user.
                        BaseMessageBox.Show(error.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    result = true;
                }
                return result;
            }
        }

        #endregion

        private void CustomerAccountQuery_Load(object sender, EventArgs e)
        {
            // The accounts are asked for in the constructor, so their replies may come before the
            // handle exists; those were only stored, and are listed now.
            lock (lockThis)
            {
                // SetAccountCode selects index 0, so it is called only when at least one account
                // reply was stored.
                if (accountMsg.Count > 0)
                {
                    SetAccountCode();
                }
            }
        }

        /// <summary>
        /// Data pushed through the GUI data interface takes the same matching path as event
        /// messages, so both entry points treat a reply the same way.
        /// </summary>
        public void SendDataToDisplay(StrategyMonitor.Server.SSMessageContainer ssMsgContainer)
        {
            this.OnSSEventMessage(ssMsgContainer);
        }
    }
}
