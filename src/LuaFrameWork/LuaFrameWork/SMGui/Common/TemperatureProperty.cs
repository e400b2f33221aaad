/*
 * Parses a thermometer widget's settings from one XML element: colours, bar and scale widths,
 * whether the scale is shown, a maximum value, a title, and a list of TemperatureInfo bands with
 * one per TEMPS child. The XML constructor parses at once through ReadSubXmlNode. That method
 * first lets StyleHandler merge style content into the element for the given form GUID, then reads
 * every child by case-insensitive name. The same pass also deletes some children from the live XML
 * element, so the element is changed in place.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing;
using LuaFrameWork.SMGui.CustomerControls;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using ColorHandler = StrategyMonitor.SMGui.Common.ColorHandler;
using TemperatureInfo = ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.TemperatureInfo;

namespace LuaFrameWork.SMGui.Common
{
    public class TemperatureProperty : IXmlObject
    {
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode;

        /// <summary>
        /// Filled only by ReadSubXmlNode, which clears it first so that a second read replaces the
        /// bands instead of duplicating them.
        /// </summary>
        private List<TemperatureInfo> tiList = new List<TemperatureInfo>();
        private Color bgColor = SystemColors.Control;
        private Color borderColor = Color.Gray;
        /// <summary>
        /// This default survives only when no BARWIDTH child exists; a present but non-numeric
        /// BARWIDTH falls back to the 0 passed to ConvertToInt, not to 20.
        /// </summary>
        private int barWidth = 20;
        //是否显示温度计刻度
        private bool showScale = false;
        //温度计刻度宽度
        private int scaleWidth = 20;
        // 最大值的百分比
        private double maxValue = 0;

        // 标题
        private string title = string.Empty;



        /// <summary>
        /// 构造函数
        /// </summary>
        public TemperatureProperty() { }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="objectNode">每一个具体对象的XmlNode</param>
        /// <param name="objectGuid">父级窗口的引用的Guid</param>
        public TemperatureProperty(XmlNode objectNode, string objectGuid)
        {
            // The GUID and node are stored before ReadSubXmlNode runs because it reads both. The
            // parameterless constructor leaves the node null, so parsing does nothing until
            // ObjectXmlNode is set and ReadSubXmlNode is called.
            this.objectGuid = objectGuid;
            objectXmlNode = objectNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// 温度计信息
        /// </summary>
        public List<TemperatureInfo> TiList
        {
            get { return tiList; }
            set { tiList = value; }
        }

        public Color BgColor
        {
            get { return bgColor; }
            set { bgColor = value; }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }

        public int BarWidth
        {
            get { return barWidth; }
            set { barWidth = value; }
        }

        public bool ShowScale
        {
            get { return showScale; }
            set { showScale = value; }
        }

        public int ScaleWidth
        {
            get { return scaleWidth; }
            set { scaleWidth = value; }
        }

        public double MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        #region IXmlObject 成员
        /// <summary>
        /// 读取XmlNode中的温度计配置信息
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            tiList.Clear();
            // Children to delete are collected here and removed only after the loop, because
            // ChildNodes is a live list and removing nodes during the foreach would skip siblings.
            List<XmlNode> xmlNodes = new List<XmlNode>();
            // Called before the child walk so any children it adds to the element are parsed in
            // this same pass.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode subNode in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes matching case-insensitive, so "barWidth" and "BARWIDTH" both
                // reach the BARWIDTH case.
                string name = subNode.Name.ToUpper();
                string nodeText = subNode.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    subNode.InnerText = nodeText;
                }

                switch (name)
                {
                    case "BGCOLOR":
                        bgColor = ColorHandler.GetColor(nodeText);
                        break;
                    case "BORDERCOLOR":
                        borderColor = ColorHandler.GetColor(nodeText);
                        break;
                    case "BARWIDTH":
                        barWidth = DTSTools.ConvertToInt(nodeText, 0);
                        break;
                    case "SHOWSCALE":
                        // Only text converting to 1 turns the scale on; "0", "2" or non-numeric
                        // text all give false.
                        showScale = DTSTools.ConvertToInt(nodeText, 0) == 1;
                        // In optimize mode a false SHOWSCALE only repeats the field's own false
                        // default, so the node is queued for removal.
                        if (BaseForm.OptimizeFlag)
                        {
                            if (showScale == false)
                            {
                                if (!xmlNodes.Contains(subNode))
                                {
                                    xmlNodes.Add(subNode);
                                }
                            }
                        }
                        break;
                    case "SCALEWIDTH":
                        scaleWidth = DTSTools.ConvertToInt(nodeText, 0);
                        break;
                    case "MAXVALUE":
                        // Parsed as decimal and then widened to double; non-numeric text gives 0.
                        maxValue = Convert.ToDouble(DTSTools.ConvertToDecimal(nodeText, 0));
                        break;
                    case "TITLE":
                        title = nodeText;
                        break;
                    // Each TEMPS child becomes one TemperatureInfo, appended in document order.
                    // LOWVALUE maps to DownValue and HIGHVALUE to UpValue, and a band child that
                    // is absent leaves TemperatureInfo's own initial value.
                    case "TEMPS":
                        TemperatureInfo ti = new TemperatureInfo();
                        foreach (XmlNode subsubNode in subNode.ChildNodes)
                        {
                            string subname = subsubNode.Name.ToUpper();
                            string subNodeText = subsubNode.InnerText.Trim();
                            if (subNodeText.StartsWith("\n"))
                            {
                                subNodeText = subNodeText.Substring(1);
                            }
                            switch (subname)
                            {
                                case "TEMPCOLOR":
                                    ti.TempColor = ColorHandler.GetColor(subNodeText);
                                    break;
                                case "DIGIT":
                                    ti.Digit = DTSTools.ConvertToInt(subNodeText, 0);
                                    break;
                                case "LOWVALUE":
                                    ti.DownValue = Convert.ToDouble(DTSTools.ConvertToDecimal(subNodeText, 0));
                                    break;
                                case "HIGHVALUE":
                                    ti.UpValue = Convert.ToDouble(DTSTools.ConvertToDecimal(subNodeText, 0));
                                    break;
                            }
                        }
                        tiList.Add(ti);
                        break;
                    // CLASS is matched explicitly so that it stays in the XML instead of falling
                    // into the removing default branch.
                    case "CLASS":
                        break;
                    // Runs whether or not optimize mode is on. Every other child is queued for
                    // removal, including text and whitespace nodes (named "#text" and
                    // "#whitespace"), but comments are kept.
                    default:
                        if ((subNode.NodeType != XmlNodeType.Comment) && (!xmlNodes.Contains(subNode)))
                        {
                            xmlNodes.Add(subNode);
                        }
                        break;

                }
                // Checked after the switch on the node's current text, so in optimize mode even
                // recognised children with empty text, such as an empty TITLE, are removed.
                if ((BaseForm.OptimizeFlag) && (subNode.InnerText.Trim() == string.Empty))
                {
                    // Contains keeps a node from being queued twice, because a second RemoveChild
                    // on an already removed node would throw.
                    if (!xmlNodes.Contains(subNode))
                    {
                        xmlNodes.Add(subNode);
                    }
                }
            }
            foreach (XmlNode delnode in xmlNodes)
            {
                objectXmlNode.RemoveChild(delnode);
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
        /// 将属性写入XMLDOM
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新相关属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }


        /// <summary>
        /// 对应的XMLNode信息
        /// </summary>
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
        #endregion
    }
}
