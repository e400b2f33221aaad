/*
 * Holds the layout settings of a report field group and fills them from an XML node: title, table
 * or group display, row and column sizes, alignments, font and title sizes, header line style, and
 * an ordered list of ReportField entries. The node-taking constructor stores the node and GUID and
 * then calls ReadSubXmlNode. That method first has StyleHandler append style data to the node for
 * that GUID, then walks the child elements by upper-cased name, converting numeric text. It
 * finally deletes unrecognized children, and blank ones when BaseForm.OptimizeFlag is set, so
 * parsing also trims the source XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Drawing.Design;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    public class ReportFieldGroup : IXmlObject
    {
        /// <summary>
        /// One field entry of the group: its name, title, separator type and separator line width,
        /// built from NAME, TITLE, SEPERATOR and LINEWIDTH children of the FIELDMAP element.
        /// </summary>
        public class ReportField
        {
            private string name = string.Empty;
            [Description(""), Category("Appearance"), Browsable(true), DisplayName("字段名称")]
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            private string title = string.Empty;
            [Category("Appearance"), Description(""), Browsable(true), DisplayName("标题")]
            public string Title
            {
                get { return title; }
                set { title = value; }
            }

            private int seperator;
            [Category("Appearance"), Description(""), Browsable(true), DisplayName("分割线的类型")]
            public int Seperator {
                get { return seperator; }
                set { seperator = value; }
            }
            private int lineWidth;

            [Description(""), Browsable(true), DisplayName("分割线的宽度"), Category("Appearance")]
            public int LineWidth
            {
                get { return lineWidth; }
                set { lineWidth = value; }
            }
            public ReportField()
            { 

            }
        }
        private string objectGuid = string.Empty;
        private bool tableStyle;
        private string groupTitle = string.Empty;
        /// <summary>
        /// Null until ReadSubXmlNode runs on a non-null node, which replaces it with a new list.
        /// </summary>
        private List<ReportField> fieldMap;
        private int rowHeight;
        private int columnWidth;
        private string headAlign = string.Empty;
        private string valueAlign = string.Empty;
        private int fontSize;
        private int showHeadLine;
        private int titleSize;
        private int titleHeight;
        private int headLineWidth;
        private XmlNode objectXmlNode;

        /// <summary>
        /// Leaves FieldMap null and every number zero, because the values passed to ConvertToInt in
        /// ReadSubXmlNode apply only when a node is parsed.
        /// </summary>
        public ReportFieldGroup()
        { 
        
        }

        /// <summary>
        /// Both fields must be set before ReadSubXmlNode, which reads objectXmlNode and passes
        /// objectGuid to StyleHandler.
        /// </summary>
        public ReportFieldGroup(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }


        /// <summary>
        /// ReadSubXmlNode sets this to true only for a value of exactly 1, so "2" gives false.
        /// </summary>
        [Description("当此项为1时，是以表格显示； 当此项为0时，以组形式显示。"), Category("Appearance"), Browsable(true), DisplayName("表格显示")]
        public bool TableStyle
        {
            get { return tableStyle; }
            set { tableStyle = value; }
        }

        [Description(""), Category("Appearance"), Browsable(true), DisplayName("字段组的标题")]
        public string GroupTitle
        {
            get { return groupTitle; }
            set { groupTitle = value; }
        }

        [Description(""), Category("Appearance"), Browsable(true), DisplayName("字段属性")]
        public List<ReportField> FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }


        [Description(""), Category("Appearance"), Browsable(true), DisplayName("每行的高度")]
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        [Description(""), Category("Appearance"), Browsable(true), DisplayName("每列的宽度")]
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("表格头的排列方式")]
        public string HeadAlign
        {
            get { return headAlign; }
            set { headAlign = value; }
        }
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("表格内容的排列方式")]
        public string ValueAlign
        {
            get { return valueAlign; }
            set { valueAlign = value; }
        }

        [Description(""), Category("Appearance"), Browsable(true), DisplayName("表格文字的大小")]
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        [Description(""), Category("Appearance"), Browsable(true), DisplayName("显示的表格顶部横线的样式")]
        public int ShowHeadLine
        {
            get { return showHeadLine; }
            set { showHeadLine = value; }
        }
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("标题的大小")]
        public int TitleSize
        {
            get { return titleSize; }
            set { titleSize = value; }
        }
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("标题的行高度")]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }
       
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("显示的表格顶部横线的宽度")]
        public int HeadLineWidth
        {
            get { return headLineWidth; }
            set { headLineWidth = value; }
        }
        public void ReadSubXmlNode()
        {
            // With no node nothing is parsed, and FieldMap keeps its previous value, which is null
            // on a fresh object.
            if (objectXmlNode == null)
            {
                return;
            }
            // Children to delete are gathered here and removed only after the loop, so the
            // ChildNodes list being enumerated is not changed mid-iteration.
            List<XmlNode> xmlList = new List<XmlNode>();
            // Runs before the children are read, so any elements it adds to the node go through
            // the same matching and pruning.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // A fresh list on each call, so reading again replaces the entries rather than
            // appending to them.
            this.FieldMap = new List<ReportField>();
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                // Upper-casing makes matching case-insensitive: "rowHeight" and "ROWHEIGHT" both
                // reach the ROWHEIGHT case.
                string xmlCaption = child.Name.ToUpper();
                string xmlValue = child.InnerText;
                // One leading "\n" is dropped and written back into the node, for example "\n12"
                // becomes "12"; a second newline would remain.
                if (xmlValue.StartsWith("\n"))
                {
                    xmlValue = xmlValue.Substring(1);
                    child.InnerText = xmlValue;
                }
                switch (xmlCaption)
                {
                    case "GROUPTITLE":
                        this.GroupTitle = xmlValue;
                        break;
                    case "FIELDMAP":
                        // A NAME element starts a new entry, and TITLE and SEPERATOR fill that
                        // current entry. The entry is added to FieldMap only when its LINEWIDTH
                        // element arrives, so a field with no LINEWIDTH after its NAME never
                        // reaches the list.
                        ReportField rp = null;
                        foreach (XmlNode subchild in child.ChildNodes)
                        {
                            switch (subchild.Name.ToUpper())
                            {
                                case "NAME":
                                    rp = new ReportField();
                                    rp.Name = subchild.InnerText;
                                    break;
                                case "TITLE":
                                    rp.Title = subchild.InnerText;
                                    break;
                                case "SEPERATOR":
                                    // Each numeric element goes through ConvertToInt with its own
                                    // argument: 0 here and for the head line style, 1 for line
                                    // widths, 30 for row and title heights, 100 for column width,
                                    // and 12 for font and title size.
                                    rp.Seperator = subchild.InnerText.ConvertToInt(0);
                                    break;
                                case "LINEWIDTH":
                                    rp.LineWidth = subchild.InnerText.ConvertToInt(1);
                                    this.FieldMap.Add(rp);
                                    break;
                            }
                        }
                        break;
                    case "ROWHEIGHT":
                        this.RowHeight = xmlValue.ConvertToInt(30);
                        break;
                    case "TABLESTYLE":
                        // Compares the converted number with 1, matching the TableStyle
                        // description: 1 gives table display, and 0 or any other number gives
                        // group display.
                        this.TableStyle = xmlValue.ConvertToInt(0) == 1;
                        break;
                    case "COLUMNWIDTH":
                        this.ColumnWidth = xmlValue.ConvertToInt(100);
                        break;
                    case "HEADALIGN":
                        this.HeadAlign = xmlValue;
                        break;
                    case "VALUEALIGN":
                        this.ValueAlign = xmlValue;
                        break;
                    case "FONTSIZE":
                        this.FontSize = xmlValue.ConvertToInt(12);
                        break;
                    case "TITLESIZE":
                        TitleSize = xmlValue.ConvertToInt(12);
                        break;
                    case "SHOWHEADLINE":
                        ShowHeadLine = xmlValue.ConvertToInt(0);
                        break;
                    case "TITLEHEIGHT":
                        TitleHeight = xmlValue.ConvertToInt(30);
                        break;
                    case "HEADLINEWIDTH":
                        HeadLineWidth = xmlValue.ConvertToInt(1);
                        break;
                    // CLASS is recognized so it stays in the node, but it sets no property.
                    case "CLASS":
                        break;
                    default:
                        // Unrecognized elements are queued for removal, while comments are kept.
                        // For example, an unknown <Foo> child is deleted from the node, and the
                        // Contains check lists each node only once.
                        if (child.NodeType != XmlNodeType.Comment && !xmlList.Contains(child))
                        {
                            xmlList.Add(child);
                        }
                        break;
                }
                // With OptimizeFlag on, any child whose text is blank after trimming is also
                // queued, known or not. An empty GROUPTITLE is removed after GroupTitle has
                // already been set to the empty string.
                if(BaseForm.OptimizeFlag && child.InnerText.Trim() == string.Empty && !xmlList.Contains(child))
                    xmlList.Add(child);
            }
            // Removal happens here on the node itself, so the pruned XML is what later readers of
            // ObjectXmlNode see.
            foreach (XmlNode child in xmlList)
            {
                objectXmlNode.RemoveChild(child);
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
        /// Setting a new node does not re-parse it; ReadSubXmlNode has to be called for the
        /// properties to reflect it.
        /// </summary>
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
    }
}
