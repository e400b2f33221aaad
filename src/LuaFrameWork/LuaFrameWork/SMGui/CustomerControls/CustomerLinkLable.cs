/*
 * Builds a WinForms LinkLabel from a ControlEventLinkLabel layout entry and wires it to the
 * strategy workspace that the guid field names. The constructor applies name, text, size, place,
 * font, alignment and colours, then subscribes to an output event so that incoming messages can
 * rewrite the label text. A click first runs an optional Lua validation script, then dispatches on
 * the ActionReceiver's ReceiverObject to grid actions, dialogs, a report window or entry panels,
 * or sends an InEvent built from collected field values. The OnClick Lua script runs last through
 * a finally block. GetScopeDic and GetCDGVLayPanel turn scope strings into table panels, and
 * getFieldValue turns selected grid rows and literal parameters into string dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using log4net.Config;
using SMLibrary.SMGui.Utils;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.Server;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.Server;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class CustomerLinkLable : LinkLabel, IEventListener, IDisplayGUIData
    {
        #region private member
        /// <summary>
        /// Logger for this class. It is used only in the catch blocks of the message handlers,
        /// which log at Debug level and swallow the exception.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Created by InitializeComponent and released by Dispose. Nothing else in this class adds
        /// to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Copied from the configuration in the constructor only when the configuration has one, so
        /// it can stay null. The FILTERTABLE and HIGHLIGHTTABLE actions pass it to the parent to
        /// fetch input components, and CustomAccountQuery reads its ReportID.
        /// </summary>
        private ActionReceiver actionReceiver;
        /// <summary>
        /// Starts at int.MinValue, which no incoming RequestID can equal in
        /// SubUpdateLblText4PureLua. initLabel replaces it with a fresh ID, and the subscription
        /// calls receive it by ref. Incoming messages are matched against it.
        /// </summary>
        private int linkLblRequestID = int.MinValue;
        /// <summary>
        /// The layout entry this label was built from. The click handler and getFieldValue read it
        /// again on every click, so it must stay valid for the label's lifetime.
        /// </summary>
        private ControlEventLinkLabel controlEventLinkLabel;
        /// <summary>
        /// Key passed to every BaseForm lookup (GetDialogWorkSpace, GetSystemDataHandler,
        /// GetSingleXmlPart). It is also handed to dialogs and to the event registration.
        /// </summary>
        private string guid = string.Empty;
        /// <summary>
        /// Result of the last setParentFlag search: the nearest CustomerControlEvent or EventDialog
        /// ancestor, or null when none exists. getFieldValue resets it before each search.
        /// </summary>
        private object parentC;
        #endregion

        #region Propertys

        /// <summary>
        /// Setting this only changes which workspace later clicks and messages look up. The event
        /// registration made in the constructor was made with the value given to the constructor.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        #endregion

        #region component
        /// <summary>
        /// Standard designer dispose pattern. The owned container is released only on an explicit
        /// dispose, never from a finalizer, and the base LinkLabel dispose always runs afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run first in the constructor, so that the container exists before anything else is
        /// set up.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion

        #region text place
        /// <summary>
        /// The box the layout gives the label and where its text stands in it.
        /// </summary>
        private Rectangle box;
        private ContentAlignment textPlace;

        /// <summary>
        /// Mono's LinkLabel shifts a link's measured area by the alignment once more for any
        /// TextAlign but TopLeft and clips the link's text to it, so a centred link drew nothing:
        /// the label is made as large as its text, aligned top left, and put where the alignment
        /// places the text in its box (a link is clicked on its text only).
        /// </summary>
        private void PlaceText()
        {
            int column = textPlace == ContentAlignment.MiddleLeft ? 0 : textPlace == ContentAlignment.MiddleCenter ? 1 : textPlace == ContentAlignment.MiddleRight ? 2 : -1;
            if (box.IsEmpty || column < 0)
            {
                return;
            }
            // This changes only the drawing alignment. textPlace keeps the configured alignment,
            // so later calls still place the label the same way. Setting TextAlign and Bounds does
            // not raise TextChanged, so this method does not call itself again.
            this.TextAlign = ContentAlignment.TopLeft;
            // The text's preferred size is clamped to the box, so the label never grows past the
            // area the layout gave it.
            Size text = new Size(Math.Min(box.Width, this.PreferredWidth), Math.Min(box.Height, this.PreferredHeight));
            // Worked example: box (10, 20, 100, 30), MiddleCenter, preferred size 40×13. The text
            // size stays 40×13. X is 10 + (100 − 40) × 1 / 2 = 40, and Y is 20 + (30 − 13) / 2 =
            // 28 with integer division. The label becomes (40, 28, 40, 13).
            this.Bounds = new Rectangle(box.X + (box.Width - text.Width) * column / 2, box.Y + (box.Height - text.Height) / 2, text.Width, text.Height);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Every text change, including updates from strategy messages, re-measures the text
            // and moves the label within the same stored box. A longer value therefore stays
            // centred or right-aligned.
            PlaceText();
        }
        #endregion

        #region constructor and create Label
        /// <summary>
        /// The guid is stored before initLabel runs, because initLabel and newRegisterSS look up
        /// the workspace and data handler through it.
        /// </summary>
        public CustomerLinkLable(ControlEventLinkLabel controlEventLinkLabel, string guid)
        {
            InitializeComponent();
            this.guid = guid;
            // When the configuration has no ActionReceiver, the field stays null. The click
            // handler then takes its final else branch and does nothing.
            if (controlEventLinkLabel.ActionReceiver != null)
            {
                this.actionReceiver = controlEventLinkLabel.ActionReceiver;
            }
            this.controlEventLinkLabel = controlEventLinkLabel;
            initLabel(controlEventLinkLabel);
        }

        /// <summary>
        /// 根据协议创建LinkLable
        /// </summary>
        /// <param name="linkLabelEvent"></param>
        private void initLabel(ControlEventLinkLabel linkLabelEvent)
        {
            // The request ID is taken before the subscription in newRegisterSS, which reads it by
            // ref. Keep this order.
            linkLblRequestID = CallBackClass.GetRequestID();
            // Name prefers Name, then LinkLabelID, then empty.
            if (linkLabelEvent.Name != null)
            {
                this.Name = linkLabelEvent.Name;
            }
            else
            {
                this.Name = (linkLabelEvent.LinkLabelID != null) ? linkLabelEvent.LinkLabelID : string.Empty;
            }
            this.Text = linkLabelEvent.DisplayName;
            // AutoSize is turned off only when an explicit size is given. Otherwise the label
            // keeps sizing itself to its text.
            if ((linkLabelEvent.Position != null) && (linkLabelEvent.Position.Size != null))
            {
                // AutoSize is switched off before Size is assigned, so the explicit size is not
                // replaced by a size computed from the text.
                this.AutoSize = false;
                this.Size = new Size(linkLabelEvent.Position.Size.W, linkLabelEvent.Position.Size.H);
            }
            // This reads Position without a null test, so the layout must always supply Position
            // here.
            if (linkLabelEvent.Position.Upleft != null)
            {
                this.Location = new Point(linkLabelEvent.Position.Upleft.X, linkLabelEvent.Position.Upleft.Y);
            }
            //下面是设置CustomerLinkLable的属性，来自客户定制
            this.Visible = linkLabelEvent.Visible;
            // Enabled comes from CtrlEnable. A disabled label does not raise LinkClicked, so none
            // of the click actions can run.
            this.Enabled = linkLabelEvent.CtrlEnable;

            if (linkLabelEvent.Font != null)
            {
                // The style starts as Regular and gains each flag that is set. Italic and Bold
                // together give Italic | Bold.
                FontStyle fs=FontStyle.Regular; 
                if (linkLabelEvent.Font.Italic)
                {
                    fs |= FontStyle.Italic;
                }
                if (linkLabelEvent.Font.Bold)
                {
                    fs |= FontStyle.Bold;
                }
                // A new Font is built from the configured family name, size and style. ForeColor
                // below is applied only when a Font entry exists.
                this.Font = new Font(linkLabelEvent.Font.Type, linkLabelEvent.Font.Size, fs);
                this.ForeColor = linkLabelEvent.Font.Color;               
            }

            // The match ignores case. Any value other than center or right, including an empty
            // string, gives middle-left alignment.
            if (linkLabelEvent.TextAlignment != null)
            {
                // When TextAlignment is null, TextAlign keeps the LinkLabel default of TopLeft.
                // PlaceText then maps it to column −1 and leaves the label in place.
                if (linkLabelEvent.TextAlignment.ToLower() == "center")
                {
                    this.TextAlign = ContentAlignment.MiddleCenter;
                }
                else if (linkLabelEvent.TextAlignment.ToLower() == "right")
                {
                    this.TextAlign = ContentAlignment.MiddleRight;
                }
                else
                {
                    this.TextAlign = ContentAlignment.MiddleLeft;
                }
            }
            // A box is captured only when AutoSize is off, which happens only when Position.Size
            // was given. Auto-sized labels are never moved by PlaceText.
            box = this.AutoSize ? Rectangle.Empty : this.Bounds;
            // This must be read before PlaceText, because PlaceText overwrites TextAlign with
            // TopLeft.
            textPlace = this.TextAlign;
            PlaceText();
            // Color.Empty means "not configured", so the LinkLabel default stays in place for each
            // of these colours.
            if (linkLabelEvent.BackColor != Color.Empty)
            {
                // BackColor is applied after the label has been placed. Colours do not affect its
                // size, so the placement stays valid.
                this.BackColor = linkLabelEvent.BackColor;
            }

            if (linkLabelEvent.LinkColor != Color.Empty)
            {
                this.LinkColor = linkLabelEvent.LinkColor;
            }
            if (linkLabelEvent.ActiveLinkColor != Color.Empty)
            {
                this.ActiveLinkColor = linkLabelEvent.ActiveLinkColor;
            }
            if (linkLabelEvent.DisabledLinkColor != Color.Empty)
            {
                this.DisabledLinkColor = linkLabelEvent.DisabledLinkColor;
            }
            if (linkLabelEvent.VisitedLinkColor != Color.Empty)
            {
                this.VisitedLinkColor = linkLabelEvent.VisitedLinkColor;
            }
            #region 客户定制结束
            // The click handler is attached before the output-event subscription is made.
            this.LinkClicked += new LinkLabelLinkClickedEventHandler(CustomerLinkLable_LinkClicked);
            // Without OutEvent the label keeps its configured DisplayName and is never updated by
            // strategy messages.
            if (linkLabelEvent.OutEvent != null)
            {
                // Registration also needs a system data handler and a workspace form handle (see
                // newRegisterSS). When either is missing, the label is silently never updated.
                newRegisterSS(linkLabelEvent.OutEvent);
            }
            #endregion
        }
        #endregion

        #region set Event
        /// <summary>
        /// LinkLable点击事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustomerLinkLable_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The finally block runs the OnClick Lua script after every path, including the early
            // returns for a missing workspace or a failed validation. An exception from the
            // actions is still raised after that script runs.
            try
            {
                // inputValid only gates the InEvent sending in the final else branch. The table
                // actions ignore it.
                bool inputValid = true;
                //检查是否存在非法的输入
                foreach (Control ctrl in this.Controls)
                {
                    // A single child RegTextBox whose ValidInput is false is enough to mark the
                    // whole click invalid.
                    if (ctrl is RegTextBox && ((ctrl as RegTextBox).ValidInput == false))
                    {
                        inputValid = false;
                    }
                }
                // The validation script runs before any action. A non-empty first return value is
                // shown to the user and stops the click.
                if (controlEventLinkLabel.ValidRua != null)
                {
                    LuaTools ValidLuaTools = null;
                    string validRua = controlEventLinkLabel.ValidRua;
                    if ((validRua != null) && (validRua.Length > 0))
                    {
                        string strTemp = validRua;
                        if (ValidLuaTools == null)
                        {
                            // The Lua runtime of the workspace that owns this label is used for
                            // the validation script.
                            DialogWorkSpace theWkSpace = BaseForm.GetDialogWorkSpace(guid);
                            if (theWkSpace == null)
                            {
                                // This returns from inside the try, so the finally block still
                                // runs.
                                return;
                            }
                            ValidLuaTools = theWkSpace.LuaTools;
                        }
                        object[] returnVals = null;
                        // If the workspace has no LuaTools, returnVals stays null and the click
                        // continues as if the validation had passed.
                        if (ValidLuaTools != null)
                        {
                            // GetControlScopeByName
                            string strParam0 = @"(@TargetScope)";
                            // A function name ending in "(@TargetScope)" is called with the scope
                            // of the clicked control. For example, "CheckQty(@TargetScope)" calls
                            // CheckQty(scope). Any other text is called as a function name with no
                            // arguments.
                            int nIndex = strTemp.IndexOf(strParam0);

                            if (nIndex != -1)
                            {
                                // The function name is everything before the marker. For
                                // "CheckQty(@TargetScope)", the name is "CheckQty".
                                string strFunctionName = strTemp.Substring(0, nIndex);

                                // The scope is taken from the sender, which is this label, and is
                                // passed as the single string argument.
                                string strScope = DTSTools.GetControlScope((Control)sender);
                                returnVals = ValidLuaTools.ExecuteFunction(strFunctionName, new object[] { strScope });
                            }
                            else
                            {
                                returnVals = ValidLuaTools.ExecuteFunction(strTemp, new object[] { });//执行指定账号的指定Excute里面的函数
                            }
                        }
                        // A null, empty or blank first return value means the validation passed.
                        if (returnVals != null && returnVals.Length > 0)
                        {
                            if (returnVals[0] != null)
                            {
                                if (returnVals[0].ToString().Length > 0)
                                {
                                    // The first return value is shown as the message, with the
                                    // caption "提示". The return that follows skips every action,
                                    // but the OnClick script in the finally block still runs.
                                    BaseMessageBox.Show(returnVals[0].ToString(), "提示", MessageBoxButtons.OK);
                                    return;
                                }
                            }
                        }
                    }
                }
                // Shared output list. getFieldValue appends to it for the REFRESHTABLE and InEvent
                // actions and for the final InEvent send. The other actions leave it empty.
                List<Dictionary<string, string>> tableFieldValueList = new List<Dictionary<string, string>>();
                //开始处理点击LinkLabel之后的逻辑事件
                if (controlEventLinkLabel.ActionReceiver != null && controlEventLinkLabel.ActionReceiver.ReceiverObject != null)
                {
                    // The first four action names are matched exactly, ignoring case. The next
                    // three are matched as case-insensitive prefixes and also need a non-empty
                    // ReceiverScope on the ActionReceiver itself. The InEvent and Dialog prefixes
                    // and CustomAccountQuery are case-sensitive.
                    if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper() == "SELECTALL")//全选
                    {
                        // Each source field's scope names a table panel. Fields with no scope, or
                        // whose panel is not found, are skipped silently.
                        foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
                        {
                            if (FieldActionReceiver != null)
                            {
                                if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                                {
                                    // Each source field is resolved on its own, so one click can
                                    // act on several panels. Each panel found is handled in the
                                    // order the source fields are listed.
                                    CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                    if (cdgvlayControl != null && cdgvlayControl.Cdgv != null)
                                    {
                                        // Only the visible rows are selected, so rows hidden by a
                                        // filter stay unselected.
                                        cdgvlayControl.Cdgv.SelectAllVisibleRow();
                                    }
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper() == "EXPORTCSV")
                    {
                        foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
                        {
                            if (FieldActionReceiver != null)
                            {
                                if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                                {
                                    CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                    if (cdgvlayControl != null)
                                    {
                                        // Each matching panel exports its own table. A scope that
                                        // resolves to no panel adds nothing and raises no error.
                                        cdgvlayControl.ExportCSV();
                                    }
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper() == "EXPORTEXL")
                    {
                        foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
                        {
                            if (FieldActionReceiver != null)
                            {
                                if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                                {
                                    CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                    if (cdgvlayControl != null)
                                    {
                                        // Same per-field loop as the CSV export, calling the
                                        // panel's ExportExl instead.
                                        cdgvlayControl.ExportExl();
                                    }
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper() == "PRINTTABLE")
                    {
                        foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
                        {
                            if (FieldActionReceiver != null)
                            {
                                if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                                {
                                    CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                    if (cdgvlayControl != null)
                                    {
                                        // Printing is started once per panel found. Two source
                                        // fields that resolve to the same panel start it twice.
                                        cdgvlayControl.PrintTable();
                                    }
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper().StartsWith("REFRESHTABLE")
                        && (controlEventLinkLabel.ActionReceiver.ReceiverScope != null) && (controlEventLinkLabel.ActionReceiver.ReceiverScope.Length > 0))//LinkLable控制刷新表格
                    {
                        // Only the first collected value dictionary is passed to refreshTable. Any
                        // further selected rows are ignored.
                        tableFieldValueList = getFieldValue(tableFieldValueList);
                        // Unlike the per-field actions, the panel here comes from the scope of the
                        // ActionReceiver itself, not from its source fields.
                        CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(controlEventLinkLabel.ActionReceiver.ReceiverScope);
                        if ((tableFieldValueList != null) && (tableFieldValueList.Count > 0))//这取出来的是每一行数据
                        {
                            // The panel's scope string is passed with the single dictionary. For
                            // example, the first selected row's values become the refresh key.
                            cdgvlayControl.Cdgv.refreshTable(controlEventLinkLabel.ActionReceiver.ReceiverScope, tableFieldValueList[0]);//只刷新本来不存在的行，不会改变原来的行
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper().StartsWith("FILTERTABLE")
                        && (controlEventLinkLabel.ActionReceiver.ReceiverScope != null) && (controlEventLinkLabel.ActionReceiver.ReceiverScope.Length > 0))
                    {
                        CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(controlEventLinkLabel.ActionReceiver.ReceiverScope);

                        if (this.Parent != null && this.Parent is CustomerControlEvent)
                        {
                            // The filter and highlight inputs come from the parent
                            // CustomerControlEvent's components for this label's ActionReceiver.
                            // When the direct parent is of any other type, nothing is applied.
                            List<object> cdgvlayTextBoxList = (this.Parent as CustomerControlEvent).GetFieldComponentList(actionReceiver);
                            // Only TableFilterTextBox components contribute. Any other component
                            // returned for this receiver is skipped.
                            foreach (object ob in cdgvlayTextBoxList)
                            {
                                TableFilterTextBox ctrlEvent = ob as TableFilterTextBox;
                                if (ctrlEvent != null)
                                {
                                    // Each box adds its current filter to the panel. With two
                                    // filter boxes, the panel receives two AddFilterData calls in
                                    // list order.
                                    cdgvlayControl.AddFilterData(ctrlEvent.GetFilter, ctrlEvent);
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.ToUpper().StartsWith("HIGHLIGHTTABLE")
                        && (controlEventLinkLabel.ActionReceiver.ReceiverScope != null) && (controlEventLinkLabel.ActionReceiver.ReceiverScope.Length > 0))//LinkLable控制高亮
                    {
                        CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(controlEventLinkLabel.ActionReceiver.ReceiverScope);

                        if (this.Parent != null && this.Parent is CustomerControlEvent)
                        {
                            List<object> cdgvlayTextBoxList = (this.Parent as CustomerControlEvent).GetFieldComponentList(actionReceiver);
                            foreach (object ob in cdgvlayTextBoxList)
                            {
                                TableFilterTextBox ctrlEvent = ob as TableFilterTextBox;
                                if (ctrlEvent != null)
                                {
                                    // Same flow as FILTERTABLE, except that each box's filter
                                    // becomes a highlight rule instead of a row filter.
                                    cdgvlayControl.AddHighLight(ctrlEvent.GetFilter, ctrlEvent);
                                }
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.StartsWith("InEvent"))
                    {
                        // The values are collected before any dialog is touched, so the new dialog
                        // receives the selected rows as they were at the moment of the click.
                        tableFieldValueList = getFieldValue(tableFieldValueList);
                        // "InEvent.X" gives the dialog key X. Everything after the first dot is
                        // kept, so "InEvent.A.B" gives "A.B".
                        int index = controlEventLinkLabel.ActionReceiver.ReceiverObject.IndexOf(".");
                        // Example: for "InEvent.Confirm", the dot is at index 7, so the substring
                        // starts at 8 with length 15 − 7 − 1 = 7, giving "Confirm". With no dot,
                        // the index is −1 and the whole name is used.
                        string strID = controlEventLinkLabel.ActionReceiver.ReceiverObject.Substring(index + 1, controlEventLinkLabel.ActionReceiver.ReceiverObject.Length - index - 1);
                        // An existing single-instance dialog under this key is closed first, so
                        // only one dialog per key stays open.
                        if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(strID))
                        {
                            // The stored dialog is cast to EventDialog, so everything under
                            // ShowOneEventDialogs is expected to be one.
                            EventDialog myObject = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[strID];
                            myObject.Close();//先close重新创建一个
                        }
                        // The dialog receives the full ReceiverObject ("InEvent.Confirm", not
                        // "Confirm"), the collected rows, the DealMultiLine setting and the guid.
                        EventDialog showOneProDialog = new EventDialog(controlEventLinkLabel.ActionReceiver.ReceiverObject, tableFieldValueList, controlEventLinkLabel.DealMultiLine, guid);
                        // The dialog is registered with the workspace under the full action name,
                        // so that Lua code can reach it.
                        BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(controlEventLinkLabel.ActionReceiver.ReceiverObject, showOneProDialog);
                        // TopMostType from the ActionReceiver decides how the dialog is shown
                        // relative to other windows.
                        DTSTools.ShowFormByTopMost(showOneProDialog, controlEventLinkLabel.ActionReceiver.TopMostType, guid);
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject.StartsWith("Dialog"))
                    {
                        // The dialog name is read from the first source field. It must have the
                        // form "Dialog.Name".
                        string strDialogName = controlEventLinkLabel.ActionReceiver.ValueSourceFields[0].ReceiverScope;
                        // A first source field scope that does not start with "Dialog." makes the
                        // click do nothing apart from the OnClick script.
                        if (strDialogName.StartsWith("Dialog."))
                        {
                            // Only the second dot-separated part is taken, so
                            // "Dialog.Orders.Extra" still gives "Orders".
                            string strName = strDialogName.Split('.')[1];
                            // The key is the part of guid before the first '◎', then '◎', then the
                            // dialog name. For example, guid "W1◎P" with "Dialog.Orders" gives
                            // "W1◎Orders".
                            string strKey = guid.Split('◎')[0] + "◎" + strName;
                            // A registered dialog is shown again. Otherwise a new one is created
                            // and registered by its window handle after it is shown.
                            if (BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs.ContainsKey(strKey))
                            {
                                // The existing window is shown again with the current TopMostType
                                // rather than being recreated, so its state is kept.
                                DTSTools.ShowFormByTopMost(BaseForm.GetSystemDataHandler(guid).ShowOneWSDialogs[strKey], controlEventLinkLabel.ActionReceiver.TopMostType, guid);
                            }
                            else
                            {
                                DialogMainForm mainForm = new DialogMainForm(strKey);
                                DTSTools.ShowFormByTopMost(mainForm, controlEventLinkLabel.ActionReceiver.TopMostType, guid);
                                // A new window is added to the workspace's PopUpDialogs keyed by
                                // its handle. That collection is separate from the
                                // ShowOneWSDialogs collection checked above.
                                BaseForm.GetDialogWorkSpace(guid).PopUpDialogs.Add(mainForm.Handle, mainForm);
                            }
                        }
                    }
                    else if (controlEventLinkLabel.ActionReceiver.ReceiverObject == "CustomAccountQuery")
                    {
                        // Without a system data handler, the report list is not read and the click
                        // opens nothing.
                        if ((BaseForm.GetSystemDataHandler(guid) != null))
                        {
                            // In this branch, this field holds the same ActionReceiver object that
                            // the outer condition tested, because the constructor copied it
                            // whenever it was non-null.
                            int CtrlEvtID = actionReceiver.ReportID;
                            // Only the first report whose ID equals the ActionReceiver's ReportID
                            // opens a window. If no report matches, the click does nothing.
                            foreach (ReportConfig rptConfig in BaseForm.GetSingleXmlPart(guid).ReportConfigList)
                            {
                                if (rptConfig.ReportID == CtrlEvtID)
                                {
                                    // A plain Form is created to host the report control, and it
                                    // takes the label's DisplayName as its title.
                                    Form customerQueryForm = new Form();
                                    customerQueryForm.Text = controlEventLinkLabel.DisplayName;
                                    customerQueryForm.ShowIcon = false;

                                    // With a Position, only the parts present are applied. A
                                    // Position without a Size leaves the form at its default size.
                                    if (rptConfig.Position != null)
                                    {
                                        if (rptConfig.Position.Upleft != null)
                                        {
                                            customerQueryForm.Location = new Point(rptConfig.Position.Upleft.X, rptConfig.Position.Upleft.Y);
                                        }
                                        if (rptConfig.Position.Size != null)
                                        {
                                            customerQueryForm.Size = new Size(rptConfig.Position.Size.W, rptConfig.Position.Size.H);
                                        }
                                    }
                                    else
                                    {
                                        // Without a Position, the window falls back to 800×600,
                                        // centred on its parent.
                                        customerQueryForm.Size = new Size(800, 600);
                                        customerQueryForm.StartPosition = FormStartPosition.CenterParent;

                                    }
                                    CustomerAccountQuery custAccountQry = new CustomerAccountQuery(rptConfig, guid);
                                    custAccountQry.Dock = DockStyle.Fill;
                                    customerQueryForm.Controls.Add(custAccountQry);
                                    // A Fixed3D border stops the user from resizing the window, so
                                    // the docked report keeps the configured or default size.
                                    customerQueryForm.FormBorderStyle = FormBorderStyle.Fixed3D;
                                    // Show is modeless. The click returns at once and the report
                                    // window lives on its own.
                                    customerQueryForm.Show();

                                    // The break stops at the first matching report, so duplicate
                                    // ReportIDs in the configuration never open two windows.
                                    break;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Any other action name is treated as a grid-menu action per source field.
                        // DoClick decides what it opens from that field's ReceiverObject.
                        foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
                        {
                            if (FieldActionReceiver != null)
                            {
                                if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                                {
                                    CDGVLayPanel cdgvlayControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                    if (cdgvlayControl != null && cdgvlayControl.Cdgv != null)
                                    {
                                        // Each source field is dispatched with its own
                                        // ActionReceiver and the grid of the panel its scope
                                        // names. A field with no panel or no grid is skipped.
                                        DoClick(FieldActionReceiver, cdgvlayControl.Cdgv);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // This branch is reached when there is no ActionReceiver or when its
                    // ReceiverObject is null. Only the second case can send anything, because an
                    // ActionReceiver is needed to read the source fields.
                    if (controlEventLinkLabel.ActionReceiver != null)
                    {
                        if (controlEventLinkLabel.ActionReceiver.ValueSourceFields != null)
                        {
                            // Without an InEvent definition, the click only runs the OnClick
                            // script.
                            if (controlEventLinkLabel.InEvent != null)
                            {
                                // One InEvent is sent per collected dictionary, normally one per
                                // selected row. The loop stops as soon as the input is invalid.
                                tableFieldValueList = getFieldValue(tableFieldValueList);
                                if ((tableFieldValueList != null) && (tableFieldValueList.Count > 0))
                                {
                                    foreach (Dictionary<string, string> dic in tableFieldValueList)
                                    {
                                        // inputValid does not change inside the loop, so when it
                                        // is false, the first iteration breaks and no event is
                                        // sent.
                                        if (inputValid == false)
                                        {
                                            break;
                                        }
                                        //处理选中的每行数据
                                        if (BaseForm.GetSystemDataHandler(guid) != null)
                                        {
                                            // The configured IDs are resolved through the data
                                            // handler on every row, so a change in the handler
                                            // between rows would be seen.
                                            string portfolioId = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(controlEventLinkLabel.InEvent.PortfolioID);
                                            string strategyId = BaseForm.GetSystemDataHandler(guid).GetStrategyID(controlEventLinkLabel.InEvent.StrategyID);
                                            string versionId = BaseForm.GetSystemDataHandler(guid).GetVersionID(controlEventLinkLabel.InEvent.VersionID);
                                            string eventId = controlEventLinkLabel.InEvent.EventID;
                                            // The run mode decides the transport. DTS server mode
                                            // needs resolved IDs, while the local route sends only
                                            // the event ID and the row.
                                            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                                            {
                                                // In DTS server mode, the event is sent only when
                                                // the portfolio, strategy and version all resolve to
                                                // non-empty IDs. Otherwise it is not sent.
                                                if (portfolioId != string.Empty && strategyId != string.Empty && versionId != string.Empty)
                                                {
                                                    // For example, three selected rows give three
                                                    // DealInEvent calls, each carrying one row
                                                    // dictionary.
                                                    DTSTools.DealInEvent(portfolioId, strategyId, versionId, eventId, dic);
                                                } 
                                            }
                                            else
                                            {
                                                // The local Lua route sends only the event ID and
                                                // the row. The resolved portfolio, strategy and
                                                // version IDs are not used here.
                                                BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventId, dic);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // When no values were collected, the InEvent is still sent
                                    // once, with an empty dictionary.
                                    Dictionary<string, string> dicTable = new Dictionary<string, string>();
                                    // Here the invalid-input check comes before any send, so an
                                    // invalid click sends nothing. The OnClick script still runs.
                                    if (inputValid == false)
                                    {
                                        return;
                                    }
                                    if (BaseForm.GetSystemDataHandler(guid) != null)
                                    {
                                        string portfolioId = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(controlEventLinkLabel.InEvent.PortfolioID);
                                        string strategyId = BaseForm.GetSystemDataHandler(guid).GetStrategyID(controlEventLinkLabel.InEvent.StrategyID);
                                        string versionId = BaseForm.GetSystemDataHandler(guid).GetVersionID(controlEventLinkLabel.InEvent.VersionID);
                                        string eventId = controlEventLinkLabel.InEvent.EventID;
                                        if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                                        {
                                            if (portfolioId != string.Empty && strategyId != string.Empty && versionId != string.Empty)
                                            {
                                                // The same resolved-ID rule as the per-row branch
                                                // applies, using the empty dictionary built above.
                                                DTSTools.DealInEvent(portfolioId, strategyId, versionId, eventId, dicTable);
                                            } 
                                        }
                                        else
                                            BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(eventId, dicTable);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                //执行点击后的回调函数
                BaseForm.GetDialogWorkSpace(guid).ExecuteLua(this, controlEventLinkLabel.OnClick);
            }
        }

        /// <summary>
        /// Returns the first table panel whose lay ID is listed for its page and sub-panel, or
        /// null. Panels are searched directly under the sub-panel and one level inside tab pages.
        /// </summary>
        private CDGVLayPanel GetCDGVLayPanel(string receiverScope)
        {
            // Without a system data handler, no scope is parsed and the method returns null.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // The scope is parsed into page, then sub-panel, then lay IDs. Pages are then
                // visited in dictionary order, and the first panel that matches anywhere is
                // returned.
                Dictionary<string, Dictionary<string, List<int>>> scopeDic = GetScopeDic(receiverScope);
                FormSubInfo theFormSubInfo = null;

                if (scopeDic == null)
                {
                    return null;
                }
                foreach (string strPage in scopeDic.Keys)
                {
                    Dictionary<string, List<int>> subPanelAndLayIDDic = scopeDic[strPage];
                    if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic.ContainsKey(strPage))
                    {
                        theFormSubInfo = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[strPage];
                    }
                    if (theFormSubInfo != null)
                    {
                        foreach (string strSubInfo in subPanelAndLayIDDic.Keys)
                        {
                            CustomPanel customPanel = null;
                            // A sub-panel name that the page does not know is skipped. Other names
                            // listed for the same page are still tried.
                            if (theFormSubInfo.SubPanelDic.ContainsKey(strSubInfo))
                            {
                                customPanel = theFormSubInfo.SubPanelDic[strSubInfo];
                            }
                            if (customPanel != null && customPanel.Controls != null && customPanel.Controls.Count > 0)
                            {
                                if (customPanel.Controls != null && customPanel.Controls.Count > 0)
                                {
                                    List<int> layIdList = subPanelAndLayIDDic[strSubInfo];
                                    foreach (Control theControl in customPanel.Controls)
                                    {
                                        if (theControl is DTSTabControl)
                                        {
                                            DTSTabControl tabControl = (DTSTabControl)theControl;
                                            if (tabControl.TabPages.Count > 0)
                                            {
                                                // Every tab page is searched, whether it is selected
                                                // or not, so a panel on a hidden tab can still be
                                                // found.
                                                foreach (DTSTabPage tabPage in tabControl.TabPages)
                                                {
                                                    foreach (Control tabPageCtrl in tabPage.Controls)
                                                    {
                                                        if (tabPageCtrl is CDGVLayPanel)
                                                        {
                                                            // A panel matches when its lay ID is in the list for
                                                            // this sub-panel. The list may hold several IDs, and
                                                            // the first panel whose ID is listed wins.
                                                            int layId = ((CDGVLayPanel)tabPageCtrl).GetLayID();
                                                            if (layIdList.Contains(layId))
                                                            {
                                                                CDGVLayPanel cdgvLayPanel = (CDGVLayPanel)tabPageCtrl;
                                                                return cdgvLayPanel;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (theControl is CDGVLayPanel)
                                        {
                                            // Panels placed directly on the sub-panel are checked
                                            // in control order, mixed with the tab controls.
                                            int layId = ((CDGVLayPanel)theControl).GetLayID();
                                            if (layIdList.Contains(layId))
                                            {
                                                CDGVLayPanel cdgvLayPanel = (CDGVLayPanel)theControl;
                                                return cdgvLayPanel;
                                            }
                                        }

                                    }

                                }
                            }

                        }
                    }
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Parses a scope such as "PanelA.2;Main.PanelB.3" into page → sub-panel → lay IDs.
        /// Two-part entries go under the current workspace ID, so this example gives
        /// {wsID:{PanelA:[2]}, Main:{PanelB:[3]}}. Entries with one part or more than three parts
        /// are ignored. int.Parse throws on a lay ID that is not a number.
        /// </summary>
        private Dictionary<string, Dictionary<string, List<int>>> GetScopeDic(string receiverScope)
        {
            // The method always returns a dictionary, which is empty when there is no system data
            // handler or no usable entry.
            Dictionary<string, Dictionary<string, List<int>>> scopeDic = new Dictionary<string, Dictionary<string, List<int>>>();
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Empty entries, such as the one after a trailing ';', have one part and are
                // dropped by the length test below.
                string[] strArr = receiverScope.Split(new char[] { ';' });
                if (strArr != null && strArr.Length > 0)
                {
                    foreach (string layout in strArr)
                    {
                        string[] oneInfo = layout.Split(new char[] { '.' });
                        if (oneInfo != null && oneInfo.Length > 1)
                        {
                            // The current workspace ID stands in as the page name, so a two-part
                            // scope refers to a sub-panel of the label's own workspace.
                            if (oneInfo.Length == 2)//第一种情况：CDGVLayPanelID.1
                            {
                                Dictionary<string, List<int>> subPanelAndLayIDDic = new Dictionary<string, List<int>>();
                                if (scopeDic.ContainsKey(BaseForm.GetDialogWorkSpace(guid).WorkSpaceID))
                                {
                                    subPanelAndLayIDDic = scopeDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID];
                                }
                                else
                                {
                                    subPanelAndLayIDDic = new Dictionary<string, List<int>>();
                                    scopeDic[BaseForm.GetDialogWorkSpace(guid).WorkSpaceID] = subPanelAndLayIDDic;
                                }
                                string subPanelName = oneInfo[0];
                                // Example: "PanelA.2" yields sub-panel "PanelA" with lay ID 2,
                                // under the workspace ID.
                                int layId = int.Parse(oneInfo[1]);
                                // A repeated sub-panel name collects several lay IDs, and
                                // duplicates are kept.
                                if (subPanelAndLayIDDic.ContainsKey(subPanelName))
                                {
                                    List<int> layIds = subPanelAndLayIDDic[subPanelName];
                                    layIds.Add(layId);
                                }
                                else
                                {
                                    List<int> layIds = new List<int>();
                                    layIds.Add(layId);
                                    subPanelAndLayIDDic[subPanelName] = layIds;
                                }
                            }
                            else if (oneInfo.Length == 3)
                            {
                                // The first part names a page other than the current one, as a key
                                // into the workspace's AllFormSubInfoDic.
                                string pageName = oneInfo[0];
                                Dictionary<string, List<int>> subPanelAndLayIDDic;
                                if (scopeDic.ContainsKey(pageName))
                                {
                                    subPanelAndLayIDDic = scopeDic[pageName];
                                }
                                else
                                {
                                    subPanelAndLayIDDic = new Dictionary<string, List<int>>();
                                    scopeDic[pageName] = subPanelAndLayIDDic;
                                }
                                string subPanelName = oneInfo[1];
                                // Example: "Main.PanelB.3" yields page "Main", sub-panel "PanelB"
                                // and lay ID 3.
                                int layId = int.Parse(oneInfo[2]);
                                if (subPanelAndLayIDDic.ContainsKey(subPanelName))
                                {
                                    List<int> layIds = subPanelAndLayIDDic[subPanelName];
                                    layIds.Add(layId);
                                }
                                else
                                {
                                    List<int> layIds = new List<int>();
                                    layIds.Add(layId);
                                    subPanelAndLayIDDic[subPanelName] = layIds;
                                }
                            }
                        }
                    }
                }
            }
            return scopeDic;
        }
        /// <summary>
        /// 获取表格中的数据
        /// </summary>
        /// <param name="tableFieldValueList"></param>
        /// <returns></returns>
        private List<Dictionary<string, string>> getFieldValue(List<Dictionary<string, string>> tableFieldValueList)
        {
            // Each source field adds dictionaries to the caller's list, which is then returned.
            // Tables come first, then the label's own scope (second loop).
            foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
            {
                if (FieldActionReceiver != null)
                {
                    if (FieldActionReceiver.ReceiverScope != null && FieldActionReceiver.ReceiverScope.Length > 0)
                    {
                        // A scope equal to this label's own ID is not a table. Those fields are
                        // collected after this loop from the enclosing panel or dialog.
                        if (!FieldActionReceiver.ReceiverScope.Equals(controlEventLinkLabel.LinkLabelID))
                        {
                            // This is a scratch table with one column per mapped field and one row
                            // per selected grid row. It is disposed once its rows have been copied
                            // out.
                            DataTable myTable = new DataTable();
                            // Columns are named after each FieldMap entry's Field. Two entries
                            // with the same Field name make Columns.Add throw, which aborts the
                            // click.
                            foreach (FieldMapField theField in FieldActionReceiver.FieldMap.Values)
                            {
                                string strField = theField.Field;
                                DataColumn col = new DataColumn(strField);
                                myTable.Columns.Add(col);
                            }
                            foreach (FieldMapField theField in FieldActionReceiver.FieldMap.Values)
                            {
                                string strField = theField.Field;
                                string strTableParam = theField.Param;
                                // The panel is resolved again for every field of the same scope.
                                // It can be null, in which case only the constant-parameter branch
                                // below guards against that.
                                CDGVLayPanel cdgvControl = GetCDGVLayPanel(FieldActionReceiver.ReceiverScope);
                                // A "Table." parameter reads a grid column. For example, Param
                                // "Table.Price" gives tableField "Price".
                                if (theField.Param.StartsWith("Table."))
                                {
                                    //这里仍然只支持一个表格，其他表格的变量不带Table.了
                                    int index = theField.Param.IndexOf(".");
                                    if (index != -1)
                                    {
                                        string tableField = theField.Param.Substring(index + 1);//tableField
                                        // If the grid has no column of that name, the field is
                                        // left as DBNull in every row, which later turns into an
                                        // empty string.
                                        if (cdgvControl.GetCDGVColumns() != null && cdgvControl.GetCDGVColumns().Contains(tableField))
                                        {
                                            if ((cdgvControl.GetCDGVSelectRows() != null) && (cdgvControl.GetCDGVSelectRows().Count > 0))
                                            {
                                                DataGridViewSelectedRowCollection dgvSelectedRows = cdgvControl.GetCDGVSelectRows();
                                                if (dgvSelectedRows.Count > 0)
                                                {
                                                    // Rows are created only while the table has fewer
                                                    // rows than the selection. Later fields reuse the
                                                    // rows that already exist.
                                                    if (myTable.Rows.Count < dgvSelectedRows.Count)
                                                    {
                                                        // All rows are created at once, on the first field
                                                        // that needs them, so every later field writes into
                                                        // the same row positions.
                                                        for (int k = 0; k < dgvSelectedRows.Count; k++)
                                                        {
                                                            DataRow noBuildNewRow = myTable.NewRow();
                                                            myTable.Rows.Add(noBuildNewRow);
                                                        }
                                                    }
                                                    for (int j = 0; j < dgvSelectedRows.Count; j++)
                                                    {
                                                        // Rows are read in the order of the grid's
                                                        // SelectedRows collection. Row j of the table always
                                                        // comes from selected row j.
                                                        DataGridViewRow selectedRow = dgvSelectedRows[j];
                                                        if (selectedRow.Cells[tableField] != null && selectedRow.Cells[tableField].Value != null)
                                                        {
                                                            strTableParam = selectedRow.Cells[tableField].Value.ToString();
                                                        }
                                                        else
                                                        {
                                                            strTableParam = string.Empty;
                                                        }
                                                        //根据字典中的参数定义拼串
                                                        if (theField.Function != null)
                                                        {
                                                            // A function name that is not one of the three cases
                                                            // leaves the cell value unchanged.
                                                            switch (theField.Function)
                                                            {
                                                                case "GetReverseBS":// 取反买卖方向                                  
                                                                    strTableParam = DTSTools.GetReverseBS(strTableParam);
                                                                    break;
                                                                case "GetSameSidePriceTypeByBS":// 由买卖方向取即下单方向相同的报盘方向 
                                                                    strTableParam = DTSTools.GetSameSidePriceTypeByBS(strTableParam);
                                                                    break;
                                                                case "GetReverseSidePriceTypeByBS":// 由买卖方向取即下单方向相反的报盘方向   
                                                                    strTableParam = DTSTools.GetReverseSidePriceTypeByBS(strTableParam);
                                                                    break;
                                                            }
                                                        }
                                                        // Row j always corresponds to selected row j, which
                                                        // keeps the fields of one row together.
                                                        myTable.Rows[j][strField] = strTableParam;//保证要字段个数和选中行个数相同
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (strTableParam != null && strTableParam.Length > 0)
                                {
                                    // A constant parameter is copied into one row per selected
                                    // grid row, so that it pairs with every row read from the
                                    // table.
                                    if (cdgvControl != null && cdgvControl.GetCDGVSelectRows() != null && cdgvControl.GetCDGVSelectRows().Count > 0)
                                    {
                                        if (myTable.Rows.Count < cdgvControl.GetCDGVSelectRows().Count)
                                        {
                                            for (int k = 0; k < cdgvControl.GetCDGVSelectRows().Count; k++)
                                            {
                                                DataRow noBuildNewRow = myTable.NewRow();
                                                myTable.Rows.Add(noBuildNewRow);
                                            }
                                        }
                                    }
                                    else //只有一行手写的输入数据
                                    {
                                        // When the grid has no selection, or the panel was not
                                        // found, a row is added here for the literal value alone.
                                        DataRow noBuildNewRow = myTable.NewRow();
                                        myTable.Rows.Add(noBuildNewRow);
                                    }
                                    for (int j = 0; j < myTable.Rows.Count; j++)
                                    {
                                        // The raw Param is read again for each row, so the
                                        // Function is applied to the configured value each time,
                                        // never to the previous result.
                                        strTableParam = theField.Param;
                                        //根据字典中的参数定义拼串
                                        if (theField.Function != null)
                                        {
                                            switch (theField.Function)
                                            {
                                                case "GetReverseBS":// 取反买卖方向                                  
                                                    strTableParam = DTSTools.GetReverseBS(strTableParam);
                                                    break;
                                                case "GetSameSidePriceTypeByBS":// 由买卖方向取即下单方向相同的报盘方向 
                                                    strTableParam = DTSTools.GetSameSidePriceTypeByBS(strTableParam);
                                                    break;
                                                case "GetReverseSidePriceTypeByBS":// 由买卖方向取即下单方向相反的报盘方向   
                                                    strTableParam = DTSTools.GetReverseSidePriceTypeByBS(strTableParam);
                                                    break;
                                            }
                                        }
                                        // Every existing row gets the same literal. For example,
                                        // Param "B" with two selected rows puts GetReverseBS("B")
                                        // into both rows when that Function is set.
                                        myTable.Rows[j][strField] = strTableParam;
                                    }
                                }
                            }
                            foreach (DataRow theRow in myTable.Rows)
                            {
                                Dictionary<string, string> tableFieldValueDic = new Dictionary<string, string>();
                                for (int j = 0; j < myTable.Columns.Count; j++)
                                {
                                    // One dictionary is made per row, keyed by column name. Cells
                                    // never written hold DBNull and come out as empty strings.
                                    tableFieldValueDic[myTable.Columns[j].ColumnName] = theRow[j].ToString();
                                }
                                tableFieldValueList.Add(tableFieldValueDic);
                            }
                            // The dictionaries already hold string copies, so disposing the
                            // scratch table loses nothing.
                            myTable.Dispose();
                        }
                    }
                    else if (FieldActionReceiver != null && FieldActionReceiver.FieldMap != null && FieldActionReceiver.FieldMap.Count > 0)
                    {
                        // A source field with no scope but a FieldMap gives exactly one dictionary
                        // of literal parameters. No grid is read.
                        Dictionary<string, string> tableFieldValueDic = new Dictionary<string, string>();
                        foreach (FieldMapField theField in FieldActionReceiver.FieldMap.Values)
                        {
                            string strField = theField.Field;
                            string strTableParam = theField.Param;

                            //根据字典中的参数定义拼串
                            if (theField.Function != null)
                            {
                                switch (theField.Function)
                                {
                                    case "GetReverseBS":// 取反买卖方向                                  
                                        strTableParam = DTSTools.GetReverseBS(strTableParam);
                                        break;
                                    case "GetSameSidePriceTypeByBS":// 由买卖方向取即下单方向相同的报盘方向 
                                        strTableParam = DTSTools.GetSameSidePriceTypeByBS(strTableParam);
                                        break;
                                    case "GetReverseSidePriceTypeByBS":// 由买卖方向取即下单方向相反的报盘方向   
                                        strTableParam = DTSTools.GetReverseSidePriceTypeByBS(strTableParam);
                                        break;
                                }
                            }
                            // When two entries share a Field name, the first one processed keeps
                            // its value.
                            if (!tableFieldValueDic.ContainsKey(strField))
                            {
                                tableFieldValueDic[strField] = strTableParam;//保证要字段个数和选中行个数相同
                            }
                        }
                        tableFieldValueList.Add(tableFieldValueDic);
                    }
                }
            }
            // This runs after the table fields, so the enclosing control can add to the rows
            // already collected or rewrite them.
            foreach (ActionReceiver FieldActionReceiver in controlEventLinkLabel.ActionReceiver.ValueSourceFields)
            {
                // A source field whose scope equals the label's ID marks values that live in the
                // enclosing CustomerControlEvent or EventDialog.
                if ((FieldActionReceiver.ReceiverScope != null) && (FieldActionReceiver.ReceiverScope.Length > 0) && FieldActionReceiver.ReceiverScope.Equals(controlEventLinkLabel.LinkLabelID))
                {
                    if (this.Parent != null)
                    {
                        // The cached parent is reset before every search, so a result left from an
                        // earlier call is never reused.
                        this.parentC = null;
                        this.setParentFlag(this.Parent);
                        if (this.parentC is CustomerControlEvent)
                        {
                            // The parent receives the list built so far and returns the list to
                            // use from here on.
                            tableFieldValueList = (this.parentC as CustomerControlEvent).GetFieldValue(FieldActionReceiver, tableFieldValueList);
                        }
                        else if (this.parentC is EventDialog)
                        {
                            tableFieldValueList = (this.parentC as EventDialog).GetFieldValue(FieldActionReceiver, tableFieldValueList);
                        }
                    }
                }

            }

            return tableFieldValueList;
        }
        /// <summary>
        /// LinkLabel父类递归调用，找到可以执行inEvent发送的地方CustomerPanel或者EventDialog
        /// </summary>
        /// <param name="parentControl"></param>
        private void setParentFlag(Control parentControl)
        {
            // The search walks up the parent chain and stops at the first CustomerControlEvent or
            // EventDialog. When the top is reached without a match, parentC stays null.
            if (parentControl is CustomerControlEvent)
            {
                parentC = parentControl;
                return;
            }
            else if (parentControl is EventDialog)
            {
                parentC = parentControl;
                return;
            }
            if (parentControl.Parent != null)
            {
                setParentFlag(parentControl.Parent);
            }
        }

        /// <summary>
        /// 处理菜单的点击
        /// </summary>
        /// <param name="actionReceiver"></param>
        private void DoClick(ActionReceiver actionReceiver, CustomerDataGridView dataGridView)
        {
            // The action is chosen by the field's ReceiverObject prefix. Order matters:
            // "StandardTraderEntryBS" must be tested before "StandardTraderEntry", because the
            // second name is a prefix of the first.
            string orderEntryName = actionReceiver.ReceiverObject;

            if (orderEntryName.StartsWith("PopupOrderEntry"))
            {
                DataGridViewRow dataGridViewRow = null;
                // Only the first selected row is passed on. With no selection, the dialog receives
                // null for the row.
                if (dataGridView.SelectedRows.Count > 0)
                {
                    dataGridViewRow = dataGridView.SelectedRows[0];
                }

                PopupOrderEntryDialog popupOrderEntryDialog = null;
                // With ShowOnlyOne, the shared dialog from BaseForm is reused. Otherwise each
                // click creates a new one.
                if (actionReceiver.ShowOnlyOne)
                {
                    // The shared dialog is fetched from BaseForm by guid and entry name. Repeated
                    // clicks therefore reuse one window and its state.
                    popupOrderEntryDialog = BaseForm.GetPopupOrderEntryDlg(guid, orderEntryName);
                }
                else
                { 
                    popupOrderEntryDialog = new PopupOrderEntryDialog(guid,orderEntryName); 
                }
                // The dialog receives the grid, the chosen row (possibly null) and this field's
                // ActionReceiver.
                popupOrderEntryDialog.ShowDlg(dataGridView, dataGridViewRow, actionReceiver);
            }
            else if (orderEntryName.StartsWith("IssueSettingFrm"))
            {
                IssueSettingFrm issueSettingFrm = new IssueSettingFrm(guid);
                // A new settings form is created on each click. The grid is passed for both of the
                // first two ShowDlg arguments.
                issueSettingFrm.ShowDlg(dataGridView, dataGridView, actionReceiver);
            }
            else if (orderEntryName.StartsWith("StandardTraderEntryBS"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.Count > 0)
                {
                    // An empty row stands in when nothing is selected. IssueCode is then read as
                    // empty.
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridViewRow = dataGridView.SelectedRows[0];
                    }
                    string issueCode = dataGridView.SelectedRows.Count > 0 ? dataGridViewRow.Cells["IssueCode"].Value.ToString() : string.Empty;
                    string strName = actionReceiver.ReceiverEntryID;
                    // The panel is looked up by ReceiverEntryID, or by the action name when that
                    // ID is blank.
                    if (strName == null || strName.Trim().Length < 1)
                    {
                        strName = orderEntryName;
                    }
                    // A name with no registered panel makes the click do nothing, with no message.
                    if (BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict.ContainsKey(strName))
                    {
                        StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanelBS standardEntrySrc = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlBSDict[strName];
                        // The panel is filled and shown only when it reports that it can be shown.
                        if (standardEntrySrc != null && standardEntrySrc.isCanShow())
                        {
                            standardEntrySrc.setDatasValue(dataGridViewRow, actionReceiver);
                            standardEntrySrc.ShowPanel();
                        }
                    }
                }
            }
            else if (orderEntryName.StartsWith("StandardTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridViewRow = dataGridView.SelectedRows[0];
                    }
                    string issueCode = dataGridView.SelectedRows.Count > 0 ? dataGridViewRow.Cells["IssueCode"].Value.ToString() : string.Empty;
                    string strName = actionReceiver.ReceiverEntryID;
                    if (strName == null || strName.Trim().Length<1)
                    {
                        strName = orderEntryName;
                    }

                    // The lookup key is the ReceiverEntryID, or the action name when that ID is
                    // blank, the same rule as in the BS branch.
                    if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict.ContainsKey(strName))
                    {
                        StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.StandardTraderEntryPanel standardEntrySrc = BaseForm.GetDialogWorkSpace(guid).StandardTraderEntryPnlDict[strName];
                        if (standardEntrySrc != null && standardEntrySrc.isCanShow())
                        {
                            standardEntrySrc.setDatasValue(dataGridViewRow, actionReceiver);
                            standardEntrySrc.ShowPanel();
                        }
                    }
                }
            }
            else if (orderEntryName.StartsWith("WELROZOTraderEntry"))
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict != null && BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.Count > 0)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridViewRow = dataGridView.SelectedRows[0];
                    }
                    string strName = actionReceiver.ReceiverEntryID;
                    if (strName == null || strName.Trim().Length < 1)
                    {
                        strName = orderEntryName;
                    }
                    // WelrozoTraderEntryPnlDict is keyed the same way as the standard panel
                    // dictionaries.
                    if (BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict.ContainsKey(strName))
                    {
                        StrategyMonitor.SMGui.CustomerControls.StandardTraderEntry.WELROZOTraderEntryPanel1 standardEntrySrc = BaseForm.GetDialogWorkSpace(guid).WelrozoTraderEntryPnlDict[strName];
                        if (standardEntrySrc != null && standardEntrySrc.isCanShow())
                        {
                            standardEntrySrc.setDatasValue(dataGridViewRow, actionReceiver);
                            standardEntrySrc.ShowPanel();
                        }
                    }
                }
            }
            else if (orderEntryName.StartsWith("ObviTiaTraderEntry"))
            {
                // There is only one panel of this kind per workspace, so no name lookup or
                // isCanShow check is made before it is filled and shown.
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel != null)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridViewRow = dataGridView.SelectedRows[0];
                    }
                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.setDatasValue(dataGridViewRow, actionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).ObvitiaTraderEntryPanel.ShowPanel();
                }
            }
            else if (orderEntryName.StartsWith("CombinationTraderEntry"))
            {
                // This works like the ObviTia branch, using the workspace's single combination
                // entry panel.
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel != null)
                {
                    DataGridViewRow dataGridViewRow = new DataGridViewRow();
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        dataGridViewRow = dataGridView.SelectedRows[0];
                    }
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.setDatasValue(dataGridViewRow, actionReceiver);
                    BaseForm.GetDialogWorkSpace(guid).CmbTraderEntryPanel.ShowPanel();
                }
            }
            else if (orderEntryName.StartsWith("ChangeTableProperty"))//ChangeTableProperty.XXX
            {
                //确定XXX是否已经创建
                int index = orderEntryName.IndexOf(".");
                // "ChangeTableProperty.X" gives X as the single-instance dialog key. Any existing
                // dialog under that key is closed and replaced.
                string strID = orderEntryName.Substring(index + 1, orderEntryName.Length - index - 1);
                // Example: for "ChangeTableProperty.Cols", the dot is at 19 and the key is "Cols".
                if (BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs.ContainsKey(strID))
                {
                    EventDialog myObject = (EventDialog)BaseForm.GetDialogWorkSpace(guid).ShowOneEventDialogs[strID];
                    myObject.Close();//先close重新创建一个
                }
                // The dialog is built from the grid's TableInformation, not from the collected
                // field values.
                EventDialog showOneProDialog = new EventDialog(orderEntryName, dataGridView.TableInformation, guid);
                // The dialog is registered under the full action name, as in the InEvent action.
                BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(orderEntryName, showOneProDialog);
                // The new dialog reports table changes back to this grid through
                // updateTablesEvent.
                showOneProDialog.updateTablesEvent += new EventDialog.UpdateTables(dataGridView.dlg_updateTablesEvent);
                DTSTools.ShowFormByTopMost(showOneProDialog, actionReceiver.TopMostType, guid);
            }
        }
        #endregion

        #region Send/Call Back Function
        private void newRegisterSS(IOEvent outEventInfo)
        {
            // Without a system data handler, nothing is subscribed and the label keeps its
            // configured text.
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // If the workspace form has no window handle, no subscription is made and the
                // label text never updates from events.
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }
                if (outEventInfo == null)
                {
                    return;
                }
                // The output event's configured IDs are resolved through the data handler, as they
                // are for InEvent sending.
                string portfolioId = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(outEventInfo.PortfolioID);
                string strategyId = BaseForm.GetSystemDataHandler(guid).GetStrategyID(outEventInfo.StrategyID);
                string versionId = BaseForm.GetSystemDataHandler(guid).GetVersionID(outEventInfo.VersionID);
                string eventId = outEventInfo.EventID;

                StringBuilder sb = new StringBuilder();
                // A condition is added only when both its name and its value are non-empty. Each
                // one contributes "Name#Value;".
                foreach (Condition strCondition in outEventInfo.Condition)
                {
                    if ((strCondition.Name != null) && (strCondition.Name.Length > 0)
                        && (strCondition.Value != null) && (strCondition.Value.Length > 0))
                    {
                        // Example: conditions Acct="A1" and Mkt="SH", plus one with an empty
                        // value, give "Acct#A1;Mkt#SH;". The empty one is skipped.
                        sb.Append(strCondition.Name + "#" + strCondition.Value + ";");
                    }
                }
                // This stays empty when no condition qualified.
                string dispatchString = string.Empty;
                if (sb.ToString().Length > 0)
                {
                    dispatchString = sb.ToString();
                    // The trailing ';' is removed, so the string above becomes "Acct#A1;Mkt#SH".
                    dispatchString = dispatchString.Substring(0, dispatchString.Length - 1);
                }
                // These field names are passed to the DTS server registration only. The Lua
                // dispatcher route does not receive them.
                List<string> stringList = new List<string>();
                if ((outEventInfo.FieldMap != null) && (outEventInfo.FieldMap.Count > 0))
                {
                    foreach (FieldMapField field in outEventInfo.FieldMap.Values)
                    {
                        stringList.Add(field.Field);
                    }
                }

                // The server run mode decides the route. The DTS server route subscribes by
                // portfolio, strategy, version and event. Otherwise only the event ID goes to the
                // local Lua dispatcher.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                {
                    // The current linkLblRequestID is passed by ref together with this label as
                    // the listener, so messages for the subscription can be matched back to this
                    // label.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(portfolioId,
                       strategyId, versionId, eventId, dispatchString, guid, ref linkLblRequestID, stringList, this, false,null);

                }
                else
                {
                    // The local route registers the same request ID and this label, with the
                    // condition string but without portfolio, strategy or version.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(eventId, dispatchString, guid, ref linkLblRequestID, this);
                }
            }
        }

        /// <summary>
        /// Required by IEventListener. The label ignores these messages, and its text changes only
        /// through OnSSEventMessage and SendDataToDisplay.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
        }

        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // The workspace form must exist and have a handle before BeginInvoke can be used.
                // Otherwise the message is not delivered to this label.
                if (BaseForm.GetDialogWorkSpace(guid) != null && BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                {
                    // This may be called off the UI thread, so the update is queued onto the
                    // workspace form's thread. If that form has no handle yet, the message is
                    // dropped rather than queued.
                    BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(new SetLblText(UpdateLblText), new object[] { ssMsgContainer });
                }
            }
            catch (Exception e)
            {
                // Failures are logged at Debug level and swallowed, so a bad message never reaches
                // the caller.
                this.log.Debug("OnSSEventMessage method. Error Message:" + e.Message.ToString());
            }
        }

        /// <summary>
        /// Delegate type with the same signature as UpdateLblText, needed to pass it to BeginInvoke
        /// with the message as its argument.
        /// </summary>
        private delegate void SetLblText(SSMessageContainer ssMsgContainer);
        /// <summary>
        /// This runs on the workspace form's UI thread, so it can set Text directly. Setting Text
        /// also repositions the label through OnTextChanged.
        /// </summary>
        private void UpdateLblText(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Control commands are handled first. When ProcCmd4Control consumes the message,
                // the label text is left unchanged.
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                {
                    return;
                }

                // The request ID decides which of the two matching rules below applies.
                int reqID = ssMsgContainer.RequestID;
                // Messages that CheckDataMatch accepts go through the pure-Lua path, which applies
                // the broadcast-or-own-ID rule. All other messages must carry exactly this label's
                // request ID and have field info registered in CallBackClass.
                if (DTSTools.CheckDataMatch(reqID, guid))
                {
                    SubUpdateLblText4PureLua(ssMsgContainer);
                }
                else
                {
                    // Both conditions must hold: the message carries this label's own ID, and
                    // field info is registered for that ID.
                    if (reqID == linkLblRequestID && CallBackClass.EventFieldInfoDic.ContainsKey(reqID))
                    {
                        SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[reqID];
                        List<string> lstFields = eventFieldInfo.FieldNameList;
                        // The registered field list must only be non-empty. Its names are not
                        // matched against the message, which can set the text from any of its
                        // fields.
                        if ((lstFields != null) && (lstFields.Count > 0))
                        {
                            Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                            // Every non-null field value overwrites Text in turn, so the value
                            // enumerated last is the one that stays. A message with fields A="1"
                            // and B="2" leaves the text as "2".
                            foreach (string field in fieldInfoDic.Keys)    // 所有数据
                            {
                                SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[field];
                                if (fieldInfo.FieldValue != null)
                                {
                                    this.Text = fieldInfo.FieldValue.ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                this.log.Debug("UpdateLblText method. request Id : " + ssMsgContainer.RequestID + ". Error Message :" + e.Message.ToString());
            }
        }

        private void SubUpdateLblText4PureLua(SSMessageContainer ssMsgContainer)
        {
            // A RequestID of 0 is accepted by every label, so it acts as a broadcast. A positive
            // ID must equal this label's own subscription ID. Negative IDs, including the
            // int.MinValue default, never match here.
            if (ssMsgContainer.RequestID == 0 || (ssMsgContainer.RequestID > 0 && ssMsgContainer.RequestID == this.linkLblRequestID))
            {
                // As in UpdateLblText, every non-null field value replaces Text in turn, so the
                // last field enumerated decides the displayed text.
                Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                foreach (string field in fieldInfoDic.Keys)    // 所有数据
                {
                    SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[field];
                    if (fieldInfo.FieldValue != null)
                    {
                        this.Text = fieldInfo.FieldValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Entry point from IDisplayGUIData. Unlike OnSSEventMessage, it does not go through
        /// BeginInvoke, so Text is set on the caller's thread.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            SubUpdateLblText4PureLua(ssMsgContainer);
        }
        #endregion
    }
}
