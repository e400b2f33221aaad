/*
 * Models a button on a user-design surface as a designer control whose properties appear in a
 * property grid and persist to an XML element. A button is filled either from the constructor
 * defaults or from a ControlEventButton. Each copied value also takes on the read-only flag of its
 * source attribute. Assigning Class_class runs ChangeStyleClass. It first reloads from the
 * button's own XML, and unlocks, the properties that the old style class names, then applies and
 * locks the ones the new style class names. WriteXmlNode writes current values back, skipping
 * elements the style class already holds. Paint draws the button face, its centered text and an
 * optional shape image.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using StrategyStudio.UserDesign.Language;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignButton : DesignControl
    {
        /// <summary>
        /// Source object set only by the second constructor; initButton reads everything from it,
        /// so it must be assigned before initButton runs.
        /// </summary>
        private ControlEventButton controlEventButton;
        /// <summary>
        /// Created eagerly so initButton and ChangeStyleClass can copy values into this instance
        /// without a null check; they overwrite its fields rather than replacing the object.
        /// </summary>
        private BtnActionReceiver actionReceiver = new BtnActionReceiver();
        /// <summary>
        /// Kept as one instance whose fields are overwritten; initButton appends to its FieldMap,
        /// while ChangeStyleClass clears the FieldMap before refilling it.
        /// </summary>
        private InEventInfo inEvent = new InEventInfo();
        /// <summary>
        /// Name of the style class currently applied; the Class_class setter compares against it,
        /// so it starts empty rather than null.
        /// </summary>
        protected string class_class = string.Empty;
        /// <summary>
        /// Image loaded by the Src setter; cleared together with shapeImage and src when a removed
        /// style leaves the button with no image path.
        /// </summary>
        private Image image;
        /// <summary>
        /// 初始化时用到的文件路径
        /// </summary>
        private string src = string.Empty;
        /// <summary>
        /// Image painted over the button face; whenever it is set through Src, initButton or Paint,
        /// the control's Size is made to match it.
        /// </summary>
        private Image shapeImage;
        /// <summary>
        /// Persisted only when true or when the element already exists, so a false value on a new
        /// button adds no DealMultiLine element.
        /// </summary>
        private bool dealMultiLine;
        /// <summary>
        /// Replaced with a fresh instance, not edited, each time initButton or ChangeStyleClass
        /// loads out-event data.
        /// </summary>
        private BtnOutEvent btnOutEvent;

        /// <summary>
        /// Expandable, so the grid edits the receiver's sub-properties on this same instance, which
        /// WriteXmlNode later saves.
        /// </summary>
        [DisplayNameArributes("ActionReceiver")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [CategoryAttributes("Apperance")]
        [Description("配置ActionReceiver事件")]
        [ReadOnly(false)]
        public BtnActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }

        /// <summary>
        /// Overridden only to attach grid attributes; this value is what WriteXmlNode saves as
        /// ButtonID and what ToString returns.
        /// </summary>
        [CategoryAttributes("Project")]
        [Description("button的标识，对应每个控件下唯一")]
        [DisplayNameArributes("ButtonID")]
        [ReadOnly(false)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// Setting this directly changes neither Size nor src, and WriteXmlNode saves the image
        /// path from src, so only Src controls what is persisted.
        /// </summary>
        [CategoryAttributes("Apperance")]
        [Description("配置Button图片")]
        [DisplayNameArributes("ShapeImage")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(false)]
        public Image ShapeImage
        {
            get { return shapeImage; }
            set { shapeImage = value; }
        }

        /// <summary>
        /// src属性
        /// </summary>
        [Editor(typeof(CustomFileNameEditor), typeof(UITypeEditor))]
        [Description("图片路径")]
        [DisplayName("Src")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string Src
        {
            get { return src; }
            // Loads the image through CustomerImage.GetImage, uses it as the shape image and
            // resizes the control to it; for example, a 48×32 image makes the button 48×32
            // whatever its previous size.
            set
            {
                src = value;
                image = CustomerImage.GetImage(value);
                shapeImage = image;
                this.Size = image.Size;
            }

        }

        /// <summary>
        /// Saved as "1" or "0" in the DealMultiLine element.
        /// </summary>
        [CategoryAttributes("Apperance")]
        [Description("标识Button是否可以处理多行")]
        [DisplayNameArributes("DealMultiLine")]
        [ReadOnly(false)]
        public bool DealMultiLine
        {
            get { return dealMultiLine; }
            set { dealMultiLine = value; }
        }

        /// <summary>
        /// Expandable so its portfolio, strategy, version and event IDs are edited in place on the
        /// inEvent instance.
        /// </summary>
        [CategoryAttributes("Apperance")]
        [Description("配置InEvent事件")]
        [DisplayNameArributes("InEvent")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [ReadOnly(false)]
        public InEventInfo InEvent
        {
            get { return inEvent; }
            set { inEvent = value; }
        }

        /// <summary>
        /// Edited through OutEventUITypeEditor; WriteXmlNode saves whatever instance this property
        /// currently holds.
        /// </summary>
        [CategoryAttributes("Apperance")]
        [Description("配置OutEvent事件")]
        [DisplayNameArributes("OutEvent")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Editor(typeof(OutEventUITypeEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        public BtnOutEvent OutEvent
        {
            get { return btnOutEvent; }
            set { btnOutEvent = value; }
        }

        /// <summary>
        /// Hidden from the grid but still passes reads and writes through to the base value.
        /// </summary>
        [Browsable(false)]
        [ReadOnly(false)]
        public override int DisplayType
        {
            get { return base.DisplayType; }
            set { base.DisplayType = value; }
        }

        /// <summary>
        /// Read-only and constant: a button never constrains its own sizing.
        /// </summary>
        [ReadOnly(false)]
        public override SizeStyle SizeStyle
        {
            get { return SizeStyle.Unlimited; }
        }

        /// <summary>
        /// Shown with StyleContentConverter so the grid offers the known style names.
        /// </summary>
        [DisplayName("Class")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("样式名称")]
        [TypeConverter(typeof(StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get { return class_class; }
            // Does nothing when the name is unchanged, so reassigning the same class never
            // reapplies its values or locks. For a switch from "a" to "b", both style nodes are
            // resolved first and ChangeStyleClass unlocks what "a" set before locking what "b"
            // sets; the field is updated only afterwards.
            set
            {
                if (class_class != value)
                {
                    XmlNode oldXmlNode = Tools.AppendStyleToXml(class_class);
                    XmlNode newXmlNode = Tools.AppendStyleToXml(value);
                    this.ChangeStyleClass(oldXmlNode, newXmlNode);
                    class_class = value;
                }
            }
        }

        /// <summary>
        /// The 75×23 default matches a standard button; ControlTypeName is copied from Name here,
        /// so later renames leave it as the default button string.
        /// </summary>
        public DesignButton()
        {
            this.Text = Strings.Button;
            this.Size = new Size(75, 23);
            this.Name = Strings.Button;
            this.ControlTypeName = this.Name;
            this.BackColor = System.Drawing.SystemColors.Window;
            // Guarantees a non-null out event for WriteXmlNode on a button never bound to a
            // ControlEventButton.
            btnOutEvent = new BtnOutEvent();
        }
        /// <summary>
        /// Takes over the source's XML node and tree node, so a later WriteXmlNode updates that
        /// existing element instead of creating a new "Button" element.
        /// </summary>
        public DesignButton(ControlEventButton controlEventButton)
            : this()
        {
            this.controlEventButton = controlEventButton;
            this.an = controlEventButton.ObjectXmlNode;
            this.objectTreeNode = controlEventButton.ObjectTreeNode;
            initButton();
        }
        /// <summary>
        /// Each block copies one value from controlEventButton and then mirrors that attribute's
        /// read-only flag onto the matching property of this control.
        /// </summary>
        private void initButton()
        {
            // Runs first so any style values are applied before the explicit values below, which
            // then overwrite both the values and their lock flags.
            this.Class_class = controlEventButton.Class_class;
            //添加分组
            this.groupBoxName = controlEventButton.GroupBoxName;
            // Each of these container settings is copied to its base field and then inherits the
            // source attribute's read-only flag.
            bool groupBoxNameArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "GroupBoxName");
            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", groupBoxNameArribute);


            this.tabPageIndex = controlEventButton.TabPageIndex;
            bool tabPageIndexArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "TabPageIndex");
            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", tabPageIndexArribute);

            this.panelName = controlEventButton.PanelName;
            bool panelNameArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "PanelName");
            DTSTools.SetAttributeReadOnly(this, "PanelName", panelNameArribute);

            bool isReadOnly = false;
            // Name falls back to ButtonID and then to an empty string. The read-only flag comes
            // from whichever attribute actually supplied the value.
            if (controlEventButton.Name != null)
            {
                this.Name = controlEventButton.Name;
                isReadOnly = DTSTools.GetAttributeReadOnly(controlEventButton, "Name");
            }
            else
            {
                this.Name = controlEventButton.ButtonID != null ? controlEventButton.ButtonID : String.Empty;
                isReadOnly = DTSTools.GetAttributeReadOnly(controlEventButton, "ButtonID");
            }
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);

            // A shape image fixes Size to its dimensions and, through the check below, keeps
            // Position's size from overriding it.
            if (controlEventButton.ShapeImage != null)
            {
                this.shapeImage = controlEventButton.ShapeImage;
                this.Size = this.shapeImage.Size;
            }

            //为Text赋值
            this.Text = controlEventButton.DisplayName;
            bool textArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "DisplayName");
            DTSTools.SetAttributeReadOnly(this, "Text", textArribute);

            if (controlEventButton.Position != null)
            {
                // Position size applies only when there is no shape image, so the image's
                // dimensions win.
                if (controlEventButton.Position.Size != null && controlEventButton.ShapeImage == null)
                {
                    // A zero dimension is not applied to Size; the raw pair goes into logicSize
                    // instead. For example, W=0 and H=30 keeps the current size and stores [0,
                    // 30].
                    if (controlEventButton.Position.Size.W == 0 || controlEventButton.Position.Size.H == 0)
                    {
                        this.logicSize.Clear();
                        this.logicSize.Add(controlEventButton.Position.Size.W);
                        this.logicSize.Add(controlEventButton.Position.Size.H);
                    }
                    else
                    {
                        this.Size = new Size(controlEventButton.Position.Size.W, controlEventButton.Position.Size.H);
                    }
                }
                if (controlEventButton.Position.Upleft != null)
                {
                    this.Location = new Point(controlEventButton.Position.Upleft.X, controlEventButton.Position.Upleft.Y);
                }
            }
            // One Position flag locks both Size and Location together.
            bool positionArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", positionArribute);
            DTSTools.SetAttributeReadOnly(this, "Location", positionArribute);

            //为src赋值
            if (this.shapeImage != null)
            {
                // The image path is taken from the source image's Tag, cast to string; shapeImage
                // can only be non-null here if the source supplied one.
                this.src = (string)controlEventButton.ShapeImage.Tag;
            }


            //为Visible属性赋值
            this.Visible = controlEventButton.Visible;
            bool visibleArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", visibleArribute);


            //为CtrlEnable属性赋值
            this.CtrlEnable = controlEventButton.CtrlEnable;
            bool ctrlEnableArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", ctrlEnableArribute);

            //为Font属性赋值
            bool fontArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "Font");
            // Font and ForeColor are locked or unlocked only when the source has a font; otherwise
            // they keep their current flags.
            if (controlEventButton.Font != null)
            {
                // Italic and Bold are OR-ed into one style; for example, both set gives Italic |
                // Bold.
                FontStyle style = FontStyle.Regular;
                if (controlEventButton.Font.Italic)
                {
                    style |= FontStyle.Italic;
                }
                if (controlEventButton.Font.Bold)
                {
                    style |= FontStyle.Bold;
                }

                this.Font = new Font(controlEventButton.Font.Type, controlEventButton.Font.Size, style);
                this.ForeColor = controlEventButton.Font.Color;

                this.Font = StringHandler.ProcessCustomFont(controlEventButton.Font);
                this.ForeColor = controlEventButton.Font.Color;
                DTSTools.SetAttributeReadOnly(this, "Font", fontArribute);
                DTSTools.SetAttributeReadOnly(this, "ForeColor", fontArribute);
            }

            //为InEvent属性赋值
            if (controlEventButton.InEvent != null)
            {
                // FieldMap entries are appended onto the existing list, which is empty on a
                // freshly constructed button.
                this.inEvent.PortfolioID = controlEventButton.InEvent.PortfolioID;
                this.inEvent.StrategyID = controlEventButton.InEvent.StrategyID;
                this.inEvent.VersionID = controlEventButton.InEvent.VersionID;
                this.inEvent.EventID = controlEventButton.InEvent.EventID;
                this.inEvent.FieldMap.AddRange(controlEventButton.InEvent.FieldMap.ToArray());
            }
            bool inEventArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "InEvent");
            DTSTools.SetAttributeReadOnly(this, "InEvent", inEventArribute);

            //为ActionReceiver属性赋值
            if (controlEventButton.ActionReceiver != null)
            {
                this.actionReceiver.ReceiverObject = controlEventButton.ActionReceiver.ReceiverObject;
                this.actionReceiver.ReportID = controlEventButton.ActionReceiver.ReportID;

                // Only the first ValueSourceFields entry supplies the receiver scope and field
                // map; any later entries are not read.
                if (controlEventButton.ActionReceiver.ValueSourceFields.Count > 0)
                {
                    ActionReceiver valueSourceActionReceiver = controlEventButton.ActionReceiver.ValueSourceFields[0];
                    this.actionReceiver.ReceiverScope = valueSourceActionReceiver.ReceiverScope;
                    this.actionReceiver.FieldMapList = valueSourceActionReceiver.FieldMap;
                }

            }
            bool actionReceiverArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "ActionReceiver");
            DTSTools.SetAttributeReadOnly(this, "ActionReceiver", actionReceiverArribute);

            //为OutEvent属性赋值
            this.btnOutEvent = new BtnOutEvent();
            if (controlEventButton.OutEvent != null)
            {
                this.btnOutEvent.PortfolioID = controlEventButton.OutEvent.PortfolioID;
                this.btnOutEvent.StrategyID = controlEventButton.OutEvent.StrategyID;
                this.btnOutEvent.VersionID = controlEventButton.OutEvent.VersionID;
                this.btnOutEvent.EventID = controlEventButton.OutEvent.EventID;
                this.btnOutEvent.FieldMap.AddRange(controlEventButton.OutEvent.FieldMap.ToArray());
            }
            bool outEventArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "OutEvent");
            DTSTools.SetAttributeReadOnly(this, "OutEvent", outEventArribute);

            // The Lua script text goes to the base field and takes the ExecuteLua lock flag.
            this.executeLua = controlEventButton.ExecuteLua;
            bool executeLuaArribute = DTSTools.GetAttributeReadOnly(controlEventButton, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", executeLuaArribute);
        }
        /// <summary>
        /// 获取图像中的非透明区域，减少透明部分。
        /// </summary>
        /// <param name="bitmap">透明图像</param>
        /// <returns>物件路径</returns>
        private static GraphicsPath CalculateControlGraphicsPath(Bitmap bitmap)
        {
            GraphicsPath graphicsPath = new GraphicsPath();
            //定义透明色为图像左上角象素点颜色
            Color colorTransparent = bitmap.GetPixel(0, 0);
            // Start column of the current opaque run; reset for every row.
            int colOpaquePixel = 0;
            for (int row = 0; row < bitmap.Height; row++)
            {
                colOpaquePixel = 0;
                for (int col = 0; col < bitmap.Width; col++)
                {
                    if (bitmap.GetPixel(col, row) != colorTransparent)
                    {
                        //记录左上边非透明色起点
                        colOpaquePixel = col;
                        int colNext = col;
                        //查找右边非透明色重点
                        colNext = colOpaquePixel;
                        // Advances to the first transparent pixel or the row end; that column is
                        // the exclusive end of the run.
                        for (; colNext < bitmap.Width; colNext++)
                            if (bitmap.GetPixel(colNext, row) == colorTransparent)
                                break;
                        //加入一个非透明象素矩形区域
                        graphicsPath.AddRectangle(new Rectangle(colOpaquePixel, row, colNext - colOpaquePixel, 1));
                        //设置起点
                        col = colNext;
                    }
                }
            }
            return graphicsPath;
        }
        /// <summary>
        /// When visual styles are available, the themed renderer shows a disabled face if
        /// CtrlEnable is false; the classic branch always draws the normal state.
        /// </summary>
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (VisualStyleRenderer.IsSupported == true)
            {
                ButtonRenderer.DrawButton(g, bounds, false, CtrlEnable ? PushButtonState.Normal : PushButtonState.Disabled);
                // Text is centred both ways inside bounds.
                StringFormat sf = new StringFormat();
                sf.Alignment = sf.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), bounds, sf);
                // With a shape image, the control is first resized to the image. The image is then
                // drawn in a rectangle built from the control's Location and that size, not from
                // bounds.
                if (this.shapeImage != null)
                {
                    this.Size = this.shapeImage.Size;
                    DesignButton.CalculateControlGraphicsPath((Bitmap)shapeImage);
                    // Advances the frames of any images currently being animated through
                    // ImageAnimator before drawing.
                    ImageAnimator.UpdateFrames();

                    Rectangle rect = new Rectangle(this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
                    g.DrawImage(shapeImage, rect);
                }
            }
            else
            {
                // Same drawing steps as the themed branch, using ControlPaint's classic button
                // face.
                ControlPaint.DrawButton(g, bounds, ButtonState.Normal);
                StringFormat sf = new StringFormat();
                sf.Alignment = sf.LineAlignment = StringAlignment.Center;
                g.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), bounds, sf);
                if (this.shapeImage != null)
                {
                    this.Size = this.shapeImage.Size;
                    DesignButton.CalculateControlGraphicsPath((Bitmap)shapeImage);
                    ImageAnimator.UpdateFrames();

                    Rectangle rect = new Rectangle(this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height);
                    g.DrawImage(shapeImage, rect);
                }
            }
        }

        /// <summary>
        /// override ToString() to display the object explorer
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name, which is also the ButtonID saved to XML.
            return this.Name;
        }

        /// <summary>
        /// 将button控件的相关属性写入xmlNode中
        /// </summary>
        public override void WriteXmlNode()
        {
            // Creates the "Button" element and a matching tree node only when the button has no
            // XML yet. A button built from a ControlEventButton reuses the source's node.
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            if (this.an == null)
            {
                this.an = xmlHandler.XmlDoc.CreateElement("Button");
                this.objectTreeNode = new CustomTreeNode("Button");
                this.objectTreeNode.XmlNode = this.an;
            }
            // The tree node's children are cleared before the base class writes, so they are
            // rebuilt from the current values.
            this.objectTreeNode.Nodes.Clear();
            base.WriteXmlNode();

            XmlNode subNode = null;
            // The class element is written when a class is set or the element already exists, so
            // clearing the class empties the old text instead of leaving the previous name.
            if ((this.Class_class != null && this.Class_class != "") || xmlHandler.HasXmlNode(this.an, "class"))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "class");
                subNode.InnerText = this.Class_class;
            }

            // Visible is written on every save, whatever the style class holds.
            subNode = xmlHandler.GetXmlNode(this.an, "Visible");
            subNode.InnerText = this.Visible ? "1" : "0";

            // Each element below is written only when the style class does not define it, so
            // style-owned values are not stored on the button. For example, a style with a
            // DisplayName child leaves DisplayName unwritten here.
            XmlNode classXmlNode = Tools.AppendStyleToXml(this.Class_class);
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "ButtonID")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "ButtonID");
                subNode.InnerText = this.Name;
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "ShapeImage")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "ShapeImage");
                // With an empty src, the ShapeImage element is fetched but its text is left as it
                // was.
                if (!string.IsNullOrEmpty(this.src))
                {
                    subNode.InnerText = this.src.ToString();
                }
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "DisplayName")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "DisplayName");
                subNode.InnerText = this.Text;
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "DealMultiLine")))
            {
                // Skipped when false and not yet present, so a default button gains no
                // DealMultiLine element.
                if ((this.dealMultiLine == true) || xmlHandler.HasXmlNode(this.an, "DealMultiLine"))
                {
                    subNode = xmlHandler.GetXmlNode(this.an, "DealMultiLine");
                    subNode.InnerText = this.dealMultiLine ? "1" : "0";
                }
            }

            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "Font")))
            {
                // The existing Font element is swapped for a newly built node carrying the font
                // and ForeColor, not edited in place.
                XmlNode oldSubNode = xmlHandler.GetXmlNode(this.an, "Font");
                subNode = xmlHandler.GetCustomFontNode("Font", this.Font, this.ForeColor);
                this.an.ReplaceChild(subNode, oldSubNode);
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "CtrlEnable")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "CtrlEnable");
                subNode.InnerText = this.CtrlEnable ? "1" : "0";
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "ActionReceiver")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "ActionReceiver");
                // The receiver, in-event and out-event objects serialise themselves into their own
                // child elements.
                this.actionReceiver.SaveToXml(subNode);
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "InEvent")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "InEvent");
                this.inEvent.SaveToXml(subNode);
            }
            if ((classXmlNode == null) || (!xmlHandler.HasXmlNode(classXmlNode, "OutEvent")))
            {
                subNode = xmlHandler.GetXmlNode(this.an, "OutEvent");
                this.btnOutEvent.SaveToXml(subNode);
            }
        }
        /// <summary>
        /// Runs in two phases, and the order matters. Properties named by the old style are first
        /// restored from the button's own XML and unlocked. Properties named by the new style are
        /// then taken from the style node and locked, so a property named by both ends locked with
        /// the new style's value.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            if (oldXmlNode != null)
            {
                if (this.an == null)
                {
                    // Guarantees an element exists for the GetXmlNode lookups below, even on a
                    // button never written before.
                    this.an = xmlHandler.XmlDoc.CreateElement("Button");
                }
                foreach (XmlNode node in oldXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        XmlNode subNode;
                        // Names are upper-cased, so "displayName" and "DISPLAYNAME" match the same
                        // case; unrecognised names fall through and are ignored.
                        string name = node.Name.ToUpper();
                        string text = node.InnerText.Trim();
                        // After Trim a leading newline cannot remain, so this strip only matters
                        // if Trim's result were to keep one.
                        if (text.StartsWith("\n"))
                        {
                            text = text.Substring(1);
                        }
                        switch (name)
                        {
                            case "DISPLAYNAME":
                                // In this phase each case reads the button's own element, not the
                                // style's, so the value reverts to what the button itself stores.
                                subNode = xmlHandler.GetXmlNode(this.an, "DisplayName");
                                this.Text = subNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Text", false);
                                break;
                            case "BUTTONID":
                                subNode = xmlHandler.GetXmlNode(this.an, "ButtonID");
                                this.Name = subNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "Name", false);
                                break;
                            case "SHAPEIMAGE":
                                subNode = xmlHandler.GetXmlNode(this.an, "ShapeImage");
                                //本来是赋值，都通过样式控制
                                DTSTools.SetAttributeReadOnly(this, "ShapeImage", false);
                                break;
                            case "SRC":
                                // Src is restored from the button's own image path and unlocked.
                                subNode = xmlHandler.GetXmlNode(this.an, "ShapeImage");
                                // Going through the Src property reloads the image and resizes the
                                // control. An empty path instead clears the path and both image
                                // fields without touching Size.
                                if (!string.IsNullOrEmpty(subNode.InnerText.Trim()))
                                {
                                    this.Src = subNode.InnerText.Trim();
                                }
                                else
                                {
                                    this.src = string.Empty;
                                    this.image = null;
                                    this.shapeImage = null;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Src", false);
                                break;
                            case "ACTIONRECEIVER":
                                CustomTreeNode actionReceiverOfClass = new CustomTreeNode("ActionReceiver");
                                subNode = xmlHandler.GetXmlNode(this.an, "ActionReceiver");
                                // Rebuilt from the button's own ActionReceiver element; as in
                                // initButton, only the first ValueSourceFields entry supplies
                                // scope and field map.
                                ActionReceiver actionReceiver = new ActionReceiver(subNode, actionReceiverOfClass);
                                if (actionReceiver != null)
                                {
                                    this.actionReceiver.ReceiverObject = actionReceiver.ReceiverObject;
                                    this.actionReceiver.ReportID = actionReceiver.ReportID;

                                    if (actionReceiver.ValueSourceFields.Count > 0)
                                    {
                                        ActionReceiver valueSourceActionReceiver = actionReceiver.ValueSourceFields[0];
                                        this.actionReceiver.ReceiverScope = valueSourceActionReceiver.ReceiverScope;
                                        this.actionReceiver.FieldMapList = valueSourceActionReceiver.FieldMap;
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "ActionReceiver", false);
                                break;
                            case "INEVENT":
                                CustomTreeNode inEventOfClass = new CustomTreeNode("InEvent");
                                subNode = xmlHandler.GetXmlNode(this.an, "InEvent");
                                InEventInfo inEvent = new InEventInfo(subNode, inEventOfClass);
                                if (inEvent != null)
                                {
                                    this.inEvent.PortfolioID = inEvent.PortfolioID;
                                    this.inEvent.StrategyID = inEvent.StrategyID;
                                    this.inEvent.VersionID = inEvent.VersionID;
                                    this.inEvent.EventID = inEvent.EventID;
                                    // FieldMap entries replace the entries already present.
                                    this.inEvent.FieldMap.Clear();
                                    this.inEvent.FieldMap.AddRange(inEvent.FieldMap.ToArray());
                                }
                                DTSTools.SetAttributeReadOnly(this, "InEvent", false);
                                break;
                            case "OUTEVENT":
                                CustomTreeNode outEventOfClass = new CustomTreeNode("OutEvent");
                                subNode = xmlHandler.GetXmlNode(this.an, "OutEvent");
                                // Built with a null third argument, then copied into a new
                                // BtnOutEvent so none of the previous out-event data survives.
                                IOEvent outEvent = new IOEvent(subNode, outEventOfClass, null);
                                // OutEvent is rebuilt from scratch, so its FieldMap is replaced.
                                this.btnOutEvent = new BtnOutEvent();
                                if (outEvent != null)
                                {
                                    this.btnOutEvent.PortfolioID = outEvent.PortfolioID;
                                    this.btnOutEvent.StrategyID = outEvent.StrategyID;
                                    this.btnOutEvent.VersionID = outEvent.VersionID;
                                    this.btnOutEvent.EventID = outEvent.EventID;
                                    this.btnOutEvent.FieldMap.AddRange(outEvent.FieldMap.ToArray());
                                }
                                DTSTools.SetAttributeReadOnly(this, "OutEvent", false);
                                break;
                            case "POSITION":
                                CustomTreeNode positionOfClass = new CustomTreeNode("Position");
                                subNode = xmlHandler.GetXmlNode(this.an, "Position");
                                // Unlike initButton, the stored size is applied as given even when
                                // a dimension is zero, and whether or not a shape image is
                                // present.
                                Position position = new Position(subNode, positionOfClass);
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
                            case "VISIBLE":
                                subNode = xmlHandler.GetXmlNode(this.an, "Visible");
                                // ConvertToInt is given 0 as its fallback, and only a value of 1
                                // turns Visible on.
                                this.Visible = (DTSTools.ConvertToInt(subNode.InnerText, 0) == 1 ? true : false);
                                DTSTools.SetAttributeReadOnly(this, "Visible", false);
                                break;
                            case "CTRLENABLE":
                                subNode = xmlHandler.GetXmlNode(this.an, "CtrlEnable");
                                this.CtrlEnable = (DTSTools.ConvertToInt(subNode.InnerText, 0) == 1 ? true : false);
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                                break;
                            case "FONT":
                                CustomTreeNode customFontOfClass = new CustomTreeNode("Font");
                                subNode = xmlHandler.GetXmlNode(this.an, "Font");
                                CustomFont customFont = new CustomFont(subNode, customFontOfClass);
                                if (customFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", false);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                                break;
                            case "TABPAGEINDEX":
                                subNode = xmlHandler.GetXmlNode(this.an, "TabPageIndex");
                                this.TabPageIndex = subNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                                break;
                            // ONCLICK and EXECUTELUA both map to the same ExecuteLua value and
                            // lock.
                            case "ONCLICK":
                            case "EXECUTELUA":
                                subNode = xmlHandler.GetXmlNode(this.an, "ExecuteLua");
                                this.executeLua = subNode.InnerText;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                                break;
                        }
                    }
                }
            }
            // Here values come from the style node's own children, with text trimmed as above, and
            // each applied property is locked against editing. This phase has no SHAPEIMAGE or SRC
            // case.
            if (newXmlNode != null)
            {
                foreach (XmlNode node in newXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        string name = node.Name.ToUpper();
                        string text = node.InnerText.Trim();
                        if (text.StartsWith("\n"))
                        {
                            text = text.Substring(1);
                        }
                        switch (name)
                        {
                            case "DISPLAYNAME":
                                this.Text = text;
                                DTSTools.SetAttributeReadOnly(this, "Text", true);
                                break;
                            case "BUTTONID":
                                this.Name = text;
                                DTSTools.SetAttributeReadOnly(this, "Name", true);
                                break;
                            case "ACTIONRECEIVER":
                                CustomTreeNode actionReceiverOfClass = new CustomTreeNode("ActionReceiver");
                                XmlNode actionReceiverNode = node;
                                // Parsed straight from the style's child element; only its first
                                // ValueSourceFields entry supplies scope and field map.
                                ActionReceiver actionReceiver = new ActionReceiver(actionReceiverNode, actionReceiverOfClass);
                                if (actionReceiver != null)
                                {
                                    this.actionReceiver.ReceiverObject = actionReceiver.ReceiverObject;
                                    this.actionReceiver.ReportID = actionReceiver.ReportID;

                                    if (actionReceiver.ValueSourceFields.Count > 0)
                                    {
                                        ActionReceiver valueSourceActionReceiver = actionReceiver.ValueSourceFields[0];
                                        this.actionReceiver.ReceiverScope = valueSourceActionReceiver.ReceiverScope;
                                        this.actionReceiver.FieldMapList = valueSourceActionReceiver.FieldMap;
                                    }
                                }
                                DTSTools.SetAttributeReadOnly(this, "ActionReceiver", true);
                                break;
                            case "INEVENT":
                                CustomTreeNode inEventOfClass = new CustomTreeNode("InEvent");
                                XmlNode inEventNode = node;
                                InEventInfo inEvent = new InEventInfo(inEventNode, inEventOfClass);
                                if (inEvent != null)
                                {
                                    this.inEvent.PortfolioID = inEvent.PortfolioID;
                                    this.inEvent.StrategyID = inEvent.StrategyID;
                                    this.inEvent.VersionID = inEvent.VersionID;
                                    this.inEvent.EventID = inEvent.EventID;
                                    // The field map is cleared first so the style's entries
                                    // replace, rather than add to, the existing ones.
                                    this.inEvent.FieldMap.Clear();
                                    this.inEvent.FieldMap.AddRange(inEvent.FieldMap.ToArray());
                                }
                                DTSTools.SetAttributeReadOnly(this, "InEvent", true);
                                break;
                            case "OUTEVENT":
                                CustomTreeNode outEventOfClass = new CustomTreeNode("OutEvent");
                                XmlNode outEventNode = node;
                                IOEvent outEvent = new IOEvent(outEventNode, outEventOfClass, null);
                                this.btnOutEvent = new BtnOutEvent();
                                if (outEvent != null)
                                {
                                    this.btnOutEvent.PortfolioID = outEvent.PortfolioID;
                                    this.btnOutEvent.StrategyID = outEvent.StrategyID;
                                    this.btnOutEvent.VersionID = outEvent.VersionID;
                                    this.btnOutEvent.EventID = outEvent.EventID;
                                    this.btnOutEvent.FieldMap.AddRange(outEvent.FieldMap.ToArray());
                                }
                                DTSTools.SetAttributeReadOnly(this, "OutEvent", true);
                                break;
                            case "POSITION":
                                CustomTreeNode positionOfClass = new CustomTreeNode("Position");
                                // Same size and location handling as the first phase, but the
                                // result is locked.
                                XmlNode posittion = node;
                                Position position = new Position(posittion, positionOfClass);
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
                            case "VISIBLE":
                                // As in the first phase, only a value of 1 makes the button
                                // visible.
                                this.Visible = (DTSTools.ConvertToInt(text, 0) == 1 ? true : false);
                                DTSTools.SetAttributeReadOnly(this, "Visible", true);
                                break;
                            case "CTRLENABLE":
                                this.CtrlEnable = (DTSTools.ConvertToInt(text, 0) == 1 ? true : false);
                                DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                                break;
                            case "FONT":
                                CustomTreeNode customFontOfClass = new CustomTreeNode("Font");
                                XmlNode font = node;
                                CustomFont customFont = new CustomFont(font, customFontOfClass);
                                if (customFont != null)
                                {
                                    this.Font = StringHandler.ProcessCustomFont(customFont);
                                    this.ForeColor = customFont.Color;
                                }
                                DTSTools.SetAttributeReadOnly(this, "Font", true);
                                DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
                                break;
                            case "TABPAGEINDEX":
                                // TabPageIndex is assigned through the property with the trimmed
                                // style text.
                                this.TabPageIndex = text;
                                DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                                break;
                            case "ONCLICK":
                            case "EXECUTELUA":
                                // Either element name sets the Lua script text and locks
                                // ExecuteLua.
                                this.executeLua = text;
                                DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);

                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 暂时未使用
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // Shows a modal information box and returns without reading XML or changing any state.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override void SetDefaultValue(object objParam)
        {
            // The parameter is ignored; this only shows the same information box.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public override void ReadStyleXmlNode()
        {
            // Only shows the information box; style XML is applied through Class_class and
            // ChangeStyleClass instead.
            MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
