/*
 * Backs a group-box element in a form designer with an XML "Condition" node, and keeps the
 * control's property values in step with that node and with an optional style class. The
 * EventCondition constructor copies the condition's values in and applies its read-only flags, so
 * each property is either editable or locked in the property grid. Setting Class_class runs
 * ChangeStyleClass, which first restores the old class's properties from the element's own XML,
 * then applies and locks the new class's properties. WriteXmlNode writes the state back, skipping
 * fields that the current style class supplies. Paint draws the box with the visual-style renderer
 * when it is available and otherwise draws it by hand.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using System.Windows.Forms.VisualStyles;
using System.Windows.Forms;
using Drawing = System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// 设计界面中的GroupBox控件
    /// </summary>
    [Serializable]
    public class DesignGroupBox : DesignControl
    {
        /// <summary>
        /// Source condition this control was built from; only the EventCondition constructor sets
        /// it, and initGroupBox reads every starting value from it.
        /// </summary>
        private EventCondition eventCondition;
        /// <summary>
        /// Backing field for RealControlName, written to the ControlName child by WriteXmlNode.
        /// </summary>
        protected string realControlName;
        /// <summary>
        /// Group value that other controls match through their GroupBoxName; never null after
        /// initGroupBox, which turns a null condition value into an empty string.
        /// </summary>
        private string value = string.Empty;
        /// <summary>
        /// Current style class name; initGroupBox assigns it directly, so loading a condition does
        /// not trigger ChangeStyleClass the way the Class_class setter does.
        /// </summary>
        protected string class_class = string.Empty;

        /// <summary>
        /// Creates a bare 200x100 box whose Text and Name are both the localized group-box label;
        /// ControlTypeName copies Name before anything can rename the control.
        /// </summary>
        public DesignGroupBox()
        {
            this.Text = StrategyStudio.UserDesign.Language.Strings.GroupBox;
            this.Size = new Size(200, 100);
            this.Name = StrategyStudio.UserDesign.Language.Strings.GroupBox;
            this.ControlTypeName = this.Name;
            this.DisplayType = 16;
            this.BackColor = SystemColors.Control;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="eventCondition"></param>
        public DesignGroupBox(EventCondition eventCondition)
            : this()
        {
            // The parent must be set and eventCondition stored before initGroupBox runs, because
            // initGroupBox reads this.eventCondition and would dereference null otherwise.
            this.SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            // Shares the condition's XML and tree nodes rather than creating new ones, so
            // WriteXmlNode updates the loaded document in place.
            this.ObjectXmlNode = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            initGroupBox();
        }

        /// <summary>
        /// For each property, copies the value from the condition, then copies that property's
        /// read-only flag onto this control's property descriptor, so designer editing follows the
        /// condition's flags.
        /// </summary>
        private void initGroupBox()
        {
            // Base properties come first; the lines below overwrite some of them, such as Text and
            // Visible, with condition-specific values.
            this.InitBaseProperty(eventCondition);

            this.RealControlName = this.eventCondition.ControlName;
            this.class_class = this.eventCondition.Class_class;

            this.DisplayType = this.eventCondition.DisplayType;
            // One "Position" flag governs both Size and Location, so they are always locked or
            // unlocked together.
            bool isDesignPosition = DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isDesignPosition);
            DTSTools.SetAttributeReadOnly(this, "Location", isDesignPosition);

            // The "Font" flag also locks ForeColor, because a font entry carries a colour as well,
            // as the FONT cases in ChangeStyleClass show.
            bool isDesignFont = DTSTools.GetAttributeReadOnly(eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", isDesignFont);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isDesignFont);

            // The condition's Name becomes the caption Text, and the "Name" flag controls whether
            // Text is editable.
            this.Text = eventCondition.Name;
            bool isDesignName = DTSTools.GetAttributeReadOnly(eventCondition, "Name");
            DTSTools.SetAttributeReadOnly(this, "Text", isDesignName);

            this.Visible = eventCondition.Visible;
            bool isDesignVisible = DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isDesignVisible);

            this.value = eventCondition.Value == null ? string.Empty : eventCondition.Value;
            bool isDesignValue = DTSTools.GetAttributeReadOnly(eventCondition, "Value");
            DTSTools.SetAttributeReadOnly(this, "Value", isDesignValue);

            // The field is set directly while the flag is keyed as "ExecuteLua", the same key
            // ChangeStyleClass uses for both ONCLICK and EXECUTELUA entries.
            this.executeLua = eventCondition.ExecuteLua;
            bool executeLua = DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", executeLua);

            this.CtrlEnable = eventCondition.CtrlEnable;
            bool executeControl = DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", executeControl);


        }

        /// <summary>
        /// GroupBox的Text值
        /// </summary>
        [Description("GroupBox的值,其他控件若想加入该GroupBox,则设置其GroupBoxName与GroupBox的值相同")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayNameArributes("Value"), CategoryAttributes("Appearance")]
        public string Value
        {
            // Plain accessor with no validation, so a null assigned here reaches WriteXmlNode as
            // is.
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// ControlName
        /// </summary>
        [Description("ControlName")]
        [DisplayNameArributes("ControlName")]
        [ReadOnly(false)]
        [Browsable(true)]
        public virtual string RealControlName
        {
            get { return realControlName; }

            set
            {
                // Assigns only on change; there is no side effect either way.
                if (realControlName != value)
                {
                    realControlName = value;
                }
            }
        }
        /// <summary>
        /// 设计界面时SizeStyle
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            // Always reports Unlimited, whatever the size or content.
            get { return SizeStyle.Unlimited; }
        }

        /// <summary>
        /// Class 样式
        /// </summary>
        [DisplayName("Class"), ReadOnly(false), Description("样式名称"),
        Browsable(true), Category("Appearance"), TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }

            set
            {
                // Assigning the same class again does nothing, so the style is not re-applied and
                // the read-only flags are not reset.
                if (class_class != value)
                {
                    // Both lookups happen before the field changes; a name with no style entry is
                    // passed to ChangeStyleClass as null, and that pass is skipped.
                    XmlNode oldNode = Tools.AppendStyleToXml(class_class);
                    XmlNode newNode = Tools.AppendStyleToXml(value);
                    // Must run before class_class is updated; ChangeStyleClass restores old-class
                    // properties from ObjectXmlNode and then applies the new class.
                    this.ChangeStyleClass(oldNode, newNode);
                    class_class = value;
                }
            }
        }

        /// <summary>
        /// 是否显示 关系连接
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public override bool IsShowRelationControl
        {
            // Always true, so this control always offers relation links in the designer.
            get { return true; }
        }

        /// <summary>
        /// 重绘groupbox
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            // With visual styles the system renderer draws border and caption; the else branch
            // draws an approximation by hand.
            if (VisualStyleRenderer.IsSupported)
            {
                Color color = this.BackColor;
                // A back colour that exactly matches this fixed ARGB value is replaced by
                // SystemColors.Control on the base property; any other colour is kept.
                if (color.ToArgb() == Drawing.Color.FromArgb(212, 208, 200).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }
                // A disabled state is drawn when CtrlEnable is false, so the designer shows the
                // runtime enable flag.
                GroupBoxRenderer.DrawGroupBox(g, bounds, this.Text, this.Font, CtrlEnable ? GroupBoxState.Normal : GroupBoxState.Disabled);
            }
            else
            {
                Color color = this.BackColor;
                if (color.ToArgb() == Drawing.Color.FromArgb(235, 233, 237).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }
                int left = bounds.X;
                // The border starts 5 pixels below bounds.Y so the caption drawn above it overlaps
                // the top edge.
                int top = bounds.Y + 5;
                int width = bounds.Width;
                int height = bounds.Height;
                // Corner radius is half the smaller side, capped at 4; for 200x100 it is min(50,
                // 4) = 4, and for a 1-pixel-wide box it is 0.
                int cornerSize = Math.Min(Math.Min(width, height) / 2, 4);

                // A zero radius returns before anything is drawn, caption included, so a box
                // narrower or shorter than 2 pixels paints nothing.
                if (cornerSize == 0)
                {
                    return;
                }
                // Each arc needs the full diameter; radius 4 gives an 8x8 arc box in each corner.
                int diameter = cornerSize * 2;
                GraphicsPath borderPath = new GraphicsPath(FillMode.Winding);

                // Corners go clockwise from top-left (180 to 270 degrees), and each straight edge
                // joins the arc ends; "- 1" keeps the right and bottom edges inside the bounds.
                borderPath.AddArc(left, top, diameter, diameter, 180, 90);
                borderPath.AddLine(left + width - 1 - cornerSize, top, left + cornerSize, top);

                borderPath.AddArc(left + width - 1 - diameter, top, diameter, diameter, 270, 90);
                borderPath.AddLine(left + width - 1, top + height - 1 - cornerSize, left + width - 1, top + cornerSize);

                borderPath.AddArc(left + width - 1 - diameter, top + height - 1 - diameter, diameter, diameter, 0, 90);
                borderPath.AddLine(left + cornerSize, top + height - 1, left + width - 1 - cornerSize, top + height - 1);

                borderPath.AddArc(left, top + height - 1 - diameter, diameter, diameter, 90, 90);
                borderPath.AddLine(left, top + cornerSize, left, top + height - 1 - cornerSize);

                // Closing the figure joins the left edge back to the first arc, giving one
                // continuous outline.
                borderPath.CloseFigure();

                // The hand-drawn path ignores CtrlEnable and always uses a gray pen.
                g.DrawPath(new System.Drawing.Pen(System.Drawing.Color.Gray), borderPath);
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = sf.LineAlignment = StringAlignment.Near;
                // Font.Height / 2 is integer division before conversion to float; a height of 13
                // gives an offset of 6, not 6.5.
                float offset = Font.Height / 2;
                // The caption sits 5 pixels right of the edge, centred on the border line; for a
                // 12-pixel font the text top is bounds.Y + 5 - 6 - 1 = bounds.Y - 2.
                g.DrawString(Text, this.Font, new System.Drawing.SolidBrush(Drawing.Color.Blue), left + 5, top - offset - 1, sf);
            }


        }


        /// <summary>
        /// 写xml节点
        /// </summary>
        public override void WriteXmlNode()
        {
            // A control created with the parameterless constructor has no XML yet, so a new
            // Condition element and matching tree node are made and linked before anything is
            // written.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            if (ObjectXmlNode == null)
            {
                ObjectXmlNode = xmlHandler.XmlDoc.CreateElement("Condition");
                objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = ObjectXmlNode;
            }
            // Tree children are cleared before the base write so the tree can be rebuilt without
            // duplicates.
            objectTreeNode.Nodes.Clear();

            base.WriteXmlNode();

            XmlNode tmp = null;
            // The class child is written when a class is set, or when the node already has one;
            // clearing the class therefore blanks the stored name instead of leaving the old one.
            if ((this.Class_class != null && this.Class_class != "") || xmlHandler.HasXmlNode(ObjectXmlNode, "class"))
            {
                tmp = xmlHandler.GetXmlNode(ObjectXmlNode, "class");
                tmp.InnerText = this.Class_class;
            }

            // Looks up the current style class; the fields below are written only when no class is
            // set or the class lacks that child, so class-supplied values are not copied into the
            // element's XML.
            XmlNode temp = Tools.AppendStyleToXml(this.Class_class);
            // The Name child stores the caption Text, matching initGroupBox, which reads the
            // condition's Name into Text.
            if (temp == null || !xmlHandler.HasXmlNode(temp, "Name"))
            {
                tmp = xmlHandler.GetXmlNode(ObjectXmlNode, "Name");
                tmp.InnerText = this.Text;
            }
            if (temp == null || !xmlHandler.HasXmlNode(temp, "ControlName"))
            {
                tmp = xmlHandler.GetXmlNode(ObjectXmlNode, "ControlName");
                tmp.InnerText = this.RealControlName;
            }

            // Writes the value field as held in memory; after the constructor it is never null.
            if (temp == null || !xmlHandler.HasXmlNode(temp, "Value"))
            {
                tmp = xmlHandler.GetXmlNode(ObjectXmlNode, "Value");
                tmp.InnerText = value;
            }
        }

        #region ICustomDesignControl 成员

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        /// <param name="objParam"></param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 读样式节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion


        /// <summary>
        /// 切换样式
        /// </summary>
        /// <param name="oldXmlNode"></param>
        /// <param name="newXmlNode"></param>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            // This runs in two passes, and the order matters. First, every property named by the
            // old class is restored from the element's own XML (one that XML lacks keeps the old
            // class's value) and made editable again. Then every
            // property named by the new class is taken from the class and made read-only. A
            // property that both classes name ends up with the new class's value and stays locked.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            // Working variables shared by both passes; each case below reassigns whichever it
            // needs.
            XmlNode tmp;
            CustomTreeNode customTreeNode;
            CustomFont customFont;
            Position position;

            // With no old class, the restore pass is skipped and only new-class properties are
            // applied.
            if (oldXmlNode != null)
            {
                // The restore pass looks up children in ObjectXmlNode, so a control without XML
                // gets an empty Condition element; every lookup then falls back to the old class
                // node's child.
                if (this.ObjectXmlNode == null)
                {
                    this.ObjectXmlNode = xmlHandler.XmlDoc.CreateElement("Condition");
                    this.objectTreeNode = new CustomTreeNode("Condition");
                    this.objectTreeNode.XmlNode = this.ObjectXmlNode;
                }

                // Every child of the old class node is visited; a tag that matches no case is
                // ignored.
                foreach (XmlNode innerContainer in oldXmlNode.ChildNodes)
                {
                    if (innerContainer == null)
                    {
                        continue;
                    }

                    // Tags are upper-cased before the switch, so "Visible", "visible" and
                    // "VISIBLE" all match the same case.
                    string nodeName = innerContainer.Name.ToUpper();
                    // The text is trimmed and one leading newline is removed. Only the second pass
                    // uses this text. The first pass reads from the element's own node, or from
                    // this class node where the element's own node has no such child.
                    string innerTxt = innerContainer.InnerText.Trim();
                    if (innerTxt.StartsWith("\n"))
                    {
                        innerTxt = innerTxt.Substring(1);
                    }
                    switch (nodeName)
                    {
                        case "CTRLENABLE":
                            // Only a value that converts to 1 enables the control; any other
                            // value, including text that falls back to the default 0, disables it.
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "CtrlEnable") ?? innerContainer;
                            this.CtrlEnable = DTSTools.ConvertToInt(tmp.InnerText, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                            break;
                        case "DISPLAYTYPE":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "DisplayType") ?? innerContainer;
                            this.DisplayType = DTSTools.ConvertToInt(tmp.InnerText, 0);
                            DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                            break;
                        // ONCLICK and EXECUTELUA share one handler, so a class with either tag
                        // restores the same ExecuteLua value.
                        case "ONCLICK":
                        case "EXECUTELUA":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "ExecuteLua") ?? innerContainer;
                            this.executeLua = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                            break;
                        case "FONT":
                            customTreeNode = new CustomTreeNode("Font");
                            // When the element has its own Font child it wins; otherwise the old
                            // class's Font node is parsed again and its face and colour stay in
                            // effect.
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "Font") ?? innerContainer;
                            customFont = new CustomFont(tmp, customTreeNode);
                            if (customFont != null)
                            {
                                this.Font = StringHandler.ProcessCustomFont(customFont);
                                this.ForeColor = customFont.Color;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Font", false);
                            DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                            break;
                        // Restoring GroupBoxName changes which box this control reports as its
                        // container.
                        case "GROUPBOXNAME":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "GroupBoxName") ?? innerContainer;
                            this.GroupBoxName = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                            break;
                        case "POSITION":
                            customTreeNode = new CustomTreeNode("Position");
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "Position") ?? innerContainer;
                            // Size and Location are each restored only if the parsed position
                            // contains them, so a position with only a size leaves Location
                            // unchanged.
                            position = new Position(tmp, customTreeNode);
                            if (position != null)
                            {
                                if (position.Size != null)
                                {
                                    this.Size = new Size(position.Size.W, position.Size.H);
                                }
                                if (position.Upleft != null)
                                {
                                    this.Location = new System.Drawing.Point(position.Upleft.X, position.Upleft.Y);
                                }
                            }
                            // Both are unlocked even when the position carried neither part,
                            // matching the single "Position" flag used in initGroupBox.
                            DTSTools.SetAttributeReadOnly(this, "Size", false);
                            DTSTools.SetAttributeReadOnly(this, "Location", false);
                            break;
                        case "NAME":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "Name") ?? innerContainer;
                            this.Name = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "Name", false);
                            break;
                        case "PANELNAME":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "PanelName") ?? innerContainer;
                            // Sets the field directly, unlike most cases, which go through a
                            // property.
                            this.panelName = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                            break;
                        case "TABPAGEINDEX":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "TabPageIndex") ?? innerContainer;
                            this.TabPageIndex = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                            break;
                        case "VALUE":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "Value") ?? innerContainer;
                            this.Value = tmp.InnerText;
                            DTSTools.SetAttributeReadOnly(this, "Value", false);
                            break;
                        case "VISIBLE":
                            tmp = xmlHandler.SelectSingleXmlNode(ObjectXmlNode, "Visible") ?? innerContainer;
                            this.Visible = DTSTools.ConvertToInt(tmp.InnerText, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "Visible", false);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Second pass: every property named by the new class takes the class value and is
            // locked, so the user cannot override the style in the designer.
            if (newXmlNode != null)
            {
                foreach (XmlNode innerContainer in newXmlNode.ChildNodes)
                {
                    if (innerContainer == null)
                    {
                        continue;
                    }

                    // Unlike the restore pass, values come only from the class node's cleaned
                    // text; the element's own XML is not consulted.
                    string nodeName = innerContainer.Name.ToUpper();
                    string innerTxt = innerContainer.InnerText.Trim();
                    if (innerTxt.StartsWith("\n"))
                    {
                        innerTxt = innerTxt.Substring(1);
                    }
                    switch (nodeName)
                    {
                        // Same 1-means-true rule as the restore pass, for example "1" enables and
                        // "0" or "yes" disables.
                        case "CTRLENABLE":
                            this.CtrlEnable = DTSTools.ConvertToInt(innerTxt, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                            break;
                        case "DISPLAYTYPE":
                            this.DisplayType = DTSTools.ConvertToInt(innerTxt, 0);
                            DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                            break;
                        case "ONCLICK":
                        case "EXECUTELUA":
                            this.executeLua = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                            break;
                        case "FONT":
                            customTreeNode = new CustomTreeNode("Font");
                            // Font and Position parse the whole child node rather than innerTxt,
                            // because they have nested structure.
                            customFont = new CustomFont(innerContainer, customTreeNode);
                            if (customFont != null)
                            {
                                this.Font = StringHandler.ProcessCustomFont(customFont);
                                this.ForeColor = customFont.Color;
                            }
                            DTSTools.SetAttributeReadOnly(this, "Font", true);
                            DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                            break;
                        case "GROUPBOXNAME":
                            this.GroupBoxName = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                            break;
                        case "POSITION":
                            customTreeNode = new CustomTreeNode("Position");
                            // A new-class position missing Size or Upleft leaves that part as the
                            // restore pass or the constructor left it.
                            position = new Position(innerContainer, customTreeNode);
                            if (position != null)
                            {
                                if (position.Size != null)
                                {
                                    this.Size = new Size(position.Size.W, position.Size.H);
                                }
                                if (position.Upleft != null)
                                {
                                    this.Location = new System.Drawing.Point(position.Upleft.X, position.Upleft.Y);
                                }
                            }
                            // Size and Location are locked together, even when the class supplied
                            // only one of them.
                            DTSTools.SetAttributeReadOnly(this, "Size", true);
                            DTSTools.SetAttributeReadOnly(this, "Location", true);
                            break;
                        case "NAME":
                            this.Name = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "Name", true);
                            break;
                        case "PANELNAME":
                            this.panelName = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                            break;
                        case "TABPAGEINDEX":
                            this.TabPageIndex = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                            break;
                        // Goes through the Value property, so WriteXmlNode later skips Value while
                        // this class defines it.
                        case "VALUE":
                            this.Value = innerTxt;
                            DTSTools.SetAttributeReadOnly(this, "Value", true);
                            break;
                        case "VISIBLE":
                            this.Visible = DTSTools.ConvertToInt(innerTxt, 0) == 1 ? true : false;
                            DTSTools.SetAttributeReadOnly(this, "Visible", true);
                            break;
                        default:
                            break;
                    }
                }
            }
        }

    }
}
