namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Xml;
    using System.Reflection;
    using global::UserDesign.SMGui.Common;
    using global::UserDesign.SMGui.Utils;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
    using StrategyStudio.UserDesign.Language;

    /// <summary>
    /// Designer control whose state lives in two places: the Condition XML node held in `an`, and
    /// the mirrored designer properties. ChangeStyleClass and WriteXmlNode keep the two in step.
    /// </summary>
    [Serializable]
    public class DesignHTMLEditor : Design.DesignControl
    {
        /// <summary>
        /// Set only by the EventCondition constructor; it stays null when the parameterless
        /// constructor is used, and initHTMLEditor reads it without a null check.
        /// </summary>
        EventCondition eventCondition;
        /// <summary>
        /// Constructor
        /// </summary>
        public DesignHTMLEditor()
        {
            // Text and Name both start as the same localized caption, and ControlTypeName copies
            // Name before any later rename can change it.
            this.Text               = StrategyStudio.UserDesign.Language.Strings.HTMLEditor;
            this.Size               = new System.Drawing.Size(380,250);
            this.Name               = StrategyStudio.UserDesign.Language.Strings.HTMLEditor;
            this.ControlTypeName    = this.Name;
            this.DisplayType        = (int)(global::UserDesign.SMGui.Utils.DTSEnum.DeviceDisplayType.HTMLEditor);
            this.BackColor          = SystemColors.Control;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the defaults are set first, then overwritten
        /// from the EventCondition.
        /// </summary>
        public DesignHTMLEditor(EventCondition eventCondition):
            this()
        {
            SetControlParent(eventCondition);
            // The field must be assigned before initHTMLEditor runs, because every step there
            // reads this.eventCondition.
            this.eventCondition = eventCondition;
            // The control adopts the condition's existing XML node and tree node, so WriteXmlNode
            // updates them in place instead of creating new ones.
            this.an = eventCondition.ObjectXmlNode;

            this.objectTreeNode = eventCondition.ObjectTreeNode;
            initHTMLEditor();
        }

        #region 设计控件属性

        /// <summary>
        /// 样式名称
        /// </summary>
        [Description("样式名称")]
        [Browsable(true), DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                // Only a real change triggers the swap; assigning the same class name again leaves
                // properties and read-only flags untouched.
                if (this.class_class != value)
                {
                    // Both old and new class names are turned into style XML before the switch, so
                    // ChangeStyleClass can first undo what the old style imposed and then apply
                    // the new one.
                    XmlNode rootNodeOld = Tools.AppendStyleToXml(this.class_class);
                    XmlNode rootNodeNew = Tools.AppendStyleToXml(value);
                    this.ChangeStyleClass(rootNodeOld, rootNodeNew);
                    this.class_class = value;
                } 
            }
        }
        /// <summary>
        /// Starts empty, so the first assignment of a non-empty class has an old style built from
        /// an empty name.
        /// </summary>
        protected string class_class = string.Empty;

        [ReadOnly(false)]
        public override Design.SizeStyle SizeStyle
        {
            // Fixed at Unlimited; the property has no setter, so the designer cannot change it.
            get
            {
                return Design.SizeStyle.Unlimited;
            }
        }
        #endregion  //设计控件属性
        /// <summary>
        ///     Description : 初始化HTMLEditor值，这里主要是窗口属性的一些初始化
        ///                      EventCondition对象名称用于判断是哪一种EventCondition
        /// </summary>
        private void initHTMLEditor()
        {
            // Base properties are initialised first; the lines below then override DisplayType,
            // Text, Visible, ExecuteLua and CtrlEnable with the condition's values.
            this.InitBaseProperty(this.eventCondition);

            this.DisplayType = this.eventCondition.DisplayType;
            // A single "Position" flag on the condition locks both Size and Location together,
            // because the condition stores them as one position entry.
            bool position = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", position);
            DTSTools.SetAttributeReadOnly(this, "Location", position);

            // A single "Font" flag locks both Font and ForeColor, since the font entry also
            // carries the colour.
            bool font = DTSTools.GetAttributeReadOnly(this.eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", font);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", font);
            // The caption comes from the condition's Name, and the condition's "Name" flag governs
            // whether Text can be edited.
            this.Text = this.eventCondition.Name;
            bool name = DTSTools.GetAttributeReadOnly(this.eventCondition, "Name");
            DTSTools.SetAttributeReadOnly(this, "Text", name);

            this.Visible = this.eventCondition.Visible;
            bool visible = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", visible);

            this.executeLua = this.eventCondition.ExecuteLua;
            bool executeLua = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", executeLua);

            this.CtrlEnable = this.eventCondition.CtrlEnable;
            bool ctrlEnable = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", ctrlEnable);
        }


        /// <summary>
        /// 通过Control.Paint事件绘制HTMLEditor控件
        /// </summary>
        /// <param name="g"></param>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            Color bcolor = this.BackColor;
            // Colours are compared by ARGB value. A back colour equal to this exact RGB triple is
            // replaced with SystemColors.Control before painting.
            if (bcolor.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
            {
                base.BackColor = SystemColors.Control;
            }
            var x = bounds.X;
            var y = bounds.Y;
            var width = bounds.Width;
            var height = bounds.Height;

            // The toolbar has a fixed height of 25 pixels and the body takes the rest. For bounds
            // of 380x250 at (0,0), the toolbar is 380x25 at y=0 and the body is 380x225 at y=25.
            var toolBarHeight = 25;

            var toolBar = new Rectangle();
            toolBar.Width = width;
            toolBar.Height = toolBarHeight;
            toolBar.X = x;
            toolBar.Y = y;

            var htmlBody = new Rectangle();
            htmlBody.Width = width;
            htmlBody.Height = height - toolBarHeight;
            htmlBody.X = x;
            htmlBody.Y = y + toolBarHeight;

            var toolBarColor = Color.FromArgb(191, 219, 255);
            var sbTool = new SolidBrush(toolBarColor);
            g.FillRectangle(sbTool, toolBar);
            sbTool.Dispose();

            var sbBody = new SolidBrush(Color.White);
            g.FillRectangle(sbBody, htmlBody);
            sbBody.Dispose();

            // The outer border and the toolbar border are drawn after the fills so the fills do
            // not cover them.
            var pen = new Pen(Color.Black);
            g.DrawRectangle(pen, bounds);
            g.DrawRectangle(pen, toolBar);
            pen.Dispose();

            // Centred on both axes, so each label sits in the middle of its own rectangle.
            var stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;

            var blackBrush = new SolidBrush(Color.Black);
            g.DrawString("HTMLEditor ToolBar", this.Font, blackBrush, toolBar, stringFormat);

            g.DrawString("HTML Body", this.Font, blackBrush, htmlBody, stringFormat);
            blackBrush.Dispose();
            stringFormat.Dispose();

        }

        #region 将控件转化为xmlNode

        /// <summary>
        /// 生成HTMLEditor的xml节点
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler xmlHanler = XmlHandler.GetInstance4XML();
            // Creates a fresh "Condition" element and tree node when the control was not built
            // from an EventCondition, so serialization also works for newly dropped controls.
            if (this.an == null)
            {
                this.an = xmlHanler.XmlDoc.CreateElement("Condition");
            }
            if (this.objectTreeNode == null)
            {
                this.objectTreeNode = new CustomTreeNode("Condition");
                this.objectTreeNode.XmlNode = this.an;
            }
            // Child tree nodes are cleared before the base class writes, so repeated serialization
            // does not pile up duplicate children.
            this.objectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
            XmlNode curNode = null;
            // The class element is also written when the class is empty but the element already
            // exists. This way, clearing the class empties the stored value instead of leaving the
            // old name behind.
            if ( (Class_class != null && Class_class != "") || xmlHanler.HasXmlNode(this.an, "class"))
            {
                curNode = xmlHanler.GetXmlNode(this.an, "class");
                curNode.InnerText = Class_class;
            }
            // Name and ControlName are written only when the style lookup returns null or the
            // style lacks that element. When the style defines one of them, the value stored in
            // `an` is left as it is.
            XmlNode rootNode = Tools.AppendStyleToXml(this.Class_class);

            //HTMLEditor的标志号
            if (rootNode == null || !xmlHanler.HasXmlNode(rootNode, "Name"))
            {
                curNode = xmlHanler.GetXmlNode(this.an, "Name");
                curNode.InnerText = Text;
            }
            if (rootNode == null || !xmlHanler.HasXmlNode(rootNode, "ControlName"))
            {
                curNode = xmlHanler.GetXmlNode(this.an, "ControlName");
                curNode.InnerText = Name;
            }
        }
        #endregion //将控件转化为xmlNode

        #region 将xml配置信息写入到控件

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
        /// 切换class
        /// </summary>
        /// <param name="oldXmlNode"></param>
        /// <param name="newXmlNode"></param>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            // Runs in two passes whose order matters: first undo the old style, then apply the new
            // one. Fields named in both styles therefore end up locked with the new style's value.
            XmlHandler xmlHanler = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                // The undo pass reads values back from the control's own XML, so a node is needed
                // even when none exists yet.
                if (this.an == null)
                {
                    this.an = xmlHanler.XmlDoc.CreateElement("Condition");
                }
                // Only the element names of the old style are used here; each named property is
                // restored from the matching element in `an`, not from the style's own text.
                foreach (XmlNode one in oldXmlNode.ChildNodes)
                {
                    if (one != null)
                    {
                        var name = one.Name.ToUpper();
                        var value = one.InnerText.Trim();

                        if (value.StartsWith("\n"))
                        {
                            value = value.Substring(1);
                        }
                        // Element names are upper-cased, so style elements match in any letter
                        // case. Unrecognised names fall through to the default case and are
                        // ignored.
                        switch (name)
                        {
                            case "CTRLENABLE":
                                XmlNode ctrlEnableNode = xmlHanler.GetXmlNode(this.an, "CtrlEnable");
                                // Enabled only when the stored text converts to exactly 1; for
                                // example "1" gives true and "2" gives false.
                                this.CtrlEnable = DTSTools.ConvertToInt(ctrlEnableNode.InnerText, 0) == 1;
                                // Unlocking returns the property to the user once the old style no
                                // longer controls it.
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                break;

                            case "DISPLAYTYPE":
                                XmlNode curDispNode = xmlHanler.GetXmlNode(this.an, "DisplayType");
                                this.DisplayType = DTSTools.ConvertToInt(curDispNode.InnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                                break;

                            // A style's "OnClick" entry and "ExecuteLua" entry both map to the
                            // single executeLua field and its read-only flag.
                            case "ONCLICK":
                            case "EXECUTELUA":
                                XmlNode execNode = xmlHanler.GetXmlNode(this.an, "ExecuteLua");
                                this.executeLua = execNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                break;

                            // The control's stored Font element is parsed into a CustomFont, which
                            // supplies both the processed font and the foreground colour.
                            case "FONT":
                                CustomTreeNode existingFontTN = new CustomTreeNode("Font");
                                XmlNode existingFontNode = xmlHanler.GetXmlNode(this.an, "Font");
                                CustomFont existingFontFont = new CustomFont(existingFontNode, existingFontTN);

                                if (existingFontFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(existingFontFont);
                                    this.ForeColor = existingFontFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                break;

                            case "GROUPBOXNAME":
                                XmlNode curGroupNode = xmlHanler.GetXmlNode(this.an, "GroupBoxName");
                                this.GroupBoxName = curGroupNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                break;

                            // Size and Location are each restored only when the parsed position
                            // contains that part; both are unlocked either way.
                            case "POSITION":
                                CustomTreeNode existingPosTN = new CustomTreeNode("Position");
                                XmlNode existingPosNode = xmlHanler.GetXmlNode(this.an, "Position");
                                Position existingPosPos = new Position(existingPosNode, existingPosTN);
                                if (existingPosPos != null)
                                {
                                    if (existingPosPos.Size != null)
                                    {
                                        this.Size = new Size(existingPosPos.Size.W, existingPosPos.Size.H);
                                    }
                                    if (existingPosPos.Upleft != null)
                                    {
                                        this.Location = new Point(existingPosPos.Upleft.X, existingPosPos.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", false);
                                DTSTools.SetAttributeReadOnly(this, "Location", false);
                                break;

                            case "NAME":
                                XmlNode namePnOldNode = xmlHanler.GetXmlNode(this.an, "Name");
                                this.Name = namePnOldNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Name", false);
                                break;

                            case "PANELNAME":
                                XmlNode panelNameOldNode = xmlHanler.GetXmlNode(this.an, "PanelName");
                                this.panelName = panelNameOldNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                                break;

                            case "TABPAGEINDEX":
                                XmlNode tabPageIndexOldNode = xmlHanler.GetXmlNode(this.an, "TabPageIndex");
                                this.TabPageIndex = tabPageIndexOldNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;

                            case "VISIBLE":
                                XmlNode curVisibleNode = xmlHanler.GetXmlNode(this.an, "Visible");
                                this.Visible = DTSTools.ConvertToInt(curVisibleNode.InnerText, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
            // The apply pass takes values directly from the new style's text and locks each
            // affected property, so the designer cannot override what the style sets.
            if (newXmlNode != null)
            {
                foreach (XmlNode one in newXmlNode.ChildNodes)
                {
                    if (one != null)
                    {
                        var name = one.Name.ToUpper();
                        var value = one.InnerText.Trim();
                        if (value.StartsWith("\n"))
                        {
                            value = value.Substring(1);
                        }
                        switch (name)
                        {
                            case "CTRLENABLE":
                                // Same rule as in the undo pass: only a value of exactly 1 enables
                                // the control.
                                this.CtrlEnable = DTSTools.ConvertToInt(value, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;

                            case "DISPLAYTYPE":
                                this.DisplayType = DTSTools.ConvertToInt(value, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                                break;

                            case "ONCLICK":
                            case "EXECUTELUA":
                                this.executeLua = value;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                break;

                            // Unlike the undo pass, the font is parsed from the style element
                            // itself rather than from the control's XML.
                            case "FONT":
                                CustomTreeNode fontTN = new CustomTreeNode("Font");
                                CustomFont fontFont = new CustomFont(one, fontTN);
                                if (fontFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(fontFont);
                                    this.ForeColor = fontFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                break;

                            case "GROUPBOXNAME":
                                this.GroupBoxName = value;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                break;

                            // The position is parsed from the style element; a style that gives
                            // only a size still locks Location as well as Size.
                            case "POSITION":
                                CustomTreeNode posTN = new CustomTreeNode("Position");
                                Position posPos = new Position(one, posTN);
                                if (posPos != null)
                                {
                                    if (posPos.Size != null)
                                    {
                                        this.Size = new Size(posPos.Size.W, posPos.Size.H);
                                    }
                                    if (posPos.Upleft != null)
                                    {
                                        this.Location = new Point(posPos.Upleft.X, posPos.Upleft.Y);
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "Size", true);
                                DTSTools.SetAttributeReadOnly(this, "Location", true);
                                break;

                            case "NAME":
                                // Setting Name here changes the value that WriteXmlNode would
                                // otherwise write. Because the style now defines Name,
                                // WriteXmlNode will skip writing it.
                                this.Name = value;
                                DTSTools.SetAttributeReadOnly(this, "Name", true);
                                break;

                            case "PANELNAME":
                                this.panelName = value;
                                DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                                break;

                            case "TABPAGEINDEX":
                                this.TabPageIndex = value;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;

                            case "VISIBLE":
                                this.Visible = DTSTools.ConvertToInt(value, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "Visible", true);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }
        }

        #endregion  //将xml配置信息写入到控件
    }
}
