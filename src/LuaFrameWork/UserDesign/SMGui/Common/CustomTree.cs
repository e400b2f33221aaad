/*
 * Holds the settings of a tree control inside a lay and reads them from a tree element. The
 * constructor stores the element, ties the given tree node to this object through both Tag and
 * XmlObject, and calls ReadSubXmlNode. That method sets the string settings, adds a named child
 * tree node for each one, and builds a TreeField or CommonAction for each TreeField or TreeAction
 * element. Fields flagged IsNodeField are also collected into NodeList. WriteXmlNode writes back
 * only the string settings, and NotifyPropertyChanged raises InvalidateEvent so a listener can
 * rebuild the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 层(lay)里的树控件设置：名称与样式、节点字段（按顺序成为各级节点）、显示值/图标/前景色所用的字段、
    /// 过滤条件与树上的动作。读 tree 元素，在 XML 树与结构树上挂出字段与动作。
    /// </summary>
    [Serializable]
    public class CustomTree : IXmlObject
    {
        private string name = string.Empty;
        private string treeStyle = string.Empty;
        private string nodeFilter = string.Empty;
        private string icon = string.Empty;
        private string foreColor = string.Empty;
        private string displayValue = string.Empty;
        private string clearTreeFilter = string.Empty;
        private string expandFilter = string.Empty;
        /// <summary>
        /// Every TreeField object, in document order.
        /// </summary>
        private List<TreeField> fieldList = new List<TreeField>();
        /// <summary>
        /// Subset of fieldList holding only the node fields, as the same objects and in the same
        /// order. For TreeField elements A, B and C where only B and C are node fields, FieldList
        /// holds A, B and C, NodeList holds B and C, and B gives the first level.
        /// </summary>
        private List<TreeField> nodeList = new List<TreeField>();
        /// <summary>
        /// Replaced by a new list on each read, unlike the two field lists, which are cleared in
        /// place.
        /// </summary>
        private List<CommonAction> treeAction = new List<CommonAction>();

        public CustomTree()
        {
            IsClassChange = false;
        }

        public CustomTree(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            this.objectTreeNode.Tag = this;
            this.objectTreeNode.XmlObject = this;
            this.objectTreeNode_Structure = objectTreeNode_Structure;
            ReadSubXmlNode();
        }

        [Category("Appearance"), DisplayName("Name"), Description("树的名称"), ReadOnly(false), Browsable(true)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [Category("Appearance"), DisplayName("TreeStyle"), Description("树的显示样式"), ReadOnly(false), Browsable(true)]
        public string TreeStyle
        {
            get { return treeStyle; }
            set { treeStyle = value; }
        }

        [Category("Data"), DisplayName("Icon"), Description("节点图标所用的字段"), ReadOnly(false), Browsable(true)]
        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        [Category("Data"), DisplayName("ForeColor"), Description("节点前景色所用的字段"), ReadOnly(false), Browsable(true)]
        public string ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        [Category("Data"), DisplayName("DisplayValue"), Description("末级节点显示的字段"), ReadOnly(false), Browsable(true)]
        public string DisplayValue
        {
            get { return displayValue; }
            set { displayValue = value; }
        }

        [Category("Data"), DisplayName("NodeFilter"), Description("节点过滤条件"), ReadOnly(false), Browsable(true)]
        public string NodeFilter
        {
            get { return nodeFilter; }
            set { nodeFilter = value; }
        }

        [Category("Data"), DisplayName("ClearTreeFilter"), Description("清空树的条件"), ReadOnly(false), Browsable(true)]
        public string ClearTreeFilter
        {
            get { return clearTreeFilter; }
            set { clearTreeFilter = value; }
        }

        [Category("Data"), DisplayName("ExpandFilter"), Description("自动展开的条件"), ReadOnly(false), Browsable(true)]
        public string ExpandFilter
        {
            get { return expandFilter; }
            set { expandFilter = value; }
        }

        [Category("Data"), DisplayName("FieldList"), Description("树的字段"), ReadOnly(false), Browsable(true)]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<TreeField> FieldList
        {
            get { return fieldList; }
            set { fieldList = value; }
        }

        /// <summary>标为节点字段的字段，依次为各级节点</summary>
        [Browsable(false)]
        public List<TreeField> NodeList
        {
            get { return nodeList; }
            set { nodeList = value; }
        }

        [Category("Action"), DisplayName("TreeAction"), Description("树上的动作"), ReadOnly(false), Browsable(true)]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<CommonAction> TreeAction
        {
            get { return treeAction; }
            set { treeAction = value; }
        }

        /// <summary>设置改了、设计视图里的树要按字段重建时</summary>
        public event ZentaTix.Admin.Windows.Module.UserDesign.Events.InvalidateControlEventHandler InvalidateEvent;

        /// <summary>属性表改了某个属性（PropertyChangedCommand 调用）。</summary>
        public void NotifyPropertyChanged(string name)
        {
            // The property name is not used, so any change raises the event; the null check covers
            // the case where nothing has subscribed.
            if (InvalidateEvent != null) InvalidateEvent(this, EventArgs.Empty);
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // The field lists are cleared in place, so references taken earlier see the reread
            // contents. treeAction gets a new list instead, so earlier references keep the old
            // actions.
            fieldList.Clear();
            nodeList.Clear();
            treeAction = new List<CommonAction>();
            foreach (XmlNode node in an.ChildNodes)
            {
                // Comments, text and whitespace between elements are skipped.
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                // Values are trimmed and names are matched after upper-casing; a repeated setting
                // overwrites the earlier string but still adds another tree node.
                string nodeValue = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "NAME":
                        name = nodeValue;
                        // Each string setting adds a plain child node titled with the setting's
                        // name.
                        objectTreeNode.Nodes.Add("Name");
                        break;
                    case "TREESTYLE":
                        treeStyle = nodeValue;
                        objectTreeNode.Nodes.Add("TreeStyle");
                        break;
                    case "ICON":
                        icon = nodeValue;
                        objectTreeNode.Nodes.Add("Icon");
                        break;
                    case "FORECOLOR":
                        foreColor = nodeValue;
                        objectTreeNode.Nodes.Add("ForeColor");
                        break;
                    case "DISPLAYVALUE":
                        displayValue = nodeValue;
                        objectTreeNode.Nodes.Add("DisplayValue");
                        break;
                    case "NODEFILTER":
                        nodeFilter = nodeValue;
                        objectTreeNode.Nodes.Add("NodeFilter");
                        break;
                    case "CLEARTREEFILTER":
                        clearTreeFilter = nodeValue;
                        objectTreeNode.Nodes.Add("ClearTreeFilter");
                        break;
                    case "EXPANDFILTER":
                        expandFilter = nodeValue;
                        objectTreeNode.Nodes.Add("ExpandFilter");
                        break;
                    case "TREEFIELD":
                        {
                            CustomTreeNode fieldNode = new CustomTreeNode("TreeField");
                            objectTreeNode.Nodes.Add(fieldNode);
                            // TreeField reads its own element first, so IsNodeField is checked
                            // only after the flag has been taken from that element.
                            TreeField field = new TreeField(node, fieldNode);
                            fieldList.Add(field);
                            if (field.IsNodeField)
                            {
                                nodeList.Add(field);
                            }
                        }
                        break;
                    case "TREEACTION":
                        {
                            CustomTreeNode actionNode = new CustomTreeNode("TreeAction");
                            objectTreeNode.Nodes.Add(actionNode);
                            // Actions keep document order, and each has its own tree node under
                            // this tree's node.
                            treeAction.Add(new CommonAction(node, actionNode));
                        }
                        break;
                }
            }
        }

        /// <summary>写回树的设置；字段与动作由树编辑器写自己的元素。</summary>
        public override void WriteXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Name is written with SetXmlNodeValue, and every other string setting with
            // SetXmlNodeValueIgn.
            XmlHandler handler = XmlHandler.GetInstance4XML();
            handler.SetXmlNodeValue(an, "Name", name);
            handler.SetXmlNodeValueIgn(an, "TreeStyle", treeStyle);
            handler.SetXmlNodeValueIgn(an, "Icon", icon);
            handler.SetXmlNodeValueIgn(an, "ForeColor", foreColor);
            handler.SetXmlNodeValueIgn(an, "DisplayValue", displayValue);
            handler.SetXmlNodeValueIgn(an, "NodeFilter", nodeFilter);
            handler.SetXmlNodeValueIgn(an, "ClearTreeFilter", clearTreeFilter);
            handler.SetXmlNodeValueIgn(an, "ExpandFilter", expandFilter);
        }

        /// <summary>
        /// Nothing is taken from a style for a tree, so no property is made read-only.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
        }

        public override void SetDefaultValue(object objParam)
        {
            // Only the name and the three lists are reset, with the lists cleared in place; the
            // other string settings keep their values.
            name = string.Empty;
            fieldList.Clear();
            nodeList.Clear();
            treeAction.Clear();
        }

        public override string GetKeyValue4Display()
        {
            // The tree's name is the display key, so an unnamed tree shows an empty string.
            return name;
        }
    }
}
