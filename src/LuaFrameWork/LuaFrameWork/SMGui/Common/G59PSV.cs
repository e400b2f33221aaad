/*
 * Turns one XML node into three identifiers (portfolio, strategy and version) and trims that node
 * in place. The constructor that takes a node stores it with the object GUID and reads it at once;
 * the parameterless constructor reads nothing until a node is set and ReadSubXmlNode is called.
 * Child names are matched case-insensitively, and unrecognised non-comment children are pruned, as
 * are children with blank text when BaseForm.OptimizeFlag is set. When all three values are
 * non-blank, a CallBackClass.PSV built from their trimmed text is added to AllG59PsvList of the
 * system data handler for the GUID, unless that list's Contains already reports it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// Write, update and default-value members of IXmlObject throw here, so reading is the only
    /// working path.
    /// </summary>
    class G59PSV : IXmlObject
    {
        private XmlNode objectXmlNode;

        private string portfolioID = string.Empty;

        private string strategyID = string.Empty;

        private string versionID = string.Empty;

        /// <summary>
        /// Key for the StyleHandler and BaseForm lookups; stays empty unless set by the constructor
        /// or ObjectGuid.
        /// </summary>
        private string objectGuid = string.Empty;

        public G59PSV()
        { 
        
        }

        public G59PSV(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;

            ReadSubXmlNode();
        }

        /// <summary>
        /// Gets or sets the PortfolioID.
        /// </summary>
        /// <value>The PortfolioID.</value>
        [Description("")]
        [Browsable(true)]
        [DisplayName("交易方案号")]
        [Category("Appearance")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { this.portfolioID = value; }
        }

        /// <summary>
        /// Gets or sets the StrategyID.
        /// </summary>
        /// <value>The StrategyID.</value>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { this.strategyID = value; }
        }

        /// <summary>
        /// Gets or sets the VersionID.
        /// </summary>
        /// <value>The VersionID.</value>
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("版本号")]
        [Description("")]
        public string VersionID
        {
            get { return versionID; }
            set { this.versionID = value; }
        }

        public void ReadSubXmlNode()
        {
            if (this.objectXmlNode == null)
            {
                return;
            }

            // Children to drop are gathered and removed after the loop, because ChildNodes is a
            // live list and removing inside foreach would shift the remaining children.
            List<XmlNode> optimizeRemove = new List<XmlNode>();

            // Runs before the loop, so the children read below are those present after
            // StyleHandler has handled the node.
            CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            foreach (XmlNode xmlChild in objectXmlNode.ChildNodes)
            {
                string elementName = xmlChild.Name;
                string innerText = xmlChild.InnerText;

                // Only one leading line feed is stripped and written back, so a line feed followed
                // by P01 becomes P01; other surrounding whitespace stays until the PSV trims it.
                if (innerText.StartsWith("\n"))
                {
                    innerText = innerText.Substring(1);
                    xmlChild.InnerText = innerText;
                }

                switch (elementName.ToUpper())
                {
                    // CLASS children stay in the XML but carry no value for this object.
                    case "CLASS":
                        break;
                    case "PORTFOLIOID":
                        this.portfolioID = innerText;
                        break;
                    case "STRATEGYID":
                        this.strategyID = innerText;
                        break;
                    case "VERSIONID":
                        this.versionID = innerText;
                        break;
                    default:
                        if ((xmlChild.NodeType != XmlNodeType.Comment) && (!optimizeRemove.Contains(xmlChild)))
                        {
                            optimizeRemove.Add(xmlChild);
                        }
                        break; ;
                }

                // This can also remove a recognised child with blank text, after its empty value
                // has already been read.
                if (BaseForm.OptimizeFlag && (xmlChild.InnerText.Trim() == string.Empty) && (!optimizeRemove.Contains(xmlChild)))
                {
                    optimizeRemove.Add(xmlChild);
                }
            }

            if (BaseForm.GetSystemDataHandler(ObjectGuid) != null)
            {
                CallBackClass.PSV psv = new CallBackClass.PSV();

                psv.portfolioID = portfolioID.Trim();
                psv.strategyID = strategyID.Trim();
                psv.versionID = versionID.Trim();

                // With the default empty strings nothing is registered; one blank identifier is
                // enough to skip registration.
                if ((psv.portfolioID != null && psv.portfolioID.Length > 0) 
                    && (psv.strategyID != null && psv.strategyID.Length > 0) 
                    && (psv.versionID != null && psv.versionID.Length > 0)
                    && (!BaseForm.GetSystemDataHandler(ObjectGuid).AllG59PsvList.Contains(psv)))
                {
                    BaseForm.GetSystemDataHandler(ObjectGuid).AllG59PsvList.Add(psv);
                }
            }
                   
            foreach (XmlNode removeNode in optimizeRemove)
            {
                this.objectXmlNode.RemoveChild(removeNode);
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

        /// <summary>
        /// Gets or sets the object GUID.
        /// </summary>
        /// <value>The object GUID.</value>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return this.objectGuid; }
            set { this.objectGuid = value; }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }

            set
            {
                this.objectXmlNode = value;
            }
        }
    }
}
