/*
 * Loads a form's layout from its XML node. The constructor only stores the node and the GUID;
 * nothing is parsed until XmlHandlerReLoad runs initFromXml. That method builds three things in
 * turn: a WorkSpacePart, a TreeNode tree of SplitterInfo that mirrors the nested splitterWndFrames
 * and splitterWnd elements, and a dictionary of Sub objects keyed by their splitter window ID.
 * ClearXmlHandler sets these three properties to null, and a later XmlHandlerReLoad builds them
 * again from the same node.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using LuaFrameWork.SMGui;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 窗体映像类 使用Xml配置窗体
    /// 用来从XML配置文件中加载窗体
    /// </summary>
    public class FormXmlHandle
    {
        #region 成员变量

        /// <summary>
        /// Xml文件中的表示分格的节点元素
        /// </summary>
        private XmlNode formMainNode;


        /// <summary>
        /// 表示配置文件的Form的Guid
        /// </summary>
        private string guid = string.Empty;

        #endregion

        /// <summary>
        /// 对应的工作区
        /// </summary>
        private WorkSpacePart workSpacePart;

        public WorkSpacePart WorkSpacePart
        {
            get { return workSpacePart; }
            set { workSpacePart = value; }
        }


        /// <summary>
        /// 表示Splitter间的嵌套结构的Tree结构体
        /// </summary>
        private TreeNode splitterInfoTree;

        public TreeNode SplitterInfoTree
        {
            get { return splitterInfoTree; }
            set { splitterInfoTree = value; }
        }

        private Dictionary<string, Sub> subs;

        public Dictionary<string, Sub> Subs
        {
            get { return subs; }
            set { subs = value; }
        }

        /// <summary>
        /// No parsing happens here. WorkSpacePart, SplitterInfoTree and Subs stay null until
        /// XmlHandlerReLoad is called.
        /// </summary>
        public FormXmlHandle(XmlNode formNode, string guid)
        {
            this.guid = guid;
            this.formMainNode = formNode;
        }

        /// <summary>
        /// 用来重新载入XML的方法
        /// </summary>
        public void XmlHandlerReLoad()
        {
            this.initFromXml();
        }



        private void initFromXml()
        {
            this.GetWorkSpacePart();
            this.LoadSplitterInfoFromXml();
            this.GetSubs();
        }

        /// <summary>
        ///在删除一个图形界面中的相关对象之前将需要释放的对象释放
        /// </summary>
        public void ClearXmlHandler()
        {
            this.SplitterInfoTree = null;
            this.Subs = null;
            this.WorkSpacePart = null;
        }

        private void GetWorkSpacePart()
        {
            // When no system data handler is registered for this GUID, the style index passed on
            // is -1.
            int iStyleIndex = -1;
            if (BaseForm.GetSystemDataHandler(this.guid) != null)
                iStyleIndex = BaseForm.GetSystemDataHandler(this.guid).StyleIndex;
            this.workSpacePart = new WorkSpacePart(formMainNode, guid, iStyleIndex);

        }

        private void LoadSplitterInfoFromXml()
        {
            // The root node holds a fresh SplitterInfo, and its Text is whatever WndID that new
            // object starts with.
            this.splitterInfoTree = new TreeNode();
            SplitterInfo splitterInfo = new SplitterInfo();
            this.splitterInfoTree.Tag = splitterInfo;
            this.splitterInfoTree.Text = splitterInfo.WndID;

            foreach (XmlNode node in this.formMainNode.ChildNodes)
            {
                // The tag name must match exactly here, with case significant. GetSubs, by
                // contrast, compares the lower-cased name.
                if (node.Name == "splitterWndFrames")
                {
                    int rowCount = 0;
                    int colCount = 0;
                    // The rowCount and colCount attributes must exist; if one is missing, the
                    // indexer returns null and reading .Value throws. Non-numeric text leaves the
                    // count at 0.
                    int.TryParse(node.Attributes["rowCount"].Value, out rowCount);
                    int.TryParse(node.Attributes["colCount"].Value, out colCount);
                    // Rows take priority. For example, rowCount 2 with colCount 3 gives
                    // Horizontal, while rowCount 1 with colCount 2 gives Vertical. If both are 1
                    // or less, the Orientation is left unchanged.
                    if (rowCount > 1)
                    {
                        splitterInfo.Orientation = Orientation.Horizontal;
                    }
                    else if (colCount > 1)
                    {
                        splitterInfo.Orientation = Orientation.Vertical;
                    }
                    this.SplitterRecurssion(this.splitterInfoTree, node);
                }
            }
        }

        /// <summary>
        /// Each splitterWnd child becomes a child tree node carrying its SplitterInfo. A
        /// splitterWndFrames element nested inside it sets that child's orientation by the same
        /// row-first rule and recurses, so the tree depth follows the XML nesting.
        /// </summary>
        private void SplitterRecurssion(TreeNode parentTreeNode, XmlNode splitterWndFramesNode)
        {
            if (splitterWndFramesNode != null && splitterWndFramesNode.ChildNodes != null && splitterWndFramesNode.ChildNodes.Count > 0)
            {
                foreach (XmlNode splitterWndFramesChildNode in splitterWndFramesNode.ChildNodes)
                {
                    if (splitterWndFramesChildNode.Name == "splitterWnd")
                    {
                        // All five attributes are required; a missing one throws at its .Value.
                        string wndID = splitterWndFramesChildNode.Attributes["wndID"].Value;
                        string rowIndex = splitterWndFramesChildNode.Attributes["rowIndex"].Value;
                        string colIndex = splitterWndFramesChildNode.Attributes["colIndex"].Value;
                        string rowHeight = splitterWndFramesChildNode.Attributes["rowHeight"].Value;
                        string colWidth = splitterWndFramesChildNode.Attributes["colWidth"].Value;

                        SplitterInfo childSplitterInfo = new SplitterInfo();
                        childSplitterInfo.WndID = wndID;
                        int iRowIndex = 0;
                        int iColIndex = 0;
                        // The indexes are parsed, and text that does not parse gives 0. Height and
                        // width are kept as the raw strings.
                        int.TryParse(rowIndex, out iRowIndex);
                        int.TryParse(colIndex, out iColIndex);
                        childSplitterInfo.RowIndex = iRowIndex;
                        childSplitterInfo.ColIndex = iColIndex;
                        childSplitterInfo.RowHeight = rowHeight;
                        childSplitterInfo.ColWidth = colWidth;
                        TreeNode childTreeNode = new TreeNode();
                        childTreeNode.Tag = childSplitterInfo;
                        childTreeNode.Text = childSplitterInfo.WndID;
                        parentTreeNode.Nodes.Add(childTreeNode);

                        if (splitterWndFramesChildNode.ChildNodes != null && splitterWndFramesChildNode.ChildNodes.Count > 0)
                        {
                            foreach (XmlNode childNode in splitterWndFramesChildNode.ChildNodes)
                            {
                                if (childNode.Name == "splitterWndFrames")
                                {
                                    int rowCount = 0;
                                    int colCount = 0;
                                    int.TryParse(childNode.Attributes["rowCount"].Value, out rowCount);
                                    int.TryParse(childNode.Attributes["colCount"].Value, out colCount);
                                    if (rowCount > 1)
                                    {
                                        childSplitterInfo.Orientation = Orientation.Horizontal;
                                    }
                                    else if (colCount > 1)
                                    {
                                        childSplitterInfo.Orientation = Orientation.Vertical;
                                    }
                                    this.SplitterRecurssion(childTreeNode, childNode);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The dictionary is created fresh on each reload, so earlier Subs are dropped. A null form
        /// node gives an empty dictionary.
        /// </summary>
        private void GetSubs()
        {
            this.subs = new Dictionary<string, Sub>();
            if (this.formMainNode != null)
            {
                // Enumerating an XmlNode walks its direct children, so only top-level sub elements
                // are found.
                foreach (XmlNode node in this.formMainNode)
                {
                    if (node.Name.ToLower() == "sub")
                    {
                        Sub sub = new Sub(node, guid);
                        // Add throws if two sub elements share the same SplitterWndID.
                        this.subs.Add(sub.SplitterWndID, sub);
                    }
                }
            }
        }




    }
}
