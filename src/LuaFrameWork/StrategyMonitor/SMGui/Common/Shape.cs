/*
 * Reads one shape element of a chart definition into a Shape: type, ID, style, tick, digit and
 * double-point type, plus lists of DrawPointIndex and DrawShapeElement objects built from matching
 * children. The node constructor stores the node and GUID and reads at once. Before the fields are
 * read, the node is styled through StyleHandler. When the XmlHandler's DicStdStyleCSS has a key
 * made of the node name plus the shapeType text, existing DrawShapeElement children are dropped
 * and styling runs again. The read loop prunes unrecognised non-comment children and, with
 * BaseForm.OptimizeFlag, blank ones. Writing, updating and default values throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class Shape : IXmlObject
    {
        private XmlNode objectXmlNode;

        private string objectGuid = string.Empty;

        private int shapeType;       //0 线， 1 柱状图， 2 K线图形

        private int shapeStyle;      //0 SimpleShape  1ShapeWithAverage
        private int shapeID;//当前<shape>的唯一标识
        /// <summary>
        /// Null until ReadSubXmlNode runs, since the parameterless constructor leaves it unset;
        /// items follow the order of the children in the XML.
        /// </summary>
        private List<DrawPointIndex> drawPointIndex;//画点数据的来源索引（一个shape可以包含多条曲线）

        /// <summary>
        /// Also null until read and filled in document order; the property description gives each
        /// element a role by its position, so child order matters.
        /// </summary>
        private List<DrawShapeElement> drawShapeElement;//设置画图的类型(null的话采用默认的类型)

        private double tick = 0;//线条的显示精度，20点线要每5格一格0.25

        private int doublePointType;//双点线段的类型

        /// <summary>
        /// Starts at 2, and the DIGIT branch passes 2 as the fallback argument to ConvertToInt,
        /// matching this initial value.
        /// </summary>
        private int digit = 2;//控制指标线显示的小数点位数

        /// <summary>
        /// 构造函数
        /// </summary>
        public Shape()
        { 
        
        }

        public Shape(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;

            ReadSubXmlNode();
        }

        /// <summary>
        /// Gets or sets the object GUID.
        /// </summary>
        /// <value>The object GUID.</value>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return this.objectGuid; }
            set { this.objectGuid = value; }
        }

        /// <summary>
        /// Gets or sets the type of the shape.
        /// </summary>
        /// <value>The type of the shape.</value>
        [Category("Appearance")]
        [Description("0线，1柱状图，2 K线图")]
        [Browsable(true)]
        [DisplayName("图形的类型")]
        public int ShapeType
        {
            get { return shapeType; }
            set { this.shapeType = value; }
        }

        public int ShapeStyle
        {
            get { return shapeStyle;}
            set { this.shapeStyle = value; }
        }

        /// <summary>
        /// Gets or sets the shape ID.
        /// </summary>
        /// <value>The shape ID.</value>
        [Browsable(true)]
        [Description("当前<shape>的唯一标识")]
        [Category("Appearance")]
        [DisplayName("形状的ID")]
        public int ShapeID
        {
            get { return shapeID; }
            set { shapeID = value; }
        }

        /// <summary>
        /// Gets or sets the draw point index.
        /// </summary>
        /// <value>The draw point index.</value>
        [Description("图形所需要的数据源索引值与字段索引与<lay>节点下定义的<condition>数据一致，这里要设置索引为3的数据源（OpenPrice）， 此节点可以为多个")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("数据源索引")]
        public List<DrawPointIndex> DrawPointIndex
        {
            get { return drawPointIndex; }
            set { drawPointIndex = value; }
        }

        /// <summary>
        /// Gets or sets the draw shape element.
        /// </summary>
        /// <value>The draw shape element.</value>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("这个元素设置要满足以下条件，当<shapeType>为0时，只需要设置1个DrawShapeElement。当<shapeType>为1时，需要设置2个DrawShapeElement，其中第二个DrawShapeElement数据源设置的值必须为0（显示柱状图小于0时的颜色），第一个DrawShapeElement的数据源可以设定任意值（显示柱状图大于0时的颜色）。当<shapeType>为2时，需要设置3个DrawShapeElement，第一个DrawShapeElement设定k线的中轴线的颜色，第二个DrawShapeElement设定k线上涨时的颜色，第三个DrawShapeElement设定k线下跌时的颜色。本例为设定K线图的颜色。")]
        [DisplayName("形状属性设置")]
        public List<DrawShapeElement> DrawShapeElement
        {
            get { return drawShapeElement; }
            set { this.drawShapeElement = value; }
        }

        /// <summary>
        /// Gets or sets the tick.
        /// </summary>
        /// <value>The tick.</value>
        [Category("Appearance")]
        [Description("线条的显示精度")]
        [Browsable(true)]
        [DisplayName("线条的显示精度")]
        public double Tick
        {
            get { return tick; }
            set { this.tick = value; }
        }

        /// <summary>
        /// 保留小数的位数
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("保留小数的位数")]
        [Description("保留小数的位数")]
        public int Digit
        {
            get { return digit; }
            set { this.digit = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("双点线段的类型")]
        [Description("双点线段的类型")] 
        public int DoublePointType
        {
            get { return doublePointType; }
            set { this.doublePointType = value; }
        }

        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
            {
                return;
            }

            // Children to drop are collected and removed after the loop, because ChildNodes is
            // live and removing during foreach would shift the siblings still to be visited.
            List<XmlNode> optimizeRemove = new List<XmlNode>();

            // First styling pass; the shapeType lookup below sees the node as this call leaves it.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            //当折线图切换多种类型的折线图（mutlyLine,manyShape,oneShape),原本存在xml中的子节点DrawShapeElement会导致切换
            //样式失败，因此需要每次读取xml时判断shapeType的类型，移除原来的DrawShapeElement节点，然后使用presentation.xml文件定义的原始DrawShapeElement节点
            //字段进行结构替换
            //KLine折线图的样式是KSHAPE2，不能通过shapeType直接修改shapeStyle
            XmlNode xmlNode = objectXmlNode.SelectSingleNode("*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') ='shapetype']");
            // The XPath takes the first element child whose name lowercases to shapetype, so
            // ShapeType and SHAPETYPE both match; the text is used as is, without trimming.
            string shapeType = xmlNode == null ? null : ((XmlElement)xmlNode).InnerText;
            // Example: a node named shape whose shapeType text is 2 gives the key SHAPE2; only the
            // node name is upper-cased, not the type text.
            string formatKey = objectXmlNode.Name.ToUpper() + shapeType;
            // Without a shapeType child, or with a key the dictionary lacks, existing
            // DrawShapeElement children are kept and read as they stand.
            if (shapeType != null && BaseForm.GetXmlHandler(objectGuid).DicStdStyleCSS.ContainsKey(formatKey))
            {
                // The index advances only when nothing is removed, because RemoveChild moves the
                // next sibling into slot i; children A, D, D, B lose both D entries at index 1 and
                // end as A, B.
                for (int i = 0; i < objectXmlNode.ChildNodes.Count; )
                { 
                    XmlNode childXmlNode = objectXmlNode.ChildNodes[i];
                    if (childXmlNode.Name.ToUpper() == "DRAWSHAPEELEMENT")
                    {
                        objectXmlNode.RemoveChild(childXmlNode);
                    }
                    else
                    {
                        i++;
                    }
                }
                // Second styling pass, run after the removal, so the loop below reads whatever
                // StyleHandler adds to the stripped node instead of the old DrawShapeElement
                // children.
                LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            }

            //重置数据
            this.DrawPointIndex = new List<DrawPointIndex>();
            // Both lists are replaced rather than cleared, so every read starts empty, while lists
            // handed out earlier through the properties keep their old items.
            this.DrawShapeElement = new List<DrawShapeElement>();

            foreach (XmlNode xmlChild in objectXmlNode.ChildNodes)
            {
                string elementName = xmlChild.Name.ToUpper();
                string innerText = xmlChild.InnerText.Trim();

                if (innerText.StartsWith("\n") )
                {
                    innerText = innerText.Substring(1);
                    xmlChild.InnerText = innerText;
                }

                switch (elementName)
                {
                    // int.TryParse leaves 0 when parsing fails, so a blank or non-numeric shape
                    // type becomes 0; SHAPEID below behaves the same way.
                    case "SHAPETYPE":
                        int realShapeInnerText = 0;
                        int.TryParse(innerText, out realShapeInnerText);
                        this.ShapeType = realShapeInnerText;           
                        break;
                    case "SHAPEID":
                        int realShapeIDInnerText = 0;
                        int.TryParse(innerText, out realShapeIDInnerText);
                        this.ShapeID = realShapeIDInnerText;
                        break;
                    case "DRAWPOINTINDEX":
                        // Each DRAWPOINTINDEX child adds one entry, which lets one shape draw from
                        // several data sources.
                        DrawPointIndex drawPointIndex = new DrawPointIndex(xmlChild, this.objectGuid);
                        this.DrawPointIndex.Add(drawPointIndex);
                        break;
                    case "DRAWSHAPEELEMENT":
                        DrawShapeElement drawShapeElement = new DrawShapeElement(xmlChild,this.objectGuid);
                        this.DrawShapeElement.Add(drawShapeElement);
                        break;
                    case "SHAPESTYLE":
                        this.shapeStyle =  Utils.DTSTools.ConvertToInt(innerText, 0);
                        break;
                    case "TICK":
                        // The field is reset before parsing; double.TryParse uses the current
                        // culture, so a decimal point parses only where the culture uses it, and a
                        // failed parse leaves 0.
                        this.tick = 0;
                        double.TryParse(innerText, out this.tick);     
                        break;
                    case "DIGIT":
                        this.digit = Utils.DTSTools.ConvertToInt(innerText, 2);
                        break;
                    case "DOUBLEPOINTTYPE":
                        this.doublePointType = Utils.DTSTools.ConvertToInt(innerText, 0);
                        break;
                    case "CLASS":
                        break;
                    default:
                        // Comment nodes are spared from this pruning, so notes in the XML survive
                        // a read.
                        if ((xmlChild.NodeType != XmlNodeType.Comment) && (!optimizeRemove.Contains(xmlChild)))
                        {
                            optimizeRemove.Add(xmlChild);
                        }
                        break;
                }

                // With the optimize flag set, a recognised child with blank text is also removed
                // after its value has been taken.
                if (BaseForm.OptimizeFlag && (xmlChild.InnerText.Trim() == string.Empty) && (!optimizeRemove.Contains(xmlChild)))
                {
                    optimizeRemove.Add(xmlChild);
                }
            }

            foreach (XmlNode removeNode in optimizeRemove)
            {
                this.objectXmlNode.RemoveChild(removeNode);
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }

            set
            {
                this.objectXmlNode = value;
            }
        }
    }

}
