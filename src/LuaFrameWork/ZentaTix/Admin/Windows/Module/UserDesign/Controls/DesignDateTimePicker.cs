using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.Drawing;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
	/// <summary>
	/// Persisted state lives mostly in the inherited XML node an; both WriteXmlNode and
	/// ChangeStyleClass create it as a Condition element when it is null.
	/// </summary>
	[Serializable]
	public class DesignDateTimePicker : DesignControl
	{
		/// <summary>
		/// Stays null when the parameterless constructor is used; only the EventCondition
		/// constructor sets it, and initDateTimePicker dereferences it.
		/// </summary>
		private EventCondition eventCondition=null;
		private string value;
		private string formatType;
		/// <summary>
		/// Date drawn by Paint, fixed at construction time; neither Value nor FormatType changes
		/// what the preview shows.
		/// </summary>
		private DateTime timevalue = DateTime.Now;
		private string m_sMappingFields = string.Empty;
		private FieldType m_nFieldType= FieldType.DateTime;
		
		/// <summary>
		/// Style class name; the Class_class setter compares against it before switching styles,
		/// and WriteXmlNode writes it to the class node.
		/// </summary>
		protected string class_class = string.Empty;

		/// <summary>
		/// A standalone picker gets localized text and name, a 150 by 20 size, a related label
		/// control, display type 20 and the window background colour.
		/// </summary>
		public DesignDateTimePicker():base()
		{
			Text = StrategyStudio.UserDesign.Language.Strings.DateTimePicker;
			this.Name = StrategyStudio.UserDesign.Language.Strings.DateTimePicker;
			this.ControlTypeName = Name;
			this.Size = new System.Drawing.Size(150, 20);
			hasRelationControl = true;
			DisplayType = 20;
			BackColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// The parameterless constructor's defaults run first so the condition can overwrite them,
		/// and the parent, XML node and tree node are taken before initDateTimePicker reads the
		/// condition's properties.
		/// </summary>
		public DesignDateTimePicker(EventCondition eventCondition)
			: this()
		{
			this.SetControlParent(eventCondition);
			this.eventCondition = eventCondition;
			an = eventCondition.ObjectXmlNode;
			this.objectTreeNode = eventCondition.ObjectTreeNode;
			initDateTimePicker();
		}

		/// <summary>
		/// Copies each property from the condition, then mirrors that attribute's read-only flag
		/// onto this control so locks set on the condition carry over; some flags cover two
		/// properties.
		/// </summary>
		private void initDateTimePicker()
		{
			class_class = eventCondition.Class_class;
			DisplayType = eventCondition.DisplayType;			
			InitBaseProperty(eventCondition);

			// The single Position flag locks or unlocks both Size and Location.
			bool bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Position");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Size", bReadOnly);
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Location", bReadOnly);

			// The Font flag also governs ForeColor, matching how ChangeStyleClass treats a Font
			// entry.
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Font");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Font", bReadOnly);
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ForeColor", bReadOnly);

			formatType = eventCondition.FormatType;
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "FormatType");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FormatType", bReadOnly);

			Visible = eventCondition.Visible;
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", bReadOnly);

			this.executeLua = eventCondition.ExecuteLua;
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ExecuteLua", bReadOnly);

			this.value = eventCondition.Value; 
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "Value");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Value", bReadOnly);

			this.CtrlEnable = eventCondition.CtrlEnable;
			bReadOnly = global::UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(eventCondition, "CtrlEnable");
			global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", bReadOnly);
		}

		/// <summary>
		/// Kept as raw text and written to the Value node; nothing here parses it as a date.
		/// </summary>
		[DisplayNameArributes("Value")]
		[CategoryAttributes("Appearance")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Description("控件的值")]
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
		/// Kept exactly as entered; Paint does not apply this pattern to the preview.
		/// </summary>
		[ReadOnly(false)]
		[Description("格式为yyyy:MM:dd:hh:mm:ss（有大小写区分，请注意）；年有两种形式yyyy或者yy,MM是月（注意是大写），dd是天，hh是小时，mm是分钟（注意是小写），ss是秒。其他填入字符， 都当成普通字符。")]
		[DisplayNameArributes("FormatType")]
		public string FormatType
		{
			get
			{
				return this.formatType;
			}
			set
			{
				this.formatType = value;
			}
		}
		/// <summary>
		/// Always reports Unlimited; there is no setter.
		/// </summary>
		[ReadOnly(false)]
		public override SizeStyle SizeStyle
		{
			get
			{
				return SizeStyle.Unlimited; 
			}
		}

		[ReadOnly(false)]
		public override Size PreferredSize
		{
			get
			{
				// Adds 8 pixels of height to the base size, so a base height of 20 becomes 28.
				Size theSize = base.PreferredSize;
				theSize.Height += 8;
				return theSize;
			}
		}
		/// <summary>
		/// Hidden from the property grid and defaults to DateTime.
		/// </summary>
		[Description("FieldType")]
		[ReadOnly(false)]
		[DisplayNameArributes("FieldType")]
		[System.ComponentModel.Browsable(false)]
		public FieldType FieldType
		{
			get { return this.m_nFieldType; }
			set { this.m_nFieldType = value; }
		}
		[Browsable(true)]
		[Description("样式名称")]
		[TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
		[ReadOnly(false)]
		[Category("Appearance")]
		[DisplayName("Class")]
		public string Class_class
		{
			get
			{
				return this.class_class;
			}
			set
			{
				// An unchanged name does nothing, so reassigning the same class does not reapply
				// or relock style properties.
				if (class_class != value)
				{

					// Both style nodes are resolved before class_class changes; ChangeStyleClass
					// skips either side whose node is null.
					XmlNode oldXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(class_class);
					XmlNode newXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(value);
					this.ChangeStyleClass(oldXmlNode, newXmlNode);
					class_class = value;
				}
			}
		}

		/// <summary>
		/// Draws a combo-box-like preview holding the long date string of timevalue, choosing
		/// themed or classic drawing by VisualStyleRenderer support.
		/// </summary>
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
			// The themed path greys both the text box and the button when CtrlEnable is false.
			if (VisualStyleRenderer.IsSupported)
			{
				string text = string.Empty;
				text = this.timevalue.ToLongDateString();

				ComboBoxRenderer.DrawTextBox(g, bounds, text, this.Font, CtrlEnable ? ComboBoxState.Normal : ComboBoxState.Disabled);
				// The button occupies a 17 pixel strip starting 18 pixels from the right edge,
				// shrunk by one pixel top and bottom: for bounds X 0, Y 0, width 150, height 20 it
				// becomes X 132, width 17, Y 1, height 18.
				Rectangle rec = bounds;
				rec.X += rec.Width - 18;
				rec.Width = 17;
				rec.Inflate(0,-1);

				ComboBoxRenderer.DrawDropDownButton(g, rec, CtrlEnable ? ComboBoxState.Normal : ComboBoxState.Disabled);				
			}
			else
			{
				// Classic path: x and dropDownRect are taken from the unshrunk bounds, so the
				// button lines up with the outer border while the text area is inset 2 pixels on
				// every side.
				ControlPaint.DrawBorder(g, bounds, Color.White, ButtonBorderStyle.Inset);
				int x = bounds.X + bounds.Width - 18;
				Rectangle dropDownRect = bounds;
				bounds.Width -= 4;
				bounds.Height -= 4;
				bounds.X += 2;
				bounds.Y += 2;
				g.FillRectangle(new SolidBrush(Color.White), bounds);

				// For bounds 0, 0, 150, 20 the button becomes X 132, width 18, Y 1, height 18; it
				// is drawn in the Normal state whatever CtrlEnable is.
				dropDownRect.X = x;
				dropDownRect.Width = 18;
				dropDownRect.Height -= 2;
				dropDownRect.Y += 1;

				ControlPaint.DrawComboButton(g, dropDownRect, ButtonState.Normal);

				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Near;
				format.LineAlignment = StringAlignment.Near;

				// Text goes at the top-left of the inset area in ForeColor.
				string text = string.Empty;
				text = this.timevalue.ToLongDateString();

				g.DrawString(text, this.Font, new SolidBrush(ForeColor), bounds, format);
			}
		}

		/// <summary>
		/// Writes the base properties, the class name, the related label, and any Value and
		/// FormatType the style does not supply into an.
		/// </summary>
		public override void WriteXmlNode()
		{
			XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

			// A control not built from an existing condition gets a fresh Condition element and a
			// matching tree node here.
			if (this.an == null)
			{
				this.an = xmlHandler.XmlDoc.CreateElement("Condition");
				this.objectTreeNode = new CustomTreeNode("Condition");
				objectTreeNode.XmlNode = this.an;
			}
			// Clearing the tree node's children first means every save starts from an empty child
			// list.
			this.objectTreeNode.Nodes.Clear();
			base.WriteXmlNode();
			XmlNode tagetAttr = null;
			// The class node is written when a class is set or when one already exists, so
			// clearing Class_class blanks a stored name instead of leaving the old one.
			if ((Class_class != null && Class_class != "") || xmlHandler.HasXmlNode(this.an, "class"))
			{
				tagetAttr = xmlHandler.GetXmlNode(this.an, "class");
				tagetAttr.InnerText = Class_class;
			}

			XmlNode stylexmlnode = SMUtility.Tools.AppendStyleToXml(Class_class);


			// Only a DesignLabelRelation not marked deleted is saved; it takes the style's Label
			// section when the style has one.
			if (this.relationControl != null && this.relationControl is DesignLabelRelation && relationControl.ControlState != ControlStates.Delete)
			{
				if (stylexmlnode != null && xmlHandler.HasXmlNode(stylexmlnode, "Label"))
				{
					XmlNode tempNode = xmlHandler.GetXmlNode(stylexmlnode, "Label");
					this.relationControl.StyleObjectXmlNode = tempNode;					
				}
				relationControl.WriteXmlNode();

				// Appending only when the label node has no parent or a different parent keeps
				// repeated saves from adding it twice under an.
				if (relationControl.ObjectXmlNode.ParentNode == null || !relationControl.ObjectXmlNode.ParentNode.Equals(this.an))
				{
					this.an.AppendChild(relationControl.ObjectXmlNode);
				}
			}

			// Value and FormatType are stored only when the style lacks them, because a
			// style-supplied value is applied from the style itself.
			if (stylexmlnode == null || !xmlHandler.HasXmlNode(stylexmlnode, "Value"))
			{
				tagetAttr = xmlHandler.GetXmlNode(this.an, "Value");
				tagetAttr.InnerText = this.value;
			}

			if (stylexmlnode == null || !xmlHandler.HasXmlNode(stylexmlnode, "FormatType"))
			{
				tagetAttr = xmlHandler.GetXmlNode(this.an, "FormatType");
				tagetAttr.InnerText = this.formatType;
			}
		}

		/// <summary>
		/// Not implemented for this control; only shows an informational message box.
		/// </summary>
		public override void ReadSubXmlNode()
		{
			System.Windows.Forms.MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Not implemented for this control; only shows an informational message box.
		/// </summary>
		public override void SetDefaultValue(object objParam)
		{
			System.Windows.Forms.MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Not implemented for this control; only shows an informational message box.
		/// </summary>
		public override void ReadStyleXmlNode()
		{
			System.Windows.Forms.MessageBox.Show("暂时不支持！", "提醒", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Switches style classes in two passes over the style nodes' children, old first and new
		/// second, so a property both styles define ends with the new style's value and stays
		/// locked.
		/// </summary>
		public void ChangeStyleClass(XmlNode oldXmlNode, XmlNode newXmlNode)
		{
			XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

			// First pass: each property the old style defined is reloaded from the instance node
			// an and unlocked, undoing that style's lock.
			if (oldXmlNode != null)
			{
				if (this.an == null)
				{
					this.an = xmlHandler.XmlDoc.CreateElement("Condition");
				}

				foreach (XmlNode oldXmlNodeChild in oldXmlNode.ChildNodes)
				{
					if (oldXmlNodeChild != null)
					{
						// Names are matched upper-cased, so CtrlEnable and CTRLENABLE both hit the
						// same case; names with no matching case are ignored.
						string checkvar = oldXmlNodeChild.Name.ToUpper();
						string checkvalue = oldXmlNodeChild.InnerText.Trim();
						if (checkvalue.StartsWith("\n"))
						{
							checkvalue = checkvalue.Substring(1);
						}
						switch (checkvar)
						{
							case "CTRLENABLE":
								XmlNode tempNode = xmlHandler.GetXmlNode(this.an, "CtrlEnable");
								// Flags are parsed with ConvertToInt and a default of 0 and enable
								// only when the result is 1, for example "1" gives true and "0"
								// gives false.
								this.CtrlEnable = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(tempNode.InnerText, 0) == 1 ? true : false;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", false);
								break;
							case "DISPLAYTYPE":
								XmlNode temp1Node = xmlHandler.GetXmlNode(this.an, "DisplayType");
								this.DisplayType = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(temp1Node.InnerText, 0);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DisplayType", false);
								break;
							// ONCLICK and EXECUTELUA both set the ExecuteLua property.
							case "ONCLICK":
							case "EXECUTELUA":
								XmlNode tempNode2 = xmlHandler.GetXmlNode(this.an, "ExecuteLua");
								this.executeLua = tempNode2.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ExecuteLua", false);
								break;
							case "FONT":
								CustomTreeNode customTreeNode = new CustomTreeNode("Font");
								// Font and Position are rebuilt from an's own nodes, each with a
								// throwaway tree node.
								XmlNode tempNode3 = xmlHandler.GetXmlNode(this.an, "Font");
								CustomFont tempFont = new CustomFont(tempNode3, customTreeNode);
								if (tempFont != null)
								{
									this.Font = StringHandler.ProcessCustomFont(tempFont);
									this.ForeColor = tempFont.Color;
								}
								
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Font", false);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ForeColor", false);
								break;
							case "FORMATTYPE":
								XmlNode tempNodeFormat = xmlHandler.GetXmlNode(this.an, "FormatType");
								this.formatType = tempNodeFormat.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FormatType", false);
								break;
							case "GROUPBOXNAME":
								XmlNode tempNode4 = xmlHandler.GetXmlNode(this.an, "GroupBoxName");
								this.GroupBoxName = tempNode4.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "GroupBoxName", false);
								break;
							case "POSITION":
								CustomTreeNode customTreeNode2 = new CustomTreeNode("Position");
								XmlNode tempNode5 = xmlHandler.GetXmlNode(this.an, "Position");
								Position tempPosi = new Position(tempNode5, customTreeNode2);
								// Size and Location are set only for the parts the parsed Position
								// has, while one entry unlocks both.
								if (tempPosi != null)
								{
									if (tempPosi.Size != null)
									{
										this.Size = new System.Drawing.Size(tempPosi.Size.W, tempPosi.Size.H);
									}

									if (tempPosi.Upleft != null)
									{
										this.Location = new System.Drawing.Point(tempPosi.Upleft.X, tempPosi.Upleft.Y);
									}
								}

								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Size", false);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Location", false);
								break;
							case "NAME":
								XmlNode tempNode6 = xmlHandler.GetXmlNode(this.an, "Name");
								this.Name = tempNode6.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", false);
								break;
							case "PANELNAME":
								XmlNode tempNode7 = xmlHandler.GetXmlNode(this.an, "PanelName");
								this.panelName = tempNode7.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PanelName", false);
								break;
							case "TABPAGEINDEX":
								XmlNode tempNode8 = xmlHandler.GetXmlNode(this.an, "TabPageIndex");
								this.TabPageIndex = tempNode8.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "TabPageIndex", false);
								break;
							case "Label":
								XmlNode tempNode9 = xmlHandler.GetXmlNode(this.an, "Label");
								CustomTreeNode customTreeNode3 = new CustomTreeNode("Label");
								CommonProperty tempName = new CommonProperty(tempNode9, customTreeNode3);
								this.Text = tempName.DisplayName;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Text", false);
								break;
							case "VALUE":
								XmlNode tempNode10 = xmlHandler.GetXmlNode(this.an, "Value");
								this.Value = tempNode10.InnerText;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Value", false);
								break;
							case "VISIBLE":
								XmlNode tempNode11 = xmlHandler.GetXmlNode(this.an, "Visible");
								this.Visible = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(tempNode11.InnerText, 0) == 1 ? true : false;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", false);
								break;
						}
					}
				}
			}
			// Second pass: each value the new style defines is applied straight from the style's
			// child and that property is locked so the grid cannot override it.
			if (newXmlNode != null)
			{
				foreach (XmlNode newXmlNodeChild in newXmlNode.ChildNodes)
				{
					if (newXmlNodeChild != null)
					{
						string checkvar = newXmlNodeChild.Name.ToUpper();
						string checkvalue = newXmlNodeChild.InnerText.Trim();
						if (checkvalue.StartsWith("\n"))
						{
							checkvalue = checkvalue.Substring(1);
						}
						switch (checkvar)
						{
							case "CTRLENABLE":
								this.CtrlEnable = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(checkvalue, 0) == 1 ? true : false;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
								break;
							case "DISPLAYTYPE":
								this.DisplayType = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(checkvalue, 0);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DisplayType", true);
								break;
							case "ONCLICK":
							case "EXECUTELUA":
								this.executeLua = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
								break;
							case "FONT":
								CustomTreeNode customTreeNode = new CustomTreeNode("Font");
								// Unlike the first pass, Font and Position are parsed from the
								// style child node itself rather than from an.
								CustomFont tempFont = new CustomFont(newXmlNodeChild, customTreeNode);
								if (tempFont != null)
								{
									this.Font = StringHandler.ProcessCustomFont(tempFont);
									this.ForeColor = tempFont.Color;
								}
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Font", true);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ForeColor", true);
								break;
							case "FORMATTYPE":
								this.formatType = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FormatType", true);
								break;
							case "GROUPBOXNAME":
								this.GroupBoxName = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
								break;
							case "POSITION":
								CustomTreeNode customTreeNode2 = new CustomTreeNode("Position");
								Position tempPosi = new Position(newXmlNodeChild, customTreeNode2);
								if (tempPosi != null)
								{
									if (tempPosi.Size != null)
									{
										this.Size = new System.Drawing.Size(tempPosi.Size.W, tempPosi.Size.H);
									}

									if (tempPosi.Upleft != null)
									{
										this.Location = new System.Drawing.Point(tempPosi.Upleft.X, tempPosi.Upleft.Y);
									}
								}
								// A Position entry locks both Size and Location even if the parsed
								// Position supplied only one of them.
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Size", true);
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Location", true);
								break;
							case "NAME":
								this.Name = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", true);
								break;
							case "PANELNAME":
								this.panelName = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PanelName", true);
								break;
							case "TABPAGEINDEX":
								this.TabPageIndex = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
								break;
							case "Label":
								CustomTreeNode customTreeNode2_ = new CustomTreeNode("Label");
								CommonProperty temName = new CommonProperty(newXmlNodeChild, customTreeNode2_);
								this.Text = temName.DisplayName;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Text", true);
								break;
							case "VALUE":
								// Goes through the Value setter; WriteXmlNode then leaves Value
								// out because the style has a Value entry.
								this.Value = checkvalue;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Value", true);
								break;
							case "VISIBLE":
								this.Visible = global::UserDesign.SMGui.Utils.DTSTools.ConvertToInt(checkvalue, 0) == 1 ? true : false;
								global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", true);
								break;
						}
					}
				}
			}
		}
	}
}
