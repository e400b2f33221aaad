/*
 * Holds the settings of a numeric spinner and fills them from the child elements of an XML node.
 * The constructor that takes a node stores it with its guid and reads it at once. ReadSubXmlNode
 * first merges style-sheet values into the node. It then walks the children by upper-cased name,
 * parsing numbers and flags and keeping the bounds as raw strings. Children with other names are
 * ignored.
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
    /// Settings of a spinner (SPINPROPERTY node). Type "0" steps by the tick of the field named
    /// in RelyField, type "1" by Delta.
    /// </summary>
    [Serializable]
    public class SpinProperty : IXmlObject
    {
        /// <summary>
        /// These initial values stay in place for any child element the node lacks, and a later
        /// read never resets them.
        /// </summary>
        private string type = "1";
        private double delta = 1;
        private string relyField = string.Empty;
        private bool allowNegative;
        /// <summary>
        /// The bounds are kept exactly as written, without parsing, and stay empty when no MAXVALUE
        /// or MINVALUE node exists.
        /// </summary>
        private string maxValue = string.Empty;
        private string minValue = string.Empty;
        private int decimalPlaces;
        private bool thousandsSeparator;
        private Color backColor = Color.Empty;
        private string objectGuid = string.Empty;
        /// <summary>
        /// Kept so that ReadSubXmlNode can be called again after the node or its style changes.
        /// </summary>
        private XmlNode objectXmlNode = null;

        public SpinProperty()
        {
        }

        public SpinProperty(XmlNode node, string objectGuid)
        {
            // Both fields must be set before the read, because ReadSubXmlNode needs the node and
            // hands the guid to the style handler.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public double Delta
        {
            get { return delta; }
            set { delta = value; }
        }

        public string RelyField
        {
            get { return relyField; }
            set { relyField = value; }
        }

        public bool AllowNegative
        {
            get { return allowNegative; }
            set { allowNegative = value; }
        }

        public string MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public string MinValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        public bool ThousandsSeparator
        {
            get { return thousandsSeparator; }
            set { thousandsSeparator = value; }
        }

        /// <summary>
        /// The spinner's back colour (BACKCOLOR node); Color.Empty keeps the default.
        /// </summary>
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        /// <summary>
        /// If the same child name appears twice, the later node overwrites the earlier value.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            // This changes the node itself, so style values come back as ordinary children in the
            // loop below.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string value = node.InnerText.Trim();
                // Upper-casing lets "delta" and "DELTA" match the same case.
                switch (node.Name.ToUpper())
                {
                    case "TYPE":
                        type = value;
                        break;
                    case "DELTA":
                        double d;
                        // The invariant culture makes "0.5" parse as 0.5 on any machine. "0,5"
                        // fails because NumberStyles.Float does not allow group separators, and
                        // then delta keeps its earlier value.
                        if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                        {
                            delta = d;
                        }
                        break;
                    case "RELYFIELD":
                        relyField = value;
                        break;
                    case "ALLOWNEGATIVE":
                        // Only a value that converts to the integer 1 turns this on, so "true" or
                        // an empty value leaves it false.
                        allowNegative = DTSTools.ConvertToInt(value, 0) == 1;
                        break;
                    case "MAXVALUE":
                        maxValue = value;
                        break;
                    case "MINVALUE":
                        minValue = value;
                        break;
                    case "DECIMALPLACES":
                        // An empty or non-numeric value gives the fallback 0 that is passed here.
                        decimalPlaces = DTSTools.ConvertToInt(value, 0);
                        break;
                    case "THOUSANDSSEPARATOR":
                        thousandsSeparator = DTSTools.ConvertToInt(value, 0) == 1;
                        break;
                    case "BACKCOLOR":
                        // The colour text is read with the same ColorHandler that the grid
                        // settings use.
                        backColor = ColorHandler.GetColor(value);
                        break;
                }
            }
        }
    }
}
