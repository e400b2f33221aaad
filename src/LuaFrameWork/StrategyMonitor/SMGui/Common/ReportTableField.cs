/*
 * Describes one table in a report, read from an XML element: its name, title, column list,
 * statistic field, width, row and title heights, text alignment and font sizes, each shown in a
 * property grid under Appearance. The XML constructor stores the node and guid and reads at once.
 * The read pass rebuilds Columns from the COLUMNS child, turning each COLUMN/COLUMNID pair into
 * one TableField, and strips a leading newline from each child's text, writing the change back
 * into the XML. Unknown non-comment children are removed and CLASS children are kept; blank
 * children go too when BaseForm.OptimizeFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 报告中表格的具体设置
    /// </summary>
    [Serializable]
    public class ReportTableField: IXmlObject
    {

        #region TableField内部类

        /// <summary>
        /// 表格列设置
        /// </summary>
        public class TableField
        {
            /// <summary>
            /// 列标题
            /// </summary>
            string column = string.Empty;
            /// <summary>
            /// 列标题
            /// </summary>
            [Browsable(true), Category("Appearance"), Description(""), DisplayName("标题")]
            public string Column
            {
                get { return column; }
                set { column = value; }
            }
            /// <summary>
            /// 列编号
            /// </summary>
            int columnID;
            /// <summary>
            /// Set from the COLUMNID element with Convert.ToInt32; that same element is what adds
            /// the column to the table's list.
            /// </summary>
            [Browsable(true), Category("Appearance"), Description(""), DisplayName("编号")]
            public int ColumnID
            {
                get { return columnID; }
                set { columnID = value; }
            }

            /// <summary>
            /// 每列数据的和
            /// </summary>
            double sumValue;
            /// <summary>
            /// Hidden from the grid and not read from XML; it starts at 0, and ReadSubXmlNode
            /// leaves it there.
            /// </summary>
            [Browsable(false)]
            public double SumValue
            {
                get { return sumValue; }
                set { sumValue = value; }
            }
        }

        #endregion

        /// <summary>
        /// 对应控件的唯一资源号
        /// </summary>
        private string objectGuid = string.Empty;

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// 表格的名称
        /// </summary>
        string name = string.Empty;

        /// <summary>
        /// 表格的名称
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("表格的名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 表格的标题
        /// </summary>
        string title = string.Empty;

        /// <summary>
        /// 表格的标题
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("表格的标题")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 表格的列
        /// </summary>
        List<TableField> columns;

        /// <summary>
        /// 表格的列
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("表格列设置")]
        public List<TableField> Columns
        {
            // Replaced by a new list at the start of every read, so columns from an earlier read
            // are discarded. It is null until the first read.
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// 表格的统计字段
        /// </summary>
        string statistic = string.Empty;

        /// <summary>
        /// 表格的统计字段
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("统计字段")]
        public string Statistic
        {
            get { return statistic; }
            set { statistic = value; }
        }

        /// <summary>
        /// 表格的宽度
        /// </summary>
        int width;

        /// <summary>
        /// 表格的宽度
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("表格的宽度")]
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// 表格每行的高度
        /// </summary>
        int rowHeight;

        /// <summary>
        /// 表格每行的高度
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("内容行的高度")]
        public int RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; }
        }

        /// <summary>
        /// 表格文字的排列方式Center居中,Left左,Right右
        /// </summary>
        string align = string.Empty;

        /// <summary>
        /// 表格文字的排列方式Center居中,Left左,Right右
        /// </summary>
        [Browsable(true), Category("Appearance"), Description("Center居中,Left左,Right右"), DisplayName("表格文字的排列方式")]
        public string Align
        {
            // Stored as given in the XML, with no check against Center, Left or Right, and the
            // text is not trimmed.
            get { return align; }
            set { align = value; }
        }

        /// <summary>
        /// 文字的大小
        /// </summary>
        int fontSize;

        /// <summary>
        /// 文字的大小
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("文字的大小")]
        public int FontSize
        {
            get { return fontSize; }
            set { fontSize = value; }
        }

        /// <summary>
        /// 标题的大小
        /// </summary>
        int titleSize;

        /// <summary>
        /// 标题的大小
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("标题的大小")]
        public int TitleSize
        {
            get { return titleSize; }
            set { titleSize = value; }
        }

        /// <summary>
        /// 标题的行高度
        /// </summary>
        int titleHeight;

        /// <summary>
        /// 标题的行高度
        /// </summary>
        [Browsable(true), Category("Appearance"), Description(""), DisplayName("标题的行高度")]
        public int TitleHeight
        {
            get { return titleHeight; }
            set { titleHeight = value; }
        }


        /// <summary>
        /// The element this table was read from; ReadSubXmlNode both reads it and edits it,
        /// removing children and rewriting text.
        /// </summary>
        XmlNode objectXmlNode;

        #region 构造函数

        /// <summary>
        /// 创建一个<see cref="ReportTableField"/> 类的实例
        ///</summary>
        public ReportTableField()
        {
        }

        /// <summary>
        /// 创建一个<see cref="ReportTableField"/> 类的实例
        ///</summary>
        public ReportTableField(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            // Reading happens inside the constructor, so an exception from a bad COLUMNID escapes
            // from new ReportTableField(...).
            ReadSubXmlNode();
        }

        #endregion



        #region IXmlObject 成员

        /// <summary>
        /// 读取Xml节点的子节属性
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> ls = new List<XmlNode>();
            //添加窗体布局样式
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            // Reset before the loop so repeated calls do not append to the previous columns; if
            // there is no COLUMNS child, the list is empty afterwards.
            this.Columns = new List<TableField>();
            foreach (XmlNode child in objectXmlNode.ChildNodes)
            {
                // ToUpper lets element names match in any case, e.g. <RowHeight> or <ROWHEIGHT>.
                string name = child.Name.ToUpper();
                // The text is not trimmed here; only one leading "\n" is taken off below, so
                // "\n\nSales" becomes "\nSales" and "  Sales " keeps its spaces.
                string val = child.InnerText;
                if (val.StartsWith("\n"))
                {
                    val = val.Substring(1);
                    // Writes the shortened text back into the XML element, so the document itself
                    // changes as it is read.
                    child.InnerText = val;
                }
                switch (name)
                {
                    case "NAME":
                        this.Name = val;
                        break;
                    case "TITLESIZE":
                        // DTSTools.ConvertToInt gets 12 as its second argument here, as it does
                        // for FONTSIZE; WIDTH gets 800, and ROWHEIGHT and TITLEHEIGHT get 30.
                        this.TitleSize = DTSTools.ConvertToInt(val, 12);
                        break;
                    case "WIDTH":
                        this.Width = DTSTools.ConvertToInt(val, 800);
                        break;
                    case "ROWHEIGHT":
                        this.RowHeight = DTSTools.ConvertToInt(val, 30);
                        break;
                    case "ALIGN":
                        this.Align = val;
                        break;
                    case "TITLE":
                        this.Title = val;
                        break;
                    case "COLUMNS":
                        // column carries the current COLUMN from one grandchild to the next; it is
                        // null until the first COLUMN is met.
                        TableField column = null;
                        // Grandchildren are read in document order: COLUMN starts a new TableField
                        // with its text as the title, and the COLUMNID after it sets the id and
                        // adds the field.
                        // <Column>Price</Column><ColumnID>2</ColumnID><Column>Qty</Column><ColumnID>3</ColumnID>
                        // gives two fields, Price/2 and Qty/3. A COLUMN with no COLUMNID after it
                        // is not added.
                        foreach (XmlNode cels in child.ChildNodes)
                        {
                            switch (cels.Name.ToUpper())
                            {
                                case "COLUMN":
                                    column = new TableField();
                                    column.Column = cels.InnerText;
                                    break;
                                case "COLUMNID":
                                    // A COLUMNID before any COLUMN finds column still null and
                                    // throws NullReferenceException. Text that is not an integer
                                    // makes Convert.ToInt32 throw FormatException, though
                                    // surrounding spaces are allowed.
                                    column.ColumnID = Convert.ToInt32(cels.InnerText);
                                    // A second COLUMNID after one COLUMN adds the same TableField
                                    // object again, and both entries then show the later id.
                                    this.Columns.Add(column);
                                    break;
                            }
                        }
                        // Names inside COLUMNS other than COLUMN and COLUMNID are neither read nor
                        // removed.
                        break;
                    case "STATISTIC":
                        this.Statistic = val;
                        break;
                    case "FONTSIZE":
                        this.FontSize = DTSTools.ConvertToInt(val, 12);
                        break;
                    case "TITLEHEIGHT":
                        this.TitleHeight = DTSTools.ConvertToInt(val, 30);
                        break;
                    case "CLASS":  //兼容Splitter的子控件
                        break;
                    default:
                        // Comments are kept; any other child not named above is queued for
                        // removal, and so are blank children under OptimizeFlag.
                        if (child.NodeType != XmlNodeType.Comment)
                        {
                            if (!ls.Contains(child))
                            {
                                ls.Add(child);
                            }
                        }
                        break;
                }
                //用于去除冗余的节点
                if (BaseForm.OptimizeFlag && child.InnerText.Trim() == String.Empty && !ls.Contains(child))
                    ls.Add(child);
            }
            //循环移除冗余的节点
            foreach (XmlNode node in ls)
            {
                // Removal happens after the loop so ChildNodes is not changed while being walked.
                // The Contains checks stop a node from being removed twice, which would throw
                // ArgumentException.
                objectXmlNode.RemoveChild(node);
            }

        }

        /// <summary>
        /// 设置XML节点的默认值
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 写入XML节点属性
        /// </summary>
        public void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 更新XML节点属性
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }


        /// <summary>
        /// 对应的Xml节点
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
