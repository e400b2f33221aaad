/*
 * Builds a tree description from one XML element. The constructor stores the element and its GUID
 * and then calls ReadSubXmlNode. That method applies styles to the element through StyleHandler
 * and then reads each child once, copying each recognised child into a field. Tag names are
 * matched case-insensitively because they are upper-cased first. TREEFIELD children become
 * TreeField objects and TREEACTION children become CommonAction objects; both kinds are built with
 * the same GUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.Common
{
    public class CustomTree : IXmlObject
    {
        #region member

        private string name = string.Empty;
        private string treeStyle = string.Empty;
        private string nodeFilter = string.Empty;

        private string icon = string.Empty;
        private string foreColor = string.Empty;
        private string displayValue = string.Empty;
        private string clearTreeFilter = string.Empty;

        /// <summary>
        /// Starts null and gets a list only inside ReadSubXmlNode, so after the parameterless
        /// constructor TreeAction stays null until the setter is used or ReadSubXmlNode runs on a
        /// non-null node.
        /// </summary>
        private List<StrategyMonitor.SMGui.Common.CommonAction> treeAction;

        private string expandFilter = string.Empty;
        private List<TreeField> fieldList = new List<TreeField>();
        /// <summary>
        /// Holds only those TreeField entries whose IsNodeField was true when read, so NodeList is
        /// a subset of FieldList in reading order.
        /// </summary>
        List<TreeField> nodeList = new List<TreeField>();
        #endregion member


        #region Constructor
        public CustomTree()
        {

        }

        /// <summary>
        /// The GUID and node are stored before reading because the style step and every child
        /// object built during the read take this GUID.
        /// </summary>
        public CustomTree(XmlNode objectNode, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = objectNode;
            this.ReadSubXmlNode();
        }
        #endregion

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string TreeStyle
        {
            get { return treeStyle; }
            set { treeStyle = value; }
        }

        public string NodeFilter
        {
            get { return nodeFilter; }
            set { nodeFilter = value; }
        }




        public string Icon
        {
            get { return icon; }
            set { icon = value; }
        }

        public string ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public string DisplayValue
        {
            get { return displayValue; }
            set { displayValue = value; }
        }

        public string ClearTreeFilter
        {
            get { return clearTreeFilter; }
            set { clearTreeFilter = value; }
        }

        public string ExpandFilter
        {
            get { return expandFilter; }
            set { expandFilter = value; }
        }

        public List<TreeField> FieldList
        {
            get { return fieldList; }
            set { fieldList = value; }
        }


        public List<TreeField> NodeList
        {
            get { return nodeList; }
            set { nodeList = value; }
        }



        [Browsable(false)]
        public List<CommonAction> TreeAction
        {
            get { return treeAction; }
            set { this.treeAction = value; }
        }

        /// <summary>
        /// The GUID for the tree object
        /// </summary>
        private string objectGuid;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// The root node for the tree object
        /// </summary>
        private XmlNode objectXmlNode;
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }


        /// <summary>
        /// A null node returns at once and leaves every field as it was. Otherwise the two lists
        /// are cleared and the action list is replaced, so a second call does not duplicate fields
        /// or actions. String fields whose tag is absent keep their earlier values.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            fieldList.Clear();
            nodeList.Clear();
            this.treeAction = new List<CommonAction>();

            //对控件的额外属性应用样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                string nodeName = childNode.Name.ToUpper();
                string nodeValue = childNode.InnerText.Trim();
                if (nodeValue.StartsWith("\n"))
                {
                    nodeValue = nodeValue.Substring(1);
                    childNode.InnerText = nodeValue;
                }
                // Tags not listed here are ignored. When a string tag repeats, the last one wins,
                // while each TREEFIELD and TREEACTION child adds one more entry. For example, two
                // TREEFIELD children, one flagged as a node field, give FieldList two entries and
                // NodeList one.
                switch (nodeName)
                {
                    case "NAME": this.name = nodeValue;
                        break;

                    case "TREESTYLE": this.treeStyle = nodeValue;
                        break;

                    case "ICON": this.icon = nodeValue;
                        break;

                    case "FORECOLOR": this.foreColor = nodeValue;
                        break;

                    case "DISPLAYVALUE": this.displayValue = nodeValue;
                        break;

                    case "TREEFIELD":
                        // The TreeField reads its own settings from this child element, and its
                        // IsNodeField flag then decides whether it also joins nodeList.
                        TreeField treeField = new TreeField(childNode, objectGuid);
                        this.fieldList.Add(treeField);
                        if (treeField.IsNodeField)
                        {
                            this.nodeList.Add(treeField);
                        }
                        break;

                    case "NODEFILTER": this.nodeFilter = nodeValue;
                        break;

                    case "CLEARTREEFILTER": this.clearTreeFilter = nodeValue;
                        break;

                    case "TREEACTION":

                        #region tree action
                        CommonAction action = new CommonAction(childNode,objectGuid);
                        this.treeAction.Add(action);
                        #endregion
                        break;

                    case "EXPANDFILTER": this.expandFilter = nodeValue;
                        break;
                }
            }

        }

        #region IXmlObject 成员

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

        #endregion

    }
}
