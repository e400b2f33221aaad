/*
 * Reads a portfolio ID, a strategy ID and a version ID from the children of an XML node, and
 * prunes that node in place. The constructor that takes a node runs ReadSubXmlNode at once. That
 * method applies styles to the node and copies the three IDs, matching tag names in any letter
 * case. It queues unknown tags for removal and, when all three IDs are present, registers a new
 * StatusInfo for that triple in the AllPsvStatusDic of the system data handler found for the
 * object GUID. The parameterless constructor leaves all three IDs empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;

namespace LuaFrameWork.SMGui.Common
{
    [Serializable]
    public class SSStatus : IXmlObject
    {
        private XmlNode objectXmlNode;
        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        /// <summary>
        /// Key passed unchanged to StyleHandler and BaseForm, so the style and system data used all
        /// belong to the same object.
        /// </summary>
        private string objectGuid = string.Empty;

        public SSStatus()
        {
        }

        public SSStatus(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }


        [Browsable(true)]
        [DisplayName("交易方案号")]
        [Category("Appearance")]
        [Description("")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }

        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }

        [Browsable(true)]
        [DisplayName("版本号")]
        [Description("")]
        [Category("Appearance")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }


        /// <summary>
        /// Walks the children once and removes the queued ones only after the loop. Calling it
        /// again reads the pruned node, so tags removed earlier stay gone.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> forDelete = new List<XmlNode>();
            // Styles are applied before the children are enumerated, so the loop sees the node as
            // StyleHandler leaves it.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string name = node.Name;
                string value = node.InnerText;
                // Only one leading newline is stripped, and the shortened text is written back
                // into the XML node. Other whitespace stays in the ID because the value is not
                // trimmed here.
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                switch (name.ToUpper())
                {
                    case "PORTFOLIOID":
                        portfolioID = value;
                        break;
                    case "STRATEGYID":
                        strategyID = value;
                        break;
                    case "VERSIONID":
                        versionID = value;
                        break;
                    case "CLASS":
                        break;
                    // Unknown element tags are deleted from the XML, but comment nodes are kept.
                    // CLASS is the one extra tag kept without being read.
                    default:
                        if (node.NodeType != XmlNodeType.Comment && !forDelete.Contains(node))
                            forDelete.Add(node);
                        break;
                }
                // With OptimizeFlag set, any child whose text is blank is dropped too, even a
                // recognised ID tag. The Contains check stops a node from being queued twice.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !forDelete.Contains(node))
                {
                    forDelete.Add(node);
                }
            }
            // The status entry is added only when a system data handler exists for this GUID.
            if(BaseForm.GetSystemDataHandler(this.ObjectGuid) != null)
            {
                CallBackClass.PSV psv = new CallBackClass.PSV();
                psv.portfolioID = portfolioID.Trim();
                psv.strategyID = strategyID.Trim();
                psv.versionID = versionID.Trim();
                // Each ID must be non-empty after trimming. An existing entry for the same triple
                // is left as it is, so reading the same IDs twice still leaves one entry.
                if (psv.portfolioID != null && psv.portfolioID.Length > 0 && psv.strategyID != null && psv.strategyID.Length > 0
                   && psv.versionID != null && psv.versionID.Length > 0 && !BaseForm.GetSystemDataHandler(this.ObjectGuid).AllPsvStatusDic.ContainsKey(psv))
                {
                    StrategyMonitor.SMGui.SystemDataHanlder.StatusInfo status = new StrategyMonitor.SMGui.SystemDataHanlder.StatusInfo();
                    BaseForm.GetSystemDataHandler(this.ObjectGuid).AllPsvStatusDic[psv] = status;
                }
            }
            // Removal waits until the loop ends so that the child list is not changed while it is
            // being enumerated.
            foreach (XmlNode node in forDelete)
            {
                objectXmlNode.RemoveChild(node);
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
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
