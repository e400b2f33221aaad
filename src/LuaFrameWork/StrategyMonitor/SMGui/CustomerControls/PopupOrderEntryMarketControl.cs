/*
 * Shows a depth quote for one issue code: five ask levels and five bid levels with prices and
 * quantities, the last price and its change, the upper and lower limit prices, the name and code,
 * and two totals. Setting CurrentIssueCode drives OnCurrentIssueCodeChange, then ClearAll, then
 * NewRegisterSS. NewRegisterSS subscribes either through the OutEventDispatcher or through the
 * LuaDataDispatcher, depending on the server run mode. Incoming messages reach OnSSEventMessage,
 * are marshalled to the UI thread into Update, and from there follow either the registered path or
 * the pure-Lua path; both end in SubUpdateControl, which writes one label per field. Clicking a
 * numeric price or quantity label calls a configured script function through the workspace's
 * LuaTools. The guid keys every workspace, data handler and XML-part lookup, and requestID carries
 * the subscription id, with int.MinValue meaning none assigned, across registration, updates and
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data.SqlClient;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using System.Diagnostics;
using System.Reflection;
using static StrategyMonitor.Server.OutEventDispatcher;
using StrategyMonitor.SMGui.Utils;
using log4net;
using LuaFrameWork;
using BaseForm = LuaFrameWork.SMGui.BaseForm;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// winforms control表示
    /// 
    /// </summary>
   public class PopupOrderEntryMarketControl : System.Windows.Forms.UserControl, IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        /// <summary>
        /// 参考事件
        /// </summary>
        private ReferenceEvent referenceEvent;
        /// <summary>
        /// 参考事件对应的输出事件
        /// </summary>
        private IOEvent outEventInfo;
        /// <summary>
        /// lua中的字符串代注册事件名称的管理,虽然注册事件个数不变,事件名称也不变,但是值会变
        /// </summary>
        public delegate void registerSSDelegate();
        /// <summary>
        /// 多播委托,
        /// </summary>
        private registerSSDelegate registerSSHandler;

        /// <summary>
        /// 注册SS出事件,但是C#程序这个在lua方法这个多播委托不起作用,c#程序也不管.
        /// </summary>
        public event registerSSDelegate currentIssueCodeChange
        {
            // The custom accessors keep subscribers in the private multicast field instead of a
            // compiler-generated one.
            add
            {
                // Delegate += builds a new combined delegate, so adding the same handler twice
                // makes it run twice whenever registerSSHandler is invoked.
                this.registerSSHandler += value;
            }
            remove
            {
                // Delegate -= removes the last matching occurrence. Removing a handler that was
                // never added leaves the list unchanged and does not throw.
                this.registerSSHandler -= value;
            }
        }
        /// <summary>
        /// Log
        /// </summary>
        private readonly ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);


        #region Fields
        /// <summary>
        /// 订阅请求ID
        /// </summary>
        private int requestID = int.MinValue;
        /// <summary>
        /// 当前券代码
        /// </summary>
        private string currentIssueCode = string.Empty;

        private IContainer components;
        /// <summary>
        /// 订阅者guid
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// 报价处理方法
        /// </summary>
        private string onPriceMethod = string.Empty;
        /// <summary>
        /// 数量处理方法
        /// </summary>
        private string onQuantityMethod = string.Empty;

        /// <summary>
        /// The caption labels (Ask_n, Bid_n, LastPriceLabel and the two limit captions) get fixed
        /// text in InitializeComponent, and no method here changes them at runtime.
        /// </summary>
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label LastPriceLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label Ask_1Label;
        private System.Windows.Forms.Label Ask_2Label;
        private System.Windows.Forms.Label Ask_3Label;
        private System.Windows.Forms.Label Ask_4Label;
        private System.Windows.Forms.Label Ask_5Label;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label Bid_5Label;
        private System.Windows.Forms.Label Bid_4Label;
        private System.Windows.Forms.Label Bid_3Label;
        private System.Windows.Forms.Label Bid_2Label;
        private System.Windows.Forms.Label Bid_1Label;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Sits in the top panel beside the name and code, while totalBidQtyLabel sits in the
        /// bottom panel with the limit prices.
        /// </summary>
        private System.Windows.Forms.Label totalAskQtyLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label UpperLimitLabel;
        private System.Windows.Forms.Label LowerLimitLabel;
        /// <summary>
        /// The internal labels below hold the values: ClearAll resets them to "-", SubUpdateControl
        /// writes field values into them, and GetTextValueByName reads them back by field name.
        /// </summary>
        internal System.Windows.Forms.Label issueNameLabel;
        internal System.Windows.Forms.Label LastPriceQtyLabel;
        internal System.Windows.Forms.Label LastPriceValueLabel;
        /// <summary>
        /// Level 5 of the ask side sits at the top of its panel and level 1 at the bottom. Bid
        /// level 1 sits at the top of its own panel, so both level-1 rows lie next to the
        /// last-price row between them.
        /// </summary>
        internal System.Windows.Forms.Label AskQty_1Label;
        internal System.Windows.Forms.Label AskQty_2Label;
        internal System.Windows.Forms.Label AskQty_3Label;
        internal System.Windows.Forms.Label AskQty_4Label;
        internal System.Windows.Forms.Label AskQty_5Label;
        internal System.Windows.Forms.Label AskPrice_1Label;
        internal System.Windows.Forms.Label AskPrice_2Label;
        internal System.Windows.Forms.Label AskPrice_3Label;
        internal System.Windows.Forms.Label AskPrice_4Label;
        internal System.Windows.Forms.Label AskPrice_5Label;
        internal System.Windows.Forms.Label issueCodeLabel;
        internal System.Windows.Forms.Label bidQty_5Label;
        internal System.Windows.Forms.Label bidQty_4Label;
        internal System.Windows.Forms.Label bidQty_3Label;
        internal System.Windows.Forms.Label bidQty_2Label;
        internal System.Windows.Forms.Label bidQty_1Label;
        internal System.Windows.Forms.Label bidPrice_5Label;
        internal System.Windows.Forms.Label bidPrice_4Label;
        internal System.Windows.Forms.Label bidPrice_3Label;
        internal System.Windows.Forms.Label bidPrice_2Label;
        internal System.Windows.Forms.Label bidPrice_1Label;
        internal System.Windows.Forms.Label LowerLimitPriceLabel;
        internal System.Windows.Forms.Label UpperLimitPriceLabel;
        internal System.Windows.Forms.Label totalBidQtyLabel;

        #endregion
        #region Properity
        /// <summary>
        /// 当前券代码,设置后重新发送订阅
        /// </summary>
        public string CurrentIssueCode
        {
            get
            {
                return this.currentIssueCode;
            }
            set
            {
                // The new value is stored before resubscribing because NewRegisterSS builds its
                // selector from currentIssueCode, not from the value passed in.
                this.currentIssueCode = value;
                // Both branches resubscribe for the new code. The else branch first calls
                // RemoveEventFieldInfo before OnCurrentIssueCodeChange runs.
                if (requestID == int.MinValue)
                {
                    // With no id assigned yet there is no field-info registration under an old id
                    // to remove, so the code goes straight to resubscribing.
                    this.OnCurrentIssueCodeChange();
                }
                else
                {
                    // This runs before OnCurrentIssueCodeChange, which can overwrite requestID by
                    // ref during registration. Removing afterwards would target the new id instead
                    // of the one that belonged to the old code.
                    CallBackClass.RemoveEventFieldInfo(this.requestID, this);
                    this.OnCurrentIssueCodeChange();
                }
            }
        }
        #endregion
        #region Construc
        /// <summary>
        /// 构造方法,因为guid还是需要,传一个guid进来就可以了
        /// </summary>
        /// <param name="guid"></param>
        public PopupOrderEntryMarketControl(string guid)
        {
            // This constructor sets no referenceEvent and wires no clicks. Setting
            // CurrentIssueCode then returns early in OnCurrentIssueCodeChange, so such an instance
            // only shows data pushed in through SendDataToDisplay.
            this.guid = guid;
            this.InitializeComponent();
        }


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="eventCondition">Events definition</param>
        public PopupOrderEntryMarketControl(EventCondition eventCondition,string guid)
        {
            this.guid = guid;
            // InitializeComponent has to run before the click wiring below. Until it runs the
            // label fields are null, and attaching Click handlers would throw a
            // NullReferenceException.
            this.InitializeComponent();

            // Only the reference event is kept here. Its output-event details are resolved by name
            // from the workspace's OutEventList each time the code changes.
            this.referenceEvent = eventCondition.ReferenceEvent;
            // Price labels forward clicks to the script only when an OnPrice handler name is
            // configured. Without one, clicking does nothing.
            if (eventCondition.OnPrice != null && eventCondition.OnPrice.Length > 0)
            {
                // Stored for Price_Label_Click, which passes this name to LuaTools.Execute. An
                // empty or null OnPrice leaves the field as the empty string and attaches no
                // handler.
                this.onPriceMethod = eventCondition.OnPrice;
                // Every price label shares one handler. The clicked label arrives as sender, so
                // the handler takes the price from that label's own text.
                AskPrice_1Label.Click += new EventHandler(this.Price_Label_Click);
                AskPrice_2Label.Click += new EventHandler(this.Price_Label_Click);
                AskPrice_3Label.Click += new EventHandler(this.Price_Label_Click);
                AskPrice_4Label.Click += new EventHandler(this.Price_Label_Click);
                AskPrice_5Label.Click += new EventHandler(this.Price_Label_Click);
                bidPrice_1Label.Click += new EventHandler(this.Price_Label_Click);
                bidPrice_2Label.Click += new EventHandler(this.Price_Label_Click);
                bidPrice_3Label.Click += new EventHandler(this.Price_Label_Click);
                bidPrice_4Label.Click += new EventHandler(this.Price_Label_Click);
                bidPrice_5Label.Click += new EventHandler(this.Price_Label_Click);
                // The last price and the two limit prices are clickable as prices, as well as the
                // five levels on each side.
                LastPriceValueLabel.Click += new EventHandler(this.Price_Label_Click);
                UpperLimitPriceLabel.Click += new EventHandler(this.Price_Label_Click);
                LowerLimitPriceLabel.Click += new EventHandler(this.Price_Label_Click);
            }

            // Quantity clicks are wired only when an OnQuantity handler name is configured.
            // totalBidQty is clickable, but totalAskQty is not wired.
            if (eventCondition.OnQuantity != null && eventCondition.OnQuantity.Length > 0)
            {
                // Stored for Quantity_Lable_Click. As with prices, the handlers are attached only
                // once, here, so a control built without OnQuantity never forwards quantity
                // clicks.
                this.onQuantityMethod = eventCondition.OnQuantity;
                AskQty_1Label.Click += new EventHandler(this.Quantity_Lable_Click);
                AskQty_2Label.Click += new EventHandler(this.Quantity_Lable_Click);
                AskQty_3Label.Click += new EventHandler(this.Quantity_Lable_Click);
                AskQty_4Label.Click += new EventHandler(this.Quantity_Lable_Click);
                AskQty_5Label.Click += new EventHandler(this.Quantity_Lable_Click);
                bidQty_1Label.Click += new EventHandler(this.Quantity_Lable_Click);
                bidQty_2Label.Click += new EventHandler(this.Quantity_Lable_Click);
                bidQty_3Label.Click += new EventHandler(this.Quantity_Lable_Click);
                bidQty_4Label.Click += new EventHandler(this.Quantity_Lable_Click);
                bidQty_5Label.Click += new EventHandler(this.Quantity_Lable_Click);
                totalBidQtyLabel.Click += new EventHandler(this.Quantity_Lable_Click);
            }
        }
        #endregion

        private void Price_Label_Click(object sender, EventArgs e)
        {
            // The text is read at click time, so it is whatever SubUpdateControl or ClearAll wrote
            // last. For example, an ask label showing "100.25" produces the argument "100.25".
            string strPrice = ((Label)sender).Text;
            // Only numeric text is forwarded, so clicking a cleared "-" label calls nothing. The
            // workspace and its LuaTools are looked up again on every click, because they may be
            // gone after the dialog closes.
            if (DTSTools.IsNumber(strPrice))
            {
                if (null != BaseForm.GetDialogWorkSpace(this.guid) && null != BaseForm.GetDialogWorkSpace(this.guid).LuaTools)
                {
                    string[] param = { strPrice};
                    // The script handler receives the label text unchanged as a single string
                    // argument.
                    BaseForm.GetDialogWorkSpace(this.guid).LuaTools.Execute(this.onPriceMethod, param);
                }
            }
        }

        /// <summary>
        /// Mirrors Price_Label_Click but calls onQuantityMethod. For example, a bid quantity label
        /// showing "5000" calls that function with the single string "5000".
        /// </summary>
        private void Quantity_Lable_Click(object sender, EventArgs e)
        {
            string quantity = ((Label)sender).Text;
            // Same guard as for prices: the "-" placeholder and any other non-numeric text are
            // never passed to the quantity handler.
            if (DTSTools.IsNumber(quantity))
            {
                if (null != BaseForm.GetDialogWorkSpace(this.guid) && null != BaseForm.GetDialogWorkSpace(this.guid).LuaTools)
                {
                    string[] param = { quantity };
                    BaseForm.GetDialogWorkSpace(this.guid).LuaTools.Execute(this.onQuantityMethod, param);
                }
            }
        }

        /// <summary>
        /// 取得参考事件的输出事件,清空显示并发送SS订阅
        /// </summary>
      private void OnCurrentIssueCodeChange()
        {
            // Nothing happens without a system data handler for this guid. The reference event
            // must also exist in the workspace's output event list; otherwise the method returns
            // without clearing the display.
            if (null != BaseForm.GetSystemDataHandler(guid))
            {
                // ContainsKey guards the indexer on the next line, which would throw
                // KeyNotFoundException for a missing name. The XML part is found by this control's
                // guid.
                if (this.referenceEvent != null && BaseForm.GetSingleXmlPart(this.guid).OutEventList.ContainsKey(this.referenceEvent.Name))
                {
                    // outEventInfo is replaced on every code change, so NewRegisterSS uses the
                    // event that is currently configured under the reference name.
                    this.outEventInfo = BaseForm.GetSingleXmlPart(this.guid).OutEventList[this.referenceEvent.Name];
                }
                else
                {
                    return;
                }

                // The dictionary can hold a null entry under the name. In that case nothing is
                // cleared and no subscription is sent.
                if (this.outEventInfo != null)
                {
                    // The display is cleared before resubscribing, so values from the previous
                    // code are never shown under the new one while waiting for the first message.
                    this.ClearAll();
                    // ClearAll runs first even when NewRegisterSS returns early, for example
                    // because no window handle exists yet, so the labels show "-" until a new
                    // subscription delivers data.
                    this.NewRegisterSS();
                }
            }
        }
      /// <summary>
      /// 发送SS订阅,只有组合,策略,版本,输出事件名称和券代码有效时才发送订阅,
      /// 如果订阅者selector发生改变时候是这调用不了这个方法的,即4个标示符修改不了的.
      /// 如s_RiaSendParam~SPInit,对于这种只能用C#自己控件代码才能修改SS订阅
      /// </summary>
        private void NewRegisterSS()
        {
            // The data handler is checked again here because it is also used below to translate
            // ids and to read the server run mode.
            if (null != BaseForm.GetSystemDataHandler(guid))
            {
                // No subscription is sent until the dialog workspace has a window handle, or while
                // no issue code is set. An empty code leaves the display cleared with no
                // subscription.
                if (BaseForm.GetDialogWorkSpace(this.guid).FormHandler.Equals(IntPtr.Zero))
                    return;
                // Only the empty string counts as no code. A null assigned through
                // CurrentIssueCode reaches this Equals call and raises NullReferenceException.
                if (this.currentIssueCode.Equals(string.Empty))
                    return;

                // Portfolio, strategy and version ids are resolved through the system data handler
                // from the output event's stored ids. The event id is used as it stands.
                string portfolioId = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(this.outEventInfo.PortfolioID);
                // The three translated ids, together with the raw event id, go both into the
                // listener registration and into the RegistSSInfo snapshot query in the first
                // branch.
                string strategyId = BaseForm.GetSystemDataHandler(guid).GetStrategyID(this.outEventInfo.StrategyID);
                string versionId = BaseForm.GetSystemDataHandler(guid).GetVersionID(this.outEventInfo.VersionID);
                string eventId = this.outEventInfo.EventID;
                // The selector restricts the subscription to one issue. For example, code "010107"
                // gives "IssueCode#010107".
                string selectorArray = "IssueCode#" + currentIssueCode;
                // These names must match the cases in SubUpdateControl and GetTextValueByName for
                // a field to reach the screen.
                List<string> fieldListName = new List<string>();
                // The list holds 30 names. SubUpdateControl dispatches each received field by its
                // name, not by its position in this list.
                fieldListName.Add("IssueCode");//债券代码
                fieldListName.Add("IssueName");//债券名称
                fieldListName.Add("totalAskQty");//总卖量,暂时没有
                fieldListName.Add("AskPrice_1");//卖一价
                fieldListName.Add("AskPrice_2");
                fieldListName.Add("AskPrice_3");
                fieldListName.Add("AskPrice_4");
                fieldListName.Add("AskPrice_5");//卖五价
                fieldListName.Add("AskQty_1");//卖一量
                fieldListName.Add("AskQty_2");
                fieldListName.Add("AskQty_3");
                fieldListName.Add("AskQty_4");
                fieldListName.Add("AskQty_5");//卖五量
                fieldListName.Add("BidPrice_1");//买一价
                fieldListName.Add("BidPrice_2");
                fieldListName.Add("BidPrice_3");
                fieldListName.Add("BidPrice_4");
                fieldListName.Add("BidPrice_5");//买五价
                fieldListName.Add("BidQty_1");//买一量
                fieldListName.Add("BidQty_2");
                fieldListName.Add("BidQty_3");
                fieldListName.Add("BidQty_4");
                fieldListName.Add("BidQty_5");//买五量
                fieldListName.Add("totalBidQty");//总买量,暂时没有
                fieldListName.Add("LastPrice");//最新价
                fieldListName.Add("UpperLimitPrice");//涨停价
                fieldListName.Add("LowerLimitPrice");//跌停价
                fieldListName.Add("Volume");//成交量
                fieldListName.Add("AdjustedLNC");//成交价
                fieldListName.Add("UpDown");//涨跌

                // In DTSServerRunSS mode the subscription goes through the OutEventDispatcher and
                // is followed by QuerySS, so a current snapshot is requested besides live updates.
                // requestID is passed by ref and receives the id assigned by the dispatcher.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    // This control is passed as the IEventListener that receives the data,
                    // together with the field list and the issue selector.
                    BaseForm.GetDialogWorkSpace(this.guid).OutEventDispatcher.RegistEventListener(portfolioId, strategyId, versionId, eventId, selectorArray, guid, ref this.requestID, fieldListName, this, false, null);

                    // RegistSSInfo carries only the four ids, without the selector or the field
                    // list, and QuerySS receives it together with the guid.
                    RegistSSInfo regSSinfo = new RegistSSInfo();
                    regSSinfo.portfolioID = portfolioId;
                    regSSinfo.strategyID = strategyId;
                    regSSinfo.versionID = versionId;
                    regSSinfo.eventID = eventId;

                    BaseForm.GetDialogWorkSpace(this.guid).OutEventDispatcher.QuerySS(regSSinfo, guid);
                }
                else
                {
                    // In the other mode the previous registration under requestID is removed
                    // first, so a change of code does not leave the old issue subscribed. Lua data
                    // for the new request is then requested immediately.
                    BaseForm.GetDialogWorkSpace(this.guid).LuaDataDispatcher.UnRegister(eventId, this.requestID, (IEventListener)this);
                    BaseForm.GetDialogWorkSpace(this.guid).LuaDataDispatcher.RegistEventListener(eventId, selectorArray, guid, ref this.requestID, this);

                    // Passes the requestID that RegistEventListener has just assigned by ref, so
                    // the requested data belongs to the new registration.
                    BaseForm.GetDialogWorkSpace(this.guid).LuaDataDispatcher.RequestLuaData(eventId, this.requestID);
                }
            }
          }
     
        /// <summary>
        /// 返回指定字段对应控件的值
        /// </summary>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public string GetTextValueByName(string fieldName)
        {
            // Names without a case, such as Volume and AdjustedLNC, fall through the switch and
            // return the empty string. A label that has been cleared returns "-".
            string value = string.Empty;
            switch (fieldName)
            {
                // This returns the displayed code, which can differ from CurrentIssueCode. After a
                // change it reads "-" until a message carrying IssueCode arrives.
                case "IssueCode":
                    value = this.issueCodeLabel.Text;
                    break;
                case "IssueName":
                    value = this.issueNameLabel.Text;
                    break;
                case "totalAskQty":
                    value = totalAskQtyLabel.Text;
                    break;
                case "AskPrice_1":
                    value = this.AskPrice_1Label.Text;
                    break;
                case "AskPrice_2":
                    value = this.AskPrice_2Label.Text;
                    break;
                case "AskPrice_3":
                    value = this.AskPrice_3Label.Text;
                    break;
                case "AskPrice_4":
                    value = this.AskPrice_4Label.Text;
                    break;
                case "AskPrice_5":
                    value = this.AskPrice_5Label.Text;
                    break;
                case "AskQty_1":
                    value = this.AskQty_1Label.Text;
                    break;
                case "AskQty_2":
                    value = this.AskQty_2Label.Text;
                    break;
                case "AskQty_3":
                    value = this.AskQty_3Label.Text;
                    break;
                case "AskQty_4":
                    value = this.AskQty_4Label.Text;
                    break;
                case "AskQty_5":
                    value = this.AskQty_5Label.Text;
                    break;
                case "LastPrice":
                    value = this.LastPriceValueLabel.Text;
                    break;
                // UpDown is shown in LastPriceQtyLabel, not in a label with a matching name.
                case "UpDown":
                    value = this.LastPriceQtyLabel.Text;
                    break;
                case "BidPrice_1":
                    value = this.bidPrice_1Label.Text;
                    break;
                case "BidPrice_2":
                    value = this.bidPrice_2Label.Text;
                    break;
                case "BidPrice_3":
                    value = this.bidPrice_3Label.Text;
                    break;
                case "BidPrice_4":
                    value = this.bidPrice_4Label.Text;
                    break;
                case "BidPrice_5":
                    value = this.bidPrice_5Label.Text;
                    break;
                case "BidQty_1":
                    value = this.bidQty_1Label.Text;
                    break;
                case "BidQty_2":
                    value = this.bidQty_2Label.Text;
                    break;
                case "BidQty_3":
                    value = this.bidQty_3Label.Text;
                    break;
                case "BidQty_4":
                    value = this.bidQty_4Label.Text;
                    break;
                case "BidQty_5":
                    value = this.bidQty_5Label.Text;
                    break;
                case "totalBidQty":
                    value = totalBidQtyLabel.Text;
                    break;
                case "UpperLimitPrice":
                    value = this.UpperLimitPriceLabel.Text;
                    break;
                case "LowerLimitPrice":
                    value = this.LowerLimitPriceLabel.Text;
                    break;
            }

            return value;
        }

        /// <summary>
        /// 把ui上显示出来的数据都初始化
        /// </summary>
        public void ClearAll()
        {
            // Values go back to "-" and value colours to black. The code, name, change and limit
            // labels keep their colours, so the last UpDown colour survives a clear.
            this.issueCodeLabel.Text = "-";
            this.issueNameLabel.Text = "-";
            this.totalAskQtyLabel.ForeColor = Color.FromArgb(0, 0, 0);
            this.totalAskQtyLabel.Text = "-";
            this.AskPrice_1Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskPrice_1Label.Text = "-";
            this.AskPrice_2Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskPrice_2Label.Text = "-";
            this.AskPrice_3Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskPrice_3Label.Text = "-";
            this.AskPrice_4Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskPrice_4Label.Text = "-";
            this.AskPrice_5Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskPrice_5Label.Text = "-";
            this.AskQty_1Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskQty_1Label.Text = "-";
            this.AskQty_2Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskQty_2Label.Text = "-";
            this.AskQty_3Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskQty_3Label.Text = "-";
            this.AskQty_4Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskQty_4Label.Text = "-";
            this.AskQty_5Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.AskQty_5Label.Text = "-";
            this.LastPriceValueLabel.ForeColor = Color.FromArgb(0, 0, 0);
            this.LastPriceValueLabel.Text = "-";
            this.LastPriceQtyLabel.Text = "-";
            this.bidPrice_1Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidPrice_1Label.Text = "-";
            this.bidPrice_2Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidPrice_2Label.Text = "-";
            this.bidPrice_3Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidPrice_3Label.Text = "-";
            this.bidPrice_4Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidPrice_4Label.Text = "-";
            this.bidPrice_5Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidPrice_5Label.Text = "-";
            this.bidQty_1Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidQty_1Label.Text = "-";
            this.bidQty_2Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidQty_2Label.Text = "-";
            this.bidQty_3Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidQty_3Label.Text = "-";
            this.bidQty_4Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidQty_4Label.Text = "-";
            this.bidQty_5Label.ForeColor = Color.FromArgb(0, 0, 0);
            this.bidQty_5Label.Text = "-";
            this.totalBidQtyLabel.ForeColor = Color.FromArgb(0, 0, 0);
            this.totalBidQtyLabel.Text = "-";
            this.UpperLimitPriceLabel.Text = "-";
            this.LowerLimitPriceLabel.Text = "-";
        }
        #region Utilities
        /// <summary>
        /// 更新gui
        /// </summary>
        /// <param name="requestID"></param>
        /// <param name="ssMsgContainer"></param>
        internal void UpdateControl(int requestID, SSMessageContainer ssMsgContainer)
        {
            // The indexer throws if requestID has no entry. Update only calls this after checking
            // that CallBackClass.EventFieldInfoDic contains the key.
            SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[requestID];
    
            // The field list is only tested for being non-empty. Fields in the message are not
            // filtered by membership in it, so any field that SubUpdateControl knows is shown.
            List<string> fieldNames = eventFieldInfo.FieldNameList;
            // A registration with no field names produces no display update, even when the message
            // carries values.
            if (fieldNames != null && fieldNames.Count > 0)
            {
                Dictionary<string, SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;

                // Each entry is applied by its FieldInfo.FieldName inside SubUpdateControl, not by
                // the dictionary key it is stored under.
                foreach (string key in dic.Keys)
                {
                    SSMessageContainer.FieldInfo fieldInfo = dic[key];
                    // Null or empty field values are skipped, so a partial message leaves the last
                    // shown value and its colour in place instead of blanking the label.
                    if (fieldInfo.FieldValue == null || fieldInfo.FieldValue.ToString().Length == 0)
                        continue;

                    SubUpdateControl(fieldInfo);
                }            
            }
        }

        /// <summary>
        /// Reached only from SubUpdate4PureLua after its request-id filter. It does not need an
        /// entry in CallBackClass.EventFieldInfoDic, so it also serves instances built with the
        /// guid-only constructor.
        /// </summary>
        internal void UpdateControl4PureLua(int requestID, SSMessageContainer ssMsgContainer)
        {
            Dictionary<string, SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;

            foreach (string key in dic.Keys)
            {
                SSMessageContainer.FieldInfo fieldInfo = dic[key];
                // Like UpdateControl this skips null or empty values, but it does not check the
                // registered field list; every field in the message is applied.
                if (fieldInfo.FieldValue == null || fieldInfo.FieldValue.ToString().Length == 0)
                    continue;

                this.SubUpdateControl(fieldInfo);
            }
        }

        /// <summary>
        /// Has the same signature as Update, so OnSSEventMessage can queue Update through
        /// BeginInvoke with the message as its single argument.
        /// </summary>
        private delegate void UpdateDelegate(SSMessageContainer ssMsgContainer);


        /// <summary>
        /// Maps one incoming field to its label. Field names not listed here, such as Volume and
        /// AdjustedLNC, are requested but not displayed. Received values are painted dark red
        /// (192,0,0), while ClearAll resets them to black, so a label that is black with a value
        /// shows the cleared state.
        /// </summary>
        private void SubUpdateControl(SSMessageContainer.FieldInfo fieldInfo)
        {
            // The switch compares case-sensitively. For example, "askprice_1" matches no case and
            // the field is ignored without error.
            string fieldName = fieldInfo.FieldName;

               switch (fieldName)
               {
                   case "IssueCode":
                       // FieldValue is not null here, because both callers skip null or empty
                       // values before calling this method.
                       this.issueCodeLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "IssueName":
                       this.issueNameLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   // The two totals are painted dark red like the price levels, and ClearAll
                   // resets them to black along with those levels.
                   case "totalAskQty":
                       totalAskQtyLabel.ForeColor = Color.FromArgb(192, 0, 0);
                       totalAskQtyLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskPrice_1":
                       this.AskPrice_1Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskPrice_1Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskPrice_2":
                       this.AskPrice_2Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskPrice_2Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskPrice_3":
                       this.AskPrice_3Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskPrice_3Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskPrice_4":
                       this.AskPrice_4Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskPrice_4Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskPrice_5":
                       this.AskPrice_5Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskPrice_5Label.Text = fieldInfo.FieldValue.ToString();
                       break;

                   case "AskQty_1":
                       this.AskQty_1Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskQty_1Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskQty_2":
                       this.AskQty_2Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskQty_2Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskQty_3":
                       this.AskQty_3Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskQty_3Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskQty_4":
                       this.AskQty_4Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskQty_4Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "AskQty_5":
                       this.AskQty_5Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.AskQty_5Label.Text = fieldInfo.FieldValue.ToString();
                       break;

                   case "LastPrice":
                       this.LastPriceValueLabel.ForeColor = Color.FromArgb(192, 0, 0);
                       this.LastPriceValueLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "UpDown":
                       // Only the change label is coloured by sign: positive is red, negative is
                       // green and zero is black. For example, "0.15" turns red and "-0.15" turns
                       // green. Non-numeric text is still shown but keeps its previous colour.
                       if (fieldInfo.FieldValue != null && DTSTools.IsNumber(fieldInfo.FieldValue.ToString()))
                       {
                           // The parsed value is used only to pick the colour. The label text
                           // below is the original string, so formatting such as trailing zeros
                           // stays as received.
                           decimal yichongzhi;
                           // decimal.Parse uses the current culture. DTSTools.IsNumber has already
                           // been checked above, so only text it accepts reaches this call.
                           yichongzhi = decimal.Parse(fieldInfo.FieldValue.ToString());
                           // For example, "0.00" parses to zero, fails both comparisons and turns
                           // the label black.
                           if (yichongzhi > 0)
                           {
                               // The named colours Red and Green are used here, not the dark red
                               // (192,0,0) that marks the other received values.
                               this.LastPriceQtyLabel.ForeColor = Color.Red;
                           }
                           else if (yichongzhi < 0)
                           {
                               this.LastPriceQtyLabel.ForeColor = Color.Green;
                           }
                           else
                           {
                               this.LastPriceQtyLabel.ForeColor = Color.Black;
                           }
                       }
                       this.LastPriceQtyLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidPrice_1":
                       this.bidPrice_1Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidPrice_1Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidPrice_2":
                       this.bidPrice_2Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidPrice_2Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidPrice_3":
                       this.bidPrice_3Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidPrice_3Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidPrice_4":
                       this.bidPrice_4Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidPrice_4Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidPrice_5":
                       this.bidPrice_5Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidPrice_5Label.Text = fieldInfo.FieldValue.ToString();
                       break;

                   case "BidQty_1":
                       this.bidQty_1Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidQty_1Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidQty_2":
                       this.bidQty_2Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidQty_2Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidQty_3":
                       this.bidQty_3Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidQty_3Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidQty_4":
                       this.bidQty_4Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidQty_4Label.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "BidQty_5":
                       this.bidQty_5Label.ForeColor = Color.FromArgb(192, 0, 0);
                       this.bidQty_5Label.Text = fieldInfo.FieldValue.ToString();
                       break;

                   case "totalBidQty":
                       totalBidQtyLabel.ForeColor = Color.FromArgb(192, 0, 0);
                       totalBidQtyLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   // The limit labels keep the red and green set in InitializeComponent. Unlike
                   // the other price labels, they are not recoloured on update or reset in
                   // ClearAll.
                   case "UpperLimitPrice":
                       this.UpperLimitPriceLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
                   case "LowerLimitPrice":
                       this.LowerLimitPriceLabel.Text = fieldInfo.FieldValue.ToString();
                       break;
               }
          
        }

      /// <summary>
      /// 监听ss
      /// </summary>
        /// <param name="ssMsgContainer"></param>
      /// <remarks>
      /// in order to  refresh data immediately， add BeginInvoke after this Method is called
      /// </remarks>
        private void Update(SSMessageContainer ssMsgContainer)
        {
            // Update runs on the UI thread after BeginInvoke. Any exception is recorded through
            // SMExceptionLog and not rethrown into the message loop, so later queued messages
            // still run.
            try
            {
                // Control commands carried in the message are handled first. When
                // DTSTools.ProcCmd4Control reports the message as consumed, it is not treated as
                // quote data.
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                    return;

                // The id carried by the message, not this.requestID, decides which of the two
                // paths below is taken.
                int requestID = ssMsgContainer.RequestID;

                // When the request matches this subscriber's guid, the message takes the pure-Lua
                // path, which filters by request id rather than by registered field list.
                if (DTSTools.CheckDataMatch(requestID, guid))
                {
                    SubUpdate4PureLua(ssMsgContainer);
                    return;
                }
                else
                {
                    // The presence check uses this control's own requestID, but UpdateControl
                    // looks up the id carried by the message. The two are expected to be the same
                    // registration.
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(this.requestID))
                        this.UpdateControl(requestID, ssMsgContainer);
                }
            }
            catch (Exception e) { LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(GetType().Name, MethodBase.GetCurrentMethod().Name, e); }
        }

        private void SubUpdate4PureLua(SSMessageContainer ssMsgContainer)
        {
            // A RequestID of 0 is accepted as well as this control's own id, so a message sent
            // without a specific request still refreshes this panel. Messages for any other
            // request are ignored.
            if (ssMsgContainer.RequestID == 0 || ssMsgContainer.RequestID == this.requestID)
            {
                // Passes this.requestID, not the message's id, because the id accepted here can be
                // 0.
                this.UpdateControl4PureLua(this.requestID, ssMsgContainer);
            }
        }

      /// <summary>
      /// 监听ss,事件消息
      /// </summary>
      /// <param name="msg"></param>
      public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// Returns as soon as the update is queued. Update runs later on the UI thread, and
        /// messages posted this way are processed in the order they were queued.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Any exception from BeginInvoke, for example while the handle is being torn down,
                // is logged at debug level and swallowed, so a closing popup never breaks the
                // dispatcher that delivers quotes.
                if (this.IsHandleCreated)
                {
                    // Quote messages can arrive on a non-UI thread, so the update is marshalled
                    // onto the control's thread with BeginInvoke. It is skipped until the window
                    // handle exists, because BeginInvoke needs a handle; messages that arrive
                    // before then are dropped rather than queued.
                    this.BeginInvoke(new UpdateDelegate(this.Update), new object[] { ssMsgContainer });
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged, at debug level. With a higher log4net threshold
                // these failures leave no trace.
                log.Debug("PopupOrderEntryDialog method. Error message: " + ex.Message.ToString());
            }
        }
        #endregion
        /// <summary>
        /// 将发送过来的SS信息在控件上显示
        /// </summary>
        /// <param name="ssMsgContainer">收到的SS信息容器</param>
       /// <remarks>
        /// 在代码中重载此函数，便可实现具体功能
        /// </remarks>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            // Does not marshal to the UI thread: the labels are updated on the calling thread. The
            // same filter applies, so only RequestID 0 or this control's id is displayed.
            this.SubUpdate4PureLua(ssMsgContainer);
        }
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The registration is removed only if a subscription id was ever assigned. The
                // finally block ensures that components and the base control are disposed even if
                // the removal throws.
                if (this.requestID != int.MinValue)
                {
                    // This runs on every Dispose call, including one with disposing set to false,
                    // and before the base control is torn down.
                    CallBackClass.RemoveEventFieldInfo(this.requestID, this);
                }
            }
            finally
            {
                // components is disposed only on explicit disposal. The labels and panels are
                // children in Controls, which base.Dispose disposes in turn.
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }
        }
        #region Initialize Component
        /// <summary>
        /// Initialize the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new System.Windows.Forms.Panel();
            this.LastPriceQtyLabel = new System.Windows.Forms.Label();
            this.LastPriceValueLabel = new System.Windows.Forms.Label();
            this.LastPriceLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.AskQty_1Label = new System.Windows.Forms.Label();
            this.AskQty_2Label = new System.Windows.Forms.Label();
            this.AskQty_3Label = new System.Windows.Forms.Label();
            this.AskQty_4Label = new System.Windows.Forms.Label();
            this.AskQty_5Label = new System.Windows.Forms.Label();
            this.AskPrice_1Label = new System.Windows.Forms.Label();
            this.AskPrice_2Label = new System.Windows.Forms.Label();
            this.AskPrice_3Label = new System.Windows.Forms.Label();
            this.AskPrice_4Label = new System.Windows.Forms.Label();
            this.AskPrice_5Label = new System.Windows.Forms.Label();
            this.Ask_1Label = new System.Windows.Forms.Label();
            this.Ask_2Label = new System.Windows.Forms.Label();
            this.Ask_3Label = new System.Windows.Forms.Label();
            this.Ask_4Label = new System.Windows.Forms.Label();
            this.Ask_5Label = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.bidQty_5Label = new System.Windows.Forms.Label();
            this.bidQty_4Label = new System.Windows.Forms.Label();
            this.bidQty_3Label = new System.Windows.Forms.Label();
            this.bidQty_2Label = new System.Windows.Forms.Label();
            this.bidQty_1Label = new System.Windows.Forms.Label();
            this.bidPrice_5Label = new System.Windows.Forms.Label();
            this.bidPrice_4Label = new System.Windows.Forms.Label();
            this.bidPrice_3Label = new System.Windows.Forms.Label();
            this.bidPrice_2Label = new System.Windows.Forms.Label();
            this.bidPrice_1Label = new System.Windows.Forms.Label();
            this.Bid_5Label = new System.Windows.Forms.Label();
            this.Bid_4Label = new System.Windows.Forms.Label();
            this.Bid_3Label = new System.Windows.Forms.Label();
            this.Bid_2Label = new System.Windows.Forms.Label();
            this.Bid_1Label = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.issueCodeLabel = new System.Windows.Forms.Label();
            this.totalAskQtyLabel = new System.Windows.Forms.Label();
            this.issueNameLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.LowerLimitPriceLabel = new System.Windows.Forms.Label();
            this.UpperLimitPriceLabel = new System.Windows.Forms.Label();
            this.totalBidQtyLabel = new System.Windows.Forms.Label();
            this.LowerLimitLabel = new System.Windows.Forms.Label();
            this.UpperLimitLabel = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.LastPriceQtyLabel);
            this.panel3.Controls.Add(this.LastPriceValueLabel);
            this.panel3.Controls.Add(this.LastPriceLabel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(6, 177);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(218, 24);
            this.panel3.TabIndex = 2;
            // 
            // LastPriceQtyLabel
            // 
            this.LastPriceQtyLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LastPriceQtyLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastPriceQtyLabel.Location = new System.Drawing.Point(139, 5);
            this.LastPriceQtyLabel.Name = "LastPriceQtyLabel";
            this.LastPriceQtyLabel.Size = new System.Drawing.Size(72, 15);
            this.LastPriceQtyLabel.TabIndex = 17;
            this.LastPriceQtyLabel.Text = "-";
            // 
            // LastPriceValueLabel
            // 
            this.LastPriceValueLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.LastPriceValueLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LastPriceValueLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastPriceValueLabel.Location = new System.Drawing.Point(38, 5);
            this.LastPriceValueLabel.Name = "LastPriceValueLabel";
            this.LastPriceValueLabel.Size = new System.Drawing.Size(90, 15);
            this.LastPriceValueLabel.TabIndex = 16;
            this.LastPriceValueLabel.Text = "-";
            // 
            // LastPriceLabel
            // 
            this.LastPriceLabel.AutoSize = true;
            this.LastPriceLabel.Location = new System.Drawing.Point(3, 6);
            this.LastPriceLabel.Name = "LastPriceLabel";
            this.LastPriceLabel.Size = new System.Drawing.Size(29, 12);
            this.LastPriceLabel.TabIndex = 0;
            this.LastPriceLabel.Text = "最新";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.AskQty_1Label);
            this.panel2.Controls.Add(this.AskQty_2Label);
            this.panel2.Controls.Add(this.AskQty_3Label);
            this.panel2.Controls.Add(this.AskQty_4Label);
            this.panel2.Controls.Add(this.AskQty_5Label);
            this.panel2.Controls.Add(this.AskPrice_1Label);
            this.panel2.Controls.Add(this.AskPrice_2Label);
            this.panel2.Controls.Add(this.AskPrice_3Label);
            this.panel2.Controls.Add(this.AskPrice_4Label);
            this.panel2.Controls.Add(this.AskPrice_5Label);
            this.panel2.Controls.Add(this.Ask_1Label);
            this.panel2.Controls.Add(this.Ask_2Label);
            this.panel2.Controls.Add(this.Ask_3Label);
            this.panel2.Controls.Add(this.Ask_4Label);
            this.panel2.Controls.Add(this.Ask_5Label);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(6, 69);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(218, 99);
            this.panel2.TabIndex = 1;
            // 
            // AskQty_1Label
            // 
            this.AskQty_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskQty_1Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskQty_1Label.Location = new System.Drawing.Point(139, 79);
            this.AskQty_1Label.Name = "AskQty_1Label";
            this.AskQty_1Label.Size = new System.Drawing.Size(72, 15);
            this.AskQty_1Label.TabIndex = 15;
            this.AskQty_1Label.Text = "-";
            // 
            // AskQty_2Label
            // 
            this.AskQty_2Label.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.AskQty_2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskQty_2Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskQty_2Label.Location = new System.Drawing.Point(139, 61);
            this.AskQty_2Label.Name = "AskQty_2Label";
            this.AskQty_2Label.Size = new System.Drawing.Size(72, 15);
            this.AskQty_2Label.TabIndex = 14;
            this.AskQty_2Label.Text = "-";
            // 
            // AskQty_3Label
            // 
            this.AskQty_3Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskQty_3Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskQty_3Label.Location = new System.Drawing.Point(139, 41);
            this.AskQty_3Label.Name = "AskQty_3Label";
            this.AskQty_3Label.Size = new System.Drawing.Size(72, 15);
            this.AskQty_3Label.TabIndex = 13;
            this.AskQty_3Label.Text = "-";
            // 
            // AskQty_4Label
            // 
            this.AskQty_4Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskQty_4Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskQty_4Label.Location = new System.Drawing.Point(139, 22);
            this.AskQty_4Label.Name = "AskQty_4Label";
            this.AskQty_4Label.Size = new System.Drawing.Size(72, 15);
            this.AskQty_4Label.TabIndex = 12;
            this.AskQty_4Label.Text = "-";
            // 
            // AskQty_5Label
            // 
            this.AskQty_5Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskQty_5Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskQty_5Label.Location = new System.Drawing.Point(139, 4);
            this.AskQty_5Label.Name = "AskQty_5Label";
            this.AskQty_5Label.Size = new System.Drawing.Size(72, 15);
            this.AskQty_5Label.TabIndex = 11;
            this.AskQty_5Label.Text = "-";
            // 
            // AskPrice_1Label
            // 
            this.AskPrice_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskPrice_1Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskPrice_1Label.Location = new System.Drawing.Point(38, 79);
            this.AskPrice_1Label.Name = "AskPrice_1Label";
            this.AskPrice_1Label.Size = new System.Drawing.Size(90, 15);
            this.AskPrice_1Label.TabIndex = 10;
            this.AskPrice_1Label.Text = "-";
            // 
            // AskPrice_2Label
            // 
            this.AskPrice_2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskPrice_2Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskPrice_2Label.Location = new System.Drawing.Point(38, 60);
            this.AskPrice_2Label.Name = "AskPrice_2Label";
            this.AskPrice_2Label.Size = new System.Drawing.Size(90, 15);
            this.AskPrice_2Label.TabIndex = 9;
            this.AskPrice_2Label.Text = "-";
            // 
            // AskPrice_3Label
            // 
            this.AskPrice_3Label.AutoEllipsis = true;
            this.AskPrice_3Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskPrice_3Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskPrice_3Label.Location = new System.Drawing.Point(38, 41);
            this.AskPrice_3Label.Name = "AskPrice_3Label";
            this.AskPrice_3Label.Size = new System.Drawing.Size(90, 15);
            this.AskPrice_3Label.TabIndex = 8;
            this.AskPrice_3Label.Text = "-";
            // 
            // AskPrice_4Label
            // 
            this.AskPrice_4Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskPrice_4Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskPrice_4Label.Location = new System.Drawing.Point(38, 22);
            this.AskPrice_4Label.Name = "AskPrice_4Label";
            this.AskPrice_4Label.Size = new System.Drawing.Size(90, 15);
            this.AskPrice_4Label.TabIndex = 7;
            this.AskPrice_4Label.Text = "-";
            // 
            // AskPrice_5Label
            // 
            this.AskPrice_5Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.AskPrice_5Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AskPrice_5Label.Location = new System.Drawing.Point(38, 3);
            this.AskPrice_5Label.Name = "AskPrice_5Label";
            this.AskPrice_5Label.Size = new System.Drawing.Size(90, 15);
            this.AskPrice_5Label.TabIndex = 6;
            this.AskPrice_5Label.Text = "-";
            // 
            // Ask_1Label
            // 
            this.Ask_1Label.AutoSize = true;
            this.Ask_1Label.Location = new System.Drawing.Point(3, 80);
            this.Ask_1Label.Name = "Ask_1Label";
            this.Ask_1Label.Size = new System.Drawing.Size(29, 12);
            this.Ask_1Label.TabIndex = 5;
            this.Ask_1Label.Text = "卖①";
            // 
            // Ask_2Label
            // 
            this.Ask_2Label.AutoSize = true;
            this.Ask_2Label.Location = new System.Drawing.Point(3, 61);
            this.Ask_2Label.Name = "Ask_2Label";
            this.Ask_2Label.Size = new System.Drawing.Size(29, 12);
            this.Ask_2Label.TabIndex = 4;
            this.Ask_2Label.Text = "卖②";
            // 
            // Ask_3Label
            // 
            this.Ask_3Label.AutoSize = true;
            this.Ask_3Label.Location = new System.Drawing.Point(3, 42);
            this.Ask_3Label.Name = "Ask_3Label";
            this.Ask_3Label.Size = new System.Drawing.Size(29, 12);
            this.Ask_3Label.TabIndex = 3;
            this.Ask_3Label.Text = "卖③";
            // 
            // Ask_4Label
            // 
            this.Ask_4Label.AutoSize = true;
            this.Ask_4Label.Location = new System.Drawing.Point(3, 23);
            this.Ask_4Label.Name = "Ask_4Label";
            this.Ask_4Label.Size = new System.Drawing.Size(29, 12);
            this.Ask_4Label.TabIndex = 2;
            this.Ask_4Label.Text = "卖④";
            // 
            // Ask_5Label
            // 
            this.Ask_5Label.AutoSize = true;
            this.Ask_5Label.Location = new System.Drawing.Point(3, 4);
            this.Ask_5Label.Name = "Ask_5Label";
            this.Ask_5Label.Size = new System.Drawing.Size(29, 12);
            this.Ask_5Label.TabIndex = 1;
            this.Ask_5Label.Text = "卖⑤";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.bidQty_5Label);
            this.panel4.Controls.Add(this.bidQty_4Label);
            this.panel4.Controls.Add(this.bidQty_3Label);
            this.panel4.Controls.Add(this.bidQty_2Label);
            this.panel4.Controls.Add(this.bidQty_1Label);
            this.panel4.Controls.Add(this.bidPrice_5Label);
            this.panel4.Controls.Add(this.bidPrice_4Label);
            this.panel4.Controls.Add(this.bidPrice_3Label);
            this.panel4.Controls.Add(this.bidPrice_2Label);
            this.panel4.Controls.Add(this.bidPrice_1Label);
            this.panel4.Controls.Add(this.Bid_5Label);
            this.panel4.Controls.Add(this.Bid_4Label);
            this.panel4.Controls.Add(this.Bid_3Label);
            this.panel4.Controls.Add(this.Bid_2Label);
            this.panel4.Controls.Add(this.Bid_1Label);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(6, 210);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(218, 99);
            this.panel4.TabIndex = 3;
            // 
            // bidQty_5Label
            // 
            this.bidQty_5Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_5Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidQty_5Label.Location = new System.Drawing.Point(139, 79);
            this.bidQty_5Label.Name = "bidQty_5Label";
            this.bidQty_5Label.Size = new System.Drawing.Size(72, 15);
            this.bidQty_5Label.TabIndex = 30;
            this.bidQty_5Label.Text = "-";
            // 
            // bidQty_4Label
            // 
            this.bidQty_4Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_4Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidQty_4Label.Location = new System.Drawing.Point(139, 60);
            this.bidQty_4Label.Name = "bidQty_4Label";
            this.bidQty_4Label.Size = new System.Drawing.Size(72, 15);
            this.bidQty_4Label.TabIndex = 29;
            this.bidQty_4Label.Text = "-";
            // 
            // bidQty_3Label
            // 
            this.bidQty_3Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_3Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidQty_3Label.Location = new System.Drawing.Point(139, 41);
            this.bidQty_3Label.Name = "bidQty_3Label";
            this.bidQty_3Label.Size = new System.Drawing.Size(72, 15);
            this.bidQty_3Label.TabIndex = 28;
            this.bidQty_3Label.Text = "-";
            // 
            // bidQty_2Label
            // 
            this.bidQty_2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_2Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidQty_2Label.Location = new System.Drawing.Point(139, 22);
            this.bidQty_2Label.Name = "bidQty_2Label";
            this.bidQty_2Label.Size = new System.Drawing.Size(72, 15);
            this.bidQty_2Label.TabIndex = 27;
            this.bidQty_2Label.Text = "-";
            // 
            // bidQty_1Label
            // 
            this.bidQty_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidQty_1Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidQty_1Label.Location = new System.Drawing.Point(139, 3);
            this.bidQty_1Label.Name = "bidQty_1Label";
            this.bidQty_1Label.Size = new System.Drawing.Size(72, 15);
            this.bidQty_1Label.TabIndex = 26;
            this.bidQty_1Label.Text = "-";
            // 
            // bidPrice_5Label
            // 
            this.bidPrice_5Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_5Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidPrice_5Label.Location = new System.Drawing.Point(38, 79);
            this.bidPrice_5Label.Name = "bidPrice_5Label";
            this.bidPrice_5Label.Size = new System.Drawing.Size(90, 15);
            this.bidPrice_5Label.TabIndex = 25;
            this.bidPrice_5Label.Text = "-";
            // 
            // bidPrice_4Label
            // 
            this.bidPrice_4Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_4Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidPrice_4Label.Location = new System.Drawing.Point(38, 60);
            this.bidPrice_4Label.Name = "bidPrice_4Label";
            this.bidPrice_4Label.Size = new System.Drawing.Size(90, 15);
            this.bidPrice_4Label.TabIndex = 24;
            this.bidPrice_4Label.Text = "-";
            // 
            // bidPrice_3Label
            // 
            this.bidPrice_3Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_3Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidPrice_3Label.Location = new System.Drawing.Point(38, 41);
            this.bidPrice_3Label.Name = "bidPrice_3Label";
            this.bidPrice_3Label.Size = new System.Drawing.Size(90, 15);
            this.bidPrice_3Label.TabIndex = 23;
            this.bidPrice_3Label.Text = "-";
            // 
            // bidPrice_2Label
            // 
            this.bidPrice_2Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_2Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidPrice_2Label.Location = new System.Drawing.Point(38, 22);
            this.bidPrice_2Label.Name = "bidPrice_2Label";
            this.bidPrice_2Label.Size = new System.Drawing.Size(90, 15);
            this.bidPrice_2Label.TabIndex = 22;
            this.bidPrice_2Label.Text = "-";
            // 
            // bidPrice_1Label
            // 
            this.bidPrice_1Label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.bidPrice_1Label.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bidPrice_1Label.Location = new System.Drawing.Point(38, 3);
            this.bidPrice_1Label.Name = "bidPrice_1Label";
            this.bidPrice_1Label.Size = new System.Drawing.Size(90, 15);
            this.bidPrice_1Label.TabIndex = 21;
            this.bidPrice_1Label.Text = "-";
            // 
            // Bid_5Label
            // 
            this.Bid_5Label.AutoSize = true;
            this.Bid_5Label.Location = new System.Drawing.Point(3, 80);
            this.Bid_5Label.Name = "Bid_5Label";
            this.Bid_5Label.Size = new System.Drawing.Size(29, 12);
            this.Bid_5Label.TabIndex = 20;
            this.Bid_5Label.Text = "买⑤";
            // 
            // Bid_4Label
            // 
            this.Bid_4Label.AutoSize = true;
            this.Bid_4Label.Location = new System.Drawing.Point(3, 61);
            this.Bid_4Label.Name = "Bid_4Label";
            this.Bid_4Label.Size = new System.Drawing.Size(29, 12);
            this.Bid_4Label.TabIndex = 19;
            this.Bid_4Label.Text = "买④";
            // 
            // Bid_3Label
            // 
            this.Bid_3Label.AutoSize = true;
            this.Bid_3Label.Location = new System.Drawing.Point(3, 42);
            this.Bid_3Label.Name = "Bid_3Label";
            this.Bid_3Label.Size = new System.Drawing.Size(29, 12);
            this.Bid_3Label.TabIndex = 18;
            this.Bid_3Label.Text = "买③";
            // 
            // Bid_2Label
            // 
            this.Bid_2Label.AutoSize = true;
            this.Bid_2Label.Location = new System.Drawing.Point(3, 23);
            this.Bid_2Label.Name = "Bid_2Label";
            this.Bid_2Label.Size = new System.Drawing.Size(29, 12);
            this.Bid_2Label.TabIndex = 17;
            this.Bid_2Label.Text = "买②";
            // 
            // Bid_1Label
            // 
            this.Bid_1Label.AutoSize = true;
            this.Bid_1Label.Location = new System.Drawing.Point(3, 4);
            this.Bid_1Label.Name = "Bid_1Label";
            this.Bid_1Label.Size = new System.Drawing.Size(29, 12);
            this.Bid_1Label.TabIndex = 16;
            this.Bid_1Label.Text = "买①";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.issueCodeLabel);
            this.panel1.Controls.Add(this.totalAskQtyLabel);
            this.panel1.Controls.Add(this.issueNameLabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(6, 6);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(5);
            this.panel1.Size = new System.Drawing.Size(218, 54);
            this.panel1.TabIndex = 0;
            // 
            // issueCodeLabel
            // 
            this.issueCodeLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.issueCodeLabel.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.issueCodeLabel.ForeColor = System.Drawing.Color.Fuchsia;
            this.issueCodeLabel.Location = new System.Drawing.Point(89, 5);
            this.issueCodeLabel.Name = "issueCodeLabel";
            this.issueCodeLabel.Size = new System.Drawing.Size(122, 20);
            this.issueCodeLabel.TabIndex = 1;
            this.issueCodeLabel.Text = "-";
            this.issueCodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalAskQtyLabel
            // 
            this.totalAskQtyLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.totalAskQtyLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.totalAskQtyLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.totalAskQtyLabel.Location = new System.Drawing.Point(139, 31);
            this.totalAskQtyLabel.Name = "totalAskQtyLabel";
            this.totalAskQtyLabel.Size = new System.Drawing.Size(72, 18);
            this.totalAskQtyLabel.TabIndex = 2;
            this.totalAskQtyLabel.Text = "-";
            this.totalAskQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // issueNameLabel
            // 
            this.issueNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.issueNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.issueNameLabel.Font = new System.Drawing.Font("SimSun", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.issueNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.issueNameLabel.Location = new System.Drawing.Point(5, 5);
            this.issueNameLabel.Name = "issueNameLabel";
            this.issueNameLabel.Size = new System.Drawing.Size(81, 44);
            this.issueNameLabel.TabIndex = 0;
            this.issueNameLabel.Text = "-";
            this.issueNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.panel4, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panel5, 0, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(230, 400);
            this.tableLayoutPanel.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.LowerLimitPriceLabel);
            this.panel5.Controls.Add(this.UpperLimitPriceLabel);
            this.panel5.Controls.Add(this.totalBidQtyLabel);
            this.panel5.Controls.Add(this.LowerLimitLabel);
            this.panel5.Controls.Add(this.UpperLimitLabel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(6, 318);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(218, 76);
            this.panel5.TabIndex = 4;
            // 
            // LowerLimitPriceLabel
            // 
            this.LowerLimitPriceLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LowerLimitPriceLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LowerLimitPriceLabel.ForeColor = System.Drawing.Color.Green;
            this.LowerLimitPriceLabel.Location = new System.Drawing.Point(38, 52);
            this.LowerLimitPriceLabel.Name = "LowerLimitPriceLabel";
            this.LowerLimitPriceLabel.Size = new System.Drawing.Size(90, 18);
            this.LowerLimitPriceLabel.TabIndex = 27;
            this.LowerLimitPriceLabel.Text = "-";
            this.LowerLimitPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // UpperLimitPriceLabel
            // 
            this.UpperLimitPriceLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.UpperLimitPriceLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.UpperLimitPriceLabel.ForeColor = System.Drawing.Color.Red;
            this.UpperLimitPriceLabel.Location = new System.Drawing.Point(38, 27);
            this.UpperLimitPriceLabel.Name = "UpperLimitPriceLabel";
            this.UpperLimitPriceLabel.Size = new System.Drawing.Size(90, 18);
            this.UpperLimitPriceLabel.TabIndex = 26;
            this.UpperLimitPriceLabel.Text = "-";
            this.UpperLimitPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // totalBidQtyLabel
            // 
            this.totalBidQtyLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.totalBidQtyLabel.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.totalBidQtyLabel.Location = new System.Drawing.Point(139, 5);
            this.totalBidQtyLabel.Name = "totalBidQtyLabel";
            this.totalBidQtyLabel.Size = new System.Drawing.Size(72, 18);
            this.totalBidQtyLabel.TabIndex = 4;
            this.totalBidQtyLabel.Text = "-";
            this.totalBidQtyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LowerLimitLabel
            // 
            this.LowerLimitLabel.AutoSize = true;
            this.LowerLimitLabel.Location = new System.Drawing.Point(3, 54);
            this.LowerLimitLabel.Name = "LowerLimitLabel";
            this.LowerLimitLabel.Size = new System.Drawing.Size(29, 12);
            this.LowerLimitLabel.TabIndex = 1;
            this.LowerLimitLabel.Text = "跌停";
            // 
            // UpperLimitLabel
            // 
            this.UpperLimitLabel.AutoSize = true;
            this.UpperLimitLabel.Location = new System.Drawing.Point(3, 31);
            this.UpperLimitLabel.Name = "UpperLimitLabel";
            this.UpperLimitLabel.Size = new System.Drawing.Size(29, 12);
            this.UpperLimitLabel.TabIndex = 0;
            this.UpperLimitLabel.Text = "涨停";
            // 
            // PopupOrderEntryMarketControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "PopupOrderEntryMarketControl";
            this.Size = new System.Drawing.Size(230, 400);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
