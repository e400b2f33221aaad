/*
 * Holds the grid of split panes for a work space or login form, read from an XML node. Row and
 * column counts come from the node's attributes, and one SplitterWnd is built for each SPLITTERWND
 * child element. Each pane is mirrored into two trees, a node in the object tree and a linked node
 * in the structure tree, and gets a back reference to this frame. The node-taking constructor
 * reads at once. ReloadSplitterWndFrames swaps in a new node and rebuilds the pane list, and
 * ReadStyleXmlNode takes the counts from the style node instead. Counts set by a reload or a style
 * are marked read-only through DTSTools, while a plain read leaves them editable.
 */
using System.CodeDom.Compiler;
using System.Xml;
using UserDesign.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 定义客户区的画布，3*2个窗格
    /// </summary>
    [Serializable()]
    public class SplitterWndFrames : IXmlObject
    {

        #region SplitterWndFrames Property

        string _workSpaceOrFormID;
        /// <summary>
        /// 工作界面或登陆界面唯一标识
        /// </summary>
        [ReadOnly(false), Browsable(false)]
        public string WorkSpaceOrFormID
        {
            get { return _workSpaceOrFormID; }
            set { _workSpaceOrFormID = value; }
        }
        int _rowCount;
        /// <summary>
        /// 表的行数
        /// </summary>
        [ReadOnly(false), Browsable(false)]
        public int RowCount
        {
            get { return _rowCount; }
            set { _rowCount = value; }
        }
        int _colCount;
        /// <summary>
        /// 表的列数
        /// </summary>
        [ReadOnly(false), Browsable(false)]
        public int ColCount
        {
            get { return _colCount; }
            set { _colCount = value; }
        }
        /// <summary>
        /// Created up front so reads can append to it; holds panes in the order their elements
        /// appear in the XML.
        /// </summary>
        List<SplitterWnd> _splitterWndList = new List<SplitterWnd>();
        /// <summary>
        /// 表的所有格子 N*N
        /// </summary>
        [ReadOnly(false), Browsable(false)]
        public List<SplitterWnd> SplitterWndList
        {
            get { return _splitterWndList; }
            set { _splitterWndList = value; }
        }



        #endregion

        #region SplitterWndFrames Methods
        /// <summary>
        /// Creates an empty frame with no XML node or tree nodes assigned; nothing is read.
        /// </summary>
        public SplitterWndFrames()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// Tree nodes are stored and linked back to this object before ReadSubXmlNode adds pane
        /// nodes beneath them.
        /// </summary>
        public SplitterWndFrames(XmlNode node, CustomTreeNode treeNode, CustomTreeNode treeNode_Structure)
        {
            IsClassChange = false;
            this.xn = node;
            this.objectTreeNode = treeNode;
            this.objectTreeNode_Structure = treeNode_Structure;
            this.objectTreeNode.XmlObject = this;

            ReadSubXmlNode();
        }

        /// <summary>
        /// 读取客户区画布的属性信息
        /// </summary>
        public override void ReadSubXmlNode()
        {
            //设置属性为可读可写
            SetPropertiesReadOnly(false);
            string attributeName;
            foreach (XmlAttribute xa in this.xn.Attributes)
            {
                // Names are trimmed and upper-cased, so RowCount, rowcount and ROWCOUNT all match.
                // Int32.Parse throws FormatException on a non-numeric value, which stops the read.
                attributeName = xa.Name.ToUpper().Trim();
                switch (attributeName)
                {
                    case "ROWCOUNT":
                        this.RowCount = Int32.Parse(xa.Value);
                        break;
                    case "COLCOUNT":
                        this.ColCount = Int32.Parse(xa.Value);
                        break;
                    default:
                        break;
                }
            }
            //读取客户区画布的格子信息
            foreach (XmlNode childNode in this.xn.ChildNodes)
            {
                // Text, comment and whitespace nodes are skipped, and element names match
                // case-insensitively. Each pane element yields an object-tree node, a
                // structure-tree node pointing at it through XmlTreeViewNode4Structure, and a
                // SplitterWnd that reads the element.
                if (childNode is XmlElement && childNode.Name.ToUpper() == "SPLITTERWND")
                {
                    //生成节点信息
                    CustomTreeNode ctnSplitteWnd = new CustomTreeNode("SplitterWnd");
                    this.ObjectTreeNode.Nodes.Add(ctnSplitteWnd);
                    //结构树节点
                    CustomTreeNode ctnSplitteWndS = new CustomTreeNode("SplitterWnd");
                    ctnSplitteWndS.XmlTreeViewNode4Structure = ctnSplitteWnd;
                    this.ObjectTreeNode_Structure.Nodes.Add(ctnSplitteWndS);
                    SplitterWnd splitterWndTemp = new SplitterWnd(childNode, ctnSplitteWnd, ctnSplitteWndS);
                    // Back reference so each pane can reach the frame that owns it.
                    splitterWndTemp.ParentSplitterWndFrames = this;
                    _splitterWndList.Add(splitterWndTemp);
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
        }

        public override void WriteXmlNode()
        {
        }


        /// <summary>
        /// 重新加载客户区画布
        /// </summary>
        /// <param name="node"></param>
        public void ReloadSplitterWndFrames(XmlNode node)
        {
            // From here on this object is bound to the new node, and it is read exactly as in
            // ReadSubXmlNode.
            this.xn = node;
            string attributeName;
            foreach (XmlAttribute xa in this.xn.Attributes)
            {
                attributeName = xa.Name.ToUpper().Trim();
                switch (attributeName)
                {
                    case "ROWCOUNT":
                        this.RowCount = Int32.Parse(xa.Value);
                        // Unlike ReadSubXmlNode, a reload locks each count after setting it; only
                        // counts present as attributes are locked.
                        DTSTools.SetAttributeReadOnly(this, "RowCount", true);
                        break;
                    case "COLCOUNT":
                        this.ColCount = Int32.Parse(xa.Value);
                        DTSTools.SetAttributeReadOnly(this, "ColCount", true);
                        break;
                    default:
                        break;
                }
            }
            // Emptied before rebuilding so panes from the previous node are not kept in the list.
            _splitterWndList.Clear();
            foreach (XmlNode childNode in this.xn.ChildNodes)
            {
                if (childNode is XmlElement && childNode.Name.ToUpper() == "SPLITTERWND")
                {
                    CustomTreeNode ctnSplitteWnd = new CustomTreeNode("SplitterWnd");
                    this.ObjectTreeNode.Nodes.Add(ctnSplitteWnd);
                    //结构树节点
                    CustomTreeNode ctnSplitteWndS = new CustomTreeNode("SplitterWnd");
                    ctnSplitteWndS.XmlTreeViewNode4Structure = ctnSplitteWnd;
                    this.ObjectTreeNode_Structure.Nodes.Add(ctnSplitteWndS);

                    SplitterWnd splitterWndTemp = new SplitterWnd(childNode, ctnSplitteWnd, ctnSplitteWndS);
                    splitterWndTemp.ParentSplitterWndFrames = this;
                    _splitterWndList.Add(splitterWndTemp);
                }
            }
        }

        /// <summary>
        /// 从style节点读取属性信息
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            //生成树控件节点
            CustomTreeNode ctnSplitteWndFrames = new CustomTreeNode("SplitterWndFrames");
            // Pane nodes built below go under this new SplitterWndFrames child rather than
            // directly under objectTreeNode.
            this.objectTreeNode.Nodes.Add(ctnSplitteWndFrames);

            string attributeName;
            // Counts come from the style node's attributes, but the panes below still come from
            // xn's children.
            foreach (XmlAttribute xa in styleObjectXmlNode.Attributes)
            {
                attributeName = xa.Name.ToUpper().Trim();
                switch (attributeName)
                {
                    case "ROWCOUNT":
                        this.RowCount = Int32.Parse(xa.Value);
                        DTSTools.SetAttributeReadOnly(this, "RowCount", true);
                        break;
                    case "COLCOUNT":
                        this.ColCount = Int32.Parse(xa.Value);
                        DTSTools.SetAttributeReadOnly(this, "ColCount", true);
                        break;
                    default:
                        break;
                }
            }

            foreach (XmlNode childNode in this.xn.ChildNodes)
            {
                if (childNode is XmlElement && childNode.Name.ToUpper() == "SPLITTERWND")
                {

                    CustomTreeNode ctnSplitteWnd = new CustomTreeNode("SplitterWnd");
                    ctnSplitteWndFrames.Nodes.Add(ctnSplitteWnd);
                    //结构树节点
                    CustomTreeNode ctnSplitteWndS = new CustomTreeNode("SplitterWnd");
                    ctnSplitteWndS.XmlTreeViewNode4Structure = ctnSplitteWnd;

                    SplitterWnd splitterWndTemp = new SplitterWnd(childNode, ctnSplitteWnd, ctnSplitteWndS);
                    splitterWndTemp.ParentSplitterWndFrames = this;
                    _splitterWndList.Add(splitterWndTemp);
                }
            }
        }

        /// <summary>
        /// Sets the read-only flag on both count properties together; ReadSubXmlNode passes false
        /// before reading.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "RowCount", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ColCount", isReadOnly);
        } 
        #endregion
    }
}
