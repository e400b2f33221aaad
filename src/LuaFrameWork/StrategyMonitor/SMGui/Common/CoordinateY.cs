/*
 * Holds one chart Y axis's display settings and fills them from an XML node. The node-taking
 * constructor stores the node and GUID, then calls ReadSubXmlNode. That method merges style XML
 * into the node and then walks its children, building the grid, font and crosshair tip with the
 * same GUID. Any setting whose tag is absent keeps its field initialiser.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A chart's left or right Y axis (COORDINATELEFTY / COORDINATERIGHTY node): colour, font,
    /// grid, crosshair tip, space, range, digits and tick (0: the contract's tick).
    /// </summary>
    [Serializable]
    public class CoordinateY : IXmlObject
    {
        private Grid grid;
        private Color color = Color.Red;
        private CustomFont font;
        private bool visible;
        private int axisSpace;
        private int rangeType;
        private int userDefineMax;
        private int userDefineMin;
        private int digits = 2;
        private double tick;
        private ReticleTip reticleTip;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public CoordinateY()
        {
        }

        /// <summary>
        /// Both assignments must come before ReadSubXmlNode. It returns early on a null node, and
        /// it passes the GUID to the style merge and to every child constructor.
        /// </summary>
        public CoordinateY(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        public Grid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; }
        }

        public CustomFont Font
        {
            // Font is created on first read, so callers get an object even when no FONT node was
            // parsed. Grid and ReticleTip have no such fallback and can be null.
            get { return font ?? (font = new CustomFont()); }
            set { font = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public int AxisSpace
        {
            get { return axisSpace; }
            set { axisSpace = value; }
        }

        public int RangeType
        {
            get { return rangeType; }
            set { rangeType = value; }
        }

        public int UserDefineMax
        {
            get { return userDefineMax; }
            set { userDefineMax = value; }
        }

        public int UserDefineMin
        {
            get { return userDefineMin; }
            set { userDefineMin = value; }
        }

        public int Digits
        {
            get { return digits; }
            set { digits = value; }
        }

        public double Tick
        {
            get { return tick; }
            set { tick = value; }
        }

        public ReticleTip ReticleTip
        {
            get { return reticleTip; }
            set { reticleTip = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        public void ReadSubXmlNode()
        {
            // With no node nothing is read, so an axis from the parameterless constructor stays
            // red, hidden, with 2 digits and tick 0.
            if (objectXmlNode == null)
            {
                return;
            }
            // The style merge runs before the loop, so anything it adds to the node is parsed
            // along with the layout's own children.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string value = node.InnerText.Trim();
                // Upper-casing makes "Color" and "COLOR" match. Unknown tags are skipped and left
                // in the node, and a repeated tag overwrites the earlier value.
                switch (node.Name.ToUpper())
                {
                    case "GRID":
                        grid = new Grid(node, objectGuid);
                        break;
                    case "COLOR":
                        color = ColorHandler.GetColor(value);
                        break;
                    case "FONT":
                        font = new CustomFont(node, objectGuid);
                        break;
                    case "VISIBLE":
                        visible = DTSTools.ConvertToInt(value, 0) == 1;
                        break;
                    case "AXISSPACE":
                        axisSpace = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "RANGETYPE":
                        rangeType = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "USERDEFINEMAX":
                        userDefineMax = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "USERDEFINEMIN":
                        userDefineMin = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "DIGITS":
                        // The fallback of 2 equals the field initialiser, so a DIGITS value that
                        // fails to convert still gives two decimals.
                        digits = DTSTools.ConvertToInt(value, 2);
                        break;
                    case "TICK":
                        // The invariant culture makes "0.5" parse the same under any regional
                        // setting. On failure TryParse writes 0 into tick, which the class summary
                        // treats as the contract's tick.
                        double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out tick);
                        break;
                    case "RETICLETIP":
                        reticleTip = new ReticleTip(node, objectGuid);
                        break;
                }
            }
        }
    }
}
