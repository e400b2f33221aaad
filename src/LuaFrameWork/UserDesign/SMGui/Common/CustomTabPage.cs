/*
 * Models one tab page of the designed UI as an object that mirrors an XML element, shows its
 * settings in a property grid and lists them as children of a tree node. The XML constructor links
 * the tree node to the page and calls ReadSubXmlNode. That method reads child elements by
 * upper-cased name into fields and, for a CLASS element, loads a style node that ReadStyleXmlNode
 * applies and locks read-only. WriteXmlNode rebuilds the same element from the fields, while
 * SaveToXML writes a shorter form under another parent and leaves out default values.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using UserDesign.SMGui.Utils;

using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Summary description for CustomTabPage.
    ///
    /// 配置说明：
    /// 1、配置时需要指定下名字： Name
    ///     根据此属性，可以添加快捷键时索引到该Tab；
    ///	2、配置时需要指定下index:
    ///		仅仅是用于如果节点没有被编辑过，导出时不会存取该对象。我们作简单判断时，会用到此属性，
    ///		所以必须得指定， 而且必须唯一。
    ///	
    ///	3、visibleSetting：
    ///		如果配置了visibleSetting， 在sm的主菜单 属性 -》选项 -》模块显示 中就会显示改模块的节点。用户可以自由配置显示不显示该模块。
    ///		如果没有配置此项， 默认为显示。
    ///		初始化时，使用xml里配置， 以后使用ini内用户保存配置。
    ///</summary>
    [System.SerializableAttribute]
    public class CustomTabPage : IXmlObject, INotifyPropertyChanged, ICustomControl
    {
        /// <summary>
        /// Xml:Index
        /// </summary>
        private int index;

        /// <summary>
        /// Xml:VkKey
        /// </summary>
        private string vkKey;

        /// <summary>
        /// Xml:Title
        /// </summary>
        private string title;

        /// <summary>
        /// TabPage弹出时，是否置顶
        /// </summary>
        [Description("弹出时置顶:配置该tabPage弹出后，是否置顶")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("TopMost")]
        [Category("Appearance")]
        public bool TopMost
        {
            get
            {
                return topMost;
            }
            set
            {
                // Every assignment raises PropertyChanged, even an unchanged value; the value
                // round-trips through XML as TOPMOST 1 or 0.
                topMost = value;
                OnPropertyChanged("TopMost");
            }
        }

        /// <summary>
        /// TabPage弹出时，是否置顶
        /// </summary>
        private bool topMost;

        /// <summary>
        /// for tab page header drawing
        /// </summary>
        private SolidBrush brush;

        /// <summary>
        /// which can be shared by other controls; never used by other logic, yet.
        /// </summary>
        private Color backColor;

        /// <summary>
        /// HeaderBound of Current TabPage
        /// </summary>
        private Rectangle itemBound;

        /// <summary>
        /// Name:TabPage的名字
        /// </summary>
        private string name = "Name";

        /// <summary>
        /// 可视化配置如果配置了visibleSetting， 在sm的主菜单 属性 -》选项 -》模块显示 中就会显示改模块的节点。
        /// 用户可以自由配置显示不显示该模块。
        /// 如果没有配置此项， 默认为显示。
        /// 初始化时，使用xml里配置， 以后使用ini内用户保存配置。
        /// </summary>
        private bool visibleSetting = true;

        /// <summary>
        /// Created empty so callers can add to it at once; it is a separate list from the Controls
        /// list used by the ICustomControl members below.
        /// </summary>
        public List<DesignControl> ControlList = new List<DesignControl>();
        /// <summary>
        /// Starts empty rather than null; it changes only through the ExecuteLua setter or an
        /// EXECUTELUA or ONCLICK element, and neither path raises PropertyChanged.
        /// </summary>
        private string executeLua = string.Empty;

        public CustomTabPage()
        {
            // No XML node or tree node is set here, so ReadSubXmlNode would return at once;
            // SetDefaultValue can create the backing element afterwards.
            this.IsClassChange = false;
            controls = new System.Collections.Generic.List<ICustomControl>();
        }

        public CustomTabPage(XmlNode node, CustomTreeNode objectTreeNode, CustomTreeNode objectTreeNode_Structure)
        {
            IsClassChange = false;


            // The order matters: an and objectTreeNode must be set before ReadSubXmlNode, which
            // returns without reading anything if either is null and adds a tree child for each
            // element it recognizes.
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            // Points the tree node's XmlObject at this page, so the node and the page refer to
            // each other.
            this.objectTreeNode.XmlObject = this;
            this.ObjectTreeNode_Structure = objectTreeNode_Structure;

            this.ReadSubXmlNode();

            // The child control list is created only after reading, which is possible because
            // ReadSubXmlNode does not touch it.
            controls = new System.Collections.Generic.List<ICustomControl>();
        }


        #region 事件
        /// <summary>
        /// Raised from the ClientRectangle setter on every assignment.
        /// </summary>
        public event System.EventHandler ClientRectChanged;
        #endregion

        #region property
        [Description("名字:TabPage的名字")]
        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("Name")]
        [Category("Appearance")]
        public string Name
        {
            get { return name; }
            // Unlike Title or Index, setting Name raises no PropertyChanged; ReadSubXmlNode and
            // ReadStyleXmlNode also write the name field directly.
            set { name = value; }
        }

        [ReadOnly(false)]
        [XmlObjKeyField(true)]
        [DisplayName("Title")]
        [Category("Appearance")]
        [Description("标题:Tab上显示的文字内容")]
        [Browsable(true)]
        public string Title
        {
            // Title is marked as the key field and GetKeyValue4Display returns it, so it is the
            // text that identifies the page for display.
            get { return this.title; }
            set
            {
                this.title = value;
                this.OnPropertyChanged("Title");
            }
        }

        [ReadOnly(false)]
        [Browsable(true)]
        [DisplayName("Index")]
        [Category("Appearance")]
        [Description("索引:Tab的索引值")]
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                // A non-numeric INDEX element reaches this setter as 0, because int.TryParse
                // leaves its out value at 0 on failure.
                this.index = value;
                this.OnPropertyChanged("Index");
            }
        }

        [ReadOnly(false)]
        [Description("快捷键")]
        [Browsable(true)]
        [DisplayName("VkKey")]
        [Category("Appearance")]
        public string VkKey
        {
            get
            {
                return this.vkKey;
            }
            set
            {
                // May be null when no VKKEY element was read; SaveToXML writes the element only
                // when the key is non-empty.
                this.vkKey = value;
                this.OnPropertyChanged("VkKey");
            }
        }

        [DisplayName("VisibleSetting")]
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("可视化配置如果配置了visibleSetting， 在sm的主菜单 属性 -〉选项 -〉模块显示 中就会显示改模块的节点。用户可以自由配置显示不显示该模块。如果没有配置此项， 默认为显示。初始化时，使用xml里配置， 以后使用ini内用户保存配置。")]
        [Category("Appearance")]
        public bool VisibleSetting
        {
            get
            {
                return this.visibleSetting;
            }
            set
            {
                // The field starts true, so a page whose XML has no VISIBLESETTING element stays
                // visible; once such an element is read, only a value that converts to 1 keeps it
                // true.
                this.visibleSetting = value;
                this.OnPropertyChanged("VisibleSetting");
            }
        }

        #region UI

        [ReadOnly(false)]
        [Browsable(false)]
        public Color BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                // Read by OnPaintBackground on every call, so a new color takes effect at the next
                // background paint without any notification.
                this.backColor = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public Rectangle ItemBound
        {
            get
            {
                return this.itemBound;
            }
            set
            {
                this.itemBound = value;
            }
        }
        #endregion

        [Browsable(true)]
        [Editor(typeof(LuaScriptUITypeEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [DescriptionArributes("执行Lua脚本的函数")]
        [DisplayNameArributes("ExecuteLua")]
        [CategoryAttributes("Appearance")]
        public string ExecuteLua
        {
            get
            {
                return this.executeLua;
            }
            set
            {
                // Holds the script text read from either EXECUTELUA or ONCLICK; this setter raises
                // no PropertyChanged.
                this.executeLua = value;
            }
        }

        /// <summary>
        /// Null until a CLASS element is read or the property is set; WriteXmlNode writes CLASS
        /// only when it is non-empty.
        /// </summary>
        private string class_class;

        [Browsable(true)]
        [DisplayName("Class")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        [ReadOnly(false)]
        [Description("样式名称")]
        public string Class_class
        {
            get
            {
                return this.class_class;
            }
            set
            {
                // Assigning a new class here only stores the name; a style is read and applied
                // only inside ReadSubXmlNode.
                this.class_class = value;
            }
        }

        private CustomerControlEvent m_customercontrolevent;

        public CustomerControlEvent CustomerControlEvent
        {
            get { return m_customercontrolevent; }
            set { m_customercontrolevent = value; }
        }
        #endregion


        public override void ReadSubXmlNode()
        {
            // Both guards are needed because every recognized element also adds a child to
            // objectTreeNode.
            if (null == this.an)
            {
                return;
            }

            if (this.objectTreeNode == null)
            {
                return;
            }


            // Clears the read-only flags first so the values read now are editable; a style
            // applied later in the loop sets its own properties back to read-only.
            SetPropertiesReadOnly(false);

            string xmlNodeName;
            string xmlNodeValue;
            int intIndex = 0;
            XmlNode styleObjectXmlNode;
            // Element names are upper-cased, so NAME, Name and name all match; unknown elements
            // are skipped and repeated ones overwrite earlier values. Because elements are read in
            // order, elements after CLASS overwrite the style's values while the style's read-only
            // flags stay.
            foreach (XmlNode node in this.an.ChildNodes)
            {
                xmlNodeName = node.Name.ToUpper();
                xmlNodeValue = node.InnerText.Trim();
                if (xmlNodeValue.StartsWith("\n"))
                {
                    xmlNodeValue = xmlNodeValue.Substring(1);
                }
                switch (xmlNodeName)
                {
                    case "NAME":
                        {
                            this.name = xmlNodeValue;
                            this.objectTreeNode.Nodes.Add("Name");
                        }

                        break;
                    case "TITLE":
                        {
                            this.Title = xmlNodeValue;
                            this.objectTreeNode.Nodes.Add("Title");
                        }

                        break;
                    case "INDEX":
                        {
                            // If parsing fails intIndex becomes 0. A name still at its default
                            // gets the index appended, so INDEX 3 turns Name into Name3; the
                            // comparison ignores case, a NAME element read earlier with another
                            // value prevents the suffix, and one read later replaces the suffixed
                            // name.
                            int.TryParse(xmlNodeValue, out intIndex);
                            this.Index = intIndex;
                            // 如果名称为默认值，则在名称后追加xml:index中的值
                            if (this.name.ToLower() == "Name".ToLower())
                                this.name += this.index.ToString();
                            this.objectTreeNode.Nodes.Add("Index");
                        }

                        break;
                    case "VKKEY":
                        {
                            this.VkKey = xmlNodeValue;
                            this.objectTreeNode.Nodes.Add("VkKey");
                        }

                        break;
                    case "VISIBLESETTING":
                        {
                            // Only a value that ConvertToInt turns into 1 gives true; any other
                            // result, with 0 passed as the fallback, gives false.
                            this.VisibleSetting = DTSTools.ConvertToInt(xmlNodeValue, 0) == 1 ? true : false;
                            this.objectTreeNode.Nodes.Add("VisibleSetting");
                            break;
                        }
                    case "TOPMOST":
                        {
                            this.TopMost = DTSTools.ConvertToInt(xmlNodeValue, 0) == 1 ? true : false;
                            this.objectTreeNode.Nodes.Add("TopMost");
                            break;
                        }
                    case "ONCLICK":
                    // ONCLICK is read as a second spelling of EXECUTELUA; both land in executeLua
                    // under the tree label ExecuteLua, and WriteXmlNode writes the value back as
                    // EXECUTELUA.
                    case "EXECUTELUA":
                        {
                            this.executeLua = xmlNodeValue;
                            this.objectTreeNode.Nodes.Add("ExecuteLua");
                            break;
                        }
                    case "CLASS":
                        {
                            // Skipped while IsClassChange is true; both constructors set it to
                            // false before reading.
                            if (!this.IsClassChange)
                            {
                                this.Class_class = xmlNodeValue;
                                this.objectTreeNode.Nodes.Add("Class");
                                // Class_class is kept even when AppendStyleToXml gives no style
                                // node; only a non-null node is stored and applied.
                                styleObjectXmlNode = Tools.AppendStyleToXml(xmlNodeValue);
                                if (styleObjectXmlNode != null)
                                {
                                    this.StyleObjectXmlNode = styleObjectXmlNode;
                                    this.ReadStyleXmlNode();
                                }
                            }
                        }
                        break;

                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            // Replaces an with a fresh tabPage element from the shared document holding Name,
            // Title and Index children. The same three values go into the fields directly, so no
            // PropertyChanged is raised and no tree children are added.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "tabPage", null);
            // The mixed-case element names still read back, because ReadSubXmlNode upper-cases
            // names before matching.
            XmlHandler.GetInstance4XML().AppendXmlNode("Name", "tabPage", this.an);
            XmlHandler.GetInstance4XML().AppendXmlNode("Title", "新标签", this.an);
            XmlHandler.GetInstance4XML().AppendXmlNode("Index", "1", this.an);

            this.name = "tabPage";
            this.title = "新标签";
            this.index = 1;
        }

        public override void WriteXmlNode()
        {
            // Does nothing when an is null, as for a page built with the default constructor
            // before SetDefaultValue runs.
            if (this.an != null)
            {
                // RemoveAll drops every child element and attribute of the node, so afterwards it
                // holds only the elements appended below.
                this.an.RemoveAll();

                // Every field is written, including values taken from a style, with booleans as 1
                // or 0 to match the equals-1 test used when reading.
                XmlHandler.GetInstance4XML().AppendXmlNode("NAME", this.name, this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("TITLE", this.Title, this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("INDEX", this.Index.ToString(), this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("VKKEY", this.VkKey, this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("TOPMOST", (this.TopMost) ? "1" : "0", this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("VISIBLESETTING", (this.visibleSetting) ? "1" : "0", this.an);
                XmlHandler.GetInstance4XML().AppendXmlNode("EXECUTELUA", this.executeLua, this.an);
                // CLASS is written only when a style name is set, so a page without one reloads
                // without a style.
                if (!string.IsNullOrEmpty(this.class_class))
                {
                    XmlHandler.GetInstance4XML().AppendXmlNode("CLASS", this.class_class, this.an);
                }
            }
        }



        public override void ReadStyleXmlNode()
        {
            // Reads the same elements as ReadSubXmlNode except CLASS, so a style cannot pull in
            // another style; each value it applies is then locked read-only in the property grid
            // through SetAttributeReadOnly. Returns at once when no style node was stored.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }

            string xmlNodeName;
            string xmlNodeValue;
            int intIndex = 0;
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                xmlNodeName = node.Name.ToUpper();
                xmlNodeValue = node.InnerText.Trim();
                if (xmlNodeValue.StartsWith("\n"))
                {
                    xmlNodeValue = xmlNodeValue.Substring(1);
                }
                switch (xmlNodeName)
                {
                    case "NAME":
                        {
                            // NAME here replaces the name without the index suffix that
                            // ReadSubXmlNode adds to a default name.
                            this.name = xmlNodeValue;
                            // A tree child is added only when Find with searchAllChildren false
                            // returns no direct child with that key.
                            if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("Name");
                            }
                            DTSTools.SetAttributeReadOnly(this, "Name", true);
                        }

                        break;
                    case "TITLE":
                        {
                            this.Title = xmlNodeValue;
                            if (this.objectTreeNode.Nodes.Find("Title", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("Title");
                            }
                            DTSTools.SetAttributeReadOnly(this, "Title", true);
                        }

                        break;
                    case "INDEX":
                        {
                            // As in ReadSubXmlNode, an unparsable value gives Index 0.
                            int.TryParse(xmlNodeValue, out intIndex);
                            this.Index = intIndex;

                            if (this.objectTreeNode.Nodes.Find("Index", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("Index");
                            }
                            DTSTools.SetAttributeReadOnly(this, "Index", true);
                        }

                        break;
                    case "VKKEY":
                        {
                            this.VkKey = xmlNodeValue;
                            if (this.objectTreeNode.Nodes.Find("VkKey", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("VkKey");
                            }
                            DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                        }

                        break;
                    case "VISIBLESETTING":
                        {
                            this.VisibleSetting = DTSTools.ConvertToInt(xmlNodeValue, 0) == 1 ? true : false;
                            if (this.objectTreeNode.Nodes.Find("VisibleSetting", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("VisibleSetting");
                            }
                            DTSTools.SetAttributeReadOnly(this, "VisibleSetting", true);
                            break;
                        }
                    case "TOPMOST":
                        {
                            this.TopMost = DTSTools.ConvertToInt(xmlNodeValue, 0) == 1 ? true : false;
                            if (this.objectTreeNode.Nodes.Find("TopMost", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("TopMost");
                            }
                            DTSTools.SetAttributeReadOnly(this, "TopMost", true);
                            break;
                        }
                    case "ONCLICK":
                    case "EXECUTELUA":
                        {
                            this.executeLua = xmlNodeValue;
                            if (this.objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                            {
                                this.objectTreeNode.Nodes.Add("ExecuteLua");
                            }
                            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                            break;
                        }
                }
            }
        }

        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // Toggles the flag for exactly seven properties; Class, BackColor and the other
            // members are left as they are.
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);

            DTSTools.SetAttributeReadOnly(this, "Title", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Index", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VkKey", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VisibleSetting", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "TopMost", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
        }


        #region OnPropertyChanged
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="property">The name of the property that has changed.</param>
        private void OnPropertyChanged(string property)
        {
            // Testing for null first avoids a NullReferenceException when nothing has subscribed.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
        }
        #endregion

        #region ICustomControl Members

        public override string GetKeyValue4Display()
        {
            // Returns title, which is null when no TITLE element was read and neither
            // SetDefaultValue nor the Title setter has run.
            return title;
        }

        [ReadOnly(false)]
        [Browsable(false)]
        public Rectangle Bounds
        {
            get
            {
                return bounds;
            }
            set
            {
                bounds = value;
            }
        }

        [ReadOnly(false)]
        [Browsable(false)]
        public Rectangle ClientRectangle
        {
            get
            {
                return this.clientRectangle;
            }
            set
            {
                // Every assignment raises ClientRectChanged, even when the rectangle is unchanged;
                // OnPaintBackground fills this rectangle rather than Bounds.
                this.clientRectangle = value;
                this.OnClientRectChanged();
            }
        }

        private void OnClientRectChanged()
        {
            if (this.ClientRectChanged != null)
            {
                this.ClientRectChanged(this, new EventArgs());
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public DockStyle Dock
        {
            get
            {
                return this.dock;
            }
            set
            {
                this.dock = value;
            }
        }
        [ReadOnly(false)]
        [Browsable(false)]
        public System.Windows.Forms.Control ControlParent
        {
            get
            {
                return this.controlParent;
            }
            set
            {
                // Must be set before Invalidate(true) is called, since that call invalidates this
                // control directly.
                this.controlParent = value;
            }
        }


        [Browsable(false)]
        [ReadOnly(false)]
        public ICustomControl Parent
        {
            get
            {
                return this.parent;
            }
            set
            {
                this.parent = value;
            }
        }

        [Browsable(false)]
        [ReadOnly(false)]
        public List<ICustomControl> Controls
        {
            get
            {
                return this.controls;
            }
            set
            {
                // Created empty by both constructors; the setter can replace the whole list,
                // including with null.
                this.controls = value;
            }
        }

        /// <summary>
        /// PropertyGrid中当前选中对象的PropertyObject
        /// </summary>
        /// <returns></returns>
        public object GetPropertyObject()
        {
            // The page itself is the object the property grid shows.
            return this;
        }

        /// <summary>
        /// Invalidate
        /// </summary>
        /// <param name="invalidateUI"></param>
        public void Invalidate(bool invalidateUI)
        {
            foreach (ICustomControl control in this.controls)
            {
            }
            // Only when invalidateUI is true is the hosting control asked to repaint, and
            // controlParent must not be null then.
            if (invalidateUI)
            {
                this.controlParent.Invalidate();
            }
        }

        public void Invalidate()
        {
        }

        public void OnPaint(PaintEventArgs e)
        {
            foreach (ICustomControl control in this.controls)
            {
            }
        }

        public void OnPaintBackground(PaintEventArgs pevent)
        {
            // The brush is made once and reused; its color is reset on each call so BackColor
            // changes show up. Until BackColor is set, backColor is default(Color), whose ARGB
            // value is 0, so the fill is fully transparent.
            if (this.brush == null)
            {
                this.brush = new SolidBrush(this.backColor);
            }
            this.brush.Color = this.backColor;
            pevent.Graphics.FillRectangle(this.brush, this.clientRectangle);

            foreach (ICustomControl control in this.controls)
            {
            }
        }

        public void OnMouseClick(MouseEventArgs e)
        {
            foreach (ICustomControl control in this.controls)
            {
            }
        }
        #endregion

        public override string ToString()
        {
            // Prefers name, then title, then the type name. Since name starts as Name, title is
            // reached only after name has been set to null or empty.
            if (this.name != null && this.name.Length > 0)
                return this.name;
            if (this.title != null && this.title.Length > 0)
                return this.title;
            else
                return base.ToString();
        }

        /// <summary>
        /// 序列化为XML
        /// </summary>
        /// <param name="parentNode"></param>
        public void SaveToXML(XmlNode parentNode)
        {
            // Nodes are created from the shared document, so parentNode must belong to that same
            // document or AppendChild throws. Unlike WriteXmlNode, this appends to the given
            // parent and does not clear it first.
            XmlDocument doc = XmlHandler.GetInstance4XML().XmlDoc;
            XmlNode node = null;

            node = doc.CreateElement("Name");
            node.InnerText = name;
            parentNode.AppendChild(node);

            node = doc.CreateElement("Index");
            node.InnerText = index.ToString();
            parentNode.AppendChild(node);

            node = doc.CreateElement("Title");
            node.InnerText = title;
            parentNode.AppendChild(node);

            // VkKey and ExecuteLua are written only when non-empty, and Class is never written
            // here. For a visible page that is not topmost and has no key or script, only Name,
            // Index and Title are written.
            if (vkKey != null && vkKey.Length > 0)
            {
                node = doc.CreateElement("VkKey");
                node.InnerText = vkKey;
                parentNode.AppendChild(node);
            }

            // Written only when false, so the element always says 0; a missing element reads back
            // as the default true.
            if (!visibleSetting)
            {
                node = doc.CreateElement("VisibleSetting");
                node.InnerText = (visibleSetting) ? "1" : "0";
                parentNode.AppendChild(node);
            }

            // Written only when true, as 1; a missing element leaves the false default when read
            // back.
            if (topMost)
            {
                node = doc.CreateElement("TopMost");
                node.InnerText = (topMost) ? "1" : "0";
                parentNode.AppendChild(node);
            }

            if (executeLua != null && executeLua.Length > 0)
            {
                node = doc.CreateElement("ExecuteLua");
                node.InnerText = executeLua;
                parentNode.AppendChild(node);
            }
        }

        /// <summary>
        /// Backing fields for the ICustomControl members above; clientRectangle is the area
        /// OnPaintBackground fills.
        /// </summary>
        private Rectangle bounds;
        private Rectangle clientRectangle;
        private System.Windows.Forms.DockStyle dock;
        private System.Windows.Forms.Control controlParent;
        private ICustomControl parent;
        /// <summary>
        /// Enumerated by Invalidate, OnPaint, OnPaintBackground and OnMouseClick, so it must not be
        /// null when they run.
        /// </summary>
        private List<ICustomControl> controls;
    }
}
