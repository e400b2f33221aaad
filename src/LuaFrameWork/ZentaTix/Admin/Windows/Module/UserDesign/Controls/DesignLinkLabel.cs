/*
 * A design-time link-label control for the user-design editor. It loads its settings from a
 * ControlEventLinkLabel data object, shows them in the property grid, paints an underlined caption
 * and writes the settings back into an XML element. For each property, the data-object constructor
 * copies the value and then copies that property's read-only flag onto this control through
 * DTSTools, so attributes locked in the data stay locked in the grid. WriteXmlNode makes sure an
 * element and tree node exist, lets the base class write first, and then writes each property
 * unless the control's style class already defines it. Setting Class_class looks up the old and
 * new style nodes and hands them to ChangeStyleClass. ChangeStyleClass applies each child of the
 * old style and then each child of the new one, and unlocks every attribute it touches.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
	using global::UserDesign.SMGui.Common;
	using global::UserDesign.SMGui.Utils;
	using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
	using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
	using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
	using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Windows.Forms.VisualStyles;
	using System.Xml;
	using System.Xml.Serialization;
	using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
	using ZentaTix.Admin.Windows.Module.UserDesign.Design;
	

    /// <summary>
    /// Link-label control: the settings shown in the grid are kept in fields here or in the
    /// DesignControl base, and WriteXmlNode copies them into the element held in an.
    /// </summary>
    [Serializable()] 
    public class DesignLinkLabel : DesignControl
    {
        /// <summary>
        /// The data object this control was built from. Only the data-object constructor sets it,
        /// so it stays null for a control made with the parameterless constructor.
        /// </summary>
        ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.ControlEventLinkLabel controlEventLinkLabel = null;

        /// <summary>
        /// Backing field for DealMultiLine. initLinkLabel does not set it, so it starts false
        /// unless it is set through the property.
        /// </summary>
        private bool dealMultiLine;

		/// <summary>
		/// Defaults for a newly placed control: the localized caption serves as both Text and Name,
		/// the size is 64x15, and ControlTypeName copies that Name. an is left null, so the first
		/// WriteXmlNode call creates the element.
		/// </summary>
		public DesignLinkLabel()
		{

			Text = StrategyStudio.UserDesign.Language.Strings.linkLabel ;
			this.Size = new Size(64, 15);
			this.Name = StrategyStudio.UserDesign.Language.Strings.linkLabel ;
			ControlTypeName = this.Name;
			this.BackColor = SystemColors.Control;
            // The outEvent field has no initializer, so it is created here; without this the
            // OutEvent getter and the SaveToXml call in WriteXmlNode would find null.
            outEvent = new BtnOutEvent();

		}
        /// <summary>
        /// Builds a control from stored data. It keeps the stored XML node and tree node, so a
        /// later WriteXmlNode updates that element in place instead of creating a new one.
        /// </summary>
        public DesignLinkLabel(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.ControlEventLinkLabel controlEventLinkLabel)
        {
            this.controlEventLinkLabel = controlEventLinkLabel;
            this.an = (XmlNode)controlEventLinkLabel.ObjectXmlNode;
            this.objectTreeNode = controlEventLinkLabel.ObjectTreeNode;
            
            // initLinkLabel reads the controlEventLinkLabel field, so the field must be assigned
            // before this call.
            initLinkLabel();
        }

        /// <summary>
        /// Copies the stored values in a fixed order, each followed by its read-only flag. A few
        /// flags are mapped onto other names: the DisplayName flag goes to Text, the Position flag
        /// goes to both Size and Location, and the Font flag goes to Font and ForeColor.
        /// Class_class is assigned last on purpose, so the style's values can override what was
        /// copied before it.
        /// </summary>
        private void initLinkLabel()
        {
            bool readOnly = false;

            #region 基本属性
            this.groupBoxName = controlEventLinkLabel.GroupBoxName;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "GroupBoxName");
            DTSTools.SetAttributeReadOnly(this, "GroupBoxName", readOnly);

            this.tabPageIndex = controlEventLinkLabel.TabPageIndex;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "TabPageIndex");
            DTSTools.SetAttributeReadOnly(this, "TabPageIndex", readOnly);

            this.panelName = controlEventLinkLabel.PanelName;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "PanelName");
            DTSTools.SetAttributeReadOnly(this, "PanelName", readOnly);

            bool nameReadOnly = false;
            // When the stored name is null, the control keeps its current Name and no read-only
            // flag is applied for Name.
            if (controlEventLinkLabel.Name != null)
            {
                this.Name = controlEventLinkLabel.Name;
                nameReadOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "Name");
                DTSTools.SetAttributeReadOnly(this, "Name", nameReadOnly);
            }

            // A null stored ID becomes an empty string, which matches the field's initial value.
            this.LinkLabelID = controlEventLinkLabel.LinkLabelID != null ? controlEventLinkLabel.LinkLabelID : string.Empty;
            nameReadOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "LinkLabelID");
            DTSTools.SetAttributeReadOnly(this, "LinkLabelID", nameReadOnly);

            this.Text = controlEventLinkLabel.DisplayName;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "DisplayName");
            DTSTools.SetAttributeReadOnly(this, "Text", readOnly);

            if (controlEventLinkLabel.Position != null)
            {
                if (controlEventLinkLabel.Position.Size != null)
                {

                    // A zero width or height is not applied as the control size. Instead the raw
                    // pair goes into logicSize, cleared first so it holds exactly W then H.
                    // Example: W=0 and H=20 give logicSize [0, 20], and Size keeps its previous
                    // value.
                    if (controlEventLinkLabel.Position.Size.W == 0 || controlEventLinkLabel.Position.Size.H == 0)
                    {
                        logicSize.Clear();
                        logicSize.Add(controlEventLinkLabel.Position.Size.W);
                        logicSize.Add(controlEventLinkLabel.Position.Size.H);
                    }
                    else
                    {
                        this.Size = new Size(controlEventLinkLabel.Position.Size.W, controlEventLinkLabel.Position.Size.H);
                    }
                }

                if (controlEventLinkLabel.Position.Upleft != null)
                {
                    this.Location = new Point(controlEventLinkLabel.Position.Upleft.X, controlEventLinkLabel.Position.Upleft.Y);
                }
            }
            // The Position flag is read and applied even when Position or its parts are null.
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", readOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", readOnly);
            
            this.Visible = controlEventLinkLabel.Visible;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", readOnly);

            this.CtrlEnable = controlEventLinkLabel.CtrlEnable;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "CtrlEnable");
            DTSTools.SetAttributeReadOnly(this, "CtrlEnable", readOnly);

            // The Font flag is read here but applied only when a stored font exists.
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "Font");
            FontStyle style;
            if (controlEventLinkLabel.Font != null)
            {
                style = FontStyle.Regular;
                    if (controlEventLinkLabel.Font.Italic)
                    {
                        style |= FontStyle.Italic;
                    }
                    if (controlEventLinkLabel.Font.Bold)
                    {
                        style |= FontStyle.Bold;
                    }
                    this.Font = new Font(controlEventLinkLabel.Font.Type, controlEventLinkLabel.Font.Size, style);
                    
                    this.ForeColor = controlEventLinkLabel.Font.Color;

                
                // The final font comes from ProcessCustomFont on the stored font, and ForeColor
                // takes the font's colour. The LinkColor assignment further down writes ForeColor
                // again, so the stored LinkColor ends up as the foreground colour.
                this.Font = global::UserDesign.SMGui.Common.StringHandler.ProcessCustomFont(controlEventLinkLabel.Font);
                this.ForeColor = controlEventLinkLabel.Font.Color;

                DTSTools.SetAttributeReadOnly(this, "Font", readOnly);
                DTSTools.SetAttributeReadOnly(this, "ForeColor", readOnly);
            }

            // Copies into the existing inEvent instance; the FieldMap entries are appended to
            // whatever that list already holds.
            if (controlEventLinkLabel.InEvent != null)
            {
                this.inEvent.PortfolioID = controlEventLinkLabel.InEvent.PortfolioID;
                this.inEvent.StrategyID = controlEventLinkLabel.InEvent.StrategyID;
                this.inEvent.VersionID = controlEventLinkLabel.InEvent.VersionID;
                this.inEvent.EventID = controlEventLinkLabel.InEvent.EventID;
                this.inEvent.FieldMap.AddRange(controlEventLinkLabel.InEvent.FieldMap.ToArray());
            }
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "InEvent");
            DTSTools.SetAttributeReadOnly(this, "InEvent", readOnly);

            if (controlEventLinkLabel.ActionReceiver != null)
            {
                this.actionReceiver.ReceiverObject = controlEventLinkLabel.ActionReceiver.ReceiverObject;
                this.actionReceiver.ReportID = controlEventLinkLabel.ActionReceiver.ReportID;

                // Only the first ValueSourceFields entry supplies ReceiverScope and FieldMapList;
                // any later entries are not read.
                if (controlEventLinkLabel.ActionReceiver.ValueSourceFields.Count > 0)
                {
                    ActionReceiver receiver = controlEventLinkLabel.ActionReceiver.ValueSourceFields[0];
                    this.actionReceiver.ReceiverScope = receiver.ReceiverScope;
                    this.actionReceiver.FieldMapList = receiver.FieldMap;
                }
            }
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "ActionReceiver");
            DTSTools.SetAttributeReadOnly(this, "ActionReceiver", readOnly);

            
            // A fresh instance replaces the out-event before copying, so the stored FieldMap
            // entries go into an empty list.
            this.outEvent = new BtnOutEvent();
            if (controlEventLinkLabel.OutEvent != null)
            {
                this.outEvent.PortfolioID = controlEventLinkLabel.OutEvent.PortfolioID;
                this.outEvent.StrategyID = controlEventLinkLabel.OutEvent.StrategyID;
                this.outEvent.VersionID = controlEventLinkLabel.OutEvent.VersionID;
                this.outEvent.EventID = controlEventLinkLabel.OutEvent.EventID;
                this.outEvent.FieldMap.AddRange(controlEventLinkLabel.OutEvent.FieldMap.ToArray());
            }
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "OutEvent");
            DTSTools.SetAttributeReadOnly(this, "OutEvent", readOnly);

            this.executeLua = controlEventLinkLabel.ExecuteLua;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", readOnly);


            this.TextAlign = controlEventLinkLabel.TextAlign;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "TextAlign");
            DTSTools.SetAttributeReadOnly(this, "TextAlign", readOnly);

            // LinkColor has no field of its own and writes through to ForeColor, so this replaces
            // the font colour set above.
            this.LinkColor = controlEventLinkLabel.LinkColor;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "LinkColor");
            DTSTools.SetAttributeReadOnly(this, "LinkColor", readOnly);



            this.VisitedLinkColor = controlEventLinkLabel.VisitedLinkColor;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "VisitedLinkColor");
            DTSTools.SetAttributeReadOnly(this, "VisitedLinkColor", readOnly);

            this.ActiveLinkColor = controlEventLinkLabel.ActiveLinkColor;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "ActiveLinkColor");
            DTSTools.SetAttributeReadOnly(this, "ActiveLinkColor", readOnly);

            this.DisabledLinkColor = controlEventLinkLabel.DisabledLinkColor;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "DisabledLinkColor");
            DTSTools.SetAttributeReadOnly(this, "DisabledLinkColor", readOnly);

            this.BackColor = controlEventLinkLabel.BackColor;
            readOnly = DTSTools.GetAttributeReadOnly(controlEventLinkLabel, "BackColor");
            DTSTools.SetAttributeReadOnly(this, "BackColor", readOnly);
            // Goes through the Class_class setter. When the stored class differs from the current
            // one, which starts empty, the style's entries are applied and unlocked, and they
            // override the values copied above.
            this.Class_class = controlEventLinkLabel.Class_class;
            #endregion
        }
		
		#region 屬性

		public override SizeStyle SizeStyle
		{
			get
			{
				return SizeStyle.Unlimited;
			}
		}

        public override Size PreferredSize
        {
            get
            {
                return base.PreferredSize;
            }
        }

		/// <summary>
		/// ExpandableObjectConverter lets the grid expand the receiver object and edit its members
		/// in place.
		/// </summary>
		[DisplayNameArributes("ActionReceiver")]
		[Description("配置ActionReceiver事件")]
		[ReadOnly(false)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[CategoryAttributes("Apperance")]
		public BtnActionReceiver ActionReceiver
		{
			get
			{
				return this.actionReceiver;
			}
			set
			{
				this.actionReceiver = value;
			}
		}

        
        /// <summary>
        /// WriteXmlNode writes this ID as a LinkLabelID element, unless the current style defines
        /// it; a style entry of that name sets it through ApplyClassAttribute.
        /// </summary>
        [Description("LinkLabel的标识，对应每个控件下唯一")]
        [DisplayNameArributes("LinkLabelID")]
        [ReadOnly(false)]
        [CategoryAttributes("Project")]
        public string LinkLabelID
        {
            get
            {
                return this.linkLabelID;
            }
            set
            {
                this.linkLabelID = value;
            }
        }

        /// <summary>
        /// Written to XML as "1"/"0" only when true or when the element already exists, so a false
        /// value adds no new element.
        /// </summary>
        [DisplayNameArributes("DealMultiLine")]
        [Description("标识Button是否可以处理多行")]        
        [ReadOnly(false)]
        [CategoryAttributes("Apperance")]
        public bool DealMultiLine
        {
            get
            {
                return this.dealMultiLine;
            }
            set
            {
                this.dealMultiLine = value;
            }
        }

		[DisplayNameArributes("InEvent")]
		[Description("配置InEvent事件")]
		[ReadOnly(false)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[CategoryAttributes("Apperance")]
		public global::UserDesign.SMGui.Common.InEventInfo InEvent
		{
			get
			{
				return this.inEvent;
			}
			set
			{
				this.inEvent = value;
			}
		}

        /// <summary>
        /// Backing field for OutEvent. Both constructors create it, and ApplyClassAttribute
        /// replaces it with a new instance when a style supplies an OutEvent.
        /// </summary>
        private BtnOutEvent outEvent;
        [DisplayNameArributes("OutEvent")]
        [Description("配置OutEvent事件")]
        [ReadOnly(false)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.OutEventUITypeEditor), typeof(UITypeEditor))]
        [Browsable(true)]
        [CategoryAttributes("Apperance")]
        public BtnOutEvent OutEvent
        {
            get { return this.outEvent; }
            set { this.outEvent = value; }
        }

		private BtnActionReceiver actionReceiver = new BtnActionReceiver();

		private string linkLabelID = string.Empty;

		private InEventInfo inEvent = new InEventInfo();

        

        /// <summary>
        /// Defaults to center. Paint maps it to TextRenderer or StringFormat alignment,
        /// WriteXmlNode saves the enum name, and ApplyClassAttribute parses left, center or right
        /// in any case.
        /// </summary>
        private Alignment textAlign = Alignment.center;
        [ReadOnly(false)]
        [Description("文字排列")]
        [DisplayName("TextAlign")]
        [Browsable(true)]
        [CategoryAttributes("Layout")]
        public Alignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }


        /// <summary>
        /// Default visited colour. WriteXmlNode saves it through ColorHandler.WriteColor, and a
        /// style sets it through ColorHandler.GetColor.
        /// </summary>
        private Color visitedLinkColor = Color.FromArgb(128,0,128);
        [ReadOnly(false)]
        [DescriptionArributes("linkLabel被访问过后颜色")]
        [DisplayNameArributes("VisitedLinkColor")]
        [CategoryAttributes("Appearance")]
        [Browsable(true)]
        public Color VisitedLinkColor
        {
            get { return visitedLinkColor; }
            set { visitedLinkColor = value; }
        }

        /// <summary>
        /// Default active-link colour, saved and restored the same way as the visited colour.
        /// </summary>
        private Color activeLinkColor =  Color.FromArgb(255 ,0 ,0) ;
        [ReadOnly(false)]
        [DescriptionArributes("linkLabel的超链接被点击后颜色")]
        [DisplayNameArributes("ActiveLinkColor")]
        [CategoryAttributes("Appearance")]
        [Browsable(true)]
        public Color ActiveLinkColor
        {
            get { return activeLinkColor; }
            set { activeLinkColor = value; }
        }

        /// <summary>
        /// Default disabled colour. A style may supply it under either the DisableLinkColor or the
        /// DisabledLinkColor element name.
        /// </summary>
        private Color disabledLinkColor = Color.FromArgb(85 , 85 , 85);
        [ReadOnly(false)]
        [DescriptionArributes("linkLabel在<ctrlEnable>0</ctrlEnable>时的颜色")]
        [DisplayNameArributes("DisabledLinkColor")]
        [CategoryAttributes("Appearance")]
        [Browsable(true)]
        public Color DisabledLinkColor
        {
            get { return disabledLinkColor; }
            set { disabledLinkColor = value; }
        }

        /// <summary>
        /// Hidden from the grid; the value passes straight through to the base.
        /// </summary>
        [ReadOnly(false)]
        [BrowsableAttribute(false)]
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

        [ReadOnly(false)]
        [Browsable(true)]
        [DescriptionArributes("控件的背景色")]
        [DisplayNameArributes("BackColor")]
        [CategoryAttributes("Appearance")]
        public override System.Drawing.Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// A grid alias for ForeColor, which itself is hidden. The foreground colour is therefore
        /// edited only under the LinkColor name and saved as the LinkColor element.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(true)]
        [DescriptionArributes("linkLabel的超链接颜色")]
        [DisplayNameArributes("LinkColor")]
        [CategoryAttributes("Appearance")]
        public Color LinkColor
        {
            get { return this.ForeColor; }
            set { this.ForeColor = value; }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// Name of the style class. StyleContentConverter supplies the values the grid offers.
        /// </summary>
        protected string class_class = string.Empty;
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("样式名称")]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                // Does nothing when the value is unchanged. Otherwise it looks up the style nodes
                // for the old and new names and applies them before storing the new name. Example:
                // going from "" to "s1" applies the children of the node returned for "", if any,
                // then those of "s1".
                if (class_class != value)
                {
                    XmlNode oldNode = Tools.AppendStyleToXml(this.class_class);
                    XmlNode newNode = Tools.AppendStyleToXml(value);
                    ChangeStyleClass(oldNode, newNode);

                    this.class_class = value;
                }
            }
        }


		#endregion 

		#region 方法

		/// <summary>
		/// Both paths centre the text vertically, add Underline to the current bold and italic
		/// styles, draw in Color.Blue and dispose the temporary font. TextRenderer is used when
		/// visual styles are supported, and Graphics.DrawString is used otherwise.
		/// </summary>
		protected override void Paint(Graphics g, Rectangle bounds)
		{
		    if (VisualStyleRenderer.IsSupported)
			{
		        Color color = base.BackColor;
                // Compared through ToArgb because Color equality also compares name and
                // known-colour state. When the background matches that exact value, it is reset to
                // SystemColors.Control.
                if (color.ToArgb() == Color.FromArgb(212, 208, 200).ToArgb())
                {
                    base.BackColor = SystemColors.Control;
                }
				// TextFormatFlags.Left is zero, so left alignment needs no flag beyond
				// VerticalCenter.
				TextFormatFlags tff = TextFormatFlags.VerticalCenter;

                if (this.textAlign == Alignment.right)
                {
                    tff |= TextFormatFlags.Right;
                }
                else if (this.textAlign == Alignment.left)
                {
                    tff = tff;
                }
                else if (this.textAlign == Alignment.center)
                {
                    tff |= TextFormatFlags.HorizontalCenter;
                }
				FontStyle fontstyle = FontStyle.Underline;
				if (this.Font.Bold)
				{
					fontstyle |= FontStyle.Bold;
				}
				if (this.Font.Italic)
				{
					fontstyle |= FontStyle.Italic;
				}
				// This Font constructor keeps the family and size of this.Font and only changes
				// the style.
				Font font = new Font(this.Font, fontstyle);

				TextRenderer.DrawText(g, Text, font, bounds, Color.Blue, tff);

				font.Dispose();
			}
			else
			{
				Color color = base.BackColor;
				// The non-themed path checks for a different exact colour before resetting the
				// background to SystemColors.Control.
				if (color.ToArgb() == Color.FromArgb(235, 233, 237).ToArgb())
				{
					base.BackColor = SystemColors.Control;
				}
				// LineAlignment centres the text vertically, and Alignment maps left, center and
				// right to Near, Center and Far.
				StringFormat sf = new StringFormat();
				sf.LineAlignment = StringAlignment.Center;
                if (this.textAlign == Alignment.center)
                {
                    sf.Alignment = StringAlignment.Center;
                }
                else if (this.textAlign == Alignment.right)
                {
                    sf.Alignment = StringAlignment.Far;
                }
                else if (this.textAlign == Alignment.left)
                {
                    sf.Alignment = StringAlignment.Near;
                }

				FontStyle fontstyle = FontStyle.Underline;
				if (this.Font.Bold)
				{
					fontstyle |= FontStyle.Bold;
				}
				if (this.Font.Italic)
				{
					fontstyle |= FontStyle.Italic;
				}
				Font font = new Font(this.Font, fontstyle);

				g.DrawString(
					Text,
					font,
					new SolidBrush(Color.Blue),
					bounds,
					sf);

				font.Dispose();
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
		/// The first call on a control built with the parameterless constructor creates a LinkLabel
		/// element and a tree node that points to it. Later calls reuse them.
		/// </summary>
		public override void WriteXmlNode()
		{

			XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

			if (this.an == null)
			{
				this.an = xmlHandler.XmlDoc.CreateElement("LinkLabel");
				this.objectTreeNode = new CustomTreeNode("LinkLabel");
				this.objectTreeNode.XmlNode = this.an;
			}
			this.objectTreeNode.Nodes.Clear();
			base.WriteXmlNode();

			XmlNode childNode = null;


            // The class element is written when a class is set or when the element already exists.
            // Clearing the class therefore blanks the stored element instead of leaving the old
            // name in it.
            if ((Class_class != null && Class_class != "") || xmlHandler.HasXmlNode(an, "class"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "class");
                childNode.InnerText = Class_class;
            } 

			// Visible is always written as "1" or "0", whatever the style contains.
			childNode = xmlHandler.GetXmlNode(this.an, "Visible");
			childNode.InnerText = Visible ? "1" : "0" ;

            // Resolves the current style. When it is null, every property below is written.
            XmlNode styleNode = Tools.AppendStyleToXml(this.Class_class);

			#region 修改逻辑，保存数据的时候当属性在样式中的时候就不用保存了

            // Each property that follows is skipped when the style node has a child of the same
            // name, so values the style supplies are not repeated in the control's element.
            // Example: a style holding Font and BackColor leaves those two out and writes the
            // rest. An element already present in an is not removed.
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "LinkLabelID"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "LinkLabelID");
                childNode.InnerText = this.linkLabelID;
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "DisplayName"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "DisplayName");
                childNode.InnerText = Text;
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "DealMultiLine"))
            {
                if (dealMultiLine || xmlHandler.HasXmlNode(an , "DealMultiLine"))
                {
                    childNode = xmlHandler.GetXmlNode(an, "DealMultiLine");
                    childNode.InnerText = dealMultiLine ? "1" : "0";
                }
            }

            // XmlNode.ReplaceChild requires the node being replaced to be a child of an. The Font
            // element is rebuilt from the current Font and ForeColor.
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "Font"))
            {
                XmlNode temp = xmlHandler.GetXmlNode(this.an, "Font");
                childNode = xmlHandler.GetCustomFontNode("Font", this.Font, this.ForeColor);
                this.an.ReplaceChild(childNode, temp);
            }


            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "CtrlEnable"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "CtrlEnable");
                childNode.InnerText = CtrlEnable ? "1" : "0";
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "BackColor"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "BackColor");
                childNode.InnerText = global::UserDesign.SMGui.Common.ColorHandler.WriteColor(BackColor);
            }
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "ActionReceiver"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "ActionReceiver");
                actionReceiver.SaveToXml(childNode);
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "InEvent"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "InEvent");
                inEvent.SaveToXml(childNode);
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "OutEvent"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "OutEvent");
                this.outEvent.SaveToXml(childNode);
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "TextAlign"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "TextAlign");
                childNode.InnerText = this.TextAlign.ToString();
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "VisitedLinkColor"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "VisitedLinkColor");
                childNode.InnerText = global::UserDesign.SMGui.Common.ColorHandler.WriteColor(VisitedLinkColor);
            }

            // Saves ForeColor, which is the value behind the LinkColor property.
            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "LinkColor"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "LinkColor");
                childNode.InnerText = global::UserDesign.SMGui.Common.ColorHandler.WriteColor(ForeColor);
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "ActiveLinkColor"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "ActiveLinkColor");
                childNode.InnerText = global::UserDesign.SMGui.Common.ColorHandler.WriteColor(ActiveLinkColor);
            }

            if (styleNode == null || !xmlHandler.HasXmlNode(styleNode, "DisabledLinkColor"))
            {
                childNode = xmlHandler.GetXmlNode(this.an, "DisabledLinkColor");
                childNode.InnerText = global::UserDesign.SMGui.Common.ColorHandler.WriteColor(DisabledLinkColor);
            }
			#endregion
        }
        #endregion attribute

        /// <summary>
        /// Called from the Class_class setter with the style node of the previous class and that of
        /// the new one; either node may be null.
        /// </summary>
        public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
        {
            XmlHandler xmlHander = XmlHandler.GetInstance4XML();
            //如果要切换的样式中包括节点，则改变对应的属性
            // A node is created when none exists, because several entries below look up child
            // nodes of this.an.
            if (this.an == null)
            {
                this.an = xmlHander.XmlDoc.CreateElement("LinkLabel");
                this.objectTreeNode = new CustomTreeNode("LinkLabel");
                this.objectTreeNode.XmlNode = this.an;
            }
            // The old style's entries are applied first and the new style's after them, so a name
            // found in both ends with the new value. Names found only in the old style are still
            // applied with their old values and unlocked.
            if (oldXmlNode != null)
            {
                foreach (XmlNode node in oldXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        ApplyClassAttribute(node);
                    }
                }
            }
            if (newXmlNode != null)
            {
                foreach (XmlNode node in newXmlNode.ChildNodes)
                {
                    if (node != null)
                    {
                        ApplyClassAttribute(node);
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches on the upper-cased element name. LinkLabelID, CtrlEnable, ExecuteLua,
        /// TextAlign, Visible and the colours take the style entry's trimmed text. OutEvent and
        /// Font are parsed from the style entry itself. ActionReceiver, InEvent, GroupBoxName,
        /// Position, Name, PanelName, TabPageIndex and DisplayName read the same-named child of
        /// this.an. Each handled case clears that attribute's read-only flag.
        /// </summary>
        private void ApplyClassAttribute(XmlNode node)
        {
            XmlHandler xmlHander = XmlHandler.GetInstance4XML();
            XmlNode childNode = null;
            // Upper-casing makes the match case-insensitive, so "LinkColor" and "linkcolor" both
            // reach the LINKCOLOR case.
            string nodeName = node.Name.ToUpper();
            string val = node.InnerText.Trim();

            if (val.StartsWith("\n"))
            {
                val = val.Substring(1);
            }

            switch (nodeName)
            {
                // This entry sets LinkLabelID and unlocks it.
                case "LINKLABELID":
                    this.LinkLabelID = val;
                    DTSTools.SetAttributeReadOnly(this, "LinkLabelID", false);
                    break;
                case "ACTIONRECEIVER":
                    {
                        CustomTreeNode tnActionReceiver = new CustomTreeNode("ActionReceiver");
                        // Reads the control's own ActionReceiver child, not the style entry, which
                        // is why ChangeStyleClass first makes sure an exists.
                        childNode = xmlHander.GetXmlNode(this.an, "ActionReceiver");
                        ActionReceiver receiver = new ActionReceiver(childNode, tnActionReceiver);
                        if (receiver != null)
                        {
                            this.actionReceiver.ReceiverObject = receiver.ReceiverObject;
                            this.actionReceiver.ReportID = receiver.ReportID;

                            if (receiver.ValueSourceFields.Count > 0)
                            {
                                ActionReceiver tempReceiver = receiver.ValueSourceFields[0];
                                this.actionReceiver.ReceiverScope = tempReceiver.ReceiverScope;
                                this.actionReceiver.FieldMapList = tempReceiver.FieldMap;
                            }
                        }
                        DTSTools.SetAttributeReadOnly(this, "ActionReceiver", false);
                    }
                    break;
                case "INEVENT":
                    {
                        CustomTreeNode tnInEvent = new CustomTreeNode("InEvent");
                        childNode = xmlHander.GetXmlNode(this.an, "InEvent");
                        // The in-event is read from the control's own node. Its field-map entries
                        // replace the existing map.
                        global::UserDesign.SMGui.Common.InEventInfo serverEvent = new InEventInfo(childNode, tnInEvent);
                        if (serverEvent != null)
                        {
                            this.inEvent.PortfolioID = serverEvent.PortfolioID;
                            this.inEvent.StrategyID = serverEvent.StrategyID;
                            this.inEvent.VersionID = serverEvent.VersionID;
                            this.inEvent.EventID = serverEvent.EventID;
                            this.inEvent.FieldMap.Clear();
                            this.inEvent.FieldMap.AddRange(serverEvent.FieldMap.ToArray());
                        }
                        DTSTools.SetAttributeReadOnly(this, "InEvent", false);
                    }
                    break;
                case "OUTEVENT":
                    {
                        CustomTreeNode tnOutEvent = new CustomTreeNode("OutEvent");
                        childNode = node;
                        IOEvent eventInfo = new IOEvent(childNode, tnOutEvent, null);
                        // A new instance replaces the out-event, so the previous field map is
                        // dropped before the parsed entries are added.
                        this.outEvent = new BtnOutEvent();
                        if (eventInfo != null)
                        {
                            this.outEvent.PortfolioID = eventInfo.PortfolioID;
                            this.outEvent.StrategyID = eventInfo.StrategyID;
                            this.outEvent.VersionID = eventInfo.VersionID;
                            this.outEvent.EventID = eventInfo.EventID;
                            this.outEvent.FieldMap.AddRange(eventInfo.FieldMap.ToArray());
                        }
                        DTSTools.SetAttributeReadOnly(this, "OutEvent", false);
                    }
                    break;
                case "CTRLENABLE":
                    // Only a converted value of 1 enables the control; any other result, including
                    // the fallback 0, disables it.
                    this.CtrlEnable = (DTSTools.ConvertToInt(val, 0) == 1 ? true : false);
                    DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
                    break;
                case "EXECUTELUA":
                    this.executeLua = val;
                    DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
                    break;
                case "FONT":
                    {
                        CustomTreeNode tnFont = new CustomTreeNode("Font");
                        childNode = node;
                        CustomFont customFont = new CustomFont(childNode, tnFont);
                        if (customFont != null)
                        {
                            // The same conversion the constructor uses; the style font's colour
                            // becomes ForeColor, and so the link colour.
                            this.Font = global::UserDesign.SMGui.Common.StringHandler.ProcessCustomFont(customFont);
                            this.ForeColor = customFont.Color;

                            DTSTools.SetAttributeReadOnly(this, "Font", false);
                            DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
                        }
                    }
                    break;
                case "GROUPBOXNAME":
                    childNode = xmlHander.GetXmlNode(this.an, "GroupBoxName");
                    this.GroupBoxName = childNode.InnerText;
                    DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
                    break;
                case "POSITION":
                    {
                        CustomTreeNode tnPosition = new CustomTreeNode("Position");
                        childNode = xmlHander.GetXmlNode(an, "Position");
                        // Both Size and Location are unlocked even when the parsed position lacks
                        // either part.
                        Position position = new Position(childNode, tnPosition);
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
                    }
                    break;
                case "NAME":
                    childNode = xmlHander.GetXmlNode(this.an, "Name");
                    this.Name = childNode.InnerText;
                    DTSTools.SetAttributeReadOnly(this, "Name", false);
                    break;
                case "PANELNAME":
                    childNode = xmlHander.GetXmlNode(this.an, "PanelName");
                    this.panelName = childNode.InnerText;
                    DTSTools.SetAttributeReadOnly(this, "PanelName", false);
                    break;
                case "TABPAGEINDEX":
                    childNode = xmlHander.GetXmlNode(this.an, "TabPageIndex");
                    this.TabPageIndex = childNode.InnerText;
                    DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
                    break;
                case "DISPLAYNAME":
                    childNode = xmlHander.GetXmlNode(this.an, "DisplayName");
                    this.Text = childNode.InnerText;
                    DTSTools.SetAttributeReadOnly(this, "Text", false);
                    break;
                case "TEXTALIGN":
                    // Text other than left, center or right leaves TextAlign unchanged, but the
                    // attribute is still unlocked.
                    switch (val.ToLower())
                    {
                        case "left":
                            TextAlign = Alignment.left;
                            break;
                        case "center":
                            TextAlign = Alignment.center;
                            break;
                        case "right":
                            TextAlign = Alignment.right;
                            break;
                    }
                    DTSTools.SetAttributeReadOnly(this, "TextAlign", false);
                    break;
                case "VISIBLE":
                    // Same rule as CtrlEnable: only 1 makes the control visible.
                    this.Visible = (DTSTools.ConvertToInt(val, 0) == 1 ? true : false);
                    DTSTools.SetAttributeReadOnly(this, "Visible", false);
                    break;
                case "BACKCOLOR":
                    this.BackColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(val);
                    DTSTools.SetAttributeReadOnly(this, "BackColor", false);
                    break;
                case "VISITEDLINKCOLOR":
                    this.VisitedLinkColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(val);
                    DTSTools.SetAttributeReadOnly(this, "VisitedLinkColor", false);
                    break;
                case "LINKCOLOR":
                    // Writes ForeColor, the value behind LinkColor, and then unlocks the LinkColor
                    // entry.
                    this.ForeColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(val);
                    DTSTools.SetAttributeReadOnly(this, "LinkColor", false);
                    break;
                case "ACTIVELINKCOLOR":
                    this.ActiveLinkColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(val);
                    DTSTools.SetAttributeReadOnly(this, "ActiveLinkColor", false);
                    break;
                // Both spellings set the same property.
                case "DISABLELINKCOLOR":
                case "DISABLEDLINKCOLOR":
                    this.DisabledLinkColor = global::UserDesign.SMGui.Common.ColorHandler.GetColor(val);
                    DTSTools.SetAttributeReadOnly(this, "DisabledLinkColor", false);
                    break;
                // An element name with no matching case changes nothing and unlocks nothing.
                default:
                    return;
            }
        }
		}
}
