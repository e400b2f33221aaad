/*
 * Holds a font's color, family, size, bold and italic flags for the designer's property grid,
 * loaded from an XML node and written back to it. ReadSubXmlNode walks the node's children and
 * adds a tree entry for each recognised property. On a Class child it applies a named style
 * through ReadStyleXmlNode, which also locks the styled properties read-only. Sizes are scaled by
 * three quarters on read and by four thirds on write. A family name that cannot be created falls
 * back to a default family and raises DefaultSize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.Reflection;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Xml节点中的字体
    /// </summary>
    [Serializable]
    public class CustomFont :IXmlObject
    {
        /// <summary>
        /// Logger used to record font families that could not be created.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger
                                        (MethodBase.GetCurrentMethod().DeclaringType);
        public CustomFont()
        {
        }

        /// <summary>
        /// Integer part of the unscaled Size value last read by ReadSubXmlNode; it is 9 until then,
        /// and style reads do not change it.
        /// </summary>
        private int realSize = 9;
        /// <summary>
        /// 
        /// </summary>
        /// <param name="color"></param>
        /// <param name="type"></param>
        /// <param name="size"></param>
        /// <param name="bord"></param>
        /// <param name="italic"></param>
        /// <param name="fontFamilyName"></param>
        /// <param name="defaultSize"></param>
        public CustomFont(Color color, FontFamily type, float size, bool bord, bool italic, string fontFamilyName,bool defaultSize)
        {
            // Values are stored as given; size is not scaled here, unlike sizes read from XML.
            IsClassChange = false;
            this.color = color;
            this.type = type;
            this.size = size;
            this.bord = bord;
            this.italic = italic;
            this.fontFamilyName = fontFamilyName;
            this.defaultSize = defaultSize;
        }
        [Browsable(false)]
        public int RealSize
        {
            get { return realSize;}
            set { realSize = value;}
        }
       

        /// <summary>
        /// ReadSubXmlNode runs at once, so the node and tree node are stored first.
        /// </summary>
        public CustomFont(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Starts as Color.Empty until a value is read or SetDefaultValue runs.
        /// </summary>
        private Color color = Color.Empty;
        private bool bord;
        private bool italic;
        private string fontFamilyName; //字符宽度应该也受所选字体影响
        /// <summary>
        /// Raised when a family name could not be created and a fallback family was used; cleared
        /// at the start of each read.
        /// </summary>
        private bool defaultSize;
        /// <summary>
        /// FontFamily is not serializable, so this field is left out of serialization, and a
        /// deserialized instance holds null here.
        /// </summary>
        [NonSerialized]
        private FontFamily type = new FontFamily("SimSun");
        /// <summary>
        /// Size in the scaled unit shown in the grid; 9 by default.
        /// </summary>
        private float size = 9f;
        private string class_class;

        [Description("颜色")]
        [Browsable(true)]
        [DisplayName("Color")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        [Browsable(true), Description("类型")]
        [DisplayName("Type")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public FontFamily Type
        {
            get { return type; }
            set { type = value; }
        }

        [Description("字号")]
        [Browsable(true)]
        [DisplayName("Size")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        [Description("粗体")]
        [Browsable(true)]
        [DisplayName("Bold")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool Bold
        {
            get { return bord; }
            set { bord = value; }
        }

        [Description("斜体")]
        [Browsable(true)]
        [DisplayName("Italic")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        [ReadOnly(false)]
        [Description("字体名称")]
        [Browsable(true)]
        [DisplayName("FontFamilyName")]
        [Category("Appearance")]
        public string FontFamilyName
        {
            get { return fontFamilyName; }
            set { fontFamilyName = value; }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public bool DefaultSize
        {
            get { return defaultSize; }
            set { defaultSize = value; }
        }

        [DisplayName("Class")]
        [Browsable(true)]
        [Description("样式名称")]
        [Category("Appearance")]
        [TypeConverterAttribute(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        /// <summary>
        /// Clears DefaultSize and any style lock first, so each read starts fresh. Children are
        /// handled in document order, so an element after Class overrides the style's value.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            //属性节点只读属性重置
            DefaultSize = false;
            this.SetPropertiesReadOnly(false);
            foreach(XmlNode node in an.ChildNodes)
            {
                string nodeName = node.Name.ToUpper(); //节点名称
                string nodeValue = node.InnerText.Trim(); //节点的值

                if (nodeValue.StartsWith("\n"))
                {//在xml语言中,\n为回车
                    nodeValue = nodeValue.Substring(1);
                }

                switch (nodeName)
                {
                    case "COLOR":
                        this.Color = ColorHandler.GetColor( nodeValue);
                        objectTreeNode.Nodes.Add("Color");
                        break;
                    case "TYPE":
                        // The previous family is disposed before a new one is made, because
                        // FontFamily wraps a native GDI+ handle.
                        if (type!=null) //清掉内存
                        {
                            type.Dispose();
                            type = null;
                        }
                        // An unknown family name throws. The fallback tries the default family and
                        // then the first installed family, and sets DefaultSize.
                        try
                        {
                            this.Type = new FontFamily(nodeValue);
                        }
                        catch(Exception e)
                        {
                            log.Error(e);
                            try
                            {
                                this.Type = new FontFamily("SimSun");
                            }
                            catch
                            {
                                this.Type = FontFamily.Families[0];
                            }
                            this.DefaultSize = true;
                        }
                        // The name from the XML is kept even when a fallback family is in use, so
                        // WriteXmlNode writes that same name back.
                        this.FontFamilyName = nodeValue;
                        objectTreeNode.Nodes.Add("Type");
                        break;
                    case "SIZE":
                        float f = 10.5f;//默认值是5号字体
                        // A failed parse sets f to 0, which the else branch turns into 10.5; the
                        // 10.5 initializer is overwritten either way.
                        float.TryParse(nodeValue, out f);

                        // The cast truncates toward zero, so 16.8 gives realSize 16.
                        realSize = (int)f;
                        // Nonzero values are scaled by 3/4: 16 becomes 12, which WriteXmlNode
                        // turns back into 16 by multiplying by 4/3.
                        if (f != 0)
                        {
                            f = f / 4 * 3f;
                        }
                        else
                        {
                            f = 10.5f;
                        }
                        this.Size = f;
                        objectTreeNode.Nodes.Add("Size");
                        break;
                    case "BORD":
                        // The element is named Bord; only a converted value of 1 sets Bold.
                        int b = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0);
                        this.Bold = (b == 1 ? true : false);
                        objectTreeNode.Nodes.Add("Bold");
                        break;
                    case "ITALIC":
                        int i = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0); 
                        this.Italic = (i == 1 ? true : false);
                        objectTreeNode.Nodes.Add("Italic");
                        break;
                    case "CLASS": //CLASS可能会引起一系列属性的变化
                        // When IsClassChange is set, the Class element is skipped entirely, and no
                        // style values are applied.
                        if (!IsClassChange)
                        {
                            this.Class_class = nodeValue;
                            objectTreeNode.Nodes.Add("Class");
                            XmlNode style = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
                            // A null style leaves the class name set but applies no style values.
                            if (style != null)
                            {
                                StyleObjectXmlNode = style;
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 设置字体的默认值
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            // Gives black, not bold or italic, with size 14 in the scaled unit, which is written
            // back as about 18.67; objParam is not used.
            this.defaultSize = false;
            this.Color = Color.Black;
            this.Type = new FontFamily("SimSun");
            this.fontFamilyName = "宋体";
            this.Bold = false;
            this.italic = false;
            this.size = 14;
        }

        public override void WriteXmlNode()
        {
            // Nothing is written for an instance without a source node. Each value is set by child
            // name in the format ReadSubXmlNode reads; Class and RealSize are not written.
            if (an != null)
            {
                XmlHandler.GetInstance4XML().SetXmlNodeValue(an, "Color", ColorHandler.WriteColor(this.Color));
                // Writes FontFamilyName rather than the family object's name, so a fallback family
                // does not replace the stored name.
                XmlHandler.GetInstance4XML().SetXmlNodeValue(an, "Type", this.FontFamilyName);
                // Reverses the 3/4 scaling applied on read: 12 is written as 16, and non-integral
                // results keep their fraction.
                XmlHandler.GetInstance4XML().SetXmlNodeValue(an, "Size", ((this.Size * 4 / 3).ToString()));
                XmlHandler.GetInstance4XML().SetXmlNodeValue(an, "Bord", (this.Bold ? "1" : "0"));
                XmlHandler.GetInstance4XML().SetXmlNodeValue(an, "Italic", (this.Italic ? "1" : "0"));
             }
          }
        public override string ToString()
        {
            return "Font";
        }

        /// <summary>
        /// Applies a style node found through Class, using the same formats as ReadSubXmlNode. Each
        /// property it sets gets a tree entry only when Find under that key returns no match, and
        /// is then locked read-only; realSize is left unchanged.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            DefaultSize = false;
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper(); //节点名称
                string nodeValue = node.InnerText.Trim(); //节点的值

                if (nodeValue.StartsWith("\n"))
                {//在xml语言中,\n为回车
                    nodeValue = nodeValue.Substring(1);
                }
                switch (nodeName)
                {
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(nodeValue);
                        if (objectTreeNode.Nodes.Find("Color", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Color");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Color",true);
                        break;
                    case "TYPE":
                        if (type!=null) //清掉内存
                        {
                            type.Dispose();
                            type = null;
                        }
                        // Only one fallback family is tried here, unlike the main reader.
                        try
                        {
                            this.Type = new FontFamily( nodeValue);
                        }
                        catch(Exception e)
                        {
                            log.Error(e);
                            this.Type = new FontFamily("SimSun");
                            this.DefaultSize=true;
                        }
                        this.FontFamilyName = nodeValue;
                        if (objectTreeNode.Nodes.Find("Type", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Type");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Type",true);
                        break;
                    case "SIZE":
                        float f = 10.5f; //默认值是5号字体
                        // Uses the same scaling as ReadSubXmlNode: 0 or unparsable text gives
                        // 10.5, and any other value becomes three quarters of itself.
                        float.TryParse(nodeValue, out f);

                        if (f != 0)
                        {
                            f = f / 4 * 3f;
                        }
                        else
                        {
                            f = 10.5f;
                        }
                        this.Size = f;
                        if (objectTreeNode.Nodes.Find("Size", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Size");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Size",true);
                        break;
                    case "BORD":
                        int b = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0); 
                        this.Bold = (b == 1 ? true : false);
                        if (objectTreeNode.Nodes.Find("Bold", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Bold");
                        } 
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Bold",true);
                        break;
                    case "ITALIC":
                        int i = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0); 
                        this.Italic = (i == 1 ? true : false);
                        if (ObjectTreeNode.Nodes.Find("Italic", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Italic");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Italic",true);
                        break;
                }
            }
        }

        /// <summary>
        /// Locks or unlocks Color, Type, Size, Bold and Italic together; FontFamilyName and Class
        /// are not included.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Color",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Type",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Size",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Bold",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Italic",isReadOnly);
        }
    }
}
