/*
 * Describes one window section read from XML: its IDs, background colour, visibility setting, Lua
 * script, tab control, layouts, layout groups, action, reticle dialog and graph options. The node
 * constructor calls ReadSubXmlNode, which applies styles and resets the Lay and LayGroup lists. It
 * then handles each child by its upper-cased tag name and finally deletes the children it queued.
 * Several setters raise PropertyChanged only on a real change, so reading the XML notifies any
 * handler that is already attached. Each Lay created here gets a back-reference to this Sub, and
 * layout groups are built through the XML handler for the same object GUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using LuaFrameWork.SMGui.CustomerControls.Styles;
using StrategyMonitor.SMGui.Utils;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class Sub : INotifyPropertyChanged, IXmlObject
    {
        private Color bgColor;
        private CustomTabControl customTabControl;
        private List<Lay> lay;
        private List<LayGroup> layGroup;
        /// <summary>
        /// Backing delegate for the explicit PropertyChanged event, which NotifyPropertyChanged
        /// reads to raise it.
        /// </summary>
        private PropertyChangedEventHandler propertyChanged;
        private CommonAction subAction;
        private XmlNode objectXmlNode;
        private ReticleDialog reticleDialog;
        private string luaScript = string.Empty;
        /// <summary>
        /// focusGraph and graphUseBeep start true, and graphVersion has its own initial value.
        /// These stand whenever their tag is missing.
        /// </summary>
        private bool focusGraph = true;
        private string objectGuid = string.Empty;
        private string splitterWndID = string.Empty;
        private string subID = string.Empty;
        private string visibleSetting = string.Empty;
        private bool graphUseBeep = true;
        private string graphVersion = "BaoSai";

        public Sub()
        {
        }

        public Sub(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        public string LuaScript
        {
            get { return luaScript; }
            set { luaScript = value; }
        }

        public bool FocusGraph
        {
            get { return focusGraph; }
            set { focusGraph = value; }
        }

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Category("Appearance")]
        [Description("")]
        [Browsable(true)]
        [DisplayName("单个窗口名称")]
        public string SplitterWndID
        {
            get { return splitterWndID; }
            set
            {
                // Assigning the current value raises nothing. The same guard is used by BgColor,
                // SubID and VisibleSetting.
                if (splitterWndID != value)
                {
                    splitterWndID = value;
                    NotifyPropertyChanged("SplitterWndID");
                }
            }
        }

        [DisplayName("窗口背景色")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        public Color BgColor
        {
            get { return bgColor; }
            set
            {
                if (bgColor != value)
                {
                    bgColor = value;
                    NotifyPropertyChanged("BgColor");
                }
            }
        }

        [DisplayName("窗口ID")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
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

        [Browsable(false)]
        public CustomTabControl CustomTabControl
        {
            get { return customTabControl; }
            set { customTabControl = value; }
        }

        [Browsable(false)]
        public List<Lay> Lay
        {
            get { return lay; }
            set { lay = value; }
        }

        [Browsable(false)]
        public List<LayGroup> LayGroup
        {
            get { return layGroup; }
            set { layGroup = value; }
        }

        [Browsable(false)]
        public CommonAction SubAction
        {
            get { return subAction; }
            set { subAction = value; }
        }

        [Browsable(true)]
        [Description("如果配置了visibleSetting， 在sm的主菜单 属性 -〉选项 -〉模块显示 中就会显示改模块的节点。用户可以自由配置显示不显示该模块。如果没有配置此项， 默认为显示。初始化时，使用xml里配置， 以后使用ini内用户保存配置。")]
        [DisplayName("显示设定")]
        [Category("Appearance")]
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

        [Category("Appearance")]
        [Browsable(true)]
        [Description("")]
        [DisplayName("图形是否能Beep")]
        public bool GraphUseBeep
        {
            get { return graphUseBeep; }
            set { graphUseBeep = value; }
        }

        public string GraphVersion
        {
            get { return graphVersion; }
            set { graphVersion = value; }
        }

        public ReticleDialog ReticleDialog
        {
            get { return reticleDialog; }
            set { reticleDialog = value; }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        /// Does nothing when no handler is attached, as is the case inside the constructor before
        /// anyone can subscribe.
        /// </summary>
        private void NotifyPropertyChanged(String name)
        {
            if (propertyChanged != null)
                propertyChanged(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Lay and LayGroup are rebuilt on each call, but LuaScript is not cleared, so a second
        /// call appends the script text again.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            List<XmlNode> forDelete = new List<XmlNode>();
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            this.Lay = new List<Lay>();
            this.LayGroup = new List<LayGroup>();
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                string value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                switch (name)
                {
                    case "LUASCRIPT":
                        // Each LUASCRIPT child is appended with no separator, so children "a()"
                        // and "b()" give "a()b()".
                        LuaScript += value;
                        break;
                    case "VISIBLESETTING":
                        VisibleSetting = value;
                        break;
                    case "SPLITTERWNDID":
                        SplitterWndID = value;
                        break;
                    case "BGCOLOR":
                        BgColor = ColorHandler.GetColor(value);
                        break;
                    case "SUBID":
                        SubID = value;
                        break;
                    case "TABCONTROL":
                        this.CustomTabControl = new CustomTabControl(node, objectGuid);
                        break;
                    // Each LAY child adds one Lay in document order, linked back to this Sub
                    // through SubNode.
                    case "LAY":
                        {
                            Lay lay = new Lay(node, objectGuid);
                            lay.SubNode = this;
                            this.Lay.Add(lay);
                            break;
                        }

                    case "LAYGROUP":
                        // Only GROUP children are used. The list built so far is passed along, so
                        // each group is created with the earlier groups visible to the handler.
                        foreach (XmlNode subNode in node.ChildNodes)
                        {
                            if (subNode.Name.ToUpper() == "GROUP")
                            {
                                this.LayGroup.Add(BaseForm.GetXmlHandler(objectGuid).GetLayGroup(subNode, this.LayGroup));
                            }
                        }
                        break;
                    case "SUBACTION":
                        SubAction = new CommonAction(node, objectGuid);
                        break;
                    case "FOCUSGRAPH":
                        // Any non-zero integer means true, and DTSTools is given 1 as its default.
                        FocusGraph = DTSTools.ConvertToInt(value, 1) != 0;
                        // With OptimizeFlag set, a true FOCUSGRAPH is dropped. True is also the
                        // initial value, so reading the node without this tag gives the same
                        // result.
                        if (BaseForm.OptimizeFlag && FocusGraph && !forDelete.Contains(node))
                        {
                            forDelete.Add(node);
                        }
                        break;
                    // Both spellings set the flag. It is true only when the converted value equals
                    // 1, so a value of 2 turns it off.
                    case "GRAHUSEBEEP":
                    case "GRAPHUSEBEEP":
                        this.graphUseBeep = DTSTools.ConvertToInt(value, 0) == 1;
                        break;
                    // Both spellings set graphVersion to the trimmed text, and an empty tag stores
                    // an empty string.
                    case "GRAHVERSION":
                    case "GRAPHVERSION":
                        this.graphVersion = value;
                        break;
                    case "RETICLEDIALOG":
                        this.reticleDialog = new ReticleDialog(node, objectGuid);
                        break;
                    case "CLASS":
                        break;
                    default:
                        // Tags not handled above are deleted from the XML, but comment nodes are
                        // kept.
                        if (node.NodeType != XmlNodeType.Comment && !forDelete.Contains(node))
                            forDelete.Add(node);
                        break;
                }
                // Under OptimizeFlag, any child with blank trimmed text except LAYGROUP is
                // removed, even one already parsed such as a TABCONTROL that holds only
                // attributes. Its parsed object is kept.
                if (BaseForm.OptimizeFlag && name != "LAYGROUP" && value == string.Empty && !forDelete.Contains(node))
                {
                    forDelete.Add(node);
                }
            }
            // Deletion happens after the loop so that the child list is not changed while it is
            // being enumerated.
            foreach (XmlNode node in forDelete)
            {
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

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
