/*
 * Builds an order-entry form at runtime from an XML-defined special in-event, then sends what the
 * user enters back out as that in-event. The constructor finds the event definition for the given
 * guid and calls init. init turns each condition into an input control, wires up-down spinners to
 * the fields they depend on, and lays labels, controls and an OK/cancel row into one flow panel.
 * Typing in a watched field, or setting it through SetFieldValue, changes that spinner's step from
 * price-tick or issue-master data. On OK, DealInEvent turns every field into a name-to-text map
 * and sends it either through DTSTools or through the dialog workspace's Lua dispatcher, depending
 * on the server run mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.BaseControl;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.CustomerControls
{
    /// <summary>
    /// A user control whose content depends only on the SpecialInEvent found for its guid. If no
    /// definition matches, init never runs, and the control stays an empty flow panel with no
    /// fields to send.
    /// </summary>
    public class PopupOrderEntryOrderEntryControl : UserControl
    {
        /// <summary>
        /// Holds one event to send: the portfolio, strategy and version ids after the system data
        /// handler has resolved them, the event id, and every input field keyed by condition name.
        /// </summary>
        public class InEventInfo
        {
            private string portfolioID = string.Empty;
            public string PortfolioID
            {
                get { return portfolioID; }
                set { portfolioID = value; }
            }

            private string strategyID = string.Empty;
            public string StrategyID
            {
                get { return strategyID; }
                set { strategyID = value; }
            }

            private string versionID = string.Empty;
            public string VersionID
            {
                get { return versionID; }
                set { versionID = value; }
            }

            private string eventID = string.Empty;
            public string EventID
            {
                get { return eventID; }
                set { eventID = value; }
            }

            /// <summary>
            /// Links one condition to the control created for it; DealInEvent and SetFieldValue
            /// read the control through this link.
            /// </summary>
            public class Field
            {
                private string fieldName = string.Empty;
                public string FieldName
                {
                    get { return fieldName; }
                    set { fieldName = value; }
                }

                /// <summary>
                /// Compared against FormControlType values to decide which control type
                /// FieldComponent holds and how to read or write it.
                /// </summary>
                private int displayType;
                public int DisplayType
                {
                    get { return displayType; }
                    set { displayType = value; }
                }

                /// <summary>
                /// Stays null for a display type that init has no case for. UpAndDownControl fields
                /// get their control only in init's second pass.
                /// </summary>
                private object fieldComponent;
                public object FieldComponent
                {
                    get { return fieldComponent; }
                    set { fieldComponent = value; }
                }
            }

            /// <summary>
            /// Keyed by condition name. A repeated name replaces the earlier entry, so only the
            /// last control with that name is ever sent.
            /// </summary>
            private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>();
            public Dictionary<string, Field> FieldDic
            {
                set { fieldDic = value; }
                get { return fieldDic; }
            }
        }

        /// <summary>
        /// init adds exactly one entry, so DealInEvent sends at most one event per OK click.
        /// </summary>
        private List<InEventInfo> inEventInfoList = new List<InEventInfo>();

        /// <summary>
        /// Set by the constructor before init runs. init returns early while it is null.
        /// </summary>
        private SpecialInEvent specialInEvent = null;

        /// <summary>
        /// Maps a rely field's name to the spinner whose step comes from that field's price tick
        /// (spin type "0"). There is one spinner per rely field, so a later spinner on the same
        /// field replaces an earlier one.
        /// </summary>
        private Dictionary<string,NumericUpDown> numericUpDownDic = new Dictionary<string,NumericUpDown>();

        /// <summary>
        /// Maps a rely field's name to the spinner whose step and starting value come from the
        /// issue master (spin type "2"). Like numericUpDownDic, it keeps one spinner per rely
        /// field.
        /// </summary>
        private Dictionary<string, NumericUpDown> QuantityNumericUpDownDic = new Dictionary<string,NumericUpDown>();

        public TextBox IssueCodeTxt
        {
            get { return issueCodeTxt; }
        }

        /// <summary>
        /// Both colors stay Color.Empty until SetLayoutSetting gives them "BuyColor" and
        /// "SellColor" values. Until then, a BuySell change sets the panel back color to
        /// Color.Empty.
        /// </summary>
        private Color buyColor = Color.Empty;

        private Color sellColor = Color.Empty;

        private string okButtonLabel = string.Empty;

        private TextBox issueCodeTxt = null;

        /// <summary>
        /// Created at construction so that SetLayoutSetting can relabel it, whether it runs before
        /// or after init has put it into the button row.
        /// </summary>
        private Button okButton = new Button();

        private string guid = string.Empty;

        private System.ComponentModel.IContainer components = null;

        private FlowLayoutPanel flowLayoutPanel;


        /// <summary>
        /// Looks for an event definition only when the guid has a system data handler. The key with
        /// the receiver-specific suffix is tried first, and the plain "PopupOrderEntryOrderEntry"
        /// key is the fallback.
        /// </summary>
        public PopupOrderEntryOrderEntryControl(string guid, string receiverObject)
        {
            InitializeComponent();
            this.guid = guid;
            
            if (BaseForm.GetSystemDataHandler(guid) != null)
            {
                // Keeps everything after the first 15 characters of receiverObject as the key
                // suffix. A receiverObject shorter than 15 characters makes Substring throw.
                string objectPropertyString = receiverObject.Substring(15, receiverObject.Length - 15);
                // The suffixed key wins when both keys exist, so one form can carry a general
                // definition and a definition for each receiver.
                if ((BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null) && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry" + objectPropertyString))
                {
                    this.specialInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry" + objectPropertyString];
                    this.init(); 
                }
                else if ((BaseForm.GetSingleXmlPart(guid).SpecialInEvent != null) && BaseForm.GetSingleXmlPart(guid).SpecialInEvent.ContainsKey("PopupOrderEntryOrderEntry"))
                {
                    this.specialInEvent = BaseForm.GetSingleXmlPart(guid).SpecialInEvent["PopupOrderEntryOrderEntry"];
                    this.init(); 
                }
            } 
        }

        /// <summary>
        /// Turns Enter into Tab for focused non-button controls, so Enter moves through the fields
        /// in flow order. Only grandchildren are scanned, which means the fields inside
        /// flowLayoutPanel. The buttons sit one level deeper, inside the button-row panel.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            foreach (Control control in this.Controls)
            {
                foreach (Control oneControl in control.Controls)
                {
                    // A Button is excluded so that Enter still clicks it rather than moving focus.
                    if ((oneControl.Focused) && (!(oneControl is Button)) && (keyData == Keys.Return))
                    { 
                        if (control is BaseTextBox)
                        {
                            (control as BaseTextBox).EnterKeyEvent();
                        }
                        // Returning the result for Tab instead of Return makes the base class move
                        // focus to the next control.
                        return base.ProcessDialogKey(Keys.Tab);
                    }
                }
            }
            return base.ProcessDialogKey(keyData);
        } 

        /// <summary>
        /// Returned by PanelHeight only when the flow panel holds no controls, that is, when init
        /// never ran.
        /// </summary>
        private int panelHeight = 0;

        public int PanelHeight
        {
            // The flow panel places its fields only as it lays them out at its width, so the
            // height is read from its last control, the button row, after such a layout.
            get
            {
                this.flowLayoutPanel.PerformLayout();
                return this.flowLayoutPanel.Controls.Count > 0 ? this.flowLayoutPanel.Controls[this.flowLayoutPanel.Controls.Count - 1].Bottom : panelHeight;
            }
            set { panelHeight = value; }
        }

        private void init()
        {
            // Both guards are needed: init reads ids through the system data handler and fields
            // from specialInEvent.
            if (BaseForm.GetSystemDataHandler(guid) == null)
            {
                return;
            }
            if (this.specialInEvent == null)
            {
                return;
            }
            // The raw ids in specialInEvent are mapped through the system data handler before
            // being stored, so DealInEvent sends the resolved ids.
            InEventInfo currInEvent = new InEventInfo();
            currInEvent.EventID = this.specialInEvent.EventID;

            currInEvent.PortfolioID = BaseForm.GetSystemDataHandler(guid).GetPortfolioID(this.specialInEvent.PortfolioID);
            currInEvent.StrategyID = BaseForm.GetSystemDataHandler(guid).GetStrategyID(this.specialInEvent.StrategyID);
            currInEvent.VersionID = BaseForm.GetSystemDataHandler(guid).GetVersionID(this.specialInEvent.VersionID);
            this.inEventInfoList.Add(currInEvent);

            // First pass: every condition gets a Field entry, so the rely-field lookups in the
            // second pass work whatever order the conditions come in. Up-down conditions get an
            // entry but no control yet.
            foreach (EventCondition condition in this.specialInEvent.Condition)
            {
                int tempDisplayType = condition.DisplayType;
                InEventInfo.Field field = new InEventInfo.Field();
                field.FieldName = condition.Name;
                // The field is stored before its control is built. A display type with no case
                // below therefore leaves a Field whose FieldComponent is null.
                currInEvent.FieldDic[field.FieldName] = field;
                field.DisplayType = tempDisplayType;
                switch (tempDisplayType)
                {
                    // The three numeric text boxes differ only in MaxLength and, for float and
                    // double, DigitAfterDecimalPoint (10, 38/7 and 308/16 here).
                    case (int)FormControlType.IntTextBox:
                        
                        CustomTextBox intTextBox = new CustomTextBox();
                        intTextBox.Name = condition.Name;
                        intTextBox.Visible = condition.Visible;
                        intTextBox.Enabled = condition.CtrlEnable;
                        intTextBox.MaxLength = 10;
                        intTextBox.Width = 100;
                        field.FieldComponent = intTextBox;
                        break;
                    case (int)FormControlType.FloatTextBox:
                        CustomTextBox floatTextBox = new CustomTextBox();
                        floatTextBox.Name = condition.Name;
                        floatTextBox.Visible = condition.Visible;
                        floatTextBox.Enabled = condition.CtrlEnable;
                        floatTextBox.MaxLength = 38;
                        floatTextBox.DigitAfterDecimalPoint = 7;
                        floatTextBox.Width = 100;
                        field.FieldComponent = floatTextBox;

                        break;
                    case (int)FormControlType.DoubleTextBox:
                        CustomTextBox doubleTextBox = new CustomTextBox();
                        doubleTextBox.Name = condition.Name;
                        doubleTextBox.Visible = condition.Visible;
                        doubleTextBox.Enabled = condition.CtrlEnable;
                        doubleTextBox.MaxLength = 308;
                        doubleTextBox.DigitAfterDecimalPoint = 16;
                        doubleTextBox.Width = 100;
                        field.FieldComponent = doubleTextBox;
                        break;
                    case (int)FormControlType.TextBox:
                        TextBox textBox = new BaseTextBox();
                        // The IssueCode text box is kept in issueCodeTxt so callers can reach it
                        // through IssueCodeTxt. Its KeyPress handler sends Enter to the OK button.
                        if (condition.Name == "IssueCode")
                        {
                            this.issueCodeTxt = textBox;
                            this.issueCodeTxt.KeyPress +=new KeyPressEventHandler(issueCodeTxt_KeyPress);
                        }
                        textBox.Visible = condition.Visible;
                        textBox.Enabled = condition.CtrlEnable;
                        textBox.Name = condition.Name;
                        textBox.Width = 100;
                        field.FieldComponent = textBox;
                        break;
                    case (int)FormControlType.CheckBox:
                        CheckBox checkBox = new CheckBox();
                        checkBox.Visible = condition.Visible;
                        checkBox.Enabled = condition.CtrlEnable;
                        checkBox.Name = condition.Name;
                        checkBox.AutoSize = true;
                        checkBox.Text = condition.DisplayName;
                        checkBox.Width = 100;
                        field.FieldComponent = checkBox;
                        break;
                    case (int)FormControlType.MultiLineTextBox:
                        TextBox multiLineTextBox = new BaseTextBox();
                        multiLineTextBox.Visible = condition.Visible;
                        multiLineTextBox.Enabled = condition.CtrlEnable;
                        multiLineTextBox.Name = condition.Name;
                        multiLineTextBox.Multiline = true;
                        multiLineTextBox.Width = 100;
                        field.FieldComponent = multiLineTextBox;
                        break;
                    case (int)FormControlType.NomalComboBox:
                        CustomerComboBox nomalComboBox = new CustomerComboBox(condition, (int)FormControlType.NomalComboBox, guid);                        
                        nomalComboBox.Name = condition.Name;
                        nomalComboBox.Visible = condition.Visible;
                        nomalComboBox.Enabled = condition.CtrlEnable;
                        nomalComboBox.DrawMode = DrawMode.Normal;
                        // Only the BuySell combo box recolors the panel when its selection
                        // changes.
                        if (condition.Name == "BuySell")
                        {
                            nomalComboBox.SelectedValueChanged += new EventHandler(cbbInput_SelectedValueChanged);
                        }
                        nomalComboBox.Width = 100;
                        field.FieldComponent = nomalComboBox;
                        break;
                    case (int)FormControlType.AssetComboBox:
                        CustomerComboBox assetDropDownListBox = new CustomerComboBox(condition, (int)FormControlType.AssetComboBox,guid);
                        assetDropDownListBox.Name = condition.Name;
                        assetDropDownListBox.Visible = condition.Visible;
                        assetDropDownListBox.Enabled = condition.CtrlEnable;
                        assetDropDownListBox.DrawMode = DrawMode.OwnerDrawFixed;
                        assetDropDownListBox.Width = 100;
                        field.FieldComponent = assetDropDownListBox;
                        break;

                }

            }

            // Second pass: builds spinners once all fields exist, so a spinner can attach to a
            // rely field declared after it.
            foreach (EventCondition condition in this.specialInEvent.Condition)
            {
                int tempDisplayType = condition.DisplayType;
                switch (tempDisplayType)
                {
                    case (int)FormControlType.UpAndDownControl:
                        NewNumericUpDown numericUpDown = new NewNumericUpDown();
                        numericUpDown.Width = 100;
                        numericUpDown.TextAlign = HorizontalAlignment.Right;
                        numericUpDown.Name = condition.Name;
                        numericUpDown.Enabled = condition.CtrlEnable;
                        SpinProperty spinProperty = condition.SpinProperty;
                        // new decimal(-1, -1, -1, true, 0) sets every bit of the 96-bit mantissa
                        // with a negative sign, so it equals decimal.MinValue. Without
                        // AllowNegative the floor is 0.
                        if (spinProperty.AllowNegative == true)
                        {
                            numericUpDown.Minimum = new decimal(-1, -1, -1, true, 0);
                        }
                        else
                        {
                            numericUpDown.Minimum = new decimal(0);
                        }

                        // All mantissa bits set with a positive sign equals decimal.MaxValue, so
                        // there is no upper limit in practice.
                        numericUpDown.Maximum = new decimal(-1,-1,-1,false,0); 

                        // Replaces the Field's null component from the first pass. The
                        // display-type check skips an entry that a later condition with the same
                        // name but another type has overwritten.
                        if (currInEvent.FieldDic.ContainsKey(condition.Name))
                        {
                            InEventInfo.Field field = currInEvent.FieldDic[condition.Name];
                            if (field.DisplayType == (int)FormControlType.UpAndDownControl)
                            {
                                field.FieldComponent = numericUpDown;
                            }
                        }

                        // Types "0" and "2" take their step from another field's value. Type "1"
                        // uses a fixed delta. Any other type keeps the NumericUpDown defaults
                        // apart from the limits set above.
                        if ((spinProperty.Type == "0") || (spinProperty.Type == "2"))
                        {
                            // If RelyField is null or names no condition, the spinner is not
                            // registered. It then keeps the default step and never reacts to other
                            // fields.
                            if ((spinProperty.RelyField != null) && (currInEvent.FieldDic.ContainsKey(spinProperty.RelyField)))
                            {

                                InEventInfo.Field relyField = currInEvent.FieldDic[spinProperty.RelyField];
                                switch (relyField.DisplayType)
                                {
                                    case (int)FormControlType.IntTextBox:
                                    case (int)FormControlType.FloatTextBox:
                                    case (int)FormControlType.DoubleTextBox:
                                    case (int)FormControlType.TextBox:
                                    case (int)FormControlType.MultiLineTextBox:
                                        (relyField.FieldComponent as TextBox).LostFocus += new EventHandler(this.TextBox_LostFocus);
                                        (relyField.FieldComponent as TextBox).TextChanged += new EventHandler(PopupOrderEntryOrderEntryControl_TextChanged);
                                        break;
                                    case (int)FormControlType.CheckBox:
                                        (relyField.FieldComponent as CheckBox).LostFocus += new EventHandler(this.CheckBox_LostFocus);
                                        break;
                                    case (int)FormControlType.NomalComboBox:
                                    case (int)FormControlType.AssetComboBox:
                                        (relyField.FieldComponent as ComboBox).LostFocus += new EventHandler(this.ComboBox_LostFocus);
                                        break;

                                }

                                // The spinner is keyed by the rely field's name, because
                                // DealSpinerRelyTextBox looks it up by the sender's Name, which
                                // init set to the condition name.
                                if (spinProperty.Type == "0")
                                {
                                    this.numericUpDownDic[relyField.FieldName] = numericUpDown as NumericUpDown;
                                }
                                else if (spinProperty.Type == "2")
                                {
                                    this.QuantityNumericUpDownDic[relyField.FieldName] = numericUpDown as NumericUpDown;
                                }

                            }
                        }
                        else if (spinProperty.Type == "1")
                        {
                            // The decimal places follow the text of the delta. For example, 0.25
                            // gives "0.25", the dot is at index 1, and 4 - 1 - 1 = 2 places. A
                            // whole delta such as 5 keeps the default places.
                            double tempDelta = spinProperty.Delta;
                            numericUpDown.Increment = decimal.Parse(tempDelta.ToString());
                            int index = tempDelta.ToString().IndexOf(".");
                            if (index != -1)
                            {
                                int decimalPlaces = tempDelta.ToString().Length - index -1;
                                numericUpDown.DecimalPlaces = decimalPlaces;
                            }
                        }
                        break;

                }
            }

            // Third pass: adds each condition's label, if it has a display name, and then its
            // control, so the flow order is the condition order. The label copies the condition's
            // Visible flag, so a hidden field hides its caption too.
            foreach (EventCondition condition in this.specialInEvent.Condition)
            {
                if (condition.DisplayName != null)
                {
                    Label label = new Label();
                    label.AutoSize = true;
                    label.Visible = condition.Visible;
                    label.Text = condition.DisplayName;
                    label.Dock = DockStyle.Left;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    this.flowLayoutPanel.Controls.Add(label);
                }

                // Only the last Field for a repeated name is in FieldDic, so each repeat adds that
                // same control again.
                if (currInEvent.FieldDic.ContainsKey(condition.Name))
                {
                    InEventInfo.Field field = currInEvent.FieldDic[condition.Name];
                    Control controlByFiled = ((Control)field.FieldComponent);
                    this.flowLayoutPanel.Controls.Add(controlByFiled);
                }
               
            }
            {
                // The button row goes last. PanelHeight reads the bottom of this row as the
                // content height.
                FlowLayoutPanel okCancelpanel = new FlowLayoutPanel();
                okCancelpanel.Padding = new Padding(20, 5, 20, 20);
                this.okButton.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                this.okButton.Size = new System.Drawing.Size(50, 23);
                this.okButton.Text = "下单";
                this.okButton.Click += new EventHandler(this.okButton_Click);
                okCancelpanel.Controls.Add(this.okButton);
                {
                    Button cancelButton = new Button();
                    cancelButton.BackColor = System.Windows.Forms.Control.DefaultBackColor;
                    cancelButton.Size = new System.Drawing.Size(50, 23);
                    cancelButton.Text = "取消";
                    cancelButton.Click += new EventHandler(cancelButton_Click);
                    okCancelpanel.Controls.Add(cancelButton);
                }
                // Sized to this control's width at init time, which makes the flow panel wrap the
                // row below the fields.
                okCancelpanel.Size = new System.Drawing.Size(this.Size.Width, 50);
                this.flowLayoutPanel.Controls.Add(okCancelpanel);
            }
        }
      
        /// <summary>
        /// Reacts on every edit of a rely text box. The spinner's step therefore follows the text
        /// as it is typed, not only when focus leaves.
        /// </summary>
        void PopupOrderEntryOrderEntryControl_TextChanged(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox component = (TextBox)sender;
                DealSpinerRelyTextBox(component);
            }
        }

        /// <summary>
        /// Enter in the issue-code box moves focus to the OK button.
        /// </summary>
        void issueCodeTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Return)
            {
                okButton.Focus();
            }
        }

        /// <summary>
        /// Recolors the panel from the BuySell value: "1" gives sellColor and "3" gives buyColor.
        /// Other values, or a null SelectedValue, leave the current color.
        /// </summary>
        private void cbbInput_SelectedValueChanged(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                ComboBox component = (ComboBox)sender;
                if (component.SelectedValue != null)
                {
                    string buyOrSell = component.SelectedValue.ToString();
                    switch (buyOrSell)
                    {
                        case "1":
                            this.flowLayoutPanel.BackColor = sellColor;
                            break;
                        case "3":
                            this.flowLayoutPanel.BackColor = buyColor;
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Closes the hosting form, if any, without sending anything. Focus then goes back to the
        /// main form when a system data handler exists.
        /// </summary>
        void cancelButton_Click(object sender, EventArgs e)
        {
            if (this.ParentForm != null)
            {
                this.ParentForm.Close();
            } 
            if (BaseForm.GetSystemDataHandler(guid)!=null)
            {
                BaseForm.GetSystemDataHandler(guid).MainFormInstance.Focus();
            } 
        }

        /// <summary>
        /// Sends the event only when confirmation passes and the control is hosted in a form, then
        /// closes that form. The dialog workspace form gets focus either way, so a declined
        /// confirmation also moves focus away.
        /// </summary>
        void okButton_Click(object sender, EventArgs e)
        {
            if (this.checkOKConfirm() && (this.ParentForm != null))
            {
                this.DealInEvent();
                this.ParentForm.Close();
            }  
            if (BaseForm.GetDialogWorkSpace(guid)!=null)
            {
                BaseForm.GetDialogWorkSpace(guid).FormInstance.Focus();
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
        /// Reconfigures the dependent spinner when the user leaves a rely text box, like the
        /// TextChanged handler does.
        /// </summary>
        private void TextBox_LostFocus(object sender, EventArgs e)
        {
            if (sender is TextBox)
            {
                TextBox component = (TextBox)sender;
                DealSpinerRelyTextBox(component);
            }
        }

        /// <summary>
        /// Uses the text box's Name as the rely-field key and its Text as the lookup value. It
        /// reconfigures the price spinner from the price-tick table and the quantity spinner from
        /// the issue master. Both can apply when one field is the rely field for both kinds.
        /// </summary>
        private void DealSpinerRelyTextBox(TextBox component)
        {
            if (BaseForm.GetSystemDataHandler(guid)!=null)
            {
                string fieldValue = component.Text;
                string fieldName = component.Name;
                if (this.numericUpDownDic.ContainsKey(fieldName))
                {
                    NumericUpDown updown = this.numericUpDownDic[fieldName];

                    // The step is reset to 1 before the lookup, so a value with no price tick does
                    // not keep the previous code's tick. DecimalPlaces is left as it was in that
                    // case.
                    updown.Increment = new decimal(1);
                    Dictionary<string, PriceTick> priceTicks = BaseForm.GetXmlHandler(guid).GetPriceTick();
                    if ((priceTicks != null) && priceTicks.ContainsKey(fieldValue))
                    {
                        PriceTick tick = (BaseForm.GetXmlHandler(guid).GetPriceTick())[fieldValue];
                        decimal tickValue = tick.Tick;
                        updown.Increment = tickValue;
                        // The places come from the decimal's text, and that text keeps trailing
                        // zeros. For example, a tick of 0.50m prints as "0.50" and gives 2 places,
                        // while a tick of 5m gives 0 places.
                        int index = tickValue.ToString().IndexOf(".");
                        updown.DecimalPlaces = 0;
                        if (index != -1)
                        {
                            int decimalPlaces = tickValue.ToString().Length - index - 1;
                            updown.DecimalPlaces = decimalPlaces;
                        }

                    }

                }
                // A quantity spinner is reset to a step of 1 and 0 places before the lookup. An
                // issue code missing from the issue master therefore leaves that default, and
                // Value is not changed.
                if (this.QuantityNumericUpDownDic.ContainsKey(fieldName))
                {
                    NumericUpDown updown = this.QuantityNumericUpDownDic[fieldName];

                    updown.Increment = new decimal(1);
                    updown.DecimalPlaces = 0;
                    Dictionary<string, PriceTick> issueMaster = BaseForm.GetXmlHandler(guid).GetIssueMaster();
                    if ((issueMaster != null) && (issueMaster.Count > 0))
                    {
                        if (issueMaster.ContainsKey(fieldValue))
                        {
                            string productCode = issueMaster[fieldValue].ProductCode;
                            string marketCode = issueMaster[fieldValue].MarketCode;
                            string underlyingAssetCode = issueMaster[fieldValue].UnderlyingAssetCode;
                            // For product code "21" with market code "4", "5" or "6", the
                            // underlying asset code is replaced by "*". All such issues then share
                            // one key.
                            if (productCode == "21")
                            {
                                if (marketCode == "4" || marketCode == "5" || marketCode == "6")
                                {
                                    underlyingAssetCode = "*";
                                }
                            }
                            // For example, product "02", market "2" and underlying "01" give
                            // "02-2-01", so the spinner gets a step of 10 and starts at 10. A key
                            // with no case keeps a step of 1 and the current value.
                            string key = productCode + "-" + marketCode + "-" + underlyingAssetCode;
                            switch (key)
                            {
                                case "10-1-0":
                                case "10-2-0":
                                case "02-1-0":
                                case "02-2-0":
                                case "03-1-0":
                                case "03-2-0":
                                    updown.Increment = new decimal(100);
                                    updown.Value = new decimal(100);
                                    break;
                                case "21-4-*":
                                case "21-5-*":
                                case "21-6-*":
                                case "31-3-1":
                                case "02-1-01":
                                    updown.Increment = new decimal(1);
                                    updown.Value = new decimal(1);
                                    break;
                                case "02-2-01":
                                    updown.Increment = new decimal(10);
                                    updown.Value = new decimal(10);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once when the event needs no confirmation. Otherwise it asks a Yes/No
        /// question with the event's ConfirmText, and only Yes returns true.
        /// </summary>
        private bool checkOKConfirm()
        {
            if (this.specialInEvent.IsOKConfirm)
            {
                string msgString = this.specialInEvent.ConfirmText;
                DialogResult result = BaseMessageBox .Show(this.ParentForm,msgString, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// This sends one event per InEventInfo. The fields become a name-to-text map, a CheckBox
        /// as "1" or "0", and an unknown type is sent as an empty string.
        /// </summary>
        public void DealInEvent()
        {
            if ((this.inEventInfoList != null) && (this.inEventInfoList.Count>0))
            {
                foreach (InEventInfo inEvent in this.inEventInfoList)
                {
                    // A new map is made for each event, so values from one event never leak into
                    // another.
                    Dictionary<string, string> s4DataDic = new Dictionary<string, string>();
                    if ((inEvent.FieldDic != null) && (inEvent.FieldDic.Count > 0))
                    {
                        foreach (InEventInfo.Field field in inEvent.FieldDic.Values)
                        {
                            string value = string.Empty;
                            switch (field.DisplayType)
                            {
                                case (int)FormControlType.IntTextBox:
                                case (int)FormControlType.FloatTextBox:
                                case (int)FormControlType.DoubleTextBox:
                                case (int)FormControlType.TextBox:
                                case (int)FormControlType.MultiLineTextBox:
                                    value = (field.FieldComponent as TextBox).Text;
                                    break;
                                case (int)FormControlType.NomalComboBox:
                                case (int)FormControlType.AssetComboBox:
                                    value = (field.FieldComponent as CustomerComboBox).getValueDependText();
                                    break;  
                                case (int)FormControlType.CheckBox:
                                    value = (field.FieldComponent as CheckBox).Checked ? "1" : "0";
                                    break;
                                case (int)FormControlType.UpAndDownControl:
                                    // A spinner is sent as the text of its decimal Value, so a
                                    // value of 0.50 with two places is sent as "0.50".
                                    value = (field.FieldComponent as NumericUpDown).Value.ToString();
                                    break;

                            }
                            s4DataDic[field.FieldName] = value;
                        }
                    }

                    // In DTSServerRunSS mode the resolved portfolio, strategy and version ids go
                    // with the event through DTSTools. In every other mode only the event id and
                    // the field map go to the Lua dispatcher.
                    if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS)
                    {
                        StrategyMonitor.SMGui.Utils.DTSTools.DealInEvent(inEvent.PortfolioID, inEvent.StrategyID, inEvent.VersionID,inEvent.EventID , s4DataDic);
                    }
                    else
                    {
                        BaseForm.GetDialogWorkSpace(guid).LuaDataDispatcher.SendInEvent(inEvent.EventID, s4DataDic);
                    }
                }
            }
        }

        /// <summary>
        /// Gives the Text of a TextBox and null for any other component.
        /// </summary>
        private object GetFieldValue(object component)
        {
            if (component is TextBox)
            {
                return (component as TextBox).Text;
            }
            return null;
        }

   

        /// <summary>
        /// Writes a value into every event's field with that name and converts it by control type.
        /// Fields that are not text boxes, combo boxes or spinners are left as they are. A name
        /// with no field does nothing.
        /// </summary>
        public void SetFieldValue(string fieldName, string fieldValue)
        {
            if (this.inEventInfoList != null && this.inEventInfoList.Count > 0)
            {
                foreach (InEventInfo inEventInfo in this.inEventInfoList)
                {
                    if (inEventInfo.FieldDic.ContainsKey(fieldName))
                    {
                        InEventInfo.Field infoField = (InEventInfo.Field)inEventInfo.FieldDic[fieldName];
                        object uiControl = infoField.FieldComponent;
                        if (uiControl is TextBox)
                        {
                            ((TextBox)uiControl).Text = fieldValue;
                            // IssueCode gets an explicit spinner refresh, so dependent spinners
                            // follow a code that is set from outside the form.
                            if (fieldName == "IssueCode")
                            {
                                DealSpinerRelyTextBox((TextBox)uiControl);
                            }
                        }
                        else if (uiControl is ComboBox)
                        {
                            ((ComboBox)uiControl).SelectedValue = fieldValue;
                            // The panel color is set directly from the value, in the same mapping
                            // as cbbInput_SelectedValueChanged.
                            if (fieldName == "BuySell")
                            {
                                switch (fieldValue)
                                {
                                    case "1":
                                        this.flowLayoutPanel.BackColor = this.sellColor;
                                        break;
                                    case "3":
                                        this.flowLayoutPanel.BackColor = this.buyColor;
                                        break;
                                }
                            }
                        }
                        else if (uiControl is NumericUpDown)
                        {
                            // Text that does not parse becomes 0. A value outside the spinner's
                            // range, such as "-5" when negatives are not allowed, makes Value
                            // throw; the exception is swallowed and the old value stays.
                            decimal decimalValue = 0;
                            decimal.TryParse(fieldValue, out decimalValue);
                            try
                            {
                                ((NumericUpDown)uiControl).Value = decimalValue;
                            }
                            catch { }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Applies only the "BuyColor", "SellColor" and "OKButtonLabel" entries; all other fields
        /// are ignored. When called after init, it overrides the default OK button text set there.
        /// </summary>
        public void SetLayoutSetting(Dictionary<string, LayoutSettingField> layoutSetting)
        {
            if (layoutSetting != null)
            {
                foreach (LayoutSettingField param in layoutSetting.Values)
                {
                    string fieldCvt = param.Field;
                    if (fieldCvt == "BuyColor")
                    {
                        // An entry whose Param is missing or is not a Color is skipped, and the
                        // existing color stays.
                        if ((param.Param == null) || !(param.Param is Color))
                        {
                            continue;
                        }
                        this.buyColor = (Color)(param.Param);
                        continue;
                    }

                    if (fieldCvt == "SellColor")
                    {
                        if ((param.Param == null) || !(param.Param is Color))
                        {
                            continue;
                        }
                        this.sellColor = (Color)(param.Param);
                        continue;
                    }

                    if (fieldCvt == "OKButtonLabel")
                    {
                        // A null Param makes the OK button text empty rather than keeping the old
                        // label.
                        string buttonLabel = param.Param == null ? string.Empty : param.Param.ToString();
                        this.okButton.Text = buttonLabel;
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, if one exists, before the base control releases its
        /// child controls.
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
        /// Creates the single flow panel that fills the control. init adds every runtime field to
        /// this panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(225, 238);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // PopupOrderEntryOrderEntryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "PopupOrderEntryOrderEntryControl";
            this.Size = new System.Drawing.Size(225, 238);
            this.ResumeLayout(false);
        }
    }
}
