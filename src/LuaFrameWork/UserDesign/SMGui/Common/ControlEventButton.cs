/*
 * Turns one button element of a screen-designer XML document into an editable object, and mirrors
 * what it read as child entries of a designer tree node. The constructor stores the XML node and
 * the tree node, then calls ReadSubXmlNode, which unlocks the listed properties, walks the
 * element's children in order, sets fields and adds tree entries. A CLASS child looks up a shared
 * style by name and hands it to ReadStyleXmlNode. That method overwrites values from the style,
 * locks each property it sets, and reuses or rebuilds tree entries so they do not pile up. The
 * readers share the XML node, the tree node, the stored style node and the IsClassChange flag, so
 * the node and the tree node must be set before any read.
 */
using System;
using System.Linq;
using System.Xml;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// A button definition for the screen designer. It is filled from an XML element, and each
    /// setting it reads is mirrored as a child entry under its tree node. A shared style named by
    /// the CLASS element can supply values, and every property the style supplies is then locked
    /// read-only.
    /// </summary>
    [Serializable]
    public class ControlEventButton : IXmlObject
    {
        //属性
        private Image shapeImage;//[数据绑定]
        /// <summary>
        /// name, panelName and groupBoxName have no initialiser and stay null until a NAME,
        /// PANELNAME or GROUPBOXNAME element is read. An empty element sets them to an empty string
        /// instead.
        /// </summary>
        private string name;
        private string panelName;

        private string groupBoxName;
        /// <summary>
        /// buttonID and displayName also stay null when their elements are absent from the XML.
        /// </summary>
        private string buttonID;//[数据绑定]
        private string displayName;//[数据绑定]
        /// <summary>
        /// Defaults to false and becomes true only through a DEALMULTILINE value that converts to
        /// 1.
        /// </summary>
        private bool dealMultiLine;//是否处理报价栏多行情
        private ActionReceiver actionReceiver;
        private Position position;
        /// <summary>
        /// ctrlEnable defaults to false while visible defaults to true. A button whose XML has
        /// neither element therefore comes out visible, but with CtrlEnable false.
        /// </summary>
        private bool ctrlEnable;

        private CustomFont font;
        /// <summary>
        /// Kept as the trimmed text of TABPAGEINDEX with no numeric parsing, so "2" and "02" are
        /// stored as different strings.
        /// </summary>
        private string tabPageIndex;
        /// <summary>
        /// The two scripts start as empty strings, so they are never null when the XML has no
        /// matching element.
        /// </summary>
        private string executeLua = string.Empty;
        /// <summary>
        /// The two event objects are created up front, so InEvent and OutEvent are never null.
        /// Position, Font and ActionReceiver get no default and stay null when their elements are
        /// absent.
        /// </summary>
        private InEventInfo inEvent = new InEventInfo();
        private IOEvent outEvent = new IOEvent();
        private bool visible = true;
        private string validLua = string.Empty;
        /// <summary>
        /// Color.Empty marks a background colour that was never set; it stays so when the XML has
        /// no BACKCOLOR element.
        /// </summary>
        private Color backColor = Color.Empty;
        /// <summary>
        /// Holds the style name as read from CLASS, trimmed, whether or not a style was found for
        /// it.
        /// </summary>
        private string class_class;


        /// <summary>
        /// Reading happens inside the constructor, so the tree node must already exist and be
        /// non-null; every recognised element adds an entry to it.
        /// </summary>
        public ControlEventButton(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // IsClassChange is cleared before reading so that a CLASS element in the XML applies
            // its style here.
            this.IsClassChange = false;
            // Both fields are assigned before ReadSubXmlNode runs, because the reader takes no
            // arguments and works only on these stored fields.
            this.xmlNode = node;
            this.objectTreeNode = objectTreeNode;
            // Anything thrown while reading, such as from a nested object's constructor or from
            // loading an image, leaves this constructor, and no object is returned.
            this.ReadSubXmlNode();
        }

        #region 属性
        /// <summary>
        /// The readers and SetPropertiesReadOnly refer to these properties by string name. Renaming
        /// one here without updating those strings detaches it from the lock handling.
        /// </summary>
        [ReadOnly(false)]
        public string ExecuteLua
        {
            get { return executeLua; }
            set { executeLua = value; }
        }   

        /// <summary>
        /// ReadSubXmlNode loads this image but adds no tree entry for it; only a style's SHAPEIMAGE
        /// adds a ShapeImage entry. The image's Tag holds the path of the file that was actually
        /// loaded.
        /// </summary>
        public Image ShapeImage
        {
            get { return shapeImage; }
            set { shapeImage = value; }
        }
        /// <summary>
        /// The readers write name, panelName, groupBoxName, validLua, backColor, executeLua and
        /// shapeImage straight to their fields. Logic added to those setters would therefore not
        /// run while XML is read.
        /// </summary>
        [ReadOnly(false)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        [ReadOnly(false)]
        public string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }
        [ReadOnly(false)]
        public string GroupBoxName
        {
            get { return groupBoxName; }
            set { groupBoxName = value; }
        }
        [ReadOnly(false)]
        public string ButtonID
        {
            get { return buttonID; }
            set { buttonID = value; }
        }
        [ReadOnly(false)]
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        [ReadOnly(false)]
        public bool DealMultiLine
        {
            get { return dealMultiLine; }
            set { dealMultiLine = value; }
        }
        [ReadOnly(false)]
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }
        [ReadOnly(false)]
        public InEventInfo InEvent
        {
            get { return inEvent; }
            set { inEvent = value; }
        }
        [ReadOnly(false)]
        public IOEvent OutEvent
        {
            get { return outEvent; }
            set { outEvent = value; }
        }
        [ReadOnly(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }
        [ReadOnly(false)]
        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
        [ReadOnly(false)]
        public bool CtrlEnable
        {
            get { return ctrlEnable; }
            set { ctrlEnable = value; }
        }
        [ReadOnly(false)]
        public CustomFont Font
        {
            get { return font; }
            set { font = value; }
        }
        [ReadOnly(false)]
        public string TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }  
        [ReadOnly(false)]
        public string ValidLua
        {
            get { return validLua; }
            set { validLua = value; }
        }  
        [ReadOnly(false)]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }    
                
		#endregion
              
		#region 选项设置

        /// <summary>
        /// Assigning Class_class from outside only stores the name. No style is looked up, applied
        /// or locked, because that happens only when a CLASS element is read.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DisplayName("Class")]        
        [ReadOnly(false)]
        [ TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]       
        [Description("样式名称")]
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
        #endregion
        #region 继承的实现

        /// <summary>
        /// Walks the direct children of the element in document order. When an element appears
        /// twice, the later one overwrites the value and adds a second tree entry. Unknown elements
        /// are ignored. A null node leaves every field at its default.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (xmlNode == null)
            {
                return;
            }
            // Unlocks every listed property first, so a lock left by a previously applied style
            // does not carry over. A CLASS element read further down locks again whatever its
            // style supplies.
            this.SetPropertiesReadOnly(false);
            // ChildNodes also yields text, comment and CDATA nodes. Their names, such as "#text",
            // match no case and are skipped.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Upper-casing makes element names case-insensitive, so <DisplayName>,
                // <displayname> and <DISPLAYNAME> all reach the same case.
                string nodeName = node.Name.ToUpper();
                // InnerText joins the text of every descendant. For elements with children, such
                // as POSITION, this value is computed but unused, since the nested constructors
                // read the element itself.
                string text = node.InnerText.Trim();
                             
                switch (nodeName.ToUpper())
                {
                    case "DISPLAYNAME":
                        {
                            // An empty element stores an empty string rather than null, and still
                            // adds its tree entry.
                            this.DisplayName = text;
                            this.objectTreeNode.Nodes.Add("DisplayName");
                            break;
                        }
                    case "BUTTONID":
                        {
                            this.ButtonID = text;
                            this.objectTreeNode.Nodes.Add("ButtonID");
                            break;
                        }
                    case "DEALMULTILINE":
                        {
                            // ConvertToInt falls back to 0, so only text that converts to 1 gives
                            // true. For example "1" is true, while "2", "true" or an empty element
                            // is false.
                            this.DealMultiLine = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            this.objectTreeNode.Nodes.Add("DealMultiLine");
                            break;
                        }
                    case "ACTIONRECEIVER":
                        {
                            // The child tree node is attached before the nested object is built,
                            // so the nested constructor fills a node that is already part of this
                            // button's tree.
                            CustomTreeNode actionReceiverNode = new CustomTreeNode("ActionReceiver");
                            this.objectTreeNode.Nodes.Add(actionReceiverNode);
                            // The whole element is passed, not its text, so ActionReceiver reads
                            // its own child elements from it.
                            this.ActionReceiver = new ActionReceiver(node, actionReceiverNode);
                            break;
                        }
                    case "INEVENT":
                        {
                            CustomTreeNode inEventNode = new CustomTreeNode("InEvent");
                            this.objectTreeNode.Nodes.Add(inEventNode);
                            // Replaces the InEventInfo created at field initialisation; the
                            // default object is discarded once an INEVENT element appears.
                            this.InEvent = new InEventInfo(node, inEventNode);
                            break;
                        }
                    case "OUTEVENT":
                        {
                            CustomTreeNode outEventNode = new CustomTreeNode("OutEvent");
                            this.objectTreeNode.Nodes.Add(outEventNode);
                            this.OutEvent = new IOEvent(node, outEventNode, null);
                            break;
                        }
                    case "POSITION":
                        {
                            CustomTreeNode positionNode = new CustomTreeNode("Position");
                            this.objectTreeNode.Nodes.Add(positionNode);
                            // A second POSITION element adds a second Position entry, and the
                            // later object replaces the earlier one.
                            this.Position = new Position(node, positionNode);
                            break;
                        }
                    case "SHAPEIMAGE":
                        {
                            // An empty SHAPEIMAGE element leaves any loaded image as it is and
                            // adds no tree entry.
                            string s = text;
                            if (string.IsNullOrEmpty(s))
                            {
                                break;
                            }
                            // The Contains test below is an ordinal, case-sensitive match that
                            // includes a backslash. A path spelled with other letter case, or with
                            // forward slashes, takes the else branch and is loaded as written.
                            string pImagePath = s;
                            // A path containing StrategyStudio\Images is redirected to the Images
                            // folder beside the running executable, keeping only the file name.
                            // For example, "D:\Work\StrategyStudio\Images\buy.png" becomes
                            // StartupPath + "\Images\buy.png".
                            if (pImagePath.Contains(@"StrategyStudio\Images"))
                            {
                                string startupPath = Application.StartupPath;
                                string strImageName = null;
                                string imagePath = null;
                                // The matched text itself contains a backslash at an index of at
                                // least 14, so LastIndexOf here always returns a positive index.
                                int position = pImagePath.LastIndexOf(@"\");
                                // Inside this block the local position is an index into the path
                                // and hides the position field, so the Position property is not
                                // touched here.
                                if (position > 0)
                                {
                                    // For the example path above, the length is 37 and the last
                                    // backslash is at index 29. Substring(30, 37 - 29 - 1) is
                                    // Substring(30, 7), which gives "buy.png".
                                    strImageName = pImagePath.Substring(position + 1, pImagePath.Length - position - 1);
                                }
                                // A path ending in a backslash gives an empty file name, so
                                // imagePath names the Images folder itself. File.Exists returns
                                // false for a folder, and the case ends without loading.
                                imagePath = startupPath + @"\Images\" + strImageName;
                                // A missing image file is skipped without an error, and any image
                                // already loaded is kept.
                                if (!System.IO.File.Exists(imagePath))
                                {
                                    break;
                                }
                                // Image.FromFile keeps the file open until the image is disposed.
                                // Tag records the resolved path that was actually loaded.
                                this.shapeImage = Image.FromFile(imagePath);
                                this.shapeImage.Tag = imagePath;
                            }
                            else
                            {
                                // A relative path here is resolved by File.Exists and
                                // Image.FromFile against the process's current directory, not the
                                // executable's folder.
                                if (!System.IO.File.Exists(pImagePath))
                                {
                                    break;
                                }
                                // An existing file that cannot be decoded as an image makes
                                // Image.FromFile throw, and nothing in this method catches it.
                                this.shapeImage = Image.FromFile(pImagePath);
                                this.shapeImage.Tag = pImagePath;                               
                            }
                            break;
                        }
                    case "VISIBLE":
                        {
                            // Uses the same convert-to-1 rule as DealMultiLine, so an empty
                            // VISIBLE element hides a button that would otherwise be visible by
                            // default.
                            this.Visible = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            this.objectTreeNode.Nodes.Add("Visible");
                            break;
                        }
                    case "CTRLENABLE":
                        {
                            this.CtrlEnable = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            this.objectTreeNode.Nodes.Add("CtrlEnable");
                            break;
                        }
                    case "FONT":
                        {
                            CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                            this.objectTreeNode.Nodes.Add(fontTreeNode);
                            // Font, like Position and ActionReceiver, is rebuilt from the element.
                            // A second FONT element creates a second Font entry and replaces the
                            // object.
                            this.Font = new CustomFont(node, fontTreeNode);
                            break;
                        }
                    case "TABPAGEINDEX":
                        {
                            this.TabPageIndex = text;
                            this.objectTreeNode.Nodes.Add("TabPageIndex");
                            break;
                        }
                    // ONCLICK and EXECUTELUA fill the same script, and the later element in the
                    // XML wins.
                    case "ONCLICK":
                    case "EXECUTELUA":
                        executeLua = text;
                        // The tree entry is always labelled ExecuteLua, whichever of the two
                        // element names was used.
                        this.objectTreeNode.Nodes.Add("ExecuteLua");
                        break;

                    case "CLASS":
                        // While IsClassChange is set, the CLASS element is ignored, and both the
                        // class name and its style are left as they are.
                        if (IsClassChange)
                        {
                            break;
                        }
                        // A Class tree entry is added for each CLASS element read, so two CLASS
                        // elements give two entries even when neither names an existing style.
                        this.Class_class = text;
                        this.objectTreeNode.Nodes.Add("Class");
                        // If no style is found for the name, the class name is still stored, but
                        // nothing is applied or locked.
                        XmlNode appendStyle = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(text);
                        if(appendStyle == null){
                            break;
                        }
                        // The style is applied at the point where CLASS appears. Elements that
                        // come after it in the XML overwrite the style's values, but the
                        // properties stay locked.
                        this.StyleObjectXmlNode = appendStyle;
                        // A second CLASS element applies its style on top of the first. The first
                        // style's locks stay in place, because properties are unlocked only once,
                        // at the start of this method. ReadStyleXmlNode has no CLASS case, so a
                        // style cannot pull in another style.
                        ReadStyleXmlNode();
                        break;

                    #region 多行情对象属性
                    case "NAME":
                        {
                            this.name = text;
                            this.objectTreeNode.Nodes.Add("Name");
                            break;
                        }
                    case "GROUPBOXNAME":
                        {
                            this.groupBoxName = text;
                            this.objectTreeNode.Nodes.Add("GroupBoxName");
                            break;
                        }
                    case "PANELNAME":
                        {
                            this.panelName = text;
                            this.objectTreeNode.Nodes.Add("PanelName");
                            break;
                        }
                    case "VALIDLUA":
                        {
                            this.validLua = text;
                            this.objectTreeNode.Nodes.Add("ValidLua");
                            break;
                        }
                    case "BACKCOLOR":
                        {
                            // How the text is parsed, and what a text naming no colour produces,
                            // is decided by ColorHandler.GetColor.
                            this.backColor = ColorHandler.GetColor(text);
                            this.objectTreeNode.Nodes.Add("BackColor");
                            break;
                        }
                        #endregion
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

        #endregion

        /// <summary>
        /// Applies the style element's children on top of the current values. Each recognised
        /// setting overwrites its field and locks its property read-only. Flat settings add a tree
        /// entry only when none exists yet, so reapplying a style does not duplicate them.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (this.styleObjectXmlNode == null)
            {
                return;
            }
            // With no style node stored, nothing changes and no property is locked.
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {

                // Style element names are matched case-insensitively, in the same way as the
                // button's own elements.
                string nodeName = node.Name.ToUpper();
                string text = node.InnerText.Trim();

                switch (nodeName.ToUpper())
                {
                    // If the style's image file does not exist, the case ends before the tree
                    // entry and the lock. ShapeImage then stays editable and keeps any image
                    // loaded earlier.
                    case "SHAPEIMAGE":
                        {
                            string s = text;
                            if (string.IsNullOrEmpty(s))
                            {
                                break;
                            }
                            string pImagePath = s;
                            if (pImagePath.Contains(@"StrategyStudio\Images"))
                            {
                                string startupPath = Application.StartupPath;
                                string strImageName = null;
                                string imagePath = null;
                                int position = pImagePath.LastIndexOf(@"\");
                                if (position > 0)
                                {
                                    strImageName = pImagePath.Substring(position + 1, pImagePath.Length - position - 1);
                                }
                                imagePath = startupPath + @"\Images\" + strImageName;
                                if (!System.IO.File.Exists(imagePath))
                                {
                                    break;
                                }
                                this.shapeImage = Image.FromFile(imagePath);
                                this.shapeImage.Tag = imagePath;
                            }
                            else
                            {
                                if (!System.IO.File.Exists(pImagePath))
                                {
                                    break;
                                }
                                this.shapeImage = Image.FromFile(pImagePath);
                                this.shapeImage.Tag = pImagePath;
                            }
                            // Find with false searches only the direct children of this button's
                            // tree node.
                            if (objectTreeNode.Nodes.Find("ShapeImage", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("ShapeImage");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ShapeImage", true);
                            break;
                        }
                    case "DISPLAYNAME":
                        {
                            // Flat settings overwrite the field even when the button's own XML set
                            // it earlier; only the tree entry is reused.
                            this.DisplayName = text;
                            if (objectTreeNode.Nodes.Find("DisplayName", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("DisplayName");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DisplayName", true);
                            break;
                        }
                    case "BUTTONID":
                        {
                            this.ButtonID = text;
                            if (objectTreeNode.Nodes.Find("ButtonID", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("ButtonID");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ButtonID", true);
                            break;
                        }
                    case "DEALMULTILINE":
                        {
                            // Same rule as when reading the XML: only a value that converts to 1
                            // counts as true.
                            this.DealMultiLine = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            if (objectTreeNode.Nodes.Find("DealMultiLine", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("DealMultiLine");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DealMultiLine", true);
                            break;
                        }
                    case "ACTIONRECEIVER":
                        {
                            // The removed entry takes with it the children built from the button's
                            // own element, so the tree then shows only the style's version of this
                            // setting.
                            CustomTreeNode actionReceiverNode = new CustomTreeNode("ActionReceiver");
                            if (objectTreeNode.Nodes.Find("ActionReceiver", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("ActionReceiver");
                            }
                            // A new subtree is built from the style element and appended at the
                            // end. The value object is replaced, not merged.
                            this.objectTreeNode.Nodes.Add(actionReceiverNode);
                            this.ActionReceiver = new ActionReceiver(node, actionReceiverNode);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ActionReceiver", true);
                            break;
                        }
                    case "INEVENT":
                        {
                            CustomTreeNode inEventNode = new CustomTreeNode("InEvent");
                            // Whatever InEvent held before is replaced by the style's version:
                            // either the default from field initialisation or one read from the
                            // button's XML.
                            if (objectTreeNode.Nodes.Find("InEvent", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("InEvent");
                            }
                            this.objectTreeNode.Nodes.Add(inEventNode);
                            this.InEvent = new InEventInfo(node, inEventNode);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "InEvent", true);
                            break;
                        }
                    case "OUTEVENT":
                        {
                            CustomTreeNode outEventNode = new CustomTreeNode("OutEvent");
                            if (objectTreeNode.Nodes.Find("OutEvent", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("OutEvent");
                            }
                            this.objectTreeNode.Nodes.Add(outEventNode);
                            // As with INEVENT, this replaces whatever OutEvent held, including the
                            // default IOEvent from field initialisation.
                            this.OutEvent = new IOEvent(node, outEventNode, null);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "OutEvent", true);
                            break;
                        }
                    case "POSITION":
                        {
                            CustomTreeNode positionNode = new CustomTreeNode("Position");
                            if (objectTreeNode.Nodes.Find("Position", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("Position");
                            }
                            this.objectTreeNode.Nodes.Add(positionNode);
                            this.Position = new Position(node, positionNode);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Position", true);
                            break;
                        }
                    case "VISIBLE":
                        {
                            // A style VISIBLE value that does not convert to 1 leaves the button
                            // hidden, with Visible locked.
                            this.Visible = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            if (objectTreeNode.Nodes.Find("Visible", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("Visible");
                            }
                            
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", true);
                            break;
                        }
                    case "CTRLENABLE":
                        {
                            this.CtrlEnable = UserDesign.SMGui.Utils.DTSTools.ConvertToInt(text, 0) == 1;
                            if (objectTreeNode.Nodes.Find("CtrlEnable", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("CtrlEnable");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", true);
                            break;
                        }
                    case "FONT":
                        {
                            CustomTreeNode fontTreeNode = new CustomTreeNode("Font");
                            if (objectTreeNode.Nodes.Find("Font", false).Length > 0)
                            {
                                this.objectTreeNode.Nodes.RemoveByKey("Font");
                            }
                            this.objectTreeNode.Nodes.Add(fontTreeNode);
                            this.Font = new CustomFont(node, fontTreeNode);
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Font", true);
                            break;
                        }
                    case "TABPAGEINDEX":
                        {
                            this.TabPageIndex = text;
                            if (objectTreeNode.Nodes.Find("TabPageIndex", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("TabPageIndex");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "TabPageIndex", true);
                            break;
                        }
                    case "ONCLICK":
                    case "EXECUTELUA":
                        // Both element names set the same script, as in ReadSubXmlNode.
                        executeLua = text;
                        if (objectTreeNode.Nodes.Find("ExecuteLua", false).Length == 0)
                        {
                            objectTreeNode.Nodes.Add("ExecuteLua");
                        }
                        UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ExecuteLua", true);
                        break;

                    #region 多行情对象属性
                    case "NAME":
                        {
                            this.name = text;
                            if (this.ObjectTreeNode.Nodes.Find("Name", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("Name");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", true);
                            break;
                        }
                    case "GROUPBOXNAME":
                        {
                            this.groupBoxName = text;
                            if (objectTreeNode.Nodes.Find("GroupBoxName", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("GroupBoxName");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "GroupBoxName", true);
                            break;
                        }
                    case "PANELNAME":
                        {
                            this.panelName = text;
                            if (objectTreeNode.Nodes.Find("PanelName", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("PanelName");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PanelName", true);
                            break;
                        }
                    case "VALIDLUA":
                        {
                            this.validLua = text;
                            if (objectTreeNode.Nodes.Find("ValidLua", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("ValidLua");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ValidLua", true);
                            break;
                        }
                    case "BACKCOLOR":
                        {
                            // The style's colour replaces any BACKCOLOR read earlier from the
                            // button's XML, and BackColor is locked even if the text gives
                            // Color.Empty.
                            this.backColor = ColorHandler.GetColor(text);
                            if (objectTreeNode.Nodes.Find("BackColor", false).Length == 0)
                            {
                                objectTreeNode.Nodes.Add("BackColor");
                            }
                            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BackColor", true);
                            break;
                        }
                        #endregion
                }
            }
        }


        /// <summary>
        /// Locks or unlocks the seventeen properties listed here. ShapeImage and Class_class are
        /// not in the list, so a ShapeImage lock set by a style is not cleared by this call.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            // ReadSubXmlNode calls this with false before every read, and nothing in this class
            // calls it with true. ReadStyleXmlNode instead locks properties one at a time through
            // the same helper.
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DisplayName", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ButtonID", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "DealMultiLine", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ActionReceiver", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "InEvent", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "OutEvent", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Position", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Visible", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "CtrlEnable", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Font", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "TabPageIndex", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ExecuteLua", isReadOnly);

            // These five are written to their fields directly by both readers, but their locks use
            // the same property-name strings as the rest.
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "GroupBoxName", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "PanelName", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "ValidLua", isReadOnly);
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "BackColor", isReadOnly);
        }
    }
}
