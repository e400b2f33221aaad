/*
 * Holds a checkbox control's settings for a PropertyGrid: the values it stands for when ticked and
 * unticked, plus a table filter and scope. The XmlNode constructor loads these through
 * ReadSubXmlNode. That method first lets the style handler append style data to the node. It then
 * copies known child elements into the properties and prunes elements it does not recognise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class CheckBoxProperty : IXmlObject
    {
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;
        private string trueValue = string.Empty;
        private string flaseValue = string.Empty;
        private string tableFilter = string.Empty;
        private string tableScope = string.Empty;

        public CheckBoxProperty()
        {
        }

        /// <summary>
        /// Guid and node are stored before reading because ReadSubXmlNode uses both.
        /// </summary>
        public CheckBoxProperty(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(true)]
        [DisplayName("打勾时的值")]
        [Category("Appearance")]
        [Description("当复选框打勾时，代表的数据。")]
        public string TrueValue
        {
            get { return trueValue; }
            set { trueValue = value; }
        }

        [Category("Appearance")]
        [DisplayName("取消打勾时的值")]
        [Description("当复选框取消打勾时，代表的数据。")]
        [Browsable(true)]
        public string FlaseValue
        {
            get { return flaseValue; }
            set { flaseValue = value; }
        }

        [Description("对table进行过滤的条件")]
        [Browsable(true)]
        [DisplayName("表格过滤条件")]
        [Category("Appearance")]
        public string TableFilter
        {
            get { return tableFilter; }
            set { tableFilter = value; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("table所在的{formID}.{subID}.{layID}")]
        [DisplayName("表格作用域")]
        public string TableScope
        {
            get { return tableScope; }
            set { tableScope = value; }
        }

        /// <summary>
        /// Does nothing without a node. Otherwise the node is edited in place: style data is
        /// appended and child elements may be removed.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;

            List<XmlNode> removeNodes = new List<XmlNode>();
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode childNode in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased, so <TrueValue> and <TRUEVALUE> both match. Text is
                // trimmed before it is stored.
                string nodeName = childNode.Name.ToUpper();
                string nodeText = childNode.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    childNode.InnerText = nodeText;
                }

                // CLASS counts as known but is not stored, so it is kept. Any other unmatched
                // element, such as <Foo>x</Foo>, is marked for removal, but that rule spares
                // comment nodes.
                bool isKnownNode = true;
                switch (nodeName)
                {
                    case "CLASS":
                        break;
                    case "TRUEVALUE":
                        TrueValue = nodeText;
                        break;
                    case "FALSEVALUE":
                        FlaseValue = nodeText;
                        break;
                    case "TABLEFILTER":
                        TableFilter = nodeText;
                        break;
                    case "TABLESCOPE":
                        TableScope = nodeText;
                        break;
                    default:
                        isKnownNode = false;
                        break;
                }

                if (!isKnownNode && childNode.NodeType != XmlNodeType.Comment && !removeNodes.Contains(childNode))
                    removeNodes.Add(childNode);

                // When BaseForm.OptimizeFlag is set, any child with blank text is also removed,
                // known ones included. An empty <TableFilter/> therefore disappears, while
                // TableFilter keeps the empty value just assigned. The Contains checks keep a node
                // from being listed twice.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag && childNode.InnerText.Trim() == string.Empty && !removeNodes.Contains(childNode))
                    removeNodes.Add(childNode);
            }

            // Removal runs after the scan because removing children while enumerating ChildNodes
            // would disturb the enumeration. Listing each node only once also matters, since
            // RemoveChild throws for a node that is no longer a child.
            foreach (XmlNode removeNode in removeNodes)
            {
                objectXmlNode.RemoveChild(removeNode);
            }
        }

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

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
