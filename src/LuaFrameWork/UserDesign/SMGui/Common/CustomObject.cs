/*
 * Three editable layout objects (a sound alert, a key shortcut and a chart's vertical axis) are
 * loaded from XML elements and shown in a property grid and a tree. Each XML constructor stores
 * the element and a tree node, then calls ReadSubXmlNode. That method unlocks the properties and
 * walks the child elements, matching their names in any case. For each element it sets a property
 * and adds a labelled child under the tree node. A Class element looks its style up through
 * Tools.AppendStyleToXml and, when one is found, calls ReadStyleXmlNode, which applies the style's
 * values and marks them read-only through DTSTools.SetAttributeReadOnly. The IsClassChange flag,
 * set to false by the XML constructors, is what lets a Class element be applied at all.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using log4net;
using System.Media;
using UserDesign.SMGui.Common;
using System.Web;
using System.ComponentModel;
using System.Xml;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using StrategyStudio.UserDesign.Language;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// A sound alert: a field name and an audio file, with an optional shared style given by Class.
    /// </summary>
    [Serializable]
    public class SoundCell : IXmlObject
    {
        /// <summary>
        /// Backs both Name and Field, so the two properties always return the same text. Only the
        /// Name setter also updates the XML.
        /// </summary>
        private string field;

        /// <summary>
        /// Reads nothing: Field and AudioFile stay null until they are set, and IsClassChange is
        /// cleared so a later ReadSubXmlNode will apply a Class element.
        /// </summary>
        public SoundCell()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// The second parameter is a CustomTreeNode despite its name; every element read adds a
        /// labelled child under it.
        /// </summary>
        public SoundCell(System.Xml.XmlNode node, CustomTreeNode objectXmlNode)
        {
            // Cleared so that the Class element in this node is read and its style applied.
            IsClassChange = false;
            an = node;
            objectTreeNode = objectXmlNode;
            // The XML node and the tree node must both be set before this call, because reading
            // adds child tree nodes.
            ReadSubXmlNode();
        }

        [ReadOnly(false)]
        [Browsable(true)]
        public string Name
        {
            get
            {
                return this.field;
            }
            // Also writes to the "Field" child of ObjectXmlNode, so that node must exist. The
            // Field setter only changes the in-memory value.
            set
            {
                // An unchanged value skips the XML write, so assigning the same name again never
                // touches ObjectXmlNode.
                if (this.field != value)
                {
                    this.field = value;
                    System.Xml.XmlNode navigator = XmlHandler.GetInstance4XML().GetXmlNode(ObjectXmlNode, "Field");
                    navigator.InnerText = this.field;
                }
            }
        }

        /// <summary>
        /// This is the setter both readers use. It changes Name's value too, because they share one
        /// field, but nothing is written to XML.
        /// </summary>
        [DisplayName("Field"), DescriptionAttribute("字段"), ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public string Field
        {
            get
            {
                return this.field;
            }
            set
            {
                this.field = value;
            }
            
        }
        /// <summary>
        /// Stays null until set; the setter stores the text as given, with no check on the path.
        /// </summary>
        private string audioFile;
        [DisplayName("AudioFile"), DescriptionAttribute("文件"), ReadOnly(false)]
        [Category("Appearance"), Browsable(true)]
        public string AudioFile
        {
            get
            {
                return audioFile;
            }
            set
            {
                audioFile = value;
            }
            
           
        }
        /// <summary>
        /// Holds the style name only; assigning it through the property does not load or apply the
        /// style, which happens only in ReadSubXmlNode's Class case.
        /// </summary>
        private string class_class;
        [DisplayName("Class")]
        [Description("样式名称")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                class_class = value;
            }
            
        }

       
        /// <summary>
        /// Child nodes are matched by name in any case. Each match adds a tree child with no
        /// duplicate check, so calling this twice repeats the children.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            // Returns before the unlock step, so read-only marks left by an earlier style read
            // stay in place.
            if (an == null)
            {
                return;
            }
            // Unlocks the properties first, so only values coming from a style end up read-only.
            SetPropertiesReadOnly(false);
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in an.ChildNodes)
            {
                nodename = itnavi.Name;
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                // Upper-casing makes the match case-insensitive, so <field>, <Field> and <FIELD>
                // all land in the first case. Elements with any other name are ignored.
                switch (nodename.ToUpper())
                {
                    case "FIELD":
                        // Goes through the Field property, so Name reads the same value, but the
                        // "Field" XML element is not rewritten.
                        this.Field = value;
                        // The tree child is labelled with the property name, not the value, so
                        // "Field" appears whatever the text is.
                        objectTreeNode.Nodes.Add("Field");
                        break;
                    case "AUDIOFILE":
                        this.AudioFile = value;
                        objectTreeNode.Nodes.Add("AudioFile");
                        break;
                    case "CLASS":
                        // When the class is changing, the Class element is skipped so the style
                        // already chosen is kept.
                        if (IsClassChange)
                        {
                            break;
                        }
                        this.Class_class = value;
                        objectTreeNode.Nodes.Add("Class");
                        // If the style cannot be found, the object keeps only its own values.
                        XmlNode styleNode = Tools.AppendStyleToXml(value);
                        if (styleNode != null)
                        {
                            this.StyleObjectXmlNode = styleNode;
                            // The style is applied at the moment the Class element is met, so a
                            // Field or AudioFile element later in the same XML sets the value
                            // again while the read-only mark from the style stays.
                            ReadStyleXmlNode();
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            // Builds a fresh "Field" element with the default text "NewField" and replaces the
            // current node.
            an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "Field", null);
            XmlHandler.GetInstance4XML().AppendXmlNode("Field", "NewField", an);
            // Sets the backing field directly, so Name and Field both read "NewField"; no tree
            // child is added and AudioFile is left as it was.
            field = "NewField";
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Style values override values read from the object's own XML and lock them in the grid. A
        /// tree child is added only when one is missing.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node set, nothing is changed or locked.
            if (styleObjectXmlNode == null)
            {
                return;
            }
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in styleObjectXmlNode.ChildNodes)
            {
                nodename = itnavi.Name;
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                // Only Field and AudioFile are taken from a style. A Class element inside the
                // style matches no case, so one style never pulls in another.
                switch (nodename.ToUpper())
                {
                    case "FIELD":
                        this.Field = value;
                        if (objectTreeNode.Nodes.Find("Field",false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Field");
                        }
                        // Locks Field in the property grid. It stays locked until
                        // SetPropertiesReadOnly(false) runs, which happens at the start of the
                        // next ReadSubXmlNode.
                        DTSTools.SetAttributeReadOnly(this, "Field", true);
                        break;
                    case "AUDIOFILE":
                        this.AudioFile = value;
                        if (objectTreeNode.Nodes.Find("AudioFile",false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("AudioFile");
                        }
                        DTSTools.SetAttributeReadOnly(this, "AudioFile", true);
                        break;
                }
            }
        }
        /// <summary>
        /// Touches only Field and AudioFile; Name and Class_class are never passed to DTSTools
        /// here, so their read-only state is left alone.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
           DTSTools.SetAttributeReadOnly(this, "Field", isReadOnly);
           DTSTools.SetAttributeReadOnly(this, "AudioFile", isReadOnly);
        }
    }
    /// <summary>
    /// A keyboard shortcut that runs a Lua function, with an optional shared style.
    /// </summary>
    [Serializable]
    public class KeyAction : IXmlObject
    {
        private string class_class;
        /// <summary>
        /// The text fields start as empty strings rather than null, so a property whose element is
        /// missing reads as "".
        /// </summary>
        private string actionName=string.Empty;
        private string vkKey=string.Empty;
        private string executeLua = string.Empty;

        /// <summary>
        /// Reads nothing and leaves every text property as "". IsClassChange is cleared so a later
        /// read applies a Class element.
        /// </summary>
        public KeyAction()
        {
            IsClassChange = false;
        }

        /// <summary>
        /// As with the other XML constructors, the element and the tree node are stored before
        /// reading, because the reader adds children to that tree node.
        /// </summary>
        public KeyAction(System.Xml.XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            this.an = objectNode;
            this.objectTreeNode = objectTreeNode;
            this.ReadSubXmlNode();
        }
        [DisplayName("ActionName")]
        [Description("动作名")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string ActionName
        {
            get
            {
                return actionName;
            }
            set
            {
                actionName = value;
            }
        }
        /// <summary>
        /// Kept as plain text; nothing here parses it into a key code.
        /// </summary>
        [DisplayName("VkKey")]
        [Description("快捷键")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string VkKey
        {
            get
            {
                return vkKey;
            }
            set
            {
                vkKey = value;
            }
        }

        /// <summary>
        /// Holds the Lua function text as read. Nothing in this class calls or checks it.
        /// </summary>
        [DisplayName("ExecuteLua")]
        [Description("执行Lua脚本的函数")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string ExecuteLua
        {
            get
            {
                return executeLua;
            }
            set
            {
                executeLua = value;
            }
        }

        [DisplayName("Class")]
        [Description("样式名称")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                class_class = value;
            }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            SetPropertiesReadOnly(false);
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in an.ChildNodes)
            {
                // The name is upper-cased once here, so the switch below compares against
                // upper-case labels only.
                nodename = itnavi.Name.ToUpper();
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    // Unlike the other readers, this one writes the trimmed text back into the
                    // source XML.
                    itnavi.InnerText = value;
                }
                switch (nodename)
                {
                    case "ACTIONNAME":
                        // Assigns the backing field directly. The ActionName setter only assigns
                        // too, so the effect is the same as using the property.
                        this.actionName = value;
                        this.ObjectTreeNode.Nodes.Add("ActionName");
                        break;
                    case "VKKEY":
                        vkKey = value;
                        this.ObjectTreeNode.Nodes.Add("VkKey");
                        break;
                    // "OnClick" is read as a second name for ExecuteLua. When both are present,
                    // the later element wins.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        this.executeLua = value;
                        this.ObjectTreeNode.Nodes.Add("ExecuteLua");
                        break;
                    // Same handling as SoundCell: it is skipped while the class is changing, and
                    // otherwise the named style is looked up and applied at once if found.
                    case "CLASS":
                        if (IsClassChange)
                        {
                            break;
                        }
                        this.Class_class = value;
                        objectTreeNode.Nodes.Add("Class");
                        XmlNode styleNode = Tools.AppendStyleToXml(value);
                        if (styleNode != null)
                        {
                            this.StyleObjectXmlNode = styleNode;
                            ReadStyleXmlNode();
                        }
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

        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in styleObjectXmlNode.ChildNodes)
            {
                // Style element names are matched in any case, just like the object's own
                // elements.
                nodename = itnavi.Name.ToUpper();
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                switch (nodename)
                {
                    case "ACTIONNAME":
                        this.actionName = value;
                        if (this.ObjectTreeNode.Nodes.Find("ActionName", false).Length == 0)
                        {
                            this.ObjectTreeNode.Nodes.Add("ActionName");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ActionName", true);
                        break;
                    case "VKKEY":
                        vkKey = value;
                        if (this.ObjectTreeNode.Nodes.Find("VkKey", false).Length == 0)
                        {
                            this.ObjectTreeNode.Nodes.Add("VkKey");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VkKey", true);
                        break;
                    // A style may also use OnClick. It fills and locks ExecuteLua, the same as an
                    // ExecuteLua element.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        this.executeLua = value;
                        if (this.ObjectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        {
                            this.ObjectTreeNode.Nodes.Add("ExecuteLua");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;
                }
            }
        }
        /// <summary>
        /// Covers the three action properties only; Class_class is never locked or unlocked here.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "ActionName", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VkKey", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);
        }
    }

    /// <summary>
    /// y轴坐标
    /// </summary>
    [Serializable]
    public class CoordinateY : IXmlObject
    {
        /// <summary>
        /// The vertical axis settings of a chart. Grid, Font and ReticleTip are nested objects,
        /// each with its own tree node.
        /// </summary>
        private Grid grid;
        /// <summary>
        /// Stays Color.Empty until a Color element is read, and Visible stays false until a Visible
        /// element is read.
        /// </summary>
        private Color color;
        private CustomFont font;
        private bool visible;
        /// <summary>
        /// These integers stay 0 when their elements are absent.
        /// </summary>
        private int axisSpace;
        private int rangeType;
        private int userDefineMax;
        private int userDefineMin;
        private int digits;
        private ReticleTip reticleTip;
        private string class_class;

        /// <summary>
        /// This constructor leaves IsClassChange at its default, unlike the XML constructor.
        /// </summary>
        public CoordinateY()
        {

        }

        /// <summary>
        /// Stores the element and tree node before reading, because nested Grid, Font and
        /// ReticleTip objects hang their own tree nodes under this one.
        /// </summary>
        public CoordinateY(System.Xml.XmlNode node, CustomTreeNode objectTreeNode)
        {
            IsClassChange = false;
            an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        /// <summary>
        /// ExpandableObjectConverter lets the property grid expand Grid and show its own properties
        /// in place.
        /// </summary>
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
        [ReadOnly(false)]
        [Browsable(true)]
        public Grid Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }
        [DisplayName("Color")]
        [Description("坐标轴的颜色")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        /// <summary>
        /// Hidden from the property grid. The reader gives the font a separate tree child instead.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public CustomFont Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        [DisplayName("Visible")]
        [Description("坐标轴是否可见")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }
        [DisplayName("AxisSpace")]
        [Description("Y刻度距离右边界距离")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int AxisSpace
        {
            get
            {
                return axisSpace;
            }
            set
            {
                axisSpace = value;
            }
        }
        [DisplayName("RangeType")]
        [Description("Y轴数据范围类型")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int RangeType
        {
            get
            {
                return rangeType;
            }
            set
            {
                rangeType = value;
            }
        }
        [DisplayName("UserDefineMax")]
        [Description("自定义最大值")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int UserDefineMax
        {
            get
            {
                return userDefineMax;
            }
            set
            {
                userDefineMax = value;
            }
        }
        [DisplayName("UserDefineMin")]
        [Description("自定义最小值")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int UserDefineMin
        {
            get
            {
                return userDefineMin;
            }
            set
            {
                userDefineMin = value;
            }
        }
        [DisplayName("Digits")]
        [Description("数据精确度")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        public int Digits
        {
            get
            {
                return digits;
            }
            set
            {
                digits = value;
            }
        }
        /// <summary>
        /// Hidden from the grid like Font; it is reached through its own tree child.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public ReticleTip ReticleTip
        {
            get
            {
                return reticleTip;
            }
            set
            {
                reticleTip = value;
            }
        }
        [DisplayName("Class")]
        [Description("样式名称")]
        [Category("Appearance")]
        [ReadOnly(false)]
        [Browsable(true)]
        [TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get
            {
                return class_class;
            }
            set
            {
                class_class = value;
            }
        }

        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Unlocks the properties first, so only values coming from a style end up read-only.
            SetPropertiesReadOnly(false);
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in an.ChildNodes)
            {
                nodename = itnavi.Name.ToUpper();
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                switch (nodename)
                {
                    // Each Grid element adds a new tree child without removing an earlier one, so
                    // two Grid elements, or a second read, leave two Grid children while the
                    // property keeps only the last object.
                    case "GRID":
                        // Nested objects get a CustomTreeNode rather than a text label, so their
                        // own readers can add children under it. The sub-element itnavi is passed
                        // along for them to read.
                        CustomTreeNode gridNode = new CustomTreeNode("Grid");
                        objectTreeNode.Nodes.Add(gridNode);
                        this.Grid = new Grid(itnavi, gridNode);
                        break;
                    case "COLOR":
                        // Expects text such as "RGB(0,128,255)". Text that GetColor cannot parse
                        // gives Color.Empty, which WriteXmlNode later saves as "RGB(0,0,0)".
                        Color = ColorHandler.GetColor(value);
                        objectTreeNode.Nodes.Add("Color");
                        break;
                    case "FONT":
                        CustomTreeNode fontNode = new CustomTreeNode("Font");
                        objectTreeNode.Nodes.Add(fontNode);
                        Font = new CustomFont(itnavi, fontNode);
                        break;
                    case "VISIBLE":
                        // Only the value 1 means visible. Any other value, or text that does not
                        // parse, means hidden.
                        Visible = DTSTools.ConvertToInt(value, 0)==1?true:false;
                        objectTreeNode.Nodes.Add("Visible");
                        break;
                    case "AXISSPACE":
                        // TryParse leaves 0 when the text does not parse, so "12px" or an empty
                        // element gives an AxisSpace of 0.
                        int axisSpaceValue = 0;
                        int.TryParse(value, out axisSpaceValue);
                        AxisSpace = axisSpaceValue;
                        objectTreeNode.Nodes.Add("AxisSpace");
                        break;
                    case "RANGETYPE":
                        RangeType = DTSTools.ConvertToInt(value, 0);
                        objectTreeNode.Nodes.Add("RangeType");
                        break;
                    case "USERDEFINEMAX":
                        UserDefineMax = DTSTools.ConvertToInt(value, 0);
                        objectTreeNode.Nodes.Add("UserDefineMax");
                        break;
                    case "USERDEFINEMIN":
                        UserDefineMin = DTSTools.ConvertToInt(value, 0);
                        objectTreeNode.Nodes.Add("UserDefineMin");
                        break;
                    case "DIGITS":
                        Digits = DTSTools.ConvertToInt(value, 0);
                        objectTreeNode.Nodes.Add("Digits");
                        break;
                    case "RETICLETIP":
                        CustomTreeNode reticletipNode = new CustomTreeNode("ReticleTip");
                        objectTreeNode.Nodes.Add(reticletipNode);
                        ReticleTip = new ReticleTip(itnavi, reticletipNode);
                        break;
                    case "CLASS":
                        if (IsClassChange)
                        {
                            break;
                        }
                        this.Class_class = value;
                        objectTreeNode.Nodes.Add("Class");
                        XmlNode styleNode = Tools.AppendStyleToXml(value);
                        if (styleNode != null)
                        {
                            this.StyleObjectXmlNode = styleNode;
                            ReadStyleXmlNode();
                        }
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Writes the element names "Axisspace" and "Reticletip", while the reader matches names in
        /// any case. RangeType, UserDefineMax and UserDefineMin are not written.
        /// </summary>
        public override void WriteXmlNode()
        {
            // WriteColor and GetColor round-trip the RGB channels. For example, Color (10,20,30)
            // is saved as "RGB(10,20,30)" and read back as the same channels.
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ObjectXmlNode, "Color", ColorHandler.WriteColor(this.Color));
            // Saved as "1" or "0" to match the reader, which treats only 1 as visible.
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ObjectXmlNode, "Visible", Visible ? "1" : "0");
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ObjectXmlNode, "Axisspace", axisSpace.ToString());
            XmlHandler.GetInstance4XML().SetXmlNodeValue(ObjectXmlNode, "Digits", digits.ToString());
            // Missing nested objects are created with defaults, so saving always emits Font,
            // Reticletip and Grid.
            if (Font == null)
            {
                // The new default object is kept in the property, so it stays on this object after
                // saving.
                Font = new CustomFont();
            }
            // The nested object is given the sub-element under this object's node before its own
            // WriteXmlNode runs, so these two calls must stay in this order.
            Font.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ObjectXmlNode, "Font");
            Font.WriteXmlNode();
            if (ReticleTip == null)
            {
                ReticleTip = new ReticleTip();
            }
            ReticleTip.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ObjectXmlNode, "Reticletip");
            ReticleTip.WriteXmlNode();
            if (grid == null)
            {
                grid = new Grid();
            }
            grid.ObjectXmlNode = XmlHandler.GetInstance4XML().GetXmlNode(ObjectXmlNode, "Grid");
            grid.WriteXmlNode();
        }

        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }
            string nodename;
            string value;
            foreach (System.Xml.XmlNode itnavi in styleObjectXmlNode.ChildNodes)
            {
                nodename = itnavi.Name.ToUpper();
                value = itnavi.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                }
                switch (nodename)
                {
                    // A style's Grid replaces the whole nested object and its tree child. The new
                    // Grid is built from the style's element, not from the object's own element.
                    case "GRID":
                        CustomTreeNode gridNode = new CustomTreeNode("Grid");
                        if (objectTreeNode.Nodes.Find("Grid", false).Length > 0)
                        {
                            // This removes the old tree child of the same kind.
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("Grid", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(gridNode);
                        this.Grid = new Grid(itnavi, gridNode);
                        // The whole Grid property is locked, not its individual sub-properties.
                        DTSTools.SetAttributeReadOnly(this, "Grid", true);
                        break;
                    case "COLOR":
                        // The same "RGB(r,g,b)" format as the object's own Color element; a bad
                        // value gives Color.Empty and is still locked.
                        Color = ColorHandler.GetColor(value);
                        if (objectTreeNode.Nodes.Find("Color", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Color");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Color", true);
                        break;
                    case "FONT":
                        CustomTreeNode fontNode = new CustomTreeNode("Font");
                        if (objectTreeNode.Nodes.Find("Font", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("Font", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(fontNode);
                        Font = new CustomFont(itnavi, fontNode);
                        DTSTools.SetAttributeReadOnly(this, "Font", true);
                        break;
                    case "VISIBLE":
                        // The same rule as the object's own element: only 1 makes the axis
                        // visible.
                        Visible = DTSTools.ConvertToInt(value, 0) == 1 ? true : false;
                        if (objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Visible");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Visible", true);
                        break;
                    case "AXISSPACE":
                        // The same TryParse fallback to 0 as the own-element reader.
                        int axisSpaceValue = 0;
                        int.TryParse(value, out axisSpaceValue);
                        AxisSpace = axisSpaceValue;
                        if (objectTreeNode.Nodes.Find("AxisSpace", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("AxisSpace");
                        }
                        DTSTools.SetAttributeReadOnly(this, "AxisSpace", true);
                        break;
                    case "RANGETYPE":
                        this.RangeType = DTSTools.ConvertToInt(value, 0);
                        if (objectTreeNode.Nodes.Find("RangeType", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("RangeType");
                        }
                        DTSTools.SetAttributeReadOnly(this, "RangeType", true);
                        break;
                    case "USERDEFINEMAX":
                        UserDefineMax = DTSTools.ConvertToInt(value, 0);
                        if (objectTreeNode.Nodes.Find("UserDefineMax", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("UserDefineMax");
                        }
                        DTSTools.SetAttributeReadOnly(this, "UserDefineMax", true);
                        break;
                    case "USERDEFINEMIN":
                        UserDefineMin = DTSTools.ConvertToInt(value, 0);
                        if (objectTreeNode.Nodes.Find("UserDefineMin", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("UserDefineMin");
                        }
                        DTSTools.SetAttributeReadOnly(this, "UserDefineMin", true);
                        break;
                    case "DIGITS":
                        Digits = DTSTools.ConvertToInt(value, 0);
                        if (objectTreeNode.Nodes.Find("Digits", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("Digits");
                        }
                        DTSTools.SetAttributeReadOnly(this, "Digits", true);
                        break;
                    // Handled like Grid: the old ReticleTip tree child is replaced and a new
                    // ReticleTip is built from the style's sub-element.
                    case "RETICLETIP":
                        CustomTreeNode reticletipNode = new CustomTreeNode("ReticleTip");
                        if (objectTreeNode.Nodes.Find("ReticleTip", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("ReticleTip", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(reticletipNode);
                        ReticleTip = new ReticleTip(itnavi, reticletipNode);
                        DTSTools.SetAttributeReadOnly(this, "ReticleTip", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Gives a fixed display text, whatever the axis values are.
        /// </summary>
        public override string ToString()
        {
            return "CoordinateY";
        }
        /// <summary>
        /// Covers every axis property except Class_class, which is never locked.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "Grid", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Color", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "AxisSpace", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "RangeType", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "UserDefineMax", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "UserDefineMin", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Digits", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReticleTip", isReadOnly);
        }
    }
}
