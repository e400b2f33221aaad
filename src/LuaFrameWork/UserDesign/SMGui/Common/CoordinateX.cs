/*
 * Describes the X axis of a chart as property-grid values: color, font, tick spacing, bottom
 * margin, visibility, ReticleTip and style class, read from XML and partly written back. The
 * constructor that takes an XmlNode stores the node and the tree node and calls ReadSubXmlNode.
 * That method unlocks all six axis properties, then walks the child elements by upper-cased name,
 * setting each value and adding a matching entry under the tree node; FONT and RETICLETIP build
 * child objects with their own tree nodes. A CLASS element, unless IsClassChange is set, loads a
 * style node through Tools.AppendStyleToXml, and ReadStyleXmlNode applies it, replacing values and
 * locking those properties. WriteXmlNode writes color, spacing and visibility into ObjectXmlNode
 * and hands the FONT and RETICLETIP sub-nodes to Font and ReticleTip to write themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class CoordinateX : IXmlObject
    {

        #region 自定义变量
        /// <summary>
        /// 颜色
        /// </summary>
        private Color color;
        /// <summary>
        /// 字体
        /// </summary>
        private CustomFont font;
        /// <summary>
        /// 刻度间距离
        /// </summary>
        private int pixSpace;
        /// <summary>
        /// 准星提示
        /// </summary>
        private ReticleTip reticleTip;
        /// <summary>
        /// X刻度和X轴下边界的相差像素
        /// </summary>
        private int bottomMargin = int.MinValue;
        #endregion
        #region 自定义构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public CoordinateX()
            : base()
        { 
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node">标签</param>
        /// <param name="objectTreeNode">标签名</param>
        public CoordinateX(XmlNode node,CustomTreeNode objectTreeNode)
            : base()
        {
            this.IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // Reading comes last because ReadSubXmlNode returns at once when an is null and adds
            // its entries to objectTreeNode, so both must be assigned first.
            this.ReadSubXmlNode();
        }
        #endregion
        #region 属性
        /// <summary>
        /// 颜色
        /// </summary>
        [ReadOnly(false)]
        [DisplayName("Color")]
        [Category("Appearance")]
        [Description("X轴的颜色")]
        [Browsable(true)]
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// 字体
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public CustomFont Font
        {
            get { return font; }
            set { font = value; }
        }
        /// <summary>
        /// 刻度间距离
        /// </summary>
        [Browsable(true)]
        [DisplayName("PixSpace")]
        [ReadOnly(false)]
        [Category("Appearance")]
        [Description("刻度间距离")]
        public int PixSpace
        {
            get { return pixSpace; }
            set { pixSpace = value; }
        }
        /// <summary>
        /// X刻度和X轴下边界的相差像素
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [Category("Appearance")]
        [DisplayName("BottomMargin")]
        [Description("X轴与下边界的距离")]
        public int BottomMargin
        {
            get { return bottomMargin; }
            set { bottomMargin = value; }
        }
        /// <summary>
        /// 准星提示
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public ReticleTip ReticleTip
        {
            get { return reticleTip; }
            set { reticleTip = value; }
        }
        private string class_class = null;
        /// <summary>
        /// 样式名称
        /// </summary>
        [Browsable(true)]
        [Description("样式名称")]
        [ReadOnly(false)]
        [Category("Appearance")]
        [DisplayName("Class")]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set { class_class = value; }
        }
        private bool visible = true;
        /// <summary>
        /// 是否可见
        /// </summary>
        [Category("Appearance")]
        [Description("是否可见")]
        [Browsable(true)]
        [DisplayName("Visible")]
        [ReadOnly(false)]
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        #endregion
        #region IXmlObjects nodes
        /// <summary>
        ///  根据子节点的信息更新父节点的相关信息
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            //取消属性的只读
            this.SetPropertiesReadOnly(false);
            string nodeName;
            string nodeValue;
            foreach (System.Xml.XmlNode node in an.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    //是否可见
                    case "VISIBLE":
                        // Only the number 1 makes the axis visible: "1" gives true, while any
                        // other result of ConvertToInt, such as 0 or 2, gives false. The field is
                        // set directly, so the Visible setter is not run.
                        this.visible = (DTSTools.ConvertToInt(nodeValue,0) == 1 ? true : false);
                        this.objectTreeNode.Nodes.Add("Visible");
                        break;
                    //颜色
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(nodeValue);
                        objectTreeNode.Nodes.Add("Color");
                        break;
                    //字体
                    case "FONT":
                        // A fresh Font tree node is attached, then passed to CustomFont together
                        // with the FONT element itself rather than its text.
                        CustomTreeNode fontNode = new CustomTreeNode("Font");
                        this.objectTreeNode.Nodes.Add(fontNode);
                        this.Font = new CustomFont(node, fontNode);
                        break;
                    //刻度间距离
                    case "PIXSPACE":
                        int pixSpccce = 0;
                        // TryParse leaves pixSpccce at 0 when the text is not an integer, so "12"
                        // gives a spacing of 12 while "12px" or an empty element gives 0.
                        int.TryParse(nodeValue, out pixSpccce);
                        this.PixSpace = pixSpccce;
                        this.objectTreeNode.Nodes.Add("PixSpace");
                        break;
                    //准星提示
                    case "RETICLETIP":
                        // Each RETICLETIP element builds a new ReticleTip under its own new tree
                        // node, replacing any object built from an earlier element.
                        CustomTreeNode reticleTipNode = new CustomTreeNode("ReticleTip");
                        this.objectTreeNode.Nodes.Add(reticleTipNode);
                        this.reticleTip = new ReticleTip(node, reticleTipNode);
                        break;
                    //X刻度和X轴下边界的相差像素
                    case "BOTTOMMARGIN":
                        this.BottomMargin = DTSTools.ConvertToInt(nodeValue, 2);
                        this.objectTreeNode.Nodes.Add("BottomMargin");
                        break;
                    case "CLASS":
                        // With IsClassChange set, the CLASS element is skipped completely: class
                        // name, tree entry and style values all stay as they were.
                        if (!IsClassChange)
                        {
                            //为Class赋值
                            this.Class_class = nodeValue;
                            objectTreeNode.Nodes.Add("Class");
                            XmlNode node2 = Tools.AppendStyleToXml(nodeValue);
                            // A null result keeps StyleObjectXmlNode unchanged and applies no
                            // style; only the class name and its tree entry remain.
                            if (node2 != null)
                            {
                                this.StyleObjectXmlNode = node2;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 为对象设置默认值
        /// </summary>
        /// <param name="objParam">对象参数</param>
        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 根据属性写入到相应的标签中
        /// </summary>
        public override void WriteXmlNode()
        {
            // Each SetXmlNodeValue call targets one named child of ObjectXmlNode; Visible is
            // written as "1" or "0", matching ReadSubXmlNode, where only 1 reads back as visible.
            XmlHandler.GetInstance4XML().SetXmlNodeValue(this.ObjectXmlNode, "COLOR", ColorHandler.WriteColor(this.Color));
            XmlHandler.GetInstance4XML().SetXmlNodeValue(this.ObjectXmlNode, "PIXSPACE", this.PixSpace.ToString());
            XmlHandler.GetInstance4XML().SetXmlNodeValue(this.ObjectXmlNode, "VISIBLE", Visible == true ? "1" : "0"); 
            // Font and ReticleTip are used directly, so both must exist before this call, whether
            // built from FONT and RETICLETIP elements or assigned. Each gets its sub-node set as
            // its ObjectXmlNode before it writes, because it writes into that node.
            this.Font.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(this.ObjectXmlNode, "FONT");
            this.Font.WriteXmlNode();
            this.ReticleTip.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(this.ObjectXmlNode, "RETICLETIP");
            this.ReticleTip.WriteXmlNode();
        }
        public override string ToString()
        {
            // Returns a fixed name rather than any value, so every instance reads as CoordinateX
            // wherever it is turned into text.
            return "CoordinateX";
        }
        #endregion

        #region IXmlObjects styleNodes
        /// <summary>
        /// 读取样式标签
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node set, nothing is applied and every property keeps its current lock
            // state.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            string nodeName;
            string nodeValue;
            foreach (System.Xml.XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                nodeName = node.Name.ToUpper();
                nodeValue = node.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    //是否可见
                    case "VISIBLE":
                        this.visible=(DTSTools.ConvertToInt(nodeValue,0) == 1 ? true : false);
                        // The entry is added only when Find, which searches direct children only
                        // because of the false argument, returns nothing for the key; in either
                        // case the value is replaced and then locked.
                        if (this.ObjectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Visible");
                        }
                        // A value taken from a style is locked in the grid; the next
                        // ReadSubXmlNode unlocks it again through SetPropertiesReadOnly.
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    //颜色
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(nodeValue);
                        if (this.ObjectTreeNode.Nodes.Find("Color", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Color");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Color", true);
                        break;
                    //字体
                    case "FONT":
                        CustomTreeNode fontNode = new CustomTreeNode("Font");
                        // Removes the existing child named Font before adding the replacement.
                        if (this.objectTreeNode.Nodes.Find("Font", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("Font", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(fontNode);
                        // The style's FONT element replaces the Font object built while reading
                        // the axis element, so the style's font wins over the element's own font.
                        this.Font = new CustomFont(node, fontNode);
                        DTSTools.SetAttributeReadOnly(this, "Font", true);
                        break;
                    //刻度间距离
                    case "PIXSPACE":
                        // Parsed as in ReadSubXmlNode: text that is not an integer sets the
                        // spacing to 0, and the value is still locked.
                        int pixSpccce = 0;
                        int.TryParse(nodeValue, out pixSpccce);
                        this.PixSpace = pixSpccce;
                        if (this.ObjectTreeNode.Nodes.Find("PixSpace", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("PixSpace");
                        }
                        DTSTools.SetAttributeReadOnly(this, "PixSpace", true);
                        break;
                    //准星提示
                    case "RETICLETIP":
                        CustomTreeNode reticleTipNode = new CustomTreeNode("ReticleTip");
                        // Same removal by name as for Font.
                        if (this.objectTreeNode.Nodes.Find("ReticleTip", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.Remove(this.objectTreeNode.Nodes.Find("ReticleTip", false)[0]);
                        }
                        this.objectTreeNode.Nodes.Add(reticleTipNode);
                        // The ReticleTip built from the axis element is replaced by one built from
                        // the style's element, under the new tree node.
                        this.reticleTip = new ReticleTip(node, reticleTipNode);
                        DTSTools.SetAttributeReadOnly(this, "ReticleTip", true);                        
                        break;
                    //X刻度和X轴下边界的相差像素
                    case "BOTTOMMARGIN":
                        // ConvertToInt receives 2 here, as in ReadSubXmlNode, so the element and
                        // the style handle the same text the same way.
                        this.BottomMargin = DTSTools.ConvertToInt(nodeValue, 2);
                        if (this.ObjectTreeNode.Nodes.Find("BottomMargin", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BottomMargin");
                        }
                        DTSTools.SetAttributeReadOnly(this, "BottomMargin", true);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region private methods
        /// <summary>
        /// 设置属性为只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {

            // The names must match the property names exactly; any property that ReadStyleXmlNode
            // locks needs an entry here, or the next ReadSubXmlNode will not unlock it.
            DTSTools.SetAttributeReadOnly(this, "Color", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "PixSpace", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReticleTip", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BottomMargin", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
        }
        #endregion
    }
}
