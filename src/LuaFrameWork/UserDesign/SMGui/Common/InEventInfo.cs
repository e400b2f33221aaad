/*
 * Describes an incoming event reference, PortfolioID, StrategyID, VersionID and EventID plus a
 * list of field mappings, for editing in a property grid and for loading from and saving to XML.
 * The XML constructor stores the node and tree node and runs ReadSubXmlNode. That method sets the
 * IDs from matching child elements, builds the field-map list through XmlHandler.GetFieldMap under
 * a new FieldMap tree entry, and applies a named style through ReadStyleXmlNode. Values that a
 * style sets are locked with DTSTools.SetAttributeReadOnly. SaveToXml writes the IDs and rebuilds
 * the FieldMap element from the list, with each FieldMapField writing itself into that element.
 */
#region Using directives

using System;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Xml;
using System.ComponentModel;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using UserDesign.SMGui.Utils;
using System.Windows.Forms;

#endregion 

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class InEventInfo : IXmlObject
    {

        /// <summary>
        /// Style name read from the Class element; it is kept even when no style node is found for
        /// it.
        /// </summary>
        private string class_class;

        //模型号
        private string portfolioID = string.Empty;
        //策略号
        private string strategyID = string.Empty;
        //版本号
        private string versionID = string.Empty;
        //事件名
        private string eventID = string.Empty;
        //字段关系
        private List<FieldMapField> fieldMap = new List<FieldMapField>();
        /// <summary>
        /// Text-keyed table of nested Field objects, kept out of the property grid by
        /// Browsable(false) on its property.
        /// </summary>
        private Dictionary<string, Field> fieldDic = new Dictionary<string, Field>();

        /// <summary>
        /// Only clears IsClassChange, so a later read will still apply a Class element.
        /// </summary>
        public InEventInfo()
        {
            IsClassChange = false;
        }
        /// <summary>
        /// 用Xml的节点初始化
        /// </summary>
        /// <param name="node"></param>
        public InEventInfo(XmlNode node, CustomTreeNode objectTreeNode)
        {
            // The tree node is stored before ReadSubXmlNode because the read adds entries and a
            // FieldMap subtree to it.
            IsClassChange = false;
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        /// <summary>
        /// This ID and the next three are kept as trimmed text with no format check, and each
        /// starts as an empty string.
        /// </summary>
        [Browsable(true),
        DisplayName("PortfolioID"),
        Description("模型号"),
        Category("Appearance"),
        ReadOnly(false)]
        public string PortfolioID
        {
            get
            {
                return this.portfolioID;
            }
            set
            {
                this.portfolioID = value;
            }
        }

        [Browsable(true),
        DisplayName("StrategyID"),
        Description("策略号"),
        Category("Appearance"),
        ReadOnly(false)]
        public string StrategyID
        {
            get
            {
                return this.strategyID;
            }
            set
            {
                this.strategyID = value;
            }
        }

        [Browsable(true),
        DisplayName("VersionID"),
        Description("版本号"),
        Category("Appearance"),
        ReadOnly(false)]
        public string VersionID
        {
            get
            {
                return this.versionID;
            }
            set
            {
                this.versionID = value;
            }
        }

        [Browsable(true),
        DisplayName("EventID"),
        Description("事件名"),
        Category("Appearance"),
        ReadOnly(false)]
        public string EventID
        {
            get
            {
                return this.eventID;
            }
            set
            {
                this.eventID = value;
            }
        }

        /// <summary>
        /// The grid edits this list with ListCollectionEditor. The setter replaces the whole list,
        /// which ReadSubXmlNode and ReadStyleXmlNode both do with the list returned by GetFieldMap.
        /// </summary>
        [Browsable(true),
        DisplayName("FieldMap"),
        Description("字段配置"),
        Category("Appearance"),
        ReadOnly(false),
        Editor(typeof(ListCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public List<FieldMapField> FieldMap
        {
            get
            {
                return this.fieldMap;
            }
            set
            {
                this.fieldMap = value;
            }
        }
        /// <summary>
        /// Hidden from the property grid; its setter replaces the whole dictionary.
        /// </summary>
        [Browsable(false),
    ReadOnly(false)]
        public Dictionary<string, Field> FieldDic
        {
            get
            {
                return this.fieldDic;
            }
            set
            {
                this.fieldDic = value;
            }
        }
        /// <summary>
        /// Not among the names SetPropertiesReadOnly handles, so a style never locks it.
        /// </summary>
        [Browsable(true),
DisplayName("Class"),
Description("样式名称"),
Category("Appearance"),
ReadOnly(false),
TypeConverter(typeof(StyleContentConverter))]
        public string Class_class
        {
            get { return class_class; }
            set { class_class = value; }
        }




        /// <summary>
        /// Child names are upper-cased before matching and unknown elements are skipped; a null
        /// node leaves all values unchanged.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }
            // Unlocks all five properties, FieldMap included, so locks from an earlier style read
            // do not carry over.
            SetPropertiesReadOnly(false);

            string name, strValue;
            foreach (XmlNode node in an.ChildNodes)
            {
                name = node.Name.ToUpper();
                strValue = node.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                }
                switch (name)
                {
                    case "PORTFOLIOID":
                        this.PortfolioID = strValue;
                        this.objectTreeNode.Nodes.Add("PortfolioID");
                        break;
                    case "STRATEGYID":
                        this.StrategyID = strValue;
                        this.objectTreeNode.Nodes.Add("StrategyID");
                        break;
                    case "VERSIONID":
                        this.VersionID = strValue;
                        this.objectTreeNode.Nodes.Add("VersionID");
                        break;
                    case "EVENTID":
                        this.EventID = strValue;
                        this.objectTreeNode.Nodes.Add("EventID");
                        break;
                    case "FIELDMAP":
                        // A new child tree node is made for each FieldMap element. It is passed to
                        // GetFieldMap together with the current list, and the returned list
                        // replaces FieldMap.
                        CustomTreeNode FieldMapTreeNode = new CustomTreeNode("FieldMap");
                        this.objectTreeNode.Nodes.Add(FieldMapTreeNode);
                        this.FieldMap = XmlHandler.GetInstance4XML().GetFieldMap(node, fieldMap, FieldMapTreeNode);
                        break;
                    case "CLASS":
                        // When IsClassChange is true the Class element is skipped, keeping the
                        // previous name and style values.
                        if (IsClassChange == false)
                        {
                            this.Class_class = strValue;
                            this.objectTreeNode.Nodes.Add("Class");
                            XmlNode classNode = Tools.AppendStyleToXml(strValue);

                            // With no style node found, only the name is stored. Otherwise the
                            // style is applied here, in the middle of the loop, so ID elements
                            // that come after Class overwrite the style's values.
                            if (classNode != null)
                            {
                                this.StyleObjectXmlNode = classNode;
                                this.ReadStyleXmlNode();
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
        /// Reads a style node with the same matching as ReadSubXmlNode, then locks each property it
        /// sets. ID entries are added to the tree only when Find for that key at this level returns
        /// nothing.
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            if (styleObjectXmlNode == null)
            {
                return;
            }

            string name, strValue;
            foreach (XmlNode node in this.styleObjectXmlNode.ChildNodes)
            {
                name = node.Name.ToUpper();
                strValue = node.InnerText.Trim();
                if (strValue.StartsWith("\n"))
                {
                    strValue = strValue.Substring(1);
                }
                switch (name)
                {
                    case "PORTFOLIOID":
                        this.PortfolioID = strValue;
                        if (this.objectTreeNode.Nodes.Find("PortfolioID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("PortfolioID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "PortfolioID", true);
                        break;
                    case "STRATEGYID":
                        this.StrategyID = strValue;
                        if (this.objectTreeNode.Nodes.Find("StrategyID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("StrategyID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "StrategyID", true);
                        break;
                    case "VERSIONID":
                        this.VersionID = strValue;
                        if (this.objectTreeNode.Nodes.Find("VersionID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("VersionID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "VersionID", true);
                        break;
                    case "EVENTID":
                        this.EventID = strValue;
                        if (this.objectTreeNode.Nodes.Find("EventID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("EventID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "EventID", true);
                        break;
                    case "FIELDMAP":
                        // A style's FieldMap is read into a new tree node, its returned list
                        // replaces FieldMap, and the property is then locked.
                        CustomTreeNode FieldMapTreeNode = new CustomTreeNode("FieldMap");
                        if (this.objectTreeNode.Nodes.Find("FieldMap", false).Length > 0)
                        {
                            this.objectTreeNode.Nodes.RemoveAt(0);
                        }
                        this.objectTreeNode.Nodes.Add(FieldMapTreeNode);
                        this.FieldMap = XmlHandler.GetInstance4XML().GetFieldMap(node, fieldMap, FieldMapTreeNode);
                        DTSTools.SetAttributeReadOnly(this, "FieldMap", true);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes into parentNode rather than the node the object was read from. Each child element
        /// is fetched by name through GetXmlNode and its text is replaced.
        /// </summary>
        public void SaveToXml(XmlNode parentNode)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            XmlNode subXmlNode;

            subXmlNode = xmlHandler.GetXmlNode(parentNode, "PortfolioID");
            subXmlNode.InnerText = this.portfolioID;

            subXmlNode = xmlHandler.GetXmlNode(parentNode, "StrategyID");
            subXmlNode.InnerText = this.strategyID;

            subXmlNode = xmlHandler.GetXmlNode(parentNode, "VersionID");
            subXmlNode.InnerText = this.versionID;

            subXmlNode = xmlHandler.GetXmlNode(parentNode, "EventID");
            subXmlNode.InnerText = this.eventID;

            subXmlNode = xmlHandler.GetXmlNode(parentNode, "FieldMap");
            // RemoveAll clears the element's children and attributes first, so the saved entries
            // match the current list exactly; an empty list leaves an empty FieldMap element.
            subXmlNode.RemoveAll();
            foreach (FieldMapField fieldItem in this.FieldMap)
            {
                // Each entry is pointed at the shared FieldMap element before WriteXmlNode, so all
                // entries write into it in list order.
                fieldItem.ObjectXmlNode = subXmlNode;
                fieldItem.WriteXmlNode();
            }
        }

        /// <summary>
        /// Shows the event name, which is an empty string until one is read or set.
        /// </summary>
        public override string ToString()
        {
            return eventID;
        }

        /// <summary>
        /// Property names are passed as strings and must match the property names exactly;
        /// Class_class is left out.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "PortfolioID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "StrategyID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "VersionID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "EventID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FieldMap", isReadOnly);
        }

        /// <summary>
        /// Nested holder of a field name, an integer display type and an untyped component, each
        /// shown in a grid under a Chinese display name.
        /// </summary>
        public class Field
        {
            [Browsable(true),
            DisplayName("字段名"),
            Description(""),
            Category("Appearance"),
            ReadOnly(false)]
            public string FieldName
            {
                get
                {
                    return fieldName;
                }
                set
                {
                    fieldName = value;
                }
            }

            private string fieldName = string.Empty;
            /// <summary>
            /// Integer code starting at 0; no meanings for the codes are defined in this class.
            /// </summary>
            private int displayType = 0;
            [Browsable(true),
           DisplayName("显示类型"),
           Description(""),
           Category("Appearance"),
           ReadOnly(false)]
            public int DisplayType
            {
                get
                {
                    return displayType;
                }
                set
                {
                    displayType = value;
                }
            }
            /// <summary>
            /// Typed as object, so any value can be stored; it is null until set.
            /// </summary>
            private object fieldComponent;
            [Browsable(true),
           DisplayName("字段组"),
           Description(""),
           Category("Appearance"),
           ReadOnly(false)]
            public object FieldComponent
            {
                get
                {
                    return fieldComponent;
                }
                set
                {
                    fieldComponent = value;
                }
            }
        }
    }
}
