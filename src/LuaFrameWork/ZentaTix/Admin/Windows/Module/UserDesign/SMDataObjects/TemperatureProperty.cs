/*
 * Keeps the display settings of a thermometer gauge (colours, bar and scale widths, maximum,
 * title) and its list of coloured value segments, and moves them between an XML element and the
 * property grid. ReadSubXmlNode and ReadStyleXmlNode both parse the element's children into the
 * fields and into a tree of tag labels; the style variant also marks each value it sets as
 * read-only. WriteXmlNode goes the other way: it writes each scalar and rebuilds one Temps element
 * per segment through SaveTempsXML. The constructor must have the tree node in place before it
 * reads, because every parsed tag adds a label under it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using UserDesign.SMGui.Common;
using System.Xml;
using UserDesign.SMGui.Utils;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    /// <summary>
    /// 仪表属性
    /// </summary>
    [Serializable]
    public class TemperatureProperty : IXmlObject
    {
        /// <summary>
        /// The initializers below are the values kept whenever the XML lacks the matching element,
        /// since the read methods only assign fields for tags they find.
        /// </summary>
        private bool showScale = false; //是否显示
        private double maxValue = 0; //最大值
        /// <summary>
        /// Not null at construction. Both read methods clear this same list instance, so a list
        /// handed in through TiList is the one that gets emptied and refilled.
        /// </summary>
        private List<TemperatureInfo> tiList = new List<TemperatureInfo>();  //仪表项
        private System.Drawing.Color bgColor = System.Drawing.SystemColors.Control; //背景颜色
        private System.Drawing.Color borderColor = System.Drawing.Color.Gray; //边框色
        private int barWidth = 20; //条宽
        private int scaleWidth = 20; //刻度宽度
        private string title = string.Empty; //标题
        /// <summary>
        /// Empty by default and not read or written by any XML method in this class.
        /// </summary>
        private string objectGuid = string.Empty;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public TemperatureProperty() { }

        /// <summary>
        /// IsClassChange is reset and both references are stored before ReadSubXmlNode runs,
        /// because parsing adds labels under objectTreeNode as soon as a known tag is met.
        /// </summary>
        public TemperatureProperty(XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// ExpandableObjectConverter lets the grid expand the list. The setter swaps the reference
        /// rather than copying it, so later reads and writes act on the caller's list.
        /// </summary>
        [Browsable(true)]
        [DisplayName("TiList")]
        [Description("温度计的段")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public List<TemperatureInfo> TiList
        {
            get { return tiList; }
            set { tiList = value; }
        }

        [Browsable(true)]
        [DisplayName("BgColor")]
        [Description("温度计背景颜色")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public System.Drawing.Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        [Browsable(true)]
        [DisplayName("BorderColor")]
        [Description("温度计边框颜色")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public System.Drawing.Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        [Browsable(true)]
        [DisplayName("BarWidth")]
        [Description("温度计Bar宽度")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public int BarWidth
        {
            get { return barWidth; }
            set { barWidth = value; }
        }

        [Browsable(true)]
        [DisplayName("ShowScale")]
        [Description("温度计客户是否显示")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public bool ShowScale
        {
            get { return showScale; }
            set { showScale = value; }
        }

        [Browsable(true)]
        [DisplayName("ScaleWidth")]
        [Description("温度计刻度宽度")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public int ScaleWidth
        {
            get { return scaleWidth; }
            set { scaleWidth = value; }
        }
         
        /// <summary>
        /// The description asks for the top segment's UpValue, but nothing in this class compares
        /// MaxValue with TiList.
        /// </summary>
        [Browsable(true)]
        [DisplayName("MaxValue")]
        [Description("温度计最大值，应等于最大段的最大值(UpValue)")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public Double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        [Browsable(true)]
        [DisplayName("Title")]
        [Description("温度计标题")]
        [Category("Appearance")]
        [ReadOnly(false)]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Toggles the ReadOnly attribute of the seven scalar properties by name through DTSTools;
        /// TiList is not among them.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "BgColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BorderColor", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "BarWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ShowScale", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ScaleWidth", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "MaxValue", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Title", isReadOnly);
        }

        /// <summary>
        /// First clears the segment list and unlocks the scalar properties, so a reread starts from
        /// an empty list and an editable grid. Each child tag is then upper-cased, so BGColor and
        /// BGCOLOR both match, and sets one field and adds its label under objectTreeNode. Unknown
        /// tags are skipped, and labels are added without checking for existing ones, so reading
        /// twice onto the same tree node lists each tag twice.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null) { return; }
            tiList.Clear();
            this.SetPropertiesReadOnly(false);
            foreach (XmlNode subNode in this.an.ChildNodes)
            {
                string strSubUppperName = subNode.Name.ToUpper();
                // Trim removes surrounding whitespace, so " 12 " becomes "12" before conversion.
                string strInnerText = subNode.InnerText.Trim();
                if (strInnerText.StartsWith("\n"))
                {
                    strInnerText = strInnerText.Substring(1);
                }
                switch (strSubUppperName)
                {
                    case "BGCOLOR": //背景颜色
                        this.bgColor = ColorHandler.GetColor(strInnerText);
                        // The label is the upper-cased tag, the same string ReadStyleXmlNode
                        // passes to Find.
                        objectTreeNode.Nodes.Add("BGCOLOR");
                        break;
                    case "BORDERCOLOR": //边框颜色
                        this.borderColor = ColorHandler.GetColor(strInnerText);
                        objectTreeNode.Nodes.Add("BORDERCOLOR");
                        break;
                    case "BARWIDTH": //BAR宽度
                        this.barWidth = DTSTools.ConvertToInt(strInnerText, 0);
                        objectTreeNode.Nodes.Add("BARWIDTH");
                        break;
                    case "SHOWSCALE": //是否显示
                        // Only text converting to 1 turns scale display on: "1" gives true, while
                        // "0" or "true" gives false.
                        this.showScale = DTSTools.ConvertToInt(strInnerText, 0) == 1 ? true : false;
                        objectTreeNode.Nodes.Add("SHOWSCALE");
                        break;
                    case "SCALEWIDTH": //刻度宽度
                        this.scaleWidth = DTSTools.ConvertToInt(strInnerText, 0);
                        objectTreeNode.Nodes.Add("SCALEWIDTH");
                        break;
                    case "MAXVALUE": //最大值
                        // Parsed as a decimal with 0 as the fallback argument and then widened to
                        // double, so "100" becomes 100.0.
                        this.maxValue = Convert.ToDouble(DTSTools.ConvertToDecimal(strInnerText, 0));
                        objectTreeNode.Nodes.Add("MAXVALUE");
                        break;
                    case "TITLE": //标题
                        this.title = strInnerText;
                        objectTreeNode.Nodes.Add("TITLE");
                        break;
                    // Each Temps element becomes its own TemperatureInfo and its own TEMPS tree
                    // node, so three Temps elements give three segments in document order. Segment
                    // values with no matching child keep whatever a new TemperatureInfo holds.
                    case "TEMPS"://温度计的段信息
                        //增加温度计段信息节点
                        CustomTreeNode ctn = new CustomTreeNode("TEMPS");
                        objectTreeNode.Nodes.Add(ctn);
                        TemperatureInfo tiInfo = new TemperatureInfo();
                        foreach (XmlNode xm in subNode.ChildNodes)
                        {
                            string str = xm.Name.ToUpper();
                            string si = xm.InnerText.Trim();
                            if (si.StartsWith("\n"))
                            {
                                si = si.Substring(1);
                            }
                            switch (str)
                            {
                                case "TEMPCOLOR":
                                    tiInfo.TempColor = ColorHandler.GetColor(si);
                                    ctn.Nodes.Add("TEMPCOLOR");
                                    break;
                                case "DIGIT":
                                    tiInfo.Digit = DTSTools.ConvertToInt(si, 0);
                                    ctn.Nodes.Add("DIGIT");
                                    break;
                                // The XML names LowValue and HighValue map onto DownValue and
                                // UpValue, matching the names SaveTempsXML writes.
                                case "LOWVALUE":
                                    tiInfo.DownValue = Convert.ToDouble(DTSTools.ConvertToDecimal(si, 0));
                                    ctn.Nodes.Add("LOWVALUE");
                                    break;
                                case "HIGHVALUE":
                                    tiInfo.UpValue = Convert.ToDouble(DTSTools.ConvertToDecimal(si, 0));
                                    ctn.Nodes.Add("HIGHVALUE");
                                    break;
                            }
                        }
                        // Added after all of its children are read, so a Temps element with no
                        // recognised children still adds a segment with default values.
                        tiList.Add(tiInfo); //存入属性列表中

                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// When there is no element yet, a new TemperatureProperty element and a matching tree node
        /// are created and linked, so a gauge built in memory can be saved. The child tree labels
        /// are cleared afterwards in either case.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler ih = XmlHandler.GetInstance4XML();
            if (an == null) //新增节点
            {
                an = ih.XmlDoc.CreateElement("TemperatureProperty");
                this.objectTreeNode = new CustomTreeNode("TemperatureProperty");
                this.objectTreeNode.XmlNode = an;
            }
            objectTreeNode.Nodes.Clear();

            // These tag names differ in case from the read switch, which upper-cases tags, so
            // BGColor written here reads back as BGCOLOR.
            XmlNode xmlNode = ih.GetXmlNode(an, "BGColor");
            xmlNode.InnerText = ColorHandler.WriteColor(bgColor);

            xmlNode = ih.GetXmlNode(an, "BorderColor");
            xmlNode.InnerText = ColorHandler.WriteColor(this.BorderColor);

            xmlNode = ih.GetXmlNode(an, "BarWidth");
            xmlNode.InnerText = barWidth.ToString();

            xmlNode = ih.GetXmlNode(an, "ShowScale");
            // Written as 1 or 0, the only form the readers turn back into true.
            xmlNode.InnerText = this.showScale ? "1" : "0";

            xmlNode = ih.GetXmlNode(an, "ScaleWidth");
            xmlNode.InnerText = this.scaleWidth.ToString();

            xmlNode = ih.GetXmlNode(an, "MaxValue");
            xmlNode.InnerText = this.maxValue.ToString();

            xmlNode = ih.GetXmlNode(an, "Title");
            xmlNode.InnerText = this.title.ToString();

            XmlNode xn = null;

            // Existing Temps children are removed before the list is written out, so saving twice
            // leaves one Temps element per segment instead of doubling them.
            XmlNodeList nodeList = ih.SelectXmlNodeList(this.an, "Temps");
            if (nodeList != null)
            {
                foreach (XmlNode node in nodeList)
                {
                    an.RemoveChild(node);
                }
            }

            //循环仪表项
            foreach (TemperatureInfo tempInfo in this.TiList)
            {
                // Segments are appended after the scalar elements in TiList order, the same order
                // in which the readers rebuild the list.
                xn = ih.XmlDoc.CreateElement("Temps");
                xn.InnerText = "";
                this.SaveTempsXML(tempInfo, ih, xn);

                an.AppendChild(xn);
            }

        }

        /// <summary>
        /// 保存温度计段的XML信息
        /// </summary>
        /// <param name="tempInfo"></param>
        /// <param name="xmlHandler"></param>
        /// <param name="parentNode"></param>
        private void SaveTempsXML(TemperatureInfo tempInfo,
            XmlHandler xmlHandler, XmlNode parentNode)
        {
            // Appends four new children in the order TempColor, Digit, LowValue, HighValue, with
            // names the read methods recognise after upper-casing. WriteXmlNode passes a newly
            // created Temps element as parentNode each time.
            XmlNode xn = null;
            xn = xmlHandler.XmlDoc.CreateElement("TempColor");
            xn.InnerText = ColorHandler.WriteColor(tempInfo.TempColor);
            parentNode.AppendChild(xn);

            xn = xmlHandler.XmlDoc.CreateElement("Digit");
            xn.InnerText = tempInfo.Digit.ToString();
            parentNode.AppendChild(xn);

            xn = xmlHandler.XmlDoc.CreateElement("LowValue");
            xn.InnerText = tempInfo.DownValue.ToString();
            parentNode.AppendChild(xn);

            xn = xmlHandler.XmlDoc.CreateElement("HighValue");
            xn.InnerText = tempInfo.UpValue.ToString();
            parentNode.AppendChild(xn);
        }
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

         [Browsable(false)]
         [ReadOnly(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// Parses style XML the same way as ReadSubXmlNode, but marks each recognised value
        /// read-only through DTSTools so it stays locked in the grid. A tag label is added only
        /// when Find reports no existing match.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (an == null) { return; }
            tiList.Clear();
            this.SetPropertiesReadOnly(false);
            foreach (XmlNode subNode in this.an.ChildNodes)
            {
                string strSubUppperName = subNode.Name.ToUpper();
                string strInnerText = subNode.InnerText.Trim();
                if (strInnerText.StartsWith("\n"))
                {
                    strInnerText = strInnerText.Substring(1);
                }
                switch (strSubUppperName)
                {
                    case "BGCOLOR": //背景颜色
                        this.bgColor = ColorHandler.GetColor(strInnerText);
                        if (this.objectTreeNode.Nodes.Find("BGCOLOR", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BGCOLOR");
                        }
                        // The list is cleared and the scalar properties unlocked at the start of
                        // this method, so each style read begins from an editable state before
                        // values are locked again.
                        DTSTools.SetAttributeReadOnly(this, "BGCOLOR", true);
                        break;
                    case "BORDERCOLOR": //边框颜色
                        this.borderColor = ColorHandler.GetColor(strInnerText);
                        if (this.objectTreeNode.Nodes.Find("BORDERCOLOR", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BORDERCOLOR");
                        }
                        DTSTools.SetAttributeReadOnly(this, "BGCOLOR", true);
                        break;
                    case "BARWIDTH": //BAR宽度
                        this.barWidth = DTSTools.ConvertToInt(strInnerText, 0);
                        if (this.objectTreeNode.Nodes.Find("BARWIDTH", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BARWIDTH");
                        }
                        DTSTools.SetAttributeReadOnly(this, "BARWIDTH", true);
                        break;
                    case "SHOWSCALE": //是否显示
                        this.showScale = DTSTools.ConvertToInt(strInnerText, 0) == 1 ? true : false;
                        if (this.objectTreeNode.Nodes.Find("SHOWSCALE", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SHOWSCALE");
                        }
                        DTSTools.SetAttributeReadOnly(this, "SHOWSCALE", true);
                        break;
                    case "SCALEWIDTH": //刻度宽度
                        this.scaleWidth = DTSTools.ConvertToInt(strInnerText, 0);
                        if (this.objectTreeNode.Nodes.Find("SCALEWIDTH", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SCALEWIDTH");
                        }
                        DTSTools.SetAttributeReadOnly(this, "SCALEWIDTH", true);
                        break;
                    case "MAXVALUE": //最大值
                        this.maxValue = Convert.ToDouble(DTSTools.ConvertToDecimal(strInnerText, 0));
                        if (this.objectTreeNode.Nodes.Find("MAXVALUE", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("MAXVALUE");
                        }
                        DTSTools.SetAttributeReadOnly(this, "MAXVALUE", true);
                        break;
                    case "TITLE": //标题
                        this.title = strInnerText;
                        if (this.objectTreeNode.Nodes.Find("TITLE", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("TITLE");
                        }
                        DTSTools.SetAttributeReadOnly(this, "TITLE", true);
                        break;
                    case "TEMPS"://温度计的段信息
                        //增加温度计段信息节点
                        CustomTreeNode ctn = new CustomTreeNode("TEMPS");
                        if (ctn.Nodes.Find("TEMPS", false).Length > 0)
                        {
                            ctn.Nodes.RemoveAt(0);
                        }
                        // A new TEMPS node is added for every Temps element, so each segment gets
                        // its own branch.
                        objectTreeNode.Nodes.Add(ctn);
                        DTSTools.SetAttributeReadOnly(this, "TEMPS", true);
                        TemperatureInfo tiInfo = new TemperatureInfo();
                        foreach (XmlNode xm in subNode.ChildNodes)
                        {
                            string str = xm.Name.ToUpper();
                            string si = xm.InnerText.Trim();
                            if (si.StartsWith("\n"))
                            {
                                si = si.Substring(1);
                            }
                            switch (str)
                            {
                                case "TEMPCOLOR":
                                    tiInfo.TempColor = ColorHandler.GetColor(si);
                                    if (ctn.Nodes.Find("TEMPCOLOR", false).Length == 0)
                                    {
                                        ctn.Nodes.Add("TEMPCOLOR");
                                    }
                                    // Read-only marks for segment values are set on the
                                    // TemperatureInfo object itself, not on this class.
                                    DTSTools.SetAttributeReadOnly(tiInfo, "TEMPCOLOR", true);
                                    break;
                                case "DIGIT":
                                    tiInfo.Digit = DTSTools.ConvertToInt(si, 0);
                                    if (ctn.Nodes.Find("DIGIT", false).Length == 0)
                                    {
                                        ctn.Nodes.Add("DIGIT");
                                    }
                                    DTSTools.SetAttributeReadOnly(tiInfo, "DIGIT", true);
                                    break;
                                case "LOWVALUE":
                                    tiInfo.DownValue = Convert.ToDouble(DTSTools.ConvertToDecimal(si, 0));
                                    if (ctn.Nodes.Find("LOWVALUE", false).Length == 0)
                                    {
                                        ctn.Nodes.Add("LOWVALUE");
                                    }
                                    DTSTools.SetAttributeReadOnly(tiInfo, "LOWVALUE", true);
                                    break;
                                case "HIGHVALUE":
                                    tiInfo.UpValue = Convert.ToDouble(DTSTools.ConvertToDecimal(si, 0));
                                    if (ctn.Nodes.Find("HIGHVALUE", false).Length == 0)
                                    {
                                        ctn.Nodes.Add("HIGHVALUE");
                                    }
                                    DTSTools.SetAttributeReadOnly(tiInfo, "HIGHVALUE", true);
                                    break;
                            }
                        }

                        // As in ReadSubXmlNode, segments are collected in document order into the
                        // list that was cleared at the start.
                        tiList.Add(tiInfo);
                        break;
                }
            }
        }
    }
}
