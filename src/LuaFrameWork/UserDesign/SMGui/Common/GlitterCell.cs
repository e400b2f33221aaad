/*
 * Holds one blinking cell's settings, loaded from an XML element, mirrored as child nodes in a
 * tree view and shown in a property grid through the attributes on each property. The XML
 * constructor stores the element and tree node, then runs ReadSubXmlNode. That method unlocks the
 * properties and copies each recognised child element into its property, adding a tree node per
 * element. A CLASS element resolves a style node through Tools.AppendStyleToXml, and
 * ReadStyleXmlNode then lays that style's values on top and locks them read-only. Name is the only
 * property whose setter writes back into the XML.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace UserDesign.SMGui.Common
{
    [Serializable]    
    public class GlitterCell:IXmlObject
    {
        public GlitterCell()
        {
            // Keeping IsClassChange false lets ReadSubXmlNode process a CLASS element and load its
            // style.
            IsClassChange = false;
        }

        public GlitterCell(XmlNode node,CustomTreeNode objectXmlNode)
        {
            // The element and tree node must be set before ReadSubXmlNode runs, because it reads
            // an and adds child nodes to objectTreeNode.
            IsClassChange = false;
            this.an = node; 
            this.objectTreeNode = objectXmlNode;
            this.ReadSubXmlNode();   
        }
      

        /// <summary>
        /// Name reads through Field, but unlike Field its setter also updates the XML document.
        /// </summary>
        [ReadOnly(false), 
        BrowsableAttribute(true)]
        public string Name
        {
            get
            {
                return this.Field;
            }
            set
            {
                // Only a changed value touches the XML, so assigning the same name again leaves
                // the document as it is.
                if (this.field != value)
                {
                    this.field = value;
                    // Looks up the Field child of ObjectXmlNode and overwrites its text so the
                    // saved XML follows the new name.
                    XmlNode subNode = XmlHandler.GetInstance4XML().GetXmlNode(this.ObjectXmlNode, "Field");
                    subNode.InnerText = this.field;  
                   

                }
            }
        }

        private string field;

        /// <summary>
        /// 字段名称
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("字段名"), 
        BrowsableAttribute(true),
        DisplayName("Field")]
        public string Field
        {
            // The Field setter only sets the backing field, so loading values through it leaves
            // the XML document unchanged.
            get { return this.field; }
            set { this.field = value;}
        }

        private string glitterField;

        /// <summary>
        /// 闪烁的字段
        /// </summary>
        [CategoryAttribute("Appearance"), ReadOnly(false), DescriptionAttribute("闪烁的字段"), BrowsableAttribute(true),
        DisplayName("GlitterField")]
        public string GlitterField
        {
            get { return glitterField; }
            set { glitterField = value;}
        }

        private System.Drawing.Color glitterBgColor;


        /// <summary>
        /// 闪烁时的背景色
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false),
        DescriptionAttribute("闪烁时的背景色"), 
        BrowsableAttribute(true),
        DisplayName("GlitterBgColor")]
        public System.Drawing.Color GlitterBgColor
        {
            get { return glitterBgColor; }
            set { glitterBgColor = value;}
        }

        private System.Drawing.Color glitterTextColor;

        /// <summary>
        /// 闪烁时的文字颜色
        /// </summary>
        [CategoryAttribute("Appearance"), ReadOnly(false), 
        DescriptionAttribute("闪烁时的文字颜色"), 
        BrowsableAttribute(true),
        DisplayName("GlitterTextColor")]
        public System.Drawing.Color GlitterTextColor
        {
            get { return glitterTextColor; }
            set { glitterTextColor = value;}
        }

        private int glitterTime;

        /// <summary>
        /// 闪烁时间
        /// </summary>
        [CategoryAttribute("Appearance"), ReadOnly(false), 
        DescriptionAttribute("闪烁的时间"), 
        BrowsableAttribute(true),
        DisplayName("GlitterTime")]
        public int GlitterTime
        {
            // Filled from int.TryParse while reading, so non-numeric text in the XML gives 0 here.
            get { return glitterTime; }
            set { glitterTime = value;}
        }

        private int glitterSpan;

        /// <summary>
        /// 闪烁间隔 
        /// </summary>
        [CategoryAttribute("Appearance"), ReadOnly(false), 
        DescriptionAttribute("闪烁间隔"), 
        BrowsableAttribute(true),
        DisplayName("GlitterSpan")]
        public int GlitterSpan
        {
            get { return glitterSpan; }
            set { glitterSpan = value;}
        }

        private System.Drawing.Color upColor;


        /// <summary>
        /// 上涨颜色
        /// </summary>
        [CategoryAttribute("Appearance"), ReadOnly(false), DescriptionAttribute("上涨颜色"), BrowsableAttribute(true),
        DisplayName("UpColor")]
        public System.Drawing.Color UpColor
        {
            get { return upColor; }
            set { upColor = value;}
        }

        private System.Drawing.Color downColor;
 
        /// <summary>
        /// 下跌颜色
        /// </summary>
        [CategoryAttribute("Appearance"), 
        ReadOnly(false), 
        DescriptionAttribute("下跌颜色"), 
        BrowsableAttribute(true),
        DisplayName("DownColor")]
        public System.Drawing.Color DownColor
        {
            get { return downColor; }
            set { downColor = value;}
        }

        private string class_class;

        /// <summary>
        /// 样式类
        /// </summary>
        [CategoryAttribute("Appearance"), DisplayName("Class"),BrowsableAttribute(true),
        ReadOnly(false), 
        DescriptionAttribute("样式名称"),
        TypeConverter(typeof(StyleContentConverter))
        ]       
           
        public string Class_class
        {
            // Holds the style class name; the converter named in TypeConverter governs how the
            // property grid edits it.
            get { return class_class; }
            set 
            {
                class_class = value;   
            }
        }

        

        /// <summary>
        /// 读取指定节点的子节点并添加至全局配置对象树中
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // With no element there is nothing to read, and the tree node is left as it is.
            if (an == null)
            {
                return;
            }
            // Unlocks all eight data properties first, so a lock from an earlier style load is
            // cleared; a CLASS element met below can lock them again.
            SetPropertiesReadOnly(false);
            string attrName;
            string attrVal;
            foreach (XmlNode subNode in an.ChildNodes)
            {  
                // Element names are upper-cased so matching ignores case; for example,
                // "glitterField" and "GlitterField" both reach the GLITTERFIELD case.
                attrName = subNode.Name.ToUpper();
                attrVal = subNode.InnerText.Trim();             
                if (attrVal.StartsWith("\n"))
                {
                    attrVal = attrVal.Substring(1);
                }
               
               
                // Unrecognised element names are skipped. Each recognised one sets its property
                // and adds a tree node without checking for an existing one, so a repeated element
                // adds a second node and its last value wins.
                switch (attrName)
                {
                    #region case...
                    case "FIELD":
                        this.Field = attrVal;
                        objectTreeNode.Nodes.Add("Field");
                        break;
                    case "GLITTERFIELD":
                        this.GlitterField = attrVal;
                        objectTreeNode.Nodes.Add("GlitterField");     
                        break;
                    
                    case "GLITTERBGCOLOR":
                        this.GlitterBgColor = ColorHandler.GetColor(attrVal);
                        objectTreeNode.Nodes.Add("GlitterBgColor");
                        break;
                    case "GLITTERTEXTCOLOR":
                        this.GlitterTextColor = ColorHandler.GetColor(attrVal);
                        objectTreeNode.Nodes.Add("GlitterTextColor");
                        break;
                  
                    case "GLITTERTIME":
                        int glitterTime = 0;
                        // TryParse leaves 0 on failure, so "500" gives 500 while "abc" or an empty
                        // string gives 0.
                        int.TryParse(attrVal, out glitterTime);
                        this.GlitterTime = glitterTime;
                        objectTreeNode.Nodes.Add("GlitterTime");
                        break;
                 
                    case "GLITTERSPAN":
                        int glitterSpan = 0;
                        int.TryParse(attrVal, out glitterSpan);
                        this.GlitterSpan = glitterSpan;
                        objectTreeNode.Nodes.Add("GlitterSpan");
                        break;
                    
                    case "UPCOLOR":
                        // Assigns the backing field directly, which has the same effect as the
                        // plain UpColor setter.
                        this.upColor = ColorHandler.GetColor(attrVal);
                        this.ObjectTreeNode.Nodes.Add("UpColor");
                        break;
                    
                    case "DOWNCOLOR":
                        this.DownColor = ColorHandler.GetColor(attrVal);
                        this.objectTreeNode.Nodes.Add("DownColor");
                        break;
                    case "CLASS":

                        // When IsClassChange is true, the CLASS element is ignored entirely: no
                        // class name, no tree node and no style load.
                        if (!IsClassChange)
                        {
                            this.Class_class = attrVal;
                            this.objectTreeNode.Nodes.Add("Class");
                            // Resolves the style named by attrVal to an XML node; a null result
                            // keeps only the class name and loads no style values.
                            XmlNode xNode = Tools.AppendStyleToXml(attrVal);
                            if (xNode != null)
                            {                                
                                this.StyleObjectXmlNode = xNode;
                                // The style is applied where CLASS sits among the children, so
                                // elements after it overwrite the style's values on this object
                                // even though those properties are marked read-only.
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
            // CreateNode builds the element in the shared document without inserting it anywhere,
            // so the caller must attach an to place it in the tree.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "GlitterCell", null);
            XmlHandler.GetInstance4XML().AppendXmlNode("Field", "NewField", this.an);
            // Sets the backing field rather than Name, because the Field child was just written
            // with the same text.
            this.field = "NewField";
        }

        /// <summary>
        /// 未作任何实现
        /// </summary>
        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 读取样式节点的子节点配置
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Without a resolved style node there are no style values to apply.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            string attrName;
            string attrVal;
            // There is no CLASS case here, so a style's own class element is ignored and styles
            // never load further styles.
            foreach (XmlNode subNode in this.styleObjectXmlNode.ChildNodes)
            {
                attrName = subNode.Name.ToUpper();
                // Normalised the same way as in ReadSubXmlNode, so style and cell elements match
                // the same cases.
                attrVal = subNode.InnerText.Trim();
                if (attrVal.StartsWith("\n"))
                {
                    attrVal = attrVal.Substring(1);
                }
                
                switch (attrName)
                {
                    #region case...
                    case "FIELD":
                        this.Field = attrVal;
                        // Adds the tree node only when Nodes.Find, searching direct children only,
                        // finds nothing under this key.
                        if(this.objectTreeNode.Nodes.Find("Field",false).Length==0)
                        {
                            objectTreeNode.Nodes.Add("Field");
                        }
                        // Each value supplied by the style is locked read-only, while properties
                        // the style leaves out keep the unlocked state set by ReadSubXmlNode.
                        DTSTools.SetAttributeReadOnly(this, "Field", true);
                        break;
                    case "GLITTERFIELD":
                        this.GlitterField = attrVal;
                        if (this.objectTreeNode.Nodes.Find("GlitterField", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("GlitterField");
                        }
                        DTSTools.SetAttributeReadOnly(this, "GlitterField", true);
                        break;

                    case "GLITTERBGCOLOR":
                        this.GlitterBgColor = ColorHandler.GetColor(attrVal);
                        if (this.objectTreeNode.Nodes.Find("GlitterBgColor", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("GlitterBgColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "GlitterBgColor", true);
                        break;
                    case "GLITTERTEXTCOLOR":
                        this.GlitterTextColor = ColorHandler.GetColor(attrVal);
                        if (this.objectTreeNode.Nodes.Find("GlitterTextColor", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("GlitterTextColor");  
                        }   
                        DTSTools.SetAttributeReadOnly(this, "GlitterTextColor", true);
                        break;

                    case "GLITTERTIME":
                        int glitterTime = 0;
                        int.TryParse(attrVal, out glitterTime);
                        // As in ReadSubXmlNode, a failed parse stores 0 and overrides any value
                        // the cell set earlier.
                        this.GlitterTime = glitterTime;
                        if (this.objectTreeNode.Nodes.Find("GlitterTime", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("GlitterTime");
                        }
                        DTSTools.SetAttributeReadOnly(this, "GlitterTime", true);
                        break;

                    case "GLITTERSPAN":
                        int glitterSpan = 0;
                        int.TryParse(attrVal, out glitterSpan);
                        this.GlitterSpan = glitterSpan;
                        if (this.objectTreeNode.Nodes.Find("GlitterSpan", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("GlitterSpan");
                        }
                        DTSTools.SetAttributeReadOnly(this, "GlitterSpan", true);
                        break;

                    case "UPCOLOR":
                        this.upColor = ColorHandler.GetColor(attrVal);
                        if (this.objectTreeNode.Nodes.Find("UpColor", false).Length == 0)
                        {
                            this.ObjectTreeNode.Nodes.Add("UpColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "UpColor", true);
                        break;

                    case "DOWNCOLOR":
                        this.DownColor = ColorHandler.GetColor(attrVal);
                        if (this.objectTreeNode.Nodes.Find("DownColor", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("DownColor");
                        }
                        DTSTools.SetAttributeReadOnly(this, "DownColor", true);
                        break;
                   #endregion
                }
            }
        }

        /// <summary>
        /// 设置数据属性是否只读
        /// </summary>
        /// <param name="isReadOnly"></param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Covers the eight data properties only; Name and Class_class are never locked or
            // unlocked here.
            DTSTools.SetAttributeReadOnly(this, "Field", isReadOnly);

            DTSTools.SetAttributeReadOnly(this, "GlitterField", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GlitterBgColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GlitterTextColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GlitterTime", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "GlitterSpan", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "UpColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "DownColor", isReadOnly);      

        }
    }


  
}
