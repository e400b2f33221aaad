/*
 * Backs a designer panel with a Condition XML element and keeps the two in step. The
 * EventCondition constructor copies values and per-attribute read-only flags from a parsed
 * condition, and WriteXmlNode later writes the panel's state back into that element. Assigning
 * Class_class switches styles through ChangeStyleClass. Properties the old style supplied are
 * reloaded from the panel's own element and unlocked, then properties the new style supplies are
 * applied and locked read-only. WriteXmlNode leaves out BorderStyle and BackColor when the current
 * style defines them, so style-owned values are not repeated in the element. The panel itself
 * paints only an etched 3D border.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
#endregion

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    #region DesignPanel
    /// <summary>
    /// 设计面板
    /// </summary>
    public class DesignPanel : DesignControl
    {
        #region Fields

        /// <summary>
        /// Border style code kept as a plain int, read and written through the BorderStyle property
        /// and serialised as its ToString text by WriteXmlNode; the property's own description says
        /// 0 means a 3D border.
        /// </summary>
        private int borderStyle;
        /// <summary>
        /// Name of the applied style class, empty when no style is set. The condition constructor
        /// assigns it directly, while the Class_class setter first runs ChangeStyleClass and stores
        /// the new name only afterwards.
        /// </summary>
        protected string class_class = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// 构造函数
        /// </summary>
        public DesignPanel()
        {
            // Defaults for a newly created panel; the EventCondition constructor chains here first
            // and then overwrites most of these from the parsed condition.
            this.Text = string.Empty;
            this.Size = new Size(95, 19);
            // The localised panel name is also used as the control type name on the next line.
            this.Name = StrategyStudio.UserDesign.Language.Strings.Panel;
            this.ControlTypeName = this.Name;
            this.DisplayType = 33;
            this.BackColor = SystemColors.Control;
        }
        /// <summary>
        /// 条件节点构造函数
        /// </summary>
        /// <param name="eventCondition"></param>
        public DesignPanel(EventCondition eventCondition)
            : this()
        {
            // Written to the field rather than through Class_class, so no style switch runs here;
            // the read-only flags copied below carry over the existing style's locks instead.
            this.class_class = eventCondition.Class_class;
            this.DisplayType = eventCondition.DisplayType;

            // Parent and base properties are set up first, so for any property that both touch,
            // the assignments that follow take precedence.
            SetControlParent(eventCondition);
            InitBaseProperty(eventCondition);

            // One Position flag governs both Size and Location, because a position element holds
            // both size and upper-left point (see the POSITION case in ChangeStyleClass).
            bool bo = eventCondition.GetAttributeReadOnly("Position");
            this.SetAttributeReadOnly("Size", bo);
            this.SetAttributeReadOnly("Location", bo);

            // The Font flag also governs ForeColor, because the text colour is taken from the font
            // element's Color.
            bool bo1 = eventCondition.GetAttributeReadOnly("Font");
            this.SetAttributeReadOnly("Font", bo1);
            this.SetAttributeReadOnly("ForeColor", bo1);

            // Keeping the condition's XML element and tree node makes WriteXmlNode update that
            // existing element instead of creating a new Condition element.
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            this.borderStyle = eventCondition.BorderStyle;
            bool bo2 = eventCondition.GetAttributeReadOnly("BorderStyle");
            this.SetAttributeReadOnly("BorderStyle", bo2);

            this.Visible = eventCondition.Visible;
            bool bo3 = eventCondition.GetAttributeReadOnly("Visible");
            this.SetAttributeReadOnly("Visible", bo3);

            this.CtrlEnable = eventCondition.CtrlEnable;
            bool bo4 = eventCondition.GetAttributeReadOnly("CtrlEnable");
            this.SetAttributeReadOnly("CtrlEnable", bo4);

            this.Name = eventCondition.Name;
            bool bo5 = eventCondition.GetAttributeReadOnly("Name");
            this.SetAttributeReadOnly("Name", bo5);

            this.ExecuteLua = eventCondition.ExecuteLua;
            bool bo6 = eventCondition.GetAttributeReadOnly("ExecuteLua");
            this.SetAttributeReadOnly("ExecuteLus", bo6);

            // Color.Empty means the condition gave no background, so the SystemColors.Control
            // default from the parameterless constructor is kept.
            if (!eventCondition.BackColor.Equals(Color.Empty))
            {
                this.BackColor = eventCondition.BackColor;
            }

            bool bo7 = eventCondition.GetAttributeReadOnly("BackColor");
            this.SetAttributeReadOnly("BackColor", bo7);
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// 绘制3D边框
        /// </summary>
        /// <param name="bounds">绘制范围</param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            ControlPaint.DrawBorder3D(g, bounds, Border3DStyle.Etched);
        }

        /// <summary>
        /// 将变化的属性写入xml
        /// </summary>
        public override void WriteXmlNode()
        {
            // Shared XML handler; new elements are created from its XmlDoc so they belong to the
            // same document as the existing ones.
            XmlHandler hand = XmlHandler.GetInstance4XML();
            XmlNode node;
            // A panel with no backing element (one not built from a condition) gets a new
            // Condition element and a tree node linked to it on its first save.
            if (an == null)
            {

                an = hand.XmlDoc.CreateElement("Condition");
                this.objectTreeNode = new CustomTreeNode("Condition");
                objectTreeNode.XmlNode = an;
            }
            // Child tree nodes are cleared before the base class writes its properties, so
            // children from an earlier save do not remain.
            objectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
            // The class element is written when a style name is set, and also when the element
            // already has one, so that clearing the style overwrites the old name instead of
            // leaving it behind.
            if ((Class_class != null && Class_class != "") || hand.HasXmlNode(an, "class"))
            {
                node = hand.GetXmlNode(an, "class");
                node.InnerText = Class_class;
            }
            // Resolves the current style's definition; any property the style defines is skipped
            // below because the style supplies it.
            XmlNode styleNode = Tools.AppendStyleToXml(Class_class);
            if (styleNode == null || (!hand.HasXmlNode(styleNode, "BorderStyle")))
            {
                node = hand.GetXmlNode(an, "BorderStyle");
                node.InnerText = borderStyle.ToString();
            }

            // BackColor is overwritten in place if the element already has it, otherwise a new
            // BackColor child is created and appended to the condition element.
            if (styleNode == null || (!hand.HasXmlNode(styleNode, "BackColor")))
            {
                if (hand.HasXmlNode(an, "BackColor"))
                {
                    node = hand.GetXmlNode(an, "BackColor");
                    node.InnerText = ColorHandler.WriteColor(this.BackColor);
                }
                else
                {
                    node = hand.XmlDoc.CreateElement("BackColor");
                    node.InnerText = ColorHandler.WriteColor(this.BackColor);
                    an.AppendChild(node);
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
        /// 样式名称发生变化，该函数主要执行以下功能
        /// 1.如果安照新样式初始化控件。 
        /// </summary>
        /// <param name="oldXmlNode"></param>
        /// <param name="newXmlNode"></param>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler hand = XmlHandler.GetInstance4XML();
            XmlNode node;
            //还原旧样式设置的
            if (oldXmlNode != null)
            {
                // Ensures there is an element to read restored values from when the panel has no
                // backing element yet.
                if (an == null)
                {
                    an = hand.XmlDoc.CreateElement("Condition");
                }
                // For each property the old style defined, the panel's own value is reloaded from
                // its XML element, not from the style, and the property is unlocked for editing.
                foreach (XmlNode tmpNode in oldXmlNode.ChildNodes)
                {
                    if (tmpNode != null)
                    {
                        // Child names are upper-cased before matching, so BackColor, backcolor and
                        // BACKCOLOR all reach the same case.
                        string name = tmpNode.Name.ToUpper();
                        string innerText = tmpNode.InnerText.Trim();
                        if (innerText.StartsWith("\n"))
                            innerText = innerText.Substring(1);
                        switch (name)
                        {
                            case "BORDERSTYLE":
                                node = hand.GetXmlNode(this.ObjectXmlNode, "BorderStyle");
                                this.BorderStyle = node.InnerText.ConvertToInt(0);
                                this.SetAttributeReadOnly("BorderStyle", false);
                                break;
                            case "CTRLENABLE":
                                node = hand.GetXmlNode(an, "CtrlEnable");
                                // Booleans are stored as integers: only 1 gives true, any other
                                // number gives false.
                                this.CtrlEnable = (node.InnerText.ConvertToInt(0) == 1);
                                this.SetAttributeReadOnly("CtrlEnable", false);
                                break;
                            case "DISPLAYTYPE":
                                node = hand.GetXmlNode(an, "DisplayType");
                                this.DisplayType = node.InnerText.ConvertToInt(0);
                                this.SetAttributeReadOnly("DisplayType", false);
                                break;
                            case "FONT":
                                // Font and Position are compound elements, parsed into CustomFont
                                // and Position objects that each get their own fresh tree node.
                                CustomTreeNode onIsFont = new CustomTreeNode("Font");
                                node = hand.GetXmlNode(an, "Font");
                                CustomFont cFont = new CustomFont(node, onIsFont);
                                if (cFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(cFont);
                                    this.ForeColor = cFont.Color;
                                }
                                this.SetAttributeReadOnly("Font", false);
                                this.SetAttributeReadOnly("ForeColor", false);
                                break;
                            case "GROUPBOXNAME":
                                node = hand.GetXmlNode(an, "GroupBoxName");
                                this.GroupBoxName = node.InnerText;
                                this.SetAttributeReadOnly("GroupBoxName", false);
                                break;
                            case "POSITION":
                                CustomTreeNode onIsPosition = new CustomTreeNode("Position");
                                node = hand.GetXmlNode(an, "Position");
                                Position position = new Position(node, onIsPosition);
                                if (position != null)
                                {
                                    // Size and location are applied separately, only for the parts
                                    // the Position element actually provides.
                                    if (position.Size != null)
                                        this.Size = new Size(position.Size.W, position.Size.H);
                                    if (position.Upleft != null)
                                        this.Location = new Point(position.Upleft.X, position.Upleft.Y);
                                }
                                this.SetAttributeReadOnly("Size", false);
                                this.SetAttributeReadOnly("Location", false);
                                break;
                            case "NAME":
                                node = hand.GetXmlNode(an, "Name");
                                this.Name = node.InnerText;
                                this.SetAttributeReadOnly("Name", false);
                                break;
                            case "PANELNAME":
                                node = hand.GetXmlNode(an, "PanelName");
                                this.panelName = node.InnerText;
                                this.SetAttributeReadOnly("PanelName", false);
                                break;
                            case "TABPAGEINDEX":
                                node = hand.GetXmlNode(an, "TabPageIndex");
                                this.TabPageIndex = node.InnerText;
                                this.SetAttributeReadOnly("TabPageIndex", false);
                                break;
                            case "VISIBLE":
                                node = hand.GetXmlNode(an, "Visible");
                                this.Visible = (node.InnerText.ConvertToInt(0) == 1);
                                this.SetAttributeReadOnly("Visible", false);
                                break;
                            case "BACKCOLOR":
                                node = hand.GetXmlNode(an, "BackColor");
                                this.BackColor = ColorHandler.GetColor(node.InnerText);
                                this.SetAttributeReadOnly("BackColor", false);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            //应用新样式的
            if (newXmlNode != null)
            {
                // Applies the new style: each property it defines is set from the style's own text
                // and marked read-only while the style is in force. For example, switching from a
                // style defining BackColor to one defining Visible first reloads BackColor from
                // the panel's element and unlocks it, then sets Visible from the new style and
                // locks it.
                foreach (XmlNode tmpNode in newXmlNode.ChildNodes)
                {
                    if (tmpNode != null)
                    {
                        string name = tmpNode.Name.ToUpper();
                        string innerText = tmpNode.InnerText.Trim();
                        if (innerText.StartsWith("\n"))
                            innerText = innerText.Substring(1);
                        switch (name)
                        {
                            case "BORDERSTYLE":
                                this.BorderStyle = innerText.ConvertToInt(0);
                                this.SetAttributeReadOnly("BorderStyle", true);
                                break;
                            case "CTRLENABLE":
                                this.CtrlEnable = (innerText.ConvertToInt(0) == 1);
                                this.SetAttributeReadOnly("CtrlEnable", true);
                                break;
                            case "DISPLAYTYPE":
                                this.DisplayType = innerText.ConvertToInt(0);
                                this.SetAttributeReadOnly("DisplayType", true);
                                break;
                            case "FONT":
                                CustomTreeNode onIsFont = new CustomTreeNode("Font");
                                // Here the style's own Font child is parsed, whereas the restore
                                // branch above reads the panel's element.
                                CustomFont cFont = new CustomFont(tmpNode, onIsFont);
                                if (cFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(cFont);
                                    this.ForeColor = cFont.Color;
                                }
                                this.SetAttributeReadOnly("Font", true);
                                this.SetAttributeReadOnly("ForeColor", true);
                                break;
                            case "GROUPBOXNAME":
                                this.GroupBoxName = innerText;
                                this.SetAttributeReadOnly("GroupBoxName", true);
                                break;
                            case "POSITION":
                                CustomTreeNode onIsPosition = new CustomTreeNode("Position");
                                Position position = new Position(tmpNode, onIsPosition);
                                if (position != null)
                                {
                                    if (position.Size != null)
                                        this.Size = new Size(position.Size.W, position.Size.H);
                                    if (position.Upleft != null)
                                        this.Location = new Point(position.Upleft.X, position.Upleft.Y);
                                }
                                this.SetAttributeReadOnly("Size", true);
                                this.SetAttributeReadOnly("Location", true);
                                break;
                            case "NAME":
                                this.Name = innerText;
                                this.SetAttributeReadOnly("Name", true);
                                break;
                            case "PANELNAME":
                                this.panelName = innerText;
                                this.SetAttributeReadOnly("PanelName", true);
                                break;
                            case "TABPAGEINDEX":
                                this.TabPageIndex = innerText;
                                this.SetAttributeReadOnly("TabPageIndex", true);
                                break;
                            case "VISIBLE":
                                this.Visible = (innerText.ConvertToInt(0) == 1);
                                this.SetAttributeReadOnly("Visible", true);
                                break;
                            case "BACKCOLOR":
                                this.BackColor = ColorHandler.GetColor(innerText);
                                this.SetAttributeReadOnly("BackColor", true);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// 边框类型
        /// </summary>
        [DisplayNameArributes("BorderStyle"),
        Browsable(true),
        Description("边框类型:0表示3D边框"),
        CategoryAttributes("Appearance"),
        ReadOnly(false)]
        public int BorderStyle
        {
            get { return this.borderStyle; }
            set { this.borderStyle = value; }
        }


        //对外部暴露可修改性为可变的属性
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get 
            {
                // Always reports Unlimited; with no setter, the panel's size style cannot be
                // changed.
                return SizeStyle.Unlimited;
            }
        }

        /// <summary>
        /// 获取或设置控件的背景色
        /// </summary>
        [DescriptionArributes("控件的背景色"),
        DisplayNameArributes("BackColor"),
        CategoryAttributes("Appearance"),
        Browsable(true),
        ReadOnly(false)]
        public override System.Drawing.Color BackColor
        {
            // Backed by the controlBackColor field; WriteXmlNode serialises the panel's colour by
            // reading this property.
            get { return this.controlBackColor; }
            set
            {
                if (this.controlBackColor != value)
                    this.controlBackColor = value;
            }
        }

        /// <summary>
        /// 样式名称
        /// </summary>
        [CategoryAttribute("Appearance"),
        Browsable(true),
        DisplayNameAttribute("Class"),
        Description("样式名称"),
        TypeConverterAttribute(typeof(StyleContentConverter)),
        ReadOnly(false)]
        public string Class_class
        {
            get { return this.class_class; }
            set
            {
                // Assigning the same name does nothing. Otherwise both the old and the new style
                // definitions are resolved while the field still holds the old name, since the old
                // style decides which properties get restored and unlocked.
                if (this.class_class != value)
                {
                    XmlNode oldXmlNode;
                    oldXmlNode = Tools.AppendStyleToXml(this.class_class);
                    XmlNode node = Tools.AppendStyleToXml(value);
                    ChangeStyleClass(oldXmlNode, node);

                    // Stored after ChangeStyleClass has run, so a later WriteXmlNode writes the
                    // new name into the class element.
                    this.class_class = value;
                }
            }
        }
        #endregion
    }
    #endregion
}
