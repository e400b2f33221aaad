/*
 * Builds a chart Series from an XML element. The constructor stores the element and guid, then
 * calls ReadSubXmlNode, which walks the child elements. Each child's name is upper-cased and
 * trimmed and then matched against a fixed set of keys, which set the series name, area, legend,
 * colours, styles, widths, data members, custom properties and label font. After reading, both
 * value types are forced to String. Colours are read as the literal "Transparent" or through
 * ColorHandler. Enum names are parsed case-insensitively. Integers go through SetterHelper.GetInt,
 * with the property's current value passed alongside the text.
 */
namespace LuaFrameWork.SMGui.Common.NewChart
{
    using LuaFrameWork.SMGui;
    using StrategyMonitor.SMGui.Common;
    using System;
    using System.Drawing;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml;

    public class CustomSeries : Series, IXmlObject
    {
        /// <summary>
        /// Leaves every property at its Series default and sets no XML node, so a later
        /// ReadSubXmlNode call does nothing until ObjectXmlNode is assigned.
        /// </summary>
        public CustomSeries()
        {
        }

        public CustomSeries(XmlNode node, string objectGuid)
        {
            // The guid must be set before ReadSubXmlNode, because the FONT branch passes it on to
            // CustomFont.
            this.ObjectGuid = objectGuid;
            this.ObjectXmlNode = node;
            this.ReadSubXmlNode();
            // These are set after the XML is read, so both axes treat point values as strings
            // whatever the element contained.
            base.XValueType = ChartValueType.String;
            base.YValueType = ChartValueType.String;
        }

        public string ObjectGuid { get; set; }

        public XmlNode ObjectXmlNode { get; set; }

        /// <summary>
        /// Children are applied in document order, so when a key appears twice the later element's
        /// value wins.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (this.ObjectXmlNode != null)
            {
                foreach (XmlNode node in this.ObjectXmlNode.ChildNodes)
                {
                    // Matching ignores case and surrounding spaces, so <chartArea> and <CHARTAREA
                    // > select the same branch.
                    string str = node.Name.ToUpper().Trim();
                    string tempString = node.InnerText.Trim();
                    string str3 = str;
                    if (str3 != null)
                    {
                        // NAME is handled by the else branch at the end, which assigns
                        // Series.Name.
                        if (!(str3 == "NAME"))
                        {
                            if (str3 == "CHARTAREA")
                            {
                                this.ChartArea = tempString;
                                continue;
                            }
                            if (str3 == "LEGEND")
                            {
                                this.Legend = tempString;
                                continue;
                            }
                            // COLOR and BACKCOLOR share the code after this if-chain, so either
                            // one sets the series Color.
                            if ((str3 != "COLOR") && (str3 != "BACKCOLOR"))
                            {
                                if (str3 == "BACKSECONDARYCOLOR")
                                {
                                    // The "Transparent" check ignores case: "transparent" gives
                                    // Color.Transparent, and any other text goes to
                                    // ColorHandler.GetColor.
                                    if (tempString.ToUpper() == "TRANSPARENT")
                                    {
                                        this.BackSecondaryColor = Color.Transparent;
                                    }
                                    else
                                    {
                                        this.BackSecondaryColor = ColorHandler.GetColor(tempString);
                                    }
                                    continue;
                                }
                                if (str3 == "BACKGRADIENTSTYLE")
                                {
                                    // Enum.Parse with ignoreCase true accepts "topbottom" as
                                    // GradientStyle.TopBottom. An unknown name throws
                                    // ArgumentException, which is not caught here and so leaves
                                    // the constructor.
                                    this.BackGradientStyle = (GradientStyle) Enum.Parse(typeof(GradientStyle), tempString, true);
                                    continue;
                                }
                                if (str3 == "BACKHATCHSTYLE")
                                {
                                    this.BackHatchStyle = (ChartHatchStyle) Enum.Parse(typeof(ChartHatchStyle), tempString, true);
                                    continue;
                                }
                                if (str3 == "BORDERCOLOR")
                                {
                                    if (tempString.ToUpper() == "TRANSPARENT")
                                    {
                                        this.BorderColor = Color.Transparent;
                                    }
                                    else
                                    {
                                        this.BorderColor = ColorHandler.GetColor(tempString);
                                    }
                                    continue;
                                }
                                if (str3 == "BORDERDASHSTYLE")
                                {
                                    this.BorderDashStyle = (ChartDashStyle) Enum.Parse(typeof(ChartDashStyle), tempString, true);
                                    continue;
                                }
                                if (str3 == "BORDERWIDTH")
                                {
                                    // The current BorderWidth is passed as the second argument,
                                    // next to the trimmed text.
                                    this.BorderWidth = SetterHelper.GetInt(tempString, this.BorderWidth);
                                    continue;
                                }
                                if (str3 == "SHADOWCOLOR")
                                {
                                    if (tempString.ToUpper() == "TRANSPARENT")
                                    {
                                        this.ShadowColor = Color.Transparent;
                                    }
                                    else
                                    {
                                        this.ShadowColor = ColorHandler.GetColor(tempString);
                                    }
                                    continue;
                                }
                                if (str3 == "SHADOWOFFSET")
                                {
                                    this.ShadowOffset = SetterHelper.GetInt(tempString, this.ShadowOffset);
                                    continue;
                                }
                                if (str3 == "CHARTTYPE")
                                {
                                    // Uses the same case-insensitive parse: "line" selects
                                    // SeriesChartType.Line.
                                    this.ChartType = (SeriesChartType) Enum.Parse(typeof(SeriesChartType), tempString, true);
                                    continue;
                                }
                                if (str3 == "PALETTE")
                                {
                                    this.Palette = (ChartColorPalette) Enum.Parse(typeof(ChartColorPalette), tempString, true);
                                    continue;
                                }
                                // Data-binding member names are copied as plain text, with no
                                // check against any data source.
                                if (str3 == "XVALUEMEMBER")
                                {
                                    this.XValueMember = tempString;
                                    continue;
                                }
                                if (str3 == "YVALUEMEMBERS")
                                {
                                    this.YValueMembers = tempString;
                                    continue;
                                }
                                // ENABLED and CTRLENABLE are treated as synonyms for the same
                                // Enabled flag.
                                if ((str3 == "ENABLED") || (str3 == "CTRLENABLE"))
                                {
                                    this.Enabled = SetterHelper.GetBool(tempString);
                                    continue;
                                }
                                if (str3 == "CUSTOMPROPERTIES")
                                {
                                    // Each grandchild becomes a custom property named after its
                                    // trimmed tag and holding its trimmed text. For example,
                                    // <PointWidth>0.6</PointWidth> stores "0.6" under
                                    // "PointWidth".
                                    foreach (XmlNode node2 in node.ChildNodes)
                                    {
                                        base[node2.Name.Trim()] = node2.InnerText.Trim();
                                    }
                                    continue;
                                }
                                if (str3 == "LABEL")
                                {
                                    this.Label = tempString;
                                    continue;
                                }
                                if (str3 == "LABELBACKCOLOR")
                                {
                                    if (tempString.ToUpper() == "TRANSPARENT")
                                    {
                                        this.LabelBackColor = Color.Transparent;
                                    }
                                    else
                                    {
                                        this.LabelBackColor = ColorHandler.GetColor(tempString);
                                    }
                                    continue;
                                }
                                if (str3 == "LABELBORDERCOLOR")
                                {
                                    if (tempString.ToUpper() == "TRANSPARENT")
                                    {
                                        this.LabelBorderColor = Color.Transparent;
                                    }
                                    else
                                    {
                                        this.LabelBorderColor = ColorHandler.GetColor(tempString);
                                    }
                                    continue;
                                }
                                if (str3 == "LABELBORDERDASHSTYLE")
                                {
                                    this.LabelBorderDashStyle = (ChartDashStyle) Enum.Parse(typeof(ChartDashStyle), tempString, true);
                                    continue;
                                }
                                if (str3 == "LABELBORDERWIDTH")
                                {
                                    this.LabelBorderWidth = SetterHelper.GetInt(tempString, this.LabelBorderWidth);
                                    continue;
                                }
                                // Any remaining name other than FONT is skipped, so unknown
                                // elements are ignored without error.
                                if (str3 != "FONT")
                                {
                                    continue;
                                }
                                // CustomFont reads the same FONT element, using this series' guid.
                                CustomFont font = new CustomFont(node, this.ObjectGuid);
                                if (font != null)
                                {
                                    // Flags are OR-ed onto Regular: Italic true and Bold true give
                                    // FontStyle.Bold | FontStyle.Italic.
                                    FontStyle regular = FontStyle.Regular;
                                    if (font.Italic)
                                    {
                                        regular |= FontStyle.Italic;
                                    }
                                    if (font.Bold)
                                    {
                                        regular |= FontStyle.Bold;
                                    }
                                    // The FONT element also supplies the label text colour, so one
                                    // element controls both typeface and LabelForeColor.
                                    this.Font = new Font(font.Type, font.Size, regular);
                                    this.LabelForeColor = font.Color;
                                }
                                continue;
                            }
                            // Reached only for COLOR or BACKCOLOR, with the same Transparent rule
                            // as the other colour keys.
                            if (tempString.ToUpper() == "TRANSPARENT")
                            {
                                this.Color = Color.Transparent;
                            }
                            else
                            {
                                this.Color = ColorHandler.GetColor(tempString);
                            }
                        }
                        else
                        {
                            this.Name = tempString;
                        }
                    }
                }
            }
        }

        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
