/*
 * Maps a layout element's POSITION XML node to an editable object made of an Upleft corner, a
 * CustomSize and an optional style class name, and keeps a tree of CustomTreeNode entries in step
 * for display. One constructor creates a fresh Position element and fills in default values; the
 * other takes an existing node with its tree node and parses the children through ReadSubXmlNode.
 * A CLASS child loads the named style through Tools.AppendStyleToXml and ReadStyleXmlNode, whose
 * Upleft and Size replace the earlier objects and are then marked read-only. WriteXmlNode rebuilds
 * the XML from the current values and attaches a new element to the owning Lay when none exists
 * yet.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using UserDesign.SMGui.Utils;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 解析POSITION结点的类
    /// </summary>
    [Serializable()]
    public class Position : IXmlObject
    {
        #region 声明与 POSITION 相关的字段

        /// <summary>
        /// POSITION结点所属结点对象Lay类型对象
        /// </summary>
        private Lay parentLay;

        /// <summary>
        /// UPLEFT 自定义类
        /// </summary>
        private Common.Upleft upleft;

        /// <summary>
        /// SIZE 自定义类
        /// </summary>
        private Common.CustomSize size;

        /// <summary>
        /// 样式sheet的名字
        /// </summary>
        private string class_class;

        #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数，主要来自用户选择控件生成
        /// </summary>
        public Position()
        {
            IsClassChange = false;
            // The element is created from the shared XmlHandler document but is not appended
            // anywhere here; WriteXmlNode later empties and refills this same node.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("Position");
            objectTreeNode = new CustomTreeNode();
            // Gives the tree entry a link back to this object.
            objectTreeNode.XmlObject = this;
            // Only Upleft and size get defaults; the class name stays null, so a later
            // WriteXmlNode writes no CLASS element.
            SetDefaultValue(null);
        }

        /// <summary>
        /// POSITION结点的构造函数，初始化POSITION结点对象
        /// </summary>
        /// <param name="objectNode"></param>
        public Position(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            // Must be false before parsing, because ReadSubXmlNode reads a CLASS child only while
            // IsClassChange is false.
            this.IsClassChange = false;
            this.an = objectNode;
            // Assigned before ReadSubXmlNode, which adds the Upleft, Size and Class entries under
            // this tree node.
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// *POSITION结点所属结点对象Lay类型对象
        /// </summary>
        public Lay ParentLay
        {
            get
            {
                return parentLay;
            }
            // Must be set before WriteXmlNode runs on a Position that has no XML node, since the
            // new POSITION element is appended under this Lay's ObjectXmlNode.
            set
            {
                parentLay = value;
            }
        }

        /// <summary>
        /// 属性<c>upleft</c>：UPLEFT 自定义类
        /// </summary>
        [Browsable(true),
        Description("位置属性"),
        DisplayName("Upleft"),
        ReadOnly(false),
        Category("Appearance"),
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public Common.Upleft Upleft
        {
            // ExpandableObjectConverter lets the property grid open the corner object and edit its
            // own fields in place.
            get
            {
                return upleft;
            }
            set
            {
                upleft = value;
            }
        }

        /// <summary>
        /// 属性<c>size</c>：SIZE自定义类
        /// </summary>
        [Browsable(true),
        Description("大小"),
        DisplayName("Size"),
        ReadOnly(false),
        Category("Appearance"),
        TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public Common.CustomSize Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        /// <summary>
        /// 属性<c>class</c>:样式
        /// </summary>
        [Browsable(true),
        Description("样式名称"),
        DisplayName("Class"),
        ReadOnly(false),
        TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter)),
        Category("Appearance")]
        public string Class_class
        {
            get { return class_class; }
            // The setter does not load the style; styles are read only during ReadSubXmlNode. A
            // null or empty value makes WriteXmlNode leave out CLASS.
            set { class_class = value; }
        }

        #endregion 属性

        #region SetDefaultValue,ReadSubXmlNode,WriteXmlNode

        /// <summary>
        /// Walks the POSITION children in document order and matches names case-insensitively
        /// through ToUpper; children with any other name are ignored.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // A Position without a node keeps the values it already has.
            if (an == null)
            {
                return;
            }
            // Upleft and Size are unlocked first, so only a style applied later in this loop can
            // leave them read-only.
            SetPropertiesReadOnly(false);
            foreach (XmlNode childNode in an.ChildNodes)
            {
                String attributern = childNode.Name;
                String attributeic = childNode.InnerText.Trim();
                if (attributeic.StartsWith("\n"))
                {
                    attributeic = attributeic.Substring(1);
                }
                switch (attributern.ToUpper())
                {
                    case ("UPLEFT"):
                        // Each UPLEFT or SIZE child adds a tree entry and builds its object from
                        // that child; with repeated elements each one adds an entry and the last
                        // one wins.
                        CustomTreeNode treeNodeUpleft = new CustomTreeNode("Upleft");
                        objectTreeNode.Nodes.Add(treeNodeUpleft);
                        this.upleft = new UserDesign.SMGui.Common.Upleft(childNode, treeNodeUpleft);
                        break;
                    case ("SIZE"):
                        CustomTreeNode treeNodeSize = new CustomTreeNode("Size");
                        objectTreeNode.Nodes.Add(treeNodeSize);
                        this.size = new CustomSize(childNode, treeNodeSize);
                        break;
                    case ("CLASS"):
                        // Children are handled in order, so an UPLEFT or SIZE that comes after
                        // CLASS replaces the style's values, while the read-only mark set by the
                        // style remains.
                        if (!IsClassChange)
                        {
                            Class_class = attributeic;
                            objectTreeNode.Nodes.Add("Class");
                            // When this returns null, the class name is still kept and written
                            // back, but no style values are applied.
                            XmlNode objectNode = Tools.AppendStyleToXml(attributeic);
                            if (objectNode != null)
                            {
                                StyleObjectXmlNode = objectNode;
                                this.ReadStyleXmlNode();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// objParam is not used. Builds new default Upleft and CustomSize objects, each set up by
        /// its own SetDefaultValue, and leaves the class name unchanged.
        /// </summary>
        public override void SetDefaultValue(object objParam)
        {
            this.upleft = new Upleft();
            this.upleft.SetDefaultValue(null);
            this.size = new Common.CustomSize();
            this.size.SetDefaultValue(null);
        }

        /// <summary>
        /// Rebuilds the POSITION element from the current values. An existing element is emptied,
        /// and UPLEFT, SIZE and, when a style is set, CLASS are written back.
        /// </summary>
        public override void WriteXmlNode()
        {
            if (an != null)
            {
                // Reusing the existing node keeps its place in the document; RemoveAll clears both
                // its children and its attributes before they are rewritten.
                an.RemoveAll();
            }
            else
            {
                // A NullReferenceException is thrown here if ParentLay was never set.
                an = XmlHandler.GetInstance4XML().AppendXmlNode("POSITION", parentLay.ObjectXmlNode);
            }
            if (upleft != null)
            {
                // Each child first gets a newly appended element, so its WriteXmlNode fills that
                // element.
                upleft.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("UPLEFT", this.an);
                upleft.WriteXmlNode();
            }
            if (size != null)
            {
                size.ObjectXmlNode = XmlHandler.GetInstance4XML().AppendXmlNode("SIZE", this.an);
                size.WriteXmlNode();
            }
            // For example, Class_class set to "" produces a POSITION element with only UPLEFT and
            // SIZE.
            if (!string.IsNullOrEmpty(class_class))
            {
                XmlHandler.GetInstance4XML().AppendXmlNode("CLASS", this.an).InnerText = class_class;
            }
        }

        #endregion SetDefaultValue,ReadSubXmlNode,WriteXmlNode

        /// <summary>
        /// A fixed label that does not depend on the position values.
        /// </summary>
        public override string ToString()
        {
            return "Position";
        }


        #region 样式

        /// <summary>
        /// Applies the node held in StyleObjectXmlNode. An UPLEFT or SIZE child replaces the
        /// current object and its tree entry and locks that property; other children are ignored,
        /// and a null style node changes nothing.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode childNode in this.styleObjectXmlNode.ChildNodes)
            {
                String attributern = childNode.Name;
                String attributeic = childNode.InnerText.Trim();
                if (attributeic.StartsWith("\n"))
                {
                    attributeic = attributeic.Substring(1);
                }
                switch (attributern.ToUpper())
                {
                    case ("UPLEFT"):
                        CustomTreeNode treeNodeUpleft = new CustomTreeNode("Upleft");
                        // As in ReportControl, when an Upleft node exists, the first child node is
                        // removed, which is only the matching node when it comes first; an existing
                        // Size node is removed by its key.
                        if (objectTreeNode.Nodes.Find("Upleft", false).Length > 0)
                        {
                            objectTreeNode.Nodes.RemoveAt(0);
                        }
                        objectTreeNode.Nodes.Add(treeNodeUpleft);
                        this.upleft = new UserDesign.SMGui.Common.Upleft(childNode, treeNodeUpleft);
                        DTSTools.SetAttributeReadOnly(this, "Upleft", true);
                        break;
                    case ("SIZE"):
                        CustomTreeNode treeNodeSize = new CustomTreeNode("Size");
                        if (objectTreeNode.Nodes.Find("Size", false).Length > 0)
                        {
                            objectTreeNode.Nodes.RemoveByKey("Size");
                        }
                        objectTreeNode.Nodes.Add(treeNodeSize);
                        this.size = new CustomSize(childNode, treeNodeSize);
                        // The lock is lifted again at the start of the next ReadSubXmlNode through
                        // SetPropertiesReadOnly(false).
                        DTSTools.SetAttributeReadOnly(this, "Size", true);
                        break;
                }
            }
        }
        #endregion 样式
        /// <summary>
        /// 设置属性只读。
        /// </summary>
        /// <param name="isReadOnly">if set to <c>true</c> [is read only].</param>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Only Upleft and Size are toggled; Class stays editable in every case.
            DTSTools.SetAttributeReadOnly(this, "Upleft", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Size", isReadOnly);
        }
        #region MyRegion
        protected override void Dispose(bool disposing)
        {
            if (parentLay != null)
            {
                parentLay.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
