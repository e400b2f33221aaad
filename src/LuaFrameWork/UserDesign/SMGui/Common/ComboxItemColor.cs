/*
 * Holds the index, font colour, background colour and style name of one combo box item, shown as
 * Appearance properties in a property grid. The XML constructor loads values by calling
 * ReadSubXmlNode, which reads the item's child elements and adds an entry to the tree node for
 * each property it finds. A CLASS element is turned into a style node through
 * Tools.AppendStyleToXml. When such a node is found, ReadStyleXmlNode runs afterwards, overwrites
 * the matching values and makes them read-only.
 */
using System;
using System.Drawing;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Colour settings for a combo box item, read from XML and optionally overridden by a named
    /// style.
    /// </summary>
    [Serializable]
    public class ComboxItemColor : IXmlObject
    {
        /// <summary>
        /// Backs ItemIndex and is also the only value ToString shows.
        /// </summary>
        private int itemIndex;
        private System.Drawing.Color fontColor;
        private System.Drawing.Color backColor;
        private string class_class;

        /// <summary>
        /// Reads no XML here, so ObjectXmlNode and objectTreeNode are left as they are until a
        /// caller sets them.
        /// </summary>
        public ComboxItemColor()
        {
            IsClassChange = false;
        }

        #region ComboxItemColor 的构造函数
        /// <summary>
        /// IsClassChange is reset before reading so that the CLASS element in the XML is honoured
        /// on the first load. objectTreeNode has to be assigned before ReadSubXmlNode, because
        /// every recognised element adds a node to it, and a null tree node would throw there.
        /// </summary>
        public ComboxItemColor(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            ObjectXmlNode = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        #endregion

        [DisplayName("ItemIndex"),
       Description("索引号"),
       Category("Appearance"),
       ReadOnly(false),
       Browsable(true)
        ]
        public int ItemIndex
        {
            get { return itemIndex; }
            set { itemIndex = value; }
        }

        [DisplayName("FontColor"),
        Description("字体颜色"),
        Category("Appearance"),
        ReadOnly(false),
        Browsable(true)]
        public System.Drawing.Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        [ReadOnly(false),
        Browsable(true),
        DisplayName("BackColor"),
        Description("背景色"),
        Category("Appearance")]
        public System.Drawing.Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        /// <summary>
        /// The setter only stores the name and does not look up or apply the matching style again;
        /// that happens only while the XML is being read.
        /// </summary>
        [ReadOnly(false),
        TypeConverter(typeof(StyleContentConverter)),
        Browsable(true),
        DisplayName("Class"),
        Description("样式名称"),
        Category("Appearance")]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        public override void ReadSubXmlNode()
        {
            if (ObjectXmlNode == null)
            {
                return;
            }

            // Properties are unlocked first because a style applied further down locks the ones it
            // supplies again.
            SetPropertiesReadOnly(false);
            // Set only when a CLASS element resolves to a style node. The style is applied after
            // the loop so that it overrides the node's own values wherever the CLASS element sits
            // among its siblings.
            bool styleFound = false;
            string xmlNodeName;
            string xmlNodeContent;
            foreach (XmlNode xmlNode in ObjectXmlNode.ChildNodes)
            {
                // Names are upper-cased so matching ignores case, for example <fontColor> hits
                // FONTCOLOR. Elements with any other name fall through the switch and are ignored.
                xmlNodeName = xmlNode.Name.ToUpper();
                xmlNodeContent = xmlNode.InnerText.Trim();
                // After Trim the text cannot start with a newline, so this check never changes
                // anything.
                if (xmlNodeContent.StartsWith("\n"))
                {
                    xmlNodeContent = xmlNodeContent.Substring(1);
                }
                switch (xmlNodeName)
                {
                    //Color
                    case "ITEMINDEX":
                        this.ItemIndex = DTSTools.ConvertToInt(xmlNodeContent, 0);
                        // Tree entries are added without checking for duplicates, while the style
                        // pass below checks before adding.
                        objectTreeNode.Nodes.Add("ItemIndex");
                        break;

                    case "FONTCOLOR":
                        this.FontColor = ColorHandler.GetColor(xmlNodeContent);
                        objectTreeNode.Nodes.Add("FontColor");
                        break;

                    case "BACKCOLOR":
                        this.BackColor = ColorHandler.GetColor(xmlNodeContent);
                        objectTreeNode.Nodes.Add("BackColor");
                        break;

                    //样式名称
                    case "CLASS":
                        // Once the class has been changed by hand, the class stored in the XML and
                        // its style are ignored.
                        if (!this.IsClassChange)
                        {
                            this.Class_class = xmlNodeContent;
                            objectTreeNode.Nodes.Add("Class");
                            // A null result means no style is applied, but Class_class still keeps
                            // the name read from the XML.
                            XmlNode res = Tools.AppendStyleToXml(xmlNodeContent);
                            if (res != null)
                            {
                                // If several CLASS elements resolve, each one overwrites this, so
                                // the last one found is the style that gets read.
                                this.StyleObjectXmlNode = res;
                                styleFound = true;
                            }
                        }
                        break;

                }
            }
            // With no style found, every property stays editable because of the unlock done at the
            // start.
            if (styleFound)
            {
                this.ReadStyleXmlNode();
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void ReWriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string ToString()
        {
            // For example, an item with ItemIndex 3 displays as "3", whatever its colours are.
            return this.itemIndex.ToString();
        }

        /// <summary>
        /// Values taken from the style override the node's own values and become read-only, so the
        /// style is what decides them.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Reads the field behind StyleObjectXmlNode, so nothing happens until ReadSubXmlNode
            // has stored a style node.
            if (this.styleObjectXmlNode == null) return;
            string xmlNodeName;
            string xmlNodeContent;
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                xmlNodeName = node.Name.ToUpper();
                xmlNodeContent = node.InnerText.Trim();
                if (xmlNodeContent.StartsWith("\n"))
                {
                    xmlNodeContent = xmlNodeContent.Substring(1);
                }
                switch (xmlNodeName)
                {
                    //Color
                    case "ITEMINDEX":
                        this.ItemIndex = DTSTools.ConvertToInt(xmlNodeContent, 0);
                        // The tree entry may already exist from the item's own XML, so it is added
                        // only when a search of the direct children finds nothing.
                        if (objectTreeNode.Nodes.Find("ItemIndex", false).Length == 0)
                            objectTreeNode.Nodes.Add("ItemIndex");
                        // Locking comes after the value is written, so the style's value is what
                        // stays fixed in the grid.
                        DTSTools.SetAttributeReadOnly(this, "ItemIndex", true);
                        break;

                    case "FONTCOLOR":
                        this.FontColor = ColorHandler.GetColor(xmlNodeContent);
                        if (objectTreeNode.Nodes.Find("FontColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("FontColor");
                        DTSTools.SetAttributeReadOnly(this, "FontColor", true);
                        break;

                    case "BACKCOLOR":
                        this.BackColor = ColorHandler.GetColor(xmlNodeContent);
                        if (objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                            objectTreeNode.Nodes.Add("BackColor");
                        DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                        break;
                }
            }
        }

        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Only these three properties are toggled. Class_class is never made read-only, so the
            // style name itself stays editable even while the style locks the others.
            DTSTools.SetAttributeReadOnly(this, "ItemIndex", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FontColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
        }
    }
}
