/*
 * Holds the settings of a chip (cost-line) chart, read from one XML node. The XML constructor
 * stores the node and the form GUID and then calls ReadSubXmlNode. That method lets StyleHandler
 * merge styles into the node and then walks its children, matching tag names without regard to
 * case. It fills the strategy identifiers, field indexes, colours and chip percentage, and builds
 * both the Condition list and the ConditionDic name map. Unknown tags are ignored and never
 * removed from the XML. The default constructor leaves the node null, so every field keeps its
 * initial value.
 */
using System;
using System.Xml;
using System.Drawing;


using System.ComponentModel;
using System.Collections.Generic;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

using StrategyMonitor.SMGui.Utils;
namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 成本线图
    /// </summary>
    public class CustomChips : IXmlObject
    {
        #region 成员变量
        /// <summary>
        /// 成本线对象XML节点
        /// </summary>
        private XmlNode objectXmlNode;
        
        /// <summary>
        /// 每个对象的唯指定识别符
        /// </summary>
        private string objectGuid = string.Empty;

        #region 策略信息

        /// <summary>
        /// 交易方案号
        /// </summary>
        private string portfolioID = string.Empty;

        /// <summary>
        /// 策略号
        /// </summary>
        private string strategyID = string.Empty;

        /// <summary>
        /// 版本号
        /// </summary>
        private string versionID = string.Empty;

        /// <summary>
        /// 对应的事件号
        /// </summary>
        private string eventID = string.Empty;

        #endregion

        /// <summary>
        /// 名字
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        ///左键字段索引
        /// </summary>
        private string leftXFieldIndex = string.Empty;

        /// <summary>
        /// 右键字段索引
        /// </summary>
        private string rightXFieldIndex = string.Empty;

        /// <summary>
        /// Y轴字段索引
        /// </summary>
        private string yFieldIndex = string.Empty;

        /// <summary>
        /// 刻度颜色
        /// </summary>
        private System.Drawing.Color scaleColor = System.Drawing.Color.Red;

        /// <summary>
        ///左键颜色
        /// </summary>
        private System.Drawing.Color leftXColor = System.Drawing.Color.Lime;

        /// <summary>
        /// 右键颜色
        /// </summary>
        private System.Drawing.Color rightXColor = System.Drawing.Color.Orange;

        /// <summary>
        /// 当前请求的ID
        /// </summary>
        private int currentRequestID = -1;

        /// <summary>
        /// 成本线百分比
        /// </summary>
        private int chipPercent = 30;

        /// <summary>
        /// 条件列表
        /// </summary>
        private List<Condition> condition = new List<Condition>();

        /// <summary>
        /// 条件字典
        /// </summary>
        private Dictionary<string, string> conditionDic = new Dictionary<string, string>();

        /// <summary>
        /// 图表标题
        /// </summary>
        private string title = string.Empty;

        #endregion

        #region 构造函数
        /// <summary>
        /// Default 构造函数
        /// </summary>
        public CustomChips()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="node">XML节点</param>
        /// <param name="objectGuid">唯一性guid，保存于form中</param>
        public CustomChips(XmlNode node, string objectGuid)
        {
            // The GUID must be assigned before ReadSubXmlNode, because that method passes it to
            // StyleHandler and to every Condition it creates.
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            this.ReadSubXmlNode();
        }
        #endregion
        #region 属性
         /// <summary>
        /// 各对象的唯一标识Guid
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            // This changes only the stored GUID and does not re-read the node. Objects already
            // built from it, such as Conditions, keep the GUID they were given.
            get { return this.objectGuid; }
            set { this.objectGuid = value; }
        }

        #region IXmlObject 成员
        /// <summary>
        /// 成本线图对象所对应的XML节点
        /// </summary>
        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            // Setting a new node does not parse it. ReadSubXmlNode has to be called afterwards to
            // load its values.
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }
        #endregion

        /// <summary>
        /// 交易方案号
        /// </summary>
        [Description(""), DisplayName("交易方案号"), Category("Appearance"), Browsable(true)]
        public string PortfolioID
        {
            get { return this.portfolioID; }
            set { this.portfolioID = value; }
        }

        /// <summary>
        /// 策略号
        /// </summary>
        [Browsable(true),DisplayName("策略号"), Description(""),Category("Appearance")]
        public string StrategyID
        {
            get { return this.strategyID; }
            set { this.strategyID = value; }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [Browsable(true), Description(""), Category("Appearance"), DisplayName("版本号")]
        public string VersionID
        {
            get { return this.versionID; }
            set { this.versionID = value; }
        }

        /// <summary>
        /// 对应的事件号
        /// </summary>
        [Browsable(true), DisplayName("对应的事件号"), Category("Appearance"), Description("")]
        public string EventID
        {
            get { return this.eventID; }
            set { this.eventID = value; }
        }
       
        /// <summary>
        /// 名字
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        ///左键字段索引
        /// </summary>
        public string LeftXFieldIndex
        {
            get { return this.leftXFieldIndex; }
            set { this.leftXFieldIndex = value; }
        }

        /// <summary>
        /// 右键字段索引
        /// </summary>
        public string RightXFieldIndex
        {
            get { return this.rightXFieldIndex; }
            set { this.rightXFieldIndex = value; }
        }

        /// <summary>
        /// Y轴字段索引
        /// </summary>
        public string YFieldIndex
        {
            get { return this.yFieldIndex; }
            set { this.yFieldIndex = value; }
        }

        /// <summary>
        /// 刻度颜色
        /// </summary>
        public System.Drawing.Color ScaleColor
        {
            get { return this.scaleColor; }
            set { this.scaleColor = value; }
        }

        /// <summary>
        ///左键颜色
        /// </summary>
        public System.Drawing.Color LeftXColor
        {
            get { return this.leftXColor; }
            set { this.leftXColor = value; }
        }

        /// <summary>
        /// 右键颜色
        /// </summary>
        public System.Drawing.Color RightXColor
        {
            get { return this.rightXColor; }
            set { this.rightXColor = value; }
        }

        /// <summary>
        /// 当前请求的ID
        /// </summary>
        public int CurrentRequestID
        {
            // Starts at -1. No code shown here changes it except this setter.
            get { return this.currentRequestID; }
            set { this.currentRequestID = value; }
        }

        /// <summary>
        /// 成本线百分比
        /// </summary>
        public int ChipPercent
        {
            // Starts at 30, and ReadSubXmlNode uses the same value as the fallback for
            // CHIPPERCENT.
            get { return this.chipPercent; }
            set { this.chipPercent = value; }
        }

        /// <summary>
        /// 条件列表
        /// </summary>
        [DisplayName("字段配置"), Category("Appearance"), Description(""), Browsable(true)]
        public List<Condition> Condition
        {
            // Replacing the list does not rebuild ConditionDic. Only ReadSubXmlNode keeps the two
            // in step.
            get { return this.condition; }
            set { this.condition = value; }
        }

        /// <summary>
        /// 条件字典
        /// </summary>
        public Dictionary<string, string> ConditionDic
        {
            // Maps each condition Name to the text to show for it. When ShowName is empty, the
            // Name itself is the value.
            get { return this.conditionDic; }
            set { this.conditionDic = value; }
        }

        /// <summary>
        /// 图表标题
        /// </summary>
        public string Title
        {
            get { return this.title; }
            set { this.title = value; }
        }
        #endregion
        #region 运算方法

        /// <summary>
        /// 读节点的所有子元素并把它们转换成XML对象
        /// </summary>
        public void ReadSubXmlNode()
        {
            // A null node happens after the default constructor. The method returns here, so every
            // field keeps its default.
            if (this.objectXmlNode == null)
                return;
            List<XmlNode> removeNodes = new List<XmlNode>();
            // Styles are merged into the node before the loop, so the children read below are the
            // ones present after this call.
            StyleHandler.GetInstance().AppendStyleToXml(this.objectXmlNode, objectGuid);
            foreach (XmlNode node in this.objectXmlNode.ChildNodes)
            {
                // Upper-casing makes tag matching case-insensitive. For example, <PortfolioId> and
                // <PORTFOLIOID> both reach the PORTFOLIOID case.
                string xmlNodeName = node.Name.ToUpper();
                string nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {//多了一个换行符
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }

                Condition newCondition;
                // There is no default case, so unrecognised children are skipped and left in the
                // XML untouched.
                switch (xmlNodeName)
                {
                    case "PORTFOLIOID": { this.portfolioID = nodeText; break; }
                    case "STRATEGYID": { this.strategyID = nodeText; break; }
                    case "VERSIONID": { this.versionID = nodeText; break; }
                    case "TITLE": { this.title = nodeText; break; }
                    case "EVENTID": { this.eventID = nodeText; break; }
                    case "NAME": { this.name = nodeText; break; }
                    case "LEFTXFIELDINDEX": { this.leftXFieldIndex = nodeText; break; }
                    case "RIGHTXFIELDINDEX": { this.rightXFieldIndex = nodeText; break; }
                    // This goes through the property instead of the field. The setter only
                    // assigns, so the result is the same.
                    case "YFIELDINDEX": { this.YFieldIndex = nodeText; break; }
                    // The three colour tags replace the initial Red, Lime and Orange only when the
                    // tag is present.
                    case "SCALECOLOR": { this.scaleColor = ColorHandler.GetColor(nodeText); break; }
                    case "LEFTXCOLOR": { this.leftXColor = ColorHandler.GetColor(nodeText); break; }
                    case "RIGHTXCOLOR": { this.rightXColor = ColorHandler.GetColor(nodeText); break; }
                    // Each CONDITION child is parsed by Condition, using the same GUID, and added
                    // to the list in document order.
                    case "CONDITION":
                        {
                            newCondition = new Condition(node, objectGuid);
                            this.condition.Add(newCondition);
                            // For a condition named A with ShowName B, the map gets A→B. With an
                            // empty ShowName it gets A→A.
                            if (newCondition.ShowName == string.Empty)
                            {
                                // The indexer assignment overwrites instead of throwing on a
                                // repeated Name. Two conditions named A both stay in the list, but
                                // the map keeps only the later one's display text.
                                this.conditionDic[newCondition.Name] = newCondition.Name;
                            }
                            else
                            {
                                this.conditionDic[newCondition.Name] = newCondition.ShowName;
                            }
                            break;
                        }
                    // The text goes through DTSTools.ConvertToInt with 30 as its second argument,
                    // which is the same value the field starts with.
                    case "CHIPPERCENT": {this.chipPercent = DTSTools.ConvertToInt(nodeText,30);break;}
                }
            }
          
        }

        /// <summary>
        /// 设置XML中的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 写XML节点的值
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XML节点的值
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
