/*
 * A combo box whose items come either from a fixed choice string or from a DataTable shared
 * through the system data handler's saved out-event callback info, picked by the display type code
 * given to the constructor. Depending on that code it may also register as an event listener and,
 * when the user commits a selection, send the selected key as an in-event through the DTS tools or
 * the Lua data dispatcher, according to the server run mode. Incoming messages are marshalled to
 * the form's thread with BeginInvoke and may set the displayed text from date or time fields.
 * Selection changes recolour the control, run the configured Lua click script and size an attached
 * NumericUpDown from the price tick of the selected text. On dispose the request ID is passed to
 * CallBackClass.RemoveEventFieldInfo under a lock on its EventFieldInfoDic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

using LuaFrameWork;
using log4net;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui;
using System.ComponentModel;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{
	public class CustomerComboBox : BaseComboBox, IEventListener, LuaFrameWork.Server.IDisplayGUIData
	{
		/// <summary>
		/// Display type codes that choose how the constructor fills and wires the control. An
		/// unknown code gets no items, no condition and no handlers, so only the Filtrate settings
		/// apply to it.
		/// </summary>
		private const int DT_FIXEDCOMBOBOX = 6;
		private const int DT_COMBOBOXEX = 11;
		private const int DT_REALTIMECOMBOBOX = 21;
		private const int DT_REALTIMECOMBOBOX_WITH_INOUT_EVENT = 24;
		private const int DT_INOUTCOMBOBOX = 31;

		private readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Only read by SubSetFieldValue: an incoming date or time value found in this list is not
		/// written to Text. It is separate from comboBoxDT, so it is empty unless a caller assigns
		/// it.
		/// </summary>
		private List<string> comboBoxItems = new List<string>();
		private EventCondition comboBoxCondition = null;
		private IOEvent outEvent = null;
		/// <summary>
		/// First-column text of the first row after initialisation, later overwritten by received
		/// date or time values. It is restored after a committed selection for type 24 and used to
		/// set up the spinner when NudInput is assigned.
		/// </summary>
		private string curText = string.Empty;
		/// <summary>
		/// Replaced by CallBackClass.GetRequestID() for types 21 and 31; for type 24 it keeps this
		/// start value and is passed by ref to RegistEventListener. Incoming messages are matched
		/// against it.
		/// </summary>
		private int requestID = 5000000;
		private string guid = string.Empty;
		private DataTable comboBoxDT;
		private int displayType;

		private string onClick = string.Empty;

		public List<string> ComboBoxItems
		{
			get { return this.comboBoxItems; }
			set { this.comboBoxItems = value; }
		}

		public string OnClickStr
		{
			get { return this.onClick; }
			set { this.onClick = value; }
		}

		/// <summary>
		/// eventCondition is dereferenced at once, so it must not be null. Type 24 fills the list
		/// with InitFixedComboBox before calling NewRegisterSS, because that call reads
		/// comboBoxCondition.ReferenceEvent, which InitFixedComboBox sets.
		/// </summary>
		public CustomerComboBox(EventCondition eventCondition, int displayType, string guid)
		{
			InitializeComponent();

			this.guid = guid;

			this.displayType = displayType;
			if(eventCondition.OnClick != null && eventCondition.OnClick.Length > 0)
				this.onClick = eventCondition.OnClick;

			if (displayType == DT_FIXEDCOMBOBOX ||
				displayType == DT_COMBOBOXEX)
			{
				InitFixedComboBox(eventCondition);			
			}
				//只显示相关Event资料的ComboBox
			else if (displayType == DT_REALTIMECOMBOBOX)
			{
				// The ID is taken before InitRefComboBox runs, so the control already holds its
				// final ID when it joins the shared ComboBoxList.
				requestID = CallBackClass.GetRequestID();
				InitRefComboBox(eventCondition);
			}
				//增加一个OutEvent操作的ComboBox
			else if(displayType == DT_REALTIMECOMBOBOX_WITH_INOUT_EVENT)
			{
                this.InitFixedComboBox(eventCondition);
                // outEvent stays null when no out event is listed under the reference event's
                // name, and NewRegisterSS then returns without registering.
                if (BaseForm.GetSystemDataHandler(guid) != null && eventCondition.ReferenceEvent != null && BaseForm.GetSingleXmlPart(guid).OutEventList.ContainsKey(eventCondition.ReferenceEvent.Name))
                {
                    outEvent = BaseForm.GetSingleXmlPart(guid).OutEventList[eventCondition.ReferenceEvent.Name];
                }
                this.SelectionChangeCommitted += new EventHandler(CustomerComboBox_SelectionChangeCommitted);
                this.NewRegisterSS(string.Empty);
            }
            else if (displayType == DT_INOUTCOMBOBOX)
            {
                this.requestID = CallBackClass.GetRequestID();
                this.InitRefComboBox(eventCondition);
                this.SelectionChangeCommitted += new EventHandler(CustomerComboBox_SelectionChangeCommitted);
            }

			// Filtrate makes the box editable and suggests from the value column. The RowChanged
			// hook adds later rows to the suggestions, which matters for a shared table that is
			// filled after construction.
			if (eventCondition.Filtrate)
			{
				this.DropDownStyle = ComboBoxStyle.DropDown;
				this.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				this.AutoCompleteSource = AutoCompleteSource.CustomSource;
				if(this.DataSource is DataTable)
				{
					foreach (DataRow dr in (this.DataSource as DataTable).Rows)
						this.AutoCompleteCustomSource.Add(dr["value"].ToString());
					(this.DataSource as DataTable).RowChanged += new DataRowChangeEventHandler(CustomerComboBox_RowChanged);
				}
			}
		}

		public void RunLua()
		{
            LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this,this.onClick);
		}

        /// <summary>
        /// Wraps keyboard navigation. With 3 items, Up at index 0 selects index 2 and Down at index
        /// 2 selects index 0. The key press is suppressed so the base class does not move the
        /// selection again. With no items SelectedIndex is -1, which equals Count - 1, so Down is
        /// swallowed without selecting anything.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up && SelectedIndex == 0)
            {
                SelectedIndex = Items.Count - 1;
                e.SuppressKeyPress = true;
            }

            if (e.KeyCode == Keys.Down && SelectedIndex == Items.Count - 1)
            {
                if (Items.Count > 0)
                    SelectedIndex = 0;
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

		private void CustomerComboBox_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if(e.Action == DataRowAction.Add)
			{
                this.AutoCompleteCustomSource.Add(e.Row["value"].ToString());
			}
		}

		/// <summary>
		/// While visible, the typed or shown Text is looked up in the value column and the key of
		/// the first matching row is returned. For example, a row ("1", "Buy") with Text "Buy"
		/// returns "1". When there is no match or no DataTable, the result is empty. While hidden,
		/// SelectedValue is used directly.
		/// </summary>
		public string getValueDependText()
		{
            if (this.Visible)
            {
                if (this.DataSource != null && this.DataSource is DataTable)
                {
                    foreach (DataRow dr in (this.DataSource as DataTable).Rows)
                    {
                        if (dr["value"].ToString() == this.Text)
                        {
                            return dr["key"].ToString();
                        }
                    }
                }
            }
            else
            {
                if (this.SelectedValue != null)
                {
                    return this.SelectedValue.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }

            return string.Empty;
		}

        

        /// <summary>
        /// Reads portfolio, strategy and version IDs from the reference in-event and assigns the
        /// selected key to every mapped field. The same map is then sent through DTS in
        /// DTSServerRunSS mode or through the Lua data dispatcher otherwise. Nothing is sent
        /// without a data handler or a ReferenceInEvent.
        /// </summary>
        private void CustomerComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null && comboBoxCondition != null && comboBoxCondition.ReferenceInEvent != null)
            {
                string PF = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(comboBoxCondition.ReferenceInEvent.PortfolioID);
                string SID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(comboBoxCondition.ReferenceInEvent.StrategyID);
                string vid = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(comboBoxCondition.ReferenceInEvent.VersionID);
                string EID = comboBoxCondition.ReferenceInEvent.EventID;
                string UID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).UserID;

                Dictionary<string, string> tmpDic = new Dictionary<string, string>();
                foreach (FieldMapField fmp in comboBoxCondition.ReferenceInEvent.FieldMapDic.Values)
                {
                    tmpDic[fmp.Field] = this.SelectedValue.ToString();
                }

                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(PF, SID, vid, EID, tmpDic);
                }
                else
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(EID, tmpDic);

                }
                // Type 24 acts as a command list, so after sending, the text goes back to curText
                // instead of keeping the chosen item.
                if (this.displayType == DT_REALTIMECOMBOBOX_WITH_INOUT_EVENT)
                {
                    this.Text = this.curText;
                }
            }
        }

		/// <summary>
		/// 对只显示相关Event资料的ComboBox进行初始化
		/// </summary>
		private void InitRefComboBox(EventCondition eventCondition)
		{
            // The control binds to the DtComboBox of the saved callback entry whose key equals the
            // reference event name. The table is shared, not copied, so rows added to it later
            // appear in this list. It returns before binding when OutEventList is null.
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid)!=null)
            {
                this.comboBoxCondition = eventCondition;
                if (LuaFrameWork.SMGui.BaseForm.GetSingleXmlPart(guid).OutEventList == null)
                {
                    return;
                }
                List<ComboBox> invalidList;
                foreach (string callbackInfoKey in LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SavedOutEventCallBackInfo.Keys)
                {
                    if (this.comboBoxCondition.ReferenceEvent.Name.Equals(callbackInfoKey))
                    {
                        this.comboBoxDT = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SavedOutEventCallBackInfo[callbackInfoKey].DtComboBox;
                        this.ValueMember = "key";
                        this.DisplayMember = "value";
                        this.DataSource = this.comboBoxDT;
                        if (this.displayType == DT_INOUTCOMBOBOX|| this.displayType == DT_REALTIMECOMBOBOX)
                        {
                            // The control adds itself to the entry's ComboBoxList, then prunes
                            // disposed controls in a second loop, because removing items while
                            // enumerating the same list would throw.
                            LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SavedOutEventCallBackInfo[callbackInfoKey].ComboBoxList.Add(this);
                            invalidList = new List<ComboBox>();
                            foreach (ComboBox cb in LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SavedOutEventCallBackInfo[callbackInfoKey].ComboBoxList)
                            {
                                if (cb.IsDisposed)
                                {
                                    invalidList.Add(cb);
                                }
                            }

                            foreach (ComboBox cb in invalidList)
                            {
                                LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).SavedOutEventCallBackInfo[callbackInfoKey].ComboBoxList.Remove(cb);
                            }
                        }
                        if (comboBoxDT.Rows.Count > 0)
                        {
                            this.curText = comboBoxDT.Rows[0][0].ToString();
                        }

                    }
                }
            }

		}

		/// <summary>
		/// 对固定ComboBox进行初始化
		/// </summary>
		private void InitFixedComboBox(EventCondition eventCondition)
		{
			// ComboxChoice has the form "key:value;key:value;". The trailing semicolon is dropped
			// so no empty last item is made; for example, "1:Buy;2:Sell;" gives rows (1,Buy) and
			// (2,Sell) with curText "1". A null string leaves the table empty, while an empty
			// string gives one row with an empty key and value.
			this.comboBoxDT = new DataTable();
			this.comboBoxDT.Columns.Add("key");
			this.comboBoxDT.Columns.Add("value");
			this.DataSource = this.comboBoxDT;
			this.ValueMember = "key";
			this.DisplayMember = "value";

			this.comboBoxCondition = eventCondition;
			string tmpComboxItem = this.comboBoxCondition.ComboxChoice;

            if (tmpComboxItem != null && tmpComboxItem.EndsWith(";"))
            {
                tmpComboxItem = tmpComboxItem.Remove(tmpComboxItem.Length - 1);
            }
            string[] tmpArray = tmpComboxItem != null ? tmpComboxItem.Split(new char[] { ';' }) : null;

			if (tmpArray != null && tmpArray.Length > 0)
			{
				foreach (string s in tmpArray)
					DataSourceAddRow(s);
			}
			if (this.comboBoxDT.Rows.Count > 0)
			{
				this.curText = this.comboBoxDT.Rows[0][0].ToString();
			}
		}

		private void DataSourceAddRow(string comboBoxItem)
		{
			// The item is split only at the first colon, so "a:b:c" gives key "a" and value "b:c".
			// An item without a colon uses the whole text as both key and value.
			string[] tmpArray = comboBoxItem.Split(new char[] { ':' }, 2);
			DataRow dr = this.comboBoxDT.NewRow();

			if (tmpArray != null && tmpArray.Length == 2)
			{
				dr["key"] = tmpArray[0];
				dr["value"] = tmpArray[1];
			}
			else
			{
				dr["key"] = comboBoxItem;
				dr["value"] = comboBoxItem;
			}
			this.comboBoxDT.Rows.Add(dr);
		}


        /// <summary>
        /// Registers this control for updates of outEvent. It returns early when the dialog has no
        /// form handle or no out event was found. The field list starts with the reference event's
        /// field and then adds each condition name not already present.
        /// </summary>
        private void NewRegisterSS(string condition)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }

                if (outEvent == null)
                {
                    return;
                }

                string PFID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetPortfolioID(outEvent.PortfolioID);
                string SID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetStrategyID(outEvent.StrategyID);

                string vid = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).GetVersionID(outEvent.VersionID);
                string EID = outEvent.EventID;

                List<string> fileds = new List<string>();
                if (this.comboBoxCondition.ReferenceEvent != null && this.comboBoxCondition.ReferenceEvent.Field != null && this.comboBoxCondition.ReferenceEvent.Field.Length > 0)
                {
                    fileds.Add(this.comboBoxCondition.ReferenceEvent.Field);
                }

                if (outEvent.Condition != null && outEvent.Condition.Count > 0)
                {
                    foreach (Condition c in outEvent.Condition)
                    {
                        if (!fileds.Contains(c.Name))
                        {
                            fileds.Add(c.Name);
                        }
                    }
                }

                // The DTS dispatcher needs the portfolio, strategy and version IDs. The Lua
                // dispatcher needs only the event ID. Both receive requestID by ref.
                if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(
                        PFID,
                        SID,
                        vid,
                        EID,
                        condition,
                        guid,
                        ref this.requestID,
                        fileds,
                        this,
                        false,
                        null);
                }
                else
                {
                    LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(
                        EID,
                        condition,
                        guid,
                        ref this.requestID,
                        this);
                }

            }
        }

		/// <summary>
		/// Container constructor: no event condition is given, so the list stays empty, no handlers
		/// beyond those of InitializeComponent are wired, and guid stays empty.
		/// </summary>
		public CustomerComboBox(IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
                // Removal is done under the shared dictionary's lock. The finally block still
                // disposes components and the base control if the removal throws.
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

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FormattingEnabled = true;
			this.MaxDropDownItems = 20;
            this.DrawItem += new DrawItemEventHandler(CustomerComboBox_DrawItem);
			this.SelectedIndexChanged += new EventHandler(CustomerComboBox_SelectedIndexChanged);
			this.ResumeLayout(false);
		}

        /// <summary>
        /// Item text is read from the bound DataTable row at e.Index; any failure, such as a data
        /// source that is not a DataTable, gives empty text. Two exact state combinations paint
        /// white with black text. Otherwise only items whose index appears in ComboxItemColorList
        /// are painted, using that entry's colours.
        /// </summary>
        private void CustomerComboBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle irect = e.Bounds;

            if (e.Index >= 0)
            {
                string n = string.Empty;
                try
                {
                    n = (this.DataSource as DataTable).Rows[e.Index][this.DisplayMember].ToString();
                }
                catch
                {
                    n = string.Empty;
                }

                // This comparison uses equality, so the state must be exactly these flags; a state
                // with any extra flag falls through to the colour list.
                if (e.State == ((DrawItemState.ComboBoxEdit | DrawItemState.Disabled) | DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), irect);
                    g.DrawString(n, e.Font, Brushes.Black, irect);
                    e.DrawFocusRectangle();
                }
                else if (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect))
                {
                    e.Graphics.FillRectangle(new SolidBrush(Color.White), irect);
                    g.DrawString(n, e.Font, Brushes.Black, irect);
                    e.DrawFocusRectangle();
                }

                else if (this.comboBoxCondition != null && this.comboBoxCondition.ComboxItemColorList != null && this.comboBoxCondition.ComboxItemColorList.Count > 0)
                {
                    foreach (ComboxItemColor itemcolor in this.comboBoxCondition.ComboxItemColorList)
                    {
                        if (e.Index == itemcolor.ItemIndex)
                        {
                            e.Graphics.FillRectangle(new SolidBrush(itemcolor.BackColor), irect);
                            g.DrawString(n, e.Font, new SolidBrush(itemcolor.FontColor), irect);

                            e.DrawFocusRectangle();
                        }
                    }
                }
            }


            g.Dispose();
        }

		#region Update by 20090416
		/// <summary>
		/// 修改combobox颜色，更改调用方式
		/// </summary>
		private void CustomerComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            // When several colour entries share the selected index, the last one wins. When none
            // matches, the previous colours stay. After recolouring, the Lua click script runs and
            // an attached spinner is recalculated from the new text.
            if (this.comboBoxCondition != null && this.comboBoxCondition.ComboxItemColorList != null && this.comboBoxCondition.ComboxItemColorList.Count > 0)
            {
                foreach (ComboxItemColor itemcolor in this.comboBoxCondition.ComboxItemColorList)
                {
                    if (this.SelectedIndex == itemcolor.ItemIndex)
                    {
                        this.ForeColor = itemcolor.FontColor;
                        this.BackColor = itemcolor.BackColor;
                    }
                }
            }

			if(this.onClick != null && this.onClick.Length >0)
			{
				RunLua();
			}
            if (this.NudInput != null&& this.NudInput != null)
            {
                string tmpText = this.Text;
                this.DealSpinerRelyTextBox(tmpText);
            }
            
		}
		#endregion

        private static object lockObject = new object();
		public void OnEventMessage(IEventMessage msg)
		{
		}

        /// <summary>
        /// Messages are dropped when the dialog workspace is missing or its form has no handle yet.
        /// Otherwise InitValue runs later on the form's UI thread.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid)!=null
                && LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormInstance.IsHandleCreated)
            {
                LuaFrameWork.SMGui.BaseForm.GetDialogWorkSpace(this.guid).FormInstance.BeginInvoke(new InitRefComboBoxValue(InitValue), ssMsgContainer);
            }
            
        }

        private delegate void InitRefComboBoxValue(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// Checks in order: a control synchronisation command ends processing first; then a
        /// pure-Lua data match is handled by SubInitValue4PureLua. Only after that does a message
        /// carrying this control's own request ID apply its fields, and only when CallBackClass has
        /// a non-empty field name list for that ID. Exceptions are logged and not rethrown.
        /// </summary>
        private void InitValue(SSMessageContainer ssMsgContainer)
        {
            try
            {

                #region 控制同步
                if (StrategyMonitor.SMGui.Utils.DTSTools.ProcCmd4Control(this, ssMsgContainer))
                    return;
                #endregion

                int tempReqID = ssMsgContainer.RequestID;
                if (StrategyMonitor.SMGui.Utils.DTSTools.CheckDataMatch(tempReqID, this.guid))
                {
                    SubInitValue4PureLua(ssMsgContainer);
                   return;
                }

                if (tempReqID == this.requestID)
                {
                    if (LuaFrameWork.CallBackClass.EventFieldInfoDic.ContainsKey(tempReqID))
                    {
                        SSEventFieldInfo ssInfo = LuaFrameWork.CallBackClass.EventFieldInfoDic[tempReqID];
                        List<string> tmpFieldList = ssInfo.FieldNameList;

                        if (tmpFieldList != null && tmpFieldList.Count > 0)
                        {
                            var tmpFieldInfoDic = ssMsgContainer.FieldInfoDic;
                            foreach (string fieldName in tmpFieldInfoDic.Keys)
                            {
                                SSMessageContainer.FieldInfo tempFieldInfo = tmpFieldInfoDic[fieldName];
                                SubSetFieldValue(tempFieldInfo);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.log.Debug("InitValue method. request Id : " + ssMsgContainer.RequestID.ToString() + ". Error Message :" + e.Message.ToString());
                LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InitValue", e);
            }
        }

		/// <summary>
		/// INT and FLOAT values are ignored. A DATE or TIME value becomes Text and curText unless
		/// it is null or already in comboBoxItems. Other field types are ignored.
		/// </summary>
		private void SubSetFieldValue(SSMessageContainer.FieldInfo fieldInfo)
		{
            switch (fieldInfo.FieldType)
            {
                case LuaFrameWork.SMGui.SMFieldType.INT:
                case LuaFrameWork.SMGui.SMFieldType.FLOAT:
                    break;
                case LuaFrameWork.SMGui.SMFieldType.DATE:
                case LuaFrameWork.SMGui.SMFieldType.TIME:            
                    if (fieldInfo.FieldValue != null && !comboBoxItems.Contains(fieldInfo.FieldValue.ToString()))
                    {
                        this.Text = fieldInfo.FieldValue.ToString();
                        this.curText = this.Text;
                    }
                    break;
            }
		}

		/// <summary>
		/// Request ID 0 is applied by every control. A positive ID is applied only by the control
		/// holding that ID, and negative IDs are ignored.
		/// </summary>
		private void SubInitValue4PureLua(SSMessageContainer ssMsgContainer)
		{
            if (ssMsgContainer.RequestID==0
                ||(ssMsgContainer.RequestID > 0
                    && ssMsgContainer.RequestID == this.requestID))
            {
                var tmpFieldInfoDic = ssMsgContainer.FieldInfoDic;
                foreach (string fieldName in tmpFieldInfoDic.Keys)
                {
                    SSMessageContainer.FieldInfo tempFieldInfo = tmpFieldInfoDic[fieldName];
                    SubSetFieldValue(tempFieldInfo);
                }
            }
		}

        NumericUpDown nudInput = null;
        /// <summary>
        /// Assigning a non-null spinner configures it at once from curText, so it matches the
        /// current item before any selection change.
        /// </summary>
        public NumericUpDown NudInput
        {
            get { return this.nudInput; }
            set 
            { 
                this.nudInput = value;
                if (this.nudInput != null && value != null)
                {
                        this.DealSpinerRelyTextBox(curText);
                }
            }
        }
        /// <summary>
        /// Increment is reset to 1 first, and it stays 1 if no price tick is found. Text with
        /// "&amp;" is split, each part loses an "SP " or "SPC " prefix and is trimmed, and the
        /// largest known tick wins. For example, ticks 0.5 and 0.25 give increment 0.5.
        /// </summary>
        private void DealSpinerRelyTextBox(string comboBoxText)
        {
            if (LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(guid) != null && NudInput != null)
            {
                this.NudInput.Increment = 1;
                decimal newMinvalue = 0;
                if (comboBoxText.Contains("&"))
                {
                    string[] tmp = comboBoxText.Split(new char[1] { '&' });
                    if (tmp != null && tmp.Length > 0)
                    {
                        foreach (string s in tmp)
                        {
                            string txt = s;
                            if (s.StartsWith("SP "))
                                txt = s.Substring(3);
                            else if (s.StartsWith("SPC "))
                                txt = s.Substring(4);

                            txt = txt.Trim();
                            if (LuaFrameWork.SMGui.BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(txt))
                            {
                                PriceTick p = LuaFrameWork.SMGui.BaseForm.GetXmlHandler(guid).GetPriceTick()[txt];
                                decimal temp = p.Tick;
                                if (temp > newMinvalue)
                                {
                                    newMinvalue = temp;
                                }
                            }

                        }
                    }
                    // DecimalPlaces counts the characters after the point in the tick's string
                    // form. For example, "0.5" has the point at index 1 and length 3, giving 1
                    // place. A decimal keeps its scale in ToString, so 0.50 gives 2.
                    if (newMinvalue != 0)
                    {
                        this.NudInput.Increment = newMinvalue;
                        int indexPoint = newMinvalue.ToString().IndexOf(".");
                        this.NudInput.DecimalPlaces = 0;
                        if (indexPoint != -1)
                        {
                            int lenEnd = newMinvalue.ToString().Length - indexPoint - 1;
                            this.NudInput.DecimalPlaces = lenEnd;
                        }

                    }
                }
                else if (LuaFrameWork.SMGui.BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(comboBoxText))
                {
                    PriceTick p = LuaFrameWork.SMGui.BaseForm.GetXmlHandler(guid).GetPriceTick()[comboBoxText];
                    newMinvalue = p.Tick;
                    this.NudInput.Increment = newMinvalue;
                    int indexPoint = newMinvalue.ToString().IndexOf(".");
                    this.NudInput.DecimalPlaces = 0;
                    if (indexPoint != -1)
                    {
                        int lenEnd = newMinvalue.ToString().Length - indexPoint - 1;
                        this.NudInput.DecimalPlaces = lenEnd;
                    }
                }

            }
        }

        /// <summary>
        /// Uses the same request ID filter as the pure-Lua path but runs on the caller's thread
        /// without BeginInvoke.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            SubInitValue4PureLua(ssMsgContainer);
        }
	}
}
