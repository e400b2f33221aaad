/*
 * A numeric spinner tied to strategy events. The constructor finds its out event in the form's XML
 * part, applies a back colour, and registers with either the DTS dispatcher or the Lua dispatcher,
 * depending on server run mode; registration fills requestID. Incoming messages are marshalled to
 * the form's UI thread, and their value fields are parsed into Value. When the user edits the
 * spinner, ValueChanged sends Value into every mapped field of the reference in event. The flag
 * field keeps a value pushed from a message from being sent back, and Dispose removes the
 * requestID entry from the callback registry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StrategyMonitor.Server;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;
using System.Reflection;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using log4net;
using LuaFrameWork.LocalLuaVM;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls {
	public class CustomerSpin : NewNumericUpDown ,IEventListener, IDisplayGUIData
	{
		private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;
		private StrategyMonitor.SMGui.Common.IOEvent outEvent;
		private StrategyMonitor.SMGui.Common.EventCondition spinCondition;
		/// <summary>
		/// Filled by RegistEventListener through ref and used as the key into
		/// CallBackClass.EventFieldInfoDic and to filter messages; it stays at int.MinValue if
		/// registration is skipped.
		/// </summary>
		private int requestID = int.MinValue;
		private decimal curDecimal;
		/// <summary>
		/// While false, the next ValueChanged only sets it to true and returns, so that change is
		/// not sent as an in event.
		/// </summary>
		private bool flag = false;
		private string guid = string.Empty;
		public CustomerSpin(StrategyMonitor.SMGui.Common.EventCondition eventCondition, string guid)
		{
			// 此调用是窗体设计器所必需的。
			this.guid = guid;
			InitializeComponent();
			this.spinCondition = eventCondition;
			// outEvent is resolved only when a system data handler exists, the condition has a
			// reference event, and OutEventList holds its name; otherwise it stays null and
			// NewRegisterSS returns early.
			if (BaseForm.GetSystemDataHandler(guid) != null && eventCondition.ReferenceEvent != null && BaseForm.GetSingleXmlPart(guid).OutEventList.ContainsKey(eventCondition.ReferenceEvent.Name))
			{
				this.outEvent = BaseForm.GetSingleXmlPart(guid).OutEventList[eventCondition.ReferenceEvent.Name];
			}
			if (eventCondition.SpinProperty != null)
			{
				InitBackColor(eventCondition.SpinProperty);
			}
			// Must run after outEvent is resolved, because registration reads it.
			NewRegisterSS();
			curDecimal = this.Value;
		}

		/// <summary>
		/// Gives the spinner the back colour of its SPINPROPERTY (Color.Empty keeps the default).
		/// </summary>
		private void InitBackColor(StrategyMonitor.SMGui.Common.SpinProperty spinProperty)
		{
			if (spinProperty.BackColor != System.Drawing.Color.Empty)
			{
				this.BackColor = spinProperty.BackColor;
			}
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The registry dictionary is locked while this control's requestID entry is
				// removed.
				lock (CallBackClass.EventFieldInfoDic)
				{
					CallBackClass.RemoveEventFieldInfo(requestID, this);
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

		#region 消息订阅、发布处理
		private  void NewRegisterSS() {
			if (BaseForm.GetSystemDataHandler(this.guid) != null) {
				// Without a dialog window handle, no listener is registered and requestID keeps
				// its initial value.
				if (BaseForm.GetDialogWorkSpace(guid).FormHandler == System.IntPtr.Zero) {
					return;
				}
				if(this.outEvent==null){
					return;
				}
				string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(this.outEvent.PortfolioID);
				string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(this.outEvent.StrategyID);
				string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(this.outEvent.VersionID);
				string eventID = this.outEvent.EventID;
				string shareCode = String.Empty;

				// The reference event's field comes first, then each out event condition name not
				// already present; for example, field "Price" with conditions "Price" and "Qty"
				// gives ["Price", "Qty"].
				List<string> propertyList = new List<string>();
				if (this.spinCondition != null && spinCondition.ReferenceEvent != null && spinCondition.ReferenceEvent.Field != null && spinCondition.ReferenceEvent.Field.Length > 0) {
					propertyList.Add(this.spinCondition.ReferenceEvent.Field);
				}
				if (this.outEvent.Condition != null && this.outEvent.Condition.Count > 0) {
					foreach (Condition condition in this.outEvent.Condition) {
						if (!propertyList.Contains(condition.Name)) {
							propertyList.Add(condition.Name);
						}
					}
				}
				// DTS mode registers with portfolio, strategy, version and the property list; the
				// Lua dispatcher takes only the event ID and share code.
				if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS) {
					BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(
						portfolioID, strategyID, versionID, eventID, shareCode, guid, ref requestID, propertyList, this, false, null);
				} else {
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, shareCode, guid, ref requestID, this);
				}
			}
		}

		public void OnEventMessage(IEventMessage msg)
		{
		}

		public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
		{
			try
			{
				this.callBack(ssMsgContainer);
			}
			catch (Exception err)
			{
				SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", err);
			}
		}

		private delegate void RefCustomerSpinValue(SSMessageContainer ssMsgContainer);
		private void callBack(SSMessageContainer ssMsgContainer)
		{
			// setValue is queued on the form's UI thread; if the workspace is null or the form
			// handle is not yet created, the message is dropped.
			if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated) {
				BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new RefCustomerSpinValue(setValue), new object[] { ssMsgContainer });
			}
		}

		private void setValue(SSMessageContainer ssMsgContainer) {
			try {
				// A true result means DTSTools consumed the message as a control command, so no
				// value is applied.
				if (DTSTools.ProcCmd4Control(this, ssMsgContainer)) {
					return;
				}
				int msgReqID = ssMsgContainer.RequestID;
				// A message for this control's own ID or a broadcast ID of 0 is read with this
				// control's registry entry.
				if ((msgReqID == requestID || msgReqID == 0) && CallBackClass.EventFieldInfoDic.ContainsKey(requestID)) {
					StrategyMonitor.Server.SSEventFieldInfo eventInfo = CallBackClass.EventFieldInfoDic[requestID];
					List<string> nameList = eventInfo.FieldNameList;
					// The field names only gate entry; every field of the four listed source types
					// is applied in dictionary order, so with values "5" then "7" Value ends at 7.
					// A parse failure is caught below.
					if (nameList != null && nameList.Count > 0) {
						Dictionary<string, StrategyMonitor.Server.SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;
						foreach (string key in dic.Keys) {
							SSMessageContainer.FieldInfo fieldinfo = dic[key];
							switch (fieldinfo.FieldType) {
								case (int)RuleTable.ConstDataSource.Prop:
								case (int)RuleTable.ConstDataSource.CONST:
								case (int)RuleTable.ConstDataSource.EventID:
								case (int)RuleTable.ConstDataSource.TRANSPARENT_VALUE_FIELD: {
										if (fieldinfo.FieldValue != null) {
											this.curDecimal = Decimal.Parse(dic[key].FieldValue.ToString());
											// flag is cleared only when the value actually
											// differs, so the ValueChanged raised by the next
											// assignment is swallowed instead of being echoed
											// back.
											if (this.Value != this.curDecimal) {
												flag = false;
											}
											this.Value = this.curDecimal;
										}
										break;
									}
							}
						}
					}
				}
			} catch (Exception err) {
				this.log.Debug("InitValue method. request Id : " + ssMsgContainer.RequestID + ". Error Message :" + err.Message.ToString());
				SMExceptionLog.RecordExceptionLog(this.GetType().Name, "setValue", err);
			}
		}

		/// <summary>
		/// 全Lua策略界面的数据更新处理
		/// </summary>
		/// <param name="ssMsgContainer"></param>
		private void SubsetValue4PureLua(SSMessageContainer ssMsgContainer) {
			// Same parsing as setValue, but without the registry check; only broadcast ID 0 or a
			// positive ID equal to requestID is accepted.
			if (ssMsgContainer.RequestID == 0 || (ssMsgContainer.RequestID > 0 && ssMsgContainer.RequestID == this.requestID)) {
				Dictionary<string, SSMessageContainer.FieldInfo> dic = ssMsgContainer.FieldInfoDic;
				foreach (string key in dic.Keys) {
					SSMessageContainer.FieldInfo fieldinfo = dic[key];
					switch (fieldinfo.FieldType) {
						case (int)RuleTable.ConstDataSource.Prop:
						case (int)RuleTable.ConstDataSource.CONST:
						case (int)RuleTable.ConstDataSource.EventID:
						case (int)RuleTable.ConstDataSource.TRANSPARENT_VALUE_FIELD: {
								if (fieldinfo.FieldValue != null) {
									this.curDecimal = Decimal.Parse(dic[key].FieldValue.ToString());
									if (this.Value != this.curDecimal) {
										flag = false;
									}
									this.Value = this.curDecimal;
								}
								break;
							}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Display data goes through the same exception-guarded, UI-marshalled path as subscribed
		/// messages.
		/// </summary>
		public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
		{
			this.OnSSEventMessage(ssMsgContainer);
		}

		private void CustomerSpin_ValueChanged(object sender, EventArgs e)
		{
			if (BaseForm.GetSystemDataHandler(guid) != null)
			{
				if (!flag)
				{
					flag = true;
					return;
				}
				// Without a reference in event there is nothing to send, although flag has already
				// been handled.
				if (this.spinCondition.ReferenceInEvent == null)
				{
					return;
				}
				string portfolio = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(this.spinCondition.ReferenceInEvent.PortfolioID);
				string strategy = BaseForm.GetSystemDataHandler(guid).GetStrategyID(this.spinCondition.ReferenceInEvent.StrategyID);
				string version = BaseForm.GetSystemDataHandler(guid).GetVersionID(this.spinCondition.ReferenceInEvent.VersionID);
				string eventid = this.spinCondition.ReferenceInEvent.EventID;
				string userid = BaseForm.GetSystemDataHandler(guid).UserID;
				Dictionary<string, string> valueDic = new Dictionary<string, string>();
				// Every mapped field gets the same value string; with Value 12.5 and fields A and
				// B, the result is {A: "12.5", B: "12.5"}. Duplicate Field names overwrite each
				// other.
				foreach (FieldMapField field in this.spinCondition.ReferenceInEvent.FieldMapDic.Values)
				{
					valueDic[field.Field] = this.Value.ToString();
				}
				// The in event goes through DTSTools in DTS mode and otherwise through the Lua
				// dispatcher, mirroring the registration branch.
				if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS) {
					StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(portfolio, strategy, version, eventid, valueDic);
				} else {
					BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventid, valueDic);
				}
			}
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// CustomerSpin
			// 
			this.ValueChanged += CustomerSpin_ValueChanged;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
