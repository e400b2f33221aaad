/*
 * Loads a trade-group element's settings from an XML node and mirrors them as children of a
 * CustomTreeNode. The XML constructor stores the node and tree node, then ReadSubXmlNode walks the
 * child elements: REFERENCEEVENT and REFERENCEINEVENT each build an event object with its own tree
 * child, and CLASS, while IsClassChange is false, stores the style name and looks up a style node
 * with Tools.AppendStyleToXml. When a style node is found, ReadStyleXmlNode replaces events with
 * the style's versions and makes those properties read-only, so style settings take precedence.
 * ReadSubXmlNode first clears read-only on both event properties so each fresh parse starts
 * editable.
 */
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System;
using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Utils;


namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 界面交易组，为定制下单界面做交易前的下拉列表加载
    /// </summary>
    [Serializable]
    public class TradeGroup : IXmlObject
    {
        /// <summary>
        /// No XML is read here, so both events and Class_class stay null until set.
        /// </summary>
        public TradeGroup()
            : base()
        {
            IsClassChange = false;
        }
        public TradeGroup(XmlNode objectNode, CustomTreeNode objectTreeNode)
            : base()
        {
            IsClassChange = false;
            // Both the node and the tree node must be assigned before ReadSubXmlNode, which reads
            // ObjectXmlNode and adds children under the tree node.
            base.ObjectXmlNode = objectNode;
            ObjectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }

        #region 属性设置
        private InEventInfo referenceInEvent;//下单界面，交易组下拉加载发送事件

        /// <summary>
        /// 在RID窗口，交易组下拉客户切换时发送的Event
        /// </summary>
        [Browsable(true)]
        [DisplayName("ReferenceInEvent")]
        [Category("Appearance")]
        [Description("恒远下单界面，交易组下拉框发送选中选项的InEvent事件。")]
        [ReadOnly(false)]
        public InEventInfo ReferenceInEvent
        {
            get { return referenceInEvent; }
            set { referenceInEvent = value; }
        }
        private ReferenceEvent referenceEvent;

        /// <summary>
        /// 交易组被选中选项对应的Event，下单界面交易组下拉客户切换时返回的Event
        /// </summary>
        [Browsable(true)]
        [DisplayName("ReferenceEvent")]
        [Category("Appearance")]
        [Description("恒远下单界面，交易组下拉框加载选项的OutEvent事件。")]
        [ReadOnly(false)]
        public ReferenceEvent ReferenceEvent
        {
            get { return referenceEvent; }
            set { referenceEvent = value; }
        }


        /// <summary>
        /// Style name, filled only from a CLASS element.
        /// </summary>
        private String class_class;
        /// <summary>
        /// 样式名称
        /// </summary>
        [TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
        [DisplayName("Class")]
        [Category("Appearance")]
        [Description("样式名称")]
        [ReadOnly(false)]
        [Browsable(true)]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }
        #endregion


        public override void ReadSubXmlNode()
        {
            if (ObjectXmlNode == null) return;
            // Restores editability before parsing; a style applied later in the loop sets the
            // flags back to read-only.
            SetPropertiesReadOnly(false);
            foreach (XmlNode objectSubNode in ObjectXmlNode.ChildNodes)
            {
                // Upper-casing makes element matching case-insensitive, so "referenceEvent"
                // matches REFERENCEEVENT; elements with other names are ignored.
                string _ObjectNodeName = objectSubNode.Name.ToUpper();
                string _ObjectNodeContent = objectSubNode.InnerText.Trim();
                if (_ObjectNodeContent.StartsWith("\n"))
                {
                    _ObjectNodeContent = _ObjectNodeContent.Substring(1);
                }
                switch (_ObjectNodeName)
                {
                    case "REFERENCEEVENT":   //--交易组选择对应加载的Event
                        CustomTreeNode childTreeNode = new CustomTreeNode("ReferenceEvent");
                        objectTreeNode.Nodes.Add(childTreeNode);
                        this.ReferenceEvent = new ReferenceEvent(objectSubNode, childTreeNode);
                        break;
                    case "REFERENCEINEVENT": //--交易组选择客户后发送的Event
                        CustomTreeNode childTreeNode2 = new CustomTreeNode("ReferenceInEvent");
                        ObjectTreeNode.Nodes.Add(childTreeNode2);
                        this.ReferenceInEvent = new InEventInfo(objectSubNode, childTreeNode2);
                        break;                
                    case "CLASS":
                        // When IsClassChange is true the CLASS element is skipped entirely,
                        // leaving Class_class and any style untouched.
                        if (!IsClassChange)//样式类
                        {
                            this.Class_class = _ObjectNodeContent;
                            objectTreeNode.Nodes.Add("Class");
                            // The style is applied at this point in the loop, so it replaces only
                            // events read from elements before CLASS; an event element after CLASS
                            // is read again afterwards and adds another tree child.
                            XmlNode StyleNode = Tools.AppendStyleToXml(_ObjectNodeContent);//通过类名从样式文件中调用样式定义
                            if (null != StyleNode)
                            {
                                base.StyleObjectXmlNode = StyleNode;
                                ReadStyleXmlNode();
                            }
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
        /// <summary>
        /// 根据选中的样式读取子节点信息
        /// 样式中设置的事件优先，并设为只读
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // With no style node, the values read from the element stay as they are.
            if (styleObjectXmlNode == null) return;
            foreach (XmlNode objectSubNode in styleObjectXmlNode.ChildNodes)
            {
                string _ObjectNodeName = objectSubNode.Name.ToUpper();
                string _ObjectNodeContent = objectSubNode.InnerText.Trim();
                if (_ObjectNodeContent.StartsWith("\n"))
                {
                    _ObjectNodeContent = _ObjectNodeContent.Substring(1);
                }
                switch (_ObjectNodeName)
                {
                    case "REFERENCEEVENT":   //--交易组选择对应加载的Event
                        CustomTreeNode childTreeNode = new CustomTreeNode("ReferenceEvent");
                        // Find with false searches only direct children by key; the first match is
                        // removed so the tree keeps one node for the event rather than one from
                        // the element and one from the style.
                        if (objectTreeNode.Nodes.Find("ReferenceEvent", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("ReferenceEvent", false)[0]);
                        }
                        objectTreeNode.Nodes.Add(childTreeNode);
                        this.ReferenceEvent = new ReferenceEvent(objectSubNode, childTreeNode);
                        // Style-provided events are locked in the property grid until
                        // SetPropertiesReadOnly(false) runs again.
                        DTSTools.SetAttributeReadOnly(this, "ReferenceEvent", true);
                        break;
                    case "REFERENCEINEVENT": //--交易组选择客户后发送的Event
                        CustomTreeNode childTreeNode2 = new CustomTreeNode("ReferenceInEvent");
                        // Same replacement as for ReferenceEvent: the first direct child keyed
                        // ReferenceInEvent is dropped before the style's node is added.
                        if (objectTreeNode.Nodes.Find("ReferenceInEvent", false).Length > 0)
                        {
                            objectTreeNode.Nodes.Remove(objectTreeNode.Nodes.Find("ReferenceInEvent", false)[0]);
                        }
                        ObjectTreeNode.Nodes.Add(childTreeNode2);
                        this.ReferenceInEvent = new InEventInfo(objectSubNode, childTreeNode2);
                        DTSTools.SetAttributeReadOnly(this, "ReferenceInEvent", true);
                        break;  
                }
            }
        }
        /// <summary>
        /// Toggles only the two event properties; Class_class keeps its own ReadOnly(false)
        /// attribute.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "ReferenceInEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReferenceEvent", isReadOnly);
        }

    }
}
