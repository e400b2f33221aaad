/*
 * Holds X-axis appearance settings (visibility, colour, font, tick spacing, bottom margin, date
 * format and reticle tip), read from an XML node. The node constructor stores the node and GUID
 * and runs ReadSubXmlNode. That method passes both to StyleHandler's AppendStyleToXml, then maps
 * each child element, matched by upper-cased name, onto a field. FONT and RETICLETIP children are
 * handed to the CustomFont and ReticleTip constructors with the same GUID. Unknown or blank
 * children are collected, but they are removed from the node only when BaseForm.OptimizeFlag is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using StrategyMonitor.SMGui.Common;
using System.Drawing;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// holding style information for draw  line of chart
    /// </summary>
    [Serializable]
    public class CoordinateX : IXmlObject
    {
        private bool visible;
        private string objectGuid = string.Empty;
        /// <summary>
        /// Red is both the starting colour and the value the COLOR case compares against when
        /// deciding whether to drop that child.
        /// </summary>
        private Color color = Color.Red;
        /// <summary>
        /// Null until a FONT child is read. Each FONT child replaces the previous CustomFont.
        /// </summary>
        private CustomFont font;
        /// <summary>
        /// Stays int.MinValue when the node has no BOTTOMMARGIN child. A child is read through
        /// ConvertToInt with 2 as the second argument.
        /// </summary>
        private int bottomMargin = int.MinValue;
        
        private int pixSpace;     // 刻度间隔
        private bool simpleDateFormat = false;
        /// <summary>
        /// Null until a RETICLETIP child is read.
        /// </summary>
        private ReticleTip reticleTip;

        private XmlNode objectXmlNode = null;

        /// <summary>
        /// Reads no XML: Color stays red, Visible false, PixSpace 0, and Font and ReticleTip null.
        /// </summary>
        public CoordinateX()
        {

        }
        /// <summary>
        /// The GUID is set before ReadSubXmlNode because it is passed to AppendStyleToXml and to
        /// the child CustomFont and ReticleTip.
        /// </summary>
        public CoordinateX(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;


            ReadSubXmlNode();
        }

        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return objectGuid;
            }
            set
            {
                objectGuid = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("X轴的颜色")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public CustomFont Font
        {
            get { return font; }
            set { this.font = value; }
        }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.DisplayName("刻度间距离")]
        public int PixSpace
        {
            get { return pixSpace; }
            set { this.pixSpace = value; }
        }

        [System.ComponentModel.DisplayName("X轴与下边界的距离")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        public int BottomMargin
        {
            get { return bottomMargin; }
            set { this.bottomMargin = value; }
        }

        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("X轴同日期是否隐藏ymd")]
        public bool SimpleDateFormat
        {
            get { return simpleDateFormat; }
            set { simpleDateFormat = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public ReticleTip ReticleTip
        {
            get { return reticleTip; }
            set { reticleTip = value; }
        }

        
        #region IXmlObject 成员

        /// <summary>
        /// Returns without change when no node is set.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // Collected nodes are removed after the loop so ChildNodes is not changed during
            // enumeration.
            List<XmlNode> optimisedDeleteNode = new List<XmlNode>();
            // Runs before the loop, so any children it adds to the node are read by the same loop.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            string strXmlName = "";
            string strXmlValue = "";
            int temp = 0;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                strXmlName = node.Name.ToUpper();
                strXmlValue = node.InnerText.Trim();
                if (strXmlValue.StartsWith("\n"))
                {
                    strXmlValue = strXmlValue.Substring(1);
                    node.InnerText = strXmlValue;
                }
                switch (strXmlName)
                {
                    case "COLOR":
                        color = ColorHandler.GetColor(strXmlValue);
                        // With OptimizeFlag on, a colour equal to Color.Red matches the starting
                        // value, so its child can be dropped and a fresh read still yields red.
                        // Color's == compares name and state as well as ARGB, so a red built from
                        // ARGB values does not match.
                        if (BaseForm.OptimizeFlag && color == Color.Red)
                        {
                            if (!optimisedDeleteNode.Contains(node))
                            {
                                optimisedDeleteNode.Add(node);
                            }
                        }
                        break;
                    case "FONT":
                        // The child node itself, not its trimmed text, is passed on together with
                        // this object's GUID.
                        font = new CustomFont(node, objectGuid);
                        break;
                    case "PIXSPACE":
                        temp = 0;
                        // TryParse leaves temp at 0 when the text is not an integer, so "abc" or
                        // "" gives a spacing of 0.
                        int.TryParse(strXmlValue, out temp);
                        pixSpace = temp;
                        break;
                    case "RETICLETIP":
                        this.reticleTip = new ReticleTip(node, objectGuid);
                        break;
                    case "BOTTOMMARGIN":
                        bottomMargin = DTSTools.ConvertToInt(strXmlValue, 2);
                        break;
                    case "VISIBLE":
                        // Only a value of exactly 1 turns the axis on. "2" gives false, as does
                        // any text ConvertToInt maps to something other than 1.
                        this.visible = (DTSTools.ConvertToInt(strXmlValue, 0) == 1) ? true : false;
                        break;
                    case "SIMPLEDATEFORMAT":
                        // Same rule as VISIBLE: only 1 sets SimpleDateFormat to true.
                        this.simpleDateFormat = (DTSTools.ConvertToInt(strXmlValue, 0) == 1) ? true : false;
                        break;
                    case "CLASS":
                        break;
                    default:
                        // Unknown tags are queued for removal, except XML comments.
                        if (node.NodeType != XmlNodeType.Comment)
                        {
                            if (!optimisedDeleteNode.Contains(node))
                            {
                                optimisedDeleteNode.Add(node);
                            }
                        }
                        break;
                }

                // A blank child is queued even when it was recognised, after its value has been
                // read. For example, an empty PIXSPACE first sets pixSpace to 0.
                if (BaseForm.OptimizeFlag)
                {
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        if (!optimisedDeleteNode.Contains(node))
                        {
                            optimisedDeleteNode.Add(node);
                        }
                    }
                }
            }
            // optimiesed the node
            if (BaseForm.OptimizeFlag)
            {
                // Removal depends on OptimizeFlag here, so with the flag off the node keeps every
                // child, including unknown ones.
                foreach (XmlNode tempNode in optimisedDeleteNode)
                {
                    objectXmlNode.RemoveChild(tempNode);
                }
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
        /// Setting a node does not re-read it; ReadSubXmlNode must be called afterwards.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
