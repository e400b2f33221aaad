/*
 * Builds a panel of input controls at run time from an event dialog description that the
 * XmlHandler singleton holds for the current workspace, found by the button name in the receiver
 * string. The constructor runs the designer setup and then InitInterface. InitInterface adds OK
 * and Cancel buttons, caption labels and one control per EventCondition by DisplayType, records
 * each as a field of a single InEventInfo, and places controls on tab pages matched by a
 * 'tag.index' key. Spin boxes come from a second pass, after all fields and pages exist. Cancel
 * clears the Text of controls gathered in controlList.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using global::UserDesign.SMGui.CustomerControls;
    using global::UserDesign.SMGui.Common;
    using global::UserDesign.SMGui.Utils;
    using global::UserDesign.SMGui;
    using log4net;
    using log4net.Repository.Hierarchy;
    using log4net.Config;
    using log4net.Appender;
    using log4net.Core;

    public class EventPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Logger named after the declaring type, which is found by reflection on the running
        /// method.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Holds the InEventInfo built in InitInterface; one entry is added per call that gets past
        /// the lookup of the dialog description.
        /// </summary>
        List<InEventInfo> inEventInfoList = new List<InEventInfo>();
        /// <summary>
        /// Tab pages declared by DisplayType 12 conditions, in condition order. Later conditions
        /// look pages up here by their rebuilt 'tag.index' key, and tab controls adopt pages from
        /// here.
        /// </summary>
        List<TabPage> tabPageList = new List<TabPage>();
        /// <summary>
        /// Controls whose Text the Cancel button clears: the text boxes of display types 0, 1, 2, 3
        /// and 5, and the spin boxes that have a SpinProperty.
        /// </summary>
        List<Control> controlList = new List<Control>();
        /// <summary>
        /// Maps the field name of a text box to the spin box whose step follows that text box; it
        /// is filled only for SpinProperty type "0".
        /// </summary>
        Dictionary<String, NumericUpDown> numericUpDownDic = new Dictionary<string, NumericUpDown>();


        private System.ComponentModel.IContainer components;
        private Panel mainPanel;
        /// <summary>
        /// Receiver string given to the constructor; InitInterface replaces it with the part after
        /// the dot when the format is accepted.
        /// </summary>
        private string receiverObject;
        /// <summary>
        /// Dialog description found for the receiver name; it stays null when the lookup fails, and
        /// InitInterface then builds nothing.
        /// </summary>
        private CustomEvent customEvent;
        //面板所在的标签
        private DTSTabPage panelDTSTabPage;
        private DTSTabControl panelDTSTabControl;

        //以下代码是自定义标签提示
        private Form tipForm = new Form();
        /// <summary>
        /// Control that the floating tip form follows; the tip handlers do nothing while it is
        /// null.
        /// </summary>
        private Control currentTextBox;
        /// <summary>
        /// Offset of the tip form from the current control's screen position.
        /// tipForm_LocationChanged stores it and panel_LocationChanged reapplies it.
        /// </summary>
        private int xPoint, yPoint;
        /// <summary>
        /// Win32 message and parameter values used to start a system move of the borderless tip
        /// form; WM_SETREDRAW is declared alongside them.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        public const int WM_SETREDRAW = 0x000B;

        /// <summary>
        /// Ends any mouse capture so the window manager can take over the drag.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);

        #region GOF的订阅者模式

        /// <summary>
        /// Backing delegate for updateTablesEvent; it is null while nobody is subscribed.
        /// </summary>
        UpdateTables oz;

        //事件声明
        public event UpdateTables updateTablesEvent
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscribers
            // cannot lose each other's combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { oz += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { oz -= value; }
        }
        /// <summary>
        /// Parameterless callback raised after the user confirms the OK prompt.
        /// </summary>
        public delegate void UpdateTables();

        #endregion


        /// <summary>
        /// Disposes the components container when called with disposing true, then lets the base
        /// class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Win32 Form Designer.  
        // do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.mainPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(150, 150);
            this.mainPanel.TabIndex = 0;
            // 
            // EventPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainPanel);
            this.Name = "EventPanel";
            this.ResumeLayout(false);

        }

        #region Public Property

        /// <summary>
        /// Gives the receiver name, stripped to the part after the dot once InitInterface has
        /// accepted it, and otherwise as it was passed in.
        /// </summary>
        public string ReceiverObject
        {
            get { return receiverObject; }
        }

        /// <summary>
        /// Tab page that hosts this panel; it must be set before ShowPanel, which reads its Index.
        /// </summary>
        public DTSTabPage PanelDTSTabPage
        {
            get { return panelDTSTabPage; }
            set { panelDTSTabPage = value; }
        }

        /// <summary>
        /// Tab control that ShowPanel asks to show the hosting page; it must be set before
        /// ShowPanel is called.
        /// </summary>
        public DTSTabControl PanelDTSTabControl
        {
            get { return panelDTSTabControl; }
            set { panelDTSTabControl = value; }
        }

        #endregion

        /// <summary>
        /// Designer setup runs first so that mainPanel exists. The receiver is stored before
        /// InitInterface runs because that method parses it and fills mainPanel.
        /// </summary>
        public EventPanel(string receiverObject)
        {
            InitializeComponent();
            this.receiverObject = receiverObject;
            InitInterface();
        }

        //以下事件定义都是为了实现自定义标签提示
        #region 自定义标签提示事件方法
        private void tipForm_LocationChanged(object sender, EventArgs e)
        {
            if (currentTextBox != null)
            {
                // Records where the tip form now sits relative to the control's screen point, so a
                // drag by the user changes the offset that later moves keep.
                xPoint = tipForm.Location.X - this.PointToScreen(currentTextBox.Location).X;
                yPoint = tipForm.Location.Y - this.PointToScreen(currentTextBox.Location).Y;
            }
        }

        private void tipTextBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Releasing capture and then sending SC_MOVE plus HTCAPTION makes the borderless tip
            // form drag as if its caption were being held.
            ReleaseCapture();
            SendMessage(tipForm.Handle, WM_SYSCOMMAND, SC_MOVE + HTCAPTION, 0);
        }

        /// <summary>
        /// Moves the tip form so it keeps its stored offset from the current control, then clamps
        /// it to the screen bounds so it stays visible.
        /// </summary>
        private void panel_LocationChanged(object sender, EventArgs e)
        {
            if (currentTextBox != null)
            {
                TextBox textBox = currentTextBox as TextBox;
                int x, y;
                // Example: a control at screen point (100, 10) with offset (20, -30) gives (120,
                // -20), and the clamp below then moves y to 0.
                x = this.PointToScreen(textBox.Location).X + xPoint;
                y = this.PointToScreen(textBox.Location).Y + yPoint;
                if (x < 0)
                {
                    x = 0;
                }
                if (y < 0)
                {
                    y = 0;
                }
                // The right and bottom limits are the screen size minus the tip form size, so the
                // whole form stays inside the bounds.
                if (x > Screen.GetBounds(this).Width - tipForm.Width)
                {
                    x = Screen.GetBounds(this).Width - tipForm.Width;
                }
                if (y > Screen.GetBounds(this).Height - tipForm.Height)
                {
                    y = Screen.GetBounds(this).Height - tipForm.Height;
                }
                tipForm.Location = new Point(x, y);
            }
        }

        private void tipTextBox_Resize(object sender, EventArgs e)
        {
        }

        #endregion

        #region 用于数据状态设置的控件方法
        private void text_GotFocus(object sender, EventArgs e)
        {
        }

        private void text_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region 自定义界面初始化
        /// <summary>
        /// Parses the receiver string, looks up the dialog description and creates all the
        /// controls. Any failed step returns early and leaves only the empty mainPanel.
        /// </summary>
        public void InitInterface()
        {
            //以下if代码既不完全是向后兼容，也不完全是为了向后兼容
            //receiverObject的参数，有以下两种命名格式：
            //1、XXX.ButtonName
            //2、ButtonName
            //但不管格式为何，ButtonName是必须符合CustomButton中Button对象的名称的
            tipForm.FormBorderStyle = FormBorderStyle.None;
            // The tip form is configured before the format check, so this setup happens even when
            // the method returns early.
            tipForm.ShowInTaskbar = false;

            //以下的if主要用于格式不符合规范的判断
            int index0 = receiverObject.IndexOf(".");
            // Comparing the first and last dot index tells whether exactly one dot is present.
            int index1 = receiverObject.LastIndexOf(".");

            // Accepts only a name with exactly one dot that is not the last character.
            // 'Main.BuyButton' passes, while 'BuyButton', 'A.B.C' and 'Main.' return with no
            // controls built.
            if (receiverObject.Length == 0 || index0 == -1 || index1 == -1 || index0 != index1 || index1 == receiverObject.Length - 1)
            {
                return;
            }

            // Keeps the text after the dot. For 'Main.BuyButton' the dot is at 4, so Substring(5,
            // 9) gives 'BuyButton'.
            receiverObject = receiverObject.Substring(index0 + 1, receiverObject.Length - index0 - 1);

            //获取Button对象的状态属性
            if (XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(receiverObject))
            {
                // The lookup uses the current workspace's entry, keyed by the stripped name.
                // ContainsKey is checked first, so an unknown name leaves customEvent null.
                customEvent = XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][receiverObject];
            }

            #region 判断判断是否找不到xml文件里的过滤条件所对应的InEventID

            // No description for this name means there are no fields, so nothing more is built.
            if (customEvent == null)
            {
                return;
            }

            // Only one InEventInfo is built. The loop below fills its FieldDic after it has
            // already been added to inEventInfoList.
            InEventInfo eventInfo = new InEventInfo();

            eventInfo.EventID = customEvent.InEventID;
            // The portfolio, strategy and version IDs pass through DTSTools converters instead of
            // being copied as they are.
            eventInfo.PortfolioID = DTSTools.GetPortfolioID(customEvent.PortfolioID);
            eventInfo.StrategyID = DTSTools.GetStrategyID(customEvent.StrategyID);
            eventInfo.VersionID = DTSTools.GetVersionID(customEvent.VersionID);

            inEventInfoList.Add(eventInfo);

            #endregion

            //以下根据获取的对话框对象自动创建发生改变的界面 
            mainPanel.Text = customEvent.Describ;
            InEventDlgSize dlgSize = customEvent.InEventDlgSize;

            if (dlgSize != null)
            {
                int width = dlgSize.Width;
                int height = dlgSize.Height;

                // Adds a margin to the configured dialog size, so 400 by 300 becomes 410 by 330.
                // Without a size, the panel keeps its current size.
                this.Size = new Size(width + 10, height + 30);
            }

            #region 创建“确定”按钮
            // The OK button is created only when the description has one. Without a Position it
            // keeps the default button location and size.
            CommonProperty okButtonProperty = customEvent.OkButton;
            if (okButtonProperty != null)
            {
                Button okButton = new Button();
                okButton.Text = okButtonProperty.DisplayName;

                if (okButtonProperty.Position != null)
                {
                    okButton.Location = new System.Drawing.Point(okButtonProperty.Position.Upleft.X, okButtonProperty.Position.Upleft.Y);
                    okButton.Size = new System.Drawing.Size(okButtonProperty.Position.Size.W, okButtonProperty.Position.Size.H);
                }

                // Visibility is only ever turned off here; a visible property leaves the default
                // in place.
                if (!okButtonProperty.Visible)
                {
                    okButton.Visible = false;
                }

                okButton.Click += new EventHandler(btnOk_Click);
                mainPanel.Controls.Add(okButton);
            }
            #endregion

            #region 创建"取消"按钮
            // Cancel follows the same rules as OK, and clicking it clears the Text of every
            // control in controlList.
            CommonProperty cancelButtonProperty = customEvent.CancelButton;
            if (cancelButtonProperty != null)
            {
                Button cancelButton = new Button();
                cancelButton.Text = cancelButtonProperty.DisplayName;

                if (cancelButtonProperty.Position != null)
                {
                    cancelButton.Location = new System.Drawing.Point(cancelButtonProperty.Position.Upleft.X, cancelButtonProperty.Position.Upleft.Y);
                    cancelButton.Size = new System.Drawing.Size(cancelButtonProperty.Position.Size.W, cancelButtonProperty.Position.Size.H);
                }

                if (!cancelButtonProperty.Visible)
                {
                    cancelButton.Visible = false;
                }

                cancelButton.Click += new EventHandler(btnCancel_Click);
                mainPanel.Controls.Add(cancelButton);
            }
            #endregion

            //遍历所有的界面字段，并根据界面字段的状态属性自动创建出来进行展示。同时创建出对应的字段与数据库存储对象的映像关系
            foreach (EventCondition ec in customEvent.Condition)
            {
                // Each condition is one field: an optional caption label, followed by a control
                // chosen by DisplayType.
                CommonProperty labelProperty = ec.Label;
                #region 创建Lable标签

                // Type 4 gets no separate label because the check box shows the label's
                // DisplayName as its own text. A label created here needs a Position.
                if (labelProperty != null && ec.DisplayType != 4)
                {
                    Label label = new Label();
                    label.AutoSize = false;
                    label.Location = new System.Drawing.Point(labelProperty.Position.Upleft.X, labelProperty.Position.Upleft.Y);
                    label.Size = new System.Drawing.Size(labelProperty.Position.Size.W, labelProperty.Position.Size.H);
                    label.Text = labelProperty.DisplayName;

                    if (!labelProperty.Visible)
                    {
                        label.Visible = false;
                    }
                    mainPanel.Controls.Add(label);
                    // BringToFront keeps the label above controls that were added earlier to
                    // mainPanel at the same spot.
                    label.BringToFront();
                }

                #endregion

                int displayType = ec.DisplayType;
                // Every condition needs a Position, because its corner and size are read before
                // the type is checked.
                Point location = new Point(ec.Position.Upleft.X, ec.Position.Upleft.Y);
                Size size = new Size(ec.Position.Size.W, ec.Position.Size.H);

                InEventInfo.Field field = new InEventInfo.Field();
                field.FieldName = ec.Name;
                // Every condition gets a field whatever its type. A repeated Name replaces the
                // earlier field in FieldDic.
                eventInfo.FieldDic[field.FieldName] = field;

                field.DisplayType = displayType;
                // ShowRMB is stored as a boolean in the Tag of the text boxes of types 0 to 3.
                Boolean isRMB = ec.ShowRMB;

                // Types not listed here get a field but no control in this pass. That includes
                // type 7, which the second loop handles.
                switch (displayType)
                {
                    //文本框
                    case 0:

                        // Plain text box limited to 10 characters.
                        CustomTextBox textBox = new CustomTextBox();
                        textBox.Name = ec.Name;
                        textBox.Visible = ec.Visible;
                        textBox.Enabled = ec.CtrlEnable;
                        textBox.MaxLength = 10;
                        textBox.Location = location;
                        textBox.Size = size;
                        textBox.TextChanged += new EventHandler(text_TextChanged);
                        textBox.GotFocus += new EventHandler(text_GotFocus);
                        textBox.Tag = isRMB;
                        textBox.TextAlign = ec.TextAlign;

                        //以下写法使用了TabPage之间的拼接字符串，对于容易出错的地方极力避免，今后尽量不用！
                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                // Pages store Tag as the prefix and TabIndex as the number minus
                                // one. So a page declared 'tabMain.2' rebuilds to 'tabMain.1' and
                                // takes the controls whose TabPageIndex is 'tabMain.1'.
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                // Only pages already in tabPageList can match, so a page must come
                                // earlier in the condition list. When no page matches, the control
                                // is added to no container.
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    // A control has only one parent, so if several pages match,
                                    // the last one keeps it.
                                    tabPage.Controls.Add(textBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(textBox);
                        }

                        textBox.BringToFront();
                        // FieldComponent links the field to its control, and controlList lets
                        // Cancel clear it.
                        field.FieldComponent = textBox;
                        controlList.Add(textBox);

                        break;

                    //带多语言的文本框
                    case 1:
                        // Same as the plain text box except for a 38-character limit.
                        CustomTextBox multiLanguageTextBox = new CustomTextBox();
                        multiLanguageTextBox.Name = ec.Name;
                        multiLanguageTextBox.Visible = ec.Visible;
                        multiLanguageTextBox.Enabled = ec.CtrlEnable;
                        multiLanguageTextBox.MaxLength = 38;
                        multiLanguageTextBox.Location = location;
                        multiLanguageTextBox.Size = size;
                        multiLanguageTextBox.Tag = isRMB;

                        multiLanguageTextBox.TextChanged += new EventHandler(text_TextChanged);
                        multiLanguageTextBox.GotFocus += new EventHandler(text_GotFocus);
                        multiLanguageTextBox.TextAlign = ec.TextAlign;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(multiLanguageTextBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(multiLanguageTextBox);
                        }

                        multiLanguageTextBox.BringToFront();
                        field.FieldComponent = multiLanguageTextBox;
                        controlList.Add(multiLanguageTextBox);
                        break;

                    //输入手数的控件
                    case 2:

                        // Text box with a 308-character limit. Unlike types 0, 1 and 3, it gets no
                        // TextChanged or GotFocus handler.
                        CustomTextBox submitAmountTextBox = new CustomTextBox();
                        submitAmountTextBox.Name = ec.Name;
                        submitAmountTextBox.Visible = ec.Visible;
                        submitAmountTextBox.Enabled = ec.CtrlEnable;
                        submitAmountTextBox.MaxLength = 308;
                        submitAmountTextBox.Location = location;
                        submitAmountTextBox.Size = size;
                        submitAmountTextBox.Tag = isRMB;
                        submitAmountTextBox.TextAlign = ec.TextAlign;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(submitAmountTextBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(submitAmountTextBox);
                        }

                        submitAmountTextBox.BringToFront();
                        field.FieldComponent = submitAmountTextBox;
                        controlList.Add(submitAmountTextBox);
                        break;

                    //输入数量的控件
                    case 3:
                        // A standard TextBox with no MaxLength set, unlike the custom text boxes
                        // above.
                        TextBox numberTextBox = new TextBox();
                        numberTextBox.Name = ec.Name;
                        numberTextBox.Visible = ec.Visible;
                        numberTextBox.Enabled = ec.CtrlEnable;
                        numberTextBox.Location = location;
                        numberTextBox.Size = size;
                        numberTextBox.Tag = isRMB;

                        numberTextBox.TextChanged += new EventHandler(text_TextChanged);
                        numberTextBox.GotFocus += new EventHandler(text_GotFocus);
                        numberTextBox.TextAlign = ec.TextAlign;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(numberTextBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(numberTextBox);
                        }

                        numberTextBox.BringToFront();
                        field.FieldComponent = numberTextBox;
                        controlList.Add(numberTextBox);
                        break;

                    //勾选框
                    case 4:
                        // Check box captioned with the label's DisplayName, so a type-4 condition
                        // needs a Label. AutoSize lets the text decide the final size.
                        CheckBox checkBox = new CheckBox();
                        checkBox.Visible = ec.Visible;
                        checkBox.Enabled = ec.CtrlEnable;
                        checkBox.Name = ec.Name;
                        checkBox.AutoSize = true;
                        checkBox.Text = labelProperty.DisplayName;
                        checkBox.Location = location;
                        checkBox.Size = size;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(checkBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(checkBox);
                        }

                        checkBox.BringToFront();
                        // Check boxes are not added to controlList, so Cancel leaves their state
                        // unchanged.
                        field.FieldComponent = checkBox;

                        break;

                    //多行文本框
                    case 5:
                        // Multi-line text box. It goes into controlList, so Cancel clears it.
                        TextBox outputTextBox = new TextBox();
                        outputTextBox.Visible = ec.Visible;
                        outputTextBox.Enabled = ec.CtrlEnable;
                        outputTextBox.Name = ec.Name;
                        outputTextBox.Location = location;
                        outputTextBox.Size = size;
                        outputTextBox.Multiline = true;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(outputTextBox);
                                }

                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(outputTextBox);
                        }

                        outputTextBox.BringToFront();

                        field.FieldComponent = outputTextBox;
                        controlList.Add(outputTextBox);
                        break;

                    //Combox下拉框
                    case 6:
                        // Combo box drawn by the system. The same CustomerComboBox class is used
                        // for types 11 and 21, with a different DrawMode for type 11.
                        CustomerComboBox comboBox = new CustomerComboBox();
                        comboBox.Name = ec.Name;
                        comboBox.Visible = ec.Visible;
                        comboBox.Enabled = ec.CtrlEnable;
                        comboBox.Location = location;
                        comboBox.Size = size;
                        comboBox.DrawMode = DrawMode.Normal;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(comboBox);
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

                    //颜色选择按钮
                    case 8:
                        // Colour button. It is not added to controlList, so Cancel does not reset
                        // it.
                        CustomColorButton customColorButton = new CustomColorButton();
                        customColorButton.Name = ec.Name;
                        customColorButton.Visible = ec.Visible;
                        customColorButton.Enabled = ec.CtrlEnable;
                        customColorButton.Location = location;
                        customColorButton.Size = size;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(customColorButton);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(customColorButton);
                        }

                        customColorButton.BringToFront();
                        field.FieldComponent = customColorButton;
                        break;

                    //Label标签
                    case 10:
                        // Read-only caption that shows DisplayName inside a sunken border. It
                        // always goes on mainPanel, ignores TabPageIndex, and gets no
                        // FieldComponent.
                        Label label = new Label();
                        label.Visible = ec.Visible;
                        label.BorderStyle = BorderStyle.Fixed3D;
                        label.Name = ec.Name;
                        label.Text = ec.DisplayName;
                        label.AutoSize = false;
                        label.Size = size;
                        label.Location = location;
                        mainPanel.Controls.Add(label);
                        label.BringToFront();

                        break;

                    //单向选择的下拉框
                    case 11:

                        CustomerComboBox dropList = new CustomerComboBox();
                        dropList.Name = ec.Name;
                        dropList.Visible = ec.Visible;
                        dropList.Enabled = ec.CtrlEnable;
                        dropList.Location = location;
                        dropList.Size = size;
                        // OwnerDrawFixed means items are drawn by owner code instead of the
                        // system; this is the only difference from types 6 and 21.
                        dropList.DrawMode = DrawMode.OwnerDrawFixed;


                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(dropList);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(dropList);
                        }

                        dropList.BringToFront();
                        field.FieldComponent = dropList;
                        break;

                    //标签页
                    case 12:

                        // Creates a tab page and adds it to tabPageList only. It is not shown
                        // until a type-18 tab control adopts it.
                        TabPage tabPageForTabPageSwitchControl = new TabPage();
                        tabPageForTabPageSwitchControl.Name = ec.Name;
                        tabPageForTabPageSwitchControl.Size = size;
                        tabPageForTabPageSwitchControl.Location = location;
                        // TabPageIndex must hold a dot followed by an integer. For example,
                        // 'tabMain.2' gives TabIndex 1 and Tag 'tabMain'.
                        tabPageForTabPageSwitchControl.TabIndex = Convert.ToInt32(ec.TabPageIndex.Substring(ec.TabPageIndex.LastIndexOf('.') + 1)) - 1;
                        tabPageForTabPageSwitchControl.Tag = ec.TabPageIndex.Substring(0, ec.TabPageIndex.LastIndexOf('.'));
                        tabPageForTabPageSwitchControl.UseVisualStyleBackColor = true;

                        tabPageList.Add(tabPageForTabPageSwitchControl);
                        break;

                    //Groupbox状态
                    case 16:

                        // Group box captioned with the field Name. Later controls are not nested
                        // in it, and it is not brought to front, so controls added afterwards at
                        // the same place sit above it.
                        GroupBox groupBox = new GroupBox();
                        groupBox.Text = ec.Name;
                        groupBox.Visible = ec.Visible;
                        groupBox.Location = location;
                        groupBox.Size = size;
                        groupBox.Enabled = ec.CtrlEnable;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(groupBox);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(groupBox);
                        }

                        field.FieldComponent = groupBox;
                        break;

                    //标签页容器
                    case 18:
                        // Tab control that adopts tab pages whose Tag equals its Name and whose
                        // index matches an entry in TabPageInfo. Each adopted page takes its title
                        // from that entry.
                        TabControl tabControl = new TabControl();
                        tabControl.Name = ec.Name;
                        tabControl.Location = location;
                        tabControl.Size = size;
                        tabControl.Visible = ec.Visible;
                        tabControl.Enabled = ec.CtrlEnable;

                        foreach (TabPage tabPage in tabPageList)
                        {
                            foreach (CustomTabPageInfo tabInfo in ec.TabPageInfo)
                            {
                                // TabPageInfo indexes are one-based and page TabIndex values are
                                // zero-based, so entry 2 matches the page declared 'name.2'. Pages
                                // are added in tabPageList order.
                                if (tabPage.TabIndex == tabInfo.TabPageIndex - 1 && tabPage.Tag.Equals(tabControl.Name))
                                {
                                    tabPage.Text = tabInfo.TabPageTitle;
                                    tabControl.Controls.Add(tabPage);
                                }
                            }
                        }

                        tabControl.Visible = ec.Visible;

                        // A tab control can itself sit on an earlier tab page, by the same
                        // 'tag.index' rule.
                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(tabControl);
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

                    //文本块（富文本控件）
                    case 19:
                        // Rich text box. It is not in controlList, so Cancel leaves its text.
                        RichTextBox richTextBox = new RichTextBox();

                        richTextBox.Name = ec.Name;
                        richTextBox.Location = location;
                        richTextBox.Size = size;
                        richTextBox.Visible = ec.Visible;
                        richTextBox.Enabled = ec.CtrlEnable;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(richTextBox);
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

                    //日期选择控件
                    case 20:
                        // Date picker with the default format and value; Cancel does not reset it.
                        DateTimePicker dateTimePicker = new DateTimePicker();
                        dateTimePicker.Name = ec.Name;
                        dateTimePicker.Location = location;
                        dateTimePicker.Size = size;
                        dateTimePicker.Visible = ec.Visible;
                        dateTimePicker.Enabled = ec.CtrlEnable;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(dateTimePicker);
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

                    //数据源下拉框
                    case 21:
                        // Combo box with system drawing, set up the same way as type 6.
                        CustomerComboBox conditionDataSourceDropList = new CustomerComboBox();
                        conditionDataSourceDropList.Name = ec.Name;
                        conditionDataSourceDropList.Visible = ec.Visible;
                        conditionDataSourceDropList.Enabled = ec.CtrlEnable;
                        conditionDataSourceDropList.Location = location;
                        conditionDataSourceDropList.Size = size;
                        conditionDataSourceDropList.DrawMode = DrawMode.Normal;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(conditionDataSourceDropList);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(conditionDataSourceDropList);
                        }

                        conditionDataSourceDropList.BringToFront();
                        field.FieldComponent = conditionDataSourceDropList;
                        break;

                    //浏览器控件
                    case 22:
                        // Browser control. Enabled is not set for it, unlike the other field
                        // types.
                        WebBrowser webBrowser = new WebBrowser();
                        webBrowser.Name = ec.Name;
                        webBrowser.Location = location;
                        webBrowser.Size = size;
                        webBrowser.Visible = ec.Visible;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(webBrowser);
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
            }

            //NumericUpDown放在通用编辑框之后创建
            foreach (EventCondition ec in customEvent.Condition)
            {
                // Second pass: by now every field is in FieldDic and every tab page exists. So a
                // spin box can rely on any text box or sit on a page declared anywhere in the
                // list, and BringToFront puts it above the controls built before.
                SpinProperty spinProperty;
                switch (ec.DisplayType)
                {
                    case 7:

                        NumericUpDown spinEditControl = new NumericUpDown();
                        spinEditControl.TextAlign = HorizontalAlignment.Right;
                        spinEditControl.Name = ec.Name;
                        spinEditControl.Visible = ec.Visible;
                        spinEditControl.Enabled = ec.CtrlEnable;
                        spinEditControl.Location = new System.Drawing.Point(ec.Position.Upleft.X, ec.Position.Upleft.Y);
                        spinEditControl.Size = new System.Drawing.Size(ec.Position.Size.W, ec.Position.Size.H);

                        spinProperty = ec.SpinProperty;

                        if (ec.TabPageIndex != null)
                        {
                            foreach (TabPage tabPage in tabPageList)
                            {
                                string tempIndex = tabPage.Tag.ToString() + "." + Convert.ToString(tabPage.TabIndex);
                                if (tempIndex.Equals(ec.TabPageIndex))
                                {
                                    tabPage.Controls.Add(spinEditControl);
                                }
                            }
                        }
                        else
                        {
                            mainPanel.Controls.Add(spinEditControl);
                        }

                        spinEditControl.BringToFront();

                        //为了兼容其他地方调用此对话框未创建NumericUpDown的spinProperty根据allowNegative设置最小值  如外汇开仓
                        //否则的话根据spinProperty来设置数值的不变
                        if (spinProperty != null && spinProperty.AllowNegative)
                        {
                            // The int array gives the decimal's low, middle and high bits and its
                            // flags. All ones with the sign bit set is decimal.MinValue, which is
                            // used when negatives are allowed.
                            spinEditControl.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
                        }
                        else
                        {
                            // When there is no SpinProperty, or negatives are not allowed, the
                            // lower bound is zero.
                            spinEditControl.Minimum = new decimal(0);
                        }

                        // All ones with zero flags is decimal.MaxValue, so there is no practical
                        // upper limit.
                        spinEditControl.Maximum = new decimal(new int[] { -1, -1, -1, 0 });

                        // Links the spin box to the field registered under this name in the first
                        // pass. This happens only if that entry is still a type-7 field and not
                        // one that a duplicate name replaced.
                        if (eventInfo.FieldDic.ContainsKey(ec.Name))
                        {
                            InEventInfo.Field spinEditControlField = eventInfo.FieldDic[ec.Name];
                            if (spinEditControlField.DisplayType == 7)
                            {
                                spinEditControlField.FieldComponent = spinEditControl;
                            }
                        }

                        if (spinProperty != null)
                        {
                            // Type "0": the step follows the code typed into the text box named by
                            // RelyField, and DealSpinerRelyTextBox updates it. The map key is the
                            // field name, which equals that text box's Name.
                            if (spinProperty.Type == "0")
                            {
                                if (eventInfo.FieldDic.ContainsKey(spinProperty.RelyField))
                                {
                                    InEventInfo.Field textBoxUnderNumericUpDown = eventInfo.FieldDic[spinProperty.RelyField];
                                    // A later spin box that relies on the same field replaces the
                                    // earlier one in the map.
                                    numericUpDownDic[textBoxUnderNumericUpDown.FieldName] = spinEditControl;
                                }
                            }
                            else if (spinProperty.Type == "1")
                            {

                                // Type "1": a fixed step from Delta, with decimal places taken
                                // from its printed form. For example, 0.05 prints as "0.05", the
                                // dot is at 1 and the length is 4, giving 2 places. 5 has no dot
                                // and keeps 0 places.
                                double val = spinProperty.Delta;
                                spinEditControl.Increment = decimal.Parse(val.ToString());

                                Int32 valIndex = val.ToString().IndexOf(".");
                                if (valIndex != -1)
                                {
                                    Int32 dot = val.ToString().Length - valIndex - 1;
                                    spinEditControl.DecimalPlaces = dot;
                                }
                            }

                            //NumericUpDown或者set掉后编辑框的Control没有BackColor, ForeColor和Font属性，
                            //用管理器设置NumericUpDown局部变量的属性无效，只能动态设置controlList中的控件，
                            //在set时不是用管理器的属性而是动态设置
                            controlList.Add(spinEditControl);
                        }


                        break;
                }
            }
        }

        /// <summary>
        /// Adjusts the spin box linked to a text box. The step resets to 1, and if the text is a
        /// key in the price tick table, the step and decimal places come from its Tick.
        /// </summary>
        private void DealSpinerRelyTextBox(TextBox component)
        {
            //修改文本框后作出相应更改
            string text = component.Text;
            // The text box Name is the lookup key, matching the field name stored when the spin
            // box was built.
            string name = component.Name;

            if (numericUpDownDic.ContainsKey(name))
            {
                NumericUpDown numericUpDown = numericUpDownDic[name];
                // Resetting to 1 first means an unknown code leaves a step of 1, while
                // DecimalPlaces keeps whatever value it had.
                numericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 0 });
                if (XmlHandler.GetInstance4XML().GetPriceTick().ContainsKey(text))
                {
                    var ticker = XmlHandler.GetInstance4XML().GetPriceTick()[text];
                    double val = (double)ticker.Tick;
                    numericUpDown.Increment = decimal.Parse(val.ToString());

                    Int32 valIndex = val.ToString().IndexOf(".");
                    // Places are reset to 0 before counting, so a tick of 1 after a tick of 0.25
                    // shows no decimals. A tick of 0.25 prints as "0.25" and gives 2 places.
                    numericUpDown.DecimalPlaces = 0;
                    if (valIndex != -1)
                    {
                        Int32 dot = val.ToString().Length - valIndex - 1;
                        numericUpDown.DecimalPlaces = dot;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns whether the OK action may go ahead. With confirmation off it returns true
        /// without raising updateTablesEvent. Otherwise a Yes/No box shows ConfirmText: Yes raises
        /// the event and returns true, and No returns false.
        /// </summary>
        private Boolean checkOKConfirm()
        {
            #region 处理OKConfirm，如果该对话框的OK按钮存在事件确认功能，那就处理OKConfirm

            if (customEvent.IsOKConfirm)
            {
                string message = customEvent.ConfirmText;
                DialogResult result = MessageBox.Show(message, "提示", MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    // Checking oz first avoids invoking a null delegate when nobody has
                    // subscribed.
                    if (oz != null)
                    {
                        oz();
                    }
                    return true;
                }

                return false;
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Clears the Text of every control in controlList. Check boxes, combo boxes and other
        /// controls outside the list keep their state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (controlList != null && controlList.Count > 0)
            {
                foreach (var control in controlList)
                {
                    control.Text = "";
                }
            }
        }

        /// <summary>
        /// Returns Text for a TextBox or any type derived from it, and null for every other
        /// component.
        /// </summary>
        private object GetFieldValue(object component)
        {
            if (component is TextBox)
            {
                return ((TextBox)component).Text;
            }
            return null;
        }

        /// <summary>
        /// Asks the hosting tab control to show this panel's page by its index; PanelDTSTabControl
        /// and PanelDTSTabPage must both be set first.
        /// </summary>
        public void ShowPanel()
        {
            panelDTSTabControl.ShowTabPages(panelDTSTabPage.Index);
        }
        #endregion
    }
}
