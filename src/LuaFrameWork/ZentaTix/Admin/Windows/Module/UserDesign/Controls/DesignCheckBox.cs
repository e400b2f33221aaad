/*
 * Design-time checkbox for a form designer, created either blank with defaults or from an
 * EventCondition read from the customer's XML definition. Loading copies each property from the
 * condition and sets whether the property grid may edit it. Assigning a different Class_class
 * looks up the old and new style XML and passes them to ChangeStyleClass. That method reloads what
 * the old style covered from the control's own Condition element and unlocks it, then applies and
 * locks the new style's values. WriteXmlNode writes the properties into that Condition element,
 * leaving out those the current style supplies, and Paint draws a preview glyph with its text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using System.Reflection;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml;

using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using DataObjUtility = ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using Language = StrategyStudio.UserDesign.Language;
namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// 表示 CheckBox Control
    /// </summary>
    [Serializable]
    public class DesignCheckBox : DesignControl
    {
        /// <summary>
        /// Defaults for a newly created checkbox: the localized checkbox string serves as both text
        /// and name, the size is 85 by 19, and DisplayType starts at 4. This constructor sets no
        /// XML node itself, and WriteXmlNode creates a Condition element when none exists.
        /// </summary>
        public DesignCheckBox()
            : base()
        {
            this.Text = Language.Strings.CheckBox;
            this.Size = new System.Drawing.Size(85, 19);
            this.Name = Language.Strings.CheckBox;
            // ControlTypeName copies Name after Name is assigned on the line above, so swapping
            // these two lines would give it the previous name.
            this.ControlTypeName = Name;
            this.DisplayType = 4;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.hasRelationControl = true;
        }

        /// <summary>
        /// 构造函数，读取客户定义xml文件相关内容
        /// </summary>
        public DesignCheckBox(EventCondition eventCondition)
            : this()
        {
            // The node fields are taken from the condition so that WriteXmlNode updates the loaded
            // Condition element instead of creating a new one. initCheckBox runs last because it
            // reads the eventCondition stored here.
            this.SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            this.initCheckBox();

        }

        /// <summary>
        /// 从XML文件取对象CheckBox
        /// </summary>
        private void initCheckBox()
        {
            // Class_class is assigned first, which can run ChangeStyleClass and lock properties
            // that the style defines. The steps after it reassign many of those properties and
            // their read-only flags from the condition, so for those properties the condition's
            // settings win.
            this.Class_class = this.eventCondition.Class_class;
            this.DisplayType = this.eventCondition.DisplayType;
            this.InitBaseProperty(this.eventCondition);
            // One flag can govern several properties: the condition's Position flag locks both
            // Size and Location, and its Font flag below locks both Font and ForeColor.
            bool isPositionReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isPositionReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", isPositionReadOnly);
            bool isFontReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", isFontReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isFontReadOnly);
            this.Visible = this.eventCondition.Visible;

            bool isVisibleReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isVisibleReadOnly);

            this.outEventField = this.eventCondition.OutEventField;
            bool isOutEventFieldReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "OutEventField");
            DTSTools.SetAttributeReadOnly(this, "OutEventField", isOutEventFieldReadOnly);

            // Stored straight into the inherited field rather than through a property; its grid
            // lock is looked up and applied under the name ExecuteLua.
            this.executeLua = this.eventCondition.ExecuteLua;
            bool isExecuteLuaReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isExecuteLuaReadOnly);

            // A condition without a CheckBoxProperty keeps the instance created by the field
            // initializer, so checkBoxProperty stays non-null for WriteXmlNode.
            if (eventCondition.CheckBoxProperty != null)
            {
                this.checkBoxProperty = eventCondition.CheckBoxProperty;
            }

            bool isCheckBoxPropertyReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "CheckBoxProperty");
            DTSTools.SetAttributeReadOnly(this, "CheckBoxProperty", isCheckBoxPropertyReadOnly);

            this.value = eventCondition.Value;

            bool isValueReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Value");
            DTSTools.SetAttributeReadOnly(this, "Value", isValueReadOnly);

            this.CtrlEnable = eventCondition.CtrlEnable;            
            bool isCtrlEnableReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isCtrlEnableReadOnly);

            // Text comes from the condition's Label display name; its lock is looked up under
            // DisplayName but applied to the Text property.
            this.Text = eventCondition.Label.DisplayName;
            bool isTextReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "DisplayName");
            DTSTools.SetAttributeReadOnly(this, "Text", isTextReadOnly);
        }

        /// <summary>
        /// Set only by the EventCondition constructor; controls made with the default constructor
        /// leave it null and never run initCheckBox.
        /// </summary>
        private EventCondition eventCondition;
        /// <summary>
        /// Null until loaded or set. WriteXmlNode writes it into the Condition's Value element
        /// unless the current style supplies Value.
        /// </summary>
        string value = null;

        /// <summary>
        /// 获取或设置控件的值。
        /// </summary>
        [Description("控件的值")]
        [DisplayNameArributes("Value")]
        [CategoryAttributes("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Null by default. It is written to the OutEventField element on save, and
        /// ChangeStyleClass overwrites it when a style defines OutEventField.
        /// </summary>
        String outEventField = null;
        /// <summary>
        /// click事件，需要将结果集向下传递
        /// </summary>	
        [ReadOnly(false), Description("Out事件的Field"), Browsable(true), DisplayName("OutEventField"), CategoryAttributes("Appearance")]
        public string OutEventField
        {
            get
            {
                return this.outEventField;
            }
            set
            {
                this.outEventField = value;
            }
        }

        /// <summary>
        /// Starts as a fresh instance, so it is non-null after construction unless the setter is
        /// given null. ChangeStyleClass copies style values into this same instance rather than
        /// replacing it.
        /// </summary>
        private CheckBoxProperty checkBoxProperty = new CheckBoxProperty();

        [Description("CheckBox属性设置"), Browsable(true), DisplayName("CheckBoxProperty"), CategoryAttributes("Appearance"), TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(false)]
        public CheckBoxProperty CheckBoxProperty
        {
            get
            {
                return this.checkBoxProperty;
            }
            set
            {
                this.checkBoxProperty = value;
            }
        }

        /// <summary>
        /// 获取尺寸模式。
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            // Always reports AutoSize, and there is no setter, so this control's size mode cannot
            // be changed.
            get { return SizeStyle.AutoSize; }
        }

        [ReadOnly(false)]
        public override Size PreferredSize
        {
            get
            {
                // Grows the base size by 4 in height, then widens it by the new height so a square
                // sits beside the text. For example, a base of 60 by 15 becomes 79 by 19.
                Size size = base.PreferredSize;
                size.Height += 4;
                size.Width += size.Height;

                return size;
            }
        }

        /// <summary>
        /// Empty by default; the setter resolves both the current and the new name to style nodes
        /// before replacing it.
        /// </summary>
        protected string class_class = String.Empty;
        /// <summary>
        /// 获取和设置对象的样式名称。
        /// </summary>
        [ReadOnly(false), Description("样式名称"), Browsable(true), DisplayName("Class"), Category("Appearance"), TypeConverter(typeof(DataObjUtility.StyleContentConverter))]
        public string Class_class
        {
            get { return this.class_class; }
            set
            {
                // Assigning the same name does nothing, so styles are reapplied only on an actual
                // change.
                if (this.class_class != value)
                {
                    // Both lookups happen before the field changes, so ChangeStyleClass receives
                    // the old style node and the new one in that order. Either may be null, which
                    // makes ChangeStyleClass skip that pass.
                    XmlNode oldNode = Tools.AppendStyleToXml(this.class_class);
                    XmlNode newNode = Tools.AppendStyleToXml(value);

                    ChangeStyleClass(oldNode, newNode);
                    this.class_class = value;
                }
            }
        }

        /// <summary>
        /// 回调CheckBox的属性，在这里主要控制控件外观等。
        /// </summary>
        /// <param name="g">传递过来的GDI画图面板</param>
        /// <param name="bounds">当前面板画图的矩形</param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            //控件是否支持视觉样式
            if (VisualStyleRenderer.IsSupported)
            {
                // 恢复默认背景色
                {
                    // With visual styles, a back colour of exactly 212, 208, 200 is replaced by
                    // SystemColors.Control through base.BackColor; any other colour is left alone.
                    Color c = this.BackColor;
                    if (c.ToArgb() == Color.FromArgb(212, 208, 200).ToArgb())
                    {
                        base.BackColor = SystemColors.Control;
                    }
                }

                // 计算绘图区域
                int offset = (bounds.Height - 13) / 2;
                // The offset is (Height − 13) / 2 with integer division, and it moves the glyph
                // right and down by the same amount. For a height of 19 it is 3, so the glyph is
                // placed at X+3, Y+3.
                Point textPoint = bounds.Location;
                textPoint.Offset(offset, offset);

                // 计算文字区域
                Rectangle textBounds = bounds;
                // The text rectangle drops a square as wide as the height from its left side.
                // Bounds of 79 by 19 give text starting at X+19 with width 60, matching the width
                // PreferredSize adds.
                textBounds.X += textBounds.Height;
                textBounds.Width -= textBounds.Height;

                // 绘制Windows 样式 CheckBox
                CheckBoxRenderer.DrawCheckBox(g, textPoint, textBounds, this.Text, this.Font, false, CheckBoxState.UncheckedNormal);
                // The glyph is always drawn unchecked and in its normal state, whatever Value
                // holds. Returning here keeps the classic drawing below from also running.
                return;
            }

            {
                // In the classic branch, it is a back colour of exactly 235, 233, 237 that is
                // reset to SystemColors.Control.
                Color c = this.BackColor;
                if (c.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }
            }

            // 控件左边缘距离
            int offset_x = (bounds.Width - 15) / 2;

            // 设置文本对齐样式
            StringFormat format = new StringFormat();
            // Text is aligned to the top-left of the whole bounds, so in this branch it is not
            // moved past the box glyph.
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            // 绘制文字
            g.DrawString(this.Text,
                this.Font,
                new SolidBrush(this.ForeColor),
                bounds, format);

            // 计算选择框绘制区域
            Rectangle r = bounds;
            // The box rectangle keeps the size of bounds but starts (Width − 15) / 2 further
            // right; for a width of 79 that is 32 pixels. The box is drawn after the text, on top
            // of it.
            r.X += offset_x;

            // 绘制Window经典样式CheckBox
            ControlPaint.DrawCheckBox(g, r, ButtonState.Normal);

        }

        /// <summary>
        /// 保存客户定义XML文件
        /// </summary>
        public override void WriteXmlNode()
        {
            // New elements below are created in the XmlDoc of the XmlHandler instance returned
            // here.
            XmlHandler xh = XmlHandler.GetInstance4XML();

            // A control without a node gets a new Condition element and a matching tree node; the
            // element is not attached to any parent here.
            if (this.an == null)
            {
                this.an = xh.XmlDoc.CreateElement("Condition");

                this.objectTreeNode = new CustomTreeNode("Condition");
                this.objectTreeNode.XmlNode = this.an;
            }

            // Child tree nodes from an earlier save are cleared before base.WriteXmlNode runs, so
            // each save starts from an empty set of children.
            this.objectTreeNode.Nodes.Clear();

            base.WriteXmlNode();

            XmlNode cxn = null;

            // The class element is written when a class name is set. It is also written when the
            // element already exists, so clearing the name overwrites the stored value with an
            // empty one.
            if ((this.Class_class != null && this.Class_class != "") || xh.HasXmlNode(this.an, "class"))
            {
                cxn = xh.GetXmlNode(this.an, "class");
                cxn.InnerText = this.Class_class;
            }

            // Style node for the current class. When it is null, every property below is written.
            // Otherwise each element the style already contains (Label, Value, OutEventField,
            // CheckBoxProperty) is left out of the Condition.
            XmlNode styleXmlNode = SMUtility.Tools.AppendStyleToXml(this.Class_class);

            // A related control is saved, as a child of this Condition, only when it is a
            // DesignLabelRelation not marked for deletion.
            if (this.relationControl != null && this.relationControl is ZentaTix.Admin.Windows.Module.UserDesign.Controls.DesignLabelRelation && this.relationControl.ControlState != ControlStates.Delete)
            {
                // The label copies this checkbox's text unless the style defines Label; in that
                // case it gets the style's Label node instead.
                if ((styleXmlNode == null) || (!xh.HasXmlNode(styleXmlNode, "Label")))
                {
                    this.relationControl.Text = this.Text;
                }

                if (styleXmlNode != null && xh.HasXmlNode(styleXmlNode, "Label"))
                {
                    XmlNode oct = xh.GetXmlNode(styleXmlNode, "Label");
                    this.relationControl.StyleObjectXmlNode = oct;
                }
                this.relationControl.WriteXmlNode();
                // Appended only when it is not already a child of this Condition, so saving twice
                // does not add it twice. XmlNode.AppendChild moves a node that sits under another
                // parent.
                if ((this.relationControl.ObjectXmlNode.ParentNode == null) || (!this.relationControl.ObjectXmlNode.ParentNode.Equals(this.an)))
                {
                    this.an.AppendChild(this.relationControl.ObjectXmlNode);
                }
            }

            // Value and OutEventField are written as element text under this Condition, each only
            // when the style does not define that element.
            if ((styleXmlNode == null) || (!xh.HasXmlNode(styleXmlNode, "Value")))
            {
                cxn = xh.GetXmlNode(this.an, "Value");
                cxn.InnerText = this.value;
            }

            if ((styleXmlNode == null) || (!xh.HasXmlNode(styleXmlNode, "OutEventField")))
            {
                cxn = xh.GetXmlNode(this.an, "OutEventField");
                cxn.InnerText = this.outEventField;
            }

            if ((styleXmlNode == null) || (!xh.HasXmlNode(styleXmlNode, "CheckBoxProperty")))
            {
                // CheckBoxProperty writes its own node first; that node is then attached with the
                // same check as the label.
                this.checkBoxProperty.WriteXmlNode();
                if ((this.checkBoxProperty.ObjectXmlNode.ParentNode == null) || (!this.checkBoxProperty.ObjectXmlNode.ParentNode.Equals(this.an)))
                {
                    this.an.AppendChild(this.checkBoxProperty.ObjectXmlNode);
                }
            }
        }

        public override void ReadSubXmlNode()
        {
            // Only shows a modal information message box; no XML is read and the control is left
            // as it was.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override void SetDefaultValue(object objParam)
        {
            // objParam is not used here; only the same information message box is shown.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override void ReadStyleXmlNode()
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 客户在工具条中修改Class属性时，根据Style的变化修改控件显示Style相关属性
        /// </summary>
        /// <param name="oldXmlNode"></param>
        /// <param name="newXmlNode"></param>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            // Runs two passes. First, properties the old style defined are reloaded from this
            // control's own Condition element and made editable. Then properties the new style
            // defines are taken from the style node itself and locked. A property named in both
            // ends with the new style's value, locked.
            XmlHandler xh = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                // Ensures a Condition element exists so the lookups below have a parent to search;
                // the new element is not attached anywhere here.
                if (this.an == null)
                {
                    this.an = xh.XmlDoc.CreateElement("Condition");
                }
                XmlNode conditionNode;
                foreach (XmlNode subNode in oldXmlNode.ChildNodes)
                {
                    if (subNode != null)
                    {
                        // Element names are compared upper-cased, so Font, font and FONT all
                        // select the same case.
                        string tempName = subNode.Name.ToUpper();
                        string tempValue = subNode.InnerText.Trim();
                        if (tempValue.StartsWith("\n"))
                        {
                            tempValue = tempValue.Substring(1); //去除样式中的换行
                        }
                        switch (tempName)
                        {
                            // A CheckBoxProperty built from the Condition's element supplies four
                            // values, which are copied into the existing instance. The grid and
                            // WriteXmlNode therefore keep the same object.
                            case "CHECKBOXPROPERTY":
                                {
                                    CustomTreeNode cn1 = new CustomTreeNode("CheckBoxProperty");
                                    conditionNode = xh.GetXmlNode(this.an, "CheckBoxProperty");
                                    CheckBoxProperty cp = new CheckBoxProperty(conditionNode, cn1);
                                    if (cp != null)
                                    {
                                        this.checkBoxProperty.TrueValue = cp.TrueValue;
                                        this.checkBoxProperty.FalseValue = cp.FalseValue;
                                        this.checkBoxProperty.TableFilter = cp.TableFilter;
                                        this.checkBoxProperty.TableScope = cp.TableScope;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "CheckBoxProperty", false);
                                    break;
                                }
                            // CtrlEnable becomes true only when the element text converts to 1;
                            // any other number gives false.
                            case "CTRLENABLE":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "CtrlEnable");
                                    this.CtrlEnable = DTSTools.ConvertToInt(conditionNode.InnerText, 0) == 1;
                                    DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                    break;
                                }
                            case "DISPLAYTYPE":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "DisplayType");
                                    this.DisplayType = DTSTools.ConvertToInt(conditionNode.InnerText, 0);
                                    DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                                    break;
                                }
                            // OnClick and ExecuteLua entries both load into the executeLua field
                            // and unlock the ExecuteLua property.
                            case "ONCLICK":
                            case "EXECUTELUA":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "ExecuteLua");
                                    this.executeLua = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                    break;
                                }
                            // The font and the fore colour both come from one Font element, so
                            // both properties are unlocked together.
                            case "FONT":
                                {
                                    CustomTreeNode cn2 = new CustomTreeNode("Font");
                                    conditionNode = xh.GetXmlNode(this.an, "Font");
                                    CustomFont cf = new CustomFont(conditionNode, cn2);
                                    if (cf != null)
                                    {
                                        this.Font = StringHandler.ProcessCustomFont(cf);
                                        this.ForeColor = cf.Color;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Font", false);
                                    DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                    break;
                                }
                            case "GROUPBOXNAME":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "GroupBoxName");
                                    this.GroupBoxName = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                    break;
                                }
                            // Size and Location each change only when the Position carries that
                            // part; both are unlocked either way.
                            case "POSITION":
                                {
                                    CustomTreeNode cn3 = new CustomTreeNode("Position");
                                    conditionNode = xh.GetXmlNode(this.an, "Position");
                                    Position p = new Position(conditionNode, cn3);
                                    if (p != null)
                                    {
                                        if (p.Size != null)
                                        {
                                            this.Size = new Size(p.Size.W, p.Size.H);
                                        }
                                        if (p.Upleft != null)
                                        {
                                            this.Location = new Point(p.Upleft.X, p.Upleft.Y);
                                        }
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Size", false);
                                    DTSTools.SetAttributeReadOnly(this, "Location", false);
                                    break;
                                }
                            case "NAME":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "Name");
                                    this.Name = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "Name", false);
                                    break;
                                }
                            case "OUTEVENTFIELD":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "OutEventField");
                                    this.OutEventField = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "OutEventField", false);
                                    break;
                                }
                            // PanelName is written straight to the inherited field, while
                            // TabPageIndex below goes through its property.
                            case "PANELNAME":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "PanelName");
                                    this.panelName = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                                    break;
                                }
                            case "TABPAGEINDEX":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "TabPageIndex");
                                    this.TabPageIndex = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                    break;
                                }
                            // A Label entry sets the control's Text from the label's display name.
                            case "LABEL":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "Label");
                                    CustomTreeNode cn4 = new CustomTreeNode("Label");
                                    CommonProperty cp = new CommonProperty(conditionNode, cn4);
                                    if (cp != null)
                                    {
                                        this.Text = cp.DisplayName;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Text", false);
                                    break;
                                }
                            case "VALUE":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "Value");
                                    this.Value = conditionNode.InnerText;
                                    DTSTools.SetAttributeReadOnly(this, "Value", false);
                                    break;
                                }
                            case "VISIBLE":
                                {
                                    conditionNode = xh.GetXmlNode(this.an, "Visible");
                                    this.Visible = DTSTools.ConvertToInt(conditionNode.InnerText, 0) == 1;
                                    DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                    break;
                                }
                            // Names with no case here leave the control unchanged.
                            default:
                                {
                                    break;
                                }
                        }
                    }
                }
            }
            // Second pass, over the incoming style. Values come from tempValue or from the style's
            // child node itself, and each property touched is locked. This switch has no default
            // case, so unknown names are skipped.
            if (newXmlNode != null)
            {
                foreach (XmlNode subNode in newXmlNode.ChildNodes)
                {
                    if (subNode != null)
                    {
                        string tempName = subNode.Name.ToUpper();
                        string tempValue = subNode.InnerText.Trim();
                        if (tempValue.StartsWith("\n"))
                        {
                            tempValue = tempValue.Substring(1); //去除样式中的换行
                        }
                        switch (tempName)
                        {
                            // Unlike the first pass, the CheckBoxProperty is built from the
                            // style's own child node; its four values are copied into the existing
                            // instance.
                            case "CHECKBOXPROPERTY":
                                {
                                    CustomTreeNode cn = new CustomTreeNode("CheckBoxProperty");
                                    CheckBoxProperty cp = new CheckBoxProperty(subNode, cn);
                                    if (cp != null)
                                    {
                                        this.checkBoxProperty.TrueValue = cp.TrueValue;
                                        this.checkBoxProperty.FalseValue = cp.FalseValue;
                                        this.checkBoxProperty.TableFilter = cp.TableFilter;
                                        this.checkBoxProperty.TableScope = cp.TableScope;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "CheckBoxProperty", true);
                                    break;
                                }
                            case "CTRLENABLE":
                                {
                                    // tempValue is the trimmed element text; CtrlEnable is true
                                    // only when it converts to 1.
                                    this.CtrlEnable = DTSTools.ConvertToInt(tempValue, 0) == 1;
                                    DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                    break;
                                }
                            case "DISPLAYTYPE":
                                {
                                    this.DisplayType = DTSTools.ConvertToInt(tempValue, 0);
                                    DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                                    break;
                                }
                            case "ONCLICK":
                            case "EXECUTELUA":
                                {
                                    // OnClick and ExecuteLua both set executeLua from the style
                                    // text and lock the ExecuteLua property.
                                    this.executeLua = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                    break;
                                }
                            case "FONT":
                                {
                                    CustomTreeNode cn = new CustomTreeNode("Font");
                                    CustomFont cf = new CustomFont(subNode, cn);
                                    if (cf != null)
                                    {
                                        this.Font = StringHandler.ProcessCustomFont(cf);
                                        this.ForeColor = cf.Color;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Font", true);
                                    DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                    break;
                                }
                            case "GROUPBOXNAME":
                                {
                                    this.GroupBoxName = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                    break;
                                }
                            case "POSITION":
                                {
                                    CustomTreeNode cn = new CustomTreeNode("Position");
                                    // Position is parsed from the style node. Size and Location
                                    // change only for the parts present, but both are locked
                                    // regardless.
                                    Position p = new Position(subNode, cn);
                                    if (p != null)
                                    {
                                        if (p.Size != null)
                                        {
                                            this.Size = new Size(p.Size.W, p.Size.H);
                                        }
                                        if (p.Upleft != null)
                                        {
                                            this.Location = new Point(p.Upleft.X, p.Upleft.Y);
                                        }
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Size", true);
                                    DTSTools.SetAttributeReadOnly(this, "Location", true);
                                    break;
                                }
                            case "NAME":
                                {
                                    this.Name = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "Name", true);
                                    break;
                                }
                            case "OUTEVENTFIELD":
                                {
                                    this.OutEventField = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "OutEventField", true);
                                    break;
                                }
                            case "PANELNAME":
                                {
                                    // As in the first pass, the panel name goes to the field
                                    // directly rather than through a property.
                                    this.panelName = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                                    break;
                                }
                            case "TABPAGEINDEX":
                                {
                                    this.TabPageIndex = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                    break;
                                }
                            case "LABEL":
                                {
                                    CustomTreeNode cn = new CustomTreeNode("Label");
                                    CommonProperty cp = new CommonProperty(subNode, cn);
                                    if (cp != null)
                                    {
                                        this.Text = cp.DisplayName;
                                    }
                                    DTSTools.SetAttributeReadOnly(this, "Text", true);
                                    break;
                                }
                            case "VALUE":
                                {
                                    this.Value = tempValue;
                                    DTSTools.SetAttributeReadOnly(this, "Value", true);
                                    break;
                                }
                            case "VISIBLE":
                                {
                                    // Visible likewise needs the text to convert to 1; any other
                                    // number hides the control, and the property is locked.
                                    this.Visible = DTSTools.ConvertToInt(tempValue, 0) == 1;
                                    DTSTools.SetAttributeReadOnly(this, "Visible", true);
                                    break;
                                }
                        }
                    }
                }
            }
        }
    }
}
