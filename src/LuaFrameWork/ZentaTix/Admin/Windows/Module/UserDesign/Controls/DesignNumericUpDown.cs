/*
 * A form designer uses this class to show and edit a numeric spin control. It loads its settings
 * from an EventCondition, edits them in the property grid, paints a text box with up and down
 * buttons, and saves them back to a "Condition" XML node. Most loaded settings also copy the
 * condition's read-only flag onto the matching grid property. When a style class is set,
 * ChangeStyleClass locks each property the new style supplies and releases those the old style
 * held. WriteXmlNode then skips writing any property the current style defines. The Condition node
 * `an`, its tree node and the spinProperty instance are state shared by loading, style switching
 * and saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// Design-time numeric up-down control. DisplayType 25 is the only case in which
    /// ReferenceInEvent is shown in the grid and saved.
    /// </summary>
    [Serializable]
    public class DesignNumericUpDown : DesignControl
    {

        /// <summary>
        /// Defaults for a new control: a 120x21 box, DisplayType 7 and a flag saying that a related
        /// label control may be attached. The condition-based constructor overwrites these
        /// defaults.
        /// </summary>
        public DesignNumericUpDown()
        {
            this.Size = new Size(120, 21);
            this.DisplayType = 7;
            this.hasRelationControl = true;
            // The localized control name doubles as the type name, so a fresh control's Name and
            // ControlTypeName start out identical.
            this.Name = StrategyStudio.UserDesign.Language.Strings.NumericUpDown;
            this.ControlTypeName = this.Name;
        }

        /// <summary>
        /// Chains to the default constructor first, so anything the condition leaves unset keeps
        /// its default. eventCondition must be assigned before initNumericUpDown runs, because that
        /// method reads every value from it.
        /// </summary>
        public DesignNumericUpDown(EventCondition eventCondition)
            : this()
        {
            this.SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            this.initNumericUpDown();
        }


        /// <summary>
        /// Copies each setting from the condition, then mirrors the condition's read-only flag for
        /// it. The "Position" flag governs both Size and Location, and the "Font" flag governs both
        /// Font and ForeColor. The class name is written straight to the field rather than through
        /// Class_class, so loading never triggers ChangeStyleClass.
        /// </summary>
        private void initNumericUpDown()
        {
            this.class_class = this.eventCondition.Class_class;
            this.DisplayType = this.eventCondition.DisplayType;
            this.InitBaseProperty(this.eventCondition);
            //布局属性
            bool isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isReadonly);
            DTSTools.SetAttributeReadOnly(this, "Location", isReadonly);
            //外观属性
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", isReadonly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isReadonly);

            this.Visible = this.eventCondition.Visible;
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadonly);

            this.allowNull = this.eventCondition.AllowNull;
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "AllowNull");
            DTSTools.SetAttributeReadOnly(this, "AllowNull", isReadonly);
            // Members are copied into the existing spinProperty instead of replacing the
            // reference. With no SpinProperty on the condition, the default new instance stays,
            // and the read-only flag below is still applied.
            if (this.eventCondition.SpinProperty != null)
            {
                this.spinProperty.AllowNegative = this.eventCondition.SpinProperty.AllowNegative;
                this.spinProperty.Delta = this.eventCondition.SpinProperty.Delta;
                this.spinProperty.RelyField = this.eventCondition.SpinProperty.RelyField;
                this.spinProperty.Type = this.eventCondition.SpinProperty.Type;
            }
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "SpinProperty");
            DTSTools.SetAttributeReadOnly(this, "SpinProperty", isReadonly);
            // DisplayType was just taken from the condition, so this check uses the loaded value.
            // For other types, referenceInEvent keeps its default empty instance and its read-only
            // flag is left alone.
            if (this.DisplayType == 25)
            {
                if (this.eventCondition.ReferenceInEvent != null)
                {
                    this.referenceInEvent = eventCondition.ReferenceInEvent;
                }
                isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ReferenceInEvent");
                DTSTools.SetAttributeReadOnly(this, "ReferenceInEvent", isReadonly);
            }
            this.executeLua = this.eventCondition.ExecuteLua;
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadonly);

            this.Value = this.eventCondition.Value;
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Value");
            DTSTools.SetAttributeReadOnly(this, "Value", isReadonly);

            this.CtrlEnable = this.eventCondition.CtrlEnable;
            isReadonly = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadonly);
        }

        /// <summary>
        /// After the base class sets up its attributes, shows or hides ReferenceInEvent to match
        /// DisplayType. This overrides the property's Browsable(false) default only while
        /// DisplayType is 25 at the time of the call.
        /// </summary>
        public override void SetAttributeProperty()
        {
            base.SetAttributeProperty();
            if (this.DisplayType == 25)
            {
                DTSTools.SetAttributeBrowsable(this, "ReferenceInEvent", true);
            }
            else
            {
                DTSTools.SetAttributeBrowsable(this, "ReferenceInEvent", false);
            }
        }

        #region 属性
        /// <summary>
        /// Source condition for the two-argument constructor; it stays null for controls made with
        /// the default constructor.
        /// </summary>
        private EventCondition eventCondition;
        /// <summary>
        /// Kept as plain text and written verbatim into the "Value" node; nothing checks that it is
        /// numeric.
        /// </summary>
        private string value;
        /// <summary>
        /// Saved as "1" or "0" in the "AllowNull" node.
        /// </summary>
        private bool allowNull = false;
        /// <summary>
        /// Starts as a non-null instance, so WriteXmlNode can call SaveToXml on it even when
        /// nothing was loaded.
        /// </summary>
        private InEventInfo referenceInEvent = new InEventInfo();
        /// <summary>
        /// Name of the style class; an empty string means no style is applied.
        /// </summary>
        protected string class_class = string.Empty;
        /// <summary>
        /// The loading code and ChangeStyleClass only copy members into this instance and never
        /// swap it; only the SpinProperty setter replaces it.
        /// </summary>
        private SpinProperty spinProperty = new SpinProperty();

        [Description("控件的值")]
        [DisplayNameArributes("Value")]
        [CategoryAttributes("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [ReadOnly(false)]
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
       

        /// <summary>
        /// 描述相关的inEvent事件信息
        /// </summary>
        [Description("描述相关的inEvent事件信息")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("ReferenceInEvent")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(false)]
        public InEventInfo ReferenceInEvent
        {
            get { return referenceInEvent; }
            set { this.referenceInEvent = value; }
        }


        /// <summary>
        /// The setter replaces the whole object, unlike the loaders, which copy AllowNegative,
        /// Delta, RelyField and Type into the current one.
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [DisplayName("SpinProperty")]
        [Category("Appearance")]
        [Description("spin控件的属性")]
        [ReadOnly(false)]
        public SpinProperty SpinProperty
        {
            get { return this.spinProperty; }
            set { this.spinProperty = value; }
        }

        /// <summary>
        /// Hidden from the grid, but still loaded from the condition and saved as "1"/"0".
        /// </summary>
        [Browsable(false)]
        [Description("发送时,值是否允许为空")]
        [DisplayName("AllowNull")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool AllowNull
        {
            get { return allowNull; }
            set { allowNull = value; }
        }

        /// <summary>
        /// Always reports FixedHeight to the designer, whatever the current size.
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.FixedHeight;
            }
        }

        /// <summary>
        /// Adds 6 pixels of height to the base preferred size and keeps its width; a base size of
        /// 100x15 comes out as 100x21.
        /// </summary>
        [ReadOnly(false)]
        public override Size PreferredSize
        {
            get
            {
                Size size = base.PreferredSize;
                size.Height += 6;
                return size;
            }
        }

        /// <summary>
        /// Selecting a style class in the grid swaps which properties the style controls.
        /// </summary>
        [Category("Appearance")]
        [Description("样式名称")]
        [Browsable(true)]
        [DisplayName("Class")]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get { return class_class; }
            // Does nothing when the name is unchanged. Otherwise it resolves the XML for both the
            // old and the new class name and runs ChangeStyleClass before storing the new name, so
            // class_class still holds the old name during that call.
            set
            {
                if (class_class != value)
                {
                    XmlNode oldXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(class_class);
                    XmlNode newXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(value);
                    this.ChangeStyleClass(oldXmlNode, newXmlNode);
                    class_class = value;
                }
            }
        }
        #endregion

        #region Control

        /// <summary>
        /// Draws a preview only; no real spin control exists at design time. The button column sits
        /// 17 pixels in from the right edge, is 16 wide, loses 1 pixel at top and bottom, and is
        /// split in two halves. For bounds (0,0,120,21) the column is x=103, width 16, y=1, height
        /// 19. Integer halving gives 9, so the up button covers y=1 to 9 and the down button starts
        /// at y=10.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (VisualStyleRenderer.IsSupported)
            {
                //绘制TEDIT
                TextBoxRenderer.DrawTextBox(g, bounds, CtrlEnable
                   ? System.Windows.Forms.VisualStyles.TextBoxState.Normal
                   : System.Windows.Forms.VisualStyles.TextBoxState.Disabled);

                VisualStyleRenderer renderer = new VisualStyleRenderer(
                   VisualStyleElement.Spin.Up.Normal);
                Rectangle rect = bounds;
                rect.X += rect.Width - 17;
                rect.Width = 16;
                rect.Inflate(0, -1);
                rect.Height /= 2;
                renderer.DrawBackground(g, rect);

                // Moves the same rectangle down by one half-height for the down button; with an
                // odd inner height one pixel row stays uncovered.
                rect.Y += rect.Height;

                renderer = new VisualStyleRenderer(
                   VisualStyleElement.Spin.Down.Normal);
                renderer.DrawBackground(g, rect);
            }
            else
            {
                // Fallback when visual styles are off: an inset border and a white interior inset
                // 2 pixels on each side, so 120x21 bounds give a white fill at (2,2,116,17).
                Rectangle rect = new Rectangle(bounds.Location, bounds.Size);
                ControlPaint.DrawBorder(g, bounds, Color.White, ButtonBorderStyle.Inset);
                rect.Width -= 4; rect.Height -= 4; rect.X += 2; rect.Y += 2;
                g.FillRectangle(new SolidBrush(Color.White), rect);
                // Same button geometry as the themed path, but drawn with two combo-box buttons in
                // place of spin arrows.
                Rectangle rect2 = bounds;
                rect2.X += rect2.Width - 17;
                rect2.Width = 16;
                rect2.Inflate(0, -1);
                rect2.Height /= 2;
                ControlPaint.DrawComboButton(g, rect2, ButtonState.Normal);
                rect2.Y += rect2.Height;
                ControlPaint.DrawComboButton(g, rect2, ButtonState.Normal);
            }
        }
        #endregion
        #region IUserDesignSaveInterface 成员
        /// <summary>
        /// 将控件类的属性写入到Xml
        /// </summary>
        public override void WriteXmlNode()
        {
            // Uses a single shared XmlHandler, so new nodes belong to its document. A control with
            // no Condition node yet gets a fresh element and a matching tree node before anything
            // is written.
            XmlHandler xh = XmlHandler.GetInstance4XML();
            if (this.an == null)
            {
                this.an = xh.XmlDoc.CreateElement("Condition");
                this.objectTreeNode = new CustomTreeNode("Condition");
                this.objectTreeNode.XmlNode = this.an;
            }
            // Child tree nodes are cleared before the base class writes, so each save rebuilds
            // them instead of adding duplicates.
            this.objectTreeNode.Nodes.Clear();

            base.WriteXmlNode();

            XmlNode xmlNode = null;
            // The class node is written when a class is set, or when one already exists. Clearing
            // the class therefore blanks an existing node instead of leaving the old name in it.
            if ((Class_class != null && Class_class != "") || xh.HasXmlNode(this.an, "class"))
            {
                xmlNode = xh.GetXmlNode(this.an, "class");
                xmlNode.InnerText = Class_class;
            }
            // The style node decides what is saved below: each property the style defines is
            // skipped, because the style supplies it.
            XmlNode styleNote = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(Class_class);
            // Only a DesignLabelRelation that is not marked for deletion is saved with this
            // control. A "Label" child in the style is handed to it as its style node before it
            // writes itself.
            if (this.relationControl != null && this.relationControl is DesignLabelRelation && this.relationControl.ControlState != ControlStates.Delete)
            {
                //判断style里面是否有相关的OBJECT的属性
                if (styleNote != null && xh.HasXmlNode(styleNote, "Label"))
                {
                    XmlNode subNode = xh.GetXmlNode(styleNote, "Label");
                    this.relationControl.StyleObjectXmlNode = subNode;
                }
                this.relationControl.WriteXmlNode();
                // The label's node is appended only if it is not already a child of this
                // Condition, so repeated saves leave it in place.
                if (!(this.relationControl.ObjectXmlNode.ParentNode != null && this.relationControl.ObjectXmlNode.ParentNode.Equals(this.an)))
                {
                    this.an.AppendChild(this.relationControl.ObjectXmlNode);
                }
            }

            // SpinProperty, Value and AllowNull each follow the same rule: they are written into
            // the Condition only when there is no style, or the style lacks that child.
            if ((styleNote == null) || (!xh.HasXmlNode(styleNote, "SpinProperty")))
            {
                xmlNode = xh.GetXmlNode(this.an, "SpinProperty");
                this.spinProperty.SaveToXml(xmlNode);
            }

            if ((styleNote == null) || (!xh.HasXmlNode(styleNote, "Value")))
            {
                xmlNode = xh.GetXmlNode(this.an, "Value");
                xmlNode.InnerText = this.value;
            }

            if ((styleNote == null) || (!xh.HasXmlNode(styleNote, "AllowNull")))
            {
                xmlNode = xh.GetXmlNode(this.an, "AllowNull");
                xmlNode.InnerText = (this.allowNull) ? "1" : "0";
            }
            // ReferenceInEvent is saved only for DisplayType 25, matching when it is loaded and
            // shown in the grid. The same style check applies.
            if (this.DisplayType == 25)
            {
                if ((styleNote == null) || (!xh.HasXmlNode(styleNote, "ReferenceInEvent")))
                {
                    xmlNode = xh.GetXmlNode(this.an, "ReferenceInEvent");
                    this.referenceInEvent.SaveToXml(xmlNode);
                }
            }
        }

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// 提供修改设置
        /// </summary>
        /// <param name="oldXmlNode">老的Style属性</param>
        /// <param name="newXmlNode">新的Style属性</param>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            // Runs in two passes. For each child of the old style, the property is reloaded from
            // this control's own Condition node, not from the style, and unlocked in the grid. For
            // each child of the new style, the property takes the style's own text and is locked
            // read-only. Because release comes before apply, a property in both styles ends locked
            // with the new style's value. Properties in neither style are left alone. Node names
            // are matched case-insensitively through ToUpper; unknown names are ignored. With both
            // arguments null nothing changes.
            XmlHandler xh = XmlHandler.GetInstance4XML();
            XmlNode conditionNode = null;

            if (oldXmlNode != null)
            {
                // Creates a bare Condition element if none exists, so the lookups below have a
                // parent. Unlike WriteXmlNode, no tree node is created here.
                if (this.an == null)
                {
                    this.an = xh.XmlDoc.CreateElement("Condition");
                }
                foreach (XmlNode xmlNode in oldXmlNode.ChildNodes)
                {
                    if (xmlNode != null)
                    {
                        string oldNodeName = xmlNode.Name.ToUpper();
                        string oldInnerText = xmlNode.InnerText.Trim();
                        if (oldInnerText.StartsWith("\n"))
                        {
                            oldInnerText = oldInnerText.Substring(1);
                        }
                        switch (oldNodeName)
                        {
                            // Booleans are stored as integer text; only 1 means true, and text
                            // that fails to convert falls back to the 0 passed in, which means
                            // false.
                            case "CTRLENABLE":
                                conditionNode = xh.GetXmlNode(this.an, "CtrlEnable");
                                this.CtrlEnable = (DTSTools.ConvertToInt(conditionNode.InnerText, 0) == 1);
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                break;
                            case "DISPLAYTYPE":
                                conditionNode = xh.GetXmlNode(this.an, "DisplayType");
                                this.DisplayType = DTSTools.ConvertToInt(conditionNode.InnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                                break;
                            // "OnClick" is treated as another name for ExecuteLua, so either tag
                            // releases the same property.
                            case "EXECUTELUA":
                            case "ONCLICK":
                                conditionNode = xh.GetXmlNode(this.an, "ExecuteLua");
                                this.executeLua = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                break;
                            // One Font node carries both the typeface and the color, so Font and
                            // ForeColor are restored and unlocked together.
                            case "FONT":
                                CustomTreeNode fontTreeNode4Xml = new CustomTreeNode("Font");
                                conditionNode = xh.GetXmlNode(this.an, "Font");
                                CustomFont customFont = new CustomFont(conditionNode, fontTreeNode4Xml);
                                if (customFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                break;
                            case "GROUPBOXNAME":
                                conditionNode = xh.GetXmlNode(this.an, "GroupBoxName");
                                this.GroupBoxName = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                break;
                            // Size comes from the Position's Size and Location from its Upleft,
                            // each applied only when that part is present; both are unlocked
                            // regardless.
                            case "POSITION":
                                CustomTreeNode positionTreeNode4Xml = new CustomTreeNode("Position");
                                conditionNode = xh.GetXmlNode(this.an, "Position");
                                Position position = new Position(conditionNode, positionTreeNode4Xml);
                                if (position != null)
                                {
                                    if (position.Size != null)
                                    {
                                        this.Size = new Size(position.Size.W, position.Size.H);
                                    }
                                    if (position.Upleft != null)
                                    {
                                        this.Location = new Point(position.Upleft.X, position.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", false);
                                DTSTools.SetAttributeReadOnly(this, "Location", false);
                                break;
                            case "NAME":
                                conditionNode = xh.GetXmlNode(this.an, "Name");
                                this.Name = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Name", false);
                                break;
                            case "PANELNAME":
                                conditionNode = xh.GetXmlNode(this.an, "PanelName");
                                this.panelName = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                                break;
                            // The local variable shares the field's name, so the "this." prefix
                            // marks the copy target; members are copied into the existing field
                            // instance.
                            case "SPINPROPERTY":
                                conditionNode = xh.GetXmlNode(this.an, "SpinProperty");
                                CustomTreeNode spinTreeNode4Xml = new CustomTreeNode("SpinProperty");
                                SpinProperty spinProperty = new SpinProperty(conditionNode, spinTreeNode4Xml);
                                if (spinProperty != null)
                                {
                                    this.spinProperty.AllowNegative = spinProperty.AllowNegative;
                                    this.spinProperty.Delta = spinProperty.Delta;
                                    this.spinProperty.RelyField = spinProperty.RelyField;
                                    this.spinProperty.Type = spinProperty.Type;
                                }
                                DTSTools.SetAttributeReadOnly(this, "SpinProperty", false);
                                break;
                            case "TABPAGEINDEX":
                                conditionNode = xh.GetXmlNode(this.an, "TabPageIndex");
                                this.TabPageIndex = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;
                            // The label's DisplayName becomes the control's Text.
                            case "LABEL":
                                conditionNode = xh.GetXmlNode(this.an, "Label");
                                CustomTreeNode labelTreeNode4Xml = new CustomTreeNode("Label");
                                CommonProperty label = new CommonProperty(conditionNode, labelTreeNode4Xml);
                                if (label != null)
                                {
                                    this.Text = label.DisplayName;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;
                            case "VALUE":
                                conditionNode = xh.GetXmlNode(this.an, "Value");
                                this.Value = conditionNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Value", false);
                                break;
                            case "VISIBLE":
                                conditionNode = xh.GetXmlNode(this.an, "Visible");
                                this.Visible = (DTSTools.ConvertToInt(conditionNode.InnerText, 0) == 1);
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // Second pass: values now come from the new style's child nodes themselves, and every
            // matched property is locked with a read-only flag of true.
            if (newXmlNode != null)
            {
                foreach (XmlNode xmlNode in newXmlNode.ChildNodes)
                {
                    if (xmlNode != null)
                    {
                        string oldNodeName = xmlNode.Name.ToUpper();
                        string oldInnerText = xmlNode.InnerText.Trim();
                        if (oldInnerText.StartsWith("\n"))
                        {
                            oldInnerText = oldInnerText.Substring(1);
                        }
                        switch (oldNodeName)
                        {
                            // Same integer-text rule as the first pass: only 1 means enabled.
                            case "CTRLENABLE":
                                this.CtrlEnable = (DTSTools.ConvertToInt(oldInnerText, 0) == 1);
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;
                            case "DISPLAYTYPE":
                                this.DisplayType = DTSTools.ConvertToInt(oldInnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                                break;
                            case "ONCLICK":
                            case "EXECUTELUA":
                                this.executeLua = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                break;
                            // The Font object is built directly from the style's node instead of a
                            // Condition child, and Font and ForeColor are locked together.
                            case "FONT":
                                CustomTreeNode fontTreeNode4Xml = new CustomTreeNode("Font");
                                CustomFont customFont = new CustomFont(xmlNode, fontTreeNode4Xml);
                                if (customFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                break;
                            case "GROUPBOXNAME":
                                this.GroupBoxName = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                break;
                            // Each of Size and Location is set from the style's Position only if
                            // present, but both are locked either way.
                            case "POSITION":
                                CustomTreeNode positionTreeNode4Xml = new CustomTreeNode("Position");
                                Position position = new Position(xmlNode, positionTreeNode4Xml);
                                if (position != null)
                                {
                                    if (position.Size != null)
                                    {
                                        this.Size = new Size(position.Size.W, position.Size.H);
                                    }
                                    if (position.Upleft != null)
                                    {
                                        this.Location = new Point(position.Upleft.X, position.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", true);
                                DTSTools.SetAttributeReadOnly(this, "Location", true);
                                break;
                            case "NAME":
                                this.Name = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "Name", true);
                                break;
                            case "PANELNAME":
                                this.panelName = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                                break;
                            // Copies the style's spin settings member by member into the shared
                            // spinProperty instance, so WriteXmlNode later sees these values.
                            case "SPINPROPERTY":
                                CustomTreeNode spinTreeNode4Xml = new CustomTreeNode("SpinProperty");
                                SpinProperty spinProperty = new SpinProperty(xmlNode, spinTreeNode4Xml);
                                if (spinProperty != null)
                                {
                                    this.spinProperty.AllowNegative = spinProperty.AllowNegative;
                                    this.spinProperty.Delta = spinProperty.Delta;
                                    this.spinProperty.RelyField = spinProperty.RelyField;
                                    this.spinProperty.Type = spinProperty.Type;
                                }
                                DTSTools.SetAttributeReadOnly(this, "SpinProperty", true);
                                break;
                            case "TABPAGEINDEX":
                                this.TabPageIndex = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;
                            case "LABEL":
                                CustomTreeNode labelTreeNode4Xml = new CustomTreeNode("Label");
                                CommonProperty label = new CommonProperty(xmlNode, labelTreeNode4Xml);
                                if (label != null)
                                {
                                    this.Text = label.DisplayName;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Text", true);
                                break;
                            // The style's text is taken as is, with no numeric check, matching the
                            // free-form Value property.
                            case "VALUE":
                                this.Value = oldInnerText;
                                DTSTools.SetAttributeReadOnly(this, "Value", true);
                                break;
                            case "VISIBLE":
                                this.Visible = (DTSTools.ConvertToInt(oldInnerText, 0) == 1);
                                DTSTools.SetAttributeReadOnly(this, "Visible", true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
