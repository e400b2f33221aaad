/*
 * Holds a border's display flag, color and line type for the designer's property grid, reading
 * them from an XML node and writing them back. The XML-node constructor stores the node and tree
 * node, then ReadSubXmlNode copies each recognised child into a property and adds a matching entry
 * under the tree node. A Class child pulls in a named style node, which ReadStyleXmlNode applies
 * before it marks those properties read-only. SetPropertiesReadOnly(false) at the start of each
 * read clears that lock. SaveToXml writes the three values back in the same text formats the
 * reader accepts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.Reflection;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Xml节点中的border
    /// </summary>
    [Serializable]
    public class Border : IXmlObject
    {
 
        /// <summary>
        /// Creates a detached Border element in the shared XmlHandler document; nothing is read, so
        /// the fields keep their type defaults (false, Color.Empty, 0) until set.
        /// </summary>
        public Border()
        {
            IsClassChange = false;
			ObjectXmlNode = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Border");
        }

        /// <summary>
        /// ReadSubXmlNode runs at once and needs both the node and the tree node, which is why they
        /// are assigned before the call.
        /// </summary>
        public Border(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Sets only the three values; no XML node or tree node is assigned here.
        /// </summary>
        public Border(bool isDisplay, Color color, int lineType)
        {
            this.isDisplay = isDisplay;
            this.color = color;
            this.lineType = lineType;
        }

        private bool isDisplay;
        private Color color;
        private int lineType;
        private string class_class;

        [Description("是否显示边界，1显示，0不显示")]
        [Browsable(true)]
        [DisplayName("IsDisplay")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool IsDisplay
        {
            get{return isDisplay;}
            set{isDisplay=value;}
        }

        [Browsable(true)]
        [Description("边界的颜色")]
        [DisplayName("Color")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public Color Color
        {
            get{return color;}
            set{color=value;}
        }

        [Description("线的类型 0:实线 1:虚线 2:点线")]
        [Browsable(true)]
        [DisplayName("LineType")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public int LineType
        {
            get{return lineType;}
            set{lineType=value;}
        }

        [Description("样式名称")]
        [Browsable(true)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverterAttribute(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [ReadOnly(false)]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        /// <summary>
        /// Both the source node and the tree node are required; if either is null nothing is read.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
			if (objectTreeNode == null)
			{
				return;
			}
            //属性节点只读属性重置
            this.SetPropertiesReadOnly(false);
            // Children are handled in document order and matched case-insensitively. A property
            // element after Class therefore overrides the style's value, while one before Class is
            // overwritten by it. Unknown element names are ignored.
            foreach (XmlNode node in an.ChildNodes)
            {
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();

                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }

                switch (nodeName)
                {
                    case "ISDISPLAY":
                        // Only a converted value of exactly 1 turns the border on; any other
                        // result, including the default 0 passed in, gives false.
                        int i = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0);
                        this.IsDisplay = (i == 1 ? true : false);
                        objectTreeNode.Nodes.Add("IsDisplay");
                        break;
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(nodeValue);
                        objectTreeNode.Nodes.Add("Color");
                        break;
                    case "LINETYPE":
                        int j = 0; 
                        // A failed parse leaves j at 0, so unreadable text means line type 0.
                        int.TryParse(nodeValue, out j);
                        this.LineType = j;
                        objectTreeNode.Nodes.Add("LineType");
                        break;
                    case "CLASS": //CLASS可能会引起一系列属性的变化
                        // When IsClassChange is set, the Class element is skipped entirely, so
                        // neither the name nor the style values are applied.
                        if (!IsClassChange)
                        {
                            this.Class_class = nodeValue;
                            objectTreeNode.Nodes.Add("Class");
                            XmlNode xn = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(nodeValue);
                            // A null result applies no style values, but the Class name is still
                            // kept and its tree entry added.
                            if (xn != null)
                            {
                                StyleObjectXmlNode = xn;
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            // Writes the fields directly, giving a visible red border of line type 0; objParam is
            // not used.
            this.isDisplay = true;
            this.color = Color.Red;
            this.lineType = 0;
        }

		/// <summary>
		/// 保存矩形中的Border元素
		/// </summary>
		public override void WriteXmlNode()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Border
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "Border";
		}
		/// <summary>
		/// Writes the values as child text of parentNode in the formats ReadSubXmlNode parses: 1 or
		/// 0, ColorHandler's color text, and the decimal line type. Class is not written.
		/// </summary>
		public void SaveToXml(XmlNode parentNode)
		{
			XmlHandler xh = XmlHandler.GetInstance4XML();
			XmlNode node =  xh.GetXmlNode(parentNode, "IsDisplay");
				
			node.InnerText = (this.isDisplay ? "1" : "0");

			// Color
			node = xh.GetXmlNode(parentNode, "Color");
			node.InnerText = ColorHandler.WriteColor(this.Color);

			// LineType
			node = xh.GetXmlNode(parentNode, "LineType");
			node.InnerText = lineType.ToString();
		}
        /// <summary>
        /// Applies a style node found through Class. Each style-supplied property overwrites the
        /// current value and gets a tree entry only when Find under that key returns no match. It
        /// is then made read-only.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string nodeName = node.Name.ToUpper();
                string nodeValue = node.InnerText.Trim();

                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                }

                switch (nodeName)
                {
                    case "ISDISPLAY":
                        int i = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(nodeValue, 0);
                        this.IsDisplay = (i == 1 ? true : false);
                        if (objectTreeNode.Nodes.Find("IsDisplay", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("IsDisplay");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"IsDisplay",true);
                        break;
                    case "COLOR":
                        this.Color = ColorHandler.GetColor(nodeValue);
                        if (objectTreeNode.Nodes.Find("Color", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Color");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Color",true);
                        break;
                    case "LINETYPE":
                        int j = 0; 
                        int.TryParse(nodeValue, out j);
                        this.LineType = j;
                        if (objectTreeNode.Nodes.Find("LineType", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("LineType");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"LineType",true);
                        break;
                }
            }
        }

        /// <summary>
        /// Switches the read-only state of IsDisplay, Color and LineType together; Class is not
        /// affected here.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"IsDisplay",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"Color",isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this,"LineType",isReadOnly);
        }

    }
}
