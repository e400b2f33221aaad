/*
 * Shows five-level quotes, limit prices, the last price and the available-to-buy and
 * available-to-sell quantities for one issue code, and sends buy or sell orders as in-events. A
 * code enters through the code field's Leave event or through either setDatasValue overload;
 * issueCodeLostFocus then resets the display, drops the old request IDs from the shared
 * CallBackClass registry, stores the code and subscribes again through RegisterSS. Replies arrive
 * through OnSSEventMessage, are moved to the UI thread with BeginInvoke, and are routed by request
 * ID to the market or account update. SendDataToDisplay feeds the same update path directly. The
 * buy and sell buttons check quantity and price against the raw numbers kept in label and field
 * Tags, then build the order's attribute map. The whole trading panel can be moved into a floating
 * top-most form and back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using LuaFrameWork.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SystemFile;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using LuaFrameWork;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.Server;
using static LuaFrameWork.ControlSSInstance;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry
{
    /// <summary>
    /// 标准交易录入面板
    /// </summary>
    public class ObviTiaTraderEntryPanel : System.Windows.Forms.UserControl,IEventListener,IDisplayGUIData
    {
        /// <summary>
        /// Logger for this type; in the code shown it only records exceptions caught while Dispose
        /// cleans up.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Request ID of the market-data subscription; Int32.MinValue means nothing is registered
        /// yet. The registration call writes the assigned ID through its ref parameter, and
        /// UpdateDGV compares incoming IDs against it.
        /// </summary>
        private int entryMarketRequestID = Int32.MinValue;
        /// <summary>
        /// Request ID of the account subscription; it starts at Int32.MinValue and is set the same
        /// way as the market ID, by the ref parameter of the registration call.
        /// </summary>
        private int entryAccountRequestID = Int32.MinValue;
        /// <summary>
        /// Code the live subscriptions belong to; it also builds the "IssueCode#" request key and
        /// filters incoming market beans.
        /// </summary>
        private string currentIssueCode = string.Empty;
        private bool priceFlag = false; 

        /// <summary>
        /// Latest account figures. RegisterSS clears it, so it stays null until account data for
        /// the current code arrives, and priceField_ValueChanged shows 0 available-to-buy while it
        /// is null.
        /// </summary>
        private AccountInfoBean accountInfoBean = null;
        /// <summary>
        /// Set by the first market update for a code and cleared by issueCodeLostFocus.
        /// </summary>
        private bool pricevalueFlag = false;

        /// <summary>
        /// Builds the PriceInfoBean and AccountInfoBean objects from a message and its field list.
        /// </summary>
        private StandardTraderEntryControl steControl = new StandardTraderEntryControl();
        /// <summary>
        /// Shared helper used for the available-to-buy figure, adding the two close quantities,
        /// setting the price field's decimal places per code, and running table actions.
        /// </summary>
        private TraderEntryTools traderEntry = new TraderEntryTools();
        private DateTime lastDownTime = DateTime.Now;

        /// <summary>
        /// Copied from the layout in initXML.
        /// </summary>
        private int tabPageIndex = Int32.MinValue;
        private int layID = Int32.MinValue;
        /// <summary>
        /// Layout name, used as the control's Text and drawn at the top of the trading panel by
        /// CDGVLayPanel_Paint.
        /// </summary>
        private string layName = "";
        /// <summary>
        /// Font and colour for the drawn layout name; null and Color.Empty fall back to the control
        /// font and the panel's fore colour in CDGVLayPanel_Paint.
        /// </summary>
        private Font drawTxtFont = null;
        private Color drawTxtColor = Color.Empty;

        /// <summary>
        /// When the price has 3 or more decimal places, true selects a 0.001 step and false a 0.01
        /// step; the unit button toggles it.
        /// </summary>
        private bool unitSettingLiFlag = false;
        /// <summary>
        /// Target of the order in-event. inEventConfig fills its IDs, and DealInEvent reads them
        /// when sending an order.
        /// </summary>
        private InEventInfo inEventInfo = new InEventInfo();

        /// <summary>
        /// Layout passed to the constructor; initColorAndChar, initXML and initPopupForm all read
        /// it.
        /// </summary>
        private Lay layInformation;
        private Table tableInformation;
        /// <summary>
        /// Out-events keyed by name. The code looks up "StandardTraderEntryMarket" and
        /// "StandardTraderEntryAccount" in it to subscribe and to tell account messages from market
        /// ones.
        /// </summary>
        private Dictionary<string, IOEvent> outEvents;
        /// <summary>
        /// Order in-event configuration; it stays null when none is configured, and buySellOperate
        /// then shows no extra confirm text.
        /// </summary>
        private SpecialInEvent specialInEvent = null;

        #region Add for right menus

        /// <summary>
        /// Defaults that initColorAndChar replaces when the layout has BuyChar or SellChar
        /// settings.
        /// </summary>
        char buyChar = '1';
        char sellChar = '3';
        /// <summary>
        /// Window handle taken in the constructor; it is the key of this panel in the workspace's
        /// PopUpDialogs map, both when adding and when removing.
        /// </summary>
        private IntPtr thisIntPtr;

        #endregion

        /// <summary>
        /// Tab page and tab control hosting this panel, set from outside through the properties;
        /// dealPopupWindow does nothing and ShowPanel shows no tab until they are set.
        /// </summary>
        private DTSTabPage panelDTSTabPage;
        private DTSTabControl panelDTSTabControl;

        /// <summary>
        /// True while TraderPnl is parented to popupForm instead of this control.
        /// </summary>
        private bool popupWindowFlag = false;

        /// <summary>
        ///清除所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Cleanup runs in a fixed order: leave the callback registry, leave the popup
            // registry, then dispose the floating form.
            try
            {
                // Listeners are removed under the registry lock, so a dispatch in progress cannot
                // see a half-removed entry.
                lock (CallBackClass.EventFieldInfoDic)
                {
                    // Both IDs are removed even if one was never registered, in which case it is
                    // still Int32.MinValue.
                    CallBackClass.RemoveEventFieldInfo(entryMarketRequestID, this);
                    CallBackClass.RemoveEventFieldInfo(entryAccountRequestID, this);
                }
                // The window handle was stored in the constructor and is used here as the key,
                // because it must match the key under which the panel registered itself.
                if (BaseForm.GetDialogWorkSpace(this.guid) != null && BaseForm.GetDialogWorkSpace(this.guid).PopUpDialogs.ContainsKey(this.thisIntPtr))
                {
                    BaseForm.GetDialogWorkSpace(this.guid).PopUpDialogs.Remove(this.thisIntPtr);
                }
                // The popup form is not in the components container, so it is disposed here
                // explicitly.
                this.popupForm.Dispose();
            }
            catch (Exception x)
            {
                log.Error(x);
            }
            finally
            {
                // The finally block makes sure the designer components and the base class are
                // disposed even if the cleanup above throws. The exception is only logged.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObviTiaTraderEntryPanel));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.issueCodeField = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.issueNameField = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.availableOpenField = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.availableCloseField = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.confirmCheckBox = new System.Windows.Forms.CheckBox();
            this.TraderPnl = new System.Windows.Forms.Panel();
            this.centerPnl = new System.Windows.Forms.Panel();
            this.priceField = new StrategyMonitor.SMGui.CustomerControls.CustomerNumericUpDown();
            this.popupWindowLabel = new System.Windows.Forms.Label();
            this.sellBtn = new System.Windows.Forms.Button();
            this.buyBtn = new System.Windows.Forms.Button();
            this.LowerLimitPriceLbl = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.UpperLimitPriceLbl = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.AskQty_5Lbl = new System.Windows.Forms.Label();
            this.AskQty_4Lbl = new System.Windows.Forms.Label();
            this.AskQty_3Lbl = new System.Windows.Forms.Label();
            this.AskQty_2Lbl = new System.Windows.Forms.Label();
            this.AskQty_1Lbl = new System.Windows.Forms.Label();
            this.AskPrice_5Lbl = new System.Windows.Forms.Label();
            this.AskPrice_4Lbl = new System.Windows.Forms.Label();
            this.AskPrice_3Lbl = new System.Windows.Forms.Label();
            this.AskPrice_2Lbl = new System.Windows.Forms.Label();
            this.AskPrice_1Lbl = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.BidQty_1Lbl = new System.Windows.Forms.Label();
            this.BidQty_2Lbl = new System.Windows.Forms.Label();
            this.BidQty_3Lbl = new System.Windows.Forms.Label();
            this.BidQty_4Lbl = new System.Windows.Forms.Label();
            this.BidQty_5Lbl = new System.Windows.Forms.Label();
            this.LastPriceLbl = new System.Windows.Forms.Label();
            this.BidPrice_1Lbl = new System.Windows.Forms.Label();
            this.BidPrice_2Lbl = new System.Windows.Forms.Label();
            this.BidPrice_3Lbl = new System.Windows.Forms.Label();
            this.BidPrice_4Lbl = new System.Windows.Forms.Label();
            this.BidPrice_5Lbl = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.unitSettingBtn = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.quantityField = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseSpin(this.components);
            this.topPnl = new System.Windows.Forms.Panel();
            this.checkBoxCheckBuyQuantity = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.TraderPnl.SuspendLayout();
            this.centerPnl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).BeginInit();
            this.topPnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // issueCodeField
            // 
            this.issueCodeField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.issueCodeField, "issueCodeField");
            this.issueCodeField.Name = "issueCodeField";
            this.issueCodeField.Leave += new System.EventHandler(this.issueCodeField_Leave);
            this.issueCodeField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.issueCodeField_KeyPress);
            // 
            // issueNameField
            // 
            this.issueNameField.BackColor = System.Drawing.SystemColors.Window;
            this.issueNameField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.issueNameField, "issueNameField");
            this.issueNameField.Name = "issueNameField";
            this.issueNameField.ReadOnly = true;
            this.issueNameField.TabStop = false;
            this.issueNameField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.issueNameField_KeyPress);
            // 
            // availableOpenField
            // 
            this.availableOpenField.BackColor = System.Drawing.SystemColors.Info;
            this.availableOpenField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.availableOpenField, "availableOpenField");
            this.availableOpenField.Name = "availableOpenField";
            this.availableOpenField.ReadOnly = true;
            this.availableOpenField.Click += new System.EventHandler(this.availableOpenField_Click);
            // 
            // availableCloseField
            // 
            this.availableCloseField.BackColor = System.Drawing.SystemColors.Info;
            this.availableCloseField.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.availableCloseField, "availableCloseField");
            this.availableCloseField.Name = "availableCloseField";
            this.availableCloseField.ReadOnly = true;
            this.availableCloseField.Click += new System.EventHandler(this.availableCloseField_Click);
            // 
            // confirmCheckBox
            // 
            resources.ApplyResources(this.confirmCheckBox, "confirmCheckBox");
            this.confirmCheckBox.Name = "confirmCheckBox";
            this.confirmCheckBox.UseVisualStyleBackColor = true;
            // 
            // TraderPnl
            // 
            resources.ApplyResources(this.TraderPnl, "TraderPnl");
            this.TraderPnl.BackColor = System.Drawing.SystemColors.Control;
            this.TraderPnl.Controls.Add(this.centerPnl);
            this.TraderPnl.Controls.Add(this.topPnl);
            this.TraderPnl.Name = "TraderPnl";
            // 
            // centerPnl
            // 
            this.centerPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.centerPnl.Controls.Add(this.priceField);
            this.centerPnl.Controls.Add(this.popupWindowLabel);
            this.centerPnl.Controls.Add(this.sellBtn);
            this.centerPnl.Controls.Add(this.buyBtn);
            this.centerPnl.Controls.Add(this.LowerLimitPriceLbl);
            this.centerPnl.Controls.Add(this.label48);
            this.centerPnl.Controls.Add(this.UpperLimitPriceLbl);
            this.centerPnl.Controls.Add(this.label46);
            this.centerPnl.Controls.Add(this.AskQty_5Lbl);
            this.centerPnl.Controls.Add(this.AskQty_4Lbl);
            this.centerPnl.Controls.Add(this.AskQty_3Lbl);
            this.centerPnl.Controls.Add(this.AskQty_2Lbl);
            this.centerPnl.Controls.Add(this.AskQty_1Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_5Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_4Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_3Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_2Lbl);
            this.centerPnl.Controls.Add(this.AskPrice_1Lbl);
            this.centerPnl.Controls.Add(this.label40);
            this.centerPnl.Controls.Add(this.label41);
            this.centerPnl.Controls.Add(this.label42);
            this.centerPnl.Controls.Add(this.label43);
            this.centerPnl.Controls.Add(this.label44);
            this.centerPnl.Controls.Add(this.BidQty_1Lbl);
            this.centerPnl.Controls.Add(this.BidQty_2Lbl);
            this.centerPnl.Controls.Add(this.BidQty_3Lbl);
            this.centerPnl.Controls.Add(this.BidQty_4Lbl);
            this.centerPnl.Controls.Add(this.BidQty_5Lbl);
            this.centerPnl.Controls.Add(this.LastPriceLbl);
            this.centerPnl.Controls.Add(this.BidPrice_1Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_2Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_3Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_4Lbl);
            this.centerPnl.Controls.Add(this.BidPrice_5Lbl);
            this.centerPnl.Controls.Add(this.label18);
            this.centerPnl.Controls.Add(this.label17);
            this.centerPnl.Controls.Add(this.label16);
            this.centerPnl.Controls.Add(this.label15);
            this.centerPnl.Controls.Add(this.label14);
            this.centerPnl.Controls.Add(this.label13);
            this.centerPnl.Controls.Add(this.unitSettingBtn);
            this.centerPnl.Controls.Add(this.label12);
            this.centerPnl.Controls.Add(this.label11);
            this.centerPnl.Controls.Add(this.label10);
            this.centerPnl.Controls.Add(this.label9);
            this.centerPnl.Controls.Add(this.issueCodeField);
            this.centerPnl.Controls.Add(this.label7);
            this.centerPnl.Controls.Add(this.issueNameField);
            this.centerPnl.Controls.Add(this.label1);
            this.centerPnl.Controls.Add(this.label6);
            this.centerPnl.Controls.Add(this.quantityField);
            this.centerPnl.Controls.Add(this.availableOpenField);
            this.centerPnl.Controls.Add(this.label2);
            this.centerPnl.Controls.Add(this.label5);
            this.centerPnl.Controls.Add(this.availableCloseField);
            this.centerPnl.Controls.Add(this.label4);
            resources.ApplyResources(this.centerPnl, "centerPnl");
            this.centerPnl.Name = "centerPnl";
            // 
            // priceField
            // 
            this.priceField.DecimalPlaces = 2;
            resources.ApplyResources(this.priceField, "priceField");
            this.priceField.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.priceField.MinValue = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.priceField.Name = "priceField";
            this.priceField.UpDownStep = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.priceField.Valid = true;
            this.priceField.Value = "0.00";
            // 
            // popupWindowLabel
            // 
            resources.ApplyResources(this.popupWindowLabel, "popupWindowLabel");
            this.popupWindowLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.popupWindowLabel.Image = global::LuaFrameWork.Properties.Resources.popup;
            this.popupWindowLabel.Name = "popupWindowLabel";
            this.popupWindowLabel.Click += new System.EventHandler(this.popupWindowLabel_Click);
            // 
            // sellBtn
            // 
            this.sellBtn.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.sellBtn, "sellBtn");
            this.sellBtn.Name = "sellBtn";
            this.sellBtn.UseVisualStyleBackColor = true;
            this.sellBtn.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.sellBtn_PreviewKeyDown);
            this.sellBtn.Click += new System.EventHandler(this.sellBtn_Click);
            // 
            // buyBtn
            // 
            this.buyBtn.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.buyBtn, "buyBtn");
            this.buyBtn.Name = "buyBtn";
            this.buyBtn.UseVisualStyleBackColor = true;
            this.buyBtn.Click += new System.EventHandler(this.buyBtn_Click);
            // 
            // LowerLimitPriceLbl
            // 
            this.LowerLimitPriceLbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.LowerLimitPriceLbl, "LowerLimitPriceLbl");
            this.LowerLimitPriceLbl.Name = "LowerLimitPriceLbl";
            this.LowerLimitPriceLbl.Click += new System.EventHandler(this.LowerLimitPriceLbl_Click);
            // 
            // label48
            // 
            resources.ApplyResources(this.label48, "label48");
            this.label48.ForeColor = System.Drawing.Color.Green;
            this.label48.Name = "label48";
            // 
            // UpperLimitPriceLbl
            // 
            this.UpperLimitPriceLbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.UpperLimitPriceLbl, "UpperLimitPriceLbl");
            this.UpperLimitPriceLbl.Name = "UpperLimitPriceLbl";
            this.UpperLimitPriceLbl.Click += new System.EventHandler(this.UpperLimitPriceLbl_Click);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.ForeColor = System.Drawing.Color.Red;
            this.label46.Name = "label46";
            // 
            // AskQty_5Lbl
            // 
            this.AskQty_5Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskQty_5Lbl, "AskQty_5Lbl");
            this.AskQty_5Lbl.Name = "AskQty_5Lbl";
            // 
            // AskQty_4Lbl
            // 
            this.AskQty_4Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskQty_4Lbl, "AskQty_4Lbl");
            this.AskQty_4Lbl.Name = "AskQty_4Lbl";
            // 
            // AskQty_3Lbl
            // 
            this.AskQty_3Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskQty_3Lbl, "AskQty_3Lbl");
            this.AskQty_3Lbl.Name = "AskQty_3Lbl";
            // 
            // AskQty_2Lbl
            // 
            this.AskQty_2Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskQty_2Lbl, "AskQty_2Lbl");
            this.AskQty_2Lbl.Name = "AskQty_2Lbl";
            // 
            // AskQty_1Lbl
            // 
            this.AskQty_1Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskQty_1Lbl, "AskQty_1Lbl");
            this.AskQty_1Lbl.Name = "AskQty_1Lbl";
            // 
            // AskPrice_5Lbl
            // 
            this.AskPrice_5Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskPrice_5Lbl, "AskPrice_5Lbl");
            this.AskPrice_5Lbl.Name = "AskPrice_5Lbl";
            this.AskPrice_5Lbl.Click += new System.EventHandler(this.AskPrice_5Lbl_Click);
            // 
            // AskPrice_4Lbl
            // 
            this.AskPrice_4Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskPrice_4Lbl, "AskPrice_4Lbl");
            this.AskPrice_4Lbl.Name = "AskPrice_4Lbl";
            this.AskPrice_4Lbl.Click += new System.EventHandler(this.AskPrice_4Lbl_Click);
            // 
            // AskPrice_3Lbl
            // 
            this.AskPrice_3Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskPrice_3Lbl, "AskPrice_3Lbl");
            this.AskPrice_3Lbl.Name = "AskPrice_3Lbl";
            this.AskPrice_3Lbl.Click += new System.EventHandler(this.AskPrice_3Lbl_Click);
            // 
            // AskPrice_2Lbl
            // 
            this.AskPrice_2Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskPrice_2Lbl, "AskPrice_2Lbl");
            this.AskPrice_2Lbl.Name = "AskPrice_2Lbl";
            this.AskPrice_2Lbl.Click += new System.EventHandler(this.AskPrice_2Lbl_Click);
            // 
            // AskPrice_1Lbl
            // 
            this.AskPrice_1Lbl.ForeColor = System.Drawing.Color.Green;
            resources.ApplyResources(this.AskPrice_1Lbl, "AskPrice_1Lbl");
            this.AskPrice_1Lbl.Name = "AskPrice_1Lbl";
            this.AskPrice_1Lbl.Click += new System.EventHandler(this.AskPrice_1Lbl_Click);
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // BidQty_1Lbl
            // 
            this.BidQty_1Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidQty_1Lbl, "BidQty_1Lbl");
            this.BidQty_1Lbl.Name = "BidQty_1Lbl";
            // 
            // BidQty_2Lbl
            // 
            this.BidQty_2Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidQty_2Lbl, "BidQty_2Lbl");
            this.BidQty_2Lbl.Name = "BidQty_2Lbl";
            // 
            // BidQty_3Lbl
            // 
            this.BidQty_3Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidQty_3Lbl, "BidQty_3Lbl");
            this.BidQty_3Lbl.Name = "BidQty_3Lbl";
            // 
            // BidQty_4Lbl
            // 
            this.BidQty_4Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidQty_4Lbl, "BidQty_4Lbl");
            this.BidQty_4Lbl.Name = "BidQty_4Lbl";
            // 
            // BidQty_5Lbl
            // 
            this.BidQty_5Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidQty_5Lbl, "BidQty_5Lbl");
            this.BidQty_5Lbl.Name = "BidQty_5Lbl";
            // 
            // LastPriceLbl
            // 
            this.LastPriceLbl.ForeColor = System.Drawing.Color.White;
            resources.ApplyResources(this.LastPriceLbl, "LastPriceLbl");
            this.LastPriceLbl.Name = "LastPriceLbl";
            this.LastPriceLbl.Click += new System.EventHandler(this.LastPriceLbl_Click);
            // 
            // BidPrice_1Lbl
            // 
            this.BidPrice_1Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidPrice_1Lbl, "BidPrice_1Lbl");
            this.BidPrice_1Lbl.Name = "BidPrice_1Lbl";
            this.BidPrice_1Lbl.Click += new System.EventHandler(this.BidPrice_1Lbl_Click);
            // 
            // BidPrice_2Lbl
            // 
            this.BidPrice_2Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidPrice_2Lbl, "BidPrice_2Lbl");
            this.BidPrice_2Lbl.Name = "BidPrice_2Lbl";
            this.BidPrice_2Lbl.Click += new System.EventHandler(this.BidPrice_2Lbl_Click);
            // 
            // BidPrice_3Lbl
            // 
            this.BidPrice_3Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidPrice_3Lbl, "BidPrice_3Lbl");
            this.BidPrice_3Lbl.Name = "BidPrice_3Lbl";
            this.BidPrice_3Lbl.Click += new System.EventHandler(this.BidPrice_3Lbl_Click);
            // 
            // BidPrice_4Lbl
            // 
            this.BidPrice_4Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidPrice_4Lbl, "BidPrice_4Lbl");
            this.BidPrice_4Lbl.Name = "BidPrice_4Lbl";
            this.BidPrice_4Lbl.Click += new System.EventHandler(this.BidPrice_4Lbl_Click);
            // 
            // BidPrice_5Lbl
            // 
            this.BidPrice_5Lbl.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.BidPrice_5Lbl, "BidPrice_5Lbl");
            this.BidPrice_5Lbl.Name = "BidPrice_5Lbl";
            this.BidPrice_5Lbl.Click += new System.EventHandler(this.BidPrice_5Lbl_Click);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // unitSettingBtn
            // 
            resources.ApplyResources(this.unitSettingBtn, "unitSettingBtn");
            this.unitSettingBtn.Name = "unitSettingBtn";
            this.unitSettingBtn.UseVisualStyleBackColor = true;
            this.unitSettingBtn.Click += new System.EventHandler(this.unitSettingBtn_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // quantityField
            // 
            this.quantityField.ArrowColor = System.Drawing.Color.Empty;
            this.quantityField.BaseColor = System.Drawing.Color.Empty;
            this.quantityField.BorderColor = System.Drawing.Color.Empty;
            this.quantityField.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            resources.ApplyResources(this.quantityField, "quantityField");
            this.quantityField.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.quantityField.Name = "quantityField";
            this.quantityField.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.quantityField_KeyPress);
            // 
            // topPnl
            // 
            this.topPnl.Controls.Add(this.checkBoxCheckBuyQuantity);
            this.topPnl.Controls.Add(this.confirmCheckBox);
            this.topPnl.Controls.Add(this.label8);
            resources.ApplyResources(this.topPnl, "topPnl");
            this.topPnl.Name = "topPnl";
            this.topPnl.TabStop = true;
            // 
            // checkBoxCheckBuyQuantity
            // 
            resources.ApplyResources(this.checkBoxCheckBuyQuantity, "checkBoxCheckBuyQuantity");
            this.checkBoxCheckBuyQuantity.Name = "checkBoxCheckBuyQuantity";
            this.checkBoxCheckBuyQuantity.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TraderPnl);
            this.Name = "ObviTiaTraderEntryPanel";
            this.TraderPnl.ResumeLayout(false);
            this.centerPnl.ResumeLayout(false);
            this.centerPnl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.quantityField)).EndInit();
            this.topPnl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer container that owns the BaseTextBox and BaseSpin controls; Dispose releases it
        /// when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// When checked, buySellOperate sends the order without showing the Yes/No dialog.
        /// </summary>
        private System.Windows.Forms.CheckBox confirmCheckBox;
        /// <summary>
        /// Panel holding all trading controls. dealPopupWindow reparents it between this control
        /// and popupForm, and its Paint event draws the layout name.
        /// </summary>
        private System.Windows.Forms.Panel TraderPnl;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// Holds the fields, quote labels and buttons, including the action buttons that
        /// initButtonConfig adds at run time.
        /// </summary>
        private System.Windows.Forms.Panel centerPnl;
        private System.Windows.Forms.Panel topPnl;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button unitSettingBtn;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// For the bid and ask quantity labels, Text shows the form shortened by formatValue and
        /// Tag keeps the raw figure for the hover tooltip.
        /// </summary>
        private System.Windows.Forms.Label BidQty_1Lbl;
        private System.Windows.Forms.Label BidQty_2Lbl;
        private System.Windows.Forms.Label BidQty_3Lbl;
        private System.Windows.Forms.Label BidQty_4Lbl;
        private System.Windows.Forms.Label BidQty_5Lbl;
        /// <summary>
        /// Clicking this label, like the bid and ask price labels, copies its figure into the price
        /// field.
        /// </summary>
        private System.Windows.Forms.Label LastPriceLbl;
        private System.Windows.Forms.Label BidPrice_1Lbl;
        private System.Windows.Forms.Label BidPrice_2Lbl;
        private System.Windows.Forms.Label BidPrice_3Lbl;
        private System.Windows.Forms.Label BidPrice_4Lbl;
        private System.Windows.Forms.Label BidPrice_5Lbl;
        private System.Windows.Forms.Label AskQty_5Lbl;
        private System.Windows.Forms.Label AskQty_4Lbl;
        private System.Windows.Forms.Label AskQty_3Lbl;
        private System.Windows.Forms.Label AskQty_2Lbl;
        private System.Windows.Forms.Label AskQty_1Lbl;
        private System.Windows.Forms.Label AskPrice_5Lbl;
        private System.Windows.Forms.Label AskPrice_4Lbl;
        private System.Windows.Forms.Label AskPrice_3Lbl;
        private System.Windows.Forms.Label AskPrice_2Lbl;
        private System.Windows.Forms.Label AskPrice_1Lbl;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        /// <summary>
        /// Lower and upper limit price labels; clicking either sets the price field to that limit.
        /// </summary>
        private System.Windows.Forms.Label LowerLimitPriceLbl;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label UpperLimitPriceLbl;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button buyBtn;
        private System.Windows.Forms.Button sellBtn;
        /// <summary>
        /// Clicking it toggles the popped-out state; its image switches between the popup and
        /// popdown resources.
        /// </summary>
        private System.Windows.Forms.Label popupWindowLabel;
        /// <summary>
        /// The designer gives it two decimal places, a 0.01 step and a range of -10000 to 10000;
        /// DealSpinerRelyTextBox changes the decimal places per code and checkUnitSetting changes
        /// the step.
        /// </summary>
        private StrategyMonitor.SMGui.CustomerControls.CustomerNumericUpDown priceField;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox issueCodeField;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox issueNameField;
        /// <summary>
        /// Available-to-buy and available-to-sell fields. Text is comma formatted for display,
        /// while Tag holds the raw number that the buttons and click handlers parse.
        /// </summary>
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox availableOpenField;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox availableCloseField;
        /// <summary>
        /// The designer sets an increment of 100 and a maximum of 1,000,000,000.
        /// </summary>
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseSpin quantityField;
        /// <summary>
        /// When checked, buyBtn_Click rounds the quantity up to a multiple of 100 before
        /// validating.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxCheckBuyQuantity;
        #endregion

        /// <summary>
        /// Shortens a quantity for a label, keyed on the number of digits of its rounded value.
        /// 12345678 (8 digits) gives "1235万". 123456789 (9) gives "1.23亿". 1234567890 (10) gives
        /// "12.3亿". 123456789012 (12) gives "1235亿". 1234567890123 (13 or more) gives "1万亿". Seven
        /// digits or fewer come back as a plain rounded integer. Text that does not parse shows as
        /// "0". A minus sign counts toward the length.
        /// </summary>
        private string formatValue(string receiveValue)
        {
            double value = 0;
            // If parsing fails, value stays 0, which prints as "0" and skips the switch.
            double.TryParse(receiveValue, out value);
            // The "0" format rounds to a whole number before counting digits, so 12345678.6
            // becomes "12345679" and falls in the 8-digit case.
            string returnValue = value.ToString("0");
            if (returnValue.Length > 7)
            {
                switch (returnValue.Length)
                {
                    case 8:
                        value = value / 10000;
                        returnValue = value.ToString("0") + "万";
                        break;
                    case 9:
                        value = value / 100000000;
                        // Nine digits can round up across the boundary: 999999999 / 100000000 is
                        // 9.99999999, printed as "10.00亿".
                        returnValue = value.ToString("0.00") + "亿";
                        break;
                    case 10:
                        value = value / 100000000;
                        returnValue = value.ToString("0.0") + "亿";
                        break;
                    // Eleven and twelve digits both give whole 亿: 12345678901 / 100000000 is
                    // 123.45678901, printed as "123亿".
                    case 11:
                    case 12:
                        value = value / 100000000;
                        returnValue = value.ToString("0") + "亿";
                        break;
                    default:
                        // Divides by one trillion: 98765432109876 gives 98.77, printed as "99万亿".
                        returnValue = (value / 1000000000000).ToString("0") + "万亿";
                        break;
                }
            }
            return returnValue;
        }


        /// <summary>
        /// initButtonConfig reads the field once during construction, so setting this later does
        /// not rebuild the action buttons.
        /// </summary>
        public  Table TableInformation
        {
            get { return tableInformation; }
            set { tableInformation = value; }
        }

        /// <summary>
        /// Workspace key passed to every BaseForm lookup (dialog workspace, system data handler,
        /// XML part) and to the dispatchers.
        /// </summary>
        string guid = string.Empty;
      

        /// <summary>
        ///初始化标准交易录入面板
        /// </summary>
        public ObviTiaTraderEntryPanel(StrategyMonitor.SMGui.Common.Lay layInfo, string guid)
        {
            // Must run first, because every later step touches designer controls.
            InitializeComponent();
            this.guid = guid;
            // Reading Handle forces the window handle to be created now. The popup registry uses
            // it as a key, and OnSSEventMessage needs a created handle for BeginInvoke.
            this.thisIntPtr = this.Handle;
            // The panel is added only when the workspace exists and the handle is not already a
            // key; Dispose removes the same key.
            if (BaseForm.GetDialogWorkSpace(guid) != null && !BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.ContainsKey(this.Handle))
            {
                BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(this.Handle, this);
            }
            // layInformation must be set before initColorAndChar, initXML and initPopupForm,
            // because all three read it.
            this.layInformation = layInfo;
            // Set before initXML, whose initButtonConfig step reads tableInformation to build the
            // action buttons.
            this.tableInformation = layInfo.Table;


            // Panel background and the caption label colour come from the layout; the quote labels
            // keep their designer red and green.
            centerPnl.BackColor = layInfo.BgColor;
            initLabelColor(layInfo.ObvitiaLableForeColor);
            initColorAndChar();//初始化布局颜色
            initXML();
            // outEvents is set only when a system data handler exists. The registration methods
            // read it only under the same check.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                outEvents = BaseForm.GetSingleXmlPart(guid).OutEventList;
            }
            // At this point the price field still has the designer's 2 decimal places, so
            // checkUnitSetting shows "分" and leaves the 0.01 step. issueCodeLostFocus re-evaluates
            // this per code.
            unitSettingBtn.Enabled = true;
            unitSettingLiFlag = true;
            checkUnitSetting();
            // Runs after layInformation is set, because the form title is the layout name.
            this.initPopupForm();
            // The handler is attached to the inner text control's TextChanged event, so typing,
            // clicking a price and seeding from the last price all refresh available-to-buy.
            priceField.NumericControl.TextChanged += new System.EventHandler(priceField_ValueChanged);
            // No subscription is made here; market and account data are requested only once a code
            // is entered or mapped in.
            SetVirtualData();
        }

        private void initColorAndChar()
        {
            if (layInformation == null)
            {
                return;
            }
            // Only entries whose Field is "BuyChar" or "SellChar" are used; other fields fall
            // through the switch untouched.
            Dictionary<string, StrategyMonitor.SMGui.Common.LayoutSettingField> layoutSetting = layInformation.LayoutSetting;
            if (layoutSetting == null || layoutSetting.Count < 1)
            {
                return;
            }
            foreach (StrategyMonitor.SMGui.Common.LayoutSettingField layoutSettingField in layoutSetting.Values)
            {
                if (layoutSettingField == null)
                {
                    continue;
                }
                string field = layoutSettingField.Field;

                // Only the first character of a trimmed BuyChar or SellChar parameter is kept.
                // Null or blank parameters leave the defaults unchanged.
                switch (field)
                {
                    case "BuyChar":
                        if (layoutSettingField.Param == null)
                        {
                            continue;
                        }
                        string tempBuyChar = layoutSettingField.Param.ToString().Trim();
                        if (tempBuyChar.Length <= 0)
                        {
                            continue;
                        }
                        // Only the first character is kept, so a parameter " Buy " gives 'B'.
                        this.buyChar = tempBuyChar.ToCharArray(0, 1)[0];
                        break;
                    case "SellChar":
                        if (layoutSettingField.Param == null)
                        {
                            continue;
                        }
                        string tempSellChar = layoutSettingField.Param.ToString().Trim();
                        if (tempSellChar.Length <= 0)
                        {
                            continue;
                        }
                        this.sellChar = tempSellChar.ToCharArray(0, 1)[0];
                        break;
                }
            }
        }

        private void initXML()
        {
            this.tabPageIndex = layInformation.TabPageIndex;
            this.layID = layInformation.LayID;
            this.layName = layInformation.LayName;
            // The layout name also becomes the control's Text.
            this.Text = this.layName;
            FontStyle fstyle = FontStyle.Regular;
            // Bold takes priority, so a font marked both bold and italic is drawn bold only.
            if (layInformation.DrawTxtfont.Bold)
            {
                fstyle |= FontStyle.Bold;
            }
            else if (layInformation.DrawTxtfont.Italic)
            {
                fstyle |= FontStyle.Italic;
            }
            // Family and size come from the layout font, with the style chosen above.
            Font drawtxtFont = new Font(layInformation.DrawTxtfont.Type, layInformation.DrawTxtfont.Size, fstyle);
            this.drawTxtFont = drawtxtFont;
            this.drawTxtColor = layInformation.DrawTxtfont.Color;
            // The name is painted on TraderPnl, so it follows the panel when it is popped out.
            this.TraderPnl.Paint += new PaintEventHandler(this.CDGVLayPanel_Paint);
            //确定输入事件信息
            inEventInfoConfig();
            initButtonConfig();
        }

        /// <summary>
        /// Applies the layout colour to the static caption labels only; the price, quantity and
        /// limit labels keep their colours.
        /// </summary>
        private void initLabelColor(Color color)
        {
            label1.ForeColor = color;
            label2.ForeColor = color;
            label4.ForeColor = color;
            label5.ForeColor = color;
            label6.ForeColor = color;
            label7.ForeColor = color;
            label9.ForeColor = color;
            label10.ForeColor = color;
            label11.ForeColor = color;
            label12.ForeColor = color;
            label13.ForeColor = color;
            label14.ForeColor = color;
            label15.ForeColor = color;
            label16.ForeColor = color;
            label17.ForeColor = color;
            label18.ForeColor = color;
            label44.ForeColor = color;
            label43.ForeColor = color;
            label42.ForeColor = color;
            label41.ForeColor = color;
            label40.ForeColor = color;
        }

        /// <summary>
        /// 绘图
        /// </summary>
        private void CDGVLayPanel_Paint(object sender, PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            string displayStrName = this.layName != null ? this.layName : string.Empty;
            Font drawTxtFont = this.drawTxtFont != null ? this.drawTxtFont : this.Font;
            // A layout colour of Color.Empty means none was given, and the panel's own fore colour
            // is used.
            Color drawTxtColor = this.drawTxtColor != Color.Empty ? this.drawTxtColor : this.TraderPnl.ForeColor;
            // The layout name is drawn centred in the top padding. If the padding is shorter than
            // the font, nothing is drawn.
            int yPadding = (this.Padding.Top - drawTxtFont.Height) / 2;
            Padding padding = this.Padding;

            if (yPadding >= 0)
            {
                // 绘制文字
                g.DrawString(displayStrName, drawTxtFont, new SolidBrush(drawTxtColor), new Point(this.Padding.Left, yPadding));
            }
        }

        private void inEventInfoConfig()
        {
            // Without a system data handler, inEventInfo keeps its defaults.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Without a "StandardTraderEntryOrderEntry" in-event, inEventInfo keeps its
                // defaults and specialInEvent stays null.
                if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("StandardTraderEntryOrderEntry"))
                {
                    specialInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["StandardTraderEntryOrderEntry"];
                }

                if (specialInEvent == null)
                {
                    return;
                }
                // The configured IDs are passed through the system data handler's Get*ID methods
                // before being stored for DealInEvent.
                inEventInfo.EventID = specialInEvent.EventID;
                inEventInfo.PortfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(specialInEvent.PortfolioID);
                inEventInfo.StrategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(specialInEvent.StrategyID);
                inEventInfo.VersionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(specialInEvent.VersionID);
            }
        }

        private void initButtonConfig()
        {
            // Collects the table actions that have a visible menu text; each becomes a button on
            // the centre panel.
            List<StrategyMonitor.SMGui.Common.CommonAction> rightMenuActions = new List<StrategyMonitor.SMGui.Common.CommonAction>();
            if (tableInformation == null)
            {
                return;
            }
            // Only table actions with a non-blank menu text become buttons. They are sorted with
            // CommonActionComparer and placed to the right of the sell button.
            if (tableInformation.TableAction != null && tableInformation.TableAction.Count > 0)
            {
                foreach (StrategyMonitor.SMGui.Common.CommonAction tableAction in tableInformation.TableAction)
                {
                    if (tableAction.RightMenuItem != null && tableAction.RightMenuItem.MenuItemText != null
                        && tableAction.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        rightMenuActions.Add(tableAction);
                    }
                }
            }
            if (rightMenuActions.Count > 0)
            {
                // tabIndex is raised before each button, so the first action button gets the sell
                // button's TabIndex plus 3.
                int tabIndex = sellBtn.TabIndex + 2;
                // Buttons start on the sell button's row, 10 pixels to the right of it.
                int x = sellBtn.Location.X + sellBtn.Size.Width + 10;
                int y = sellBtn.Location.Y;
                rightMenuActions.Sort(new CommonActionComparer());
                foreach (StrategyMonitor.SMGui.Common.CommonAction action in rightMenuActions)
                {
                    Button configBtn = new Button();
                    configBtn.Name = action.ActionName;
                    tabIndex += 1;
                    configBtn.TabIndex = tabIndex;
                    configBtn.Text = action.RightMenuItem.MenuItemText;
                    // The action is kept in Tag so configButton_Click can retrieve it.
                    configBtn.Tag = action;
                    configBtn.UseVisualStyleBackColor = true;
                    configBtn.Click += new System.EventHandler(this.configButton_Click);
                    configBtn.AutoSize = true;
                    // Example: with x at 235 and a button 75 pixels wide, count is 310, above 250,
                    // so the button wraps to the buy button's x on the next row.
                    int count = x + configBtn.Size.Width;
                    // A button whose right edge would pass 250 pixels wraps to a new row starting
                    // under the buy button, 5 pixels below.
                    if (count > 250)
                    {
                        x = buyBtn.Location.X;
                        y = y + configBtn.Size.Height + 5;

                    }
                    configBtn.Location = new System.Drawing.Point(x, y);
                    // The next button starts 10 pixels right of this one; a wrapped row does not
                    // re-check the width of the button it moved.
                    x = x + configBtn.Size.Width + 10;
                    configBtn.Visible = true;
                    this.centerPnl.Controls.Add(configBtn);
                }
            }
        }


        private void configButton_Click(object sender, EventArgs e)
        {
            if (sender is Button)
            {
                Button button = (Button)sender;
                // A fresh hidden grid is built on every click from the field values at that
                // moment.
                DataGridView dgv = createTmpDataGridView();
                if (button.Tag is StrategyMonitor.SMGui.Common.CommonAction)
                {
                    StrategyMonitor.SMGui.Common.CommonAction action = (StrategyMonitor.SMGui.Common.CommonAction)button.Tag;
                    // The hidden one-row grid exists only so the shared action handler can read
                    // the issue code, price and quantity from a grid row, the same way it would
                    // from a real table.
                    traderEntry.configButton_Click(this, action, dgv, guid);
                }
            }
        }

        private DataGridView createTmpDataGridView()
        {
            DataGridView dgv = new DataGridView();
            dgv.Visible = false;
            DataGridViewTextBoxColumn issueCodeTextBoxColumn = new DataGridViewTextBoxColumn();
            issueCodeTextBoxColumn.HeaderText = "IssueCode";
            issueCodeTextBoxColumn.Name = "IssueCode";
            DataGridViewTextBoxColumn priceTextBoxColumn = new DataGridViewTextBoxColumn();
            priceTextBoxColumn.HeaderText = "Price";
            priceTextBoxColumn.Name = "Price";
            DataGridViewTextBoxColumn lastPricePriceTextBoxColumn = new DataGridViewTextBoxColumn();
            lastPricePriceTextBoxColumn.HeaderText = "LastPrice";
            lastPricePriceTextBoxColumn.Name = "LastPrice";
            DataGridViewTextBoxColumn quantityTextBoxColumn = new DataGridViewTextBoxColumn();
            quantityTextBoxColumn.HeaderText = "Quantity";
            quantityTextBoxColumn.Name = "Quantity";
            // Column names match the keys the shared action handler reads: IssueCode, Price,
            // LastPrice and Quantity.
            dgv.Columns.AddRange(new DataGridViewColumn[] { issueCodeTextBoxColumn, priceTextBoxColumn, lastPricePriceTextBoxColumn, quantityTextBoxColumn });
            dgv.Rows.Add();
            DataGridViewRow newRow = dgv.Rows[0];
            // The code is trimmed here, unlike in DealInEvent, which sends the code field's text
            // as typed.
            newRow.Cells["IssueCode"].Value = issueCodeField.Text.Trim();
            newRow.Cells["Price"].Value = priceField.Value.ToString();//价格
            // The panel has no separate last-price input, so the LastPrice column also carries the
            // price field's value.
            newRow.Cells["LastPrice"].Value = priceField.Value.ToString();//最新价格
            newRow.Cells["Quantity"].Value = quantityField.Value.ToString() != null ? quantityField.Value.ToString() : "";//数量			
            // The single row is selected so a handler that reads the selected row finds it.
            dgv.Rows[0].Selected = true;
            return dgv;
        }

        /// <summary>
        /// 根据数据行和配置信息的数据配置控件显示
        /// </summary>
        /// <param name="currentSelectedRow"></param>
        /// <param name="actionReceiver"></param>
        public void setDatasValue(DataGridViewRow currentSelectedRow, ActionReceiver actionReceiver)
        {
            string issueCode = "";
            // The IssueCode mapping names the source column. For example "Table.IssueCode" becomes
            // "IssueCode" after the prefix is cut at the first dot.
            string tableIssueCodeFieldName = actionReceiver.FieldMap["IssueCode"].Param;
            if (tableIssueCodeFieldName.StartsWith("Table."))
            {
                int dotIndex = tableIssueCodeFieldName.IndexOf(".");
                if (dotIndex != -1)
                {
                    tableIssueCodeFieldName = tableIssueCodeFieldName.Substring(dotIndex + 1);
                }
            }
            // The empty row that stands in when no row is selected belongs to no grid and has no
            // cells, so the fields mapped from the table are left empty.
            if (currentSelectedRow.DataGridView != null && currentSelectedRow.DataGridView.Columns.Contains(tableIssueCodeFieldName) && currentSelectedRow.Cells[tableIssueCodeFieldName] != null
                        && currentSelectedRow.Cells[tableIssueCodeFieldName].Value != null)
            {
                // If the row has no such column or the cell is empty, issueCode stays "" and the
                // panel is reset with no code.
                issueCode = currentSelectedRow.Cells[tableIssueCodeFieldName].Value.ToString();
            }
            // The panel is reset and re-registered before the mapped fields are applied. Price and
            // quantity from the source row are written afterwards, so the reset does not wipe
            // them.
            issueCodeLostFocus(issueCode);
            foreach (StrategyMonitor.SMGui.Common.FieldMapField fieldMap in actionReceiver.FieldMap.Values)
            {
                string eventFieldName = fieldMap.Field;
                string eventFieldValue = fieldMap.Param;
                // A Param starting with "Table." names a column of the selected row. Any other
                // Param is used as a literal value. A mapping function is applied only to values
                // taken from the row.
                int dotIndex = fieldMap.Param.IndexOf(".");
                if (fieldMap.Param.StartsWith("Table."))
                {
                    if (dotIndex != -1)
                    {
                        string tableFieldName = fieldMap.Param.Substring(dotIndex + 1);
                        // A missing or empty cell gives an empty string, which the parses below
                        // turn into 0.
                        eventFieldValue = (currentSelectedRow.DataGridView != null && currentSelectedRow.Cells[tableFieldName] != null && currentSelectedRow.Cells[tableFieldName].Value != null) ? currentSelectedRow.Cells[tableFieldName].Value.ToString() : string.Empty;
                    }

                    if (fieldMap.Function != null)
                    {
                        switch (fieldMap.Function)
                        {
                            // Side and price-type conversions come from DTSTools; an unknown
                            // function name leaves the value unchanged.
                            case "GetReverseBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseBS(eventFieldValue);
                                break;
                            case "GetSameSidePriceTypeByBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetSameSidePriceTypeByBS(eventFieldValue);
                                break;
                            case "GetReverseSidePriceTypeByBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseSidePriceTypeByBS(eventFieldValue);
                                break;
                        }

                    }
                }

                if ("IssueCode" == eventFieldName)//合约代码
                {
                    // This can differ from the code already subscribed by issueCodeLostFocus
                    // above, because the field text is simply overwritten.
                    issueCodeField.Text = eventFieldValue;
                }
                else if ("OpenClose" == eventFieldName)//开平标识
                {
                }
                else if ("Price" == eventFieldName)//价格
                {
                    decimal tempDecimal = 0;
                    try
                    {
                        // If parsing fails, tempDecimal stays 0, so the price field shows "0".
                        tempDecimal = decimal.Parse(eventFieldValue);
                    }
                    catch { }
                    priceField.Value = tempDecimal.ToString();
                }
                else if ("Quantity" == eventFieldName)//数量
                {
                    // A quantity that fails to parse becomes 0, and a negative one is clamped to
                    // 0.
                    long tempLong = 0;
                    try
                    {
                        tempLong = long.Parse(eventFieldValue);
                    }
                    catch { }
                    long tempValue = tempLong;
                    // For example, "-100" gives 0 and "500" gives 500.
                    if (tempValue < 0) { quantityField.Value = 0; } else { quantityField.Value = tempValue; }
                }
            }
        }

        /// <summary>
        /// 根据数据行和配置信息的数据配置控件显示
        /// </summary>
        /// <param name="info"></param>
        /// <param name="actionReceiver"></param>
        public void setDatasValue(NodeInfo info, ActionReceiver actionReceiver)
        {
            string issueCode = "";
            string tableIssueCodeFieldName = actionReceiver.FieldMap["IssueCode"].Param;
            // The tree overload looks for a "Tree." prefix; "Tree.IssueCode" becomes "IssueCode".
            if (tableIssueCodeFieldName.StartsWith("Tree."))
            {
                int dotIndex = tableIssueCodeFieldName.IndexOf(".");
                if (dotIndex != -1)
                {
                    tableIssueCodeFieldName = tableIssueCodeFieldName.Substring(dotIndex + 1);
                }
            }
            // Values are read from the node message's FieldInfoDic; a missing key or null value
            // leaves issueCode empty.
            if (info.Msg.FieldInfoDic.ContainsKey(tableIssueCodeFieldName) && info.Msg.FieldInfoDic[tableIssueCodeFieldName].FieldValue != null)
            {
                issueCode = info.Msg.FieldInfoDic[tableIssueCodeFieldName].FieldValue.ToString();
            }
            // Same reset-then-apply order as the grid overload. Here "Tree." names a field of the
            // node message instead of a table column.
            issueCodeLostFocus(issueCode);
            foreach (StrategyMonitor.SMGui.Common.FieldMapField fieldMap in actionReceiver.FieldMap.Values)
            {
                string eventFieldName = fieldMap.Field;
                string eventFieldValue = fieldMap.Param;
                int dotIndex = fieldMap.Param.IndexOf(".");
                if (fieldMap.Param.StartsWith("Tree."))
                {
                    if (dotIndex != -1)
                    {
                        string treeFieldName = fieldMap.Param.Substring(dotIndex + 1);
                        // A field missing from the node message yields an empty string.
                        eventFieldValue = info.Msg.FieldInfoDic.ContainsKey(treeFieldName) && info.Msg.FieldInfoDic[treeFieldName].FieldValue != null ? info.Msg.FieldInfoDic[treeFieldName].FieldValue.ToString() : string.Empty;
                    }

                    if (fieldMap.Function != null)
                    {
                        switch (fieldMap.Function)
                        {
                            case "GetReverseBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseBS(eventFieldValue);
                                break;
                            case "GetSameSidePriceTypeByBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetSameSidePriceTypeByBS(eventFieldValue);
                                break;
                            case "GetReverseSidePriceTypeByBS":
                                eventFieldValue = StrategyMonitor.SMGui.Utils.DTSTools.GetReverseSidePriceTypeByBS(eventFieldValue);
                                break;
                        }

                    }
                }

                if ("IssueCode" == eventFieldName)//合约代码
                {
                    issueCodeField.Text = eventFieldValue;
                }
                else if ("OpenClose" == eventFieldName)//开平标识
                {
                }
                else if ("Price" == eventFieldName)//价格
                {
                    Decimal tempDecimal = 0;
                    try
                    {
                        tempDecimal = decimal.Parse(eventFieldValue);
                    }
                    catch { }
                    // The round trip through a string gives the same decimal as tempDecimal.
                    priceField.Value = decimal.Parse("" + tempDecimal).ToString();
                }
                else if ("Quantity" == eventFieldName)//数量
                {
                    // A quantity that fails to parse becomes 0, and a negative one is clamped to
                    // 0.
                    long tempLong = 0;
                    try
                    {
                        tempLong = long.Parse(eventFieldValue);
                    }
                    catch { }
                    // As in the price branch, the round trip through a string gives the same
                    // number.
                    long tempValue = long.Parse("" + tempLong);
                    if (tempValue < 0) { quantityField.Value = 0; } else { quantityField.Value = tempValue; }
                }
            }
        }


        private void RegisterSS()
        {
            // The account bean is cleared so available-to-buy falls to 0 until the new code's
            // account data arrives.
            this.accountInfoBean = null;
            // Market data is subscribed before account data; each call checks its own
            // configuration and may return without subscribing.
            NewRegisterEntryMarket();
            NewRegisterEntryAccount();
        }

        /// <summary>
        /// Subscribes to account figures for the current code. It returns without subscribing
        /// unless the account in-event and out-event are both configured and the workspace form
        /// handle exists.
        /// </summary>
        private void NewRegisterEntryAccount()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // The account subscription needs both the account in-event and, checked below, the
                // account out-event.
                if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent == null || !BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("StandardTraderEntryAccount"))
                {
                    return;
                }
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                if (!outEvents.ContainsKey("StandardTraderEntryAccount"))
                {
                    return;
                }
                IOEvent ioEvent = outEvents["StandardTraderEntryAccount"];
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(ioEvent.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(ioEvent.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(ioEvent.VersionID);
                string eventID = ioEvent.EventID;
                // The request key carries the issue code, so each code gets its own subscription.
                string reqEventKey = "IssueCode#" + this.currentIssueCode;
                // Only these five account fields are requested.
                List<string> fields = new List<string>();
                fields.Add("AvlibBuyCloseQty");
                fields.Add("AvlibFund");
                fields.Add("AvlibOpenatQty");
                fields.Add("AvlibSellCloseQty");
                fields.Add("IssueCode");
                SpecialInEvent specialInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["StandardTraderEntryAccount"];
                string inEventPortfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(specialInEvent.PortfolioID);
                string inEventStrategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(specialInEvent.StrategyID);
                string inEventVersionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(specialInEvent.VersionID);
                string inEventEventID = specialInEvent.EventID;
                // In SS mode, this bean passes the in-event IDs and the current code along with
                // the registration; the Lua branch does not use it.
                LuaFrameWork.ControlSSInstance.ControlSSBean controlSSBean = new LuaFrameWork.ControlSSInstance.ControlSSBean();
                controlSSBean.InEventPortfolioID = inEventPortfolioID;
                controlSSBean.InEventStrategyID = inEventStrategyID;
                controlSSBean.InEventVersionID = inEventVersionID;
                controlSSBean.InEventEventID = inEventEventID;
                controlSSBean.InEventCharDic["IssueCode"] = this.currentIssueCode;
                // The run mode picks the dispatcher: DTSServerRunSS registers with the out-event
                // dispatcher and queries, and any other mode uses the Lua data dispatcher.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, reqEventKey, guid, ref entryAccountRequestID, fields, this, false, controlSSBean);
                    StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo registSSInfo = new StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo();
                    registSSInfo.portfolioID = portfolioID;
                    registSSInfo.strategyID = strategyID;
                    registSSInfo.versionID = versionID;
                    registSSInfo.eventID = eventID;
                    // QuerySS follows the registration so the listener exists before the query's
                    // reply comes back.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
                }
                else
                {
                    // In Lua mode, the previous request ID is unregistered first.
                    // RegistEventListener then writes the new ID through ref, and RequestLuaData
                    // asks for an immediate snapshot.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, entryAccountRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, reqEventKey, this.guid, ref entryAccountRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, entryAccountRequestID);
                }

            }
        }

        /// <summary>
        /// Subscribes to the five-level quotes, limits and last price for the current code. It
        /// requires the market out-event and the workspace form handle.
        /// </summary>
        private void NewRegisterEntryMarket()
        {

            if (BaseForm.GetSystemDataHandler(guid) != null)
            {

                // Without the market out-event, no quote subscription is made and the labels stay
                // at "-".
                if (!outEvents.ContainsKey("StandardTraderEntryMarket"))
                {
                    return;
                }
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                IOEvent ioEvent = outEvents["StandardTraderEntryMarket"];
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(ioEvent.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(ioEvent.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(ioEvent.VersionID);
                string eventID = ioEvent.EventID;
                // Uses the same "IssueCode#" key form as the account subscription.
                string reqEventKey = "IssueCode#" + this.currentIssueCode;
                List<string> fields = new List<string>();
                // Requested quote fields: code and name, five bid and ask price and quantity
                // levels, totals, last price, limits and a few others; the panel displays only
                // some of them.
                fields.Add("IssueCode");
                fields.Add("IssueName");
                fields.Add("totalAskQty");
                fields.Add("AskPrice_1");
                fields.Add("AskPrice_2");
                fields.Add("AskPrice_3");
                fields.Add("AskPrice_4");
                fields.Add("AskPrice_5");
                fields.Add("AskQty_1");
                fields.Add("AskQty_2");
                fields.Add("AskQty_3");
                fields.Add("AskQty_4");
                fields.Add("AskQty_5");
                fields.Add("BidPrice_1");
                fields.Add("BidPrice_2");
                fields.Add("BidPrice_3");
                fields.Add("BidPrice_4");
                fields.Add("BidPrice_5");
                fields.Add("BidQty_1");
                fields.Add("BidQty_2");
                fields.Add("BidQty_3");
                fields.Add("BidQty_4");
                fields.Add("BidQty_5");
                fields.Add("totalBidQty");
                fields.Add("LastPrice");
                fields.Add("UpperLimitPrice");
                fields.Add("LowerLimitPrice");
                fields.Add("Volume");
                fields.Add("AdjustedLNC");
                fields.Add("UpDown");


                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    // The market registration passes no ControlSSBean, unlike the account one.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, reqEventKey, guid, ref entryMarketRequestID, fields, this, false, null);
                    StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo registSSInfo = new StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo();
                    registSSInfo.portfolioID = portfolioID;
                    registSSInfo.strategyID = strategyID;
                    registSSInfo.versionID = versionID;
                    registSSInfo.eventID = eventID;
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
                }
                else
                {
                    // The old listener is removed before registering so that repeated code changes
                    // do not stack listeners. The ref updates entryMarketRequestID for routing in
                    // UpdateDGV.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, entryMarketRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, reqEventKey, this.guid, ref entryMarketRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, entryMarketRequestID);
                }

            }
        }

        /// <summary>
        /// Required by IEventListener; this panel takes its data only through OnSSEventMessage and
        /// SendDataToDisplay.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // The check is on TraderPnl, which is also the control that BeginInvoke runs
                // through.
                if (this.TraderPnl.IsHandleCreated)
                {
                    // Messages can arrive off the UI thread, so the update is marshalled with
                    // BeginInvoke. Until the panel's handle exists, messages are dropped, not
                    // queued.
                    this.TraderPnl.BeginInvoke(new UpdateDlgDelegate(UpdateDGV), new object[] { ssMsgContainer });
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }
        }

        private void UpdateDGV(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // The request ID selects the handler; an ID matching neither subscription is
                // ignored.
                int requestID = ssMsgContainer.RequestID;
                // When CheckDataMatch is true, the message goes to the pure-Lua path. That path
                // builds field info from the message itself instead of the shared
                // EventFieldInfoDic registry.
                bool checkMatch = DTSTools.CheckDataMatch(requestID, guid);
                if (checkMatch)
                {
                    SubUpdateDGV4PureLua(ssMsgContainer);
                    return;
                }
                // The registry entry is checked before dispatch because UpdateControlIssueMarket
                // and UpdateControlAccount index EventFieldInfoDic directly, which throws on a
                // missing key.
                if (requestID == entryMarketRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    // The stored field ID is passed, which equals requestID in this branch.
                    UpdateControlIssueMarket(entryMarketRequestID, ssMsgContainer);
                }
                else if (requestID == entryAccountRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                {
                    UpdateControlAccount(entryAccountRequestID, ssMsgContainer);
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateDGV", ex);
            }
        }

        /// <summary>
        /// 更新数据到窗口
        /// </summary>
        /// <param name="ssMsgContainer"></param>
        private void SubUpdateDGV4PureLua(SSMessageContainer ssMsgContainer)
        {
            // Routing example: an ID of 0 whose event ID equals the account out-event's is mapped
            // to the account ID; any other 0 is treated as market data.
            int pRequestID = ssMsgContainer.RequestID;
            // A pure-Lua message carries request ID 0, so the account's is told from the market's
            // by its event ID.
            if (pRequestID == 0 && outEvents != null && outEvents.ContainsKey("StandardTraderEntryAccount") && outEvents["StandardTraderEntryAccount"].EventID == ssMsgContainer.EventID)
            {
                pRequestID = entryAccountRequestID;
            }
            // 行情
            if (pRequestID == 0 || pRequestID == entryMarketRequestID)
            {
                // The market path still checks the bean's code against currentIssueCode.
                UpdateControlIssueMarket4PureLua(entryMarketRequestID, ssMsgContainer);
            }
            // 账户
            else if (pRequestID == 0 || pRequestID == entryAccountRequestID)
            {
                UpdateControlAccount4PureLua(entryAccountRequestID, ssMsgContainer);
            }
        }

        /// <summary>
        /// Attaches the hover handlers that show each quantity label's raw Tag as a tooltip; the
        /// constructor calls it once.
        /// </summary>
        public void SetVirtualData()
        {

            AskQty_1Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            AskQty_1Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            AskQty_2Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            AskQty_2Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            AskQty_3Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            AskQty_3Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            AskQty_3Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            AskQty_4Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            AskQty_4Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            AskQty_5Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            AskQty_5Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            BidQty_1Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            BidQty_1Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            BidQty_2Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            BidQty_2Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            BidQty_3Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            BidQty_3Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            BidQty_4Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            BidQty_4Lbl.MouseEnter += new EventHandler(label_MouseEnter);
            BidQty_5Lbl.MouseLeave += new EventHandler(label_MouseLeave);
            BidQty_5Lbl.MouseEnter += new EventHandler(label_MouseEnter);

        }
        /// <summary>
        /// One tooltip instance is shared by all quantity labels.
        /// </summary>
        ToolTip Qty_Tip = new ToolTip();
        private void label_MouseLeave(object sender, EventArgs e)
        {
            Label lb = sender as Label;

            // Hides the tooltip for the label the mouse left.
            Qty_Tip.Hide(lb);
        }

        /// <summary>
        /// The tooltip shows the full quantity stored in Tag. It is skipped while the Tag is null,
        /// which is the state after a code change.
        /// </summary>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            Label lb = sender as Label;
            if (lb.Tag != null)
            {
                Qty_Tip.Show(lb.Tag.ToString(), lb);
            }
        }


        /// <summary>
        /// Looks up the registered field list for the request and passes it, with the message, to
        /// the shared update.
        /// </summary>
        private void UpdateControlIssueMarket(int requestID, SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo ssEventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
            SubUpdateControlIssueMarket(ssEventFieldInfo, ssMsgContainer);
        }

        private void SubUpdateControlIssueMarket(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // createPriceInfoBean may return null, in which case nothing on the panel changes.
            PriceInfoBean bean = steControl.createPriceInfoBean(ssEventFieldInfo, ssMsgContainer);
            // Messages for an issue code other than the current one are dropped, so a late reply
            // for the previous code cannot overwrite the panel after the user has switched codes.
            if (bean != null && this.currentIssueCode == bean.IssueCode)
            {
                // Price strings are shown exactly as the bean carries them; only the quantities
                // are shortened.
                this.AskPrice_1Lbl.Text = bean.AskPrice_1;
                this.AskPrice_2Lbl.Text = bean.AskPrice_2;
                this.AskPrice_3Lbl.Text = bean.AskPrice_3;
                this.AskPrice_4Lbl.Text = bean.AskPrice_4;
                this.AskPrice_5Lbl.Text = bean.AskPrice_5;

                // Each Tag keeps the full raw quantity for the hover tooltip, while Text shows the
                // shortened form from formatValue.
                this.AskQty_1Lbl.Tag = bean.AskQty_1;
                this.AskQty_2Lbl.Tag = bean.AskQty_2;
                this.AskQty_3Lbl.Tag = bean.AskQty_3;
                this.AskQty_4Lbl.Tag = bean.AskQty_4;
                this.AskQty_5Lbl.Tag = bean.AskQty_5;

                this.AskQty_1Lbl.Text = formatValue(bean.AskQty_1);
                this.AskQty_2Lbl.Text = formatValue(bean.AskQty_2);
                this.AskQty_3Lbl.Text = formatValue(bean.AskQty_3);
                this.AskQty_4Lbl.Text = formatValue(bean.AskQty_4);
                this.AskQty_5Lbl.Text = formatValue(bean.AskQty_5);

                this.BidPrice_1Lbl.Text = bean.BidPrice_1;
                this.BidPrice_2Lbl.Text = bean.BidPrice_2;
                this.BidPrice_3Lbl.Text = bean.BidPrice_3;
                this.BidPrice_4Lbl.Text = bean.BidPrice_4;
                this.BidPrice_5Lbl.Text = bean.BidPrice_5;

                this.BidQty_1Lbl.Tag = bean.BidQty_1;
                this.BidQty_2Lbl.Tag = bean.BidQty_2;
                this.BidQty_3Lbl.Tag = bean.BidQty_3;
                this.BidQty_4Lbl.Tag = bean.BidQty_4;
                this.BidQty_5Lbl.Tag = bean.BidQty_5;

                this.BidQty_1Lbl.Text = formatValue(bean.BidQty_1);
                this.BidQty_2Lbl.Text = formatValue(bean.BidQty_2);
                this.BidQty_3Lbl.Text = formatValue(bean.BidQty_3);
                this.BidQty_4Lbl.Text = formatValue(bean.BidQty_4);
                this.BidQty_5Lbl.Text = formatValue(bean.BidQty_5);

                // The last price shown here is also the source of the one-time price seeding
                // below.
                this.LastPriceLbl.Text = bean.LastPrice;
                this.UpperLimitPriceLbl.Text = bean.UpperLimitPrice;
                this.LowerLimitPriceLbl.Text = bean.LowerLimitPrice;
                // The code field is not touched; only the name shown next to it is updated.
                this.issueNameField.Text = bean.IssueName;
                // The price field is seeded from the last price only once per issue code. Later
                // ticks leave a price the user typed or clicked untouched. issueCodeLostFocus
                // clears the flag for the next code. If the last price does not parse, the seeded
                // price is 0.
                if (!this.pricevalueFlag)
                {
                    pricevalueFlag = true;
                    decimal tempDecimal = 0;
                    try
                    {
                        tempDecimal = decimal.Parse(this.LastPriceLbl.Text);
                    }
                    catch { }
                    priceField.Value = tempDecimal.ToString();
                }
            }
        }

        /// <summary>
        /// Used when the message bypassed the registry, so the field list is rebuilt from the
        /// message.
        /// </summary>
        private void UpdateControlIssueMarket4PureLua(int requestID, SSMessageContainer ssMsgContainer)
        {
            // The field list is taken from the keys of the message, so only fields it actually
            // carries are known to the bean builder.
            SSEventFieldInfo ssEventFieldInfo = GetSSEventFieldInfoBySSMsg(ssMsgContainer);
            SubUpdateControlIssueMarket(ssEventFieldInfo, ssMsgContainer);
        }

        /// <summary>
        /// An empty message gives an empty field list, which is passed to the bean builders
        /// unchanged.
        /// </summary>
        private SSEventFieldInfo GetSSEventFieldInfoBySSMsg(SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo ssEventFieldInfo = new SSEventFieldInfo();
            foreach (string fieldName in ssMsgContainer.FieldInfoDic.Keys)
            {
                ssEventFieldInfo.FieldNameList.Add(fieldName);
            }
            return ssEventFieldInfo;
        }

        /// <summary>
        /// Same registry lookup as the market path, for account messages.
        /// </summary>
        private void UpdateControlAccount(int requestID, SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo ssEventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
            SubUpdateControlAccount(ssEventFieldInfo, ssMsgContainer);
        }

        private void SubUpdateControlAccount(SSEventFieldInfo ssEventFieldInfo, SSMessageContainer ssMsgContainer)
        {
            // A null bean also replaces the stored one, so the next price change shows 0
            // available-to-buy while both fields keep their last figures.
            this.accountInfoBean = steControl.createAccountInfoBean(ssEventFieldInfo, ssMsgContainer);
            if (this.accountInfoBean != null)
            {
                // Available-to-buy text and Tag are filled from the account bean. The Tag keeps
                // the unformatted number for the quantity checks and clicks. A value that does not
                // parse displays as empty under the "#,###,###" format, since that format prints
                // nothing for 0.
                string calculateAvailableOpenStock = this.traderEntry.calculateAvailableOpenStock(this.accountInfoBean.AvlibOpenatQty);
                long tempOpenatQty = 0;
                try
                {
                    tempOpenatQty = long.Parse(calculateAvailableOpenStock);
                }
                catch { }
                this.availableOpenField.Tag = calculateAvailableOpenStock;
                // Example: "1234567" is shown as "1,234,567" while Tag keeps "1234567".
                this.availableOpenField.Text = tempOpenatQty.ToString("#,###,###");

                // Available-to-sell is the buy-close quantity plus the sell-close quantity.
                string availableCloseStock = this.traderEntry.addTwoDecimal(this.accountInfoBean.AvlibBuyCloseQty, this.accountInfoBean.AvlibSellCloseQty).ToString();
                long tempCloseQty = 0;
                try
                {
                    tempCloseQty = long.Parse(availableCloseStock);
                }
                catch { }
                this.availableCloseField.Tag = availableCloseStock;
                this.availableCloseField.Text = tempCloseQty.ToString("#,###,###");
            }
        }

        private void UpdateControlAccount4PureLua(int requestID, SSMessageContainer ssMsgContainer)
        {
            SSEventFieldInfo ssEventFieldInfo = GetSSEventFieldInfoBySSMsg(ssMsgContainer);
            SubUpdateControlAccount(ssEventFieldInfo, ssMsgContainer);
        }

        /// <summary>
        /// Signature BeginInvoke uses to run UpdateDGV on the UI thread.
        /// </summary>
        private delegate void UpdateDlgDelegate(SSMessageContainer ssMsgContainer);

        /// <summary>
        /// Set by the host that places the panel on a tab; dealPopupWindow and ShowPanel use them.
        /// </summary>
        public DTSTabPage PanelDTSTabPage { get { return this.panelDTSTabPage; } set { this.panelDTSTabPage = value; } }
        public DTSTabControl PanelDTSTabControl { get { return this.panelDTSTabControl; } set { this.panelDTSTabControl = value; } }


        private void initPopupForm()
        {
            popupForm.ShowIcon = false;
            // The form scales by font from a 6 x 12 base, with a 460 x 330 client area.
            popupForm.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            popupForm.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            popupForm.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            popupForm.Text = this.layInformation.LayName;
            popupForm.ClientSize = new System.Drawing.Size(460, 330);
            // The floating form stays above other windows, centred on screen, without minimise or
            // maximise boxes.
            popupForm.TopMost = true;
            popupForm.MaximizeBox = false;
            popupForm.MinimizeBox = false;
            popupForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            // Closing the floating form is routed back into dealPopupWindow.
            popupForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(Popup_Dialog_FormClosing);
        }
        /// <summary>
        /// Created with the panel and reused every time the panel pops out; Dispose releases it.
        /// </summary>
        Form popupForm = new Form();
        private void popupWindowLabel_Click(object sender, EventArgs e)
        {
            // Each click toggles between popped out and docked.
            this.dealPopupWindow();
        }
        private void Popup_Dialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close button therefore docks the panel back instead of closing.
            this.dealPopupWindow();
            // Closing the popup is cancelled and turned into a pop-in, so the form is hidden and
            // reused instead of destroyed.
            e.Cancel = true;
        }

        /// <summary>
        /// Moves the trading panel between this control and a top-most floating form, hiding or
        /// restoring the tab page to match. It does nothing until both tab references are set.
        /// </summary>
        private void dealPopupWindow()
        {
            if (panelDTSTabPage == null)
            {
                return;
            }
            if (panelDTSTabControl == null)
            {
                return;
            }

            if (this.popupWindowFlag)
            {
                this.popupWindowLabel.Image = global::LuaFrameWork.Properties.Resources.popup;
                this.popupForm.Visible = false;
                // The tab page is shown again before the panel returns to this control.
                this.panelDTSTabControl.ShowTabPages(panelDTSTabPage.Index);
                // Adding TraderPnl here takes it back from the popup form, because a control has
                // only one parent.
                this.Controls.Add(this.TraderPnl);
            }
            else
            {
                this.popupWindowLabel.Image = global::LuaFrameWork.Properties.Resources.popdown;
                // The tab page is hidden while the panel floats, so it is not shown twice.
                this.panelDTSTabControl.HideTabPages(panelDTSTabPage.Index);
                this.TraderPnl.BorderStyle = BorderStyle.FixedSingle;
                this.popupForm.Controls.Add(this.TraderPnl);
                // Show is called on the same form instance each time it pops out.
                this.popupForm.Show();
            }

            // The flag flips only after a complete move, and not when the early returns above are
            // taken.
            this.popupWindowFlag = !this.popupWindowFlag;
        }

        /// <summary>
        /// When popped out, the panel is brought up by focusing the floating form; otherwise its
        /// tab page is shown.
        /// </summary>
        public void ShowPanel()
        {
            if (popupWindowFlag)
            {
                // Focus on the floating form brings the panel forward while it is popped out.
                this.popupForm.Focus();
            }
            else
            {
                // Without a tab control nothing is shown.
                if (panelDTSTabControl != null) panelDTSTabControl.ShowTabPages(this.panelDTSTabPage.Index);

            }
        }
        /// <summary>
        /// Resets every figure to "-" or 0 before the new code's data arrives. Stale prices and
        /// available quantities from the previous code therefore cannot be clicked into an order.
        /// </summary>
        private void issueCodeLostFocus(string issueCode)
        {
            // Lets the first market update for the new code seed the price field again.
            pricevalueFlag = false;
            this.AskPrice_1Lbl.Text = "-";
            this.AskPrice_2Lbl.Text = "-";
            this.AskPrice_3Lbl.Text = "-";
            this.AskPrice_4Lbl.Text = "-";
            this.AskPrice_5Lbl.Text = "-";

            this.AskQty_1Lbl.Text = "-";
            this.AskQty_2Lbl.Text = "-";
            this.AskQty_3Lbl.Text = "-";
            this.AskQty_4Lbl.Text = "-";
            this.AskQty_5Lbl.Text = "-";

            this.AskQty_1Lbl.Tag = null;
            this.AskQty_2Lbl.Tag = null;
            this.AskQty_3Lbl.Tag = null;
            this.AskQty_4Lbl.Tag = null;
            this.AskQty_5Lbl.Tag = null;

            this.BidPrice_1Lbl.Text = "-";
            this.BidPrice_2Lbl.Text = "-";
            this.BidPrice_3Lbl.Text = "-";
            this.BidPrice_4Lbl.Text = "-";
            this.BidPrice_5Lbl.Text = "-";

            this.BidQty_1Lbl.Text = "-";
            this.BidQty_2Lbl.Text = "-";
            this.BidQty_3Lbl.Text = "-";
            this.BidQty_4Lbl.Text = "-";
            this.BidQty_5Lbl.Text = "-";

            this.BidQty_1Lbl.Tag = null;
            this.BidQty_2Lbl.Tag = null;
            this.BidQty_3Lbl.Tag = null;
            this.BidQty_4Lbl.Tag = null;
            this.BidQty_5Lbl.Tag = null;

            this.LastPriceLbl.Text = "-";
            this.UpperLimitPriceLbl.Text = "-";
            this.LowerLimitPriceLbl.Text = "-";
            this.issueNameField.Text = "";
            // The price field is reset through Text here, while other code sets it through Value.
            this.priceField.Text = "0.00";
            this.quantityField.Value = 0;
            // Tags reset to "0" so a buy or sell is refused until account figures for the new code
            // arrive.
            this.availableOpenField.Text = "0";
            this.availableOpenField.Tag = "0";
            this.availableCloseField.Text = "0";
            this.availableCloseField.Tag = "0";

            // The price field's decimal places are set for the new code first, because the unit
            // button state and checkUnitSetting below both depend on them.
            traderEntry.DealSpinerRelyTextBox(issueCode, priceField, this.guid);
            // Example: a code with 2 decimal places disables the unit button at "分"; one with 3
            // enables it and starts at the 0.001 "厘" step.
            if (priceField.DecimalPlaces <= 2)
            {
                unitSettingBtn.Enabled = false;
                unitSettingLiFlag = false;

            }
            else
            {
                unitSettingBtn.Enabled = true;
                unitSettingLiFlag = true;
            }
            checkUnitSetting();
            // The old request IDs are unregistered while currentIssueCode still names the old
            // code. The new code is then stored and registered, and the registration keys its
            // requests on that stored value.
            lock (CallBackClass.EventFieldInfoDic)
            {
                CallBackClass.RemoveEventFieldInfo(entryMarketRequestID, this);
                CallBackClass.RemoveEventFieldInfo(entryAccountRequestID, this);
            }
            this.currentIssueCode = issueCode;
            // RegisterSS reads currentIssueCode, so this assignment must come first.
            RegisterSS();

        }

        private void issueCodeField_Leave(object sender, EventArgs e)
        {
            // Each time the field loses focus, even with an unchanged code, the panel is reset and
            // subscribed again.
            string issueCode = this.issueCodeField.Text.Trim();
            issueCodeLostFocus(issueCode);

        }

        /// <summary>
        /// The toggle only changes the step when the price has 3 or more decimal places.
        /// </summary>
        private void unitSettingBtn_Click(object sender, EventArgs e)
        {
            // The flag flips even below 3 decimal places, but checkUnitSetting then ignores it.
            unitSettingLiFlag = !unitSettingLiFlag;
            checkUnitSetting();
        }

        /// <summary>
        /// Below 3 decimal places the button reads "分" and the step is left as it is. At 3 or more,
        /// the flag switches between a 0.001 step ("厘") and a 0.01 step ("分").
        /// </summary>
        private void checkUnitSetting()
        {
            if (priceField.DecimalPlaces < 3)
            {
                unitSettingBtn.Text = "分";
            }
            else if (priceField.DecimalPlaces >= 3)
            {
                if (unitSettingLiFlag)
                {
                    unitSettingBtn.Text = "厘";
                    // Example: a price of 10.123 steps to 10.124 on the up arrow in 厘 mode, and to
                    // 10.133 in 分 mode.
                    priceField.UpDownStep = 0.001M;
                }
                else
                {
                    unitSettingBtn.Text = "分";
                    priceField.UpDownStep = 0.01M;
                }
            }
        }

        /// <summary>
        /// Recomputes available-to-buy whenever the price text changes. Without an account bean, it
        /// falls back to 0, which makes every buy fail the quantity check.
        /// </summary>
        private void priceField_ValueChanged(object sender, EventArgs e)
        {
            if (accountInfoBean != null)
            {
                // The same computation as the account update, repeated so the figure follows each
                // price edit.
                string calculateAvailableOpenStock = this.traderEntry.calculateAvailableOpenStock(this.accountInfoBean.AvlibOpenatQty);
                long tempOpenatQty = 0;
                try
                {
                    tempOpenatQty = long.Parse(calculateAvailableOpenStock);
                }
                catch { }
                this.availableOpenField.Tag = calculateAvailableOpenStock;
                // The "#,###,###" format prints nothing for 0, so a zero result shows as an empty
                // field while Tag keeps the raw value.
                this.availableOpenField.Text = tempOpenatQty.ToString("#,###,###");
            }
            else
            {
                // Text and Tag are both reset to "0" while no account figures exist.
                this.availableOpenField.Text = "0";
                this.availableOpenField.Tag = "0";
            }
        }

        private void buyBtn_Click(object sender, EventArgs e)
        {
            // With the round-lot box checked, the quantity is rounded up to the next 100. For
            // example, 250 becomes 300 and 301 becomes 400. The rounding happens before the lot
            // and limit checks.
            if (checkBoxCheckBuyQuantity.Checked && this.quantityField.Value % 100 != 0)
            {
                // The rounded value is written back into the field, so the user sees the quantity
                // that will be sent.
                this.quantityField.Value = Math.Ceiling(this.quantityField.Value / 100) * 100;
            }

            // The quantity is compared as a string, so the checks below work on its printed form.
            string quantity = this.quantityField.Value + "";
            // A zero or empty quantity is refused and focus returns to the quantity field.
            if (quantity == null || quantity.Trim() == "" || quantity.Trim() == "0")
            {
                BaseMessageBox.Show("数量不能为空，并且要大于0！");
                this.quantityField.Focus();
                return;
            }
            // The quantity must be a whole number ending in "00", so 1200 passes while 1250 and
            // 0.5 fail.
            if (quantity.IndexOf(".") >= 0 || !quantity.EndsWith("00"))
            {
                BaseMessageBox.Show("买入的数量要为１００的整数倍！");
                return;
            }
            long tempQuantity = 0;
            try
            {
                // A parse failure counts as 0, which cannot exceed any limit.
                tempQuantity = long.Parse(quantity);
            }
            catch { tempQuantity = 0; }
            long tempQty = 0;
            try
            {
                // The limit comes from the Tag, which holds the raw number, not from the
                // comma-formatted Text. A missing or unparseable Tag counts as 0 and blocks the
                // buy.
                tempQty = long.Parse(this.availableOpenField.Tag.ToString());
            }
            catch { tempQty = 0; }
            // Example: 400 against an available 300 is refused, while 300 against 300 passes.
            if (tempQuantity > tempQty)
            {
                BaseMessageBox.Show("买入数量不能大于可买数量！");
                return;
            }
            // The buy side is sent as "3"; the sell button sends "1".
            buySellOperate("3");//买
        }

        private void sellBtn_Click(object sender, EventArgs e)
        {
            // Sell applies the same empty-or-zero check as buy, without the rounding or
            // multiple-of-100 rules.
            string quantity = this.quantityField.Value + "";
            if (quantity == null || quantity.Trim() == "" || quantity.Trim() == "0")
            {
                BaseMessageBox.Show("数量不能为空，并且要大于0！");
                this.quantityField.Focus();
                return;
            }
            long tempQuantity = 0;
            try
            {
                tempQuantity = long.Parse(quantity);
            }
            catch { tempQuantity = 0; }
            long tempQty = 0;
            try
            {
                // The limit comes from the raw Tag. A missing or unparseable value counts as 0 and
                // blocks the sale. Selling has no round-lot rule.
                tempQty = long.Parse(this.availableCloseField.Tag.ToString());
            }
            catch { tempQty = 0; }
            // The sell quantity may equal the available-to-sell figure but not exceed it.
            if (tempQuantity > tempQty)
            {
                BaseMessageBox.Show("卖出数量不能大于可卖数量！");
                return;
            }
            buySellOperate("1");//卖
        }

        private void buySellOperate(string buySell)
        {
            // The code, quantity and price are checked again here, since the buttons do not check
            // the code or the price.
            string issueCode = this.issueCodeField.Text;
            if (issueCode == null || issueCode.Trim() == "")
            {
                BaseMessageBox.Show("证券代码不能为空！");
                this.issueCodeField.Focus();
                return;
            }
            string quantity = this.quantityField.Value + "";
            if (quantity == null || quantity.Trim() == "" || quantity.Trim() == "0")
            {
                BaseMessageBox.Show("数量不能为空，并且要大于0！");
                this.quantityField.Focus();
                return;
            }
            string price = this.priceField.Value.ToString();
            // Only an empty price or one that parses to 0 is refused, so "0.00" fails and "10.50"
            // passes.
            if (price == null || price.Trim() == "" || (decimal.TryParse(price, out decimal priceValue) && priceValue == 0))
            {
                BaseMessageBox.Show("价钱不能为空，并且要大于0！");
                this.priceField.Focus();
                return;
            }
            // With the confirm box checked, the order is sent without the Yes/No dialog.
            if (confirmCheckBox.Checked)
            {
                DealInEvent(buySell);
                return;
            }
            string buySellString = "买";
            if ("3" == buySell)
            {
                buySellString = "买";
            }
            else if ("1" == buySell)
            {
                buySellString = "卖";
            }
            // Example text: "下单： ABC   买  300股  价格：10.50".
            string confirmContent = "下单： " + issueCode + "   " + buySellString + "  " + quantity + "股  价格：" + price;
            // The dialog appends the configured confirm text from the order in-event, when one is
            // configured.
            if (specialInEvent != null)
            {
                confirmContent += "\n\n" + specialInEvent.ConfirmText;
            }
            // Only Yes sends the order; any other answer leaves the panel unchanged.
            DialogResult result = BaseMessageBox.Show(confirmContent, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                DealInEvent(buySell);
            }
        }

        private void DealInEvent(string buySell)
        {
            // The in-event carries five attributes: IssueCode, BuySell, OpenClose, Quantity and
            // Price.
            Dictionary<string, string> inAttrs = new Dictionary<string, string>();
            // The code is sent as typed, without trimming.
            string issueCode = this.issueCodeField.Text;
            inAttrs["IssueCode"] = issueCode;
            inAttrs["BuySell"] = buySell;
            // Buy ("3") is sent with OpenClose "0"; every other side is sent with "1".
            string openClose = "1";
            if ("3" == buySell)
            {
                openClose = "0";
            }
            else
            {
                openClose = "1";
            }
            inAttrs["OpenClose"] = openClose;
            string quantity = this.quantityField.Value + "";
            inAttrs["Quantity"] = quantity;
            // The price is sent as the price field's current value string.
            string price = this.priceField.Value.ToString();
            inAttrs["Price"] = price;
            // The server run mode chooses the route: DTSServerRunSS goes through DTSTools with the
            // configured portfolio, strategy and version, and any other mode sends the in-event
            // through the Lua dispatcher.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
            {
                // DTSServerRunSS mode passes the portfolio, strategy and version IDs resolved in
                // inEventInfoConfig.
                DTSTools.DealInEvent(inEventInfo.PortfolioID, inEventInfo.StrategyID, inEventInfo.VersionID, inEventInfo.EventID, inAttrs);
            }
            else
            {
                // Other modes pass only the event ID and attributes to the Lua dispatcher.
                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(inEventInfo.EventID, inAttrs);
            }
        }

        /// <summary>
        /// The field type is read from the native message, and the string is converted to match.
        /// Unparseable numbers are written as 0. Types other than int, double, char and string are
        /// not written.
        /// </summary>
        private void setValuetoEvent(int handle, string fieldName, string value)
        {
            int type = 0;
            int len = 0;
            // getFieldAttr fills type and len through ref; only type decides how the value is
            // written.
            LuaFrameWork.SystemFile.MethodFormCppDll.getFieldAttr(handle, fieldName, ref type, ref len);
            switch (type)
            {
                case (int)MessageBodyDefine.MESSGE_FIELD_TYPE.MESSAGE_INT:
                    int valueToInt = 0;
                    int.TryParse(value, out valueToInt);
                    LuaFrameWork.SystemFile.MethodFormCppDll.setIntField(handle, fieldName, valueToInt);
                    break;
                case (int)MessageBodyDefine.MESSGE_FIELD_TYPE.MESSAGE_DOUBLE:
                    double valueToDouble = 0;
                    double.TryParse(value, out valueToDouble);
                    LuaFrameWork.SystemFile.MethodFormCppDll.setDoubleField(handle, fieldName, valueToDouble);
                    break;
                case (int)MessageBodyDefine.MESSGE_FIELD_TYPE.MESSAGE_CHAR:
                case (int)MessageBodyDefine.MESSGE_FIELD_TYPE.MESSAGE_STRING:
                    // Char and string fields are both written as text with setCharField.
                    LuaFrameWork.SystemFile.MethodFormCppDll.setCharField(handle, fieldName, value);
                    break;
            }
        }

        /// <summary>
        /// Enter moves focus along code, price, quantity and then the buy button; other keys pass
        /// through.
        /// </summary>
        private void issueCodeField_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.priceField.Focus();
            }
        }

        /// <summary>
        /// The read-only name field also sends Enter on to the price field.
        /// </summary>
        private void issueNameField_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.priceField.Focus();
            }
        }
        private void priceField_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.quantityField.Focus();
            }
        }

        /// <summary>
        /// Enter in the quantity field moves focus to the buy button; a second Enter presses it.
        /// </summary>
        private void quantityField_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.buyBtn.Focus();
            }
        }

        private void sellBtn_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // KeyValue 9 is the Tab key. Tabbing off the sell button moves focus to the centre
            // panel.
            if (e.KeyValue == (int)Keys.Tab)
            {
                this.centerPnl.Focus();
            }
        }
        #region

        /// <summary>
        /// Clicking a price label copies its figure into the price field. A "-" placeholder or
        /// other unparseable text sets the price to 0.
        /// </summary>
        private void AskPrice_1Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.AskPrice_1Lbl.Text);
            }
            catch { }
            // Setting Value changes the inner text, which fires priceField_ValueChanged and
            // refreshes available-to-buy.
            this.priceField.Value = tempDecimal.ToString();
        }

        private void AskPrice_2Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.AskPrice_2Lbl.Text);
            }
            catch { }
            // Same as the first ask level; each price label reads only its own text.
            this.priceField.Value = tempDecimal.ToString();
        }

        private void AskPrice_3Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.AskPrice_3Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void AskPrice_4Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.AskPrice_4Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void AskPrice_5Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.AskPrice_5Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void BidPrice_1Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.BidPrice_1Lbl.Text);
            }
            catch { }
            // Bid levels behave like ask levels: the label text is parsed and copied into the
            // price field.
            this.priceField.Value = tempDecimal.ToString();
        }

        private void BidPrice_2Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.BidPrice_2Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void BidPrice_3Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.BidPrice_3Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void BidPrice_4Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.BidPrice_4Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        private void BidPrice_5Lbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.BidPrice_5Lbl.Text);
            }
            catch { }
            this.priceField.Value = tempDecimal.ToString();
        }

        /// <summary>
        /// 涨停板
        /// </summary>
        private void UpperLimitPriceLbl_Click(object sender, System.EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.UpperLimitPriceLbl.Text);
            }
            catch { }
            // Example: a limit label showing "11.00" sets the price to 11.00, and "-" sets it to
            // 0.
            this.priceField.Value = tempDecimal.ToString();
        }
        /// <summary>
        /// 跌停板
        /// </summary>
        private void LowerLimitPriceLbl_Click(object sender, System.EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.LowerLimitPriceLbl.Text);
            }
            catch { }
            // Same parse-or-zero rule as the upper limit.
            this.priceField.Value = tempDecimal.ToString();
        }

        /// <summary>
        /// Clicking an available figure copies its raw Tag value into the quantity field.
        /// Unparseable values become 0, and negative values are clamped to 0.
        /// </summary>
        private void availableCloseField_Click(object sender, EventArgs e)
        {
            long tempQty = 0;
            try
            {
                // The Tag, not the comma-formatted Text, is parsed, so "1,234" on screen still
                // gives 1234 from a Tag of "1234".
                tempQty = long.Parse(this.availableCloseField.Tag.ToString());
            }
            catch { tempQty = 0; }
            long tempValue = tempQty;
            // After a code change Tag is "0", so a click sets the quantity to 0.
            if (tempValue < 0) { quantityField.Value = 0; } else { quantityField.Value = tempValue; }
        }

        private void availableOpenField_Click(object sender, EventArgs e)
        {
            long tempQty = 0;
            try
            {
                // The buy figure is copied as is; it is not rounded to 100 here, which
                // buyBtn_Click does when its box is checked.
                tempQty = long.Parse(this.availableOpenField.Tag.ToString());
            }
            catch { tempQty = 0; }
            long tempValue = tempQty;
            if (tempValue < 0) { quantityField.Value = 0; } else { quantityField.Value = tempValue; }
        }

        private void LastPriceLbl_Click(object sender, EventArgs e)
        {
            decimal tempDecimal = 0;
            try
            {
                tempDecimal = decimal.Parse(this.LastPriceLbl.Text);
            }
            catch { }
            // Clicking the last price replaces any price typed or clicked before.
            this.priceField.Value = tempDecimal.ToString();
        }

        /// <summary>
        /// External display data always takes the pure-Lua path, which does not consult the
        /// field-info registry.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            // Unlike OnSSEventMessage, this does not marshal with BeginInvoke, so callers must
            // already be on the UI thread, as WinForms requires for control updates.
            this.SubUpdateDGV4PureLua(ssMsgContainer);
        }

        #endregion
    }
}
