/*
 * A modeless dialog lets the user pick issues market by market and sends the chosen list to a
 * strategy as one in event. The constructor registers the dialog under its window handle in the
 * workspace, loads markets from Markets.xml into marketsList, binds the market combo box to that
 * same list and resolves the in event. ShowDlg then takes event names from the action receiver and
 * seeds the selected box from the grid's rows. The Shown event requests the strategy's IssueList,
 * and replies are parsed into per-market lists that fill the left box. Confirm sends the
 * selection, and Dispose unregisters the dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LuaFrameWork;
using LuaFrameWork.Server;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SystemFile;
using System.Reflection;
using System.Xml;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// 校验选中窗口
    /// </summary>
    public class IssueSettingFrm : BaseParentForm, StrategyMonitor.Server.IEventListener, IDisplayGUIData
    {
       /// <summary>
       /// The logger is named after the declaring type, found through reflection when the field is
       /// initialised, so every instance of this dialog writes under the same logger name.
       /// </summary>
       readonly  log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

       /// <summary>
       /// This text serves as both Name and DataPropertyName of the hidden sort column that
       /// ReSortTable adds. It is also the only column name left out of the grid's SortExclude
       /// list.
       /// </summary>
       private const String COLUMN_SIGNAL = "◎";
        /// <summary>
        /// Owns the combo box created with it in InitializeComponent; Dispose frees it only when
        /// called with disposing set to true.
        /// </summary>
        private IContainer components;
        private Panel backPnl;
        private Button downBtn;
        private Button upBtn;
        private Label label3;
        private ListBox issueSelectedLB;
        private ListBox issueAllLB;
        private Label label2;
        private Label label1;
        private Button deleteAllBtn;
        private Button selectAllBtn;
        private Button deleteBtn;
        private Button selectBtn;
        private Button cancelBtn;
        private Button confrimBtn;
        private BaseComboBox marketCmbx;
        /// <summary>
        /// Set only by ShowDlg, and only when the grid passed in is a CustomerDataGridView. While
        /// it is null, ReSortTable does nothing.
        /// </summary>
        private CustomerDataGridView dgv;
        /// <summary>
        /// The handle is saved here because Dispose needs it to remove this dialog from the
        /// workspace's pop-up table, and by then Handle may no longer be usable.
        /// </summary>
        public IssueSettingFrm(String guid)
        {
            // Stored before anything else because every workspace, XML part and data handler
            // lookup in this class is keyed on this value.
            this.guid = guid;
            InitializeComponent();
            // Reading Handle makes WinForms create the native window now if it does not exist yet.
            // From then on IsHandleCreated is true, which OnSSEventMessage requires before it
            // marshals replies onto the UI thread.
            this.thisIntPtr = this.Handle;
            if (BaseForm.GetDialogWorkSpace(guid)!= null)
            {
                // The check keeps the same handle from being entered a second time in the
                // workspace's pop-up table.
                if (!BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.ContainsKey(this.Handle))
                {
                    BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(this.Handle, this);
                }
                // Out events are taken only when the workspace exists; otherwise outEvents stays
                // null.
                outEvents = BaseForm.GetSingleXmlPart(guid).OutEventList;
            }
           
            
            // Markets must be loaded before the combo box is bound, since the combo box binds to
            // the same list instance and its items come from it.
            praseMarketsLoad();
            // Binding happens after markets are loaded. With a non-empty list the first market
            // becomes the current item, which SubUpdateControlOutIssue reads when the first reply
            // arrives.
            setMarketCmbxValues();
            // The first resolution uses the default in event name. ShowDlg runs it again after an
            // action receiver may have replaced that name.
            inEventInfoConfig();
        }

        /// <summary>
        /// Resolves the in event that carries the chosen issues back to the strategy. This runs
        /// again in ShowDlg after the event name may have been replaced by the action receiver. If
        /// the name is not configured, specialInEvent stays as it was and inEventInfo is left
        /// unchanged.
        /// </summary>
        private void inEventInfoConfig()
        {
            // Without a data handler for this guid the method does nothing, and inEventInfo keeps
            // its initial values.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // The SpecialInEvent table is keyed by in event name, so the lookup follows
                // whatever inEvent holds at the time of the call.
                if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent!=null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey(inEvent))
                {
                    specialInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent[inEvent];
                }
                if (specialInEvent == null)
                {
                    return;
                }

                inEventInfo.EventID = specialInEvent.EventID;
                // The configured portfolio, strategy and version values go through the data
                // handler's translators before they are stored. DealInEvent passes the stored
                // values on unchanged.
                inEventInfo.PortfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(specialInEvent.PortfolioID);
                inEventInfo.StrategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(specialInEvent.StrategyID);
                inEventInfo.VersionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(specialInEvent.VersionID);
            }
        }
      

        /// <summary>
        /// The dialog is unregistered first, from the pop-up table and from the Lua data dispatcher,
        /// so the next chooser's request asks the strategy again. Any error there is logged, and the
        /// finally block still disposes the components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The stored handle is used rather than Handle because the window may already be
                // torn down when Dispose runs.
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.ContainsKey(thisIntPtr))
                {
                    BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Remove(thisIntPtr);
                }
                // This is the same condition NewRegisterOutIssue needs before it registers, so
                // unregistering is only tried where a registration could have happened.
                if (BaseForm.GetDialogWorkSpace(guid) != null && outEvents != null && outEvents.ContainsKey(outEvent))
                {
                    // The request ID is the one the dispatcher assigned through ref during
                    // registration. If no registration took place it is still int.MinValue.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(outEvents[outEvent].EventID, outIssuetRequestID, this);
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
            finally
            {
                // The designer container is disposed only on an explicit Dispose call, not from a
                // finalizer, which follows the standard disposing pattern.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the controls and wires every event handler. Sizes, positions and texts come from
        /// the form's resource file through ApplyResources. Both list boxes allow extended
        /// multi-selection, which the add, remove and move handlers rely on. The Cancel button is
        /// also the form's CancelButton, so pressing Esc reaches its click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IssueSettingFrm));
            this.backPnl = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.issueSelectedLB = new System.Windows.Forms.ListBox();
            this.issueAllLB = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.marketCmbx = new BaseComboBox(this.components);
            this.deleteAllBtn = new System.Windows.Forms.Button();
            this.selectAllBtn = new System.Windows.Forms.Button();
            this.deleteBtn = new System.Windows.Forms.Button();
            this.selectBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.confrimBtn = new System.Windows.Forms.Button();
            this.downBtn = new System.Windows.Forms.Button();
            this.upBtn = new System.Windows.Forms.Button();
            this.backPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // backPnl
            // 
            this.backPnl.AccessibleDescription = null;
            this.backPnl.AccessibleName = null;
            resources.ApplyResources(this.backPnl, "backPnl");
            this.backPnl.BackgroundImage = null;
            this.backPnl.Controls.Add(this.label3);
            this.backPnl.Controls.Add(this.issueSelectedLB);
            this.backPnl.Controls.Add(this.issueAllLB);
            this.backPnl.Controls.Add(this.label2);
            this.backPnl.Controls.Add(this.label1);
            this.backPnl.Controls.Add(this.marketCmbx);
            this.backPnl.Controls.Add(this.deleteAllBtn);
            this.backPnl.Controls.Add(this.selectAllBtn);
            this.backPnl.Controls.Add(this.deleteBtn);
            this.backPnl.Controls.Add(this.selectBtn);
            this.backPnl.Controls.Add(this.cancelBtn);
            this.backPnl.Controls.Add(this.confrimBtn);
            this.backPnl.Controls.Add(this.downBtn);
            this.backPnl.Controls.Add(this.upBtn);
            this.backPnl.Name = "backPnl";
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Font = null;
            this.label3.Name = "label3";
            // 
            // issueSelectedLB
            // 
            this.issueSelectedLB.AccessibleDescription = null;
            this.issueSelectedLB.AccessibleName = null;
            resources.ApplyResources(this.issueSelectedLB, "issueSelectedLB");
            this.issueSelectedLB.BackgroundImage = null;
            this.issueSelectedLB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.issueSelectedLB.Font = null;
            this.issueSelectedLB.FormattingEnabled = true;
            this.issueSelectedLB.Name = "issueSelectedLB";
            this.issueSelectedLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.issueSelectedLB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.issueSelectedLB_MouseDoubleClick);
            // 
            // issueAllLB
            // 
            this.issueAllLB.AccessibleDescription = null;
            this.issueAllLB.AccessibleName = null;
            resources.ApplyResources(this.issueAllLB, "issueAllLB");
            this.issueAllLB.BackgroundImage = null;
            this.issueAllLB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.issueAllLB.Font = null;
            this.issueAllLB.FormattingEnabled = true;
            this.issueAllLB.Name = "issueAllLB";
            this.issueAllLB.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.issueAllLB.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.issueAllLB_MouseDoubleClick);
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
            // marketCmbx
            // 
            this.marketCmbx.AccessibleDescription = null;
            this.marketCmbx.AccessibleName = null;
            resources.ApplyResources(this.marketCmbx, "marketCmbx");
            this.marketCmbx.BackgroundImage = null;
            this.marketCmbx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.marketCmbx.Font = null;
            this.marketCmbx.FormattingEnabled = true;
            this.marketCmbx.Name = "marketCmbx";
            this.marketCmbx.SelectedIndexChanged += new System.EventHandler(this.marketCmbx_SelectedIndexChanged);
            // 
            // deleteAllBtn
            // 
            this.deleteAllBtn.AccessibleDescription = null;
            this.deleteAllBtn.AccessibleName = null;
            resources.ApplyResources(this.deleteAllBtn, "deleteAllBtn");
            this.deleteAllBtn.BackgroundImage = null;
            this.deleteAllBtn.Font = null;
            this.deleteAllBtn.Name = "deleteAllBtn";
            this.deleteAllBtn.UseVisualStyleBackColor = true;
            this.deleteAllBtn.Click += new System.EventHandler(this.deleteAllBtn_Click);
            // 
            // selectAllBtn
            // 
            this.selectAllBtn.AccessibleDescription = null;
            this.selectAllBtn.AccessibleName = null;
            resources.ApplyResources(this.selectAllBtn, "selectAllBtn");
            this.selectAllBtn.BackgroundImage = null;
            this.selectAllBtn.Font = null;
            this.selectAllBtn.Name = "selectAllBtn";
            this.selectAllBtn.UseVisualStyleBackColor = true;
            this.selectAllBtn.Click += new System.EventHandler(this.selectAllBtn_Click);
            // 
            // deleteBtn
            // 
            this.deleteBtn.AccessibleDescription = null;
            this.deleteBtn.AccessibleName = null;
            resources.ApplyResources(this.deleteBtn, "deleteBtn");
            this.deleteBtn.BackgroundImage = null;
            this.deleteBtn.Font = null;
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.UseVisualStyleBackColor = true;
            this.deleteBtn.Click += new System.EventHandler(this.deleteBtn_Click);
            // 
            // selectBtn
            // 
            this.selectBtn.AccessibleDescription = null;
            this.selectBtn.AccessibleName = null;
            resources.ApplyResources(this.selectBtn, "selectBtn");
            this.selectBtn.BackgroundImage = null;
            this.selectBtn.Font = null;
            this.selectBtn.Name = "selectBtn";
            this.selectBtn.UseVisualStyleBackColor = true;
            this.selectBtn.Click += new System.EventHandler(this.selectBtn_Click);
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
            // confrimBtn
            // 
            this.confrimBtn.AccessibleDescription = null;
            this.confrimBtn.AccessibleName = null;
            resources.ApplyResources(this.confrimBtn, "confrimBtn");
            this.confrimBtn.BackgroundImage = null;
            this.confrimBtn.Font = null;
            this.confrimBtn.Name = "confrimBtn";
            this.confrimBtn.UseVisualStyleBackColor = true;
            this.confrimBtn.Click += new System.EventHandler(this.confrimBtn_Click);
            // 
            // downBtn
            // 
            this.downBtn.AccessibleDescription = null;
            this.downBtn.AccessibleName = null;
            resources.ApplyResources(this.downBtn, "downBtn");
            this.downBtn.BackgroundImage = null;
            this.downBtn.Font = null;
            this.downBtn.Name = "downBtn";
            this.downBtn.UseVisualStyleBackColor = true;
            this.downBtn.Click += new System.EventHandler(this.downBtn_Click);
            // 
            // upBtn
            // 
            this.upBtn.AccessibleDescription = null;
            this.upBtn.AccessibleName = null;
            resources.ApplyResources(this.upBtn, "upBtn");
            this.upBtn.BackgroundImage = null;
            this.upBtn.Font = null;
            this.upBtn.Name = "upBtn";
            this.upBtn.UseVisualStyleBackColor = true;
            this.upBtn.Click += new System.EventHandler(this.upBtn_Click);
            // 
            // IssueSettingFrm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.cancelBtn;
            this.Controls.Add(this.backPnl);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IssueSettingFrm";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.IssueSettingFrm_Load);
            this.Shown += new System.EventHandler(this.IssueSettingFrm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IssueSettingFrm_FormClosing);
            this.backPnl.ResumeLayout(false);
            this.backPnl.PerformLayout();
            this.ResumeLayout(false);
        }

        #region public方法
        /// <summary>
        /// The grid and the action receiver set the in and out event names before the in event is
        /// resolved, so the order of these steps matters. The location is shifted by the bounds of
        /// the main window's screen only when the dialog is not yet visible.
        /// </summary>
        public void ShowDlg(IWin32Window parentForm, DataGridView dataGridView, ActionReceiver actionReceiver)
        {
            // A plain DataGridView is still used to seed the selected list below, but it is not
            // kept in dgv.
            if (dataGridView is CustomerDataGridView)
            {
                dgv = dataGridView as CustomerDataGridView;
            }
            if (actionReceiver != null)
            {
                // A missing or blank name keeps the default event name. A name with surrounding
                // spaces is trimmed before use.
                if (actionReceiver.ReceiverInEvent != null && actionReceiver.ReceiverInEvent.Trim().Length > 0)
                {
                    inEvent = actionReceiver.ReceiverInEvent.Trim();
                }

                if (actionReceiver.ReceiverOutEvent != null && actionReceiver.ReceiverOutEvent.Trim().Length > 0)
                {
                    outEvent = actionReceiver.ReceiverOutEvent.Trim();
                }
            }

            // This must run after the names above are set, because the in event lookup is keyed on
            // inEvent.
            inEventInfoConfig();
            // Runs on every ShowDlg call. With a non-empty grid and a receiver, it replaces
            // whatever the selected box held before.
            setSelectedIssue(dataGridView, actionReceiver);

            // The layout settings are applied only when an action receiver was given.
            if (actionReceiver != null)
            foreach (StrategyMonitor.SMGui.Common.LayoutSettingField f in actionReceiver.LayoutSetting.Values)
            {
                string field = f.Field;
                // Only DialogTitle is acted on. A null Param gives an empty title, and every other
                // layout field is ignored.
                switch (field)
                {
                    case "DialogTitle":
                        String title = (f.Param == null) ? string.Empty : f.Param.ToString();
                        this.Text = title;
                        break;
                    default:
                        break;
                }
            }
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // On a repeated call while the dialog is already visible, it is reconfigured in place
            // and neither moved nor shown again.
            if (!this.Visible)
            {

                // Screen.GetBounds gives the bounds of the screen that holds the main window, and
                // its origin is added to the dialog's location. Example: a location of (100, 50)
                // with the main window on a screen whose bounds start at (1920, 0) becomes (2020,
                // 50).
                this.Location = new Point(this.Location.X + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X, this.Location.Y + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y);
                // Show with an owner opens the dialog modelessly, so ShowDlg returns at once and
                // the owner stays usable.
                this.Show(parentForm);
            }
        }
        #endregion

        /// <summary>
        /// Seeds the selected list from the rows already in the grid. Field parameters of the form
        /// "Table.X" are cut down to the column name X.
        /// </summary>
        private void setSelectedIssue(DataGridView dataGridView, ActionReceiver actionReceiver)
        {
            // With a null or empty grid, or no receiver, nothing is bound here and the selected
            // box keeps its current DataSource.
            if (dataGridView != null && dataGridView.Rows.Count > 0 && actionReceiver != null)
            {

                List<IssueMarketInfoBean> list = new List<IssueMarketInfoBean>();

                // The list is still empty at this point, so this log line always prints an empty
                // string.
                log.Info("setSelectedIssue  List<IssueMarketInfoBean> list=" + convertListToString(list));

                // The receiver's FieldMap must contain both IssueCode and MarketCode entries,
                // because they are read by direct indexing.
                String IssueCode = actionReceiver.FieldMap["IssueCode"].Param;
                // A parameter such as "Table.Code" is cut to the column name "Code". A parameter
                // without the prefix is used as the column name as it stands.
                if (IssueCode.StartsWith("Table."))
                {
                    int indexIssueCode = IssueCode.IndexOf(".");
                    if (indexIssueCode != -1)
                    {
                        IssueCode = IssueCode.Substring(indexIssueCode + 1);
                    }
                }

                String MarketCode = actionReceiver.FieldMap["MarketCode"].Param;
                if (MarketCode.StartsWith("Table."))
                {
                    int indexMarketCode = MarketCode.IndexOf(".");
                    if (indexMarketCode != -1)
                    {
                        MarketCode = MarketCode.Substring(indexMarketCode + 1);
                    }
                }

                // When either column name ends up empty no rows are read, but the empty list is
                // still bound below.
                if (IssueCode != null && IssueCode.Length > 0 && MarketCode != null && MarketCode.Length > 0)
                {
                    foreach (DataGridViewRow dr in dataGridView.Rows)
                    {
                        IssueMarketInfoBean bean = new IssueMarketInfoBean();
                        // Cells are looked up by column name. A cell whose value is null leaves
                        // the bean's default empty string for that field.
                        if (dr.Cells[IssueCode] != null && dr.Cells[IssueCode].Value != null)
                        {
                            bean.IssueCode = dr.Cells[IssueCode].Value.ToString();
                        }
                        if (dr.Cells[MarketCode] != null && dr.Cells[MarketCode].Value != null)
                        {
                            bean.MarketCode = dr.Cells[MarketCode].Value.ToString();
                        }

                        // Every row becomes a bean even when both codes stayed empty, so the
                        // selected box can hold blank entries.
                        list.Add(bean);
                    }
                }
                // The list is bound even when the column names are empty, so the selected box
                // shows an empty list in that case.
                this.issueSelectedLB.DataSource = list;

                log.Info("setSelectedIssue  issueSelectedLB.DataSource list=" + convertListToString(list));

                // The display member is set after the data source, and the box shows only the
                // issue code of each bean.
                this.issueSelectedLB.DisplayMember = "IssueCode";
            }


        }

        #region 数据请求

        /// <summary>
        /// int.MinValue stands for no request yet. The dispatcher fills in the real ID through ref
        /// during registration, and UpdateDGV, SubUpdateDGV4PureLua and Dispose all compare against
        /// it.
        /// </summary>
        private int outIssuetRequestID = int.MinValue;

        /// <summary>
        /// Holds the translated IDs used by DealInEvent. Only inEventInfoConfig fills it, and only
        /// when a matching special in event is configured.
        /// </summary>
        InEventInfo inEventInfo = new InEventInfo();
        /// <summary>
        /// Default event names. ShowDlg may replace them with the action receiver's trimmed names
        /// before the in event is resolved.
        /// </summary>
        string inEvent = "IssueSettingAddIssue";
        string outEvent = "IssueSettingOutIssue";
        string guid = string.Empty;

        /// <summary>
        /// Forwards to NewRegisterOutIssue and adds nothing.
        /// </summary>
        private void RegisterSS()
        {
            NewRegisterOutIssue();
        }

        /// <summary>
        /// Asks the strategy for its published issue list. The request ID filled in here is what
        /// UpdateDGV later matches replies against. Nothing is requested if the configured out
        /// event is not in the workspace's out event list.
        /// </summary>
        private void NewRegisterOutIssue()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // The named out event must be in the workspace's out event table, because its IDs
                // are read from that entry.
                if(!outEvents.ContainsKey(outEvent)){
                    return;
                }

                IOEvent oevent = outEvents[outEvent];
                // Portfolio, strategy and version IDs go through the same data handler translators
                // that inEventInfoConfig uses for the in event.
                String portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(oevent.PortfolioID);
                String strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(oevent.StrategyID);
                String versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(oevent.VersionID);
                String eventID = oevent.EventID;

                String key = string.Empty;
                List<string> outMessageList = new List<string>();
                // IssueList is the only field asked for, and it is the one field both reply
                // handlers read.
                outMessageList.Add("IssueList");

                // In DTSServerRunSS mode the listener is registered and a query sent through the
                // out event dispatcher; in any other mode the Lua data dispatcher is used.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    // This dialog is passed as the listener, and the dispatcher writes the
                    // assigned request ID back through ref. That ID then identifies replies in
                    // UpdateDGV.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, key, guid, ref outIssuetRequestID, outMessageList, this, true, null);
                    OutEventDispatcher.RegistSSInfo info = new OutEventDispatcher.RegistSSInfo();
                    info.portfolioID = portfolioID;
                    info.strategyID = strategyID;
                    info.versionID = versionID;
                    info.eventID = eventID;
                    // After registration, QuerySS asks for the out event's current data,
                    // identified by the four translated IDs and the guid.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(info, guid);
                }
                else
                {
                    // Registration comes before the request because RequestLuaData uses the ID
                    // that this call has just written into outIssuetRequestID.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(oevent.EventID, key, guid, ref outIssuetRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(oevent.EventID, outIssuetRequestID);
                }
            }
        }
        #endregion

        #region 数据处理


        /// <summary>
        /// Maps out event names to their configured IOEvent. It is taken from the workspace's XML
        /// part in the constructor and stays null when no workspace existed then.
        /// </summary>
        Dictionary<string, IOEvent> outEvents = null;
        /// <summary>
        /// Remains null until inEventInfoConfig finds the in event name in the configuration.
        /// checkOKConfirm reads it to decide whether to ask before sending.
        /// </summary>
        SpecialInEvent specialInEvent = null;

        /// <summary>
        /// The window handle captured in the constructor, which serves as the key in the
        /// workspace's pop-up table.
        /// </summary>
        System.IntPtr thisIntPtr;
        #region XSharp接口

        /// <summary>
        /// Messages of this kind are accepted by the interface but ignored by this dialog.
        /// </summary>
        public void OnEventMessage(StrategyMonitor.Server.IEventMessage msg)
        {

        }

        #endregion

        #region CPP接口

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Replies arrive off the UI thread, so they are marshalled with BeginInvoke; once
                // the handle is gone or the form is disposed they are dropped.
                if (this.IsHandleCreated && (!this.IsDisposed))
                {
                    // BeginInvoke queues UpdateDGV on the UI thread and returns without waiting,
                    // so any error inside UpdateDGV is logged there rather than here.
                    this.BeginInvoke(new UpdateDlgDelegate(UpdateDGV), ssMsgContainer);
                }
            }
            catch (System.Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }
        }

        /// <summary>
        /// Matches UpdateDGV's signature so it can be passed to BeginInvoke together with the
        /// message container.
        /// </summary>
        private delegate void UpdateDlgDelegate(SSMessageContainer ssMsgContainer);

        private void UpdateDGV(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // When this returns true the message counts as handled and no issue data is read
                // from it.
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                {
                    return;
                }
                int requestID = ssMsgContainer.RequestID;

                // Messages that CheckDataMatch accepts for this guid take the pure Lua path. All
                // others must match this dialog's own request ID.
                if (DTSTools.CheckDataMatch(requestID, guid))
                {
                    SubUpdateDGV4PureLua(ssMsgContainer);
                }
                else
                {
                    // A reply is processed only if it answers this dialog's own request and its
                    // field names were registered; other replies are ignored.
                    if (requestID == outIssuetRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                    {
                        UpdateControlOutIssue(this.outIssuetRequestID, ssMsgContainer);
                    }
                }
            }
            catch (System.Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateDGV", ex);
            }
        }

        /// <summary>
        /// Also reached directly through SendDataToDisplay, without the marshalling that
        /// OnSSEventMessage adds.
        /// </summary>
        private void SubUpdateDGV4PureLua(SSMessageContainer ssMsgContainer)
        {
            // A RequestID of 0 is accepted as well as this dialog's own request ID.
            if (ssMsgContainer.RequestID == 0 || ssMsgContainer.RequestID == outIssuetRequestID)
            {
                // If the message has no non-empty IssueList field, issues stays empty and
                // setAllIssue changes no market lists.
                String issues = "";
                Dictionary<string, SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;
                foreach (String key in dic.Keys)
                {
                    SSMessageContainer.FieldInfo tmpValue = dic[key];
                    // Empty field values are skipped, so an empty IssueList leaves issues as the
                    // empty string instead of overwriting it.
                    if ((tmpValue.FieldValue == null) || (tmpValue.FieldValue.ToString().Length == 0))
                    {
                        continue;
                    }
                    switch (key)
                    {
                        case "IssueList":
                            issues = tmpValue.FieldValue.ToString().Trim();
                            log.Info("Info   UpdateControlOutIssue  issues=" + issues);
                            break;
                        default:
                            break;
                    }
                }

                SubUpdateControlOutIssue(issues);
            }
        }

        private void UpdateControlOutIssue(int requestID, SSMessageContainer ssMsgContainer)
        {
            // Direct indexing is used because UpdateDGV has already checked that this request ID
            // is in the dictionary.
            SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
            List<string> ouputIDList = eventFieldInfo.FieldNameList;
            String issues = "";
            // When no field names were registered for the request, the message is not read and an
            // empty list text is passed on, which changes nothing.
            if (ouputIDList != null && ouputIDList.Count > 0)
            {
                Dictionary<string, SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;

                foreach (String key in dic.Keys)
                {
                    SSMessageContainer.FieldInfo tmpValue = dic[key];
                    if ((tmpValue.FieldValue == null) || (tmpValue.FieldValue.ToString().Length == 0))
                    {
                        continue;
                    }
                    switch (key)
                    {
                        case "IssueList":
                            issues = tmpValue.FieldValue.ToString().Trim();
                            log.Info("Info   UpdateControlOutIssue  issues=" + issues);
                            break;
                        default:
                            break;
                    }
                }
            }
            SubUpdateControlOutIssue(issues);
        }

        /// <summary>
        /// The full issue list is parsed first so every market's list is up to date; only the
        /// market currently chosen in the combo box is then shown. If nothing is chosen, nothing is
        /// shown.
        /// </summary>
        private void SubUpdateControlOutIssue(String issues)
        {
            //绑定选中品种的ListBox

            setAllIssue(issues);



            // SelectedItem is null when the market list is empty, and then the parsed lists are
            // stored but not shown.
            MarketInfoBean currentBean = (MarketInfoBean)this.marketCmbx.SelectedItem;
            if (currentBean == null)
            {
                return;
            }
            List<IssueMarketInfoBean> list = currentBean.IssuesList;

            log.Info("Info   UpdateControlOutIssue  List<IssueMarketInfoBean> list=" + convertListToString(list));

            // An empty list for the current market leaves whatever the ListBox was already
            // showing.
            if (list != null && list.Count > 0)
            {
                this.issueAllLB.DataSource = list;
                this.issueAllLB.DisplayMember = "IssueCode";

            }

        }

        /// <summary>
        /// Example: "a0909.3;601857.4;x" yields market 3 with a0909 and market 4 with 601857, while
        /// "x" has no dot and is dropped. The same issue listed twice is kept twice in its market's
        /// list.
        /// </summary>
        private void setAllIssue(String issues)
        {
            if (issues != null && issues.Length > 0)
            {
                Dictionary<String, MarketInfoBean> MarketInfoBeanmap = new Dictionary<string, MarketInfoBean>();

                // A trailing ";" produces an empty last piece, and the blank check below skips it.
                foreach (String str in issues.Split(';'))
                {
                    if (str == null || str.Trim().Length < 1)
                    { continue; }
                    // Entries with no dot, or a dot as the first character, are skipped because
                    // they give no issue code. Everything after the first dot becomes the market
                    // code, so "601857.4" gives issue 601857 in market 4.
                    if (str.IndexOf(".") < 1)
                    { continue; }
                    String IssueCode = str.Substring(0, str.IndexOf("."));
                    // The issue code is the text before the first dot and the market code is the
                    // rest, taken exactly as given without trimming.
                    String MarketCode = str.Substring(str.IndexOf(".") + 1);

                    IssueMarketInfoBean bean = new IssueMarketInfoBean();
                    bean.IssueCode = IssueCode;
                    bean.MarketCode = MarketCode;

                    MarketInfoBean marketBean = null;
                    // Groups the parsed issues by market code; only markets that also appear in
                    // Markets.xml receive their issues in the loop below, and others are dropped.
                    if (MarketInfoBeanmap.ContainsKey(MarketCode))
                    {
                        marketBean = MarketInfoBeanmap[MarketCode];
                        log.Info("setAllIssue  Dictionary<string, MarketInfoBean> marketBean=" + marketBean.ToString());
                    }
                    else
                    {
                        marketBean = new MarketInfoBean();
                        MarketInfoBeanmap.Add(MarketCode, marketBean);

                        log.Info("setAllIssue  Dictionary<string, MarketInfoBean> marketBean=" + marketBean.ToString());
                    }

                    if (marketBean.IssuesList == null)
                    {
                        marketBean.IssuesList = new List<IssueMarketInfoBean>();
                    }
                    marketBean.IssuesList.Add(bean);
                }



                if (this.marketsList != null)
                {
                    foreach (MarketInfoBean bean in this.marketsList)
                    {
                        // Markets present in the configuration but absent from this issue list
                        // keep their previous IssuesList, so an update that omits a market does
                        // not clear it.
                        if (MarketInfoBeanmap.ContainsKey(bean.MarketCode))
                        {
                            // The market's list reference is replaced, not merged. A list box
                            // still bound to the old list keeps showing it until it is rebound by
                            // SubUpdateControlOutIssue or the combo box handler.
                            bean.IssuesList = MarketInfoBeanmap[bean.MarketCode].IssuesList;
                        }
                    }
                }



            }
        }


        #endregion

        #endregion

        #region 数据上送

        /// <summary>
        /// Sends the selected issues in their displayed order as "IssueCode.MarketCode;" entries,
        /// for example "a0909.3;601857.4;". An empty selection still sends an empty IssueList.
        /// </summary>
        private void DealInEvent()
        {

            // Sending goes through a field map with one entry, keyed by the same IssueList name
            // used when requesting.
            Dictionary<string, string> fieldMap = new Dictionary<string, string>();
            // Every handler in this class assigns either a List of IssueMarketInfoBean or null as
            // this DataSource, so the cast matches what the handlers store.
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            StringBuilder sb = new StringBuilder();
            if (list != null && list.Count > 0)
            {

                for (int i = 0; i < list.Count; i++)
                {
                    IssueMarketInfoBean bean = list[i];
                    if (bean != null)
                    {
                        // Example: a0909 in market 3 followed by 601857 in market 4 gives
                        // "a0909.3;601857.4;", with a ";" after every entry including the last.
                        sb.Append(bean.IssueCode + "." + bean.MarketCode+";");
                    }
                }

             

            }
            fieldMap["IssueList"] = sb.ToString();

            log.Info("IssueSettingFrm  DealInEvent EventID=" + inEventInfo.EventID + "; IssueList=" + sb.ToString());

            // The send path depends on the run mode in the same way as the request path in
            // NewRegisterOutIssue.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
            {
                // Uses the IDs translated in inEventInfoConfig. When no special in event was
                // configured, they are InEventInfo's initial values.
                Utils.DTSTools.DealInEvent(inEventInfo.PortfolioID, inEventInfo.StrategyID, inEventInfo.VersionID, inEventInfo.EventID, fieldMap);

            }
            else
            {
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(inEventInfo.EventID, fieldMap);
            }


        }


        /// <summary>
        /// Converts the text to the field's native type. Values that fail to parse are written as
        /// 0, and unknown field types are left unset.
        /// </summary>
        private void setValuetoEvent(int handle, string fieldName, string value)
        {
            // Both values start at 0 and are filled through ref by getFieldAttr. A type that
            // matches no case below leaves the field unset.
            int type = 0;
            int length = 0;
            MethodFormCppDll.getFieldAttr(handle, fieldName, ref type, ref length);
            switch (type)
            {
                case (int)StrategyMonitor.SourceCode.DataType.INT:
                    int intvalue = 0;
                    // Example: "12.5" for an INT field fails to parse, so 0 is written. "12"
                    // writes 12.
                    int.TryParse(value, out intvalue);
                    MethodFormCppDll.setIntField(handle, fieldName, intvalue);
                    break;
                case (int)StrategyMonitor.SourceCode.DataType.DOUBLE:
                    double doublevalue = 0;
                    double.TryParse(value, out doublevalue);
                    MethodFormCppDll.setDoubleField(handle, fieldName, doublevalue);
                    break;
                case (int)StrategyMonitor.SourceCode.DataType.CHAR:
                // CHAR and STRING fields both receive the text unchanged.
                case (int)StrategyMonitor.SourceCode.DataType.STRING:
                    MethodFormCppDll.setCharField(handle, fieldName, value);
                    break;
                default:
                    break;
            }
        }

        #endregion


        /// <summary>
        /// A single list object serves as the combo box's DataSource and is also the set of markets
        /// that setAllIssue fills, so issue lists stored on its beans are the ones the combo box
        /// hands back.
        /// </summary>
        private List<MarketInfoBean> marketsList = new List<MarketInfoBean>();

        /// <summary>
        /// One market from Markets.xml. The combo box shows MarketName, and setAllIssue matches
        /// incoming entries on MarketCode.
        /// </summary>
        private class MarketInfoBean
        {
            private String marketCode = "";

            public String MarketCode
            {
                get { return marketCode; }
                set { marketCode = value; }
            }
            private String marketName = "";

            public String MarketName
            {
                get { return marketName; }
                set { marketName = value; }
            }
            /// <summary>
            /// The list starts empty rather than null, so a market with no reply yet shows nothing
            /// and none of the list readers meet null.
            /// </summary>
            private List<IssueSettingFrm.IssueMarketInfoBean> issuesList = new List<IssueSettingFrm.IssueMarketInfoBean>();

            internal List<IssueSettingFrm.IssueMarketInfoBean> IssuesList
            {
                get { return issuesList; }
                set { issuesList = value; }
            }

            public override string ToString()
            {
                // Used only in log lines. The issues part uses the same "Code.Market;" joining as
                // convertListToString.
                return "marketCode=" + marketCode + "; marketName=" + marketName + "; issuesList" + convertListToString(issuesList);
            }
        }


        /// <summary>
        /// One issue entry. The list boxes display IssueCode, and identity comes from the text that
        /// ToString builds.
        /// </summary>
        private class IssueMarketInfoBean
        {
            private String issueCode = "";

            public String IssueCode
            {
                get { return issueCode; }
                set { issueCode = value; }
            }
            private String issueName = "";

            public String IssueName
            {
                get { return issueName; }
                set { issueName = value; }
            }
            private String marketCode = "";

            public String MarketCode
            {
                get { return marketCode; }
                set { marketCode = value; }
            }

            /// <summary>
            /// Equality is by the "IssueCode.MarketCode" text, so List.Contains and List.Remove
            /// treat two separately built beans for the same issue and market as one. Example:
            /// a0909 in market 3 matches any bean whose ToString gives "a0909.3". GetHashCode is
            /// not overridden, so this holds for list lookups but not for hashed collections.
            /// </summary>
            public override Boolean Equals(object obj)
            {
                return ToString().Equals(obj.ToString());
            }

            public override string ToString()
            {
                // Gives the same "Issue.Market" form that DealInEvent sends, for example
                // "601857.4".
                return issueCode + "." + marketCode;
            }
        }

        /// <summary>
        /// The combo box binds to the list object itself, so markets must already be loaded when
        /// this runs.
        /// </summary>
        private void setMarketCmbxValues()
        {

            this.marketCmbx.DataSource = marketsList;
            this.marketCmbx.DisplayMember = "MarketName";


        }

        private void marketCmbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The left box is cleared first, so picking a market with no issues shows an empty
            // box. SubUpdateControlOutIssue, by contrast, leaves the box untouched in that case.
            this.issueAllLB.DataSource = null;

            MarketInfoBean currentBean = (MarketInfoBean)this.marketCmbx.SelectedItem;
            if (currentBean == null)
            {
                return;
            }
            List<IssueMarketInfoBean> list = currentBean.IssuesList;
            if (list != null && list.Count > 0)
            {
                this.issueAllLB.DataSource = list;
                this.issueAllLB.DisplayMember = "IssueCode";

            }
        }

        private void selectBtn_Click(object sender, EventArgs e)
        {

            addIssueToSelected();

        }

        private void issueAllLB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            addIssueToSelected();
        }

        /// <summary>
        /// Example: with 601857.4 already selected, adding 601857.4 and 002214.4 appends only
        /// 002214.4. The beans themselves are shared with the market's list and not copied.
        /// </summary>
        private void addIssueToSelected()
        {
            // When nothing has been selected yet the DataSource is null, and a fresh list is
            // started.
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            if (this.issueAllLB.SelectedItems != null && this.issueAllLB.SelectedItems.Count > 0)
            {

                foreach (IssueMarketInfoBean bean in this.issueAllLB.SelectedItems)
                {
                    // Relies on the text based Equals above, so an issue already in the selected
                    // list is not added twice even if it came from a different parse of the issue
                    // list.
                    if (!list.Contains(bean))
                    {
                        list.Add(bean);
                    }
                }
            }
            // The left box's highlights are cleared so the same items are not added again by
            // accident.
            this.issueAllLB.ClearSelected();
            this.issueSelectedLB.DataSource = null;
            // Rebinding through null makes the box show the appended items, while the list object
            // stays the one DealInEvent later reads.
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";
        }

        private void deleteBtn_Click(object sender, EventArgs e)
        {
            deleteIssueFromSelected();
        }

        private void issueSelectedLB_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            deleteIssueFromSelected();
        }

        /// <summary>
        /// Removal goes through the text-based Equals, so the first entry with the same
        /// "Issue.Market" text is removed.
        /// </summary>
        private void deleteIssueFromSelected()
        {
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            if (this.issueSelectedLB.SelectedItems != null && this.issueSelectedLB.SelectedItems.Count > 0)
            {

                foreach (IssueMarketInfoBean bean in this.issueSelectedLB.SelectedItems)
                {
                    // Contains is checked first, so an item that no longer matches any entry is
                    // passed over.
                    if (list.Contains(bean))
                    {
                        list.Remove(bean);
                    }
                }
            }
            this.issueSelectedLB.ClearSelected();
            this.issueSelectedLB.DataSource = null;
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";
        }

        /// <summary>
        /// Only the issues of the market currently shown on the left are added, not those of every
        /// market. Items already selected are skipped by text equality.
        /// </summary>
        private void selectAllBtn_Click(object sender, EventArgs e)
        {
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            if (this.issueAllLB.Items != null && this.issueAllLB.Items.Count > 0)
            {

                foreach (IssueMarketInfoBean bean in this.issueAllLB.Items)
                {
                    if (!list.Contains(bean))
                    {
                        list.Add(bean);
                    }
                }
            }

            this.issueSelectedLB.DataSource = null;
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";
        }

        /// <summary>
        /// Every shown item is removed, which leaves the same list object empty and still bound
        /// rather than replaced by a new list.
        /// </summary>
        private void deleteAllBtn_Click(object sender, EventArgs e)
        {
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            if (this.issueSelectedLB.Items != null && this.issueSelectedLB.Items.Count > 0)
            {

                foreach (IssueMarketInfoBean bean in this.issueSelectedLB.Items)
                {
                    if (list.Contains(bean))
                    {
                        list.Remove(bean);
                    }
                }
            }
            this.issueSelectedLB.DataSource = null;
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";
        }

        private void upBtn_Click(object sender, EventArgs e)
        {
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            // Collects the final index of every selected item, whether or not it moved, so the
            // selection can be restored after the rebind.
            List<int> returnSelectedIndex = new List<int>();

            List<IssueMarketInfoBean> selectedList = new List<IssueMarketInfoBean>();

            if (this.issueSelectedLB.Items != null && this.issueSelectedLB.Items.Count > 0)
            {
                // SelectedItems is snapshotted into a separate list before the loop changes the
                // underlying list.
                foreach (IssueMarketInfoBean bean in this.issueSelectedLB.SelectedItems)
                {
                    selectedList.Add(bean);
                }
            }
            if (selectedList != null && selectedList.Count > 0)
            {

                // Top to bottom order matters here: the first selected item moves up first, so the
                // one after it finds its upper slot no longer selected and can follow. Example:
                // items 2 and 3 selected in [0,1,2,3] become [0,2,3,1] with 1 and 2 selected.
                foreach (IssueMarketInfoBean bean in selectedList)
                {
                    if (list.Contains(bean))
                    {
                        // IndexOf uses the text-based Equals, so with duplicate entries it finds
                        // the first one.
                        int index = list.IndexOf(bean);
                        if (index > 0)
                        {
                            // A selected neighbour above blocks the move; this keeps a selected
                            // run that already touches the top from shuffling within itself.
                            Boolean property = this.issueSelectedLB.GetSelected(index - 1);
                            if (!property)
                            {
                                list.Remove(bean);
                                list.Insert(index - 1, bean);
                                returnSelectedIndex.Add(index - 1);
                                // The selection flags are moved along with the item because later
                                // iterations read them through GetSelected to decide whether the
                                // next item may move.
                                this.issueSelectedLB.SetSelected(index - 1, true);
                                this.issueSelectedLB.SetSelected(index, false);

                            }
                            else
                            {
                                returnSelectedIndex.Add(index);
                            }

                        }
                        else
                        {
                            // An item already at index 0 stays put and keeps its selection.
                            returnSelectedIndex.Add(index);
                        }
                    }
                }

            }
            // Reassigning the same list through null forces the ListBox to rebind, since the list
            // itself was changed in place and the control is not notified of that.
            this.issueSelectedLB.ClearSelected();
            this.issueSelectedLB.DataSource = null;
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";

            // The indexes were recorded while reordering; they are reselected only after the
            // rebind, because rebinding drops the selection.
            foreach (int index in returnSelectedIndex)
            {
                this.issueSelectedLB.SetSelected(index, true);
            }
            // Forces a repaint so the restored highlights show at once.
            this.issueSelectedLB.Update();
        }

        private void downBtn_Click(object sender, EventArgs e)
        {
            List<IssueMarketInfoBean> list = (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource;
            if (list == null)
            {
                list = new List<IssueMarketInfoBean>();
            }
            // Mirrors upBtn_Click. It records final indexes so the selection can follow the items
            // after the rebind.
            List<int> returnSelectedIndex = new List<int>();
            List<IssueMarketInfoBean> selectedList = new List<IssueMarketInfoBean>();

            if (this.issueSelectedLB.Items != null && this.issueSelectedLB.Items.Count > 0)
            {
                foreach (IssueMarketInfoBean bean in this.issueSelectedLB.SelectedItems)
                {
                    selectedList.Add(bean);
                }
            }

            if (selectedList != null && selectedList.Count > 0)
            {

                // Walks the selection from last to first so that, in a run of adjacent selected
                // items, the lowest one moves first and frees the slot for the one above it;
                // walking forward would see the next slot still selected and leave the whole run
                // in place.
                for (int pos = selectedList.Count - 1; pos >= 0; pos--)
                {
                    IssueMarketInfoBean bean = selectedList[pos];
                    if (list.Contains(bean))
                    {
                        int index = list.IndexOf(bean);
                        // The last item cannot move down and is only recorded at its current
                        // index.
                        if (index < list.Count - 1)
                        {
                            // A selected neighbour below blocks the move, so a block of selected
                            // items already at the bottom stays together instead of swapping among
                            // itself.
                            Boolean property = this.issueSelectedLB.GetSelected(index + 1);
                            if (!property)
                            {
                                list.Remove(bean);
                                list.Insert(index + 1, bean);
                                // Example: [0,1,2,3] with items 1 and 2 selected. Item 2 moves
                                // first, giving [0,1,3,2] with index 3 selected. Item 1 then finds
                                // index 2 free, giving [0,3,1,2] with indexes 2 and 3 selected.
                                returnSelectedIndex.Add(index + 1);
                                this.issueSelectedLB.SetSelected(index + 1, true);
                                this.issueSelectedLB.SetSelected(index, false);

                            }
                            else
                            {
                                returnSelectedIndex.Add(index);
                            }

                        }
                        else
                        {
                            returnSelectedIndex.Add(index);
                        }
                    }
                }

            }
            // Clearing and rebinding happen as in upBtn_Click, and the recorded indexes are
            // selected again afterwards.
            this.issueSelectedLB.ClearSelected();
            this.issueSelectedLB.DataSource = null;
            this.issueSelectedLB.DataSource = list;
            this.issueSelectedLB.DisplayMember = "IssueCode";

            foreach (int index in returnSelectedIndex)
            {
                this.issueSelectedLB.SetSelected(index, true);
            }
        }


        /// <summary>
        /// The main window is focused whether the dialog closed or the confirmation was declined.
        /// </summary>
        private void confrimBtn_Click(object sender, EventArgs e)
        {
            // If the user declines the confirmation, nothing is sent and the dialog stays open.
            if (checkOKConfirm())
            {
                // The event is sent before Close. Close on this modeless form disposes it, and
                // Dispose then unregisters the dialog.
                DealInEvent();
                this.Close();
            }

            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.Focus();
            }
        }

        #region 虚拟数据测试
        /// <summary>
        /// Feeds a fixed sample list through the same parse and display steps that a reply takes.
        /// Markets 3, 4 and 5 get their issues only if Markets.xml lists those codes.
        /// </summary>
        public void AddVirtualData()
        {
            setAllIssue("a0909.3;y0909.3;cu0909.3;601857.4;002214.4;580989.5;000002.5");

            MarketInfoBean currentBean = (MarketInfoBean)this.marketCmbx.SelectedItem;
            if (currentBean == null)
            {
                return;
            }
            List<IssueMarketInfoBean> list = currentBean.IssuesList;

            log.Info("Info   UpdateControlOutIssue  List<IssueMarketInfoBean> list=" + convertListToString(list));

            if (list != null && list.Count > 0)
            {
                this.issueAllLB.DataSource = list;
                this.issueAllLB.DisplayMember = "IssueCode";

            }
        }

        /// <summary>
        /// Test routine: marks the selected issues with descending values in a hidden column and
        /// sorts by it, so they appear first in the order they were selected. It then feeds sample
        /// rows into the grid.
        /// </summary>
        public void ReSortTable()
        {
            // Nothing happens unless ShowDlg has stored a CustomerDataGridView.
            if (this.dgv != null)
            {
                List<String> cols = new List<String>();
                cols.Add("RowIndex");
                cols.Add("IssueCode");
                cols.Add("LastPrice");
                cols.Add("BidPrice_1");
                cols.Add("BidQty_1");
                cols.Add("AskPrice_1");
                cols.Add("AskQty_1");
                cols.Add("LastVolume");
                cols.Add("Volume");
                cols.Add("UpDown");
                cols.Add("OpenPrice");
                cols.Add("OpenInterest");
                cols.Add("UpperLimitPrice");
                cols.Add("LowerLimitPrice");
                cols.Add("YestOpenInterest");
                cols.Add("YestClosing");
                cols.Add("YestBalance");
                cols.Add("HighPrice");
                cols.Add("LowPrice");
                cols.Add("UpDownExtent");
                cols.Add("ExecTotalValue");
                cols.Add("DeleteFlag");
                cols.Add("MarketCode");

                // Sample issue codes. IssueIndexMap gives each code its RowIndex value, numbered 1
                // to 7 in the same order.
                string[] subscriberIssueArray = new string[] { "a0909", "y0909", "cu0909", "601857", "002214", "580989", "000002" };
                Dictionary<string, int> IssueIndexMap = new Dictionary<string, int>();

                IssueIndexMap["a0909"] = 1;
                IssueIndexMap["y0909"] = 2;
                IssueIndexMap["cu0909"] = 3;
                IssueIndexMap["601857"] = 4;
                IssueIndexMap["002214"] = 5;
                IssueIndexMap["580989"] = 6;
                IssueIndexMap["000002"] = 7;

                Random r = new Random();

                List<string> selectedIssueCodes = new List<string>();
                // The selected codes are read once, in display order, and that order sets the sort
                // values below.
                foreach (IssueMarketInfoBean selectedIssue in (List<IssueMarketInfoBean>)this.issueSelectedLB.DataSource)
                {
                    selectedIssueCodes.Add(selectedIssue.IssueCode);
                }

                String displayMember = this.issueSelectedLB.DisplayMember;

                // The grid's DataTableDummy object is locked while the grid's sort settings and
                // cell values are changed.
                lock (dgv.DataTableDummy)
                {
                    // The method returns early when the grid has a column named after the display
                    // member.
                    if (dgv.Columns.Contains(displayMember))
                    {
                        return;
                    }

                    // Both sort lists are rebuilt from scratch, with every column except the
                    // hidden sort column added to SortExclude.
                    dgv.SortInclude.Clear();
                    dgv.SortExclude.Clear();

                    foreach (DataGridViewColumn col in dgv.Columns)
                    {
                        // The sort mode is set to NotSortable and back again; the original mode is
                        // what the column keeps afterwards.
                        DataGridViewColumnSortMode oldSortMode = col.SortMode;
                        col.SortMode = DataGridViewColumnSortMode.NotSortable;
                        //还原维护的排序模式
                        col.SortMode = oldSortMode;

                        //添加非排序列
                        if (col.Name != COLUMN_SIGNAL)
                        {
                            dgv.SortExclude.Add(col.HeaderText);
                        }
                    }

                    // In key-sort mode the grid is ordered through CommonDV. Its sort string is
                    // cleared here and set to the hidden column further down.
                    if (dgv.isSortByKey())
                    {
                        dgv.CommonDV.Sort = "";
                    }

                    if (!dgv.Columns.Contains(COLUMN_SIGNAL))
                    {
                        DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();

                        col.Name = COLUMN_SIGNAL;
                        col.DataPropertyName = COLUMN_SIGNAL;
                        col.Visible = false;

                        dgv.Columns.Add(col);

                        if (dgv.isSortByKey())
                        {
                            // In key-sort mode the column is also added to CommonDT, so that the
                            // DataView sort can refer to it by name.
                            dgv.CommonDT.Columns.Add(COLUMN_SIGNAL);
                        }
                    }

                    // The first selected issue gets int.MaxValue and each later match one less, so
                    // a descending sort keeps the selection order. Every other row holds 0 and
                    // sorts below them.
                    int sortVal = int.MaxValue;

                    // Every row is reset to 0 first, so rows marked by an earlier call do not keep
                    // their old values.
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        row.Cells[COLUMN_SIGNAL].Value = 0;
                    }

                    // Example: with 601857 then a0909 selected, the 601857 row gets int.MaxValue
                    // and the a0909 row gets int.MaxValue minus 1. A descending sort therefore
                    // puts 601857 first.
                    foreach (String issue in selectedIssueCodes)
                    {
                        foreach (DataGridViewRow row in dgv.Rows)
                        {
                            // This comparison throws if a row's cell holds a null value.
                            if (row.Cells[displayMember].Value.ToString() == issue)
                            {
                                row.Cells[COLUMN_SIGNAL].Value = sortVal;
                                sortVal--;
                            }
                        }
                    }

                    if (dgv.isSortByKey())
                    {
                        dgv.CommonDV.Sort = COLUMN_SIGNAL + " DESC";
                    }
                    else
                    {
                        dgv.Sort(dgv.Columns[COLUMN_SIGNAL], ListSortDirection.Descending);
                    }
                }

                // One message is built per sample issue, with the grid's own RequestID, and is
                // passed to the grid as if it were a reply.
                foreach (String issueCode in subscriberIssueArray)
                {

                    StrategyMonitor.Server.SSMessageContainer ssMsgContainer = new StrategyMonitor.Server.SSMessageContainer();

                    ssMsgContainer.RequestID = dgv.RequestID;
                    ssMsgContainer.FieldInfoDic = new Dictionary<string, StrategyMonitor.Server.SSMessageContainer.FieldInfo>();
                    foreach (String style in cols)
                    {
                        switch (style)
                        {

                            case "RowIndex":
                                StrategyMonitor.Server.SSMessageContainer.FieldInfo rowIndex = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                                rowIndex.FieldType = (int)StrategyMonitor.SourceCode.DataType.STRING;
                                // The row index is an int, though the field type is declared
                                // STRING.
                                rowIndex.FieldName = style;rowIndex.FieldValue = IssueIndexMap[issueCode];
                                ssMsgContainer.FieldInfoDic[style] = rowIndex;
                                break;
                            case "IssueCode":
                                StrategyMonitor.Server.SSMessageContainer.FieldInfo issueCoe = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                                issueCoe.FieldType = (int)StrategyMonitor.SourceCode.DataType.STRING;
                                issueCoe.FieldName = style;
                                issueCoe.FieldValue = issueCode;
                                ssMsgContainer.FieldInfoDic[style] = issueCoe;
                                break;
                            case "DeleteFlag":
                                // Selected issues are flagged 1 and all others 0.
                                if (selectedIssueCodes.Contains(issueCode))
                                {
                                    StrategyMonitor.Server.SSMessageContainer.FieldInfo deleteFlagValue = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                                    deleteFlagValue.FieldType = (int)StrategyMonitor.SourceCode.DataType.STRING;
                                    deleteFlagValue.FieldName = style; deleteFlagValue.FieldValue = 1;
                                    ssMsgContainer.FieldInfoDic[style] = deleteFlagValue;
                                }
                                else
                                {
                                    StrategyMonitor.Server.SSMessageContainer.FieldInfo deleteFlagValue = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                                    deleteFlagValue.FieldType = (int)StrategyMonitor.SourceCode.DataType.STRING;
                                    deleteFlagValue.FieldName = style; deleteFlagValue.FieldValue = 0;
                                    ssMsgContainer.FieldInfoDic[style] = deleteFlagValue;
                                }
                                break;
                            default:
                                StrategyMonitor.Server.SSMessageContainer.FieldInfo randomField = new StrategyMonitor.Server.SSMessageContainer.FieldInfo();
                                randomField.FieldType = (int)StrategyMonitor.SourceCode.DataType.STRING;
                                randomField.FieldName = style;
                                // Every other column gets a random whole number from 0 to 99.
                                randomField.FieldValue = r.Next(0,100);
                                ssMsgContainer.FieldInfoDic[style] = randomField;
                                break;
                        }


                    }
                    // The filled message goes to the grid's own update method.
                    dgv.UpdateDGV(ssMsgContainer);
                }


            }
        }
        #endregion


        /// <summary>
        /// 对谈出窗口执行确定操作之前popUp&opUp检查
        /// </summary>
        /// <returns></returns>
        private bool checkOKConfirm()
        {
            // specialInEvent is only set when the in event is configured; when it is null no
            // confirmation is asked.
            if (specialInEvent != null && specialInEvent.IsOKConfirm)
            {
                // The confirmation text comes from the in event's configuration, and only a Yes
                // answer lets the caller send.
                string msg = specialInEvent.ConfirmText;
                System.Windows.Forms.DialogResult res = BaseMessageBox.Show(this.ParentForm, msg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (res == DialogResult.Yes)
                {
                    return true;
                }
                return false;
            }
            return true;
        }



        /// <summary>
        /// Esc also reaches this handler, because this button is the form's CancelButton.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            // Cancel disposes the form directly. Dispose removes the dialog from the pop-up table.
            this.Dispose();
        }





        #region 根据配置文件确定市场列表

        /// <summary>
        /// The leading backslash lets the name be appended directly to Application.StartupPath to
        /// form the file path.
        /// </summary>
        private const String MARKETS_CONFIG = "\\Markets.xml";
        /// <summary>
        /// The expected layout is a Markets root whose Market children each hold a Code and a Name
        /// element.
        /// </summary>
        private const String MARKETS = "Markets";
        private const String MARKET = "Market";
        private const String MARKET_CODE = "Code";
        private const String MARKET_NAME = "Name";


        /// <summary>
        /// Runs only once per instance: a non-empty list returns early. If the file fails to load,
        /// the error is logged and the document stays empty, so no markets are added.
        /// </summary>
        private void praseMarketsLoad()
        {
            // A null list is replaced by an empty one so the count check below can run.
            if(marketsList == null){
                    marketsList = new List<MarketInfoBean>();
                }
                 if (marketsList.Count > 0)
                {
                    return;
                }

            XmlDocument xmlDoc = new XmlDocument();
            // Clearing the resolver stops the loader from fetching external entities or a DTD
            // named in the file.
            xmlDoc.XmlResolver = null;

            try
            {
                String filePath = Application.StartupPath + MARKETS_CONFIG;

                // The file is read from the application's startup folder. A missing or malformed
                // file is caught and logged below.
                xmlDoc.Load(filePath);
            }
            catch (System.Exception xd)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "praseMarketsLoad", xd);
            }

            // SelectNodes is called on the document, so "Markets" matches only a root element with
            // that name. After a failed load the document is empty and no nodes are returned.
            XmlNodeList markets = xmlDoc.SelectNodes(MARKETS);
            if (markets != null)
            {
                foreach (XmlNode marketsNode in markets)
                {
                    if (marketsNode.ChildNodes != null && marketsNode.ChildNodes.Count > 0)
                    {
                        foreach (XmlNode market in marketsNode.ChildNodes)
                        {
                            String marketCode = String.Empty;
                            String marketName = String.Empty;

                            // Children that are not Market elements leave both values empty and
                            // are then skipped by the check below.
                            if (market.Name.Equals(MARKET))
                            {
                                foreach (XmlNode marketSet in market.ChildNodes)
                                {
                                    if (marketSet.Name.Equals(MARKET_CODE))
                                    {
                                        // When a Market has several Code or Name elements, the
                                        // last one read wins.
                                        marketCode = marketSet.InnerText.Trim();
                                    }
                                    if (marketSet.Name.Equals(MARKET_NAME))
                                    {
                                        marketName = marketSet.InnerText.Trim();
                                    }
                                }

                            }
                            // A Market node without both a Code and a Name is skipped.
                            if (marketCode.Length > 0 && marketName.Length > 0)
                            {
                                MarketInfoBean marketInfoBean = new MarketInfoBean();
                                marketInfoBean.MarketCode = marketCode;
                                marketInfoBean.MarketName = marketName;

                                marketsList.Add(marketInfoBean);
                            }
                        }
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// Shown is raised only the first time the form is displayed, so the issue list is
        /// requested once per dialog. By then the handle exists for the replies to be marshalled
        /// to.
        /// </summary>
        private void IssueSettingFrm_Shown(object sender, EventArgs e)
        {
            NewRegisterOutIssue();
        }

   

        private void IssueSettingFrm_Load(object sender, EventArgs e)
        {
            log.Info("form load");
        }

        private void IssueSettingFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");
        }
        #region IDisplayGUIData 成员

        /// <summary>
        /// This interface entry goes straight to the pure Lua path on the caller's thread, without
        /// the BeginInvoke marshalling that OnSSEventMessage uses.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            this.SubUpdateDGV4PureLua(ssMsgContainer);
        }

        #endregion

        /// <summary>
        /// Joins each item's ToString followed by ";". A null or empty list gives an empty string.
        /// </summary>
        public static String convertListToString(IList ll) 
        {

            String str = "";
            if (ll == null || ll.Count < 1)
            { return str; }
            foreach (Object o in ll)
            {
                // Example: beans a0909.3 and 601857.4 give "a0909.3;601857.4;", with each item's
                // ToString followed by a semicolon.
                str += o.ToString() + ";";
            }
            return str;
        }

    }
}
