/*
 * Models one chart shape and loads it from the child elements of an XML node, adding a label to
 * the object tree for each value it reads. A "Class" child pulls in a shared style through
 * Tools.AppendStyleToXml. ReadStyleXmlNode then applies the style's values over those already read
 * and marks each of them read-only, while ReadSubXmlNode first clears those locks through
 * SetPropertiesReadOnly. SetDefaultValue builds an empty element for a new shape, and
 * CreateShapeNode serializes the current values into a fresh Shape element. Both take their nodes
 * from the shared XmlHandler document.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.Xml.Serialization;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 表示用户图形界面上的分时图或K线图图形
    /// </summary>
    [Serializable]
    public class Shape:IXmlObject
    {
        public Shape()
        {
            IsClassChange=false;           
        }

        /// <summary>
        /// With readFlag false, the node and tree node are only stored, and every property keeps
        /// its default until ReadSubXmlNode is called.
        /// </summary>
        public Shape(XmlNode node, CustomTreeNode objectTreeNode,bool readFlag)
        {
            this.IsClassChange=false;           
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            if(readFlag)
            {
                this.ReadSubXmlNode();
            }                                
        }
       
        /// <summary>
        /// Name is another view of ShapeID. Reading gives its decimal text, and writing converts
        /// text back, so "12" sets ShapeID to 12 and text that does not convert sets it to -1.
        /// </summary>
        public string Name
        {
            get 
            {
                return this.shapeID.ToString();
            }
            set 
            {
                 this.shapeID =  DTSTools.ConvertToInt(value,-1);
            }
        }

        private int shapeType;


        /// <summary>
        /// 图形的类型:0线，1柱状图，2 K线图
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("图形的类型:0线，1柱状图，2 K线图"), 
        BrowsableAttribute(true),
        DisplayName("ShapeType")] 
        public int ShapeType
        {
            get { return shapeType; }
            set 
            {
                shapeType = value;            
            }
        }

        private int shapeID;


        /// <summary>
        /// 形状的ID:当前<shape>的唯一标识
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("形状的ID:当前<shape>的唯一标识"), 
        BrowsableAttribute(true),
        DisplayName("ShapeID")]
        public int ShapeID
        {
            get { return shapeID; }
            set
            {
                shapeID = value;             
            }
        }

        /// <summary>
        /// Starts as an empty list so ReadSubXmlNode can append entries without creating it first.
        /// </summary>
        private List<DrawPointIndex> drawPointIndex = new List<DrawPointIndex>();

        /// <summary>
        /// 数据源索引
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("数据源索引:图形所需要的数据源索引值与字段索引与<lay>节点下定义的<condition>数据一致，这里要设置索引为3的数据源（OpenPrice）， 此节点可以为多个"), 
        BrowsableAttribute(true),
        DisplayName("DrawPointIndex"),
        EditorAttribute(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<DrawPointIndex> DrawPointIndex
        {
            get 
            { 
                return this.drawPointIndex; 
            }
            set 
            { 
                this.drawPointIndex = value;     
            }
        }

        private List<DrawShapeElement> drawShapeElement = new List<DrawShapeElement>();

        /// <summary>
        /// 形状属性设置
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
         DescriptionAttribute("形状属性设置:这个元素设置要满足以下条件，当<shapeType>为0时，只需要设置1个DrawShapeElement。当<shapeType>为1时，需要设置2个DrawShapeElement，其中第二个DrawShapeElement数据源设置的值必须为0（显示柱状图小于0时的颜色），第一个DrawShapeElement的数据源可以设定任意值（显示柱状图大于0时的颜色）。当<shapeType>为2时，需要设置3个DrawShapeElement，第一个DrawShapeElement设定k线的中轴线的颜色，第二个DrawShapeElement设定k线上涨时的颜色，第三个DrawShapeElement设定k线下跌时的颜色。本例为设定K线图的颜色。"), 
        BrowsableAttribute(true),
        DisplayName("DrawShapeElement"),
        EditorAttribute(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<DrawShapeElement> DrawShapeElement
        {
            get 
            {
                return drawShapeElement;
            }
            set 
            {
                this.drawShapeElement = value;    
            }
        }

        private int shapeStyle;

        /// <summary>
        /// 形状样式
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("线条样式。 当ShapeType为2时，0:Standard; 1:American; 2:3D。当ShapeType为1时，0:Line; 1:Bar; 2:3D。 "), 
        BrowsableAttribute(true),
        DisplayName("ShapeStyle")] 
        public int ShapeStyle
        {
            get { return shapeStyle; }
            set
            {
                shapeStyle = value;
            }
        }

        private string class_class;

        /// <summary>
        /// 图形的样式类
        /// </summary>
        [
        CategoryAttribute("Appearance"), 
        DisplayName("Class"),
        BrowsableAttribute(true),
        ReadOnly(false), 
           
        DescriptionAttribute("样式名称"),
        TypeConverter(typeof(StyleContentConverter))
        ]    
        public string Class_class
        {
            get { return class_class; }
            set 
            {
                class_class = value;   
            }
        }
        

        /// <summary>
        /// 读取指定节点下的子节点，并把它们添加到全局配置对象树中
        /// </summary>
        public override void ReadSubXmlNode()
        {
            
            // A shape with no node reads nothing and keeps its current values.
            if (an == null)
            {
                return;
            }          
            // Clears the locks set by an earlier style read, so only a style met in this pass
            // locks properties again.
            SetPropertiesReadOnly(false);
            string attrName;
            string attrVal;
            // Children apply in document order. objectTreeNode must be set whenever the node has
            // children this method recognises, since each case adds a label to it.
            foreach (XmlNode subNode in an.ChildNodes)
            {
                attrName = subNode.Name.ToUpper();
                attrVal = subNode.InnerText.Trim();             
                if (attrVal.StartsWith("\n"))
                {
                    attrVal = attrVal.Substring(1);
                }
              
                switch (attrName)
                {
                    #region case...
                    case "SHAPETYPE":
                        int shapeType = 0;
                        // TryParse leaves 0 when the text is not an integer, so a bad value gives
                        // type 0.
                        int.TryParse(attrVal, out shapeType);
                        ShapeType = shapeType;
                        objectTreeNode.Nodes.Add("ShapeType");
                        break;
                    case "SHAPEID":
                        int shapeID = 0;
                        int.TryParse(attrVal, out shapeID);
                        this.ShapeID = shapeID;
                        objectTreeNode.Nodes.Add("ShapeID");
                        break;
                    // Each DrawPointIndex element adds its own tree node and list entry. The list
                    // is not cleared first, so reading the same node a second time appends the
                    // entries again.
                    case "DRAWPOINTINDEX":
                        CustomTreeNode xmlTreeNode2Child02 = new CustomTreeNode("DrawPointIndex");
                        this.objectTreeNode.Nodes.Add(xmlTreeNode2Child02);
                        DrawPointIndex drawPointIndex = new DrawPointIndex(subNode, xmlTreeNode2Child02);
                        this.DrawPointIndex.Add(drawPointIndex);                      
                        break;
                    case "DRAWSHAPEELEMENT":                      
                        CustomTreeNode xmlTreeNode2Child03 = new CustomTreeNode("DrawShapeElement");
                        this.objectTreeNode.Nodes.Add(xmlTreeNode2Child03);

                        DrawShapeElement drawShapeElement = new DrawShapeElement(subNode, xmlTreeNode2Child03);
                        this.DrawShapeElement.Add(drawShapeElement);                                                  
                        break;
                    case "SHAPESTYLE":
                        this.ShapeStyle = DTSTools.ConvertToInt(attrVal,0);
                        this.objectTreeNode.Nodes.Add("ShapeStyle");                       
                        break;
                    case "CLASS":
                        // The style is followed only while IsClassChange is false, which both
                        // constructors set. When AppendStyleToXml returns null, only the class
                        // name and its tree label are set. Otherwise the style is read at once,
                        // and entries later in this node still overwrite the values it set.
                        if(!this.IsClassChange)
                        {
                            this.Class_class = attrVal;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode xNode = Tools.AppendStyleToXml(attrVal);
                            if(xNode!=null)
                            {
                                this.StyleObjectXmlNode = xNode;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                    #endregion
                }
            }
        }


        /// <summary>
        /// 写入或添加指定节点下的子节点
        /// </summary>
        /// <param name="objParam">指定的XML节点对象</param>
        public override void SetDefaultValue(object objParam)
        {
            // Starts a new shape from scratch: a new element from the shared XmlHandler document,
            // ID 0, and empty lists. Empty DrawPointIndex and DrawShapeElement children are then
            // appended to that element.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "ShapeID", null);
            XmlHandler.GetInstance4XML().AppendXmlNode("ShapeID", "", this.an);
            this.shapeID = 0;
            this.drawPointIndex = new List<DrawPointIndex>();
            this.drawShapeElement = new List<DrawShapeElement>();

            XmlNode xmlSubNode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "DrawPointIndex", null);
            this.an.AppendChild(xmlSubNode);
            xmlSubNode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "DrawShapeElement", null);
            this.an.AppendChild(xmlSubNode);
       
        }       
       
        /// <summary>
        /// 从XML列表父节点中移除指定的图形XML节点
        /// </summary>
        public void RemoveShapeNode()
        {
            // Detaching a node that has no parent does nothing. The node itself must exist,
            // because an is read before the check.
            if (this.an.ParentNode != null)
            {
                this.an.ParentNode.RemoveChild(this.an);
            }
        }
        
        /// <summary>
        /// 创建并添加不同图形类型的XML节点
        /// </summary>
        /// <returns></returns>
        public XmlNode CreateShapeNode()
        {
            // The Shape element is created in the shared document, and the caller must append the
            // returned node where it belongs. Element names are mixed case (Shapetype,
            // Drawshapeelement), and ReadSubXmlNode still matches them because it upper-cases
            // names. ShapeID and Class are not written.
            XmlNode xNode = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "Shape", null);
            XmlHandler.GetInstance4XML().AppendXmlNode("Shapetype", this.shapeType.ToString(), xNode);
            XmlHandler.GetInstance4XML().AppendXmlNode("Shapestyle", this.shapeStyle.ToString(), xNode);
            foreach (DrawShapeElement element in this.drawShapeElement)
            {
                XmlNode xNodeElement = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "Drawshapeelement", null);
                xNode.AppendChild(xNodeElement);
                XmlHandler.GetInstance4XML().AppendXmlNode("Name", element.Name, xNodeElement);
                XmlHandler.GetInstance4XML().AppendXmlNode("LineColor", ColorHandler.WriteColor(element.LineColor), xNodeElement);
                // LineType is a bool, stored as "1" or "0".
                XmlHandler.GetInstance4XML().AppendXmlNode("LineType", element.LineType ? "1" : "0", xNodeElement);
                XmlHandler.GetInstance4XML().AppendXmlNode("LineWidth", element.LineWidth.ToString(), xNodeElement);                            
            }
            // Point indexes are written after all shape elements, whatever order they had when
            // they were read.
            foreach (DrawPointIndex index in this.drawPointIndex)
            {
                XmlNode xNodeIndex = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "Drawpointindex", null);
                xNode.AppendChild(xNodeIndex);
                XmlHandler.GetInstance4XML().AppendXmlNode("Value", index.Value, xNodeIndex);                                                           
            }
            return xNode;

        }      

        /// <summary>
        /// 未作任何实现
        /// </summary>
        public override void WriteXmlNode()
        {
          
        }

        /// <summary>
        /// 重写ToString，用于支持属性列表中直接观察属性
        /// </summary>
        /// <returns></returns>
        public override String ToString()
        {
            return "Shape";
        }
        
        /// <summary>
        /// 读取样式节点的子节点配置
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a style node, the values already read stay as they are and nothing is
            // locked.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }                    
            string attrName;
            string attrVal;
            foreach (XmlNode subNode in this.styleObjectXmlNode.ChildNodes)
            {  
                attrName = subNode.Name.ToUpper();
                attrVal = subNode.InnerText.Trim();
                if (attrVal.StartsWith("\n"))
                {
                    attrVal = attrVal.Substring(1);
                }         
               
                switch (attrName)
                {
                    #region case...
                    // Each scalar case sets the value and adds its tree label only when none
                    // exists yet, since ReadSubXmlNode may already have added it. It then locks
                    // the property so the style's value cannot be edited in the grid.
                    case "SHAPETYPE":
                        int shapeType = 0;
                        int.TryParse(attrVal, out shapeType);
                        ShapeType = shapeType;

                        if(this.objectTreeNode.Nodes.Find("ShapeType",false).Length==0)
                        {
                             this.objectTreeNode.Nodes.Add("ShapeType");
                        }
                        
                        DTSTools.SetAttributeReadOnly(this, "ShapeType", true);
                        break;
                    case "SHAPEID":
                        int shapeID = 0;
                        int.TryParse(attrVal, out shapeID);
                        this.ShapeID = shapeID;

                        if (this.objectTreeNode.Nodes.Find("ShapeID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ShapeID");
                        }

                        DTSTools.SetAttributeReadOnly(this, "ShapeID", true);
                        break;
                    // List entries from the style are appended after those read from the shape's
                    // own node, and the whole list property is locked.
                    case "DRAWPOINTINDEX":
                        CustomTreeNode xmlTreeNode2Child02 = new CustomTreeNode("DrawPointIndex");

                        if (this.objectTreeNode.Nodes.Find("DrawPointIndex", false).Length >0)
                        {
                            this.objectTreeNode.Nodes.RemoveAt(0);
                        }
                        this.objectTreeNode.Nodes.Add(xmlTreeNode2Child02);
                        DrawPointIndex drawPointIndex = new DrawPointIndex(subNode, xmlTreeNode2Child02);
                        this.DrawPointIndex.Add(drawPointIndex);

                        DTSTools.SetAttributeReadOnly(this, "DrawPointIndex", true);
                        break;
                    case "DRAWSHAPEELEMENT":
                        CustomTreeNode xmlTreeNode2Child03 = new CustomTreeNode("DrawShapeElement");

                        if (this.objectTreeNode.Nodes.Find("DrawShapeElement", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.RemoveAt(0);
                        }
                        this.objectTreeNode.Nodes.Add(xmlTreeNode2Child03);

                        DrawShapeElement drawShapeElement = new DrawShapeElement(subNode, xmlTreeNode2Child03);
                        this.DrawShapeElement.Add(drawShapeElement);

                        DTSTools.SetAttributeReadOnly(this, "DrawShapeElement", true);
                        break;
                    case "SHAPESTYLE":

                        this.ShapeStyle = DTSTools.ConvertToInt(attrVal, 0);
                        if(this.objectTreeNode.Nodes.Find("ShapeStyle",false).Length==0)
                        {
                            this.objectTreeNode.Nodes.Add("ShapeStyle");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ShapeStyle", true);                      
                        break;
                    #endregion
                }

            }
        }

        /// <summary>
        /// 设置属性是否只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // These five names are the ones ReadStyleXmlNode locks. A property added there needs a
            // line here too, or its lock would survive a re-read.
            DTSTools.SetAttributeReadOnly(this,"ShapeType",isReadOnly);            
            DTSTools.SetAttributeReadOnly(this, "ShapeID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DrawPointIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DrawShapeElement", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShapeStyle", isReadOnly);

        }
    }
}
