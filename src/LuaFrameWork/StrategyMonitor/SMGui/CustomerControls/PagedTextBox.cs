/*
 * Shows a block of text as numbered pages in a Windows Forms user control, with first, previous,
 * next, last, go-to-page, export and print actions. The constructor wires the toolbar labels,
 * seeds one empty page, builds the overflow popup and then registers with a DTS or Lua dispatcher,
 * which sets the requestID that later responses are matched against. Incoming messages are
 * marshalled to the UI thread, filtered by request and field, and handed to SetText, which splits
 * the text into dicStr by newline count and shows page 1. Navigation handlers move
 * currentPageIndex through dicStr and call SetLabelEnabled to refresh the buttons and page label.
 * PagedTextBox_Resize hides bar buttons on narrow widths, and lblSelect_Click shows their copies
 * in a popup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using log4net;
using System.Reflection;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork;
using StrategyMonitor.SMGui;

using ScintillaNet;

using SMLibrary.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using System.Drawing.Printing;
using System.IO;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// OnEventMessage does nothing here. Data reaches the panel only through OnSSEventMessage or
    /// SendDataToDisplay, and both paths end in SetText.
    /// </summary>
    public class PagedTextBox : UserControl, IEventListener, IDisplayGUIData
    {
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Filled in by the dispatcher's RegistEventListener through ref. Until then it holds
        /// int.MinValue, and UpdateLabelText accepts a DTS response only when its RequestID equals
        /// this value.
        /// </summary>
        private int requestID = int.MinValue;
        /// <summary>
        /// Set by initPagedTextBox from the form's out-event list, keyed by the reference event's
        /// name. NewRegisterSS reads its portfolio, strategy, version, event id and conditions.
        /// </summary>
        IOEvent outEventInfo = null;
        /// <summary>
        /// Taken from the EventCondition. Its Name selects the out-event, and its Field both heads
        /// the requested field list and picks the one field shown when a response carries it.
        /// </summary>
        ReferenceEvent referenceEvent = null;
        /// <summary>
        /// Key for every BaseForm lookup (data handler, dialog work space, xml part), and also
        /// passed to the dispatchers and to DTSTools.CheckDataMatch.
        /// </summary>
        private string guid = String.Empty;

        /// <summary>
        /// Popup copies of the bar buttons. They are created here rather than in
        /// InitializeComponent, are never added to this.Controls, and live inside
        /// popupPanel.Instance, so Dispose frees them by hand.
        /// </summary>
        private Label labelPage = new Label();
        private Label labelFirst = new Label();
        private Label labelPre = new Label();
        private Label labelNext = new Label();
        private Label labelLast = new Label();
        private Label labelSave = new Label();
        /// <summary>
        /// Drop-down that hosts popupPanel as its only item. lblSelect_Click sizes and shows it,
        /// and each navigation handler closes it.
        /// </summary>
        private ToolStripDropDown tsddPopup = new ToolStripDropDown();

        private PopupPanel popupPanel = new PopupPanel();

        /// <summary>
        /// Maps a page number to that page's text. Keys run contiguously from 1, so Count is both
        /// the page total and the last key, which SetLabelEnabled and lblLast_Click rely on.
        /// </summary>
        private Dictionary<int, string> dicStr = new Dictionary<int, string>();

        public PagedTextBox(EventCondition eventCondition, string guid)
        {
            this.guid = guid;
            // Must run first: it creates the lbl* fields and richTextBox1. Wiring the handlers
            // below before it would dereference null fields and throw NullReferenceException.
            InitializeComponent();
            this.referenceEvent = eventCondition.ReferenceEvent;

            // Every toolbar label gets the flat border painter. lblSelect also gets the arrow
            // painter, and because it is added second, the arrow is drawn over the border.
            this.lblPrint.Paint += new PaintEventHandler(this.label_Paint);
            this.lblFirst.Paint += new PaintEventHandler(this.label_Paint);
            this.lblLast.Paint += new PaintEventHandler(this.label_Paint);
            this.lblNext.Paint += new PaintEventHandler(this.label_Paint);
            this.lblPre.Paint += new PaintEventHandler(this.label_Paint);
            this.lblGo.Paint += new PaintEventHandler(this.label_Paint);
            this.lblSave.Paint += new PaintEventHandler(this.label_Paint);
            this.lblSelect.Paint += new PaintEventHandler(this.label_Paint);
            this.lblSelect.Paint += new PaintEventHandler(this.lblSelect_Paint);

            // Hover feedback: MouseEnter lightens the background and MouseLeave restores the
            // normal control color.
            this.lblPrint.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblFirst.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblGo.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblLast.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblNext.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblPre.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblSelect.MouseEnter += new EventHandler(this.label_MouseEnter);
            this.lblSave.MouseEnter += new EventHandler(this.label_MouseEnter);

            this.lblFirst.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblGo.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblPrint.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblLast.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblNext.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblPre.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblSelect.MouseLeave += new EventHandler(this.label_MouseLeave);
            this.lblSave.MouseLeave += new EventHandler(this.label_MouseLeave);


            // Pressed look: MouseDown sets a sunken border and MouseUp clears it.
            this.lblFirst.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblGo.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblPrint.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblLast.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblNext.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblPre.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblSelect.MouseDown += new MouseEventHandler(this.label_MouseDown);
            this.lblSave.MouseDown += new MouseEventHandler(this.label_MouseDown);

            this.lblFirst.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblGo.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblPrint.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblLast.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblNext.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblPre.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblSave.MouseUp += new MouseEventHandler(this.label_MouseUp);
            this.lblSelect.MouseUp += new MouseEventHandler(this.label_MouseUp);

          // lblGo and lblPrint get their Click handlers inside InitializeComponent, so only the
          // remaining labels are wired here.
          this.lblFirst.Click += new EventHandler(this.lblFirst_Click);
            this.lblLast.Click += new EventHandler(this.lblLast_Click);
            this.lblNext.Click += new EventHandler(this.lblNext_Click);
            this.lblPre.Click += new EventHandler(this.lblPre_Click);
            this.lblSelect.Click += new EventHandler(this.lblSelect_Click);
            // Closes the popup when lblSelect loses focus, for example when the user clicks
            // elsewhere.
            this.lblSelect.LostFocus += new EventHandler(this.lblSelect_LostFocus);
            this.lblSave.Click += new EventHandler(this.lblSave_Click);
            // Seeds one empty page so navigation and the page label work before any text arrives.
            dicStr[1] = string.Empty;
            // Callers wanting several lines per page set PageSize before SetText. Changing it
            // later does not re-split the pages already in dicStr.
            pageSize = 1;
            this.currentPageIndex = 1;
            // The text box stays editable, but page moves overwrite it from dicStr, so edits are
            // not kept when the page changes.
            this.richTextBox1.ReadOnly = false;
            this.richTextBox1.BackColor = Color.White;
            // With the single seeded page, this disables all four navigation buttons and writes
            // the one-of-one page label.
            SetLabelEnabled();
            // Subscribed after InitializeComponent, so resizes during the initial layout are not
            // seen. Bar button visibility follows the resource defaults until the next Resize.
            this.Resize += new EventHandler(PagedTextBox_Resize);

            // The drop-down has no shadow and no padding and sizes itself to popupPanel, so the
            // popup's visible edges are the labels' own borders.
            this.tsddPopup.DropShadowEnabled = false;
            this.tsddPopup.AutoSize = true;
            this.tsddPopup.RenderMode = ToolStripRenderMode.System;
            this.tsddPopup.Items.Add(this.popupPanel);
            this.tsddPopup.Padding = new Padding(0);

            // Runs after SetLabelEnabled because labelPage copies lblPage.Text, which
            // SetLabelEnabled has just written.
            InitPopupControl();

            // Registration comes last, once page state and the popup exist.
            this.initPagedTextBox(eventCondition);
        }

        /// <summary>
        /// Resolves the out-event for this panel and, if one is found, registers for its data. On
        /// any missing piece it returns before NewRegisterSS, and requestID stays at int.MinValue.
        /// </summary>
        public void initPagedTextBox(EventCondition eventCondition)
        {
            // Without a data handler, a reference event or a matching out-event, the panel stays
            // unregistered and shows only what SetText is given.
            if (BaseForm.GetSystemDataHandler(guid) != null && this.referenceEvent != null
                    && BaseForm.GetSingleXmlPart(guid).OutEventList.ContainsKey(referenceEvent.Name))
            {
                // The out-event is looked up by referenceEvent.Name, the same key checked just
                // above.
                outEventInfo = BaseForm.GetSingleXmlPart(guid).OutEventList[referenceEvent.Name];
            }
            else
            {
                return;
            }
    
            // The dictionary may hold a null entry for the name, so registration still requires a
            // non-null value.
            if ((outEventInfo != null))
            {
                NewRegisterSS();
            }
        }
   
        /// <summary>
        /// Required by IEventListener. Messages of this kind are ignored, and nothing is shown for
        /// them.
        /// </summary>
        public void OnEventMessage(IEventMessage msg)
        {
            return;
        }

        /// <summary>
        /// Messages can arrive off the UI thread, so the update is marshalled with BeginInvoke. If
        /// the form handle does not exist yet, the message is dropped.
        /// </summary>
        public void OnSSEventMessage(SSMessageContainer ssMsgContainer)
        {
            try
            {
                if (BaseForm.GetDialogWorkSpace(guid).FormInstance.IsHandleCreated)
                {
                    // BeginInvoke queues UpdateLabelText on the form's UI thread and returns at
                    // once, so the sender is not blocked while the text is repaginated.
                    BaseForm.GetDialogWorkSpace(guid).FormInstance.BeginInvoke(
                        new SetLabelText(this.UpdateLabelText), new object[] { ssMsgContainer });
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so one bad message does not stop later ones.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "OnSSEventMessage", ex);
            }
        }
        /// <summary>
        /// Runs on the UI thread. Checks go in order: control commands, then pure-Lua data, then
        /// DTS responses that match requestID. Anything else is dropped without effect.
        /// </summary>
        private void UpdateLabelText(SSMessageContainer ssMsgContainer)
        {
            try
            {
                // Control commands are handled first and consume the message.
                if (DTSTools.ProcCmd4Control(this, ssMsgContainer))
                {
                    return;
                }

                // This is the id the dispatcher attached to the response, and it is compared below
                // with the id this panel got at registration.
                int responseID = ssMsgContainer.RequestID;
                // Pure-Lua data takes a separate path that also accepts RequestID 0.
                if (DTSTools.CheckDataMatch(responseID, guid))
                {
                    this.SubUpdateLabelText4PureLua(ssMsgContainer);
                    return;
                }

                //dts的响应数据
                if (responseID == requestID)
                {
                    // A DTS response is shown only when a field list was recorded for this request
                    // id and that list is non-empty. Otherwise the message is ignored.
                    if (CallBackClass.EventFieldInfoDic.ContainsKey(responseID))
                    {
                        SSEventFieldInfo eventFieldInfo = CallBackClass.EventFieldInfoDic[responseID];
                        List<string> fieldNameList = eventFieldInfo.FieldNameList;
                        if (fieldNameList != null && fieldNameList.Count > 0)
                        {
                            Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;

                            // When the reference field is present only its value is shown;
                            // otherwise every non-null field calls SetText.
                            string refField = this.referenceEvent != null ? this.referenceEvent.Field : null;
                            // Each SetText replaces all pages. When several fields pass the
                            // filter, only the last non-null one in dictionary order stays on
                            // screen.
                            foreach (string key in fieldInfoDic.Keys)
                            {
                                // Example: with refField "Msg" and keys "Msg" and "Time", only
                                // "Msg" passes. If "Msg" is absent, both keys reach SetText.
                                if (!string.IsNullOrEmpty(refField) && fieldInfoDic.ContainsKey(refField) && key != refField)
                                {
                                    continue;
                                }
                                SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[key];
                                if (fieldInfo.FieldValue != null)
                                {
                                    // The value is shown through ToString, so a non-string field
                                    // is paginated as its text form.
                                    this.SetText(fieldInfo.FieldValue.ToString());
                                }
                            }
                        }
                    }
                }              
            }
            catch (Exception ex)
            {
                // Logged through the shared exception log and not rethrown.
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "UpdateLabelText", ex);
            }
        }

        /// <summary>
        /// Accepts RequestID 0 as well as this panel's own id. Unlike the DTS path, it applies no
        /// reference-field filter, so the last non-null field wins. Errors go to log.Error rather
        /// than SMExceptionLog.
        /// </summary>
        private void SubUpdateLabelText4PureLua(SSMessageContainer ssMsgContainer)
        {
            try
            {
                //lua的响应数据
                if (ssMsgContainer.RequestID == 0
                    || ssMsgContainer.RequestID == requestID)
                {
                    Dictionary<string, SSMessageContainer.FieldInfo> fieldInfoDic = ssMsgContainer.FieldInfoDic;
                    foreach (string key in fieldInfoDic.Keys)
                    {
                        SSMessageContainer.FieldInfo fieldInfo = fieldInfoDic[key];
                        if (fieldInfo.FieldValue != null)
                        {
                            this.SetText(fieldInfo.FieldValue.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// Builds the condition string and field list from outEventInfo and registers this panel
        /// with the dispatcher that matches the server run mode. It does nothing without a data
        /// handler or a form handle.
        /// </summary>
        private void NewRegisterSS()
        {
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Without a form handle no registration is made, and the panel receives no data.
                if (BaseForm.GetDialogWorkSpace(guid).FormHandler == IntPtr.Zero)
                {
                    return;
                }

                // The raw ids in outEventInfo are resolved through the data handler before they
                // are sent. Only the DTS registration uses these three values.
                string portfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(outEventInfo.PortfolioID);
                string strategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(outEventInfo.StrategyID);
                string versionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(outEventInfo.VersionID);
                string eventName = outEventInfo.EventID;
                StringBuilder builder = new StringBuilder();
                // Only conditions with both a name and a value go into the filter string, as
                // "name#value;" pieces appended back to back.
                foreach (Condition condition in outEventInfo.Condition)
                {
                    if (condition.Name != null && condition.Name.Length > 0
                        && condition.Value != null && condition.Value.Length > 0)
                    {
                        // Example: conditions A=1, B with an empty value, and C=3 build
                        // "A#1;C#3;", which is trimmed below to "A#1;C#3".
                        builder.Append(condition.Name + "#" + condition.Value + ";");
                    }
                }

                // Stays empty when no condition has both a name and a value, and an empty string
                // is then sent as the condition list.
                string conditionList = String.Empty;
                if (builder.ToString().Length > 0)
                {
                    conditionList = builder.ToString();
                    // The trailing ";" of the joined condition string is removed before it is
                    // sent.
                    conditionList = conditionList.Substring(0, conditionList.Length - 1);
                }

                // The requested field list holds the reference field first, then each condition
                // name once.
                List<string> lstField = new List<string>();
                // The reference field goes first so that it heads the requested fields.
                if (this.referenceEvent != null
                    && this.referenceEvent.Field != null
                    && this.referenceEvent.Field.Length > 0)
                {
                    lstField.Add(this.referenceEvent.Field);
                }
                // Condition names are added even when the condition's value is empty, unlike the
                // filter string above. Contains skips a name that is already in the list,
                // including the reference field.
                if (outEventInfo.Condition != null
                    && outEventInfo.Condition.Count > 0)
                {
                    foreach (Condition condition in outEventInfo.Condition)
                    {
                        if (!lstField.Contains(condition.Name))
                        {
                            lstField.Add(condition.Name);
                        }
                    }
                }

                // The run mode picks the dispatcher: DTS registration sends portfolio, strategy
                // and version, while the Lua one needs only the event name and conditions.
                if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode
                    == StrategyRunMode.DTSServerRunSS)
                {
                    // requestID is passed by ref so the dispatcher can assign the id that
                    // UpdateLabelText later compares each response against.
                    BaseForm.GetDialogWorkSpace(guid).OutEventDispatcher.RegistEventListener(
                        portfolioID,
                        strategyID,
                        versionID,
                        eventName,
                        conditionList,
                        guid,
                        ref requestID,
                        lstField,
                        this, false, null);
                }
                else
                {
                    // The Lua registration takes no field list and no portfolio, strategy or
                    // version, only the event, conditions and guid.
                    BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.RegistEventListener(
                        eventName,
                        conditionList,
                        guid,
                        ref requestID,
                        this);
                }
            }
        }
        /// <summary>
        /// Exports the whole text, not the current page. FileMode.Create overwrites an existing
        /// file, and Encoding.UTF8 writes a byte-order mark.
        /// </summary>
        void lblSave_Click(object sender, EventArgs e)
        {
            string fileName = String.Empty;
            // CheckFileExists is false so that a new file name can be typed. A cancelled dialog
            // writes nothing.
            sfdSave.Filter = "All Files(*.*)|*.*";
            sfdSave.FilterIndex = 1;
            sfdSave.CheckFileExists = false;
            sfdSave.RestoreDirectory = true;

            if (sfdSave.ShowDialog() == DialogResult.OK)
            {
                fileName = sfdSave.FileName;
                if (fileName != null && fileName.Length != 0)
                {
                    //保存数据文件
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                    {
                        using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8))
                        {
                            // textValue holds the text last given to SetText. Edits typed into the
                            // box are not in it and are not exported.
                            streamWriter.Write(textValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the popup when the menu label loses focus.
        /// </summary>
        void lblSelect_LostFocus(object sender, EventArgs e)
        {
            // Any click outside the popup's owner label therefore dismisses the popup.
            this.tsddPopup.Close();
        }

        public string GetText()
        {

            // Returns only the page now in the box, including any typed edits, not the full text
            // kept in textValue.
            return this.richTextBox1.Text;
        }

        //弹出式菜单
        public void InitPopupControl()
        {
            this.popupPanel.Instance.Controls.Clear();

            // Builds the fixed layout of the popup: a 30 px page label on top, then 50 px buttons
            // every 52 px along a row at y 31. lblSelect_Click later moves and hides these labels
            // to suit the current width.
            int y = 0;
            int x = 0;

            this.labelPage.Location = new Point(x, y);
            this.labelPage.AutoSize = false;
            // 31 puts the button row one pixel below the 30 px page label.
            y += 31;
            // Page numbers of three digits or more need the wider label.
            if (currentPageIndex < 100)
            {
                this.labelPage.Size = new Size(150, 30);
            }
            else
            {
                this.labelPage.Size = new Size(180, 30);
            }
            this.labelPage.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPage.BorderStyle = BorderStyle.FixedSingle;
            this.labelPage.Text = this.lblPage.Text;
            this.popupPanel.Instance.Controls.Add(this.labelPage);

            this.labelFirst.Location = new Point(x, y);
            this.labelFirst.AutoSize = false;
            // 50 px width plus a 2 px gap, so the buttons sit at x 0, 52, 104 and 156.
            x += 52;
            this.labelFirst.Size = new Size(50, 23);
            this.labelFirst.TextAlign = ContentAlignment.MiddleCenter;
            this.labelFirst.BorderStyle = BorderStyle.FixedSingle;
            this.labelFirst.Text = "首页";
            this.popupPanel.Instance.Controls.Add(this.labelFirst);
            // The popup labels share the bar buttons' handlers, so a popup click goes through the
            // same navigation code, and that code closes the popup.
            this.labelFirst.Click += new EventHandler(this.lblFirst_Click);

            this.labelPre.Location = new Point(x, y);
            this.labelPre.AutoSize = false;
            x += 52;
            this.labelPre.Size = new Size(50, 23);
            this.labelPre.TextAlign = ContentAlignment.MiddleCenter;
            this.labelPre.BorderStyle = BorderStyle.FixedSingle;
            this.labelPre.Text = "上一页";
            this.popupPanel.Instance.Controls.Add(this.labelPre);
            this.labelPre.Click += new EventHandler(this.lblPre_Click);

            this.labelNext.Location = new Point(x, y);
            this.labelNext.AutoSize = false;
            x += 52;
            this.labelNext.Size = new Size(50, 23);
            this.labelNext.TextAlign = ContentAlignment.MiddleCenter;
            this.labelNext.BorderStyle = BorderStyle.FixedSingle;
            this.labelNext.Text = "下一页";
            this.popupPanel.Instance.Controls.Add(this.labelNext);
            this.labelNext.Click += new EventHandler(this.lblNext_Click);

            this.labelLast.Location = new Point(x, y);
            this.labelLast.AutoSize = false;
            this.labelLast.Size = new Size(50, 23);
            this.labelLast.TextAlign = ContentAlignment.MiddleCenter;
            this.labelLast.BorderStyle = BorderStyle.FixedSingle;
            this.labelLast.Text = "末页";
            this.popupPanel.Instance.Controls.Add(this.labelLast);
            this.labelLast.Click += new EventHandler(this.lblLast_Click);

            // No location is set for the export label here; lblSelect_Click places it each time
            // the popup opens.
            this.labelSave.AutoSize = false;
            this.labelSave.Size = new Size(50, 23);
            this.labelSave.TextAlign = ContentAlignment.MiddleCenter;
            this.labelSave.BorderStyle = BorderStyle.FixedSingle;
            this.labelSave.Text = "导出";
            this.popupPanel.Instance.Controls.Add(this.labelSave);
            this.labelSave.Click += new EventHandler(this.labelSave_Click);
        }

        // 导出菜单点击事件
        void labelSave_Click(object sender, EventArgs e)
        {
            // Same export as lblSave_Click, used by the popup's export label: it writes the full
            // textValue as UTF-8 and replaces any existing file.
            string fileName = String.Empty;
            sfdSave.Filter = "All Files(*.*)|*.*";
            sfdSave.FilterIndex = 1;
            sfdSave.CheckFileExists = false;
            sfdSave.RestoreDirectory = true;

            if (sfdSave.ShowDialog() == DialogResult.OK)
            {
                fileName = sfdSave.FileName;
                if (fileName != null && fileName.Length != 0)
                {
                    //保存数据文件
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create))
                    {
                        using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(fileStream, System.Text.Encoding.UTF8))
                        {
                            streamWriter.Write(textValue);
                        }
                    }
                }
            }
        }

        //菜单
        void lblSelect_Click(object sender, EventArgs e)
        {
            // Only lblSelect is wired to this handler, so the sender is always that label.
            Label label = sender as Label;

            //将弹出式菜单显示在label下面
            Point point = this.PointToScreen(new Point(label.Location.X, label.Location.Y + label.Height));

            // In this method x is the popup's row offset and y is the running button position
            // along the row.
            int x = 0;
            int y = 0;

            // Counts the buttons placed in the popup row. The page label is not counted.
            int popupButtonCount = 0;            //记录popupPanle中显示了多少个元素（2个一行的除外）

            // The popup mirrors only the controls hidden by PagedTextBox_Resize, so each button
            // shows either in the bar or in the popup, never in both.
            if (!lblPage.Visible)
            {
                // Shifts the button row down by the page label's 30 px height plus one pixel.
                x += 31;
                // The same width rule as in InitPopupControl, re-applied because the page number
                // may have grown since then.
                if (currentPageIndex < 100)
                {
                    this.labelPage.Size = new Size(150, 30);
                }
                else
                {
                    this.labelPage.Size = new Size(180, 30);
                }
                // The page text is copied at open time, because SetLabelEnabled updates only
                // lblPage.
                this.labelPage.Text = this.lblPage.Text;
                this.labelPage.Visible = true;
            }
            else
            {
                this.labelPage.Visible = false;
            }

            if (!lblSave.Visible)
            {
                // Each button shown in the popup counts toward the popup width chosen below.
                popupButtonCount++;
                this.labelSave.Visible = true;
                // Inside this popup x holds the vertical offset and y the horizontal one, so
                // Point(y, x) places the buttons left to right. The row drops below the page label
                // only when that label is shown.
                this.labelSave.Location = new Point(y, x);
                // The next button starts 52 px further along the row: 50 px of width plus a 2 px
                // gap.
                y += 52;
            }
            else
            {
                this.labelSave.Visible = false;
            }

            if (!lblFirst.Visible)
            {
                popupButtonCount++;
                this.labelFirst.Visible = true;
                this.labelFirst.Location = new Point(y, x);
                y += 52;
            }
            else
            {
                this.labelFirst.Visible = false;
            }

            if (!lblPre.Visible)
            {
                popupButtonCount++;
                this.labelPre.Visible = true;
                this.labelPre.Location = new Point(y, x);
                y += 52;
            }
            else
            {
                this.labelPre.Visible = false;
            }

            if (!lblNext.Visible)
            {
                popupButtonCount++;
                this.labelNext.Visible = true;
                this.labelNext.Location = new Point(y, x);
                y += 52;
            }
            else
            {
                this.labelNext.Visible = false;
            }

            if (!lblLast.Visible)
            {
                popupButtonCount++;
                this.labelLast.Visible = true;
                // The last button is the final one in the row, so the position is not advanced
                // after it.
                this.labelLast.Location = new Point(y, x);
            }
            else
            {
                this.labelLast.Visible = false;
            }

            // Popup sizing: with no buttons it is one button wide; with one or two it matches the
            // page label; otherwise each button takes 52 px less the final 2 px gap. Example: 4
            // buttons give 206 px.
            if (popupButtonCount == 0)
            {
                // With no buttons, only the page label can show, and the panel takes one button's
                // size, 50 by 23.
                this.popupPanel.Size = this.labelPre.Size;
                this.tsddPopup.Region = new Region(new Rectangle(0, 0, popupPanel.Width - 2, popupPanel.Height + 1));
            }
            else if (popupButtonCount <= 2)
            {
                // One or two buttons need at most 102 px, so the panel takes the page label's
                // width instead, 150 or 180 px.
                this.popupPanel.Size = new Size(labelPage.Width, 44);
            }
            else
            {
                // Example: 5 buttons give 5 * 52 - 2 = 258 px.
                this.popupPanel.Size = new Size(popupButtonCount * 52 - 2, 44);
            }
            // The region trims the dropdown to the panel's size, clipping the ToolStripDropDown's
            // own border.
            this.tsddPopup.Region = new Region(new Rectangle(0, 0, popupPanel.Width - 2, popupPanel.Height + 1));

            // Opens at the screen point just under lblSelect, computed from its location in this
            // control.
            this.tsddPopup.Show(point);
        }

        //绘制三角形
        void lblSelect_Paint(object sender, PaintEventArgs e)
        {
            // Draws a short bar from (2,13) to (8,13) and a filled triangle below it, pointing
            // down to (5,20), as the menu arrow.
            Graphics g = e.Graphics;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.DrawLine(Pens.Black, new Point(2, 13), new Point(8, 13));
            g.FillPolygon(Brushes.Black,
                   new Point[] {
                            new Point(2, 16), 
                            new Point(8, 16), 
                             new Point(5, 20)});
        }

        /// <summary>
        /// Example: at width 200, save, page label, first and previous are hidden, next and last
        /// stay, and lblSelect appears. Its popup then offers the page label, save, first and
        /// previous.
        /// </summary>
        void PagedTextBox_Resize(object sender, EventArgs e)
        {
            // The thresholds step down by 52 px, one 50 px button plus a 2 px gap. Buttons vanish
            // from the right as the panel narrows, and lblSelect_Click then shows the hidden ones
            // in the popup.
            if (this.Width < 458)
            {
                // lblSelect appears only below 458 px, so the popup can be opened only once at
                // least the export button has left the bar.
                this.lblSave.Visible = false;
                this.lblSelect.Visible = true;
            }
            else
            {
                this.lblSave.Visible = true;
                this.lblSelect.Visible = false;
            }

            if (this.Width < 408)
            {
                // The page label drops out 50 px after the export button, at 408 px.
                this.lblPage.Visible = false;
            }
            else
            {
                this.lblPage.Visible = true;
            }
            if (this.Width < 267)
            {
                // First page goes at 267 px; from here each further button drops 52 px lower.
                this.lblFirst.Visible = false;
            }
            else
            {
                this.lblFirst.Visible = true;
            }

            if (this.Width < 215)
            {
                this.lblPre.Visible = false;
            }
            else
            {
                this.lblPre.Visible = true;
            }

            if (this.Width < 163)
            {
                this.lblNext.Visible = false;
            }
            else
            {
                this.lblNext.Visible = true;
            }

            // Below 111 px all four navigation buttons are hidden and can be reached only through
            // the popup.
            if (this.Width < 111)
            {
                this.lblLast.Visible = false;
            }
            else
            {
                this.lblLast.Visible = true;
            }
        }

        /// <summary>
        /// Enables all bar and popup navigation buttons, then disables them by position. Example:
        /// with 3 pages, page 1 turns off first and previous, page 2 leaves all on, and page 3
        /// turns off next and last. It also rewrites lblPage.
        /// </summary>
        public void SetLabelEnabled()
        {
            this.lblFirst.Enabled = true;
            this.lblLast.Enabled = true;
            this.lblNext.Enabled = true;
            this.lblPre.Enabled = true;

            this.labelFirst.Enabled = true;
            this.labelLast.Enabled = true;
            this.labelNext.Enabled = true;
            this.labelPre.Enabled = true;

            // A single page disables all navigation. Otherwise the first and previous buttons are
            // off on page 1, and the next and last buttons are off on the final page. Bar and
            // popup buttons are kept in step.
            if (dicStr.Count <= 1)
            {
                this.lblFirst.Enabled = false;
                this.lblLast.Enabled = false;
                this.lblNext.Enabled = false;
                this.lblPre.Enabled = false;

                this.labelFirst.Enabled = false;
                this.labelLast.Enabled = false;
                this.labelNext.Enabled = false;
                this.labelPre.Enabled = false;
            }
            else
            {
                if (currentPageIndex == 1)
                {
                    this.lblFirst.Enabled = false;
                    this.labelFirst.Enabled = false;
                    this.lblPre.Enabled = false;
                    this.labelPre.Enabled = false;
                }
                // With several pages, page 1 and the final page are never the same, so at most one
                // end is disabled.
                if (currentPageIndex == dicStr.Count)
                {
                    this.lblNext.Enabled = false;
                    this.lblLast.Enabled = false;

                    this.labelLast.Enabled = false;
                    this.labelNext.Enabled = false;
                }
            }

            // Shows the current page and the total, taken from dicStr.Count.
            this.lblPage.Text = "第 " + currentPageIndex.ToString() + " 页 / 共 " + dicStr.Count.ToString() + " 页";
        }

        /// <summary>
        /// Relies on SetLabelEnabled having disabled this button on page 1; otherwise dicStr[0]
        /// would throw KeyNotFoundException.
        /// </summary>
        void lblPre_Click(object sender, EventArgs e)
        {
            // The box text is replaced from dicStr, so any edits typed on the page being left are
            // lost.
            currentPageIndex--;
            this.richTextBox1.Text = dicStr[currentPageIndex];
            SetLabelEnabled();
            this.tsddPopup.Close();
        }

        /// <summary>
        /// Same reliance on the next button being disabled on the last page.
        /// </summary>
        void lblNext_Click(object sender, EventArgs e)
        {
            currentPageIndex++;
            this.richTextBox1.Text = dicStr[currentPageIndex];
            SetLabelEnabled();
            this.tsddPopup.Close();
        }

        /// <summary>
        /// Count equals the highest key because keys run from 1 without gaps.
        /// </summary>
        void lblLast_Click(object sender, EventArgs e)
        {
            currentPageIndex = dicStr.Count;
            this.richTextBox1.Text = dicStr[currentPageIndex];
            SetLabelEnabled();
            this.tsddPopup.Close();
        }

        /// <summary>
        /// Page 1 always exists: both the constructor and SetText guarantee dicStr[1].
        /// </summary>
        void lblFirst_Click(object sender, EventArgs e)
        {
            currentPageIndex = 1;
            this.richTextBox1.Text = dicStr[1];
            SetLabelEnabled();
            this.tsddPopup.Close();
        }

        /// <summary>
        /// Number of '\n' breaks per page. It must be above zero for SetText's modulo.
        /// </summary>
        private int pageSize;

        /// <summary>
        /// Setting this only stores the value. Pages are re-cut on the next SetText.
        /// </summary>
        public int PageSize
        {
            get { return pageSize; }
            set { pageSize = value; }
        }

        int currentPageIndex;

        /// <summary>
        /// Setting this only changes the field. The box and buttons refresh on the next navigation
        /// or SetText.
        /// </summary>
        public int CurrentPageIndex
        {
            get { return currentPageIndex; }
            set { currentPageIndex = value; }
        }


        /// <summary>
        /// Full text from the last SetText. Export and print use it, while the box shows one page.
        /// </summary>
        string textValue = String.Empty;

        /// <summary>
        /// value must not be null, since value.IndexOf is called on it.
        /// </summary>
        public void SetText(string value)
        {
            // Each call replaces all pages and returns to page 1. The full text is kept in
            // textValue for export and print.
            textValue = value;
            currentPageIndex = 1;
            // The box is cleared and the buttons refreshed before the pages are rebuilt. This way
            // nothing from the old text stays on screen while dicStr is being refilled.
            this.richTextBox1.Text = string.Empty;
            SetLabelEnabled();
            dicStr.Clear();
            // index is the search position, count the breaks seen so far, pageIndex the key of the
            // next page, and charIndex the start of the page being built.
            int index = 0;
            int count = 0;
            int pageIndex = 1;
            int charIndex = 0;
            // Pages are cut by counting '\n' characters. Every pageSize-th break closes a page,
            // and the page keeps its trailing '\n'. Example with pageSize 1 and "a\nb\nc": the
            // pages are "a\n", "b\n" and "c". The text after the last full page becomes the final
            // page.
            do
            {
                int i = value.IndexOf('\n', index);
                // A '\n' at position 0 fails this test and is not counted, so it stays at the
                // start of page 1.
                if (i > 0)
                {
                    count++;
                    // The search resumes two characters past the '\n', and the page bounds are
                    // taken back by one from there. This keeps the page cuts on the character just
                    // after each break.
                    index = i + 2;
                    // pageSize must be greater than zero, or the modulo throws
                    // DivideByZeroException. The constructor sets it to 1, so each line is its own
                    // page until PageSize is changed.
                    if (count >= pageSize && count % pageSize == 0)
                    {
                        // The length index - charIndex - 1 equals i + 1 - charIndex, so the page
                        // runs from charIndex up to and including the '\n' at i.
                        dicStr[pageIndex] = value.Substring(charIndex, (index - charIndex - 1));
                        pageIndex++;
                        // The next page starts at i + 1, the character right after the break.
                        charIndex = index - 1;
                    }
                }
                else
                {
                    // After the last '\n', IndexOf returns -1 and index steps one character at a
                    // time until the loop ends.
                    index++;
                }
            }
            while (index <= value.Length - 1);
            // If the text ends exactly on a page boundary, no empty extra page is added.
            if (charIndex != value.Length)
            {
                // Example of the i + 2 resume: "a\n\nb" with pageSize 1 gives "a\n", then this
                // remainder "\nb", because the second '\n' is never searched.
                dicStr[pageIndex] = value.Substring(charIndex);
            }
            // Empty input still yields one empty page, so dicStr[1] and the "1 / 1" label always
            // exist.
            if (dicStr.Count == 0)
            {
                dicStr[1] = string.Empty;
            }
            // currentPageIndex is 1 here, so the first page is shown.
            this.richTextBox1.Text = dicStr[currentPageIndex];
            // Called again now that dicStr holds the real pages, so the buttons and the page label
            // match the new count.
            SetLabelEnabled();
        }

        private void label_MouseUp(object sender, MouseEventArgs e)
        {
            Label label = sender as Label;
            // Resets after a press. The visible border comes from label_Paint, whatever
            // BorderStyle is.
            label.BorderStyle = BorderStyle.None;
        }
        private void label_MouseDown(object sender, MouseEventArgs e)
        {
            Label label = sender as Label;
            label.BorderStyle = BorderStyle.Fixed3D;
        }

        private void label_MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.Control;
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = System.Drawing.SystemColors.ControlLight;
        }

        private void label_Paint(object sender, PaintEventArgs e)
        {
            Label label = sender as Label;
            // Draws a flat 3D border around the label's full client area on every paint.
            ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(0, 0, label.Width, label.Height), Border3DStyle.Flat);
        }


        /// <summary>
        /// Jumps to the typed page. Only existing keys from 1 to Count are accepted; for example
        /// "3" with 2 pages is ignored. Either way the input box is cleared.
        /// </summary>
        private void lblGo_Click(object sender, EventArgs e)
        {
            // A failed parse leaves 0, which is never a page key, so bad input only clears the
            // box.
            int index = 0;
            int.TryParse(txtGo.Text, out index);
            this.txtGo.Text = String.Empty;
            // The popup is not closed here, since lblGo is a bar-only control.
            if (dicStr.ContainsKey(index))
            {
                currentPageIndex = index;
                this.richTextBox1.Text = dicStr[currentPageIndex];
                SetLabelEnabled();
            }
        }

  
    

        private void lblPrint_Click(object sender, EventArgs e)
        {
            // The print path borrows the shared Scintilla editor on the main form and replaces
            // whatever text it holds with the full text of this panel, not only the current page.
            BaseForm.GetInstance().Scintilla.Text = this.textValue;
            // Printing goes through the shared editor, so its previous content is not restored
            // after the print.
            BaseForm.GetInstance().Scintilla.Printing.Print(true);
        }

        /// <summary>
        /// The popup and its labels are not children of this control, so base disposal would not
        /// reach them; they are disposed here by hand.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (this.tsddPopup != null)
                {
                    this.tsddPopup.Dispose();
                }
                if (this.popupPanel != null)
                {
                    this.popupPanel.Dispose();
                }
                if (this.labelPage != null)
                {
                    this.labelPage.Dispose();
                }
                if (this.labelFirst != null)
                {
                    this.labelFirst.Dispose();
                }
                if (this.labelPre != null)
                {
                    this.labelPre.Dispose();
                }
                if (this.labelNext != null)
                {
                    this.labelNext.Dispose();
                }
                if (this.labelLast != null)
                {
                    this.labelLast.Dispose();
                }
                if (this.labelSave != null)
                {
                    this.labelSave.Dispose();
                }
            }
            finally
            {
                // components holds txtGo, which was created with it, and it is disposed only on
                // the disposing path.
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Display data pushed from outside goes through the same Lua path, including the RequestID
        /// filter.
        /// </summary>
        public void SendDataToDisplay(SSMessageContainer ssMsgContainer)
        {
            // Unlike OnSSEventMessage, this calls straight through without BeginInvoke, so the
            // caller must already be on the UI thread.
            this.SubUpdateLabelText4PureLua(ssMsgContainer);
        }

        /// <summary>
        /// Designer-style setup: creates the bar labels, text box, dialog and rich text box, and
        /// takes their text, position and size from the resources. It also wires lblGo and lblPrint
        /// clicks and adds every control to this one.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagedTextBox));
            this.lblFirst = new System.Windows.Forms.Label();
            this.lblPre = new System.Windows.Forms.Label();
            this.lblNext = new System.Windows.Forms.Label();
            this.lblLast = new System.Windows.Forms.Label();
            this.lblGo = new System.Windows.Forms.Label();
            this.txtGo = new LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox(this.components);
            this.lblPage = new System.Windows.Forms.Label();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblSave = new System.Windows.Forms.Label();
            this.sfdSave = new System.Windows.Forms.SaveFileDialog();
            this.lblPrint = new System.Windows.Forms.Label();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();

            this.lblFirst.AccessibleDescription = null;
            this.lblFirst.AccessibleName = null;
            resources.ApplyResources(this.lblFirst, "lblFirst");
            this.lblFirst.Name = "lblFirst";

            this.lblPre.AccessibleDescription = null;
            this.lblPre.AccessibleName = null;
            resources.ApplyResources(this.lblPre, "lblPre");
            this.lblPre.Name = "lblPre";

            this.lblNext.AccessibleDescription = null;
            this.lblNext.AccessibleName = null;
            resources.ApplyResources(this.lblNext, "lblNext");
            this.lblNext.Name = "lblNext";

            this.lblLast.AccessibleDescription = null;
            this.lblLast.AccessibleName = null;
            resources.ApplyResources(this.lblLast, "lblLast");
            this.lblLast.Name = "lblLast";

            this.lblGo.AccessibleDescription = null;
            this.lblGo.AccessibleName = null;
            resources.ApplyResources(this.lblGo, "lblGo");
            this.lblGo.Name = "lblGo";
            this.lblGo.Click += new System.EventHandler(this.lblGo_Click);

            this.txtGo.AccessibleDescription = null;
            this.txtGo.AccessibleName = null;
            resources.ApplyResources(this.txtGo, "txtGo");
            this.txtGo.BackgroundImage = null;
            this.txtGo.Font = null;
            this.txtGo.Name = "txtGo";

            this.lblPage.AccessibleDescription = null;
            this.lblPage.AccessibleName = null;
            resources.ApplyResources(this.lblPage, "lblPage");
            this.lblPage.Name = "lblPage";

            this.lblSelect.AccessibleDescription = null;
            this.lblSelect.AccessibleName = null;
            resources.ApplyResources(this.lblSelect, "lblSelect");
            this.lblSelect.Name = "lblSelect";

            this.lblSave.AccessibleDescription = null;
            this.lblSave.AccessibleName = null;
            resources.ApplyResources(this.lblSave, "lblSave");
            this.lblSave.Name = "lblSave";

            resources.ApplyResources(this.sfdSave, "sfdSave");

            this.lblPrint.AccessibleDescription = null;
            this.lblPrint.AccessibleName = null;
            resources.ApplyResources(this.lblPrint, "lblPrint");
            this.lblPrint.Name = "lblPrint";
            this.lblPrint.Click += new System.EventHandler(this.lblPrint_Click);

            this.richTextBox1.AccessibleDescription = null;
            this.richTextBox1.AccessibleName = null;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.BackgroundImage = null;
            this.richTextBox1.Font = null;
            this.richTextBox1.Name = "richTextBox1";

            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.lblPrint);
            this.Controls.Add(this.lblSave);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.lblPage);
            this.Controls.Add(this.txtGo);
            this.Controls.Add(this.lblGo);
            this.Controls.Add(this.lblLast);
            this.Controls.Add(this.lblNext);
            this.Controls.Add(this.lblPre);
            this.Controls.Add(this.lblFirst);
            this.Font = null;
            this.Name = "PagedTextBox";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container that owns txtGo and is disposed in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblFirst;
        private System.Windows.Forms.Label lblPre;
        private System.Windows.Forms.Label lblNext;
        private System.Windows.Forms.Label lblLast;
        private System.Windows.Forms.Label lblGo;
        private System.Windows.Forms.Label lblPage;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.Label lblSave;
        private System.Windows.Forms.SaveFileDialog sfdSave;
        private System.Windows.Forms.Label lblPrint;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseTextBox txtGo;

        /// <summary>
        /// Signature used with BeginInvoke to run UpdateLabelText on the UI thread.
        /// </summary>
        private delegate void SetLabelText(SSMessageContainer ssMsgContainer);
    }
}
