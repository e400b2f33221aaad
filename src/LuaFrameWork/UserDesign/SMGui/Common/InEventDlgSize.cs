/*
 * Holds a dialog's height and width, loaded from an XML node and shown both in a property grid and
 * as child entries under a tree node. The constructor stores the node and the tree node and then
 * calls ReadSubXmlNode. That method reads Height, Width and Class children; a Class value can pull
 * in a style node, and ReadStyleXmlNode then overrides the size from that style and locks those
 * properties as read-only. Each change to the size raises SizeChanged, and WriteXmlNode copies the
 * current height and width back into the node's Height and Width children.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.ComponentModel;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using System.Xml;
using System.Windows.Forms;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class InEventDlgSize : IXmlObject
    {
        /// <summary>
        /// Raised with null event args by the Height and Width setters whenever an assignment
        /// passes their change check.
        /// </summary>
        public event EventHandler SizeChanged;

        private int height;
        private int width;
        private string class_class;

        public InEventDlgSize()
        {
        }

        /// <summary>
        /// objectTreeNode must be assigned before ReadSubXmlNode runs, because the read adds child
        /// entries to it. IsClassChange is cleared first so that a Class child is processed.
        /// </summary>
        public InEventDlgSize(XmlNode node, CustomTreeNode objectXmlNode)
        {
            IsClassChange = false;
            NodeXml = node;
            objectTreeNode = objectXmlNode;
            ReadSubXmlNode();
        }

        #region 属性定义

        [Description("高度")]
        [DisplayName("Height")]
        [ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public int Height
        {
            get {
                return height;
            }
            // Negative values are stored as 0, so assigning -5 to a height of 10 stores 0.
            // Assigning the value already held does nothing and raises no event.
            set
            {
                if (height != value)
                {
                    if (value > int.MaxValue)
                        height = int.MaxValue;
                    else if (value < 0)
                        height = 0;
                    else
                        height = value;

                    if (SizeChanged != null)
                        SizeChanged(this, null);
                }
            }
        }

        [Description("宽度")]
        [DisplayName("Width")]
        [ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public int Width
        {
            get {
                return width;
            }
            set
            {
                if (width != value)
                {
                    if (value > int.MaxValue)
                        width = int.MaxValue;
                    else if (value < 0)
                        width = 0;
                    else
                        width = value;

                    if (SizeChanged != null)
                        SizeChanged(this, null);
                }
            }
        }

        [Description("样式名称")]
        [DisplayName("Class")]
        [ReadOnly(false)]
        [TypeConverter(typeof(StyleContentConverter))]
        [Category("Appearance"), Browsable(true)]
        public string Class_class
        {
            get {
                return class_class;
            }
            set { class_class = value; }
        }

        #endregion

        public override void ReadSubXmlNode()
        {
            if (NodeXml == null)
                return;
            // Unlocks both size properties before reading, so locks left by an earlier style read
            // are cleared. A style found below can lock them again.
            SetPropertiesReadOnly(false);

            foreach (XmlNode subNode in NodeXml.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive, so "height" and "Height" both
                // match.
                string strName = subNode.Name.ToUpper();
                string strValue = subNode.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                    strValue = strValue.Substring(1);

                switch (strName)
                {
                    case "HEIGHT":
                        Height = DTSTools.ConvertToInt(strValue, 0);
                        // Adds a tree entry for every Height child it reads with no duplicate
                        // check, unlike ReadStyleXmlNode.
                        objectTreeNode.Nodes.Add("Height");
                        break;
                    case "WIDTH":
                        Width = DTSTools.ConvertToInt(strValue, 0);
                        objectTreeNode.Nodes.Add("Width");
                        break;
                    case "CLASS":
                        // While IsClassChange is set, Class children are skipped entirely, so no
                        // class, tree entry or style is loaded.
                        if (!IsClassChange)
                        {
                            Class_class = strValue;
                            objectTreeNode.Nodes.Add("Class");

                            // The style is applied as soon as the Class child is reached, so a
                            // Height or Width child that comes after Class in the XML replaces the
                            // styled value.
                            XmlNode styleXmlNode = Tools.AppendStyleToXml(strValue);
                            if (styleXmlNode != null)
                            {
                                StyleObjectXmlNode = styleXmlNode;
                                ReadStyleXmlNode();
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            // Always throws; this type gets its defaults only from the node passed to its
            // constructor.
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            XmlHandler xh = XmlHandler.GetInstance4XML();

            // Writes only height and width into existing child nodes; Class_class is not written
            // back.
            XmlNode tempNode = xh.GetXmlNode(NodeXml, "Height");
            tempNode.InnerText = height.ToString();
            tempNode = xh.GetXmlNode(NodeXml, "Width");
            tempNode.InnerText = width.ToString();
        }

        public override string ToString()
        {
            // Height comes first, so a height of 300 and a width of 400 show as "300,400".
            return height.ToString() + "," + width.ToString();
        }

        #region 样式

        public override void ReadStyleXmlNode()
        {
            // Reads styleObjectXmlNode, which ReadSubXmlNode fills through StyleObjectXmlNode
            // before calling this method.
            if (styleObjectXmlNode == null)
                return;

            foreach (XmlNode subNode in styleObjectXmlNode.ChildNodes)
            {
                string strName = subNode.Name.ToUpper();
                string strValue = subNode.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                    strValue = strValue.Substring(1);

                switch (strName)
                {
                    case "HEIGHT":
                        Height = DTSTools.ConvertToInt(strValue, 0);
                        // The Find check keeps a repeated style read from adding a second Height
                        // entry when ReadSubXmlNode has already added one.
                        if (objectTreeNode.Nodes.Find("Height", false).Length == 0)
                            objectTreeNode.Nodes.Add("Height");
                        // A size that comes from a style is locked read-only in the grid until
                        // SetPropertiesReadOnly(false) is called.
                        DTSTools.SetAttributeReadOnly(this, "Height", true);
                        break;
                    case "WIDTH":
                        Width = DTSTools.ConvertToInt(strValue, 0);
                        if (objectTreeNode.Nodes.Find("Width", false).Length == 0)
                            objectTreeNode.Nodes.Add("Width");
                        DTSTools.SetAttributeReadOnly(this, "Width", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Sets the same read-only flag on both size properties. ReadSubXmlNode calls it with false
        /// at the start of each read.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "Height", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Width", isReadOnly);
        }
        #endregion
    }
}
