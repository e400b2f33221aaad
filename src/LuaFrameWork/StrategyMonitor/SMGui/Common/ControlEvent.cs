/*
 * Models a configurable button, and an event that groups such a button with a size and conditions,
 * loaded from an XML definition. ControlEventButton's XML constructor stores the owner GUID and
 * node and calls ReadSubXmlNode. ReadSubXmlNode copies each child element into typed fields and
 * builds nested objects such as Position, CustomFont, InEventInfo and IOEvent from sub-nodes. It
 * also prunes the node: unrecognised children always, and with BaseForm.OptimizeFlag set, empty
 * children and flags equal to their field defaults. ControlEvent is a plain holder with no parsing
 * of its own.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable()]
    public class ControlEventButton : IXmlObject
    {       
        /// <summary>
        /// Passed to every nested object and to the style handler, so it is set before
        /// ReadSubXmlNode runs.
        /// </summary>
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        private bool dealMultiLine = false;
        private ActionReceiver  actionReceiver=null;

        private string name = string.Empty;

        private string buttonID    = string.Empty;
        private string displayName = string.Empty ;
      
        /// <summary>
        /// inEvent and outEvent start as empty objects, so they are non-null even when the XML
        /// lacks INEVENT or OUTEVENT. position, font and gradientColor stay null in that case.
        /// </summary>
        private InEventInfo inEvent = new InEventInfo();
        private IOEvent     outEvent = new IOEvent();
        /// <summary>
        /// Defaults to true, which is why a VISIBLE value of 1 counts as redundant under
        /// OptimizeFlag.
        /// </summary>
        private bool visible = true;

        private Position position = null;
        private bool ctrlEnable = false;
         
        private CustomFont font = null;

        private Image shapeImage = null;

        private string tabPageIndex = string.Empty;

        private string groupBoxName=string.Empty;

        private string onClick  = string.Empty ;
        
        private string validRua = string.Empty;

        private string panelName = string.Empty;

        private Color backColor = Color.Empty;

        private bool isCloseInEventDialog = false;


        private string vkKey=string.Empty;
        /// <summary>
        /// Set to the same value as VkKey only while reading XML; assigning VkKey afterwards leaves
        /// it unchanged.
        /// </summary>
        private string oriVkKey=string.Empty;

        /// <summary>
        /// Not filled by ReadSubXmlNode; stays null until assigned through BtnObj.
        /// </summary>
        private CustomerButton btnObj = null;

        private GradientBrush gradientColor = null;

        /// <summary>
        /// Not read from XML; only set through ControlTabIndex.
        /// </summary>
        private int m_controlTabIndex = 0;

        /// <summary>
        /// Stays None unless a DOCKSTYLE child names one of the five supported values.
        /// </summary>
        private DockStyle dockStyleType = DockStyle.None;


        public ControlEventButton()
        {

        }

        /// <summary>
        /// Parsing happens inside the constructor, so the node is already pruned when construction
        /// returns.
        /// </summary>
        public ControlEventButton(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }       

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        
        public string ButtonID
        {
            get { return buttonID; }
            set { buttonID = value; }
        }
        
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public bool DealMultiLine
        {
            get { return dealMultiLine; }
            set { dealMultiLine = value; }
        }
        
        public ActionReceiver ActionReceiver
        {
            get { return actionReceiver; }
            set { actionReceiver = value; }
        }
        
        public InEventInfo InEvent
        {
            get { return inEvent; }
            set { inEvent = value; }
        }
       
        public IOEvent OutEvent
        {
            get { return outEvent; }
            set { outEvent = value; }
        }

        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool CtrlEnable
        {
            get { return ctrlEnable; }
            set { ctrlEnable = value; }
        }

        public CustomFont Font
        {
            get { return font; }
            set { font = value; }
        }

        public Image ShapeImage
        {
            get { return shapeImage; }
            set { shapeImage = value; }
        }

        public string TabPageIndex
        {
            get { return tabPageIndex; }
            set { tabPageIndex = value; }
        }

        public string GroupBoxName
        {
            get { return groupBoxName; }
            set { groupBoxName = value; }
        }

        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }

        public string ValidRua
        {
            get { return validRua; }
            set { validRua = value; }
        }

        public string PanelName
        {
            get { return panelName; }
            set { panelName = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        public bool IsCloseInEventDialog
        {
            get { return isCloseInEventDialog; }
            set { isCloseInEventDialog = value; }
        }

        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        public string OriVkKey
        {
            get { return oriVkKey; }
            set { oriVkKey = value; }
        }

        public CustomerButton BtnObj
        {
            get { return btnObj; }
            set { btnObj = value; }
        }

        public GradientBrush GradientColor
        {
            get { return gradientColor; }
            set { gradientColor = value; }
        }

        public int ControlTabIndex
        {
            get { return this.m_controlTabIndex; }
            set { this.m_controlTabIndex = value; }
        }


        public DockStyle DockStyleType
        {
            get { return dockStyleType; }
            set { dockStyleType = value; }
        }

  
        public void ReadSubXmlNode()
        {
            if (null == objectXmlNode)
                return;
            // Removals are deferred to the end because ChildNodes is being enumerated.
            List<XmlNode> deletenodelist = new List<XmlNode>();

            // Runs before the loop, so any children it adds to the node are parsed and pruned like
            // the rest.
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);

            string nodeName = string.Empty;
            string nodeText = string.Empty;

            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Names are upper-cased here, so the switch matches them regardless of case. A
                // repeated element overwrites the earlier value.
                nodeName = node.Name.ToUpper();
                nodeText = node.InnerText.Trim();
                if (nodeText.StartsWith("\n"))
                {
                    nodeText = nodeText.Substring(1);
                    node.InnerText = nodeText;
                }


                switch (nodeName.ToUpper())
                {
                    case "NAME":
                        name = nodeText;
                        break;
                    case "ONCLICK":
                    case "EXECUTELUA":
                        OnClick = nodeText;
                        break;
                    case "DISPLAYNAME":
                        DisplayName = nodeText;
                        break;
                    case "BUTTONID":
                        ButtonID = nodeText;
                        break;

                    case "DEALMULTILINE":
                        // Only text converting to 1 gives true. Under OptimizeFlag the node is
                        // pruned when false, because false matches the field default.
                        DealMultiLine = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        if (BaseForm.OptimizeFlag)
                        {
                            if (!dealMultiLine)
                            {
                                if (!deletenodelist.Contains(node))
                                    deletenodelist.Add(node);
                            }
                        }
                        break;

                    case "SHAPEIMAGE":
                        string imagepath = nodeText;
                        // An empty path leaves ShapeImage unchanged, which means null unless it
                        // was set earlier.
                        if (string.IsNullOrEmpty(imagepath))
                            break;
                        ShapeImage = DTSTools.GetImagePath(imagepath);
                        break;

                    case "ACTIONRECEIVER":
                        this.ActionReceiver = new ActionReceiver(node, this.objectGuid);
                        break;

                    case "INEVENT":
                        InEvent = new InEventInfo(node, objectGuid);
                        break;
                    case "OUTEVENT":
                        this.OutEvent = new IOEvent(node, objectGuid);
                        break;

                    case "POSITION":
                        this.Position = new Position(node, objectGuid);
                        break;

                    case "VISIBLE":
                        // A VISIBLE element whose text does not convert to 1 sets it false rather
                        // than keeping the default true.
                        Visible = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        if (BaseForm.OptimizeFlag)
                        {
                            if (visible)
                            {
                                if (!deletenodelist.Contains(node))
                                    deletenodelist.Add(node);
                            }
                        }
                        break;

                    case "CTRLENABLE":
                        
                        CtrlEnable = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;  
                        if (BaseForm.OptimizeFlag)
                        {
                            // CtrlEnable defaults to false, so only a false value is redundant and
                            // gets pruned.
                            if (!CtrlEnable)
                            {
                                if (!deletenodelist.Contains(node))
                                    deletenodelist.Add(node);
                            }
                        }
                        break;

                    case "VKKEY":
                        VkKey = nodeText;
                        // At load time OriVkKey receives the same text as VkKey.
                        OriVkKey = VkKey;
                        break;
                    case "FONT":
                        Font = new CustomFont(node, this.objectGuid);
                        break;

                    case "TABPAGEINDEX":
                        TabPageIndex = nodeText;
                        break;

                    case "GROUPBOXNAME":
                        groupBoxName = nodeText;
                        break;
                    case "PANELNAME":
                        panelName = nodeText;
                        break;
                    // The VALIDLUA element is stored in validRua, exposed as ValidRua.
                    case "VALIDLUA":
                        validRua = nodeText;
                        break;
                    case "BACKCOLOR":
                        // backColor keeps Color.Empty when no BACKCOLOR element exists.
                        backColor = ColorHandler.GetColor(nodeText);
                        break;

                    case "ISCLOSEINEVENTDIALOG":
                        isCloseInEventDialog = DTSTools.ConvertToInt(nodeText, 0) == 1 ? true : false;
                        break;
                    case "GRADIENTCOLOR":
                        gradientColor = new GradientBrush(node, objectGuid);
                        break;
                    case "DOCKSTYLE":
                        // Matching ignores case, so "fill" becomes DockStyle.Fill. Any other text,
                        // including empty, gives DockStyle.None.
                        string line1AlignType = nodeText.ToUpper();
                        switch (line1AlignType)
                        {
                            case "TOP":
                                dockStyleType = DockStyle.Top;
                                break;
                            case "BOTTOM":
                                dockStyleType = DockStyle.Bottom;
                                break;
                            case "LEFT":
                                dockStyleType = DockStyle.Left;
                                break;
                            case "RIGHT":
                                dockStyleType = DockStyle.Right;
                                break;
                            case "FILL":
                                dockStyleType = DockStyle.Fill;
                                break;
                            default:
                                dockStyleType = DockStyle.None;
                                break;
                        }
                        break;

                    case "CLASS":
                         break;
                    default:
                        // Comment nodes survive; text nodes and unknown elements are removed from
                        // the XML.
                        if (node.NodeType != XmlNodeType.Comment && !deletenodelist.Contains(node))
                            deletenodelist.Add(node);
                        
                        break;
                }


                if (BaseForm.OptimizeFlag)
                {
                    // Checked after the switch, so a nested element such as POSITION is parsed
                    // into its object before being pruned. Since InnerText includes descendant
                    // text, such an element is pruned only when no descendant has text.
                    if (node.InnerText.Trim() == string.Empty)
                    {
                        if (!deletenodelist.Contains(node))
                            deletenodelist.Add(node);
                    }
                }

            }

            foreach (XmlNode node in deletenodelist)
            {
                // The passed-in XmlNode is modified in place.
                objectXmlNode.RemoveChild(node);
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
      
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
 

    }


    /// <summary>
    /// Only holds data: a name, a size, a button and a condition list, each null until set. Nothing
    /// here reads them from XML.
    /// </summary>
    [Serializable()]
    public class ControlEvent
    {
        private string name;

        private CustomSize eventControlSize;

        private ControlEventButton button;

        private List<Condition> condition;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public CustomSize EventControlSize
        {
            get { return eventControlSize; }
            set { eventControlSize = value; }
        }

        public ControlEventButton Button
        {
            get { return button; }
            set { button = value; }
        }

        public List<Condition> Condition
        {
            get { return condition; }
            set { condition = value; }
        }


    }
}
