/*
 * Holds a web page definition read from an XML element: a name, a URL and a list of field
 * mappings. It also shows what it reads as child nodes of a designer tree node. The three-argument
 * constructor stores the element and the tree nodes, points the tree node back at this object, and
 * then parses at once. Parsing walks the element's children and fills the fields. Field-map
 * children go to the shared XML handler together with a new tree child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using FieldMapList = System.Collections.Generic.List<UserDesign.SMGui.Common.FieldMapField>;
using System.Drawing.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// ObjectGuid and ObjectXmlNode are hidden from the property grid by Browsable(false), while
    /// FieldMap is edited through the list collection editor.
    /// </summary>
    public class CustomWeb : IXmlObject
    {
        //网页名称
        private string name = String.Empty;
        //网页url
        private string htmlUrl = String.Empty;
        //字段映射信息
        private FieldMapList fieldMap = new FieldMapList();
        //对象唯一ID标识
        private string objectGuid;

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        private XmlNode objectXmlNode;

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        /// <summary>
        /// Leaves the XML node unset, so ReadSubXmlNode returns without reading anything until
        /// ObjectXmlNode is assigned.
        /// </summary>
        public CustomWeb()
        { }

        public CustomWeb(XmlNode objectNode, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            objectXmlNode = objectNode;
            this.objectTreeNode = objectTreeNode;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            // The Tag links the tree node back to this object. It and the two fields above must be
            // set before ReadSubXmlNode runs, because that method adds children to objectTreeNode.
            this.objectTreeNode.Tag = this;
            this.ReadSubXmlNode();
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string HtmlUrl
        {
            get { return htmlUrl; }
            set { htmlUrl = value; }
        }

        [Browsable(true)]
        [Description("字段配置")]
        [DisplayName("FieldMap")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Editor(typeof(Dialogs.ListCollectionEditor), typeof(UITypeEditor))]
        public FieldMapList FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }

        /// <summary>
        /// Element names are upper-cased before matching, so &lt;Url&gt; and &lt;URL&gt; both fill
        /// htmlUrl, and unknown elements are skipped. If an element repeats, the last value wins,
        /// but each occurrence still adds a tree child.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            string itemName, itemValue;
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                itemName = childNode.Name.ToUpper();
                itemValue = childNode.InnerText.Trim();

                if (itemValue.StartsWith("\n"))
                {
                    itemValue = itemValue.Substring(1);
                    childNode.InnerText = itemValue;
                }

                switch (itemName)
                {
                    case "NAME":
                        name = itemValue;
                        objectTreeNode.Nodes.Add("Name");
                        break;
                    case "URL":
                        htmlUrl = itemValue;
                        objectTreeNode.Nodes.Add("Url");
                        break;
                    case "FIELDMAP":
                        {

                            CustomTreeNode tmpCustomTreeNode = new CustomTreeNode("FieldMap");
                            objectTreeNode.Nodes.Add(tmpCustomTreeNode);
                            // GetFieldMap takes the list built so far and returns the list to
                            // keep. With several FIELDMAP elements, each one gets its own tree
                            // child and extends or replaces the same list in document order.
                            fieldMap = XmlHandler.GetInstance4XML().GetFieldMap(childNode, fieldMap, tmpCustomTreeNode);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
