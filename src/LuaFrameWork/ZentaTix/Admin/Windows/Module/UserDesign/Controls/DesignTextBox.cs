/*
 * A designer-side text box that loads its settings from an EventCondition, lets a named style
 * class override and lock them in the property grid, paints a simple preview, and writes its
 * settings back into a "Condition" XML element. Construction with a condition runs initTextBox,
 * which copies each setting and mirrors that setting's read-only flag from the condition.
 * Assigning Class_class runs ChangeStyleClass, which unlocks the old style's settings and then
 * applies the new style's. WriteXmlNode writes only the settings the current style does not
 * already supply. Each DisplayType assignment re-runs SetAttributeProperty, which shows or hides
 * the properties tied to particular display types.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using System.Xml;
    using ZentaTix.Admin.Windows.Module.UserDesign.Design;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
    using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
    using global::UserDesign.SMGui.Common;
    using global::UserDesign.SMGui.Utils;

    [Serializable]
    public class DesignTextBox : DesignControl
    {
        /// <summary>
        /// Source condition. Only the second constructor sets it, and initTextBox reads it, so it
        /// stays null on a box built with the parameterless constructor.
        /// </summary>
        private global::UserDesign.SMGui.Common.EventCondition eventCondition;
        /// <summary>
        /// Regular expression and error message start empty; WriteXmlNode writes them only when
        /// DisplayType is 27.
        /// </summary>
        private string regularExpression = string.Empty;
        private string errorMessage = string.Empty;
        /// <summary>
        /// No initializer, so it is null until a condition or a style supplies it; WriteXmlNode
        /// still writes it unless the style owns "Value".
        /// </summary>
        private string value;
        /// <summary>
        /// Center is the default that WriteXmlNode leaves out: a centered box with no existing
        /// TextAlign element gets no element, so this initializer and that check must agree.
        /// </summary>
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment textAlign = ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center;
        /// <summary>
        /// Persisted when DisplayType is 30, or when the Condition node already holds the element.
        /// </summary>
        private bool modifyColorByZero;
        /// <summary>
        /// WriteXmlNode only updates an existing MaxLength element and never creates one.
        /// </summary>
        private int maxLength;
        /// <summary>
        /// Only its property setter changes this field; it is written when true or when the element
        /// already exists.
        /// </summary>
        private bool showRMB;
        /// <summary>
        /// False is written explicitly, while true with no existing element is left out, so a
        /// missing AllowNull element reads as true.
        /// </summary>
        private bool allowNull;
        private bool realTimeCheck;
        /// <summary>
        /// Drives SizeStyle; no shown code writes it to XML.
        /// </summary>
        private bool textMultiline;
        /// <summary>
        /// Name of the style class; Tools.AppendStyleToXml turns it into the style's XML node when
        /// one is needed. Assigning the field directly, as initTextBox does, skips
        /// ChangeStyleClass.
        /// </summary>
        protected string class_class = string.Empty;
        /// <summary>
        /// An empty string means no password masking, and WriteXmlNode then writes nothing unless
        /// the element already exists.
        /// </summary>
        private string passwordChar = string.Empty;

        public DesignTextBox()
        {
            // 0x15 is 21 pixels of height.
            this.Size = new Size(100, 0x15);
            this.hasRelationControl = true;
            // The localized text-box name also becomes ControlTypeName.
            this.Name = StrategyStudio.UserDesign.Language.Strings.TextBox;
            this.ControlTypeName = this.Name;
            // 3 is the plain EditBox in the DisplayType description. Because this goes through the
            // overridden setter, SetAttributeProperty runs and hides both RegularExpression and
            // ModifyColorByZero.
            this.DisplayType = 3;
            // Stored in controlBackColor through the override below; a condition with a non-empty
            // BackColor replaces it later.
            this.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Chaining to this() sets the defaults first, so every value the condition supplies
        /// overrides them.
        /// </summary>
        public DesignTextBox(global::UserDesign.SMGui.Common.EventCondition eventCondition) : this()
        {
            // The parent is set before any field, and before initTextBox, which needs the fields.
            base.SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            // Keeping the condition's XML node and tree node lets WriteXmlNode update the existing
            // node instead of creating a new Condition element.
            this.an = eventCondition.ObjectXmlNode;
            this.objectTreeNode = eventCondition.ObjectTreeNode;
            // Must come after eventCondition is assigned, because initTextBox reads everything
            // from it.
            this.initTextBox();
        }

        /// <summary>
        /// For each setting, copies the condition's value and then sets this control's
        /// property-grid read-only flag to match the condition's flag for that name, so a setting
        /// locked on the condition stays locked here.
        /// </summary>
        private void initTextBox()
        {
            // Assigned through the override, so the browsable set follows the condition's display
            // type straight away.
            this.DisplayType = this.eventCondition.DisplayType;
            base.InitBaseProperty(this.eventCondition);
            // Assigns the field, not Class_class, so loading a saved class name does not run
            // ChangeStyleClass over the values loaded here.
            this.class_class = this.eventCondition.Class_class;
            // A single "Position" flag governs both Size and Location.
            bool isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", isReadOnly);
            // The "Font" flag also governs ForeColor.
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", isReadOnly);
            this.Visible = this.eventCondition.Visible;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            this.allowNull = this.eventCondition.AllowNull;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "AllowNull");
            DTSTools.SetAttributeReadOnly(this, "AllowNull", isReadOnly);
            this.errorMessage = this.eventCondition.ErrorMessage;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ErrorMessage");
            DTSTools.SetAttributeReadOnly(this, "ErrorMessage", isReadOnly);
            this.regularExpression = this.eventCondition.RegularExpression;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "RegularExpression");
            DTSTools.SetAttributeReadOnly(this, "RegularExpression", isReadOnly);
            this.realTimeCheck = this.eventCondition.RealTimeCheck;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "RealTimeCheck");
            DTSTools.SetAttributeReadOnly(this, "RealTimeCheck", isReadOnly);
            // Maps the WinForms alignment onto this control's Alignment. A value outside the three
            // cases leaves textAlign unchanged, which is center from the field initializer.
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
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "TextAlign");
            DTSTools.SetAttributeReadOnly(this, "TextAlign", isReadOnly);
            // Color.Empty means the condition gives no colour, so SystemColors.Window from the
            // constructor is kept.
            if (this.eventCondition.BackColor != Color.Empty)
            {
                this.BackColor = this.eventCondition.BackColor;
            }
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "BackColor");
            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
            this.maxLength = this.eventCondition.MaxLength;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "MaxLength");
            DTSTools.SetAttributeReadOnly(this, "MaxLength", isReadOnly);
            this.modifyColorByZero = this.eventCondition.ModifyColorByZero;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ModifyColorByZero");
            DTSTools.SetAttributeReadOnly(this, "ModifyColorByZero", isReadOnly);
            this.ExecuteLua = this.eventCondition.ExecuteLua;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
            this.value = this.eventCondition.Value;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "Value");
            DTSTools.SetAttributeReadOnly(this, "Value", isReadOnly);
            this.CtrlEnable = this.eventCondition.CtrlEnable;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly);
            // Goes through the property, which stores the string unchanged.
            this.PasswordChar = this.eventCondition.PasswordChar;
            isReadOnly = DTSTools.GetAttributeReadOnly(this.eventCondition, "PasswordChar");
            DTSTools.SetAttributeReadOnly(this, "PasswordChar", isReadOnly);
        }

        /// <summary>
        /// Switches style classes in two passes. The first pass goes over the elements of the old
        /// style and reloads each one from this control's own Condition node (a setting that node
        /// lacks keeps the old style's value), so those properties become editable again. The second pass applies the values of the new style and locks
        /// most of them. The order matters: a setting found in both styles ends up with the new
        /// value and its lock.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            // The handler's XmlDoc creates any new Condition element, and its SelectSingleXmlNode
            // finds settings inside this control's node.
            XmlHandler nodeHandle = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                // A control made without a condition has no node, so an empty Condition element is
                // created; every setting the old style listed is read from it where present.
                if (this.an == null)
                {
                    this.an = nodeHandle.XmlDoc.CreateElement("Condition");
                    this.objectTreeNode = new CustomTreeNode("Condition");
                    this.objectTreeNode.XmlNode = this.an;
                }
                // Only settings listed in the old style are revisited; any other setting keeps its
                // current value and lock.
                foreach (XmlNode itemNode in oldXmlNode.ChildNodes)
                {
                    if (itemNode != null)
                    {
                        // Upper-casing makes the match case-insensitive, so "ctrlEnable" and
                        // "CtrlEnable" both hit "CTRLENABLE".
                        string name = itemNode.Name.ToUpper();
                        XmlNode valueNode;
                        switch (name)
                        {
                            case "CTRLENABLE":
                                // When the Condition node has no CtrlEnable child, the old style's
                                // element is used. Text that does not parse gives 0, so only a
                                // value of 1 enables the control.
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "CtrlEnable") ?? itemNode;
                                this.CtrlEnable = DTSTools.ConvertToInt(valueNode.InnerText, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                break;

                            case "DISPLAYTYPE":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "DisplayType") ?? itemNode;
                                this.DisplayType = DTSTools.ConvertToInt(valueNode.InnerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
                                break;

                            // Both element names feed ExecuteLua. The backing field is set
                            // directly.
                            case "ONCLICK":
                            case "EXECUTELUA":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "ExecuteLua") ?? itemNode;
                                this.executeLua = valueNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                break;

                            case "FONT":
                            {
                                // A fresh tree node is built only so that CustomFont can be
                                // parsed; it is not attached to objectTreeNode.
                                CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "Font") ?? itemNode;
                                CustomFont customFont = new CustomFont(valueNode, fontTreeNode);
                                if (customFont != null)
                                {
                                    // The parsed font sets both the font and the text colour,
                                    // matching the pair unlocked below.
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                break;
                            }

                            case "GROUPBOXNAME":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "GroupBoxName") ?? itemNode;
                                this.GroupBoxName = valueNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                                break;

                            case "POSITION":
                            {
                                CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                                // Size and Location are each applied only when the parsed Position
                                // contains that part, but both are unlocked either way.
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "Position") ?? itemNode;
                                Position position = new Position(valueNode, positionTreeNode);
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
                            }

                            case "TABPAGEINDEX":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "TabPageIndex") ?? itemNode;
                                this.TabPageIndex = valueNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;

                            case "LABEL":
                            {
                                // The label's DisplayName becomes this control's Text.
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "Label") ?? itemNode;
                                CustomTreeNode labelTreeNode = new CustomTreeNode("Label");
                                CommonProperty property = new CommonProperty(valueNode, labelTreeNode);
                                if (property != null)
                                {
                                    this.Text = property.DisplayName;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;
                            }

                            case "TEXTALIGN":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "TextAlign") ?? itemNode;
                                // Lower-cased before matching, so "Left" and "LEFT" both work.
                                // Other text leaves TextAlign unchanged while still unlocking it.
                                switch (valueNode.InnerText.ToLower())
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

                            case "VALUE":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "Value") ?? itemNode;
                                this.Value = valueNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Value", false);
                                break;

                            case "VISIBLE":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "Visible") ?? itemNode;
                                this.Visible = DTSTools.ConvertToInt(valueNode.InnerText, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;

                            case "BACKCOLOR":
                                valueNode = nodeHandle.SelectSingleXmlNode(this.an, "BackColor") ?? itemNode;
                                // ColorHandler.GetColor turns the stored text into a Color;
                                // WriteXmlNode writes it back with ColorHandler.WriteColor.
                                this.BackColor = ColorHandler.GetColor(valueNode.InnerText);
                                DTSTools.SetAttributeReadOnly(this, "BackColor", false);
                                break;
                        }
                    }
                }
            }
            if (newXmlNode != null)
            {
                // The second pass reads only the new style's own text, not the Condition node, so
                // style values win over anything stored on the control.
                foreach (XmlNode itemNode in newXmlNode.ChildNodes)
                {
                    if (itemNode != null)
                    {
                        string name = itemNode.Name.ToUpper();
                        // Surrounding whitespace is trimmed before parsing, so indented XML text
                        // such as "  1  " still parses as 1.
                        string innerText = itemNode.InnerText.Trim();
                        if (innerText.StartsWith("\n"))
                        {
                            innerText = innerText.Substring(1);
                        }
                        switch (name)
                        {
                            case "CTRLENABLE":
                                // Same rule as the first pass: only 1 enables. The property is
                                // then locked because the style now dictates it.
                                this.CtrlEnable = DTSTools.ConvertToInt(innerText, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;

                            case "DISPLAYTYPE":
                                this.DisplayType = DTSTools.ConvertToInt(innerText, 0);
                                DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
                                break;

                            case "ONCLICK":
                            case "EXECUTELUA":
                                // ONCLICK and EXECUTELUA both fill the ExecuteLua backing field
                                // and lock that property.
                                this.executeLua = innerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                                break;

                            case "FONT":
                            {
                                CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                                // The font is parsed straight from the style element.
                                CustomFont customFont = new CustomFont(itemNode, fontTreeNode);
                                if (customFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                break;
                            }

                            case "GROUPBOXNAME":
                                this.GroupBoxName = innerText;
                                DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                                break;

                            case "POSITION":
                            {
                                CustomTreeNode positionTreeNode = new CustomTreeNode("Position");
                                // Size and Location are locked even when the style's Position
                                // element supplies only one of them.
                                Position position = new Position(itemNode, positionTreeNode);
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
                            }

                            // TabPageIndex is stored as the raw text and then locked.
                            case "TABPAGEINDEX":
                                this.TabPageIndex = innerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;

                            case "LABEL":
                            {
                                CustomTreeNode labelTreeNode = new CustomTreeNode("Label");
                                // The style's label DisplayName becomes Text.
                                CommonProperty property = new CommonProperty(itemNode, labelTreeNode);
                                if (property != null)
                                {
                                    this.Text = property.DisplayName;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;
                            }

                            case "TEXTALIGN":
                                // The same lower-case mapping as the first pass; unknown text
                                // keeps the current alignment.
                                switch (innerText.ToLower())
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

                            case "VALUE":
                                // The style's trimmed text replaces the value.
                                this.Value = innerText;
                                DTSTools.SetAttributeReadOnly(this, "Value", false);
                                break;

                            case "VISIBLE":
                                // Only a value of 1 makes the control visible.
                                this.Visible = DTSTools.ConvertToInt(innerText, 0) == 1;
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;

                            case "BACKCOLOR":
                                // BackColor is parsed with ColorHandler.GetColor and then locked.
                                this.BackColor = ColorHandler.GetColor(innerText);
                                DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paints the design-time preview: a dark blue border, then the inset area filled with
        /// BackColor, then Text drawn with the chosen horizontal alignment and centred vertically.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            ControlPaint.DrawBorder(g, bounds, Color.DarkBlue, ButtonBorderStyle.Solid);
            // Insets by 2 pixels on every side, so the fill stays inside the border. For example,
            // bounds of (0,0,100,21) become (2,2,96,17).
            bounds.Width = bounds.Width - 4;
            bounds.Height = bounds.Height - 4;
            bounds.X = bounds.X + 2;
            bounds.Y = bounds.Y + 2;
            SolidBrush whiteBrush = new SolidBrush(Color.White);
            g.FillRectangle(whiteBrush, bounds);
            whiteBrush.Dispose();
            StringFormat format = new StringFormat();
            // left maps to Near, center to Center and right to Far. Any other value keeps
            // StringFormat's default, Near.
            switch (this.textAlign)
            {
                case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.left:
                    format.Alignment = StringAlignment.Near;
                    break;

                case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center:
                    format.Alignment = StringAlignment.Center;
                    break;

                case ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.right:
                    format.Alignment = StringAlignment.Far;
                    break;
            }
            format.LineAlignment = StringAlignment.Center;
            // The brushes are created on each paint from the current ForeColor and BackColor and
            // are disposed after drawing.
            SolidBrush foreBrush = new SolidBrush(this.ForeColor);
            SolidBrush backBrush = new SolidBrush(this.BackColor);
            g.FillRectangle(backBrush, bounds);
            g.DrawString(this.Text, this.Font, foreBrush, bounds, format);
            foreBrush.Dispose();
            backBrush.Dispose();
        }

        /// <summary>
        /// Runs the base rules first, then shows RegularExpression only for DisplayType 27 (the
        /// regular-expression box) and ModifyColorByZero only for 30 (the table-filter box). The
        /// early returns keep the final lines, which hide both, from undoing those two cases.
        /// </summary>
        public override void SetAttributeProperty()
        {
            base.SetAttributeProperty();
            if (this.DisplayType == 27)
            {
                DTSTools.SetAttributeBrowsable(this, "RegularExpression", true);
                DTSTools.SetAttributeBrowsable(this, "ModifyColorByZero", false);
                return;
            }
            if (this.DisplayType == 30)
            {
                DTSTools.SetAttributeBrowsable(this, "RegularExpression", false);
                DTSTools.SetAttributeBrowsable(this, "ModifyColorByZero", true);
                return;
            }
            DTSTools.SetAttributeBrowsable(this, "RegularExpression", false);
            DTSTools.SetAttributeBrowsable(this, "ModifyColorByZero", false);
        }

        /// <summary>
        /// Writes this control's settings into its Condition element. Any setting that the current
        /// style's node lists is skipped, because the style supplies it.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler nodeHandle = XmlHandler.GetInstance4XML();
            // A control made without a condition gets a new Condition element and tree node here,
            // as in ChangeStyleClass.
            if (this.an == null)
            {
                this.an = nodeHandle.XmlDoc.CreateElement("Condition");
                this.objectTreeNode = new CustomTreeNode("Condition");
                this.objectTreeNode.XmlNode = this.an;
            }
            // Child tree nodes are cleared before the base class writes, so repeated saves do not
            // pile up entries.
            this.objectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
            XmlNode valueNode = null;
            // Written when a class is set or a class element already exists, so clearing the class
            // empties the old element instead of leaving the previous name in place.
            if (!string.IsNullOrEmpty(this.Class_class) || nodeHandle.HasXmlNode(this.an, "class"))
            {
                valueNode = nodeHandle.GetXmlNode(this.an, "class");
                valueNode.InnerText = this.class_class;
            }
            // Resolved from the current class name. It is null when there is no style node, and
            // then every guarded setting below is written.
            XmlNode styleNode = Tools.AppendStyleToXml(this.Class_class);
            // The related label is written only when it is a DesignLabelRelation not marked for
            // deletion. It receives the style's Label element first, so it can skip what that
            // style dictates.
            if (this.relationControl != null && this.relationControl is DesignLabelRelation && this.relationControl.ControlState != ControlStates.Delete)
            {
                if (styleNode != null && nodeHandle.HasXmlNode(styleNode, "Label"))
                {
                    XmlNode labelStyleNode = nodeHandle.GetXmlNode(styleNode, "Label");
                    this.relationControl.StyleObjectXmlNode = labelStyleNode;
                }
                this.relationControl.WriteXmlNode();
                // Appended only when the label's node is not already a child of this element, so
                // repeated saves do not add it twice; XmlNode.AppendChild moves a node that has
                // another parent.
                if (this.relationControl.ObjectXmlNode.ParentNode == null || !this.relationControl.ObjectXmlNode.ParentNode.Equals(this.an))
                {
                    this.an.AppendChild(this.relationControl.ObjectXmlNode);
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "AllowNull"))
            {
                // For example, allowNull true with no existing element writes nothing, while false
                // writes "0".
                if (!this.allowNull || nodeHandle.HasXmlNode(this.an, "AllowNull"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "AllowNull");
                    valueNode.InnerText = this.allowNull ? "1" : "0";
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "Value"))
            {
                // Value is written on every save unless the style owns it.
                valueNode = nodeHandle.GetXmlNode(this.an, "Value");
                valueNode.InnerText = this.value;
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "ShowRMB"))
            {
                if (this.showRMB || nodeHandle.HasXmlNode(this.an, "ShowRMB"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "ShowRMB");
                    valueNode.InnerText = this.showRMB ? "1" : "0";
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "TextAlign"))
            {
                // The enum name is written, so Alignment.left becomes "left", which
                // ChangeStyleClass reads back through its lower-case match.
                if (this.textAlign != ZentaTix.Admin.Windows.Module.UserDesign.SMControls.Alignment.center || nodeHandle.HasXmlNode(this.an, "TextAlign"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "TextAlign");
                    valueNode.InnerText = this.textAlign.ToString();
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "ModifyColorByZero"))
            {
                // Here an existing element is only updated; the DisplayType 30 branch below is the
                // path that always writes it.
                if (nodeHandle.HasXmlNode(this.an, "ModifyColorByZero"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "ModifyColorByZero");
                    valueNode.InnerText = this.modifyColorByZero ? "1" : "0";
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "MaxLength"))
            {
                if (nodeHandle.HasXmlNode(this.an, "MaxLength"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "MaxLength");
                    valueNode.InnerText = this.maxLength.ToString();
                }
            }
            // Unless the style owns it, BackColor is always saved: an existing element is updated,
            // and otherwise a new one is created and appended.
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "BackColor"))
            {
                if (nodeHandle.HasXmlNode(this.an, "BackColor"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "BackColor");
                    valueNode.InnerText = ColorHandler.WriteColor(this.BackColor);
                }
                else
                {
                    valueNode = nodeHandle.XmlDoc.CreateElement("BackColor");
                    valueNode.InnerText = ColorHandler.WriteColor(this.BackColor);
                    this.an.AppendChild(valueNode);
                }
            }
            // The validation settings are written only for the regular-expression display type.
            // Switching to another type leaves any earlier elements as they were.
            if (this.DisplayType == 27)
            {
                if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "RegularExpression"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "RegularExpression");
                    valueNode.InnerText = this.regularExpression;
                }
                if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "ErrorMessage"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "ErrorMessage");
                    valueNode.InnerText = this.errorMessage;
                }
                if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "RealTimeCheck"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "RealTimeCheck");
                    valueNode.InnerText = this.realTimeCheck ? "1" : "0";
                }
            }
            else if (this.DisplayType == 30)
            {
                // For the table-filter type, ModifyColorByZero is always written, even when it is
                // false.
                if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "ModifyColorByZero"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "ModifyColorByZero");
                    valueNode.InnerText = this.modifyColorByZero ? "1" : "0";
                }
            }
            if (styleNode == null || !nodeHandle.HasXmlNode(styleNode, "PasswordChar"))
            {
                // A non-empty PasswordChar is written. An empty one clears an existing element and
                // is otherwise left out.
                if (this.PasswordChar != string.Empty || nodeHandle.HasXmlNode(this.an, "PasswordChar"))
                {
                    valueNode = nodeHandle.GetXmlNode(this.an, "PasswordChar");
                    valueNode.InnerText = this.PasswordChar;
                }
            }
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stores the string exactly as given; an empty string means no masking.
        /// </summary>
        [Browsable(true), Category("Appearance"), ReadOnly(false), Description("密码字符"), DisplayName("passwordChar")]
        public string PasswordChar
        {
            get
            {
                return this.passwordChar;
            }
            set
            {
                this.passwordChar = value;
            }
        }

        /// <summary>
        /// Adds 6 pixels to the base preferred height; for example, a base of 17 becomes 23.
        /// </summary>
        [ReadOnly(false)]
        public override Size PreferredSize
        {
            get
            {
                Size preferredSize = base.PreferredSize;
                preferredSize.Height += 6;
                return preferredSize;
            }
        }

        /// <summary>
        /// Setting a different name looks up both the old and the new style nodes and runs
        /// ChangeStyleClass before storing the name, so class_class still holds the old name while
        /// the switch runs. Setting the same name does nothing.
        /// </summary>
        [Description("样式名称"), TypeConverter(typeof(StyleContentConverter)), ReadOnly(false), Category("Appearance"), Browsable(true), DisplayName("Class")]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                if (this.class_class != value)
                {
                    XmlNode oldStyleObjectXmlNode = Tools.AppendStyleToXml(this.class_class);
                    XmlNode newStyleObjectXmlNode = Tools.AppendStyleToXml(value);
                    this.ChangeStyleClass(oldStyleObjectXmlNode, newStyleObjectXmlNode);
                    this.class_class = value;
                }
            }
        }

        /// <summary>
        /// Reads and writes controlBackColor, which Paint and WriteXmlNode use; the setter stores
        /// only a value that differs from the current one.
        /// </summary>
        [Browsable(true), DescriptionArributes("控件的背景色"), DisplayNameArributes("BackColor"), CategoryAttributes("Appearance"), ReadOnly(false)]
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
        /// The setter runs SetAttributeProperty after each assignment, including those from the
        /// constructor, initTextBox and ChangeStyleClass, so the visible properties always follow
        /// the current type.
        /// </summary>
        [Description("0 只能输入int的EditBox,1 只能输入float的EditBox,2 只能输入double的EditBox,3 EditBox,5 支持多行的文本框,26 支持显示千分位的EditBox,27 支持正则表达式的TextBox,29 百分号显示的TextBox,30 支持Table过滤的TextBox"), DisplayName("DisplayType"), Browsable(true), CategoryAttributes("Appearance"), ReadOnly(false)]
        public override int DisplayType
        {
            get
            {
                return base.DisplayType;
            }
            set
            {
                base.DisplayType = value;
                this.SetAttributeProperty();
            }
        }

        [DisplayName("ErrorMessage"), CategoryAttributes("Appearance"), ReadOnly(false), Browsable(false), Description("错误提示内容")]
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
            }
        }

        /// <summary>
        /// Decides SizeStyle: false keeps the height fixed, true allows any size.
        /// </summary>
        [DescriptionArributes("Multiline"), Browsable(false), ReadOnly(false), DisplayNameArributes("Multiline"), CategoryAttributes("Appearance"), Description("Multiline")]
        public virtual bool Multiline
        {
            get
            {
                return this.textMultiline;
            }
            set
            {
                if (this.textMultiline != value)
                {
                    this.textMultiline = value;
                }
            }
        }

        /// <summary>
        /// Together with the other plain properties below, it reads and writes its backing field;
        /// WriteXmlNode decides which of them are saved.
        /// </summary>
        [Browsable(false), DisplayName("AllowNull"), CategoryAttributes("Appearance"), ReadOnly(false), Description("发送时,值是否允许为空")]
        public bool AllowNull
        {
            get
            {
                return this.allowNull;
            }
            set
            {
                this.allowNull = value;
            }
        }

        [ReadOnly(false), Description("文本框是否根据其数值修改文字颜色,小于0时为绿色,等于0时为黑色,大于0时为红色"), DisplayName("ModifyColorByZero"), CategoryAttributes("Appearance"), Browsable(false)]
        public bool ModifyColorByZero
        {
            get
            {
                return this.modifyColorByZero;
            }
            set
            {
                this.modifyColorByZero = value;
            }
        }

        [Browsable(false), ReadOnly(false), Description("文本框的最大输入长度"), CategoryAttributes("Appearance"), DisplayName("MaxLength")]
        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                this.maxLength = value;
            }
        }

        [Browsable(false), CategoryAttributes("Appearance"), ReadOnly(false), DisplayName("RealTimeCheck"), Description("True：一边输入一边检查;False：输完再检查")]
        public bool RealTimeCheck
        {
            get
            {
                return this.realTimeCheck;
            }
            set
            {
                this.realTimeCheck = value;
            }
        }

        [Browsable(false), CategoryAttributes("Appearance"), ReadOnly(false), DisplayName("RegularExpression"), Description("正则表达式")]
        public string RegularExpression
        {
            get
            {
                return this.regularExpression;
            }
            set
            {
                this.regularExpression = value;
            }
        }

        [CategoryAttributes("Appearance"), ReadOnly(false), Browsable(false), DisplayName("ShowRMB"), Description("把输入数字转换成人民币大写")]
        public bool ShowRMB
        {
            get
            {
                return this.showRMB;
            }
            set
            {
                this.showRMB = value;
            }
        }

        /// <summary>
        /// FixedHeight unless Multiline is true, in which case the designer allows any size.
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get
            {
                if (!this.Multiline)
                {
                    return SizeStyle.FixedHeight;
                }
                return SizeStyle.Unlimited;
            }
        }

        /// <summary>
        /// Shares textAlign with Paint and WriteXmlNode, so a change shows in the preview and is
        /// saved whenever it is not center.
        /// </summary>
        [CategoryAttributes("Appearance"), ReadOnly(false), DisplayName("TextAlign"), Browsable(true), Description("文字排列")]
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
        /// Stored exactly as given, including null; WriteXmlNode writes it unless the style owns
        /// Value.
        /// </summary>
        [ReadOnly(false), CategoryAttributes("Appearance"), Browsable(true), DisplayNameArributes("Value"), Description("控件的值")]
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
    }
}
