using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

using StrategyStudio.UserDesign.Language;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// Design-time placeholder for the HTML message panel. It is drawn as a framed white box with a
    /// label, and its style class can lock or unlock the properties it defines.
    /// </summary>
    [Serializable]
    public class DesignMsgRemindWB : DesignControl
    {
        #region 属性
        /// <summary>
        /// Holds a style class name, which is resolved through Tools.AppendStyleToXml both here
        /// when it changes and again in WriteXmlNode.
        /// </summary>
        [TypeConverter(typeof(StyleContentConverter))]
        [Category("Appearance")]
        [Description("样式名称")]
        [Browsable(true)]
        [DisplayName("Class")]
        [ReadOnly(false)]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                // On a class change, the properties set by the old class are first restored from
                // the control's own XML and unlocked. The properties in the new class are then
                // applied and locked.
                if (class_class != value)
                {
                    // The old node is looked up from class_class before the assignment below. If
                    // the assignment moved above this line, both lookups would use the new name,
                    // and the old class's locks would never be released.
                    XmlNode oldXmlNode = Tools.AppendStyleToXml(class_class);
                    XmlNode newXmlNode = Tools.AppendStyleToXml(value);
                    // Assigning the current name again skips this block, so the new class is not
                    // applied and locked a second time.
                    this.ChangeStyleClass(oldXmlNode, newXmlNode);
                    class_class = value;
                }
            }
        }
        /// <summary>
        /// The getter always returns Unlimited, whatever the attributes say.
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
            }
        }
        #endregion

        #region 私有变量
        /// <summary>
        /// Starts empty, so the first class set passes an empty name to AppendStyleToXml as the old
        /// class, and WriteXmlNode treats empty as no class.
        /// </summary>
        protected string class_class = string.Empty; 
        /// <summary>
        /// Assigned only by the constructor that takes a condition. initMsgRemindWB reads it, so
        /// with the parameterless constructor it stays null.
        /// </summary>
        EventCondition eventCondition;
        #endregion

        #region 构造函数
        /// <summary>
        /// Caption and Name both come from the same localized string, with a default size of 380 by
        /// 250.
        /// </summary>
        public DesignMsgRemindWB()
        {
            this.Text = Strings.MsgRemindWB;
            Size = new System.Drawing.Size(380, 250);
            this.Name = Strings.MsgRemindWB;
            // Name is assigned first, so ControlTypeName gets the same localized string.
            this.ControlTypeName = this.Name;
            // The constructor that takes a condition later overwrites this with the condition's
            // DisplayType.
            DisplayType = 36;
            BackColor = SystemColors.Control;
        }

        /// <summary>
        /// : this() runs first, so every default above is in place before the condition's values
        /// replace it.
        /// </summary>
        public DesignMsgRemindWB(EventCondition eventCondition)
            : this()
        {
            SetControlParent(eventCondition);
            // The field must be set before initMsgRemindWB, which reads every value from it.
            this.eventCondition = eventCondition;
            // XmlNode is a reference type, so WriteXmlNode later writes into the condition's own
            // element when it has one, instead of creating a new Condition element.
            ObjectXmlNode = eventCondition.ObjectXmlNode;
            ObjectTreeNode = eventCondition.ObjectTreeNode;
            initMsgRemindWB();
        }


        /// <summary>
        /// Each value is copied from the condition, and then the condition's read-only flag for
        /// that attribute is mirrored. One condition flag can govern several properties here:
        /// Position locks both Size and Location, Font locks both Font and ForeColor, and Name
        /// locks Text.
        /// </summary>
        void initMsgRemindWB()
        {
            // Runs first, so any of the properties below that it also sets is overwritten by the
            // explicit copies that follow.
            InitBaseProperty(eventCondition);
            this.DisplayType = eventCondition.DisplayType;
            bool ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", ReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", ReadOnly);

            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", ReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", ReadOnly);

            // The caption is taken from the condition's Name, and the read-only flag on "Name"
            // locks Text.
            Text = eventCondition.Name;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Name");
            DTSTools.SetAttributeReadOnly(this, "Text", ReadOnly);

            this.Visible = eventCondition.Visible;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", ReadOnly);

            // executeLua is the backing field, so this assigns the value directly and skips
            // whatever the property setter would do.
            this.executeLua = eventCondition.ExecuteLua;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", ReadOnly);

            CtrlEnable = eventCondition.CtrlEnable;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", ReadOnly);
        }
        #endregion

        #region 绘制控件
        /// <summary>
        /// Draws over the whole bounds in three layers: a white fill, then a black outline, then
        /// the centered label.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            // A background of exactly RGB(235, 233, 237) is replaced by SystemColors.Control. Any
            // other color is left as it is.
            if (this.BackColor.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
            {
                this.BackColor = SystemColors.Control;
            }
            // rect is a field-by-field copy of bounds, so the box always covers the full area the
            // designer passes in.
            Rectangle rect = new Rectangle();
            rect.Width = bounds.Width;
            rect.Height = bounds.Height;
            rect.X = bounds.X;
            rect.Y = bounds.Y;
            // Each GDI+ brush, pen and StringFormat is disposed as soon as its drawing call is
            // done.
            SolidBrush myBrush = new SolidBrush(Color.White);
            g.FillRectangle(myBrush, rect);
            myBrush.Dispose();
            Pen pen = new Pen(Color.Black);
            g.DrawRectangle(pen, rect);
            pen.Dispose();
            StringFormat format = new StringFormat();
            // Centering on both axes puts the label in the middle of the box at any size.
            format.LineAlignment = format.Alignment = StringAlignment.Center;
            SolidBrush solid = new SolidBrush(Color.Black);
            // The preview always shows a fixed label, in black on white, whatever the BackColor or
            // ForeColor are.
            g.DrawString("HTML显示控件", Font, solid, rect, format);
            solid.Dispose();
            format.Dispose();
        }
        #endregion

        #region Read and write xml
        /// <summary>
        /// 写xml
        /// </summary>
        public override void WriteXmlNode()
        {
            // New elements are created through this handler's XmlDoc, so they belong to that
            // document.
            XmlHandler xml = XmlHandler.GetInstance4XML();
            // With no node yet, for example after the parameterless constructor, a Condition
            // element and a tree node are created and linked to each other.
            if (ObjectXmlNode == null)
            {
                ObjectXmlNode = xml.XmlDoc.CreateElement("Condition");
                this.ObjectTreeNode = new CustomTreeNode("Condition");
                this.ObjectTreeNode.XmlNode = this.ObjectXmlNode;
            }
            // Clearing first means the tree node holds only what this write and base.WriteXmlNode
            // add, not children left from an earlier write.
            ObjectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
            XmlNode child = null;
            // The class element is written when a class is set, or when one already exists so it
            // can be cleared.
            if ((Class_class != null && Class_class != "") || xml.HasXmlNode(ObjectXmlNode, "class"))
            {
                // If the class was cleared to "" while a class element exists, the element stays
                // and its text becomes empty.
                child = xml.GetXmlNode(ObjectXmlNode, "class");
                child.InnerText = Class_class;
            }
            // Looked up again from the current name. A null result or a style without these
            // elements means the control's own values are written.
            XmlNode style = Tools.AppendStyleToXml(Class_class);
            // Name holds the caption (Text), while ControlName holds the control Name. Each is
            // written only if the style class does not already define it.
            if (!(style != null && xml.HasXmlNode(style, "Name")))
            {
                child = xml.GetXmlNode(ObjectXmlNode, "Name");
                child.InnerText = this.Text;
            }
            if (!(style != null && xml.HasXmlNode(style, "ControlName")))
            {
                child = xml.GetXmlNode(ObjectXmlNode, "ControlName");
                child.InnerText = this.Name;
            }
        }
        #endregion

        #region 无用接口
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
        #endregion

        /// <summary>
        /// Takes the style nodes for the old and new class, and either may be null. In the first
        /// pass, each property named by the old class is re-read from this control's own XML and
        /// unlocked. In the second pass, each property in the new class is applied and locked.
        /// Element names are compared without regard to case.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler xml = XmlHandler.GetInstance4XML();
            // Only elements present in the old style are touched. Properties the old class did not
            // set keep their current values and locks.
            if (oldXmlNode != null)
            {
                // The per-property reads below need a node to read from, so an empty "Condition"
                // element is created if there is none.
                if (ObjectXmlNode == null) ObjectXmlNode = xml.XmlDoc.CreateElement("Condition");
                foreach (XmlNode node in oldXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        // Element names that match no case fall to default and are ignored.
                        string nodename = node.Name.ToUpper();
                        string value = node.InnerText.Trim();
                        // Trim already removes leading newlines, so in practice this check does
                        // not change the value.
                        if (value.StartsWith("\n")) value = value.Substring(1);
                        switch (nodename)
                        {
                            case "CTRLENABLE":
                                // The value is read from this control's own element, not from the
                                // style, so it returns to what the control stored for itself
                                // before the class locked it.
                                XmlNode ctrlEnable = xml.GetXmlNode(ObjectXmlNode, "CtrlEnable");
                                // A missing or non-numeric value converts to 0, which means false.
                                // Only an exact 1 counts as enabled, and VISIBLE follows the same
                                // rule.
                                CtrlEnable = DTSTools.ConvertToInt(ctrlEnable.InnerText, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                break;
                            case "DISPLAYTYPE":
                                XmlNode displayType = xml.GetXmlNode(ObjectXmlNode, "DisplayType");
                                // A missing or non-numeric value gives DisplayType 0.
                                DisplayType = DTSTools.ConvertToInt(displayType.InnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                                break;
                            // OnClick and ExecuteLua both map to the same ExecuteLua property.
                            case "ONCLICK":
                            case "EXECUTELUA":
                                XmlNode executeLua = xml.GetXmlNode(ObjectXmlNode, "ExecuteLua");
                                this.executeLua = executeLua.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                break;
                            case "FONT":
                                // The tree node is created only for the CustomFont constructor and
                                // is not attached to ObjectTreeNode here.
                                CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                                XmlNode fontNode = xml.GetXmlNode(ObjectXmlNode, "Font");
                                CustomFont font = new CustomFont(fontNode, fontTreeNode);
                                if (font != null)
                                {
                                    Font = StringHandler.ProcessCustomFont(font);
                                    // The font's color goes to ForeColor, which is why both Font
                                    // and ForeColor are unlocked, just as one Font flag locks both
                                    // in initMsgRemindWB.
                                    ForeColor = font.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                break;
                            case "GROUPBOXNAME":
                                XmlNode groupBoxName = xml.GetXmlNode(ObjectXmlNode, "GroupBoxName");
                                GroupBoxName = groupBoxName.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                break;
                            case "POSITION":
                                CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                                XmlNode positionNode = xml.GetXmlNode(ObjectXmlNode, "Position");
                                // Position gives Size from its W and H and Location from its
                                // Upleft X and Y.
                                Position position = new Position(positionNode, positionTreeNode);
                                if (position != null)
                                {
                                    // Size and Location are applied separately, so a position that
                                    // has only one of them leaves the other unchanged.
                                    if (position.Size != null)
                                    {
                                        Size = new Size(position.Size.W, position.Size.H);
                                    }
                                    if (position.Upleft != null)
                                    {
                                        Location = new Point(position.Upleft.X, position.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", false);
                                DTSTools.SetAttributeReadOnly(this, "Location", false);
                                break;
                            case "NAME":
                                XmlNode name = xml.GetXmlNode(ObjectXmlNode, "Name");
                                // The Name element holds the caption, the same mapping
                                // WriteXmlNode uses when it writes Text to Name.
                                Text = name.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;
                            case "PANELNAME":
                                XmlNode panelName = xml.GetXmlNode(ObjectXmlNode, "PanelName");
                                // Assigns the panelName backing field directly, the same way
                                // executeLua is handled.
                                this.panelName = panelName.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                                break;
                            case "TABPAGEINDEX":
                                XmlNode tabPageIndex = xml.GetXmlNode(ObjectXmlNode, "TabPageIndex");
                                // TabPageIndex is a string and is copied as it stands, without
                                // conversion.
                                TabPageIndex = tabPageIndex.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;
                            case "VISIBLE":
                                XmlNode visible = xml.GetXmlNode(ObjectXmlNode, "Visible");
                                Visible = DTSTools.ConvertToInt(visible.InnerText, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // The new class runs second, so its values override anything restored in the first
            // pass.
            if (newXmlNode != null)
            {
                // This pass takes values from the style's own elements instead of ObjectXmlNode,
                // and it locks each property it sets.
                foreach (XmlNode node in newXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        // If the style repeats an element, each copy is applied in turn, so the
                        // last one wins.
                        string nodename = node.Name.ToUpper();
                        string value = node.InnerText.Trim();
                        if (value.StartsWith("\n")) value = value.Substring(1);
                        switch (nodename)
                        {
                            case "CTRLENABLE":
                                // The text is trimmed before conversion, so " 1 " becomes "1" and
                                // gives true. The property is then locked.
                                CtrlEnable = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;
                            case "DISPLAYTYPE":
                                DisplayType = DTSTools.ConvertToInt(value, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                                break;
                            case "ONCLICK":
                            case "EXECUTELUA":
                                // Either element name sets the same trimmed script text, so when a
                                // style has both, whichever comes later wins.
                                executeLua = value;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                break;
                            case "FONT":
                                CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                                // Font and Position are parsed from the style node itself, not
                                // from the trimmed text.
                                CustomFont font = new CustomFont(node, fontTreeNode);
                                if (font != null)
                                {
                                    Font = StringHandler.ProcessCustomFont(font);
                                    ForeColor = font.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                break;
                            case "GROUPBOXNAME":
                                GroupBoxName = value;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                break;
                            case "POSITION":
                                CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                                // As in the first pass, a position with only a size or only an
                                // upper-left point changes just that part, but both Size and
                                // Location are locked.
                                Position position = new Position(node, positionTreeNode);
                                if (position != null)
                                {
                                    if (position.Size != null)
                                    {
                                        Size = new Size(position.Size.W, position.Size.H);
                                    }
                                    if (position.Upleft != null)
                                    {
                                        Location = new Point(position.Upleft.X, position.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", true);
                                DTSTools.SetAttributeReadOnly(this, "Location", true);
                                break;
                            case "NAME":
                                // The trimmed Name text becomes the caption, and Text is locked so
                                // the designer cannot edit it while this class is set.
                                Text = value;
                                DTSTools.SetAttributeReadOnly(this, "Text", true);
                                break;
                            case "PANELNAME":
                                this.panelName = value;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                                break;
                            case "TABPAGEINDEX":
                                TabPageIndex = value;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;
                            case "VISIBLE":
                                Visible = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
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
}
