/*
 * Runs a fixed-size popup that puts a market quote panel, an account availability panel and an
 * order entry panel side by side, all bound to one dialog workspace keyed by guid. A caller opens
 * it through one of the two ShowDlg overloads. These take the issue code and BASubID from a tree
 * node message or a grid row, apply layout settings, and prefill the order entry fields from the
 * receiver's field map. When an issue code is present, they also subscribe the market and account
 * panels to their data events. Incoming data arrives through OnSSEventMessage or SendDataToDisplay
 * and is sent to a panel by matching its request ID against the two stored IDs. Editing the issue
 * code triggers an optional Lua check and then a new subscription, while closing and disposing
 * remove the dialog's callback entries and its workspace registration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Reflection;
using LuaInterface;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.Server;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using static LuaFrameWork.ControlSSInstance;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.Server;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// Implements IEventListener so the dispatchers can call back into it, and IDisplayGUIData so
    /// data can be pushed straight to the panels.
    /// </summary>
    public class PopupOrderEntryDialog : BaseParentForm, IEventListener, IDisplayGUIData
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled from the XML part's OutEventList in ShowDlg, but only when
        /// GetSystemDataHandler(guid) is non-null. Both registration methods read it only after
        /// that same check, so ShowDlg must run before RegisterSS.
        /// </summary>
        private Dictionary<string, IOEvent> outEvents = null;

        /// <summary>
        /// Starts at int.MinValue and is passed by ref to RegistEventListener, which can overwrite
        /// it. UpdateDGV and SubUpdateDGV4PureLua compare incoming RequestIDs against it to pick
        /// the market panel.
        /// </summary>
        private int entryMarketRequestID = int.MinValue;

        /// <summary>
        /// Passed by ref to the account registration in the same way as the market ID. UpdateDGV
        /// compares against it to pick the account panel.
        /// </summary>
        private int entryAccountRequestID = int.MinValue;

        /// <summary>
        /// Reset on every ShowDlg and replaced by manual entry in IssueCodeTxt_Leave. Both
        /// registrations build their filter from it as "IssueCode#" plus this value.
        /// </summary>
        private string currentIssueCode = string.Empty;

        /// <summary>
        /// Added to the account query input only when non-empty, so an absent BASubID leaves that
        /// key out instead of sending an empty value.
        /// </summary>
        private string currentBASubID = string.Empty;
        private string guid = string.Empty;
        /// <summary>
        /// The default has exactly 15 characters, which is why every Substring(15, ...) call here
        /// takes only the suffix. For example, "PopupOrderEntry2" yields "2" and the plain default
        /// yields "". A receiverObject shorter than 15 characters makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private string ReceiverObject = "PopupOrderEntry";
        /// <summary>
        /// Holds the handle read in the constructor, so Dispose removes exactly the key that the
        /// constructor added to PopUpDialogs.
        /// </summary>
        private IntPtr thisIntPtr;

        DataGridViewRow currentSelectedRow;
        ActionReceiver actionReceiver;

        /// <summary>
        /// Holds the ExecuteLua value of the matching special in-event. When it stays empty,
        /// IssueCodeTxt_Leave skips validation entirely.
        /// </summary>
        private string onValidateIssueCode = string.Empty;
        private bool getFirstMsg = true;
        /// <summary>
        /// Plain case-sensitive string equality against the receiver object passed to the
        /// constructor.
        /// </summary>
        public bool IsSameDialog(string receiverObject)
        {
            if (receiverObject == ReceiverObject)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The guid selects the workspace and XML part used throughout. receiverObject must have at
        /// least 15 characters, and GetSingleXmlPart(guid) must not be null, because it is
        /// dereferenced without a check.
        /// </summary>
        public PopupOrderEntryDialog(string guid,string receiverObject)
        {
            this.guid = guid;
            this.ReceiverObject = receiverObject;
            // Reading Handle forces the window handle to be created here, before
            // InitializeComponent, so the key registered below is fixed from the start.
            thisIntPtr = this.Handle;
            this.InitializeComponent(guid);
            // The ContainsKey check keeps the same handle from being added twice. If the workspace
            // is missing, the dialog is simply not registered.
            if (BaseForm.GetDialogWorkSpace(guid) != null && !BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.ContainsKey(this.Handle))
            {
                BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(this.Handle, this);
            }
            string receiverObjectNo = ReceiverObject.Substring(15, ReceiverObject.Length - 15);
            // The suffixed key wins over the generic one. With receiver "PopupOrderEntry2",
            // "PopupOrderEntryOrderEntry2" is tried first and "PopupOrderEntryOrderEntry" second.
            // If neither exists, onValidateIssueCode stays empty.
            if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry" + receiverObjectNo))//如果有standardImOrderEntry执行的控制脚本
            {
                onValidateIssueCode = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry" + receiverObjectNo].ExecuteLua;
            }
            else if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry"))//如果有standardImOrderEntry执行的控制脚本
            {
                onValidateIssueCode = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry"].ExecuteLua;
            }
        }

        /// <summary>
        /// Tree-node entry point. It fills the dialog from info.Msg.FieldInfoDic and subscribes
        /// only when the mapped issue code field holds a non-empty value.
        /// </summary>
        public void ShowDlg(IWin32Window parentForm,NodeInfo info, ActionReceiver actionReceiver)

        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Refreshed on every call, so a reused dialog sees the current out-event list.
                outEvents = BaseForm.GetSingleXmlPart(guid).OutEventList;
            }
            this.currentIssueCode = string.Empty;
            string issuecodeCol = string.Empty;
            int  issuecodeIndex;

            if (actionReceiver.FieldMap.ContainsKey("IssueCode"))
            {
                // The mapped Param names the source field. A "Tree." prefix is cut at the first
                // dot, so "Tree.Code" becomes "Code", while a name without that prefix is used
                // as-is.
                issuecodeCol = actionReceiver.FieldMap["IssueCode"].Param;
                if (issuecodeCol.StartsWith("Tree."))
                {
                    issuecodeIndex = issuecodeCol.IndexOf(".");
                    if (issuecodeIndex != -1)
                    {
                        issuecodeCol = issuecodeCol.Substring(issuecodeIndex + 1);
                    }
                }
                // A missing field or a null value leaves currentIssueCode empty, which later skips
                // RegisterSS.
                if (info.Msg.FieldInfoDic.ContainsKey(issuecodeCol) && info.Msg.FieldInfoDic[issuecodeCol].FieldValue != null)
                {
                    this.currentIssueCode = info.Msg.FieldInfoDic[issuecodeCol].FieldValue.ToString();
                }
            }

            this.currentBASubID = string.Empty;
            string bASubIDCol = string.Empty;
            int bASubIDIndex;
            // Same extraction as the issue code, but the result is only sent with the account
            // query.
            if (actionReceiver.FieldMap.ContainsKey("BASubID"))
            {
                bASubIDCol = actionReceiver.FieldMap["BASubID"].Param;
                if (bASubIDCol.StartsWith("Tree."))
                {
                    bASubIDIndex = bASubIDCol.IndexOf(".");
                    if (bASubIDIndex != -1)
                    {
                        bASubIDCol = bASubIDCol.Substring(bASubIDIndex + 1);
                    }
                }
                if (info.Msg.FieldInfoDic.ContainsKey(bASubIDCol) && info.Msg.FieldInfoDic[bASubIDCol].FieldValue != null)
                {
                    this.currentBASubID = info.Msg.FieldInfoDic[bASubIDCol].FieldValue.ToString();
                }
            }


            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            // Picks TopMost from the suffixed special in-event first, then the generic one, and
            // defaults to 0 when neither exists.
            int topMost = 0;
            string receiverObjectNo = ReceiverObject.Substring(15, ReceiverObject.Length - 15);
            if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry" + receiverObjectNo))
            {
                topMost = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry" + receiverObjectNo].TopMost;
            }
            else if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry"))
            {
                topMost = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry"].TopMost;
            }

            // Shows the dialog only if it is not already visible, so a second ShowDlg on an open
            // dialog only refreshes its content. Values 0 and 3 make the dialog owned by
            // parentForm; any other value shows it unowned.
            if (!Visible)
            {
                if (topMost == 0 || topMost == 3)
                {
                    this.Show(parentForm);
                }
                else
                {
                    this.Show();
                }
            }
            // Sets TopMost on every call. For example, 3 gives an owned and top-most dialog, 1
            // gives an unowned top-most one, and 0 gives owned but not top-most.
            switch (topMost)
            {
                case 1://yes
                case 3://yes for the first time to show
                    this.TopMost = true;
                    break;
                case 2://no
                default:
                    this.TopMost = false;
                    break;
            }


            this.popupOrderEntryOrderEntryControl.SetLayoutSetting(actionReceiver.LayoutSetting);

            // Only DialogTitle is handled here. A null Param gives an empty title, and if several
            // DialogTitle entries exist, the last one wins.
            foreach (LayoutSettingField f in actionReceiver.LayoutSetting.Values)
            {
                string field = f.Field;
                switch (field)
                {
                    case "DialogTitle":
                        {
                            string param = f.Param != null ? f.Param.ToString() : string.Empty;
                            this.Text = param;
                        }
                        break;
                }
            }
            // Keeps the control's width and sets its height to PanelHeight, after the layout
            // settings have been applied.
            this.popupOrderEntryOrderEntryControl.Size = new Size(this.popupOrderEntryOrderEntryControl.Size.Width, this.popupOrderEntryOrderEntryControl.PanelHeight);
            // Without an IssueCodeTxt, the control offers no Leave hook, so manual entry of an
            // issue code cannot trigger a new subscription.
            if(popupOrderEntryOrderEntryControl.IssueCodeTxt != null)
                this.popupOrderEntryOrderEntryControl.IssueCodeTxt.Leave += new EventHandler(IssueCodeTxt_Leave);

            // Runs before RegisterSS, so any "PriceServer." field is read from whatever the market
            // panel currently shows.
            this.setFielValue(info, actionReceiver);

            // Stores the receiver on the dialog after the fields are filled.
            this.actionReceiver = actionReceiver;
            // Uses the same column name as above. If FieldMap lacks IssueCode, issuecodeCol stays
            // empty and the lookup decides whether to subscribe.
            if (info != null
                && info.Msg.FieldInfoDic.ContainsKey(issuecodeCol) 
                && info.Msg.FieldInfoDic[issuecodeCol].FieldValue != null
                && info.Msg.FieldInfoDic[issuecodeCol].FieldValue.ToString() != string.Empty)
            {
                RegisterSS();
            }
        }

        /// <summary>
        /// Grid-row entry point. It mirrors the tree overload but strips a "Table." prefix, reads
        /// cells by column name, and moves the dialog onto the main form's screen before first
        /// showing it.
        /// </summary>
        public void ShowDlg(IWin32Window parentForm, DataGridViewRow currentSelectedRow, ActionReceiver actionReceiver)
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                outEvents = BaseForm.GetSingleXmlPart(guid).OutEventList;
            }
            this.currentIssueCode = string.Empty;
            string issuecodeCol = string.Empty;
            int issuecodeIndex;

            if (actionReceiver.FieldMap.ContainsKey("IssueCode"))
            {
                issuecodeCol = actionReceiver.FieldMap["IssueCode"].Param;
                // For example, "Table.IssueCode" becomes the column name "IssueCode".
                if (issuecodeCol.StartsWith("Table."))
                {
                    issuecodeIndex = issuecodeCol.IndexOf(".");
                    if (issuecodeIndex != -1)
                    {
                        issuecodeCol = issuecodeCol.Substring(issuecodeIndex + 1);
                    }
                }
                if (currentSelectedRow != null && currentSelectedRow.Cells[issuecodeCol] != null && currentSelectedRow.Cells[issuecodeCol].Value != null)
                {
                    this.currentIssueCode = currentSelectedRow.Cells[issuecodeCol].Value.ToString();
                }
            }

            this.currentBASubID = string.Empty;
            string bASubIDCol = string.Empty;
            int bASubIDIndex;
            if (actionReceiver.FieldMap.ContainsKey("BASubID"))
            {
                bASubIDCol = actionReceiver.FieldMap["BASubID"].Param;
                if (bASubIDCol.StartsWith("Table."))
                {
                    bASubIDIndex = bASubIDCol.IndexOf(".");
                    if (bASubIDIndex != -1)
                    {
                        bASubIDCol = bASubIDCol.Substring(bASubIDIndex + 1);
                    }
                }
                if (currentSelectedRow != null && currentSelectedRow.Cells[bASubIDCol] != null && currentSelectedRow.Cells[bASubIDCol].Value != null)
                {
                    this.currentBASubID = currentSelectedRow.Cells[bASubIDCol].Value.ToString();
                }
            }

            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            int topMost = 0;
            string receiverObjectNo = ReceiverObject.Substring(15, ReceiverObject.Length - 15);
            if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry" + receiverObjectNo))
            {
                topMost = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry" + receiverObjectNo].TopMost;
            }
            else if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry"))
            {
                topMost = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry"].TopMost;
            }
            // Adds the main form screen's origin to the current location. A location of (100, 50)
            // on a screen whose bounds start at (1920, 0) becomes (2020, 50).
            // GetSystemDataHandler(guid) must be non-null here.
            if (!Visible)
                this.Location = new System.Drawing.Point(this.Location.X + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).X, this.Location.Y + Screen.GetBounds(BaseForm.GetSystemDataHandler(guid).MainFormInstance).Y);
            if (!Visible)
            {
                if (topMost == 0 || topMost == 3)
                {
                    this.Show(parentForm);
                }
                else
                {
                    this.Show();
                }
            }
            switch (topMost)
            {
                case 1://yes
                case 3://yes for the first time to show
                    this.TopMost = true;
                    break;
                case 2://no
                default:
                    this.TopMost = false;
                    break;
            }
            // Identical layout and title handling to the tree overload.
            this.popupOrderEntryOrderEntryControl.SetLayoutSetting(actionReceiver.LayoutSetting);

            foreach (LayoutSettingField f in actionReceiver.LayoutSetting.Values)
            {
                string field = f.Field;
                switch (field)
                {
                    case "DialogTitle":
                        {
                            string param = f.Param != null ? f.Param.ToString() : string.Empty;
                            this.Text = param;
                        }
                        break;
                }
            }
            this.popupOrderEntryOrderEntryControl.Size = new Size(this.popupOrderEntryOrderEntryControl.Size.Width, this.popupOrderEntryOrderEntryControl.PanelHeight);
            if (popupOrderEntryOrderEntryControl.IssueCodeTxt != null)
                this.popupOrderEntryOrderEntryControl.IssueCodeTxt.Leave += new EventHandler(IssueCodeTxt_Leave);

            // Prefills the order entry fields from the row before the subscription starts.
            this.setFielValue(currentSelectedRow, actionReceiver);

            this.actionReceiver = actionReceiver;
            // Subscribes only when the grid really contains the column and the cell holds
            // non-empty text.
            if (currentSelectedRow != null && currentSelectedRow.DataGridView.Columns.Contains(issuecodeCol) && currentSelectedRow.Cells[issuecodeCol] != null && currentSelectedRow.Cells[issuecodeCol].Value != null && currentSelectedRow.Cells[issuecodeCol].Value.ToString() != string.Empty)
            {
                RegisterSS();
            }
        }
        /// <summary>
        /// Exposes the validation script, so it can be replaced after the constructor has chosen
        /// one.
        /// </summary>
        public string OnValidateIssueCode
        {
            get
            {
                return onValidateIssueCode;
            }
            set
            {
                onValidateIssueCode = value;
            }
        }
        /// <summary>
        /// 手动输入代码后的失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IssueCodeTxt_Leave(object sender, EventArgs e)
        {

            // Acts only when the text differs from the stored code and is not empty. The code is
            // stored before validation, so a rejected code left unchanged is not re-validated on
            // the next Leave.
            if (currentIssueCode != popupOrderEntryOrderEntryControl.IssueCodeTxt.Text && popupOrderEntryOrderEntryControl.IssueCodeTxt.Text != string.Empty)
            {
                this.currentIssueCode = popupOrderEntryOrderEntryControl.IssueCodeTxt.Text;
                if (onValidateIssueCode != string.Empty && BaseForm.GetDialogWorkSpace(guid).LuaTools != null)
                {
                    // Calls the script with two arguments: a one-element string array holding the
                    // code, and false.
                    object[] parameters = new object[] { new string [] { currentIssueCode }, false };
                    object[] ResultArr = BaseForm.GetDialogWorkSpace(guid).LuaTools.ExecuteFunction(onValidateIssueCode, parameters);
                    if (ResultArr != null && ResultArr.Length > 0)
                    {
                        // Convert.ToBoolean turns a null first result into false, so a script
                        // returning nil also cancels the new subscription. An empty or null result
                        // array means the code is accepted.
                        bool boolresult = Convert.ToBoolean(ResultArr[0]);
                        if (boolresult == false)
                        {
                            return;
                        }
                    }
                }
                // Clears both panels before subscribing, so quotes and balances from the previous
                // issue do not remain on screen.
                this.popupOrderEntryMarketControl.ClearAll();
                this.popupOrderEntryAccountControl.ClearAll();
                this.RegisterSS();
            }
        }

        /// <summary>
        /// Resolves each field map entry to a value and writes it into the order entry control.
        /// "Table.X" reads cell X, or an empty string if it is missing, and may then pass through a
        /// named transform. "PriceServer.X" reads the market panel's text for X. Any other Param is
        /// written literally, so a Param of "Limit" is set as "Limit". f.Param must not be null.
        /// </summary>
        private void setFielValue(DataGridViewRow currentSelectedRow, ActionReceiver actionReceiver)
        {

            foreach (FieldMapField f in actionReceiver.FieldMap.Values)
            {
                string field = f.Field;
                string param = f.Param;
                // For a "Table." prefix this index is always 5, and for "PriceServer." it is 11,
                // so the -1 checks never fail inside those branches.
                int paramDotIdx = f.Param.IndexOf(".");
                if (f.Param.StartsWith("Table."))
                {
                    if (paramDotIdx != -1)
                    {
                        string col = f.Param.Substring(paramDotIdx + 1);
                        if (currentSelectedRow != null
                            && currentSelectedRow.Cells[col] != null
                            && currentSelectedRow.Cells[col].Value != null)
                        {
                            param = currentSelectedRow.Cells[col].Value.ToString();
                        }
                        else
                        {
                            param = string.Empty;
                        }

                        //如果有要进行计算的操作，则进行计算
                        if (f.Function != null)
                        {
                            // Transforms the value after reading the cell. Unknown Function names
                            // leave the value unchanged, and an empty cell value is still passed
                            // to the transform.
                            switch (f.Function)
                            {
                                case "GetReverseBS"://输出时反转买卖
                                    {
                                        param = DTSTools.GetReverseBS(param);
                                    }
                                    break;
                                case "GetSameSidePriceTypeByBS":
                                    {
                                        param = DTSTools.GetSameSidePriceTypeByBS(param);
                                    }
                                    break;
                                case "GetReverseSidePriceTypeByBS":
                                    {
                                        param = DTSTools.GetReverseSidePriceTypeByBS(param);
                                    }
                                    break;
                            }
                        }
                    }
                }
                // The two prefixes cannot both match, so at most one branch replaces the literal
                // Param.
                if (f.Param.StartsWith("PriceServer.") && paramDotIdx != -1)
                {
                    string colName = f.Param.Substring(paramDotIdx + 1);
                    param = popupOrderEntryMarketControl.GetTextValueByName(colName);
                }
                this.popupOrderEntryOrderEntryControl.SetFieldValue(field, param);
            }

        }

        /// <summary>
        /// Same mapping as the row overload, but it reads "Tree."-prefixed names from the node
        /// message and treats a null info as missing data.
        /// </summary>
        private void setFielValue(NodeInfo info, ActionReceiver actionReceiver)
        {

            foreach (FieldMapField f in actionReceiver.FieldMap.Values)
            {
                string field = f.Field;
                string param = f.Param;
                int paramDotIdx = f.Param.IndexOf(".");
                if (f.Param.StartsWith("Tree."))
                {
                    if (paramDotIdx != -1)
                    {
                        string col = f.Param.Substring(paramDotIdx + 1);
                        if (info != null
                            && info.Msg.FieldInfoDic.ContainsKey(col)
                            && info.Msg.FieldInfoDic[col].FieldValue != null
                            )
                        {
                            param = info.Msg.FieldInfoDic[col].FieldValue.ToString();
                        }
                        else
                        {
                            param = string.Empty;
                        }

                        //如果有要进行计算的操作，则进行计算
                        if (f.Function != null)
                        {
                            switch (f.Function)
                            {
                                case "GetReverseBS"://输出时反转买卖
                                    {
                                        param = DTSTools.GetReverseBS(param);
                                    }
                                    break;
                                case "GetSameSidePriceTypeByBS":
                                    {
                                        param = DTSTools.GetSameSidePriceTypeByBS(param);
                                    }
                                    break;
                                case "GetReverseSidePriceTypeByBS":
                                    {
                                        param = DTSTools.GetReverseSidePriceTypeByBS(param);
                                    }
                                    break;
                            }
                        }
                    }
                }
                if (f.Param.StartsWith("PriceServer.") && paramDotIdx != -1)
                {
                    string colName = f.Param.Substring(paramDotIdx + 1);
                    param = popupOrderEntryMarketControl.GetTextValueByName(colName);
                }
                this.popupOrderEntryOrderEntryControl.SetFieldValue(field, param);
            }

        }

        /// <summary>
        /// Market first, then account. Both read currentIssueCode, so it must be set before this
        /// call.
        /// </summary>
        private void RegisterSS()
        {
            this.newRegisterEntryMarket();
            this.newRegisterEntryAccount();
        }

        /// <summary>
        /// Registers the account panel only when both a special in-event and an out-event exist
        /// under the generic or suffixed "PopupOrderEntryAccount" key. The suffixed entry is
        /// preferred in each collection separately. The query input carries IssueCode and, when
        /// present, BASubID.
        /// </summary>
        private void newRegisterEntryAccount()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                string receiverObjectNo = ReceiverObject.Substring(15, ReceiverObject.Length - 15);
                // A zero FormHandler on the workspace skips the subscription altogether.
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                if (receiverObjectNo.Length > 0)
                {
                    // With suffix "2", either "PopupOrderEntryAccount" or
                    // "PopupOrderEntryAccount2" satisfies each check independently. So the
                    // in-event may come from the generic key while the out-event comes from the
                    // suffixed one.
                    if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent == null || (!BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryAccount") && !BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryAccount" + receiverObjectNo)))
                    {
                        return;
                    }
                    else if (!outEvents.ContainsKey("PopupOrderEntryAccount") && !outEvents.ContainsKey("PopupOrderEntryAccount" + receiverObjectNo))
                    {

                        return;
                    }
                }
                else
                {
                    // With no suffix, the suffixed key equals the generic key, so only the generic
                    // key can match.
                    if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent == null || !BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryAccount"))
                    {
                        return;
                    }
                    else if (!outEvents.ContainsKey("PopupOrderEntryAccount"))
                    {

                        return;
                    }
                }

                IOEvent iOEvent;
                if (outEvents.ContainsKey("PopupOrderEntryAccount" + receiverObjectNo))
                {
                    iOEvent = outEvents["PopupOrderEntryAccount" + receiverObjectNo];
                }
                else
                {
                    iOEvent = outEvents["PopupOrderEntryAccount"];
                }

                // The out-event's IDs are resolved through the system data handler before
                // registration and querying.
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(iOEvent.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(iOEvent.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(iOEvent.VersionID);
                string eventID = iOEvent.EventID;

                List<string> fd = new List<string>();
                fd.Add("AvlibBuyCloseQty");
                fd.Add("AvlibFund");
                fd.Add("AvlibOpenatQty");
                fd.Add("AvlibSellCloseQty");
                fd.Add("IssueCode");
                // For issue code "X1" the filter becomes "IssueCode#X1".
                string filterCondition = "IssueCode#" + this.currentIssueCode;
                SpecialInEvent sInEvent;
                if (BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryAccount" + receiverObjectNo))
                {
                    sInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryAccount" + receiverObjectNo];
                }
                else
                {
                    sInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryAccount"];
                }

                string portfolioIDIn = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(sInEvent.PortfolioID);
                string strategyIDIn = BaseForm.GetSystemDataHandler(guid).GetStrategyID(sInEvent.StrategyID);
                string versionIDIn = BaseForm.GetSystemDataHandler(guid).GetVersionID(sInEvent.VersionID);
                string eventIDIn = sInEvent.EventID;
                // The bean carries the in-event's resolved IDs and the query inputs. Only the
                // DTSServerRunSS registration receives it.
                ControlSSBean controllBean = new ControlSSBean();//保存开仓资金查询的输入信息
                controllBean.InEventPortfolioID = portfolioIDIn;
                controllBean.InEventStrategyID = strategyIDIn;
                controllBean.InEventVersionID = versionIDIn;
                controllBean.InEventEventID = eventIDIn;
                controllBean.InEventCharDic["IssueCode"] = this.currentIssueCode;
                if (this.currentBASubID != null && this.currentBASubID.Length!=0)
                {
                    controllBean.InEventCharDic["BASubID"] = this.currentBASubID;
                }
                // Server mode registers through OutEventDispatcher with the field list and bean.
                // Otherwise LuaDataDispatcher gets only the event ID and filter.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, filterCondition, guid, ref this.entryAccountRequestID, fd, this, false, controllBean);
                }
                else
                {
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, filterCondition, guid, ref this.entryAccountRequestID, this);
                }
                // The struct local is used without new, so C# requires all four fields to be
                // assigned before QuerySS can take it. The query runs in both modes.
                OutEventDispatcher.RegistSSInfo registSSInfo;
                registSSInfo.portfolioID = portfolioID;
                registSSInfo.strategyID = strategyID;
                registSSInfo.versionID = versionID;
                registSSInfo.eventID = eventID;
                BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
            }
        }

        /// <summary>
        /// Registers the market panel when an out-event exists under "PopupOrderEntryMarket" or its
        /// suffixed form, with the suffixed one preferred. No special in-event is required.
        /// </summary>
        private void newRegisterEntryMarket()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                string receiverObjectNo = ReceiverObject.Substring(15, ReceiverObject.Length - 15);
                if (receiverObjectNo.Length > 0)
                {
                    if (!outEvents.ContainsKey("PopupOrderEntryMarket") && !outEvents.ContainsKey("PopupOrderEntryMarket" + receiverObjectNo))
                    {
                        return;
                    }
                }
                else
                {
                    if (!outEvents.ContainsKey("PopupOrderEntryMarket"))
                    {
                        return;
                    }
                }
                IOEvent iOEvent;
                if (outEvents.ContainsKey("PopupOrderEntryMarket" + receiverObjectNo))
                {
                    iOEvent = outEvents["PopupOrderEntryMarket" + receiverObjectNo];
                }
                else
                {
                    iOEvent = outEvents["PopupOrderEntryMarket"];
                }

                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(iOEvent.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(iOEvent.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(iOEvent.VersionID);
                string eventID = iOEvent.EventID;
                // The field list asked of the out-event: five ask and bid levels with quantities
                // and totals, plus last, limit and volume fields.
                List<string> fd = new List<string>();
                fd.Add("IssueCode");
                fd.Add("IssueName");
                fd.Add("totalAskQty");
                fd.Add("AskPrice_1");
                fd.Add("AskPrice_2");
                fd.Add("AskPrice_3");
                fd.Add("AskPrice_4");
                fd.Add("AskPrice_5");
                fd.Add("AskQty_1");
                fd.Add("AskQty_2");
                fd.Add("AskQty_3");
                fd.Add("AskQty_4");
                fd.Add("AskQty_5");
                fd.Add("BidPrice_1");
                fd.Add("BidPrice_2");
                fd.Add("BidPrice_3");
                fd.Add("BidPrice_4");
                fd.Add("BidPrice_5");
                fd.Add("BidQty_1");
                fd.Add("BidQty_2");
                fd.Add("BidQty_3");
                fd.Add("BidQty_4");
                fd.Add("BidQty_5");
                fd.Add("totalBidQty");
                fd.Add("LastPrice");
                fd.Add("UpperLimitPrice");
                fd.Add("LowerLimitPrice");
                fd.Add("Volume");
                fd.Add("AdjustedLNC");
                fd.Add("UpDown");
                string filterCondition = "IssueCode#" + this.currentIssueCode;
                // Server mode registers and then queries the out-event's snapshot.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, filterCondition, guid, ref this.entryMarketRequestID, fd, this, false, null);
                    OutEventDispatcher.RegistSSInfo registSSInfo;
                    registSSInfo.portfolioID = portfolioID;
                    registSSInfo.strategyID = strategyID;
                    registSSInfo.versionID = versionID;
                    registSSInfo.eventID = eventID;
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.QuerySS(registSSInfo, guid);
                }
                else
                {
                    // The previous ID is unregistered before RegistEventListener overwrites it
                    // through ref. Reversing the order would unregister the new subscription.
                    // RequestLuaData then asks for data under the new ID right away.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.UnRegister(eventID, this.entryMarketRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventID, filterCondition, guid, ref this.entryMarketRequestID, this);
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RequestLuaData(eventID, this.entryMarketRequestID);
                }
            }
        }

        /// <summary>
        /// Plain event messages are ignored; only SS messages update the panels.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        /// <summary>
        /// BeginInvoke queues UpdateDGV on the thread that owns the handle and returns at once.
        /// Without a created handle, or after disposal, the message is only logged, and exceptions
        /// are recorded rather than thrown.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    object[] resultArr = new object[] { ssMsgContainer };
                    this.BeginInvoke(new UpdateDlgDelegate(this.UpdateDGV), resultArr);
                }
                else
                {
                    log.DebugFormat("PopupOrderEntryDialog not update.ssMsgContainer is {0}", ssMsgContainer.ToString());
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }
        }

        private delegate void UpdateDlgDelegate(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// Messages that DTSTools.CheckDataMatch accepts take the pure-Lua path. Otherwise a
        /// message is shown only if its ID equals one of the stored IDs and is still listed in
        /// CallBackClass.EventFieldInfoDic.
        /// </summary>
        private void UpdateDGV(SSMessageContainer ssMsgContainer)
        {
            try
            {
                int requestID = ssMsgContainer.RequestID;
                if (DTSTools.CheckDataMatch(requestID, this.guid))
                {
                    SubUpdateDGV4PureLua(ssMsgContainer);
                }
                else
                {
                    if (requestID == this.entryMarketRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                    {
                        popupOrderEntryMarketControl.UpdateControl(this.entryMarketRequestID, ssMsgContainer);
                    }
                    else if (requestID == this.entryAccountRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(requestID))
                    {
                        popupOrderEntryAccountControl.UpdateControl(this.entryAccountRequestID, ssMsgContainer);
                    }
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateDGV", ex);
            }
        }
        /// <summary>
        /// ID 0 always satisfies the first test, so it goes to the market panel. The account panel
        /// is reached only with its own request ID.
        /// </summary>
        private void SubUpdateDGV4PureLua(SSMessageContainer ssMsgContainer)
        {
            int requestID = ssMsgContainer.RequestID;
            if (requestID == 0 || requestID == this.entryMarketRequestID)
            {
                this.popupOrderEntryMarketControl.UpdateControl4PureLua(this.entryMarketRequestID, ssMsgContainer);                
            }
            else if (requestID == 0 || requestID == this.entryAccountRequestID)
            {
                popupOrderEntryAccountControl.UpdateControl4PureLua(this.entryAccountRequestID, ssMsgContainer);
            }
        }
        
        /// <summary>
        /// Load fires once per form, so each price label gets one Click handler.
        /// </summary>
        private void PopupOrderEntryDialog_Load(object sender, EventArgs e)
        {
            this.popupOrderEntryMarketControl.AskPrice_1Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.AskPrice_2Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.AskPrice_3Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.AskPrice_4Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.AskPrice_5Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.bidPrice_1Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.bidPrice_2Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.bidPrice_3Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.bidPrice_4Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.bidPrice_5Label.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.LastPriceValueLabel.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.UpperLimitPriceLabel.Click += new EventHandler(this.Price_Label_Click);
            this.popupOrderEntryMarketControl.LowerLimitPriceLabel.Click += new EventHandler(this.Price_Label_Click);
        }
        /// <summary>
        /// Copies a clicked quote label into the Price field, but only when DTSTools.IsNumber
        /// accepts the label text.
        /// </summary>
        void Price_Label_Click(object sender, EventArgs e)
        {
            string price = ((Label)sender).Text;
            if (DTSTools.IsNumber(price))
            {
                this.popupOrderEntryOrderEntryControl.SetFieldValue("Price", price);
            }
        }

        /// <summary>
        /// Removes both request IDs from CallBackClass, so UpdateDGV stops finding them in
        /// EventFieldInfoDic.
        /// </summary>
        private void PopupOrderEntryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info("form close");

            CallBackClass.RemoveEventFieldInfo(this.entryAccountRequestID, this);
            CallBackClass.RemoveEventFieldInfo(this.entryMarketRequestID, this);

        }

        private void PopupOrderEntryDialog_Load_1(object sender, EventArgs e)
        {
            log.Info("form load");
        }



        #region IDisplayGUIData 成员

        /// <summary>
        /// Calls the panels directly without BeginInvoke, so the caller must already be on the
        /// dialog's UI thread.
        /// </summary>
        public void  SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            this.SubUpdateDGV4PureLua(ssMsgContainer);
        }

        #endregion
        /// <summary>
        /// Unregisters from PopUpDialogs using the handle saved in the constructor. Errors there
        /// are logged, and finally still disposes the components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.ContainsKey(thisIntPtr))
                {
                    BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Remove(thisIntPtr);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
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
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(string guid)
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.popupOrderEntryMarketControl = new StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryMarketControl(guid);
            this.popupOrderEntryAccountControl = new StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryAccountControl();
            this.popupOrderEntryOrderEntryControl = new StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryOrderEntryControl(guid, ReceiverObject);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(10, 10);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.popupOrderEntryMarketControl);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.popupOrderEntryAccountControl);
            this.splitContainer1.Panel2.Controls.Add(this.popupOrderEntryOrderEntryControl);
            this.splitContainer1.Size = new System.Drawing.Size(412, 405);
            this.splitContainer1.SplitterDistance = 235;
            this.splitContainer1.TabIndex = 0;
            // 
            // popupOrderEntryMarketControl
            // 
            this.popupOrderEntryMarketControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupOrderEntryMarketControl.Location = new System.Drawing.Point(0, 0);
            this.popupOrderEntryMarketControl.Name = "popupOrderEntryMarketControl";
            this.popupOrderEntryMarketControl.Size = new System.Drawing.Size(235, 405);
            this.popupOrderEntryMarketControl.TabIndex = 0;
            // 
            // popupOrderEntryAccountControl
            // 
            this.popupOrderEntryAccountControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popupOrderEntryAccountControl.Location = new System.Drawing.Point(0, 188);
            this.popupOrderEntryAccountControl.Name = "popupOrderEntryAccountControl";
            this.popupOrderEntryAccountControl.Size = new System.Drawing.Size(173, 217);
            this.popupOrderEntryAccountControl.TabIndex = 0;
            // 
            // popupOrderEntryOrderEntryControl
            // 
            this.popupOrderEntryOrderEntryControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.popupOrderEntryOrderEntryControl.Location = new System.Drawing.Point(0, 0);
            this.popupOrderEntryOrderEntryControl.Name = "popupOrderEntryOrderEntryControl";
            this.popupOrderEntryOrderEntryControl.Size = new System.Drawing.Size(173, 188);
            this.popupOrderEntryOrderEntryControl.TabIndex = 1;
            // 
            // PopupOrderEntryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 425);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupOrderEntryDialog";
            this.Load += new System.EventHandler(this.PopupOrderEntryDialog_Load_1);
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowIcon = false;
            this.Text = "PopupOrderEntryDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PopupOrderEntryDialog_FormClosing);
            this.Load += new System.EventHandler(this.PopupOrderEntryDialog_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The market panel fills Panel1, which stays a fixed size when resized. The account panel
        /// fills Panel2 under the order entry control, which is docked to the top.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryMarketControl popupOrderEntryMarketControl;
        private StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryAccountControl popupOrderEntryAccountControl;
        private StrategyMonitor.SMGui.CustomerControls.PopupOrderEntryOrderEntryControl popupOrderEntryOrderEntryControl;
    }

}
