/*
 * Holds the settings for one report read from an XML node: identifying strings, an integer report
 * ID, title and tail text, a filter string, lists of field groups and table fields, and
 * sub-objects for the menu bar, button, result browser, position and font. The node-taking
 * constructor stores the GUID and node and calls ReadSubXmlNode. That method lets StyleHandler add
 * style data, recreates both lists, then walks the children once, copying text values and building
 * each sub-object from its child with the same GUID. Unknown non-comment children are removed, and
 * so are blank ones when BaseForm.OptimizeFlag is set. Text values here are taken untrimmed.
 */
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 对应一个报表展现的xml中的节点赌赢的配置信息
    /// </summary>
    [Serializable]
    public class ReportConfig : IXmlObject
    {
        /// <summary>
        /// 对象的唯一标识
        /// </summary>
        private string objectGuid = string.Empty;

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
        /// 报表标题
        /// </summary>
        private string reportTitle = string.Empty;

        /// <summary>
        /// 报表id
        /// </summary>
        private int reportID;

        /// <summary>
        /// 报表的结尾
        /// </summary>
        private string reportTail = string.Empty;

        /// <summary>
        /// 标题栏
        /// </summary>
        private List<ReportFieldGroup> fieldGroup;

        /// <summary>
        /// 将将服务器发送的字段绘制成表格的中表格的描述
        /// </summary>
        private List<ReportTableField> reportTableField;

        /// <summary>
        /// 数据不断推送过来时的过略条件
        /// </summary>
        private string filter = string.Empty;

        /// <summary>
        /// 菜单栏
        /// </summary>
        private ReportControl menuBar;

        /// <summary>
        /// 按钮
        /// </summary>
        private ReportControl okButton;

        /// <summary>
        /// 返回结果
        /// </summary>
        private ReportControl resultBrowser;

        /// <summary>
        /// 报表位置
        /// </summary>
        private Position position;

        /// <summary>
        /// 报表字体信息
        /// </summary>
        [Browsable(false)]
        private CustomFont reportFont;

        /// <summary>
        /// 指向对象对应的XML节点对象
        /// </summary>
        private XmlNode objectXmlNode = null;

        /// <summary>
        /// 空的构造函数
        /// </summary>
        public ReportConfig()
        { }

        /// <summary>
        /// 通过传入的XML节点来得到对应的类的信息
        /// </summary>
        /// <param name="node"></param>
        public ReportConfig(XmlNode node, string objectGuid)
        {
            // The GUID is set first because ReadSubXmlNode passes it to StyleHandler and to each
            // sub-object.
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region 属性的具体信息

        /// <summary>
        /// 对象的对应的GUID的值
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get
            {
                return this.objectGuid;
            }
            set
            {
                this.objectGuid = value;
            }
        }

        /// <summary>
        /// 交易方案号
        /// </summary>
        [DisplayName("交易方案号")]
        [Description("")]
        [Browsable(true)]
        [Category("Appearance")]
        public string PortfolioID
        {
            get
            {
                return this.portfolioID;
            }
            set
            {
                this.portfolioID = value;
            }
        }

        /// <summary>
        /// 策略号
        /// </summary>
        [DisplayName("策略号")]
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        public string StrategyID
        {
            get
            {
                return this.strategyID;
            }
            set
            {
                this.strategyID = value;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        [DisplayName("版本号")]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        public string VersionID
        {
            get
            {
                return this.versionID;
            }
            set
            {
                this.versionID = value;
            }
        }

        /// <summary>
        /// 报表标题
        /// </summary>
        [DisplayName("报表标题")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        public string ReportTitle
        {
            get
            {
                return this.reportTitle;
            }
            set
            {
                this.reportTitle = value;
            }
        }

        /// <summary>
        /// 报表代码
        /// </summary>
        [DisplayName("报表ID")]
        [Description("")]
        [Category("Appearance")]
        [Browsable(true)]
        public int ReportID
        {
            // This stays 0 unless a REPORTID child converts to something else.
            get
            {
                return this.reportID;
            }
            set
            {
                this.reportID = value;
            }
        }

        /// <summary>
        /// 报表的结尾
        /// </summary>
        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("报表的结尾")]
        public string ReportTail
        {
            get
            {
                return this.reportTail;
            }
            set
            {
                this.reportTail = value;
            }
        }

        /// <summary>
        /// 报表标题栏
        /// </summary>
        [Browsable(false)]
        public List<ReportFieldGroup> FieldGroup
        {
            // Null until ReadSubXmlNode runs; afterwards it is a fresh list on each read.
            get
            {
                return this.fieldGroup;
            }
            set
            {
                this.fieldGroup = value;
            }
        }

        /// <summary>
        /// 将字段组成表格所需的属性的值
        /// </summary>
        [Browsable(false)]
        public List<ReportTableField> ReportTableField
        {
            // This follows the same rule: null before the first read, then a new list on each
            // read.
            get
            {
                return this.reportTableField;
            }
            set
            {
                this.reportTableField = value;
            }
        }

        /// <summary>
        /// 过滤器条件
        /// </summary>
        [DisplayName("报表ID")]
        [Description("当服务器发送字段和XML中的配置相同时,才在程序启动时显示报表")]
        [Browsable(true)]
        [Category("Appearance")]
        public string Filter
        {
            get
            {
                return this.filter;
            }
            set
            {
                this.filter = value;
            }
        }

        /// <summary>
        /// 菜单栏
        /// </summary>
        [Browsable(false)]
        public ReportControl MenuBar
        {
            // Null unless a MENUBAR child has been read; the same holds for OkButton,
            // ResultBrowser and Position.
            get
            {
                return this.menuBar;
            }
            set
            {
                this.menuBar = value;
            }
        }

        /// <summary>
        /// 按钮
        /// </summary>
        [Browsable(false)]
        public ReportControl OkButton
        {
            get
            {
                return this.okButton;
            }
            set
            {
                this.okButton = value;
            }
        }

        /// <summary>
        /// 返回结果
        /// </summary>
        [Browsable(false)]
        public ReportControl ResultBrowser
        {
            get
            {
                return this.resultBrowser;
            }
            set
            {
                this.resultBrowser = value;
            }
        }

        /// <summary>
        /// 报表位置
        /// </summary>
        [Browsable(false)]
        public Position Position
        {
            get
            {
                return this.position;
            }
            set
            {
                this.position = value;
            }
        }

        /// <summary>
        /// Built from a REPORTFONT child; null when there is none.
        /// </summary>
        public CustomFont ReportFont
        {
            get { return reportFont; }
            set { reportFont = value; }
        }

        #endregion

        #region 从XML节点开始读取的数据由IXml

        /// <summary>
        /// 从XML中节点中读取数据 
        /// </summary>
        public void ReadSubXmlNode()
        {
            // Without a node both lists stay null and nothing is pruned.
            if (objectXmlNode == null)
            {
                return;
            }

            // Removal is deferred so ChildNodes is not changed while it is being enumerated.
            List<XmlNode> delNodes = new List<XmlNode>();

            //将Class属性注入到XML节点中
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // Both lists are replaced with new instances on every read. The scalar properties and
            // single sub-objects keep their earlier values when their child is missing.
            FieldGroup = new List<ReportFieldGroup>();
            this.ReportTableField = new List<ReportTableField>();
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string name = node.Name;
                // The text is taken untrimmed, so surrounding spaces reach PortfolioID,
                // ReportTitle and the other string properties as written.
                string value = node.InnerText;
                // Because the text is not trimmed, this branch can fire. Exactly one leading
                // newline is cut and the node text is rewritten, so "\n  abc" becomes "  abc" both
                // in the property and in the XML. A value starting with "\r\n" begins with "\r"
                // and is left alone.
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                // Only the comparison is upper-cased, so tags match regardless of case.
                switch (name.ToUpper())
                {
                    case "PORTFOLIOID":
                        PortfolioID = value;
                        break;

                    case "STRATEGYID":
                        StrategyID = value;
                        break;

                    case "VERSIONID":
                        VersionID = value;
                        break;

                    case "REPORTID":
                        // The untrimmed text is converted with 0 as the second argument.
                        ReportID = DTSTools.ConvertToInt(value, 0);
                        break;

                    case "FILTER":
                        // Filter is stored as raw text; it is not parsed here.
                        Filter = value;
                        break;

                    // The title and tail tags are matched with their underscores, REPORT_TITLE and
                    // REPORT_TAIL.
                    case "REPORT_TITLE":
                        ReportTitle = value;
                        break;

                    case "REPORTFIELDGROUP":
                        // One group is added per REPORTFIELDGROUP child, in document order, and
                        // table fields are added the same way.
                        FieldGroup.Add(new ReportFieldGroup(node, this.objectGuid));
                        break;

                    case "REPORTTABLEFIELD":
                        ReportTableField.Add(new ReportTableField(node, this.objectGuid));
                        break;

                    case "MENUBAR":
                        // Each control child builds a new ReportControl from that child; a
                        // repeated tag replaces the earlier one.
                        MenuBar = new ReportControl(node, this.objectGuid);
                        break;

                    case "OKBUTTON":
                        OkButton = new ReportControl(node, this.objectGuid);
                        break;

                    case "RESULTBROWSER":

                        ResultBrowser = new ReportControl(node, this.objectGuid);
                        break;

                    case "REPORT_TAIL":
                        ReportTail = value;
                        break;

                    case "POSITION":
                        // The position and font sub-objects take the child node and this GUID like
                        // the others.
                        Position = new Position(node, this.objectGuid);
                        break;

                    case "REPORTFONT":

                        ReportFont = new CustomFont(node, this.objectGuid);
                        break;

                    case "CLASS":
                        // CLASS children are neither read nor removed.
                        break;

                    default:

                        // Any other non-comment child, text nodes included, is marked for removal;
                        // Contains keeps it from being listed twice.
                        if (node.NodeType != XmlNodeType.Comment && !delNodes.Contains(node))
                        {
                            delNodes.Add(node);
                        }
                        break;
                }

                // With OptimizeFlag on, blank children go as well, after parsing. A container such
                // as REPORTFIELDGROUP whose descendant text is all blank is removed from the XML
                // even though its object was already built.
                if (BaseForm.OptimizeFlag && node.InnerText.Trim() == string.Empty && (!delNodes.Contains(node)))
                {
                    delNodes.Add(node);
                }
            }

            foreach (XmlNode delNode in delNodes)
            {
                // RemoveChild changes the shared node in place.
                this.objectXmlNode.RemoveChild(delNode);
            }
        }

        /// <summary>
        /// 设置一个默认值 用于初始化
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 将当前对象值写成XML节点
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 当属性值改变时时刷新底层的XML节点数据
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 对象对应的XML的节点 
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
