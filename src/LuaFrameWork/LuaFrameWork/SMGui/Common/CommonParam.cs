/*
 * Holds the portfolio, strategy, version and event IDs, a field map and a timeout for one XML
 * element, and prunes that element as it reads it. The XML constructor stores the element and its
 * guid, then calls ReadSubXmlNode. That method first passes the element to
 * StyleHandler.AppendStyleToXml, then maps each child by upper-cased name onto a field. Unknown
 * non-comment children are always removed, and blank ones too when BaseForm.OptimizeFlag is set.
 * The guid also chooses the BaseForm XML handler that parses the field map.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using StrategyMonitor.SMGui.Common;
using TestMonitor.Utils;

namespace LuaFrameWork.SMGui.Common
{
    /// <summary>
    /// 账号和方案
    /// </summary>
    [Serializable]
    public class CommonParam:IXmlObject
    {

        #region 变量区
        private XmlNode objectXmlNode;
        private string objectGuid = string.Empty;

        private string portfolioID = string.Empty;
        private string strategyID = string.Empty;
        private string versionID = string.Empty;
        private string eventID = string.Empty;
        private Dictionary<string, FieldMapField> fieldMap = new Dictionary<string, FieldMapField>();
        /// <summary>
        /// Starts at 3600, the same number the TIMEOUTINTERVAL read passes to ConvertToInt, so an
        /// object built without XML holds that value.
        /// </summary>
        private int timeOutInterval = 3600;
        #endregion

        #region 属性区
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("交易方案号")]
        public string PortfolioID
        {
            get { return portfolioID; }
            set { portfolioID = value; }
        }
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("策略号")]
        public string StrategyID
        {
            get { return strategyID; }
            set { strategyID = value; }
        }
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("版本号")]
        public string VersionID
        {
            get { return versionID; }
            set { versionID = value; }
        }
        [Browsable(true)]
        [Description("")]
        [DisplayName("输出事件号")]
        [Category("Appearance")]
        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }
        [Browsable(true)]
        [Description("")]
        [Category("Appearance")]
        [DisplayName("字段配置")]
        public Dictionary<string, FieldMapField> FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }
        [Description("接受CommonParam信息的超时时间， 不设置默认为3600毫秒")]
        [Category("Appearance")]
        [Browsable(true)]
        [DisplayName("超时时间")]
        public int TimeOutInterval
        {
            get { return timeOutInterval; }
            set { timeOutInterval = value; }
        }
        #endregion
        #region 成员方法区
        public CommonParam()
        { }

        /// <summary>
        /// The guid must be set before ReadSubXmlNode runs, because the style call and the
        /// field-map handler lookup both use it.
        /// </summary>
        public CommonParam(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// 读取xml对象的子节点
        /// </summary>
        public void ReadSubXmlNode()
        {
            // With no element, as after the parameterless constructor, reading does nothing and
            // every field keeps its initial value.
            if (objectXmlNode == null) { return; }
            List<XmlNode> optimizeList = new List<XmlNode>();

            SMGui.CustomerControls.Styles.StyleHandler sh = SMGui.CustomerControls.Styles.StyleHandler.GetInstance();
            // Called before the child loop, so the loop reads the element as it stands after this
            // call.
            sh.AppendStyleToXml(objectXmlNode, objectGuid);

            string name;
            string value;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                name = node.Name;
                value = node.InnerText;
                // The value is not trimmed here, so exactly one leading newline is cut and written
                // back into the node: "\n\nX" becomes "\nX", and any other whitespace stays.
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                // Names are matched case-insensitively by upper-casing, so <portfolioId> and
                // <PORTFOLIOID> both fill portfolioID; a repeated child overwrites the earlier
                // value.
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
                    case "EVENTID":
                        EventID = value;
                        break;
                    case "FIELDMAP":
                        // The current map is handed in and the returned map replaces it, so the
                        // handler's result decides what a second FIELDMAP child does to entries
                        // already read.
                        fieldMap = SMGui.BaseForm.GetXmlHandler(ObjectGuid).GetFieldMap(node, fieldMap);
                        break;
                    case "TIMEOUTINTERVAL":
                        timeOutInterval = DTSTools.ConvertToInt(value, 3600);
                        break;
                    // CLASS is recognised only so the default branch does not remove it.
                    case "CLASS":
                        break;
                    default:
                        // Any other element is queued for removal whatever OptimizeFlag says;
                        // comment nodes are kept, and Contains stops a node from being queued
                        // twice.
                        if (node.NodeType != XmlNodeType.Comment && !optimizeList.Contains(node))
                            optimizeList.Add(node);
                        break;
                }
                // With OptimizeFlag set, a recognised child whose text is empty or only whitespace
                // is also pruned, after its value has already been read.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && !optimizeList.Contains(node))
                {
                    optimizeList.Add(node);
                }
            }

            // Removal waits until the loop ends, because removing children from ChildNodes while
            // the foreach enumerates it would disturb the enumeration and skip nodes.
            foreach (XmlNode node in optimizeList)
            {
                objectXmlNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// 设置xml子节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象写入xml节点树中
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        /// <summary>
        /// 将属性对象的性能更新到xml对象树中
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }
        #endregion
    }
}
