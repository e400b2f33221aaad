/*
 * Holds a position (X, Y) and a style class name for a design-time object; they are edited through
 * the property grid and stored as child elements of an XML node. ReadSubXmlNode fills the values
 * and adds matching child entries to the object's tree node. When a class is present and a style
 * definition is found, ReadStyleXmlNode takes X and Y from the style and locks them read-only.
 * WriteXmlNode rebuilds the XML node's children from the current values.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Xml.Serialization;
using System.Reflection;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class Upleft : IXmlObject
    {
        // 页面X坐标
        private int x;
        // 页面Y坐标
        private int y;
        // 样式名称
        private string class_class;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public Upleft()
        {
            this.IsClassChange = false;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Upleft(int x, int y)
        {
            this.IsClassChange = false;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Upleft(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            this.an = objectNode;
            this.objectTreeNode = objectTreeNode;
            // The XML is read at once, so objectTreeNode must be non-null whenever the node has X,
            // Y or CLASS children.
            ReadSubXmlNode();
        }

        /// <summary>
        ///  页面X坐标
        /// </summary>
        [System.ComponentModel.Description("X坐标轴")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("X")]

        [System.ComponentModel.Category("Appearance")]
        public int X
        {
            get
            {
                return this.x;
            }
            set
            {
                this.x = value;
            }
        }

        /// <summary>
        ///  页面Y坐标
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("Y坐标轴")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Y")]

        [System.ComponentModel.Category("Appearance")]
        public int Y
        {
            get
            {
                return this.y;
            }
            set
            {
                this.y = value;
            }
        }
        /// <summary>
        /// 样式名称
        /// </summary>
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("样式名称")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Class")]
        [System.ComponentModel.Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                this.class_class = value;
            }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // X and Y are unlocked first so that a lock left by an earlier style is cleared before
            // the values are read again.
            SetPropertiesReadOnly(false);
            foreach (XmlNode node in an.ChildNodes)
            {
                string subName = node.Name;
                string inner = node.InnerText.Trim();

                if (inner.StartsWith("\n"))
                {
                    inner = inner.Substring(1);
                }

                // Child names match regardless of case, and children with other names are ignored.
                switch (subName.ToUpper())
                {
                    case "X":
                        int intValue = 0;
                        // TryParse leaves 0 on failure, so "abc" or an empty element gives X = 0.
                        Int32.TryParse(inner, out intValue);
                        this.X = intValue;
                        this.objectTreeNode.Nodes.Add("X");
                        break;
                    case "Y":
                        int intValue1 = 0;
                        Int32.TryParse(inner, out intValue1);
                        this.Y = intValue1;
                        this.objectTreeNode.Nodes.Add("Y");
                        break;
                    case "CLASS":
                        // While IsClassChange is set, the stored class name and its style are left
                        // as they are.
                        if (!IsClassChange)
                        {
                            this.Class_class = inner;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode xmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(inner);
                            if (xmlNode != null)
                            {
                                StyleObjectXmlNode = xmlNode;
                                // The style's X and Y overwrite values read earlier and become
                                // read-only. An X or Y element that comes after CLASS in the XML
                                // still overwrites the value but leaves it locked.
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            // Only the coordinates are reset; the class name is left as it is and objParam is not
            // used.
            this.x = 0;
            this.y = 0;
        }

        public override void WriteXmlNode()
        {
            if (an != null)
            {
                // RemoveAll drops every child, so X, Y and the class name are written back.
                string classNodeName = "CLASS";
                foreach (XmlNode node in an.ChildNodes)
                {
                    // The last child named CLASS in any case keeps its exact spelling, so a
                    // "class" element is written back as "class"; with no such child, "CLASS" is
                    // used.
                    if (node.Name.ToUpper() == "CLASS")
                    {
                        classNodeName = node.Name;
                    }
                }
                // If the node is an element, its attributes are removed as well, and no child
                // other than X, Y and the class is written back.
                an.RemoveAll();
                XmlHandler.GetInstance4XML().AppendXmlNode("X", X.ToString(), an);
                XmlHandler.GetInstance4XML().AppendXmlNode("Y", Y.ToString(), an);
                // An empty class name writes no class element at all.
                if (!string.IsNullOrEmpty(Class_class))
                {
                    XmlHandler.GetInstance4XML().AppendXmlNode(classNodeName, Class_class, an);
                }
            }
        }

        public override string ToString()
        {
            // For example, X 3 and Y 4 give "(3,4)".
            return "(" + x.ToString() + "," + y.ToString() + ")";
        }

        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            // Only X and Y are taken from the style; other style children are ignored.
            foreach (XmlNode node in styleObjectXmlNode.ChildNodes)
            {
                string subName = node.Name;
                string inner = node.InnerText.Trim();

                if (inner.StartsWith("\n"))
                {
                    inner = inner.Substring(1);
                }

                switch (subName.ToUpper())
                {
                    case "X":
                        int intValue = 0;
                        Int32.TryParse(inner, out intValue);
                        this.X = intValue;
                        if (objectTreeNode.Nodes.Find("X", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("X");
                        }
                        // After a style value is applied, the property is locked so the grid shows
                        // it as read-only.
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "X", true);
                        break;
                    case "Y":
                        int intValue1 = 0;
                        Int32.TryParse(inner, out intValue1);
                        this.Y = intValue1;
                        if (objectTreeNode.Nodes.Find("Y", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Y");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Y", true);
                        break;
                }
            }
        }

        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Both properties are always set to the same state.
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "X", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Y", isReadOnly);
        }
    }
}
