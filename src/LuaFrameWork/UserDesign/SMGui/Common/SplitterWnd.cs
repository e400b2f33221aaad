/*
 * Represents one cell of a split window, kept in the attributes of its XML element, with an
 * optional nested layer of frames in SplitterWndFrames. Loading reads the attributes straight into
 * the fields. It then builds a nested SplitterWndFrames, with its two tree nodes, for a
 * splitterWndFrames child, so the structure is read recursively. After loading, each public setter
 * writes its attribute back to the element at once, and WriteXmlNode writes all five again. Only
 * WndID raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 分割窗的一格（splitterWnd 元素）：编号、所在的行与列、占父区域的百分比高宽，可再分成下一层分割窗。
    /// 属性写在元素的特性上（wndID、rowIndex、colIndex、rowHeight、colWidth）。
    /// </summary>
    [Serializable]
    public class SplitterWnd : IXmlObject, INotifyPropertyChanged
    {
        private string wndID = string.Empty;
        private int rowIndex;
        private int colIndex;
        /// <summary>
        /// These are the values kept when the element has no rowHeight or colWidth attribute: the
        /// cell takes the whole parent area.
        /// </summary>
        private string rowHeight = "100%";
        private string colWidth = "100%";
        /// <summary>
        /// Null means no layout has set it, and Orientation is then derived from the parent frames.
        /// </summary>
        private Orientation? orientation;

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public SplitterWnd()
        {
            IsClassChange = false;
        }

        public SplitterWnd(XmlNode node, CustomTreeNode treeNode, CustomTreeNode treeNode_Structure)
        {
            IsClassChange = false;
            an = node;
            objectTreeNode = treeNode;
            // The tree node points back to this object before reading starts. treeNode must not be
            // null, while treeNode_Structure may be null.
            objectTreeNode.XmlObject = this;
            objectTreeNode_Structure = treeNode_Structure;
            ReadSubXmlNode();
        }

        /// <summary>
        /// Locks (or unlocks) the window id in the property grid; the XML tree locks it so the
        /// subs that point at the window keep their SplitterWndID.
        /// </summary>
        public void SetAttributesReadOnly(bool readOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "WndID", readOnly);
        }

        [Category("Appearance"), DisplayName("WndID"), Description("分割窗编号，即区块的 SplitterWndID"), ReadOnly(false), Browsable(true)]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string WndID
        {
            get { return wndID; }
            set
            {
                wndID = value;
                // The attribute is written before the event fires, so handlers already see the
                // updated XML.
                SetAttribute("wndID", value);
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("WndID"));
            }
        }

        [Category("Layout"), DisplayName("RowIndex"), Description("所在行"), ReadOnly(true), Browsable(true)]
        public int RowIndex
        {
            get { return rowIndex; }
            set { rowIndex = value; SetAttribute("rowIndex", value.ToString()); }
        }

        [Category("Layout"), DisplayName("ColIndex"), Description("所在列"), ReadOnly(true), Browsable(true)]
        public int ColIndex
        {
            get { return colIndex; }
            set { colIndex = value; SetAttribute("colIndex", value.ToString()); }
        }

        [Category("Layout"), DisplayName("RowHeight"), Description("占父区域高度的百分比，如 50%"), ReadOnly(false), Browsable(true)]
        public string RowHeight
        {
            get { return rowHeight; }
            set { rowHeight = value; SetAttribute("rowHeight", value); }
        }

        [Category("Layout"), DisplayName("ColWidth"), Description("占父区域宽度的百分比，如 50%"), ReadOnly(false), Browsable(true)]
        public string ColWidth
        {
            get { return colWidth; }
            set { colWidth = value; SetAttribute("colWidth", value); }
        }

        /// <summary>在父分割窗里的排列：多于一行时上下排（Horizontal），否则左右排；可由版面直接设定。</summary>
        [Browsable(false)]
        public Orientation Orientation
        {
            get
            {
                if (orientation.HasValue) return orientation.Value;
                // For example, a parent with RowCount 2 gives Horizontal, while a parent with
                // RowCount 1, or no parent at all, gives Vertical.
                return ParentSplitterWndFrames != null && ParentSplitterWndFrames.RowCount > 1 ? Orientation.Horizontal : Orientation.Vertical;
            }
            set { orientation = value; }
        }

        /// <summary>本格再分出的下一层分割窗，没有时为 null</summary>
        [Browsable(false)]
        public SplitterWndFrames SplitterWndFrames { get; set; }

        [Browsable(false)]
        public SplitterWndFrames ParentSplitterWndFrames { get; set; }

        /// <summary>特性写进元素（元素在时）。</summary>
        private void SetAttribute(string name, string value)
        {
            // With no element, or with a node that has no attributes such as a text node, the
            // setters update only the field.
            if (an == null || an.Attributes == null) return;
            XmlAttribute attribute = an.Attributes[name];
            if (attribute == null)
            {
                // The attribute is created in the element's own document, so it can be appended to
                // the element without a document mismatch.
                attribute = an.OwnerDocument.CreateAttribute(name);
                an.Attributes.Append(attribute);
            }
            attribute.Value = value;
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            foreach (XmlAttribute attribute in an.Attributes)
            {
                // Attribute names are compared after upper-casing and trimming, so "WndId" and
                // "wndID" both match. Fields are set directly here, so nothing is written back to
                // the XML and no event fires.
                switch (attribute.Name.ToUpper().Trim())
                {
                    case "WNDID":
                        wndID = attribute.Value;
                        break;
                    case "ROWINDEX":
                        // TryParse writes 0 into the field when the text is not an integer.
                        int.TryParse(attribute.Value, out rowIndex);
                        break;
                    case "COLINDEX":
                        int.TryParse(attribute.Value, out colIndex);
                        break;
                    case "ROWHEIGHT":
                        rowHeight = attribute.Value;
                        break;
                    case "COLWIDTH":
                        colWidth = attribute.Value;
                        break;
                }
            }
            foreach (XmlNode childNode in an.ChildNodes)
            {
                // Only element children named splitterWndFrames, in any case, are used. If there
                // are several, each gets tree nodes, but the property keeps the last one.
                if (childNode is XmlElement && childNode.Name.ToUpper() == "SPLITTERWNDFRAMES")
                {
                    CustomTreeNode framesNode = new CustomTreeNode("SplitterWndFrames");
                    objectTreeNode.Nodes.Add(framesNode);
                    CustomTreeNode framesNodeS = new CustomTreeNode("SplitterWndFrames");
                    // The structure-tree node keeps a link to the object-tree node, and it is
                    // added only when a structure tree was given.
                    framesNodeS.XmlTreeViewNode4Structure = framesNode;
                    if (objectTreeNode_Structure != null) objectTreeNode_Structure.Nodes.Add(framesNodeS);
                    SplitterWndFrames = new SplitterWndFrames(childNode, framesNode, framesNodeS);
                }
            }
        }

        /// <summary>建一个新的 splitterWnd 元素（父元素给定时挂上），写入当前设置。</summary>
        public override void SetDefaultValue(object objParam)
        {
            CreateOwnElement("splitterWnd", objParam);
        }

        public override void WriteXmlNode()
        {
            // Rewrites all five attributes from the fields. When there is no element, each call
            // does nothing.
            SetAttribute("wndID", wndID);
            SetAttribute("rowIndex", rowIndex.ToString());
            SetAttribute("colIndex", colIndex.ToString());
            SetAttribute("rowHeight", rowHeight);
            SetAttribute("colWidth", colWidth);
        }

        public override void ReadStyleXmlNode()
        {
        }

        public override string GetKeyValue4Display()
        {
            return wndID;
        }
    }
}
