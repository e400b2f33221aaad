/*
 * Builds an input panel for one configured event at run time and sends the values entered in it.
 * The constructors store the guid, the receiver name and, for a table's GUI event, the table, then
 * call InitInterface. InitInterface finds the event in the configuration loaded for that guid,
 * creates one control per condition, and records each control under its condition name in an
 * InEventInfo's FieldDic. That FieldDic is the state the rest of the class shares: SetFieldValue
 * and SetFieldValues write into the recorded controls, and DealInEvent reads them back into a
 * name-to-value map that goes either to the server tools or to the local Lua dispatcher. OK sends
 * once, or once per row in MultiLineRows, after an optional Yes/No confirmation whose Yes also
 * raises updateTablesEvent. Spinners can take their step from the price tick of codes typed into
 * another field, and a borderless tip window can be dragged and kept beside a text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using log4net;
using System.Reflection;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SystemFile;
using Newtonsoft.Json;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class EventPanel : UserControl
    {
        /// <summary>
        /// The logger is named after EventPanel's own type, found by reflection on the method that
        /// runs the field initializer.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Private Field

        /// <summary>
        /// Each InitInterface call that gets as far as finding the event adds one InEventInfo here.
        /// DealInEvent and SetFieldValue walk this list, so while it is empty neither of them does
        /// anything.
        /// </summary>
        private List<InEventInfo> inEventInfoList = new List<InEventInfo>();
        /// <summary>
        /// Holds the pages made from TAB_PAGE_TYPE conditions, in condition order. Later controls
        /// are placed on these pages by name and index, and TAB_CTRL_TYPE conditions take their
        /// pages from here.
        /// </summary>
        private List<TabPage> tabPageList = new List<TabPage>();
        /// <summary>
        /// Holds the "prefix.name" string passed to the constructor until InitInterface replaces it
        /// with the part after the dot. An early return before that point leaves the raw string in
        /// place.
        /// </summary>
        private string receiverObject;

        /// <summary>
        /// Null for a panel built for an in-event. When set, it selects GuiEventList over
        /// InEventList, and colour buttons both read their start colour from it and write their
        /// chosen colour back to it.
        /// </summary>
        private Table tableInformation;
        /// <summary>
        /// Stays null until InitInterface finds the receiver in the selected event list. The
        /// EventDialog title and its transparency check read it through CustomEvent.
        /// </summary>
        private Common.CustomEvent customEvent;
        /// <summary>
        /// Collects the text boxes and spinners in creation order, for btnCancel_Click to blank
        /// out.
        /// </summary>
        private List<Control> controlList = new List<Control>();
        /// <summary>
        /// The tab page and tab control that host this panel are set from outside and read by
        /// ShowPanel.
        /// </summary>
        private DTSTabPage panelDTSTabPage;
        private DTSTabControl panelDTSTabControl;
        /// <summary>
        /// Maps a rely field's name to the spinner whose step follows it. TextBox_LostFocus and
        /// SetFieldValue find the spinner through this map by the text box's Name.
        /// </summary>
        private Dictionary<string, NumericUpDown> numericUpDownDic = new Dictionary<string, NumericUpDown>();
        /// <summary>
        /// Every configuration lookup in the class passes this key: the system data handler, the
        /// XML part, the XML handler and the dialog workspace. The constructors set it before
        /// InitInterface runs.
        /// </summary>
        private string guid = string.Empty;

        #region tooltip

        /// <summary>
        /// A separate top-level form used as the tip window. InitInterface makes it borderless and
        /// keeps it off the taskbar.
        /// </summary>
        private Form tipForm = new Form();
        //专门记录tip控件的位置变化
        private bool changePosition = true;
        /// <summary>
        /// The control whose screen position anchors the tip window. While it is null, both tip
        /// position handlers return without doing anything.
        /// </summary>
        private Control currentTextBox;
        /// <summary>
        /// Horizontal offset, in screen pixels, from the tracked text box to the tip window.
        /// tipForm_LocationChanged writes it and panel_LocationChanged reads it.
        /// </summary>
        private int xPoint;
        /// <summary>
        /// Vertical offset in screen pixels, kept the same way as xPoint.
        /// </summary>
        private int yPoint;

        /// <summary>
        /// Releasing the mouse capture lets the system move loop started by SendMessage take over
        /// the drag.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "ReleaseCapture")]
        public static extern bool ReleaseCapture();
        /// <summary>
        /// Declared with int parameters so that the system command and its hit-test code can be
        /// passed directly.
        /// </summary>
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint = "SendMessage")]
        public static extern bool SendMessage(System.IntPtr hwnd, int wMsg, int wParam, int lParam);

        /// <summary>
        /// The system-command message that tipTextBox_MouseDown sends to the tip window.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        /// <summary>
        /// Move command. Adding HTCAPTION gives 0xF012, which makes the window follow the mouse as
        /// if its caption were being dragged.
        /// </summary>
        public const int SC_MOVE = 0xF010;
        /// <summary>
        /// Caption hit-test code. It is added to SC_MOVE rather than passed on its own.
        /// </summary>
        public const int HTCAPTION = 0x0002;
        public const int WM_SETREDRAW = 0x000B;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// The in-event form of the panel: with no tableInformation, InitInterface looks the
        /// receiver up in InEventList.
        /// </summary>
        public EventPanel(string receiverObject, string guid)
        {
            // Runs before InitInterface, which adds its buttons, labels and fields to mainPanel.
            InitializeComponent();
            // guid and receiverObject must both be set before InitInterface, because it reads both
            // of them at once.
            this.guid = guid;
            this.receiverObject = receiverObject;
            InitInterface();
        }

        /// <summary>
        /// The panel of a table's GUI event: its fields are those of the table's event.
        /// </summary>
        public EventPanel(string receiverObject, Table tableInformation, string guid)
        {
            // Same order as the other constructor: designer setup first, then the fields
            // InitInterface needs.
            InitializeComponent();
            this.guid = guid;
            this.receiverObject = receiverObject;
            // Stored before InitInterface so that the lookup goes to GuiEventList and colour
            // buttons can read the table's colours.
            this.tableInformation = tableInformation;
            InitInterface();
        }

        #endregion

        #region Tip Event

        //移动事件
        private void tipForm_LocationChanged(object sender, EventArgs e)
        {
            // The offset is only recorded while a text box is tracked, so moving the tip window
            // without one changes nothing.
            if (currentTextBox != null)
            {
                // This keeps the tip window's offset from the focused text box, so
                // panel_LocationChanged can move the tip window along with it.
                xPoint = this.tipForm.Location.X - this.PointToScreen(currentTextBox.Location).X;
                yPoint = this.tipForm.Location.Y - this.PointToScreen(currentTextBox.Location).Y;

            }
        }

        /// <summary>
        /// Called on a mouse press in the tip window's text box, so a press anywhere in that box
        /// starts a window drag.
        /// </summary>
        private void tipTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // Releasing capture and sending a system move command lets the borderless tip window
            // be dragged by its text box.
            SendMessage(this.tipForm.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
            changePosition = false;
        }

        /// <summary>
        /// Moves the tip window to keep the offset recorded by tipForm_LocationChanged whenever
        /// this panel moves.
        /// </summary>
        private void panel_LocationChanged(object sender, EventArgs e)
        {
            if (currentTextBox != null)
            {
                // The tracked control is read as a TextBox for its Location, which PointToScreen
                // converts to screen coordinates.
                TextBox currentTb = currentTextBox as TextBox;
                int x, y;
                // The tip window keeps its saved offset from the text box and is clamped to the
                // screen bounds. On a 1920-wide screen, a 300-wide tip window cannot start to the
                // right of x 1620.
                Point currentPos = PointToScreen(currentTb.Location);
                x = currentPos.X + xPoint;
                y = PointToScreen(currentTb.Location).Y + yPoint;
                // Negative coordinates are clamped to 0 first, so the tip window never starts
                // above or to the left of the screen origin.
                if (x < 0)
                    x = 0;
                if (y < 0)
                    y = 0;
                if (x > Screen.GetBounds(this).Width - this.tipForm.Width)
                {
                    Rectangle rect = Screen.GetBounds(this);
                    x = rect.Width - tipForm.Width;
                }

                // Same clamp for the bottom edge: on a 1080-high screen a 200-high tip window can
                // start no lower than y 880.
                if (y > Screen.GetBounds(this).Height - this.tipForm.Height)
                    y = Screen.GetBounds(this).Height - this.tipForm.Height;
                // One Location assignment moves the window after both axes have been clamped.
                this.tipForm.Location = new Point(x, y);
            }
        }

        private void tipTextBox_Resize(object sender, EventArgs e)
        {
        }

        private void text_GotFocus(object sender, EventArgs e)
        {
        }

        private void text_TextChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Public Function

        /// <summary>
        /// Returns the trimmed receiver name ("B" for "A.B") after a successful InitInterface, and
        /// the string given to the constructor otherwise.
        /// </summary>
        public string ReceiverObject
        {
            get { return receiverObject; }
        }

        /// <summary>
        /// Null when InitInterface stopped before the lookup or did not find the receiver.
        /// </summary>
        public Common.CustomEvent CustomEvent
        {
            get { return customEvent; }
        }

        /// <summary>
        /// The rows OK sends the in-event for, one event a row, when the panel was opened for
        /// several table rows at once; null sends the panel's values once.
        /// </summary>
        public List<Dictionary<string, string>> MultiLineRows { get; set; }

        /// <summary>
        /// Set from outside together with PanelDTSTabControl, and read only by ShowPanel.
        /// </summary>
        public DTSTabPage PanelDTSTabPage
        {
            get { return panelDTSTabPage; }
            set { panelDTSTabPage = value; }
        }

        /// <summary>
        /// The tab control whose ShowTabPages call ShowPanel makes.
        /// </summary>
        public DTSTabControl PanelDTSTabControl
        {
            get { return panelDTSTabControl; }
            set { panelDTSTabControl = value; }
        }

        /// <summary>
        /// Builds the whole panel from configuration: one pass creates the buttons and each
        /// non-spinner control in condition order, and a second pass adds spinners. Nothing is
        /// cleared beforehand, so a second call adds another InEventInfo and another set of
        /// controls.
        /// </summary>
        public void InitInterface()
        {
            // Every early return below leaves the panel empty but still constructed.
            // inEventInfoList stays empty, so DealInEvent and SetFieldValue then do nothing.
            SystemDataHanlder dtsTool = BaseForm.GetSystemDataHandler(guid);
            if (dtsTool == null)
            {
                return;
            }
            // The tip window is borderless and hidden from the taskbar, so it can only be moved by
            // the drag in tipTextBox_MouseDown.
            tipForm.FormBorderStyle = FormBorderStyle.None;
            // A borderless form that is hidden from the taskbar can only be repositioned from code
            // or by the drag that tipTextBox_MouseDown starts.
            tipForm.ShowInTaskbar = false;

            // The receiver must look like "prefix.name", with exactly one dot that is not the last
            // character. Only the part after the dot is kept and used as the event key: "A.B"
            // becomes "B". An empty string, no dot, two dots or a trailing dot stops the build
            // with an empty panel.
            int separator_index = receiverObject.IndexOf(".");
            int lastSepratorIndex = receiverObject.LastIndexOf(".");
            if (receiverObject.Length == 0
                || separator_index == -1
                || lastSepratorIndex == -1
                || separator_index != lastSepratorIndex
                || lastSepratorIndex == receiverObject.Length - 1)
            {
                return;
            }
            receiverObject = receiverObject.Substring(separator_index + 1, receiverObject.Length -
            (separator_index + 1));

            // A panel with table information reads from GuiEventList, and any other reads from
            // InEventList. The key is the trimmed receiver name, and a missing key leaves
            // customEvent null, which stops here.
            if (tableInformation != null)
            {
                // Table panels look the trimmed name up in GuiEventList, so the same name can mean
                // different events for a table panel and for an in-event panel.
                if (BaseForm.GetSingleXmlPart(guid).GuiEventList.ContainsKey(receiverObject))
                {
                    customEvent = BaseForm.GetSingleXmlPart(guid).GuiEventList[receiverObject];
                }
            }
            else
            {
                if (BaseForm.GetSingleXmlPart(guid).InEventList.ContainsKey(receiverObject))
                {
                    customEvent = BaseForm.GetSingleXmlPart(guid).InEventList[receiverObject];
                }
            }

            if (customEvent == null)
            {
                return;
            }

            //输入事件信息
            InEventInfo inEventInfo = new InEventInfo();
            // The event ID is stored exactly as configured. The portfolio, strategy and version
            // IDs are each passed through the system data handler before they are stored.
            inEventInfo.EventID = customEvent.InEventID;
            inEventInfo.PortfolioID = dtsTool.GetPortfolioID(customEvent.PortfolioID);
            inEventInfo.StrategyID = dtsTool.GetStrategyID(customEvent.StrategyID);
            inEventInfo.VersionID = dtsTool.GetVersionID(customEvent.VersionID);
            // The InEventInfo goes into the list before its FieldDic is filled. The loop below
            // keeps filling the same object through the inEventInfo variable.
            inEventInfoList.Add(inEventInfo);

            // The panel caption is the event description, the same text EventDialog uses as its
            // window title.
            mainPanel.Text = customEvent.Describ;
            // With no stored size the panel keeps its designer size. EventDialog sizes its client
            // area from the panel's Size, so this also sets the dialog size.
            InEventDlgSize sizeInfo = customEvent.InEventDlgSize;
            if (sizeInfo != null)
            {
                int width = sizeInfo.Width;
                int height = sizeInfo.Height;
                // The stored dialog size is padded by 10 horizontally and 30 vertically for the
                // panel frame. A 400x300 layout gives a 410x330 control.
                Size = new Size(width + 10, height + 30);
            }

            // The OK button exists only when the event configures one. Without it, values are sent
            // only when DealInEvent is called directly.
            CommonProperty okButton = customEvent.OkButton;
            if (okButton != null)
            {
                Button btnOk = new Button();
                btnOk.Text = okButton.DisplayName;
                // Without a position the button stays at the default location and size given by
                // Button.
                if (okButton.Position != null)
                {
                    btnOk.Location = new Point(okButton.Position.Upleft.X, okButton.Position.Upleft.Y);
                    btnOk.Size = new Size(okButton.Position.Size.W, okButton.Position.Size.H);
                }

                // Visibility is only ever switched off here. A hidden OK button keeps its Click
                // handler, so clicking it from code would still send the event.
                if (!okButton.Visible)
                {
                    btnOk.Visible = false;
                }

                // Every OK click goes through btnOk_Click, which confirms first and then sends.
                btnOk.Click += new EventHandler(btnOk_Click);
                mainPanel.Controls.Add(btnOk);
            }

            // The Cancel button follows the same rules as OK: it is created only when configured,
            // and its position and visibility come from configuration.
            CommonProperty cancelButton = customEvent.CancelButton;
            if (cancelButton != null)
            {
                Button btnCancel = new Button();
                btnCancel.Text = cancelButton.DisplayName;
                if (cancelButton.Position != null)
                {
                    btnCancel.Location = new Point(cancelButton.Position.Upleft.X, cancelButton.Position.Upleft.Y);
                    btnCancel.Size = new Size(cancelButton.Position.Size.W, cancelButton.Position.Size.H);
                }

                if (!cancelButton.Visible)
                {
                    btnCancel.Visible = false;
                }
                // Cancel does not close anything; btnCancel_Click only blanks the values of the
                // controls in controlList.
                btnCancel.Click += new EventHandler(btnCancel_Click);
                mainPanel.Controls.Add(btnCancel);
            }

            //配置弹出框中所有的控件
            foreach (EventCondition eventCondition in customEvent.Condition)
            {
                CommonProperty label = eventCondition.Label;
                // Labels are placed only when they have a position. Conditions with display type 4
                // get no separate label.
                if (label != null && label.Position != null && eventCondition.DisplayType != 4)
                {
                    Label tmpLbl = new Label();
                    tmpLbl.AutoSize = false;
                    tmpLbl.Location = new Point(label.Position.Upleft.X, label.Position.Upleft.Y);
                    tmpLbl.Size = new Size(label.Position.Size.W, label.Position.Size.H);
                    tmpLbl.Text = label.DisplayName;
                    if (!label.Visible)
                    {
                        tmpLbl.Visible = false;
                    }
                    mainPanel.Controls.Add(tmpLbl);
                    tmpLbl.BringToFront();
                }

                int displayType = eventCondition.DisplayType;
                // Every condition's Position is read here whatever its type, so each condition
                // must carry one, even a tab page.
                Point upLeft = new Point(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
                Size size = new Size(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
                // The Field is the link between a condition name and its control. DealInEvent and
                // SetFieldValue reach controls only through it.
                InEventInfo.Field field = new InEventInfo.Field();
                field.FieldName = eventCondition.Name;
                // Every condition gets a Field keyed by its name, including types that create no
                // component here. A duplicate name replaces the earlier Field, so only the last
                // control with that name is read on confirmation.
                inEventInfo.FieldDic[field.FieldName] = field;

                // DisplayType decides how DealInEvent reads the control later and which reader is
                // used in SetFieldValue.
                field.DisplayType = displayType;

                // For the text-box types the ShowRMB flag is kept in the control's Tag as a bool.
                bool ShowRMB = eventCondition.ShowRMB;

                switch (displayType)
                {
                    case ToolString.DataType.INT_TYPE:
                    case ToolString.DataType.STRING_TYPE:
                        {
                            // Integer and string conditions share one CustomTextBox setup limited
                            // to 10 characters, and DealInEvent sends both as raw text.
                            CustomTextBox textBox = new CustomTextBox();
                            textBox.Name = eventCondition.Name;
                            textBox.Visible = eventCondition.Visible;
                            textBox.Enabled = eventCondition.CtrlEnable;
                            textBox.MaxLength = 10;
                            textBox.Location = upLeft;
                            textBox.Size = size;
                            textBox.TextChanged += new EventHandler(text_TextChanged);
                            textBox.GotFocus += new EventHandler(text_GotFocus);
                            // Tag holds the ShowRMB flag, so code that reads Tag gets a bool for
                            // these text boxes.
                            textBox.Tag = ShowRMB;
                            textBox.TextAlign = eventCondition.TextAlign;

                            // A control with a TabPageIndex is added to each tab page whose
                            // "Tag.TabIndex" text equals that index. If none matches, the control
                            // is created but never shown. Pages must therefore appear earlier in
                            // the condition list than the controls they hold.
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    // A page made from "tabs.2" has TabIndex 1 and Tag "tabs", so
                                    // the text built here is "tabs.1". A control therefore names
                                    // that page as "tabs.1", one less than the page's own
                                    // configured index.
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(textBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(textBox);
                            }

                            textBox.BringToFront();
                            field.FieldComponent = textBox;
                            // Being in controlList means Cancel blanks this box.
                            controlList.Add(textBox);
                            break;
                        }
                    case ToolString.DataType.DOUBLE_TYPE:
                        {
                            // Double conditions use their own CustomTextBox with a wider length
                            // limit and a fixed number of fractional digits.
                            CustomTextBox textBox = new CustomTextBox();
                            textBox.Name = eventCondition.Name;
                            textBox.Visible = eventCondition.Visible;
                            textBox.Enabled = eventCondition.CtrlEnable;
                            textBox.MaxLength = 38;
                            // Double fields accept up to 38 characters with 7 digits after the
                            // decimal point.
                            textBox.DigitAfterDecimalPoint = 7;//流通量精度为7
                            textBox.Location = upLeft;
                            textBox.Size = size;
                            textBox.Tag = ShowRMB;
                            textBox.TextChanged += new EventHandler(text_TextChanged);
                            textBox.GotFocus += new EventHandler(text_GotFocus);
                            textBox.TextAlign = eventCondition.TextAlign;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(textBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(textBox);
                            }

                            textBox.BringToFront();
                            field.FieldComponent = textBox;
                            controlList.Add(textBox);
                            break;
                        }
                    case ToolString.DataType.LONG_TYPE:
                        {
                            // Long conditions use the widest text setup in this method.
                            CustomTextBox textBox = new CustomTextBox();
                            textBox.Name = eventCondition.Name;
                            textBox.Visible = eventCondition.Visible;
                            textBox.Enabled = eventCondition.CtrlEnable;
                            // Long fields allow up to 308 characters and 16 fractional digits.
                            textBox.MaxLength = 308; //float max,308
                            textBox.DigitAfterDecimalPoint = 16;
                            textBox.Location = upLeft;
                            textBox.Size = size;
                            textBox.Tag = ShowRMB;
                            textBox.TextChanged += new EventHandler(text_TextChanged);
                            textBox.GotFocus += new EventHandler(text_GotFocus);
                            textBox.TextAlign = eventCondition.TextAlign;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(textBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(textBox);
                            }

                            textBox.BringToFront();
                            field.FieldComponent = textBox;
                            controlList.Add(textBox);
                            break;
                        }
                    case ToolString.DataType.BOOLEAN_TYPE:
                        {
                            // BOOLEAN_TYPE is still a plain BaseTextBox with no length limit, and
                            // its text is sent unchanged.
                            BaseTextBox textBox = new BaseTextBox();
                            textBox.Name = eventCondition.Name;
                            textBox.Visible = eventCondition.Visible;
                            textBox.Enabled = eventCondition.CtrlEnable;
                            textBox.Location = upLeft;
                            textBox.Size = size;
                            textBox.Tag = ShowRMB;
                            textBox.TextChanged += new EventHandler(text_TextChanged);
                            textBox.GotFocus += new EventHandler(text_GotFocus);
                            textBox.TextAlign = eventCondition.TextAlign;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(textBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(textBox);
                            }

                            textBox.BringToFront();
                            field.FieldComponent = textBox;
                            controlList.Add(textBox);
                            break;
                        }
                    case ToolString.DataType.INT2_TYPE: //单选检查框
                        {
                            // A check box is sent as "1" when checked and "0" otherwise, the same
                            // encoding EventDialog.GetControlValue uses.
                            CheckBox checkBox = new CheckBox();
                            checkBox.Visible = eventCondition.Visible;
                            checkBox.Enabled = eventCondition.CtrlEnable;
                            checkBox.Name = eventCondition.Name;
                            checkBox.AutoSize = true;
                            // The check box caption comes from the condition's label, so this type
                            // requires a Label entry in the configuration.
                            checkBox.Text = label.DisplayName;
                            checkBox.Location = upLeft;
                            checkBox.Size = size;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(checkBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(checkBox);
                            }

                            checkBox.BringToFront();
                            field.FieldComponent = checkBox;
                            break;
                        }
                    case ToolString.DataType.DATA_TYPE: //多文本
                        {
                            // DATA_TYPE is a multiline BaseTextBox. It is in controlList, so
                            // Cancel blanks it, and its whole text, line breaks included, is sent.
                            BaseTextBox textBox = new BaseTextBox();
                            textBox.Visible = eventCondition.Visible;
                            textBox.Enabled = eventCondition.CtrlEnable;
                            textBox.Name = eventCondition.Name;
                            textBox.Location = upLeft;
                            textBox.Size = size;
                            textBox.Multiline = true;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(textBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(textBox);
                            }

                            textBox.BringToFront();

                            field.FieldComponent = textBox;
                            controlList.Add(textBox);
                            break;
                        }
                    case ToolString.DataType.LIST_TYPE: //列表
                        {
                            // The combo box is given the whole condition, its list type and the
                            // guid. DealInEvent sends its SelectedValue and SetFieldValue selects
                            // by value.
                            CustomerComboBox comboBox = new CustomerComboBox(eventCondition, ToolString.DataType.LIST_TYPE, guid);
                            comboBox.Name = eventCondition.Name;
                            comboBox.Visible = eventCondition.Visible;
                            comboBox.Enabled = eventCondition.CtrlEnable;
                            comboBox.Location = upLeft;
                            comboBox.Size = size;
                            // Normal drawing for this list type. Only LIST2_TYPE switches to
                            // owner-draw below.
                            comboBox.DrawMode = DrawMode.Normal;

                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(comboBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(comboBox);
                            }

                            comboBox.BringToFront();

                            field.FieldComponent = comboBox;
                            break;
                        }
                    case ToolString.DataType.PICK_COLOR_TYPE:  //颜色选择器
                        {
                            // Colour buttons are neither cleared by Cancel nor sent as values.
                            // Their colour goes back into tableInformation when DealInEvent runs.
                            CustomColorButton colorButton = new CustomColorButton();
                            colorButton.Name = eventCondition.Name;
                            colorButton.Visible = eventCondition.Visible;
                            colorButton.Enabled = eventCondition.CtrlEnable;
                            colorButton.Location = upLeft;
                            colorButton.Size = size;
                            // The initial colour is read from tableInformation. It is matched by
                            // the exact control name, including the trailing space in
                            // "headingBackColor ". The "bgColor" name is also bound to
                            // HeadingBackColor.
                            switch (eventCondition.Name)
                            {
                                case "bgColor":
                                    colorButton.CenterColor = tableInformation.HeadingBackColor;
                                    break;
                                case "headingBackColor ":
                                    colorButton.CenterColor = tableInformation.HeadingBackColor;
                                    break;
                                case "gridLineColor":
                                    colorButton.CenterColor = tableInformation.GridLineColor;
                                    break;
                                default:
                                    break;
                            }

                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(colorButton);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(colorButton);
                            }

                            colorButton.BringToFront();
                            field.FieldComponent = colorButton;
                            break;
                        }
                    case ToolString.DataType.STATIC_TEXT_TYPE:  //说明文字标签
                        {
                            // The static label is always added to mainPanel, even when its
                            // condition names a tab page. It is given no FieldComponent, so
                            // DealInEvent and SetFieldValue skip it.
                            Label staticLabel = new Label();
                            staticLabel.Name = eventCondition.Name;
                            staticLabel.Text = eventCondition.DisplayName;
                            staticLabel.AutoSize = false;
                            staticLabel.Size = size;
                            staticLabel.Location = upLeft;
                            mainPanel.Controls.Add(staticLabel);
                            staticLabel.BringToFront();
                            break;
                        }
                    case ToolString.DataType.LIST2_TYPE:   //列表2
                        {
                            // LIST2_TYPE is built like LIST_TYPE but passes its own type code to
                            // the combo box.
                            CustomerComboBox comboBox = new CustomerComboBox(eventCondition, ToolString.DataType.LIST2_TYPE, guid);
                            comboBox.Name = eventCondition.Name;
                            comboBox.Visible = eventCondition.Visible;
                            comboBox.Enabled = eventCondition.CtrlEnable;
                            comboBox.Location = upLeft;
                            comboBox.Size = size;
                            // Owner-draw mode is used only by LIST2_TYPE lists; the other list
                            // types draw normally.
                            comboBox.DrawMode = DrawMode.OwnerDrawFixed;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(comboBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(comboBox);
                            }

                            comboBox.BringToFront();
                            field.FieldComponent = comboBox;
                            break;
                        }
                    case ToolString.DataType.TAB_PAGE_TYPE:  //选项卡
                        {
                            // The page gets no FieldComponent and is not placed yet. A
                            // TabPageIndex without a dot and a number after it makes the Substring
                            // or Convert call below throw.
                            TabPage tabPage = new TabPage();
                            tabPage.Name = eventCondition.Name;
                            tabPage.Size = size;
                            tabPage.Location = upLeft;
                            // The part after the last dot becomes a zero-based TabIndex, and the
                            // part before it becomes the Tag naming the owning tab control.
                            // "tabs.2" gives TabIndex 1 and Tag "tabs". The page is only collected
                            // here and is attached to a control when its TAB_CTRL_TYPE condition
                            // is reached.
                            tabPage.TabIndex = Convert.ToInt32(eventCondition.TabPageIndex.Substring(eventCondition.TabPageIndex.LastIndexOf('.') + 1)) - 1;
                            tabPage.Tag = eventCondition.TabPageIndex.Substring(0, eventCondition.TabPageIndex.LastIndexOf('.'));
                            tabPage.UseVisualStyleBackColor = true;
                            tabPageList.Add(tabPage);
                            break;
                        }
                    case ToolString.DataType.GRID_TYPE:       //容器
                        {
                            // The group box caption is the condition's Name rather than a display
                            // name. No other control is ever added inside it.
                            GroupBox groupBox = new GroupBox();
                            groupBox.Text = eventCondition.Name;
                            // Color.Empty marks an unset foreground colour, so the group box keeps
                            // its inherited colour.
                            if (eventCondition.ForeColor != Color.Empty)
                            {
                                groupBox.ForeColor = eventCondition.ForeColor;
                            }
                            groupBox.Visible = eventCondition.Visible;
                            groupBox.Location = upLeft;
                            groupBox.Size = size;
                            // Unlike the other controls it is not brought to front. Added after
                            // the earlier controls and never raised, it sits behind everything
                            // around it.
                            groupBox.Enabled = eventCondition.CtrlEnable;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(groupBox);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(groupBox);
                            }

                            field.FieldComponent = groupBox;
                            break;
                        }
                    case ToolString.DataType.TAB_CTRL_TYPE:  //选项卡容器
    {
        // The tab control takes its pages from tabPageList, which at this point holds only the
        // pages of earlier conditions.
        TabControl tabControl = new TabControl();
        tabControl.Name = eventCondition.Name;
        tabControl.Location = upLeft;
        tabControl.Size = size;
        tabControl.Visible = eventCondition.Visible;
        tabControl.Enabled = eventCondition.CtrlEnable;
        // For each collected page the inner loop stops at the first matching TabPageInfo, so a
        // page is added at most once and is titled by that entry.
        foreach (TabPage tabPage in tabPageList)
        {
            foreach (CustomTabPageInfo tabPageInfo in eventCondition.TabPageInfo)
            {
                // A page joins this control when its Tag equals the control's name and its
                // zero-based TabIndex matches the one-based index in TabPageInfo. Pages listed
                // after this condition are never attached.
                if (tabPage.TabIndex == tabPageInfo.TabPageIndex - 1 && tabPage.Tag.Equals(tabControl.Name))
                {
                    tabPage.Text = tabPageInfo.TabPageTitle;
                    tabControl.Controls.Add(tabPage);
                    break;
                }
            }
        }

        tabControl.Visible = eventCondition.Visible;
        // A tab control can itself sit on an earlier page, which allows tab controls to be nested.
        if (eventCondition.TabPageIndex != null)
        {
            foreach (TabPage tmpTabPage in tabPageList)
            {
                string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                if (tmpIndex.Equals(eventCondition.TabPageIndex))
                {
                    tmpTabPage.Controls.Add(tabControl);
                }
            }
        }
        else
        {
            mainPanel.Controls.Add(tabControl);
        }

        tabControl.BringToFront();

        field.FieldComponent = tabControl;
        break;
    }
                    case ToolString.DataType.RICH_TEXT_BOX_TYPE:  //富文本框
    {
        // A rich text box is sent as its plain Text. SetFieldValue writes Text as well, but Cancel
        // leaves it unchanged.
        RichTextBox richTextBox = new RichTextBox();
        richTextBox.Name = eventCondition.Name;
        richTextBox.Location = upLeft;
        richTextBox.Size = size;
        richTextBox.Visible = eventCondition.Visible;
        richTextBox.Enabled = eventCondition.CtrlEnable;
        if (eventCondition.TabPageIndex != null)
        {
            foreach (TabPage tmpTabPage in tabPageList)
            {
                string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                if (tmpIndex.Equals(eventCondition.TabPageIndex))
                {
                    tmpTabPage.Controls.Add(richTextBox);
                }
            }
        }
        else
        {
            mainPanel.Controls.Add(richTextBox);
        }

        richTextBox.BringToFront();

        field.FieldComponent = richTextBox;
        break;
    }
                    case ToolString.DataType.DATE_TIME_TYPE:  //时间
    {
        // A date picker keeps whatever value it has. DealInEvent sends its date part only, without
        // the time.
        DateTimePicker dateTimePicker = new DateTimePicker();
        dateTimePicker.Name = eventCondition.Name;
        dateTimePicker.Location = upLeft;
        dateTimePicker.Size = size;
        dateTimePicker.Visible = eventCondition.Visible;
        dateTimePicker.Enabled = eventCondition.CtrlEnable;
        if (eventCondition.TabPageIndex != null)
        {
            foreach (TabPage tmpTabPage in tabPageList)
            {
                string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                if (tmpIndex.Equals(eventCondition.TabPageIndex))
                {
                    tmpTabPage.Controls.Add(dateTimePicker);
                }
            }
        }
        else
        {
            mainPanel.Controls.Add(dateTimePicker);
        }

        dateTimePicker.BringToFront();
        field.FieldComponent = dateTimePicker;
        break;
    }
                    case ToolString.DataType.LIST3_TYPE:
    {
        // LIST3_TYPE keeps normal drawing like LIST_TYPE, and its value is read the same way.
        CustomerComboBox comboBox = new CustomerComboBox(eventCondition, ToolString.DataType.LIST3_TYPE, guid);
        comboBox.Name = eventCondition.Name;
        comboBox.Visible = eventCondition.Visible;
        comboBox.Enabled = eventCondition.CtrlEnable;
        comboBox.Location = upLeft;
        comboBox.Size = size;
        comboBox.DrawMode = DrawMode.Normal;

        if (eventCondition.TabPageIndex != null)
        {
            foreach (TabPage tmpTabPage in tabPageList)
            {
                string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                if (tmpIndex.Equals(eventCondition.TabPageIndex))
                {
                    tmpTabPage.Controls.Add(comboBox);
                }
            }
        }
        else
        {
            mainPanel.Controls.Add(comboBox);
        }

        comboBox.BringToFront();

        field.FieldComponent = comboBox;
        break;
    }
                    case ToolString.DataType.WEB_TYPE:
                        {
                            // The web browser is not read by DealInEvent. SetFieldValue can only
                            // point it to a new URL built from the given text.
                            WebBrowser webBrowser = new WebBrowser();
                            webBrowser.Name = eventCondition.Name;
                            webBrowser.Location = upLeft;
                            webBrowser.Size = size;
                            webBrowser.Visible = eventCondition.Visible;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(webBrowser);
                                    }
                                }
                            }
                            else
                            {
                                mainPanel.Controls.Add(webBrowser);

                            }
                            webBrowser.BringToFront();

                            field.FieldComponent = webBrowser;
                            break;
                        }
                    // Types with no case here create nothing, but their Field stays in FieldDic
                    // with no component. DealInEvent then skips them unless their type is one it
                    // reads.
                    default:
                        break;
                }
            }
            // Spinners are built in a second pass so that the field each one depends on
            // (RelyField) already exists in FieldDic, wherever it appears in the condition list.
            // Spinners are therefore always added after every other control.
            foreach (EventCondition eventCondition in customEvent.Condition)
            {
                int displayType = eventCondition.DisplayType;
                switch (displayType)
                {
                    case ToolString.DataType.SPIN_TYPE: //微调控件
                        {
                            // Spinners are right-aligned and take their position straight from the
                            // condition, like the other controls.
                            NewNumericUpDown numericUpDown = new NewNumericUpDown();
                            numericUpDown.TextAlign = HorizontalAlignment.Right;
                            numericUpDown.Name = eventCondition.Name;
                            numericUpDown.Visible = eventCondition.Visible;
                            numericUpDown.Enabled = eventCondition.CtrlEnable;
                            numericUpDown.Location = new Point(eventCondition.Position.Upleft.X, eventCondition.Position.Upleft.Y);
                            numericUpDown.Size = new Size(eventCondition.Position.Size.W, eventCondition.Position.Size.H);
                            // A null SpinProperty gives a spinner from 0 up to the maximum, with
                            // the default step of 1.
                            SpinProperty spinProperty = eventCondition.SpinProperty;
                            if (eventCondition.TabPageIndex != null)
                            {
                                foreach (TabPage tmpTabPage in tabPageList)
                                {
                                    string tmpIndex = tmpTabPage.Tag.ToString() + "." + Convert.ToString(tmpTabPage.TabIndex);
                                    if (tmpIndex.Equals(eventCondition.TabPageIndex))
                                    {
                                        tmpTabPage.Controls.Add(numericUpDown);
                                    }
                                }
                            }
                            else
                            {
                                // Spinners go to mainPanel or to earlier pages by the same
                                // name-and-index rule the first pass uses.
                                mainPanel.Controls.Add(numericUpDown);
                            }

                            numericUpDown.BringToFront();
                            if (spinProperty != null && spinProperty.AllowNegative)
                            {
                                // With AllowNegative the spinner goes down to decimal.MinValue,
                                // matching the maximum below; otherwise the floor is 0.
                                numericUpDown.Minimum = decimal.MinValue;
                            }
                            else
                            {
                                numericUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
                            }

                            // All 96 mantissa bits are set with scale 0, which equals
                            // decimal.MaxValue.
                            numericUpDown.Maximum = new decimal(new int[] { -1, -1, -1, 0 });

                            // The first pass already stored a Field for this name with no
                            // component, since SPIN_TYPE has no case there. It is linked to the
                            // spinner here, so DealInEvent can read its Value.
                            if (inEventInfo.FieldDic.ContainsKey(eventCondition.Name))
                            {
                                InEventInfo.Field fieldInfo = inEventInfo.FieldDic[eventCondition.Name];
                                // The type check stops the spinner from taking over a Field that a
                                // later condition of another type left under the same name.
                                if (fieldInfo.DisplayType == ToolString.DataType.SPIN_TYPE)
                                {
                                    fieldInfo.FieldComponent = numericUpDown;
                                }
                            }

                            if (spinProperty != null)
                            {
                                // Type "0" makes the step follow the tick of whatever code is
                                // entered in RelyField. Type "1" uses a fixed Delta from the
                                // configuration. Any other type leaves the default step of 1.
                                if (spinProperty.Type == 0.ToString())
                                {
                                    // A RelyField that names no condition leaves the spinner with
                                    // a fixed step of 1.
                                    if (inEventInfo.FieldDic.ContainsKey(spinProperty.RelyField))
                                    {
                                        InEventInfo.Field relyfield = inEventInfo.FieldDic[spinProperty.RelyField];
                                        // Text-based fields update the step when they lose focus.
                                        // List fields get a direct reference to the spinner
                                        // instead. The map below is keyed by the rely field's
                                        // name, because DealSpinerRelyTextBox looks the spinner up
                                        // by the text box Name. A second spinner relying on the
                                        // same field replaces the first in this map.
                                        switch (relyfield.DisplayType)
                                        {
                                            case ToolString.DataType.STRING_TYPE:
                                            case ToolString.DataType.DOUBLE_TYPE:
                                            case ToolString.DataType.LONG_TYPE:
                                            case ToolString.DataType.BOOLEAN_TYPE:
                                            case ToolString.DataType.DATA_TYPE:
                                                ((TextBox)relyfield.FieldComponent).LostFocus += new EventHandler(TextBox_LostFocus);
                                                break;
                                            case ToolString.DataType.INT2_TYPE:
                                                ((CheckBox)relyfield.FieldComponent).LostFocus += new EventHandler(CheckBox_LostFocus);
                                                break;
                                            case ToolString.DataType.LIST_TYPE:
                                            case ToolString.DataType.LIST2_TYPE:
                                            case ToolString.DataType.LIST3_TYPE:
                                                ((CustomerComboBox)relyfield.FieldComponent).NudInput = numericUpDown;
                                                break;
                                        }

                                        // All rely types are recorded here, but only text boxes
                                        // find their spinner through this map.
                                        numericUpDownDic[relyfield.FieldName] = numericUpDown;
                                    }
                                }
                                else if (spinProperty.Type == 1.ToString())//特殊设置
                                {
                                    // The step's precision comes from the double's text. A delta
                                    // of 0.25 gives "0.25", the dot at index 1, so 4 - 1 - 1 = 2
                                    // decimal places. A whole delta leaves DecimalPlaces at its
                                    // default.
                                    double delta = spinProperty.Delta;
                                    // The step is the configured delta, turned from double to
                                    // decimal through its text, so 0.25 becomes a step of exactly
                                    // 0.25.
                                    numericUpDown.Increment = decimal.Parse(delta.ToString());
                                    int pos = delta.ToString().IndexOf(".");
                                    if (pos != -1)
                                    {
                                        int decimalPlaces = delta.ToString().Length - pos - 1;
                                        numericUpDown.DecimalPlaces = decimalPlaces;
                                    }
                                }
                            }

                            // Spinners join controlList only now, after all first-pass controls,
                            // so Cancel blanks them last.
                            controlList.Add(numericUpDown);
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void ComboBox_LostFocus(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void CheckBox_LostFocus(object sender, EventArgs e)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Bound to the LostFocus of text fields that a type-0 spinner relies on. Senders that are
        /// not text boxes are ignored.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox txt = (TextBox)sender;
                DealSpinerRelyTextBox(txt);
            }
        }

        /// <summary>
        /// Resets the spinner step tied to this text box from the price ticks of the codes it
        /// holds. Increment is reset to 1 first, so a value whose codes are all unknown leaves a
        /// step of 1; DecimalPlaces is then left as it was.
        /// </summary>
        private void DealSpinerRelyTextBox(TextBox component)
        {
            // Without an XML handler for this guid there is no tick table, and the spinner keeps
            // its current step and decimal places.
            if (BaseForm.GetXmlHandler(guid) != null)
            {
                string value = component.Text;
                string name = component.Name;
                // Only text boxes registered as a rely field change a spinner. Any other text box
                // passed in is left alone.
                if (numericUpDownDic.ContainsKey(name))
                {
                    NumericUpDown numericUpDown = numericUpDownDic[name];
                    numericUpDown.Increment = 1;
                    decimal minTick = new decimal(0);
                    // Several codes joined with '&' are handled one by one. A leading "SP " or
                    // "SPC " is removed and the rest is trimmed before lookup. Codes with no tick
                    // entry are skipped.
                    if (value.Contains("&"))
                    {
                        string[] subStrs = value.Split(new char[] { '&' });
                        if (subStrs != null && subStrs.Length > 0)
                        {
                            foreach (string subStr in subStrs)
                            {
                                // For "SPC A & B" the parts are "SPC A " and " B". The first loses
                                // its prefix and both are trimmed, so "A" and "B" are looked up.
                                string realValue = subStr;
                                if (subStr.StartsWith("SP "))
                                {
                                    realValue = subStr.Substring(3);
                                }
                                else if (subStr.StartsWith("SPC "))
                                {
                                    realValue = subStr.Substring(4);
                                }
                                realValue = realValue.Trim();
                                if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(realValue))
                                {
                                    PriceTick tmpPriceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[realValue];
                                    decimal tickValue = tmpPriceTick.Tick;
                                    // This keeps the largest tick among the codes, despite the
                                    // variable's name. For ticks 0.2 and 0.05 the step becomes
                                    // 0.2, so one step is valid for every leg.
                                    if (tickValue > minTick)
                                    {
                                        minTick = tickValue;
                                    }
                                }
                            }
                        }
                        // Zero here means no code had a tick entry, so the step of 1 set above
                        // stays.
                        if (minTick != new decimal(0))
                        {
                            numericUpDown.Increment = minTick;
                            // Decimal places come from the tick's text, and a decimal keeps its
                            // scale. A tick of 0.005 gives "0.005", with the dot at index 1, so 5
                            // - 1 - 1 = 3 places. A tick of 0.50 gives 2 places, and a whole tick
                            // gives 0.
                            int pos = minTick.ToString().IndexOf(".");
                            numericUpDown.DecimalPlaces = 0;
                            if (pos != -1)
                            {
                                int decimalPlaces = minTick.ToString().Length - pos - 1;
                                numericUpDown.DecimalPlaces = decimalPlaces;
                            }
                        }
                    }
                    else if (BaseForm.GetXmlHandler(guid).GetPriceTick().ContainsKey(value))
                    {
                        PriceTick tmpPriceTick = BaseForm.GetXmlHandler(guid).GetPriceTick()[value];
                        minTick = tmpPriceTick.Tick;
                        numericUpDown.Increment = minTick;
                        int pos = minTick.ToString().IndexOf(".");
                        // As in the joined case, decimal places are reset to 0 and then taken from
                        // the tick's text, so a tick of 0.01 gives 2.
                        numericUpDown.DecimalPlaces = 0;
                        if (pos != -1)
                        {
                            int decimalPlaces = minTick.ToString().Length - pos - 1;
                            numericUpDown.DecimalPlaces = decimalPlaces;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Nothing is sent when the user answers No. With several rows, each row is written into
        /// the controls and sent in turn, so afterwards the controls show the last row.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.checkOKConfirm())
            {
                if (MultiLineRows == null)
                {
                    DealInEvent();
                    return;
                }
                foreach (Dictionary<string, string> row in MultiLineRows)
                {
                    // Only fields named in the row are overwritten. A field that is missing from a
                    // row keeps the value from the previous row and is sent again.
                    SetFieldValues(row);
                    DealInEvent();
                }
            }

        }

        /// <summary>
        /// Returns whether sending may go ahead. It is called once per click, so updateTablesEvent
        /// fires at most once even when several rows are sent.
        /// </summary>
        private bool checkOKConfirm()
        {
            if (customEvent.IsOKConfirm)
            {
                string confirmText = customEvent.ConfirmText;
                // A Yes/No box shows the configured confirmation text, and only Yes lets the send
                // go ahead.
                DialogResult result = BaseMessageBox.Show(confirmText,
                    "提示", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    // Subscribers of updateTablesEvent run only after the user answers Yes, and
                    // before the event is sent.
                    if (bg != null)
                    {
                        bg();
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Without confirmation configured, OK sends at once and bg is not invoked.
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Only controls in controlList are cleared: text boxes and spinners. Check boxes,
            // lists, colour buttons, date pickers and rich text boxes keep their values.
            if (controlList != null && controlList.Count > 0)
            {
                foreach (Control tmpControl in controlList)
                {
                    // A spinner's Text is set to empty like the text boxes, which clears the
                    // number it shows.
                    tmpControl.Text = "";
                }
            }
        }

        #region 处理事件

        //声明结构
        public delegate void UpdateTables();
        /// <summary>
        /// The backing delegate for updateTablesEvent. It stays null until a handler is added and
        /// is invoked only from checkOKConfirm.
        /// </summary>
        UpdateTables bg;

        public event UpdateTables updateTablesEvent
        {
            // Synchronized accessors lock the instance, so handlers added or removed from several
            // threads do not lose updates to bg.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                //同步加入方法
                bg += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                bg -= value;
            }
        }

        /// <summary>
        /// Reads the controls' current values at call time and sends one event per InEventInfo. OK
        /// calls it once per row after writing that row into the controls.
        /// </summary>
        public void DealInEvent()
        {
            // With no InEventInfo, as after a failed InitInterface, the call sends nothing.
            if (inEventInfoList != null && inEventInfoList.Count > 0)
            {
                //直接命令处理
                foreach (InEventInfo inEventInfo in inEventInfoList)
                {
                    // A new map is built per event. Fields with no component type listed here,
                    // such as groups or tab controls, add nothing.
                    Dictionary<string, string> dicFieldNameValue = new Dictionary<string, string>();
                    // An event whose FieldDic is empty is still sent, with an empty map.
                    if (inEventInfo.FieldDic != null && inEventInfo.FieldDic.Count > 0)
                    {
                        foreach (InEventInfo.Field field in inEventInfo.FieldDic.Values)
                        {
                            string value = string.Empty;
                            switch (field.DisplayType)
                            {
                                case ToolString.DataType.INT_TYPE:
                                case ToolString.DataType.STRING_TYPE:
                                case ToolString.DataType.DOUBLE_TYPE:
                                case ToolString.DataType.LONG_TYPE:
                                case ToolString.DataType.DATA_TYPE:
                                case ToolString.DataType.BOOLEAN_TYPE:
                                    // All six text-based types are read the same way: the box's
                                    // raw text, with no parsing or trimming.
                                    value = ((TextBox)field.FieldComponent).Text;
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                                case ToolString.DataType.LIST_TYPE:
                                case ToolString.DataType.LIST2_TYPE:
                                case ToolString.DataType.LIST3_TYPE:
                                    // A combo box with nothing selected is sent as an empty string
                                    // rather than left out.
                                    value = ((ComboBox)field.FieldComponent).SelectedValue != null ? ((ComboBox)field.FieldComponent).SelectedValue.ToString() : string.Empty;
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                                case ToolString.DataType.INT2_TYPE:
                                    // Same "1"/"0" encoding for check boxes that
                                    // EventDialog.GetControlValue uses.
                                    value = ((CheckBox)field.FieldComponent).Checked ? "1" : "0";
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                                case ToolString.DataType.SPIN_TYPE:
                                    // The spinner value is sent as decimal text, so a spinner
                                    // showing two decimal places can send "1.50".
                                    value = ((NumericUpDown)field.FieldComponent).Value.ToString();
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                                // Colour fields do not go into the sent values. They write
                                // straight back into tableInformation, using the same name
                                // matching as in construction.
                                case ToolString.DataType.PICK_COLOR_TYPE:
                                    switch (((CustomColorButton)field.FieldComponent).Name)
                                    {
                                        case "bgColor":
                                            tableInformation.HeadingBackColor = ((CustomColorButton)field.FieldComponent).CenterColor;
                                            break;
                                        case "headingBackColor ":
                                            tableInformation.HeadingBackColor = ((CustomColorButton)field.FieldComponent).CenterColor;
                                            break;
                                        case "gridLineColor":
                                            tableInformation.GridLineColor = ((CustomColorButton)field.FieldComponent).CenterColor;
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case ToolString.DataType.RICH_TEXT_BOX_TYPE:
                                    value = ((RichTextBox)field.FieldComponent).Text;
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                                case ToolString.DataType.DATE_TIME_TYPE:
                                    DateTime time1 = ((DateTimePicker)field.FieldComponent).Value;
                                    // The date is joined as yyyyMMdd, month and day padded to two
                                    // digits: March 5 adds "0305".
                                    value = time1.Year.ToString() + time1.Month.ToString("00") + time1.Day.ToString("00");
                                    dicFieldNameValue[field.FieldName] = value;
                                    break;
                            }
                        }
                    }

                    // In the DTSServerRunSS mode the event goes through the server tools with
                    // portfolio, strategy and version IDs. Otherwise it goes to the local Lua data
                    // dispatcher by event ID alone.
                    if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
                    {
                        // The server path receives the IDs InitInterface resolved through the
                        // system data handler, together with the event ID and the value map.
                        Utils.DTSTools.DealInEvent(inEventInfo.PortfolioID, inEventInfo.StrategyID,
                            inEventInfo.VersionID, inEventInfo.EventID, dicFieldNameValue);
                    }
                    else
                    {
                        // The local path sends only the event ID and the map through the dialog
                        // workspace's Lua data dispatcher.
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(inEventInfo.EventID, dicFieldNameValue);
                    }
                }
            }
        }

        #region Temp

        /// <summary>
        /// The field's type code from getFieldAttr selects the setter. Text that fails to parse is
        /// sent as 0, and unknown type codes set nothing.
        /// </summary>
        private void SetEventField(int handle, InEventInfo.Field field, string value)
        {
            int langType = 0, len = 0;
            MethodFormCppDll.getFieldAttr(handle, field.FieldName, ref langType, ref len);
            switch (langType)
            {
                case 0:
                    int valueInt = 0;
                    int.TryParse(value, out valueInt);
                    MethodFormCppDll.setIntField(handle, field.FieldName, valueInt);
                    break;
                case 1:
                    double valueDouble = 0;
                    double.TryParse(value, out valueDouble);
                    MethodFormCppDll.setDoubleField(handle, field.FieldName, valueDouble);
                    break;
                // Type codes 2 and 3 both pass the text through unchanged as a character field.
                case 2:
                case 3:
                    MethodFormCppDll.setCharField(handle, field.FieldName, value);
                    break;
            }
        }

        /// <summary>
        /// Only a TextBox yields a value, its Text. Any other component, or null, gives null.
        /// </summary>
        private object GetFieldValue(Object component)
        {
            if (component is TextBox)
            {
                return ((TextBox)component).Text;
            }
            return null;
        }

        /// <summary>
        /// A value for a name not found in any FieldDic is ignored.
        /// </summary>
        public void SetFieldValue(string fieldName, string fieldValue)
        {
            // Each InEventInfo that has the name gets the value. With a single InEventInfo, that
            // is one control.
            if (inEventInfoList != null && inEventInfoList.Count > 0)
            {
                foreach (InEventInfo inEventInfo in inEventInfoList)
                {
                    if (inEventInfo.FieldDic.ContainsKey(fieldName))
                    {
                        InEventInfo.Field field = inEventInfo.FieldDic[fieldName];
                        // Check boxes, date pickers and colour buttons match none of the types
                        // below, so this method leaves them unchanged.
                        object component = field.FieldComponent;
                        if (component is TextBox)
                        {
                            ((TextBox)component).Text = fieldValue;
                            // Setting Text from code does not raise LostFocus, so the "IssueCode"
                            // field refreshes its spinner step here directly.
                            if (fieldName == "IssueCode")
                            {
                                DealSpinerRelyTextBox((TextBox)component);
                            }
                        }
                        else if (component is ComboBox)
                        {
                            // Null or empty values leave the current selection unchanged.
                            if (fieldValue != null && fieldValue.Length > 0)
                            {
                                ((ComboBox)component).SelectedValue = fieldValue;
                            }
                        }
                        else if (component is NumericUpDown)
                        {
                            // Text that does not parse as a decimal sets the spinner to 0.
                            decimal tmpValue = new decimal(0);
                            decimal.TryParse(fieldValue, out tmpValue);
                            ((NumericUpDown)component).Value = tmpValue;
                        }
                            /************** 2012-05-14 添加富文本框 ***********/
                        else if (component is RichTextBox)
                        {
                            ((RichTextBox)component).Text = fieldValue;
                        }
                        else if (component is WebBrowser)
                        {
                            ((WebBrowser)component).Url = new Uri(fieldValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty dictionary changes nothing. Names not found in FieldDic are skipped one
        /// by one by SetFieldValue.
        /// </summary>
        public void SetFieldValues(Dictionary<string, string> fieldValueDic)
        {
            if (fieldValueDic != null && fieldValueDic.Count > 0)
            {
                // Values are applied in dictionary order, one field at a time.
                foreach (string fieldName in fieldValueDic.Keys)
                {
                    // Each value goes through SetFieldValue, so an "IssueCode" entry also resets
                    // its spinner's step as it is written.
                    SetFieldValue(fieldName, fieldValueDic[fieldName]);
                }
            }
        }

        #endregion

        #endregion
        #endregion

        /// <summary>
        /// Asks the host tab control to show its pages starting from this panel's page, using the
        /// index the page has in that control.
        /// </summary>
        public void ShowPanel()
        {
            // This shows the pages of the owning tab control starting at this panel's page index.
            // Both properties must be set before this is called.
            panelDTSTabControl.ShowTabPages(panelDTSTabPage.Index);
        }

    }
}
