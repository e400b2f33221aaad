/*
 * Holds the colour and font of the label drawn at a crosshair end, read from an XML node. The node
 * constructor stores the guid and node and parses at once. ReadSubXmlNode first lets the style
 * handler merge style data into the node. It then maps TIPCOLOR and TIPFONT children onto
 * properties and prunes children it does not recognise. The write, update and default members only
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 十字线端的标签
    /// </summary>
    [Serializable]
    public class ReticleTip:IXmlObject
    {
        public ReticleTip()
        {
        }

        public ReticleTip(XmlNode node, string objectGuid)
        {
            // Guid and node must be set before parsing, because ReadSubXmlNode reads both.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Passed to the style handler and to each CustomFont so they resolve against the same
        /// owner.
        /// </summary>
        string objectGuid = string.Empty;
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        private Color tipColor;
        [DisplayName("十字线端标签颜色")]
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        public Color TipColor
        {
            get { return tipColor; }
            set { tipColor = value; }
        }

        private CustomFont tipFont;
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("十字线端标签字体")]
        public CustomFont TipFont
        {
            get { return tipFont; }
            set { tipFont = value; }
        }



        #region ---------------------------- IXmlObject Membership -------------------
        private XmlNode objectXmlNode;

        /// <summary>
        /// Returns silently when no node is bound, so the parameterless constructor leaves both
        /// properties at their defaults.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }

            // Removal waits until after the loop, because deleting from ChildNodes while
            // enumerating it would disturb the iteration.
            List<XmlNode> needRemoveNodes = new List<XmlNode>();
            // Runs before the loop so that anything it adds to the node is also read by the loop.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode subNode in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased so matching ignores case, e.g. "tipColor" hits the
                // TIPCOLOR case.
                string displayName = subNode.Name.ToUpper();
                string text = subNode.InnerText.Trim();
                if (text.StartsWith("\n"))
                {
                    text = text.Substring(1);
                    subNode.InnerText = text;
                }
                switch (displayName)
                {
                    // CLASS children are kept in the node but not parsed.
                    case "CLASS":
                        break;
                    case "TIPCOLOR":
                        TipColor = ColorHandler.GetColor(text);
                        break;
                    case "TIPFONT":
                        TipFont = new CustomFont(subNode, objectGuid);
                        break;
                    default:
                        // Any other child except a comment, including text nodes, is marked for
                        // removal; the Contains check keeps a node from being listed twice.
                        if (subNode.NodeType != XmlNodeType.Comment && !needRemoveNodes.Contains(subNode))
                        {
                            needRemoveNodes.Add(subNode);
                        }
                        break;
                }
                // With the optimise flag on, a child whose text is blank is also dropped, even a
                // recognised one whose value was already read.
                if (BaseForm.OptimizeFlag)
                {
                    if (subNode.InnerText.Trim() == string.Empty)
                    {
                        if (!needRemoveNodes.Contains(subNode))
                            needRemoveNodes.Add(subNode);
                    }
                }
            }
            foreach (XmlNode node in needRemoveNodes)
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

        /// <summary>
        /// Setting this does not reparse; ReadSubXmlNode must be called afterwards to refresh the
        /// properties.
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
