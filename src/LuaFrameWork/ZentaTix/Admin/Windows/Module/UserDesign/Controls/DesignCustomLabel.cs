/*
 * Provides a label for a design surface. It takes its first property values from an
 * EventCondition, draws itself as bordered text with set alignment, and writes its state into an
 * XML element. When it is built from a condition, initLabel copies each value and mirrors the
 * condition's read-only flags. The Class_class setter swaps style classes through
 * ChangeStyleClass. For properties the old style held, ChangeStyleClass reloads the values from
 * the control's own element and unlocks them; it applies the new style's values and locks them.
 * WriteXmlNode writes only properties the current style does not define. Construction, XML writing
 * and style switching all use the element in an and the tree node in objectTreeNode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;

using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;



namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// 标签
    /// </summary>
    [Serializable]
    public class DesignCustomLabel : DesignControl
    {

        #region 变量

        /// <summary>
        /// 事件条件对象
        /// </summary>
        private EventCondition eventCondition;

        /// <summary>
        /// 自动控制大小
        /// </summary>
        bool autoSize;


        /// <summary>
        /// Horizontal text alignment used by Paint and written by WriteXmlNode as the enum member
        /// name; it starts centred, so a label built without a condition draws centred text.
        /// </summary>
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment textAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;

        /// <summary>
        /// Stored as an int, not as the WinForms enum, so the value can be written to and read from
        /// XML with ToString and ConvertToInt. Paint compares it with the int value of FixedSingle
        /// to decide whether to draw a border when visual styles are on.
        /// </summary>
        private Int32 borderStyle = (Int32)System.Windows.Forms.BorderStyle.FixedSingle;

        /// <summary>
        /// Name of the style class applied to this label. It is kept in a field so the Class_class
        /// setter can still reach the previous class name after a new one is assigned.
        /// </summary>
        protected string class_class = string.Empty;

        #endregion

        #region 构造函数

        /// <summary>
        /// 标签
        /// </summary>
        public DesignCustomLabel()
        {
            // Defaults for a label placed without a condition: localized text and name and a 41 by
            // 15 size. The condition constructor runs this first and then overwrites these values
            // in initLabel.
            Text = StrategyStudio.UserDesign.Language.Strings.Label;
            Size = new System.Drawing.Size(41, 15);
            Name = StrategyStudio.UserDesign.Language.Strings.Label;
            // The type name is copied from Name here, before initLabel changes Name, so it keeps
            // the localized label string.
            ControlTypeName = Name;
            this.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// 标签
        /// </summary>
        /// <param name="eventCondition">事件条件对象</param>
        public DesignCustomLabel(EventCondition eventCondition) : this()
        {
            // The parent is set from the condition before the XML element and tree node are taken
            // from it. initLabel runs last because it needs eventCondition assigned.
            SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            initLabel();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Copies each property from eventCondition in turn. After each value it passes the
        /// condition attribute's read-only flag to the matching property of this control. Some
        /// condition attributes map to differently named properties here: Position locks Size and
        /// Location, Font locks Font and ForeColor, and DisplayName locks Text.
        /// </summary>
        private void initLabel()
        {
            // The field is set directly, not through the Class_class setter, so loading a
            // condition does not run ChangeStyleClass.
            this.class_class = this.eventCondition.Class_class;
            InitBaseProperty(this.eventCondition);

            // One Position flag covers both Size and Location, so the two are always locked or
            // unlocked together here.
            bool isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", isReadOnly);

            bool isReadOnly1 = DTSTools.GetAttributeReadOnly(this.eventCondition, "Font");

            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly1);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isReadOnly1);

            // A null display name becomes an empty string, so Paint and WriteXmlNode never get a
            // null Text from this path.
            Text = this.eventCondition.DisplayName == null ? string.Empty : this.eventCondition.DisplayName;

            bool isReadOnly2 = DTSTools.GetAttributeReadOnly(this.eventCondition, "DisplayName");

            DTSTools.SetAttributeReadOnly(this, "Text", isReadOnly2);

            this.Visible = this.eventCondition.Visible;

            bool isReadOnly3 = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");

            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly3);

            this.executeLua = this.eventCondition.ExecuteLua;

            bool isReadOnly4 = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");

            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly4);

            // Maps the WinForms HorizontalAlignment onto this module's Alignment enum. Any other
            // value leaves textAlign at its current value, which is center unless set before.
            switch (this.eventCondition.TextAlign)
            {
                case HorizontalAlignment.Left:
                    this.textAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
                    break;
                case HorizontalAlignment.Center:
                    this.textAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;
                    break;
                case HorizontalAlignment.Right:
                    this.textAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right;
                    break;
            }

            bool isReadOnly5 = DTSTools.GetAttributeReadOnly(this.eventCondition, "TextAlign");

            DTSTools.SetAttributeReadOnly(this, "TextAlign", isReadOnly5);

            // An empty color on the condition means none was set, so the SystemColors.Control
            // default from the constructor is kept; for example, Color.Empty leaves the label
            // grey.
            if (this.eventCondition.BackColor != Color.Empty)
            {
                this.BackColor = this.eventCondition.BackColor;
            }

            bool isReadOnly6 = DTSTools.GetAttributeReadOnly(this.eventCondition, "BackColor");

            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly6);

            this.CtrlEnable = this.eventCondition.CtrlEnable;

            bool isReadOnly7 = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");

            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly7);

            // The condition's border style is copied as is into the int property, which Paint and
            // WriteXmlNode use.
            this.BorderStyle = this.eventCondition.BorderStyle;

            bool isReadOnly8 = DTSTools.GetAttributeReadOnly(this.eventCondition, "BorderStyle");

            DTSTools.SetAttributeReadOnly(this, "BorderStyle", isReadOnly8);

        }


        /// <summary>
        /// 设置属性
        /// </summary>
        public override void SetAttributeProperty()
        {
            base.SetAttributeProperty();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 显示类型
        /// </summary>        
        [ReadOnly(false)]
        [Browsable(false)]
        public override int DisplayType
        {
            get
            {
                return base.DisplayType;
            }

            set
            {
                base.DisplayType = value;
            }
        }


        /// <summary> 
        /// 自动控制大小
        /// </summary>
        [Description("自动控制大小")]
        [DisplayName("AutoSize")]
        [Design.CategoryAttributes("Layout")]
        [ReadOnly(false)]
        [Browsable(true)]
        public bool AutoSize
        {
            get
            {
                return this.autoSize;
            }
            set
            {
                this.autoSize = value;
            }
        }

        /// <summary>
        /// 文字排列
        /// </summary>
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("TextAlign")]
        [Design.CategoryAttributes("Layout")]
        [Description("文字排列")]
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment TextAlign
        {
            get
            {
                return this.textAlign;
            }
            set
            {
                this.textAlign = value;
            }
        }

        /// <summary>
        /// 大小风格
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get
            {
                return Design.SizeStyle.Unlimited;
            }
        }

        /// <summary>
        /// 最优大小
        /// </summary>
        [ReadOnly(false)]
        public override Size PreferredSize
        {
            get
            {
                return base.PreferredSize;
            }
        }

        /// <summary>
        /// 边框样式
        /// </summary>
        [Description("边框")]
        [DisplayNameArributes("BorderStyle")]
        [Design.CategoryAttributes("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        public Int32 BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [Browsable(true)]
        [DisplayNameArributes("BackColor")]
        [ReadOnly(false)]
        [DescriptionArributes("控件的背景色")]
        [CategoryAttributes("Appearance")]
        public override Color BackColor
        {
            get
            {
                return this.controlBackColor;
            }
            set
            {
                if (this.controlBackColor != value)
                {
                    this.controlBackColor = value;
                }
            }
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        [ReadOnly(false)]
        [Description("样式名称")]
        [Browsable(true)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set
            {
                // The old and new style nodes are both looked up while class_class still holds the
                // old name. ChangeStyleClass runs before the field is updated. Setting the same
                // name again does nothing.
                if (class_class != value)
                {
                    XmlNode oldStyle = Tools.AppendStyleToXml(class_class);
                    XmlNode newStyle = Tools.AppendStyleToXml(value);
                    ChangeStyleClass(oldStyle, newStyle);
                    class_class = value;
                }
            }
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 绘制自身
        /// </summary>
        /// <param name="g">绘图对象</param>
        /// <param name="bounds">可视区域</param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            // Two drawing paths, chosen by whether visual styles are supported. Both draw the text
            // the same way, but they differ in which back color they reset and in how the border
            // is drawn.
            if (VisualStyleRenderer.IsSupported)
            {

                Color curColor = this.BackColor;

                // When the back color matches this one fixed RGB value, the base control's back
                // color is set to SystemColors.Control. The comparison uses ToArgb, so a named
                // color and an ARGB-built color with the same channels both match.
                if (curColor.ToArgb() == Color.FromArgb(212, 208, 200).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }

                // With visual styles, a border is drawn only when borderStyle equals FixedSingle;
                // any other stored value, including 0, draws no border.
                if (this.borderStyle == (Int32)System.Windows.Forms.BorderStyle.FixedSingle)
                {
                    ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.SunkenOuter);
                }


                // Maps the alignment to the horizontal StringFormat alignment: left to Near,
                // center to Center, right to Far. The line alignment set next centres the text
                // vertically within bounds.
                StringFormat stringFormat = new StringFormat();
                switch (this.textAlign)
                {
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left:
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center:
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right:
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                }
                stringFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), bounds, stringFormat);

            }
            else
            {
                // Same check as the other path, but against a different fixed RGB value.
                Color curColor = this.BackColor;

                if (curColor.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }

                // Without visual styles, a sunken border is always drawn, whatever borderStyle
                // holds.
                ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Sunken);
                StringFormat stringFormat = new StringFormat();
                switch (this.textAlign)
                {
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left:
                        stringFormat.Alignment = StringAlignment.Near;
                        break;
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center:
                        stringFormat.Alignment = StringAlignment.Center;
                        break;
                    case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right:
                        stringFormat.Alignment = StringAlignment.Far;
                        break;
                }
                stringFormat.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), bounds, stringFormat);
            }
        }

        /// <summary>
        /// 写XML结点
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            // A label placed without a condition has no element yet, so a new "Label" element and
            // a matching tree node are created and linked before anything is written.
            if (this.an == null)
            {
                this.an = xmlHandler.XmlDoc.CreateElement("Label");
                this.objectTreeNode = new CustomTreeNode("Label");
                this.objectTreeNode.XmlNode = this.an;
            }
            // The tree node's children are cleared before the base write.
            this.objectTreeNode.Nodes.Clear();
            //写入控件基本属性
            base.WriteXmlNode();
            //样式名称
            XmlNode curXmlNode = null;
            // A class node is written when a class is set. If the element already has a class node
            // it is also written, so clearing the class writes an empty string over the old name.
            if ((this.Class_class != null && this.Class_class != "") || xmlHandler.HasXmlNode(this.an, "class"))
            {
                curXmlNode = xmlHandler.GetXmlNode(this.an, "class");
                curXmlNode.InnerText = this.Class_class;
            }
            // The style node for the current class decides which properties follow. When it is
            // null every property is written; when it holds, for example, a TextAlign child,
            // TextAlign is left out of this element.
            XmlNode styleNode = Tools.AppendStyleToXml(this.Class_class);
            //自动控制大小
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "AutoSize"))
            {
                curXmlNode = xmlHandler.GetXmlNode(this.an, "AutoSize");
                // Stored as "1" for true and "0" for false. ChangeStyleClass reads it back by
                // comparing the parsed int with 1.
                curXmlNode.InnerText = this.autoSize ? "1" : "0";
            }
            //字体
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "Font"))
            {
                XmlNode oldNode = xmlHandler.GetXmlNode(this.an, "Font");
                // Font and ForeColor are packed together into one new Font element that replaces
                // the one fetched from the element.
                curXmlNode = xmlHandler.GetCustomFontNode("Font", this.Font, this.ForeColor);
                this.an.ReplaceChild(curXmlNode, oldNode);
            }

            //文字排列
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "TextAlign"))
            {
                curXmlNode = xmlHandler.GetXmlNode(this.an, "TextAlign");
                // Written as the enum member name. ChangeStyleClass lower-cases the text before
                // matching "left", "center" or "right".
                curXmlNode.InnerText = this.textAlign.ToString();
            }

            //边框样式
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "BorderStyle"))
            {
                curXmlNode = xmlHandler.GetXmlNode(this.an, "BorderStyle");
                curXmlNode.InnerText = this.BorderStyle.ToString();
            }
            //显示名称

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "DisplayName"))
            {
                curXmlNode = xmlHandler.GetXmlNode(this.an, "DisplayName");
                // The label's Text is written under DisplayName, the same name initLabel and
                // ChangeStyleClass use for it.
                curXmlNode.InnerText = this.Text;
            }
            //背景色
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "BackColor"))
            {
                // BackColor is updated in place when the element already has it; otherwise a new
                // node is created and appended.
                if (xmlHandler.HasXmlNode(this.an, "BackColor"))
                {
                    curXmlNode = xmlHandler.GetXmlNode(this.an, "BackColor");
                    curXmlNode.InnerText = ColorHandler.WriteColor(this.BackColor);
                }
                else
                {
                    curXmlNode = xmlHandler.XmlDoc.CreateElement("BackColor");
                    curXmlNode.InnerText = ColorHandler.WriteColor(this.BackColor);
                    this.an.AppendChild(curXmlNode);
                }
            }

        }

        /// <summary>
        /// 读取子结点
        /// </summary>
        public override void ReadSubXmlNode()
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 读取样式XML结点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Applies a style class change in two passes. First, for each property the old style
        /// defined, it reloads the value from this control's own element and unlocks that property.
        /// Then, for each property the new style defines, it applies the style's value and locks
        /// that property so the grid cannot edit it. Either argument may be null, and then that
        /// pass is skipped. Tags are matched without regard to case; unknown tags are ignored.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {

            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                // The first pass reads values from an, so an element is created if none exists
                // yet.
                if (an == null)
                {
                    this.an = xmlHandler.XmlDoc.CreateElement("Condition");
                }

                foreach (XmlNode objectXmlnode in oldXmlNode.ChildNodes)
                {
                    if (objectXmlnode != null)
                    {
                        // Tag names are upper-cased so "AutoSize", "autosize" and "AUTOSIZE" all
                        // reach the same case.
                        string tagName = objectXmlnode.Name.ToUpper();
                        string tagValue = objectXmlnode.InnerText.Trim();

                        if (tagValue.StartsWith("\n"))
                        {
                            tagValue = tagValue.Substring(1);
                        }

                        #region 属性判断

                        switch (tagName)
                        {

                            #region 自动控制大小

                            case "AUTOSIZE":

                                XmlNode autoSizeNode = xmlHandler.GetXmlNode(this.an, "AutoSize");
                                // Only a parsed value of 1 gives true; 0 is passed as the fallback
                                // to ConvertToInt, so any other text gives false.
                                this.AutoSize = (DTSTools.ConvertToInt(autoSizeNode.InnerText, 0) == 1) ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "AutoSize", false);
                                break;

                            #endregion

                            #region 可用

                            case "CTRLENABLE":

                                XmlNode ctrlEnableNode = xmlHandler.GetXmlNode(this.an, "CtrlEnable");
                                this.CtrlEnable = DTSTools.ConvertToInt(ctrlEnableNode.InnerText, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);


                                break;
                            #endregion

                            #region 客户端交互逻辑

                            case "EXECUTELUA":

                                XmlNode executeLuaNode = xmlHandler.GetXmlNode(this.an, "ExecuteLua");
                                this.executeLua = executeLuaNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);

                                break;

                            #endregion

                            #region 字体

                            case "FONT":

                                // The font is rebuilt from the control's own Font element, and the
                                // font's color becomes ForeColor.
                                CustomTreeNode oldFontTreeNode = new CustomTreeNode("Font");
                                XmlNode fontNode = xmlHandler.GetXmlNode(this.an, "Font");
                                CustomFont oldFont = new CustomFont(fontNode, oldFontTreeNode);

                                if (oldFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(oldFont);
                                    this.ForeColor = oldFont.Color;
                                }

                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);

                                break;

                            #endregion

                            #region 分组面板名称

                            case "GROUPBOXNAME":
                                XmlNode oldgroupBoxNameXmlNode = xmlHandler.GetXmlNode(this.an, "GroupBoxName");
                                this.GroupBoxName = oldgroupBoxNameXmlNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                break;

                            #endregion

                            #region 位置

                            case "POSITION":

                                CustomTreeNode oldPositionTreeNode = new CustomTreeNode("Position");
                                XmlNode positionNode = xmlHandler.GetXmlNode(this.an, "Position");

                                // Size and Location are each set only when the position holds that
                                // part, so a position with only a size leaves the location
                                // unchanged.
                                Position oldPosition = new Position(positionNode, oldPositionTreeNode);
                                if (oldPosition != null)
                                {
                                    if (oldPosition.Size != null)
                                    {
                                        Size size = new Size(oldPosition.Size.W, oldPosition.Size.H);
                                        this.Size = size;
                                    }
                                    if (oldPosition.Upleft != null)
                                    {
                                        Point point = new Point(oldPosition.Upleft.X, oldPosition.Upleft.Y);
                                        this.Location = point;
                                    }
                                }

                                DTSTools.SetAttributeReadOnly(this, "Size", false);
                                DTSTools.SetAttributeReadOnly(this, "Location", false);

                                break;

                            #endregion

                            #region 名称

                            case "NAME":

                                XmlNode nameXmlNode = xmlHandler.GetXmlNode(this.an, "Name");
                                this.Name = nameXmlNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Name", false);
                                break;

                            #endregion

                            #region 面板名称

                            case "PANELNAME":
                                XmlNode oldpanelNameXmlNode = xmlHandler.GetXmlNode(this.an, "PanelName");
                                this.panelName = oldpanelNameXmlNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                                break;

                            #endregion

                            case "TABPAGEINDEX":
                                XmlNode oldTabPageIndexXmlNode = xmlHandler.GetXmlNode(this.an, "TabPageIndex");
                                this.TabPageIndex = oldTabPageIndexXmlNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;

                            #region 显示名称
                            case "DISPLAYNAME":
                                XmlNode oldTextNode = xmlHandler.GetXmlNode(this.an, "DisplayName");
                                this.Text = oldTextNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;

                            #endregion

                            #region 文字排列

                            case "TEXTALIGN":
                                XmlNode oldTextAlignNode = xmlHandler.GetXmlNode(this.an, "TextAlign");
                                // The stored text is lower-cased before matching. A value other
                                // than left, center or right leaves the alignment unchanged but
                                // still unlocks it.
                                string justifyValue = oldTextAlignNode.InnerText.ToLower();
                                switch (justifyValue)
                                {
                                    case "left":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
                                        break;
                                    case "center":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;
                                        break;
                                    case "right":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right;
                                        break;
                                }
                                DTSTools.SetAttributeReadOnly(this, "TextAlign", false);
                                break;

                            #endregion

                            #region 边框样式
                            case "BORDERSTYLE":
                                XmlNode oldBorderStyleXmlNode = xmlHandler.GetXmlNode(this.an, "BorderStyle");
                                this.BorderStyle = DTSTools.ConvertToInt(oldBorderStyleXmlNode.InnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "BorderStyle", false);
                                break;
                            #endregion

                            #region 可见

                            case "VISIBLE":

                                XmlNode visibleNode = xmlHandler.GetXmlNode(this.an, "Visible");
                                this.Visible = DTSTools.ConvertToInt(visibleNode.InnerText, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);

                                break;
                            #endregion

                            #region 背景色

                            case "BACKCOLOR":
                                XmlNode backColorNode = xmlHandler.GetXmlNode(this.an, "BackColor");
                                this.BackColor = ColorHandler.GetColor(backColorNode.InnerText);
                                DTSTools.SetAttributeReadOnly(this, "BackColor", false);
                                break;
                            #endregion
                        }
                        #endregion
                    }
                }
            }
            // The second pass reads values from the new style's child nodes themselves, not from
            // an, so the style's values replace what the control had.
            if (newXmlNode != null)
            {
                foreach (XmlNode objectXmlnode in newXmlNode.ChildNodes)
                {
                    if (objectXmlnode != null)
                    {
                        string tagName = objectXmlnode.Name.ToUpper();
                        string tagValue = objectXmlnode.InnerText.Trim();

                        if (tagValue.StartsWith("\n"))
                        {
                            tagValue = tagValue.Substring(1);
                        }

                        switch (tagName)
                        {

                            #region 自动控制大小

                            case "AUTOSIZE":
                                // Same 1-means-true rule as the first pass, but applied to the
                                // style's trimmed text; AutoSize is then locked.
                                this.AutoSize = (DTSTools.ConvertToInt(tagValue, 0) == 1) ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "AutoSize", true);
                                break;

                            #endregion

                            #region 可用

                            case "CTRLENABLE":
                                this.CtrlEnable = DTSTools.ConvertToInt(tagValue, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;
                            #endregion

                            #region 客户端交互逻辑

                            case "EXECUTELUA":
                                this.executeLua = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                break;

                            #endregion

                            #region 字体

                            case "FONT":

                                CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                                // The font is built straight from the style's Font node. Both Font
                                // and ForeColor are locked, matching how initLabel pairs them.
                                CustomFont newFont = new CustomFont(objectXmlnode, fontTreeNode);

                                if (newFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(newFont);
                                    this.ForeColor = newFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);

                                break;

                            #endregion

                            #region 分组面板名称

                            case "GROUPBOXNAME":
                                this.GroupBoxName = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                break;

                            #endregion

                            #region 位置

                            case "POSITION":

                                CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                                // Same handling as the first pass, but built from the style node;
                                // Size and Location are then both locked.
                                Position newPosition = new Position(objectXmlnode, positionTreeNode);
                                if (newPosition != null)
                                {
                                    if (newPosition.Size != null)
                                    {
                                        Size size = new Size(newPosition.Size.W, newPosition.Size.H);
                                        this.Size = size;
                                    }
                                    if (newPosition.Upleft != null)
                                    {
                                        Point point = new Point(newPosition.Upleft.X, newPosition.Upleft.Y);
                                        this.Location = point;
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", true);
                                DTSTools.SetAttributeReadOnly(this, "Location", true);

                                break;

                            #endregion

                            #region 名称

                            case "NAME":

                                this.Name = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "Name", true);

                                break;

                            #endregion

                            #region 面板名称

                            case "PANELNAME":

                                this.panelName = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", true);

                                break;
                            #endregion

                            case "TABPAGEINDEX":
                                this.TabPageIndex = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;

                            #region 显示名称
                            case "DISPLAYNAME":

                                this.Text = tagValue;
                                DTSTools.SetAttributeReadOnly(this, "Text", true);

                                break;

                            #endregion

                            #region 文字排列

                            case "TEXTALIGN":

                                // Matching is the same as in the first pass; an unrecognized value
                                // leaves the alignment unchanged but still locks it.
                                string justifyValue = tagValue.ToLower();
                                switch (justifyValue)
                                {
                                    case "left":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left;
                                        break;
                                    case "center":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;
                                        break;
                                    case "right":
                                        this.TextAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right;
                                        break;
                                }
                                DTSTools.SetAttributeReadOnly(this, "TextAlign", true);
                                break;

                            #endregion

                            #region 边框样式

                            case "BORDERSTYLE":
                                this.BorderStyle = DTSTools.ConvertToInt(tagValue, 0);
                                DTSTools.SetAttributeReadOnly(this, "BorderStyle", false);
                                break;
                            #endregion

                            #region 可见

                            case "VISIBLE":
                                this.Visible = DTSTools.ConvertToInt(tagValue, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "Visible", true);
                                break;
                            #endregion

                            #region 背景色
                            case "BACKCOLOR":
                                // The style's color text is turned into a Color through the
                                // BackColor setter, which only assigns when the value changes.
                                this.BackColor = ColorHandler.GetColor(tagValue);
                                DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                                break;
                            #endregion
                        }
                    }
                }
            }
        }

        #endregion

    }
}
