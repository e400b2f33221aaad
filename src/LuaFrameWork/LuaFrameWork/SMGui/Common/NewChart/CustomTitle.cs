/*
 * Lets a chart title be configured from an XML element by extending the charting library's Title
 * class. The XML constructor stores the element and its owner GUID, then parses the children at
 * once. ReadSubXmlNode walks each child one time and matches its trimmed, upper-cased name. It
 * copies the text, or a Position or CustomFont object built from the child, onto the inherited
 * title properties: position, visibility, font, colours, gradient, hatch, border, shadow and text.
 * Children whose names match no case are ignored, and the XML itself is left unchanged.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.Common.NewChart
{
    /// <summary>
    /// 用户设置表标题
    /// </summary>
    public class CustomTitle : Title, IXmlObject
    {
        public CustomTitle()
        { }

        /// <summary>
        /// The GUID is set before the node is read because ReadSubXmlNode passes ObjectGuid on to
        /// the nested Position and CustomFont readers.
        /// </summary>
        public CustomTitle(XmlNode node, string objectGuid)
        {
            ObjectGuid = objectGuid;
            ObjectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// ObjectGuid属性
        /// </summary>
        public string ObjectGuid { get; set; }
        public XmlNode ObjectXmlNode { get; set; }

        /// <summary>
        /// With no XML node the title keeps whatever values it already has. Otherwise each child
        /// overwrites only the property it names, so when a name appears twice the later child
        /// wins.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (ObjectXmlNode == null)
            {
                return;
            }
            string nodeName;
            string nodeText;
            foreach (XmlNode node in ObjectXmlNode.ChildNodes)
            {
                // Because the name is trimmed and upper-cased, <Text> and <TEXT> both reach the
                // TEXT case.
                nodeName = node.Name.ToUpper().Trim();
                nodeText = node.InnerText.Trim();
                switch (nodeName)
                {
                    case "NAME":
                        Name = nodeText;
                        break;
                    case "POSITION"://Position
                        Position position = new Position(node, ObjectGuid);
                        if (position == null)
                        {
                            break;
                        }
                        // The parsed corner and size are copied onto the inherited chart
                        // ElementPosition. A missing Upleft or Size leaves the matching
                        // coordinates as they were.
                        Upleft upleft = position.Upleft;
                        if (upleft != null)
                        {
                            Position.X = upleft.X;
                            Position.Y = upleft.Y;
                        }
                        CustomSize size = position.Size;
                        if (size != null)
                        {
                            Position.Width = size.W;
                            Position.Height = size.H;
                        }
                        // Auto is assigned after the coordinates, so the flag read from XML is the
                        // value the title ends with.
                        Position.Auto = position.Auto;
                        break;
                    case "VISIBLE":
                        Visible = SetterHelper.GetBool(nodeText);
                        break;
                    case "FONT":
                        CustomFont font = new CustomFont(node, ObjectGuid);
                        if (font == null)
                        {
                            break;
                        }
                        // Style flags are OR-ed onto Regular. Italic and bold together give Italic
                        // | Bold, and neither gives Regular.
                        System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
                        if (font.Italic)
                        {
                            style |= System.Drawing.FontStyle.Italic;
                        }
                        if (font.Bold)
                        {
                            style |= System.Drawing.FontStyle.Bold;
                        }
                        // font.Type is passed as the family name and font.Size as the em size.
                        // Each FONT child builds a new Font that replaces the previous one, and
                        // the colour from the same child becomes the text colour.
                        Font = new System.Drawing.Font(font.Type, font.Size, style);
                        ForeColor = font.Color;
                        break;
                    case "BACKCOLOR":
                        // nodeText is already trimmed and ToUpper makes the keyword
                        // case-insensitive, so "transparent" also maps to Color.Transparent. Any
                        // other text goes to ColorHandler.
                        if (nodeText.ToUpper() == "TRANSPARENT")
                        {
                            BackColor = System.Drawing.Color.Transparent;
                        }
                        else
                        {
                            BackColor = ColorHandler.GetColor(nodeText);
                        }
                        break;
                    case "BACKSECONDARYCOLOR":
                        if (nodeText.ToUpper() == "TRANSPARENT")
                        {
                            BackSecondaryColor = System.Drawing.Color.Transparent;
                        }
                        else
                        {
                            BackSecondaryColor = ColorHandler.GetColor(nodeText);
                        }
                        break;
                    case "BACKGRADIENTSTYLE":
                        // Enum.Parse with ignoreCase true accepts member names in any casing, so
                        // "diagonalleft" gives GradientStyle.DiagonalLeft. Unrecognised text
                        // throws, which stops reading the remaining children and propagates out of
                        // the constructor.
                        BackGradientStyle = (GradientStyle)Enum.Parse(typeof(GradientStyle), nodeText, true);
                        break;
                    case "BACKHATCHSTYLE":
                        BackHatchStyle = (ChartHatchStyle)Enum.Parse(typeof(ChartHatchStyle), nodeText, true);
                        break;
                    case "BORDERCOLOR":
                        if (nodeText.ToUpper() == "TRANSPARENT")
                        {
                            BorderColor = System.Drawing.Color.Transparent;
                        }
                        else
                        {
                            BorderColor = ColorHandler.GetColor(nodeText);
                        }
                        break;
                    case "BORDERDASHSTYLE":
                        BorderDashStyle = (ChartDashStyle)Enum.Parse(typeof(ChartDashStyle), nodeText, true);
                        break;
                    case "BORDERWIDTH":
                        // The current BorderWidth is passed as GetInt's second argument together
                        // with the text; SHADOWOFFSET follows the same pattern with ShadowOffset.
                        BorderWidth = SetterHelper.GetInt(nodeText, BorderWidth);
                        break;
                    case "SHADOWCOLOR":
                        if (nodeText.ToUpper() == "TRANSPARENT")
                        {
                            ShadowColor = System.Drawing.Color.Transparent;
                        }
                        else
                        {
                            ShadowColor = ColorHandler.GetColor(nodeText);
                        }
                        break;
                    case "SHADOWOFFSET":
                        ShadowOffset = SetterHelper.GetInt(nodeText, ShadowOffset);
                        break;
                    case "TEXT":
                        // This sets the caption the chart displays, while NAME sets the title's
                        // identifier within the chart's titles collection.
                        Text = nodeText;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 插入XML节点到指定结构体中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 更新XML节点到指定结构体中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
