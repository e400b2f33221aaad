/*
 * Holds the settings of a tab control read from an XML element, and rewrites that element when
 * BaseForm.OptimizeFlag is set. The constructor stores the element and GUID and calls
 * ReadSubXmlNode. That method applies styles through StyleHandler, then reads each child into a
 * field: colours through ColorHandler, fonts as CustomFont, positions as Position and each TABPAGE
 * as a CustomTabPage. Unknown children, and with the flag set every child with empty text, are
 * collected and removed after the loop. With the flag set and no Class child present,
 * ConstructClass first moves the colour and head-style settings into a new Class element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Drawing;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.CustomerControls;
using System.Windows.Forms;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CustomTabControl : IXmlObject
    {
        #region Constructor

        public CustomTabControl()
        {
        }

        /// <summary>
        /// The GUID is stored before reading because the style step and every child object built
        /// during the read take it.
        /// </summary>
        public CustomTabControl(System.Xml.XmlNode node , string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }

        #endregion

        #region member

        /// <summary>
        /// Colour fields stay Color.Empty when their tag is absent, and ConstructClass treats
        /// Color.Empty as "not set" and writes no element for it.
        /// </summary>
        private Color bgColor;
        private Color selectedBgColor;
        private Color selectedFgColor;
        private Color fgColor;
        private Color tabBgColor;
        /// <summary>
        /// Holds the raw head-style text. HeadStyle parses it again on each read rather than
        /// storing a parsed value.
        /// </summary>
        private String tabHeadStyle;
        private HeadStyle headStyle;
        private Color tabLineColor;
        private CustomFont titleFont;
        private Position position;
        /// <summary>
        /// Null until ReadSubXmlNode runs on a non-null node, which replaces it with a new list on
        /// each call.
        /// </summary>
        private List<CustomTabPage> customTabPage;
        private string name = string.Empty;

        /// <summary>
        /// Filled only from a CONTROLEVENTPOSITION child, so it stays null when the element has
        /// none.
        /// </summary>
        private Position m_ControlEventPosition;
        #endregion member

        #region Property

        /// <summary>
        /// The GUID for the tab control object
        /// </summary>
        private string objectGuid = string.Empty;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// The identifier for the tab control object
        /// </summary>
        private string identifier = string.Empty;
        [Browsable(false)]
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// The property represents the background color of a page
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("页的背景色")]
        [Browsable(true)]
        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        /// <summary>
        /// The property represents the background color of page tag
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("选中页的背景色")]
        [Browsable(true)]
        public Color SelectedBgColor
        {
            get { return selectedBgColor; }
            set { selectedBgColor = value; }
        }

        /// <summary>
        /// The property represents the forecolor of page tag
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("选中页的前景色")]
        [Browsable(true)]
        public Color SelectedFgColor
        {
            get { return selectedFgColor; }
            set { selectedFgColor = value; }
        }

        /// <summary>
        /// Gets or sets the fore color for the TabControl.
        /// </summary>

        [Category("Appearance")]
        [Description("")]
        [DisplayName("页的前景色")]
        [Browsable(true)]
        public Color FgColor
        {
            // FgColor is stored on TitleFont when one exists, otherwise in fgColor.
            get { return titleFont != null ? titleFont.Color : fgColor; }
            set { if (titleFont != null) titleFont.Color = value; else fgColor = value; }
        }

        /// <summary>
        /// The property represents the background color of a tabControl
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("页的背景色")]
        [Browsable(true)]
        public Color TabBgColor
        {
            get { return tabBgColor; }
            set { tabBgColor = value; }
        }

        /// <summary>
        /// The property represents the head style of the TabControl
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("页头样式")]
        [Browsable(true)]
        public String TabHeadStyle
        {
            get { return tabHeadStyle; }
            set { tabHeadStyle = value; }
        }
        /// <summary>
        /// The headStyle of the TabControl
        /// </summary>
        [Browsable(false)]
        public HeadStyle HeadStyle
        {
            get
            {
                // With no TabHeadStyle, or an empty one, the head is at the bottom, as the
                // workspace places it. Parsing is case-sensitive and throws for any other text
                // that is not a HeadStyle name.
                return string.IsNullOrEmpty(tabHeadStyle) ? HeadStyle.Bottom : (HeadStyle)Enum.Parse(typeof(HeadStyle), tabHeadStyle);
            }
            set
            {
                // The enum's name is stored, so reading HeadStyle back parses that same name and
                // gives the same value.
                tabHeadStyle = value.ToString();
            }
        }

        /// <summary>
        /// The property represents the line color of a tabControl
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("页的边线颜色")]
        [Browsable(true)]
        public Color TabLineColor
        {
            get { return tabLineColor; }
            set { tabLineColor = value; }
        }

        /// <summary>
        /// The property folds the font properties of page text
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("页的字体")]
        [Browsable(true)]
        public CustomFont TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        /// <summary>
        /// The property represents the font properties of page text as normal
        /// </summary>       
        [Browsable(false)]
        public Font TabHeadFont
        {
            get
            {
                // The Font is built from titleFont by StringHandler on every read, so changes to
                // TitleFont show up in the next result.
                return StringHandler.ProcessCustomFont(titleFont);
            }
            set
            {
                // The setter copies Bold and Italic from the assigned font.
                titleFont.Bold = value.Bold;
                titleFont.Italic = value.Italic;
                // The family name and size are copied as well. The values are written into the
                // existing titleFont, so TitleFont must already be set before this setter is used.
                titleFont.FontFamilyName = value.FontFamily.Name;
                titleFont.Size = value.Size;
            }
        }

        /// <summary>
        /// The encapsulation of the Position element where sets the posotion of the TabControl
        /// </summary>       
        [Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Encapsulation of the upleft attribute elements in the position, in order to achieve the control of position and size of the tabcontrol
        /// </summary>
        [Browsable(false)]
        public Point Upleft
        {
            // Returns the origin (0, 0) when either the Position or its Upleft is missing.
            get
            {
                if (position != null && position.Upleft != null)
                {
                    return new Point(position.Upleft.X, position.Upleft.Y);
                }
                else
                {
                    return new Point(0, 0);
                }
            }
            // Unlike the getter, the setter writes into the existing Position.Upleft, so both must
            // already exist.
            set
            {
                position.Upleft.X = value.X;
                position.Upleft.Y = value.Y;

            }
        }

        /// <summary>
        /// Encapsulation of the size attribute element in the Position, in order to achieve the control of size of the tabcontrol
        /// </summary>
        [Browsable(false)]
        public Size Size
        {
            // Returns an empty size (0, 0) when either the Position or its Size is missing.
            get
            {
                if (position != null && position.Size != null)
                {
                    return new Size(position.Size.W, position.Size.H);
                }
                else
                {
                    return new Size(0, 0);
                }
            }
            // The setter writes width and height into the existing Position.Size, so a POSITION
            // with a Size must have been read first.
            set
            {
                position.Size.W = value.Width;
                position.Size.H = value.Height;
            }
        }

        [Category("Appearance")]
        [Description("")]
        [DisplayName("页设置")]
        [Browsable(true)]
        public List<CustomTabPage> CustomTabPage
        {
            get { return customTabPage; }
            set { customTabPage = value; }
        }

        /// <summary>
        /// The property represents the name of tabControl
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [DisplayName("选项卡页")]
        [Browsable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// The property represents the ControlEvent
        /// </summary>
        [Category("Appearance")]
        [Description("小标签旁边空白处可添加controlEvent")]
        [DisplayName("外副控件")]
        [Browsable(true)]
        public string ControlEventObject
        {
            get { return m_ControlEventObject; }
            set { m_ControlEventObject = value; }
        }
        private string m_ControlEventObject = string.Empty;

        /// <summary>
        /// The encapsulation of the ControlEventPosition element where sets the posotion of the ControlEvent
        /// </summary>       
        [Browsable(false)]
        public Position ControlEventPosition
        {
            get { return m_ControlEventPosition; }
            set { m_ControlEventPosition = value; }
        }
        #endregion Property

        #region IXmlObject 成员

        /// <summary>
        /// The root node for the tab control object
        /// </summary>
        private XmlNode objectXmlNode;
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        /// <summary>
        /// Children are matched by their upper-cased tag name. Values found in the XML overwrite
        /// the fields, and fields whose tags are absent keep their earlier values, except
        /// CustomTabPage, which is rebuilt on every call.
        /// </summary>
        public void ReadSubXmlNode()
        {

            if (objectXmlNode == null)
            {
                return;
            }

            // Nodes are only queued here and removed after the loop, because removing them inside
            // the foreach over the live ChildNodes list would skip the siblings that follow.
            List<XmlNode> waitToRemoveNode = new List<XmlNode>();
            //对控件的额外属性应用样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            this.CustomTabPage = new List<CustomTabPage>();
            // Records whether the element already has a Class child. Only when it does not can
            // ConstructClass add one.
            bool isClassExist = false;
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {

                string nodeName = childNode.Name;            
                string nodeValue = childNode.InnerText.Trim();

                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    childNode.InnerText = nodeValue;
                }
                switch (nodeName.ToUpper())
                {
                    case "BGCOLOR":
                        BgColor = ColorHandler.GetColor(nodeValue);
                        break;

                    case "SELECTEDBGCOLOR":
                        SelectedBgColor = ColorHandler.GetColor(nodeValue);
                        break;

                    case "SELECTEDFGCOLOR":
                        SelectedFgColor = ColorHandler.GetColor(nodeValue);
                        break;

                    case "TABBGCOLOR":
                        TabBgColor = ColorHandler.GetColor(nodeValue);
                        break;

                    case "TABHEADSTYLE":
                        TabHeadStyle = nodeValue;
                        break;

                    case "TABLINECOLOR":
                        TabLineColor = ColorHandler.GetColor(nodeValue);
                        break;

                    case "TITLEFONT":
                        // Once a title font is read, FgColor reads and writes that font's colour
                        // instead of fgColor.
                        TitleFont = new CustomFont(childNode, objectGuid);
                        break;

                    case "TABPAGE":
                        // Each TABPAGE child becomes a page of its own, in document order, and is
                        // built with the same GUID.
                        CustomTabPage customTabPage = new CustomTabPage(childNode, objectGuid);
                        this.CustomTabPage.Add(customTabPage);
                        break;
                    case "NAME":
                        name = nodeValue;
                        break;
                    case "CONTROLEVENTOBJECT":
                        ControlEventObject = nodeValue;
                        break;
                    case "CONTROLEVENTPOSITION":
                        ControlEventPosition = new Position(childNode, objectGuid);
                        break;
                    case "POSITION":
                        Position = new Position(childNode, objectGuid);
                        break;
                    case "CLASS":
                        isClassExist = true;
                        break;
                    // Unknown elements are queued for removal, but comment nodes are kept. The
                    // Contains check stops a node from being listed twice, since the empty-text
                    // check below may queue the same node again.
                    default:
                        if (childNode.NodeType != XmlNodeType.Comment)
                        {
                            if (!waitToRemoveNode.Contains(childNode))
                                waitToRemoveNode.Add(childNode);
                        }
                        break;
                }             
                // With the flag set, any child whose trimmed text is empty is removed, even one
                // that was just read. For example, an empty <BgColor></BgColor> still passes its
                // empty text to ColorHandler and is then dropped.
                if (BaseForm.OptimizeFlag && nodeValue == string.Empty)
                {
                    if (!waitToRemoveNode.Contains(childNode))
                        waitToRemoveNode.Add(childNode);
                }
            }
            // A Class element is built only when optimisation is on and the element had none, so
            // an existing Class child is never rebuilt.
            if (!isClassExist)
            {
                if (BaseForm.OptimizeFlag)
                {
                    ConstructClass(waitToRemoveNode);
                }
            }

            // Removal happens after ConstructClass, so the children that ConstructClass queued are
            // removed here too, while the new Class element is not in the list and stays.
            foreach (XmlNode node in waitToRemoveNode)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        public void WriteXmlNode()
        {
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Scans the children again. For each of the six style tags it writes an element into
        /// builder from the value held in the field, not from the XML text, and only when that
        /// value is set; either way the child is queued for removal. Other tags are left alone. For
        /// example, a BgColor child and a TabLineColor child, both set, add two lines to builder
        /// and are both queued.
        /// </summary>
        public void ConstructClass(List<XmlNode> waitToRemoveNode)
        {
            StringBuilder builder = new StringBuilder();
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                string nodeName = childNode.Name;
                string nodeValue = childNode.InnerText.Trim();

                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    childNode.InnerText = nodeValue;
                }
                switch (nodeName.ToUpper())
                {
                    case "BGCOLOR":
                        // When the field is Color.Empty, nothing is written, but the child is
                        // still queued, so an unset colour vanishes from the element.
                        if (bgColor != Color.Empty)
                        {
                            builder.Append("<BgColor>" + ColorHandler.WriteColor(BgColor) + "</BgColor>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;

                    case "SELECTEDBGCOLOR":
                        if (selectedBgColor != Color.Empty)
                        {
                            builder.Append("<SelectedBgColor>" + ColorHandler.WriteColor(selectedBgColor) + "</SelectedBgColor>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;

                    case "SELECTEDFGCOLOR":
                        if (SelectedFgColor != Color.Empty)
                        {
                            builder.Append("<SelectedFgColor>" + ColorHandler.WriteColor(SelectedFgColor) + "</SelectedFgColor>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;

                    case "TABBGCOLOR":
                        if (tabBgColor != Color.Empty)
                        {
                            builder.Append("<TabBgColor>" + ColorHandler.WriteColor(tabBgColor) + "</TabBgColor>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;

                    case "TABHEADSTYLE":
                        // The local copy shadows the field. An empty style string writes nothing,
                        // yet the child is still queued for removal.
                        string tabHeadStyle = this.tabHeadStyle;
                        if (tabHeadStyle.Length > 0)
                        {
                            builder.Append("<TabHeadStyle>" + tabHeadStyle + "</TabHeadStyle>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;

                    case "TABLINECOLOR":
                        if (tabLineColor != Color.Empty)
                        {
                            builder.Append("<TabLineColor>" + ColorHandler.WriteColor(tabLineColor) + "</TabLineColor>\n");
                        }
                        if (!waitToRemoveNode.Contains(childNode))
                            waitToRemoveNode.Add(childNode);
                        break;             

                    default: 
                        break;
                }
            }
            //构建空Class
            {
                // The Class element is created from the node's own document and appended after all
                // the existing children. It is appended even when no style value was collected, so
                // an empty Class results.
                XmlElement classElement = ObjectXmlNode.OwnerDocument.CreateElement("Class");
                objectXmlNode.AppendChild(classElement);

                // The collected text, the new Class element and the type name "TabControl" go to
                // the XML handler found by this object's GUID.
                if (builder != null && builder.Length > 0)
                    BaseForm.GetXmlHandler(objectGuid).InsteadStyleNode(builder, objectGuid, classElement, "TabControl");		
            }
        }
        #endregion
    }
}
