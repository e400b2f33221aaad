/*
 * Holds the common properties of a designer control and fills them from an XML node and, when one
 * is named, from a style node. ReadSubXmlNode walks the child elements of objectXmlNode, copies
 * each recognised value into a property and adds a matching entry under objectTreeNode. A CLASS
 * element also looks up a style XML node through Tools.AppendStyleToXml. When that lookup
 * succeeds, ReadStyleXmlNode runs last, so style values overwrite the ones just read and the
 * properties they set are flagged read-only. SetPropertiesReadOnly(false) at the start of each
 * read clears those flags before the style pass sets them again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;
using System.ComponentModel;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 通用属性
    /// </summary>
    [Serializable]
    public class CommonProperty : IXmlObject
    {
        #region Properties
        #region Private Variable

        //扩展的字段
        private string executeLua=string.Empty;
        /// <summary>
        /// Stays null unless a LABELFONT element is read from the control node or its style node,
        /// or LabelFont is assigned.
        /// </summary>
        private CustomFont labelFont;
        //labelde 背景色
        private System.Drawing.Color backColor = SystemColors.Control;
        //标签对齐方式
        private HorizontalAlignment textAlign;
       

        //xmlnode属性
        private string name;
        private string displayName;
        /// <summary>
        /// Replaced by a new Position object each time a POSITION element is read; stays null when
        /// neither the node nor its style has one.
        /// </summary>
        private Position position;
        /// <summary>
        /// Neither read method in this class fills this field; it changes only through the
        /// ReferenceEvent setter.
        /// </summary>
        private ReferenceEvent referenceEvent;
        /// <summary>
        /// Defaults to false, so Visible reads false when no VISIBLE element is present in the node
        /// or its style.
        /// </summary>
        private bool visible;
        /// <summary>
        /// Holds the style name from the CLASS element; the element is skipped while IsClassChange
        /// is true.
        /// </summary>
        private string class_class;
        /// <summary>
        /// Set only from the control node: ReadStyleXmlNode has no GROUPBOXNAME case, so a style
        /// cannot override it.
        /// </summary>
        private string groupBoxName;
        #endregion

        #region Public Property

        /// <summary>
        /// 获取或设置ExecuteLua属性
        /// </summary>
        [ReadOnly(false)]
        public string ExecuteLua
        {
            get { return executeLua; }
            set { executeLua = value; }
        }

        /// <summary>
        /// 数据标签的字体
        /// </summary>
        [ReadOnly(false)]
        public CustomFont LabelFont
        {
            get { return labelFont; }
            set { labelFont = value; }
        }

        /// <summary>
        /// 背景色
        /// </summary>
        [ReadOnly(false)]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// 横向位置
        /// </summary>
        [ReadOnly(false)]
        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }
        #endregion

        #region ObjectProperties
        /// <summary>
        /// 名称
        /// </summary>
        [ReadOnly(false)]
        [Category("Appearance"), Description(""), Browsable(true), DisplayName("按钮上显示的文字")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 显示名称
        /// </summary>
        [Description(""), DisplayName("按钮上显示的文字")]
        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        public string DisplayName
        {
            get { return displayName; }
            set 
            {
                displayName = value; 
            }
        }

        /// <summary>
        /// 位置
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// 响应关键词
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public ReferenceEvent ReferenceEvent
        {
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }
        /// <summary>
        /// 可视性
        /// </summary>
        [Description("1:显示 0:显示"), ReadOnly(false), Browsable(true), DisplayName("是否显示"), Category("Appearance")]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        /// <summary>
        /// 样式名称
        /// </summary>
       [Category("Appearance"), ReadOnly(false), TypeConverter(typeof(StyleContentConverter))]
       [Description("样式名称"), Browsable(true), DisplayName("Class")]
       public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        /// <summary>
        /// 选择定制面板GroupBox控件名称
        /// </summary>
        [Description("GroupBox控件名称"), DisplayName("GroupBoxName"), Category("Appearance"), ReadOnly(false), Browsable(true)]
       [TypeConverter(typeof(StyleContentConverter))]
       public string GroupBoxName
       {
           get { return groupBoxName; }
           set { groupBoxName = value; }
       }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        public CommonProperty()
        {
            // IsClassChange starts false, so a later ReadSubXmlNode reads the CLASS element and
            // applies its style.
            this.IsClassChange = false;
        }

        /// <summary>
        /// Initiate instance with xmlNode and treeNode
        /// </summary>
        /// <param name="node">the current combobox XmlNode</param>
        /// <param name="objectTreeNode">CustomTreeNode</param>
        public CommonProperty(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            // Both members must be assigned before ReadSubXmlNode runs, because it reads
            // objectXmlNode and adds entries under objectTreeNode; a non-null node with a null
            // tree node fails at the first recognised element.
            this.objectXmlNode = node;
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }

        #endregion

        #region IXmlParser Members

        /// <summary>
        /// 读取Xml文件
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // With no node the method returns before anything changes: properties keep their field
            // defaults, no tree entries are added and ReadOnly flags are left as they are.
            if (objectXmlNode == null)
            {
                return;
            }
            // Makes every property in SetPropertiesReadOnly editable again, clearing flags a
            // previous style pass may have set.
            this.SetPropertiesReadOnly(false);
            // Becomes true only when a CLASS element yields a style node; a missing or unknown
            // style leaves the values read here in place.
            bool applyStyle = false;

            foreach (XmlNode xmlChildNode in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes matching ignore case: <Name>, <name> and <NAME> all reach the
                // NAME case.
                string nodeName = xmlChildNode.Name.ToUpper();
                // Surrounding whitespace is trimmed, so a text of "  Left " becomes "Left".
                string nodeText = xmlChildNode.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                    nodeText = nodeText.Substring(1);

                switch (nodeName)
                {
                    case "NAME":
                        this.Name = nodeText;
                        // Each recognised element adds an entry labelled with the property name;
                        // an element that appears twice adds two entries and the later value wins.
                        this.objectTreeNode.Nodes.Add("Name");
                        break;
                    case "DISPLAYNAME":
                        this.DisplayName = nodeText;
                        this.objectTreeNode.Nodes.Add("DisplayName");
                        break;
                    case "POSITION":
                        // The Position tree node is attached first and then handed to Position, so
                        // the position's own child elements can be listed beneath it.
                        CustomTreeNode positionCustomTreeNode = new CustomTreeNode("Position");
                        this.objectTreeNode.Nodes.Add(positionCustomTreeNode);

                        this.Position = new Position(xmlChildNode, positionCustomTreeNode);
                        break;
                    case "VISIBLE":
                        // Only a text that DTSTools.ConvertToInt turns into 1 gives true: "1" is
                        // visible, "0" or "2" is not.
                        this.Visible = (DTSTools.ConvertToInt(nodeText, 0) == 1) ? true : false;
                        this.objectTreeNode.Nodes.Add("Visible");
                        break;
                    case "LABELFONT":
                        // This tree node goes only to CustomFont and is not added under
                        // objectTreeNode, so no LabelFont entry appears at this level.
                        CustomTreeNode font = new CustomTreeNode("LabelFont");

                        this.labelFont = new CustomFont(xmlChildNode, font);
                        break;
                    case "BACKCOLOR":
                        this.backColor = ColorHandler.GetColor(nodeText);
                        this.objectTreeNode.Nodes.Add("BackColor");
                        break;
                    case "TEXTALIGN":
                        // Matching is case-insensitive, e.g. "Center" becomes "center" and selects
                        // Center; any other text keeps the current value, which is Left (the
                        // enum's zero value) unless set earlier, and the TextAlign entry is still
                        // added.
                        switch (nodeText.ToLower())
                        {
                            case "left":
                                this.textAlign = HorizontalAlignment.Left;
                                break;
                            case "center":
                                this.textAlign = HorizontalAlignment.Center;
                                break;
                            case "right":
                                this.textAlign = HorizontalAlignment.Right;
                                break;
                        }
                        this.objectTreeNode.Nodes.Add("TextAlign");
                        break;

                    // ONCLICK falls through to EXECUTELUA, so either name fills ExecuteLua and
                    // adds an ExecuteLua entry; if both appear, the later one wins.
                    case "ONCLICK"://1105定制表格面板中的ONCLICK改为EXECUTELUA
                    case "EXECUTELUA":
                        this.ExecuteLua = nodeText;
                        this.objectTreeNode.Nodes.Add("ExecuteLua");
                        break;

                    // While IsClassChange is true the element is ignored entirely: no Class entry,
                    // no style lookup, and applyStyle stays unchanged.
                    case "CLASS":
                        //改变类型 不再读class值
                        if (IsClassChange)
                            break;
                        this.Class_class = nodeText;
                        this.objectTreeNode.Nodes.Add("Class");
                        // The style named by CLASS is read after all layout elements, so style
                        // values replace the layout values wherever the CLASS element appears.
                        XmlNode styleXmlNode = Tools.AppendStyleToXml(nodeText);
                        // When no style node comes back, the class name and its tree entry are
                        // kept but no style is applied.
                        if (styleXmlNode == null) break;
                        this.StyleObjectXmlNode = styleXmlNode;
                        applyStyle = true;

                        break;

                    case "GROUPBOXNAME":
                        this.groupBoxName = nodeText;
                        this.objectTreeNode.Nodes.Add("GroupBoxName");
                        break;

                    default:
                        break;
                }//end of switch
            }//end of foreach
            // The style pass runs at most once per read, after every child element has been
            // handled.
            if (applyStyle)
            {
                this.ReadStyleXmlNode();
            }
        }

        /// <summary>
        /// 设置默认属性，一般用于加入新节点时
        /// </summary>
        /// <param name="objParam">新节点的xmlnode</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 保存CommonProperty的属性到xml Node
        /// </summary>
        public override void WriteXmlNode()
        {
        }

        /// <summary>
        /// 读取CommonProperty在配置样式文件中的属性
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node nothing is overridden and no ReadOnly flag changes.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }

            // Handles the same element names as ReadSubXmlNode except CLASS and GROUPBOXNAME, and
            // each value the style supplies is also flagged read-only.
            foreach (XmlNode xmlChildNode in this.styleObjectXmlNode.ChildNodes)
            {
                string nodeName = xmlChildNode.Name.ToUpper();
                string nodeText = xmlChildNode.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                    nodeText = nodeText.Substring(1);

                switch (nodeName)
                {
                    case "NAME":
                        this.Name = nodeText;
                        // A tree entry is added only when Find over the direct children returns no
                        // match.
                        if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Name");
                        }
                        // The flag stays set until SetPropertiesReadOnly(false) runs at the start
                        // of the next ReadSubXmlNode.
                        DTSTools.SetAttributeReadOnly(this, "Name", true);
                        break;
                    case "DISPLAYNAME":
                        this.DisplayName = nodeText;

                        if (this.objectTreeNode.Nodes.Find("DisplayName", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("DisplayName");
                        }
                        DTSTools.SetAttributeReadOnly(this, "DisplayName", true);
                        break;
                    case "POSITION":

                        CustomTreeNode positionCustomTreeNode = new CustomTreeNode("Position");
                        // When a Position entry exists, the one returned by Find is removed.
                        if (this.objectTreeNode.Nodes.Find("Position", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Position", false)[0]);
                        }
                        // Unlike the other cases the entry is rebuilt rather than kept, because
                        // the new Position object needs its own tree node for the style's child
                        // elements.
                        this.objectTreeNode.Nodes.Add(positionCustomTreeNode);

                        this.Position = new Position(xmlChildNode, positionCustomTreeNode);
                        DTSTools.SetAttributeReadOnly(this, "Position", true);
                        break;
                    case "VISIBLE":

                        this.Visible = (DTSTools.ConvertToInt(nodeText, 0) == 1) ? true : false;
                        if (this.objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Visible");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    case "LABELFONT":
                        CustomTreeNode font = new CustomTreeNode("LabelFont");

                        // As in the layout pass, the LabelFont tree node is not attached under
                        // objectTreeNode; only the ReadOnly flag marks the style's font.
                        this.labelFont = new CustomFont(xmlChildNode, font);
                        DTSTools.SetAttributeReadOnly(this, "LabelFont", true);
                        break;
                    case "BACKCOLOR":

                        this.backColor = ColorHandler.GetColor(nodeText);
                        if (this.objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BackColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                        break;
                    case "TEXTALIGN":
                        // Same mapping as the layout pass; unmatched text keeps the alignment
                        // already read, but the property is still flagged read-only below.
                        switch (nodeText.ToLower())
                        {
                            case "left":
                                this.textAlign = HorizontalAlignment.Left;
                                break;
                            case "center":
                                this.textAlign = HorizontalAlignment.Center;
                                break;
                            case "right":
                                this.textAlign = HorizontalAlignment.Right;
                                break;
                        }
                        if (this.objectTreeNode.Nodes.Find("TextAlign", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TextAlign");
                        }
                        DTSTools.SetAttributeReadOnly(this, "TextAlign", true);
                        break;

                    // Either element name sets ExecuteLua here too, and either one flags it
                    // read-only.
                    case "ONCLICK"://1105定制表格面板中的ONCLICK改为EXECUTELUA
                    case "EXECUTELUA":
                        this.ExecuteLua = nodeText;
                        if (this.objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ExecuteLua");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 设置属性是否只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Class_class and GroupBoxName are not in this list, so this call leaves their
            // ReadOnly state as it is.
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DisplayName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LabelFont", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TextAlign", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);

        }
        #endregion
    }
}
