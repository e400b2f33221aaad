/*
 * Represents one window (sub) of an XML layout definition. ReadSubXmlNode walks the children of
 * the stored XML node, copies scalar values into properties and builds child objects (Position,
 * CustomTabControl, Lay, LayGroup, CommonAction). It adds a node for each to an object tree, and
 * for tab controls, lays and lay groups also to a parallel structure tree. The XML constructor or
 * LoadFromXml must set the XML node and tree nodes before that read runs. A CLASS element pulls in
 * a style node whose values ReadStyleXmlNode applies on top and locks read-only in the property
 * grid, and the read-only helpers later restore those locks.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.IO;

using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Each Lay read by this class gets a SubNode back reference and each CustomTabControl a Sub
    /// reference, so child objects can reach the window that owns them.
    /// </summary>
    [Serializable]
    public class Sub : IXmlObject, INotifyPropertyChanged, ICustomControl
    {
        /// <summary>Shape.ShapeType values: 0 line, 1 histogram (bars), 2 candle (K line).</summary>
        public enum ShapeType
        {
            line = 0,
            histogram = 1,
            candle = 2
        }

        /// <summary>
        /// Holds a runtime control reference assigned by hosting code; this class only stores it,
        /// never reads it, and Dispose does not touch it.
        /// </summary>
        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.GraphToolStrip m_GraphToolStripControl = null;
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.GraphToolStrip GraphToolStripControl
        {
            get { return m_GraphToolStripControl; }
            set { m_GraphToolStripControl = value; }
        }

        /// <summary>
        /// 窗口id:workSpaceOrFormID(tabitem:custWorkSpaceID;窗口:formID)
        /// </summary>
        private string workSpaceOrFormID = string.Empty;
        /// <summary>
        /// Hidden from the property grid and set without raising PropertyChanged, unlike the
        /// editable string properties below.
        /// </summary>
        [Browsable(false), ReadOnly(false)]
        public string WorkSpaceOrFormID
        {
            get { return workSpaceOrFormID; }
            set { workSpaceOrFormID = value; }
        }

        /// <summary>
        /// Compared with SubID in GetKeyValue4Display, and locked or unlocked separately from the
        /// styled properties through SetAttributesReadOnly.
        /// </summary>
        private string splitterWndID;//修改过
        [Browsable(true), DisplayName("SplitterWndID"), Category("Appearance"), ReadOnly(false),
        Description(@"单个窗口名称"), Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.SubIDUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SplitterWndID
        {
            get { return splitterWndID; }
            // Raises PropertyChanged only when the new string differs by ordinal equality;
            // assigning the same value, including null over null, is silent.
            set
            {
                if (splitterWndID != value)
                {
                    splitterWndID = value;
                    NotifyPropertyChanged("SplitterWndID");
                }
            }
        }

        /// <summary>
        /// Defaults to black until a BGCOLOR element in the sub or in its style assigns a color
        /// through ColorHandler.GetColor.
        /// </summary>
        private System.Drawing.Color bgColor = System.Drawing.Color.Black;
        [Description(@"窗口背景色"), Browsable(true), DisplayName("BgColor"), Category("Appearance"), ReadOnly(false)]
        public System.Drawing.Color BgColor
        {
            get { return bgColor; }
            set
            {
                // Color equality also compares the known-color name, so a color with the same ARGB
                // but built another way still counts as a change and notifies.
                if (bgColor != value)
                {
                    bgColor = value;
                    NotifyPropertyChanged("BgColor");
                }
            }
        }

        /// <summary>
        /// Key of this window; GetKeyValue4Display compares it case-insensitively with
        /// SplitterWndID to choose the tree label.
        /// </summary>
        private string subID;
        [Description(@"窗口ID"), Browsable(true), DisplayName("SubID"), Category("Appearance"), ReadOnly(false),
        Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.SubIDUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.XmlObjKeyField(true)]
        public string SubID
        {
            get { return subID; }
            set
            {
                if (subID != value)
                {
                    subID = value;
                    NotifyPropertyChanged("SubID");
                }
            }
        }

        /// <summary>
        /// Replaced with a new Position object, not updated in place, whenever a POSITION element
        /// is read from the sub or its style; no notification is raised.
        /// </summary>
        private Position position;
        [Browsable(false), ReadOnly(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Kept as the raw text of the ZORDER element; nothing in this class parses it.
        /// </summary>
        private string zorder;
        [Description(@"每个窗口都可以设定多个<lay>"), Browsable(true), DisplayName("Zorder"), Category("Appearance"), ReadOnly(false)]
        public string Zorder
        {
            get { return zorder; }
            set
            {
                if (zorder != value)
                {
                    zorder = value;
                    NotifyPropertyChanged("Zorder");
                }
            }
        }

        /// <summary>
        /// Built from a TABCONTROL element; the new control gets this Sub as its owner right after
        /// construction.
        /// </summary>
        private CustomTabControl customTabControl;
        [Browsable(false), ReadOnly(false)]
        public CustomTabControl CustomTabControl
        {
            get { return customTabControl; }
            set { customTabControl = value; }
        }

        /// <summary>
        /// Filled in document order by both ReadSubXmlNode and ReadStyleXmlNode, which append
        /// without any duplicate check, so lays from the instance and from its style end up in one
        /// list.
        /// </summary>
        private List<Lay> lay = new List<Lay>();
        [Browsable(false), ReadOnly(false)]
        public List<Lay> Lay
        {
            get { return lay; }
            set { lay = value; }
        }

        /// <summary>
        /// Each GROUP child of a LAYGROUP element adds one entry; GetLayGroup receives the current
        /// list before the new entry is appended to it.
        /// </summary>
        private List<LayGroup> layGroup = new List<LayGroup>();
        [Description(@"使几个lay在同一个sub下"), Browsable(true), DisplayName("LayGroup"), Category("Appearance"), ReadOnly(false),
        Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<LayGroup> LayGroup
        {
            get { return layGroup; }
            set { layGroup = value; }
        }

        /// <summary>
        /// Replaced by a new CommonAction for every SUBACTION element read, so only the last one
        /// stays referenced.
        /// </summary>
        private CommonAction subAction;
        [Browsable(false), ReadOnly(false)]
        public CommonAction SubAction
        {
            get { return subAction; }
            set { subAction = value; }
        }

        /// <summary>
        /// Stored as raw text and, like the other editable strings, notifies only when the value
        /// changes.
        /// </summary>
        private string visibleSetting; //2010.5.12 增加 
        [Description(@"如果配置了visibleSetting， 在sm的主菜单 属性 -〉选项 -〉模块显示 中就会显示改模块的节点。用户可以自由配置显示不显示该模块。如果没有配置此项， 默认为显示。初始化时，使用xml里配置， 以后使用ini内用户保存配置。"),
        Browsable(true), DisplayName("VisibleSetting"), Category("Appearance"), ReadOnly(false)]
        public string VisibleSetting
        {
            get { return visibleSetting; }
            set
            {
                if (visibleSetting != value)
                {
                    visibleSetting = value;
                    NotifyPropertyChanged("VisibleSetting");
                }
            }
        }

        /// <summary>
        /// Defaults to true, so a sub without a FOCUSGRAPH element is linked; a read value maps 0
        /// to false and any other number to true.
        /// </summary>
        private bool focusGraph = true; //2010.8.18 增加 
        [Description(@"是否要联动到图的那个tabpage页。1联动，0不联动。默认为联动。"), Browsable(true), DisplayName("FocusGraph"), Category("Appearance"), ReadOnly(false)]
        public bool FocusGraph
        {
            get { return focusGraph; }
            set { focusGraph = value; }
        }

        /// <summary>
        /// Setting this only stores the name; the style is fetched and applied only when
        /// ReadSubXmlNode meets a CLASS element.
        /// </summary>
        private string class_class = null;
        [Description(@"样式名称"), Browsable(true), DisplayName("Class"), Category("Appearance"), ReadOnly(false),
        TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }

        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.ChartGraphObj m_chartGraph = null;
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.ChartGraphObj ChartGraphObj
        {
            get { return m_chartGraph; }
            set { m_chartGraph = value; }
        }

        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerControlEvent m_customercontrolevent = null;
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.CustomerControlEvent CustomerControlEvent
        {
            get { return m_customercontrolevent; }
            set { m_customercontrolevent = value; }
        }

        private ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl m_dtdtreecontrol = null;
        public ZentaTix.Admin.Windows.Module.UserDesign.SMControls.DTSTreeControl DTSTreeControl
        {
            get { return m_dtdtreecontrol; }
            set { m_dtdtreecontrol = value; }
        }

        #region Constructor
        /// <summary>
        /// Creates an empty window with no XML node or tree nodes; ReadSubXmlNode on such an
        /// instance returns at once because the node is null.
        /// </summary>
        public Sub()
        {
            this.IsClassChange = false;
        }


        /// <summary>
        /// Stores the XML node and tree nodes before reading, because ReadSubXmlNode adds child
        /// nodes to both trees; parentTreeNode must not be null since its Tag is set here, while
        /// the Lua tree node is optional and linked only when given.
        /// </summary>
        public Sub(XmlNode node, CustomTreeNode parentTreeNode, CustomTreeNode parentTreeNode_Structure, CustomTreeNode parentTreeNode_Lua)
        {
            this.IsClassChange = false;

            this.an = node;
            this.objectTreeNode = parentTreeNode;
            // Tag and XmlObject both point back to this object, so a selected object-tree node
            // leads to this Sub.
            this.objectTreeNode.Tag = this;
            this.objectTreeNode.XmlObject = this;

            this.objectTreeNode_Structure = parentTreeNode_Structure;

            if (parentTreeNode_Lua != null)
            {
                this.objectTreeNode_Lua = parentTreeNode_Lua;
                this.objectTreeNode_Lua.XmlObject = this;
            }

            // Reading last means every child element already has the tree nodes it attaches to.
            this.ReadSubXmlNode();
        }

        #endregion Constructor

        #region LoadFromXml
        /// <summary>
        /// LoadFromXml
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>成功标志</returns>
        public bool LoadFromXml(string fileName)
        {
            // Returns false without throwing when the file is missing, when the document root is
            // not a sub element, or when loading or reading throws; only that last case is logged.
            if (!File.Exists(fileName))
                return false;

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileName);

                XmlNode node = doc.SelectSingleNode("./sub");
                if (node == null)
                    return false;

                // The element is created in the shared XmlHandler document and only the inner XML
                // is copied, so the node belongs to that document and attributes of the file's
                // root sub element are not carried over.
                this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("sub");
                this.an.InnerXml = node.InnerXml;

                // Fresh tree nodes replace any earlier ones; the structure node points to the
                // object node, and no Lua tree node is set on this path.
                this.objectTreeNode = new CustomTreeNode("Sub");
                this.objectTreeNode.XmlObject = this;

                this.objectTreeNode_Structure = new CustomTreeNode("Sub");
                this.objectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;

                // IsClassChange is cleared so a CLASS element in the file is honoured and its
                // style applied.
                this.IsClassChange = false;
                this.ReadSubXmlNode();

                return true;
            }
            catch (Exception exp)
            {
                log.Error(exp);
                return false;
            }
        }
        #endregion LoadFromXml

        #region PropertyChanged
        /// <summary>
        /// The field target puts NonSerialized on the event's backing field, so handlers are not
        /// serialized with the object.
        /// </summary>
        [field: NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        [field: NonSerialized()]
        public event EventHandler ReLoadGraph;

        /// <summary>
        /// Called only from setters after a value actually changed; with no subscribers it does
        /// nothing.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion PropertyChanged 

        #region Class Implementation
        /// <summary>
        /// Each recognised child element both sets a value and appends a matching node under
        /// objectTreeNode; unknown elements fall to the default case and are skipped.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
                return;

            // Clears read-only locks left by an earlier style so values from this node start
            // editable until a CLASS element locks them again.
            this.SetPropertiesReadOnly(false);

            foreach (XmlNode subAn in an.ChildNodes)
            {
                // Upper-casing makes element names case-insensitive, so SubID and subid both match
                // SUBID.
                string name = subAn.Name.ToUpper();
                string textValue = subAn.InnerText.Trim();
                if (textValue.StartsWith("\n"))
                    textValue = textValue.Substring(1);

                // Order matters: a CLASS element applies its style where it appears, so a later
                // element such as BGCOLOR after CLASS overwrites the style color, while the
                // read-only lock set by the style stays in place.
                switch (name)
                {
                    case "VISIBLESETTING":
                        this.VisibleSetting = textValue;
                        // Scalar values get a plain labelled node in the object tree only; the
                        // structure tree receives nodes just for TABCONTROL, LAY and LAYGROUP.
                        this.objectTreeNode.Nodes.Add("VisibleSetting");
                        break;
                    case "SPLITTERWNDID":
                        this.SplitterWndID = textValue;
                        this.objectTreeNode.Nodes.Add("SplitterWndID");
                        break;
                    case "BGCOLOR":
                        // Goes through the setter, so a color that differs from the current one
                        // raises PropertyChanged.
                        this.BgColor = ColorHandler.GetColor(textValue);
                        this.objectTreeNode.Nodes.Add("BgColor");
                        break;
                    case "SUBID":
                        this.SubID = textValue;
                        this.objectTreeNode.Nodes.Add("SubID");
                        break;
                    case "POSITION":
                        {
                            // Position gets its own tree node, which is handed to the Position
                            // constructor together with the element.
                            CustomTreeNode tnPostion = new CustomTreeNode("Position");
                            this.objectTreeNode.Nodes.Add(tnPostion);

                            this.Position = new Position(subAn, tnPostion);
                        }
                        break;
                    case "ZORDER":
                        this.Zorder = textValue;
                        this.objectTreeNode.Nodes.Add("Zorder");
                        break;
                    case "TABCONTROL":
                        {
                            // Two nodes are made, one per tree; the structure node refers back to
                            // the object node through XmlTreeViewNode4Structure.
                            CustomTreeNode tnTabControl = new CustomTreeNode("TabControl");
                            this.objectTreeNode.Nodes.Add(tnTabControl);

                            CustomTreeNode tsTabControl = new CustomTreeNode("TabControl");
                            tsTabControl.XmlTreeViewNode4Structure = tnTabControl;
                            this.objectTreeNode_Structure.Nodes.Add(tsTabControl);

                            this.CustomTabControl = new CustomTabControl(subAn, tnTabControl, tsTabControl);
                            this.CustomTabControl.Sub = this;
                        }
                        break;
                    case "LAY":
                        {
                            CustomTreeNode tnLay = new CustomTreeNode("Lay");
                            this.objectTreeNode.Nodes.Add(tnLay);

                            CustomTreeNode tsLay = new CustomTreeNode("Lay");
                            tsLay.XmlTreeViewNode4Structure = tnLay;
                            this.objectTreeNode_Structure.Nodes.Add(tsLay);

                            // The Lay receives the element and both tree nodes, mirroring the tab
                            // control case.
                            Lay myLay = new Lay(subAn, tnLay, tsLay);

                            // A lay that carries form information registers it in the current
                            // workspace's form dictionary under its FormID; when that FormID is
                            // already present the first entry is kept and this one is not added.
                            if (myLay.FormInfo != null)
                            {
                                if (!XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(myLay.FormInfo.FormID))
                                    XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].Add(myLay.FormInfo.FormID, myLay.FormInfo);
                            }

                            // The back reference is set before the lay is listed, so code walking
                            // Lay can always reach the owning Sub.
                            myLay.SubNode = this;
                            this.Lay.Add(myLay);

                            // 树的tag
                            tnLay.Tag = myLay;
                        }
                        break;
                    case "LAYGROUP":
                        {
                            // Unlike the Lay case, the LayGroup nodes and each pair of Group nodes
                            // are linked both ways, object to structure and structure to object.
                            CustomTreeNode tnLayGroup = new CustomTreeNode("LayGroup");
                            this.objectTreeNode.Nodes.Add(tnLayGroup);

                            CustomTreeNode tsLayGroup = new CustomTreeNode("LayGroup");
                            this.objectTreeNode_Structure.Nodes.Add(tsLayGroup);
                            tsLayGroup.XmlTreeViewNode4Structure = tnLayGroup;
                            tnLayGroup.XmlTreeViewNode4Structure = tsLayGroup;

                            // Only GROUP children become lay groups; any other child is ignored.
                            // Example: three GROUP children add three LayGroup entries and three
                            // Group nodes in each tree.
                            foreach (XmlNode groupNode in subAn.ChildNodes)
                            {
                                if (groupNode.Name.ToUpper() == "GROUP")
                                {
                                    CustomTreeNode tnGroup = new CustomTreeNode("Group");
                                    tnLayGroup.Nodes.Add(tnGroup);

                                    // The group is listed and then given its XML element, so
                                    // ObjectXmlNode refers to the GROUP node itself, not to the
                                    // LAYGROUP parent.
                                    LayGroup lg = XmlHandler.GetInstance4XML().GetLayGroup(groupNode, this.LayGroup);
                                    this.LayGroup.Add(lg);
                                    lg.ObjectXmlNode = groupNode;

                                    CustomTreeNode tsGroup = new CustomTreeNode("Group");
                                    tsLayGroup.Nodes.Add(tsGroup);
                                    tsGroup.XmlTreeViewNode4Structure = tnGroup;
                                    tnGroup.XmlTreeViewNode4Structure = tsGroup;

                                    //树形显示title属性
                                    XmlAttribute xmlAttribute = XmlHandler.GetInstance4XML().GetXmlAttribute(groupNode, "value");
                                    // A group with a value attribute shows that value in the tree;
                                    // without one, KeyValue4Display is not set.
                                    if (xmlAttribute != null)
                                        tnGroup.KeyValue4Display = xmlAttribute.Value;

                                }
                            }
                        }
                        break;
                    case "SUBACTION":
                        {
                            CustomTreeNode tnSubAction = new CustomTreeNode("SubAction");
                            this.objectTreeNode.Nodes.Add(tnSubAction);

                            // Replaces any earlier action, while each SUBACTION element still adds
                            // its own tree node.
                            SubAction = new CommonAction(subAn, tnSubAction);
                        }
                        break;
                    case "FOCUSGRAPH":
                        // Assigned through the field, so no notification is raised; a ConvertToInt
                        // result of 0 gives false and any other result gives true.
                        this.focusGraph = System.Convert.ToInt32(UserDesign.SMGui.Utils.DTSTools.ConvertToInt(textValue, 1)) == 0 ? false : true;
                        this.objectTreeNode.Nodes.Add("FocusGraph");
                        break;
                    case "CLASS":
                        // With IsClassChange set, the CLASS element is skipped entirely, so
                        // neither the class name nor its style is read again.
                        if (this.IsClassChange)
                            continue;

                        this.Class_class = textValue;
                        this.objectTreeNode.Nodes.Add("Class");

                        // AppendStyleToXml resolves the class name to a style node; when it
                        // returns null no style is applied and the properties stay editable.
                        XmlNode styleXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(textValue);
                        if (styleXmlNode != null)
                        {
                            this.StyleObjectXmlNode = styleXmlNode;
                            // The style is applied immediately, adding its lays and tree nodes and
                            // locking the styled properties before the remaining sub elements are
                            // read.
                            this.ReadStyleXmlNode();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Reads the style node stored from a CLASS element: each value overwrites the matching
        /// property, a tree node is ensured, and the property is locked read-only so the grid shows
        /// style values as fixed.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (this.styleObjectXmlNode == null)
                return;

            foreach (XmlNode subAn in this.styleObjectXmlNode.ChildNodes)
            {
                string name = subAn.Name.ToUpper();
                string textValue = subAn.InnerText.Trim();
                if (textValue.StartsWith("\n"))
                    textValue = textValue.Substring(1);

                switch (name)
                {
                    case "VISIBLESETTING":
                        this.VisibleSetting = textValue;
                        // Adds the tree node only when no node with this key is already under
                        // objectTreeNode, keeping one entry when both the instance and the style
                        // set the value.
                        if (this.objectTreeNode.Nodes.Find("VisibleSetting", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("VisibleSetting");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VisibleSetting", true);
                        break;
                    case "SPLITTERWNDID":
                        this.SplitterWndID = textValue;
                        if (this.objectTreeNode.Nodes.Find("SplitterWndID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("SplitterWndID");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SplitterWndID", true);
                        break;
                    case "BGCOLOR":
                        this.BgColor = ColorHandler.GetColor(textValue);
                        if (this.objectTreeNode.Nodes.Find("BgColor", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("BgColor");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BgColor", true);
                        break;
                    case "SUBID":
                        {
                            this.SubID = textValue;
                            if (this.objectTreeNode.Nodes.Find("SubID", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("SubID");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SubID", true);
                        }
                        break;
                    case "POSITION":
                        {
                            CustomTreeNode tnPostion = new CustomTreeNode("Position");
                            if (this.objectTreeNode.Nodes.Find("Position", false).Length > 0)
                            {
                                // Removes the existing "Position" node. The replacement node is
                                // then appended at the end, so the tree order changes after a
                                // style is applied.
                                this.objectTreeNode.Nodes.RemoveByKey("Position");
                            }
                            this.objectTreeNode.Nodes.Add(tnPostion);

                            // Position is rebuilt from the style element and bound to the newly
                            // appended tree node.
                            this.Position = new Position(subAn, tnPostion);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Position", true);
                        }
                        break;
                    case "ZORDER":
                        this.Zorder = textValue;
                        if (this.objectTreeNode.Nodes.Find("Zorder", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("Zorder");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Zorder", true);
                        break;
                    case "TABCONTROL":
                        {
                            CustomTreeNode tnTabControl = new CustomTreeNode("TabControl");
                            if (this.objectTreeNode.Nodes.Find("TabControl", false).Length > 0)
                            {
                                // Like the Position case, this drops the existing TabControl
                                // node. The new TabControl node is then added at the end of the
                                // list.
                                this.objectTreeNode.Nodes.RemoveByKey("TabControl");
                            }
                            this.objectTreeNode.Nodes.Add(tnTabControl);

                            CustomTreeNode tsTabControl = new CustomTreeNode("TabControl");
                            tsTabControl.XmlTreeViewNode4Structure = tnTabControl;
                            if (this.objectTreeNode_Structure.Nodes.Find("TabControl", false).Length > 0)
                            {
                                // In the structure tree the existing node named "TabControl" is
                                // removed as well.
                                this.objectTreeNode_Structure.Nodes.RemoveByKey("TabControl");
                            }
                            this.objectTreeNode_Structure.Nodes.Add(tsTabControl);

                            this.CustomTabControl = new CustomTabControl(subAn, tnTabControl, tsTabControl);
                            this.CustomTabControl.Sub = this;

                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CustomTabControl", true);
                        }
                        break;
                    case "LAY":
                        {
                            CustomTreeNode tnLay = new CustomTreeNode("Lay");
                            this.objectTreeNode.Nodes.Add(tnLay);

                            CustomTreeNode tsLay = new CustomTreeNode("Lay");
                            tsLay.XmlTreeViewNode4Structure = tnLay;
                            this.objectTreeNode_Structure.Nodes.Add(tsLay);

                            Lay myLay = new Lay(subAn, tnLay, tsLay);
                            if (myLay.FormInfo != null)
                            {
                                if (!XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].ContainsKey(myLay.FormInfo.FormID))
                                    XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].Add(myLay.FormInfo.FormID, myLay.FormInfo);
                            }

                            myLay.SubNode = this;
                            this.Lay.Add(myLay);
                            // Passes false, unlike the other style cases, so the Lay list stays
                            // editable; style lays are appended after the instance lays with their
                            // own nodes in both trees.
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Lay", false);
                        }
                        break;
                    case "LAYGROUP":
                        {
                            // In the style pass only the object tree is updated; no structure-tree
                            // nodes or cross links are made for lay groups.
                            CustomTreeNode tnLayGroup = new CustomTreeNode("LayGroup");
                            if (this.objectTreeNode.Nodes.Find("LayGroup", false).Length > 0)
                            {
                                // Removes the existing LayGroup node, then appends a new LayGroup
                                // node at the end.
                                this.objectTreeNode.Nodes.RemoveByKey("LayGroup");
                            }
                            this.objectTreeNode.Nodes.Add(tnLayGroup);

                            foreach (XmlNode groupNode in subAn.ChildNodes)
                            {
                                if (groupNode.Name.ToUpper() == "GROUP")
                                {
                                    CustomTreeNode tnGroup = new CustomTreeNode("Group");
                                    // Each GROUP after the first removes the first Group node
                                    // before adding its own, so the tree ends with one Group node
                                    // while LayGroup grows by one entry per GROUP; three GROUP
                                    // children add three list entries and leave one node.
                                    if (tnLayGroup.Nodes.Find("Group", false).Length > 0)
                                    {
                                        tnLayGroup.Nodes.RemoveAt(0);
                                    }
                                    tnLayGroup.Nodes.Add(tnGroup);

                                    // Groups from the style are appended after any groups already
                                    // read from the instance.
                                    this.LayGroup.Add(XmlHandler.GetInstance4XML().GetLayGroup(groupNode, this.LayGroup));
                                }
                            }
                            
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LayGroup", true);
                        }
                        break;
                    case "SUBACTION":
                        {
                            CustomTreeNode tnSubAction = new CustomTreeNode("SubAction");
                            if (this.objectTreeNode.Nodes.Find("SubAction", false).Length > 0)
                            {
                                // Removes the existing SubAction node and appends a fresh SubAction
                                // node, as the other style cases do.
                                this.objectTreeNode.Nodes.RemoveByKey("SubAction");
                            }
                            this.objectTreeNode.Nodes.Add(tnSubAction);

                            // The style action replaces any action read earlier from the instance.
                            SubAction = new CommonAction(subAn, tnSubAction);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SubAction", true);
                        }
                        break;
                    case "FOCUSGRAPH":
                        // Same mapping as in ReadSubXmlNode: 0 gives false, any other result true.
                        this.focusGraph = System.Convert.ToInt32(UserDesign.SMGui.Utils.DTSTools.ConvertToInt(textValue, 1)) == 0 ? false : true;
                        if (ObjectTreeNode.Nodes.Find("FocusGraph", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("FocusGraph");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FocusGraph", true);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Toggles the read-only flag of nine properties by their string names, which must match
        /// the property names exactly (CustomTabControl, not TabControl), so renaming a property
        /// means updating these strings; SplitterWndID and SubID are left to SetAttributesReadOnly.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VisibleSetting", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BgColor", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Zorder", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CustomTabControl", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Lay", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LayGroup", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SubAction", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FocusGraph", isReadOnly);
        }

        /// <summary>
        /// Builds the tree label and writes empty strings into null ID fields; when the two IDs
        /// match ignoring case only SubID is returned. Example: SubID main with SplitterWndID MAIN
        /// gives main; SubID k1 with SplitterWndID w2 gives splitWnd:w2 id:k1.
        /// </summary>
        public override string GetKeyValue4Display()
        {
            if (this.subID == null)
                this.subID = "";

            if (this.splitterWndID == null)
                this.splitterWndID = "";

            if (this.splitterWndID.ToLower() == this.subID.ToLower())
                return this.subID;
            else
                return "splitWnd:" + this.splitterWndID + " id:" + this.subID;
        }
      
        #endregion Class Implementation


        /// <summary>
        /// Reapplies only the locks a style sets, walking the same style node without touching
        /// values or trees; SPLITTERWNDID and SUBID elements fall to the default case here, and LAY
        /// again passes false.
        /// </summary>
        public void SetAttributesStyleReadOnly()
        {
            if (this.styleObjectXmlNode == null)
                return;

            foreach (XmlNode subAn in this.styleObjectXmlNode.ChildNodes)
            {
                string name = subAn.Name.ToUpper();
                string textValue = subAn.InnerText.Trim();
                if (textValue.StartsWith("\n"))
                    textValue = textValue.Substring(1);

                switch (name)
                {
                    case "VISIBLESETTING":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "VisibleSetting", true);
                        break;
                    case "BGCOLOR":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BgColor", true);
                        break;
                    case "POSITION":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Position", true);
                        break;
                    case "ZORDER":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Zorder", true);
                        break;
                    case "TABCONTROL":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CustomTabControl", true);
                        break;
                    case "LAY":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Lay", false);
                        break;
                    case "LAYGROUP":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "LayGroup", true);
                        break;
                    case "SUBACTION":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SubAction", true);
                        break;
                    case "FOCUSGRAPH":
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "FocusGraph", true);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// The order is required: all nine properties are unlocked first, the two ID fields are
        /// then set to readOnly, and the style locks come last, so style-provided properties stay
        /// locked even when readOnly is false.
        /// </summary>
        public void SetAttributesReadOnly(bool readOnly)
        {
            this.SetPropertiesReadOnly(false);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SplitterWndID", readOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "SubID", readOnly);
            this.SetAttributesStyleReadOnly();
        }

        /// <summary>
        /// Asks listeners to rebuild the graph; with no ReLoadGraph subscriber it does nothing.
        /// </summary>
        public void Invalidate()
        {
            if (ReLoadGraph != null)
                ReLoadGraph(this, new EventArgs());
        }

        #region IDisposable 

        /// <summary>
        /// Disposes every lay and lay group, then empties both lists so a later call finds nothing
        /// left to dispose; a null list is skipped, and base disposal runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (lay != null)
            {
                foreach (Lay l in lay)
                {
                    l.Dispose();
                }

                lay.Clear();
            }

            if (this.layGroup != null)
            {
                foreach (LayGroup lg in this.layGroup)
                {
                    lg.Dispose();
                }

                layGroup.Clear();
            }

            base.Dispose(disposing);
        }

        #endregion IDisposable 

        #region private
        /// <summary>
        /// Shared logger for this type; LoadFromXml writes the exceptions it catches here.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion
    }
}
