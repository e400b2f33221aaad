/*
 * Holds one action receiver: the object or event that takes an action, with its scope, entry ID,
 * report number, style class, field mappings, nested value sources and dialog layout settings, all
 * edited in a PropertyGrid that offers a dropdown of known events. The two-argument constructor
 * reads an XML element at once through ReadSubXmlNode, copying each recognized child element into
 * a property and adding a matching child to the given tree node. A CLASS element loads a named
 * style, whose values ReadStyleXmlNode copies in and marks read-only. WriteXmlNode writes the
 * current values back into the same XML element, so the object must have been read from a node
 * first.
 */
using System;
using System.Xml;
using UserDesign.SMGui.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Drawing.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// 响应方法的一个对象
    /// 可以响应到LayoutObject，SubIndicatorID，EntryInterface然后再去执行某些操作
    /// </summary>
    [Serializable] 
    public class ActionReceiver:IXmlObject
    {
        #region 变量  
        /// <summary>
        /// 此指标的对象
        /// </summary>
        private string receiverObject;
        /// <summary>
        /// 这个对象可能是table，可能是graph
        /// 如果是table的话 ，则在此的受理方法有呼叫下单接口、切换table内部winID产生数据等
        /// 如果是graph的话，这里就开区分多个sub，layergroup，layer，然后在此做受理方法
        /// 比如说  切换图层
        /// </summary>
        private string receiverEntryID;


        private string receiverScope;

        /// <summary>
        /// Only set from a REPORTID element or the grid; it stays 0 unless one of them assigns it.
        /// </summary>
        private int reportID;
        
        /// <summary>
        /// 响应方法传递的参数， 可能是字某个字段的， 可能是整个issueCode
        /// </summary>
        private  List<FieldMapField> fieldMap = new List<FieldMapField> ();
        /// <summary>
        /// 特殊情况需要来源字段的时候，就用这个来定义
        /// </summary>
        private List<ActionReceiver> valueSourceFields = new List<ActionReceiver>();
        /// <summary>
        /// 界面设置，包括下单界面的字段，列
        /// </summary>
        private List<LayoutSettingField> layoutSetting = new List<LayoutSettingField>();  

        /// <summary>
        /// 接受对象的事件
        /// </summary>
        private string receiverInEvent;

        private string receiverOutEvent;


        /// <summary>
        /// Style name; when it is read from XML, the style's own values are loaded on top of this
        /// object's values.
        /// </summary>
        private string class_class;

        #endregion


        /// <summary>
        /// Builds an empty receiver with no XML node, so a later ReadSubXmlNode call returns at
        /// once and reads nothing.
        /// </summary>
        public ActionReceiver()
        {
            this.IsClassChange = false;
        }

        /// <summary>
        /// Reads the element immediately, so the tree node must be non-null whenever the element
        /// has any recognized child, because every case adds a child to it.
        /// </summary>
        public ActionReceiver( XmlNode objectNode,  CustomTreeNode objectTreeNode)
        {
            this.IsClassChange = false;
            an = objectNode;
            this.objectTreeNode = objectTreeNode;
            ReadSubXmlNode();
        }
        #region 属性定义
        /// <summary>
        /// The grid offers the FileNameConverter list of "id - description" entries, and the setter
        /// keeps only the id part.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("响应事件")]
        [Category("Appearance")]
        [TypeConverter(typeof(FileNameConverter))]
        [DisplayName("ReceiverObject")]
        public string ReceiverObject
        {
            get
            {
                return receiverObject;
            }
            set
            {
                // Keeps only the text before the first hyphen, trimmed; for example
                // "PopupOrderEntry -  下单(系统保留)" becomes "PopupOrderEntry", and an id that itself
                // contains a hyphen is cut at that hyphen.
                receiverObject = value.Split(new char[]{'-'})[0].Trim();
            }
        }
        /// <summary>
        /// Hidden from the grid (Browsable false), so it is only set from XML, from a style, or in
        /// code.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        [Description("标准下单控件ID")]
        [Category("Appearance")]
        [DisplayName("ReceiverEntryIDs")]
        public string ReceiverEntryID
        {
            get
            {
                return receiverEntryID;
            }
            set
            {
                receiverEntryID = value;
            }
        }
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("table中暂时没有用到。Graph中， 形式为 {subID}.{LayID}， 表示方法作用区域； 如果为空， 就表示全部")]
        [Category("Appearance")]
        [DisplayName("ReceiverScope")]
        public string ReceiverScope
        {
            get
            {
                return receiverScope;
            }
            set
            {
                receiverScope = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; it is filled from a REPORTID element and is always written back as
        /// a decimal string.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        [Category("Appearance")]
        [DisplayName("ReportID")]
        [Description("当设置<RECEIVEROBJECT>CustomAccountQuery</RECEIVEROBJECT>时,再指定报表的编号")]
        public int ReportID
        {
            get
            {
                return reportID;
            }
            set
            {
                reportID = value;
            }
        }

        /// <summary>
        /// 针对接受对象的字段映射逻辑
        /// </summary>
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("字段配置")]
        [Category("Appearance")]
        [DisplayName("FieldMap")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        public List<FieldMapField> FieldMap
        {
            get
            {
                return fieldMap;
            }
            set
            {
                fieldMap = value;
            }
        }
        /// <summary>
        /// 特殊情况需要来源字段的时候，就用这个来定义
        /// 比如需要自动判别此交易许可对应的币种，
        /// 它的表达方式是 category=xxx&amp;otherEntryID=xxx&amp;field=xxx&amp;fieldMap field=xxx
        /// </summary>
        [ReadOnly(false)]
        [Browsable(false)]
        public List<ActionReceiver> ValueSourceFields
        {
            get
            {
                return valueSourceFields;
            }
            set
            {
                valueSourceFields = value;
            }
        }

        /// <summary>
        /// 对话框中字段的属性
        /// 允许范围：
        /// BuyColor/买的颜色/RGB(255,0,0);SellColor/卖的颜色/RGB(0,0,255);OKButtonLabel/按钮文字/下单;DialogTitle/对话框标题/下单
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("对话框中字段的属性 允许范围：BuyColor/买的颜色/RGB(255,0,0);SellColor/卖的颜色/RGB(0,0,255);OKButtonLabel/按钮文字/下单;DialogTitle/对话框标题/下单")]
        [Editor(typeof(ListCollectionEditor), typeof(UITypeEditor))]
        [ReadOnly(false)]
        [DisplayName("LayoutSettingField")]
        public List<LayoutSettingField> LayoutSetting
        {
            get
            {
                return layoutSetting;
            }
            set
            {
                layoutSetting = value;
            }
        }

          [ReadOnly(false)]
        [Browsable(false)]
        public string ReceiverInEvent
        {
            get
            {
                return receiverInEvent;
            }
            set
            {
                receiverInEvent = value;
            }
        }
        [ReadOnly(false)]
        [Browsable(false)]
        public string ReceiverOutEvent
        {
            get
            {
                return receiverOutEvent;
            }
            set
            {
                receiverOutEvent = value;
            }
        }

        #endregion
        /// <summary>
        /// Of all the properties here, this is the one SetPropertiesReadOnly leaves alone, so it
        /// stays editable even after a style has locked the others.
        /// </summary>
        [ReadOnly(false)]
        [Browsable(true)]
        [Description("样式名称")]
        [Category("Appearance")]
        [TypeConverter(typeof(StyleContentConverter))]
        [DisplayName("Class")]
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
        /// 读取一个特定的节点
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }

            // Makes every property editable before reading, so only the values a style supplies
            // later end up locked.
            SetPropertiesReadOnly(false);
           
            foreach (XmlNode xmlNodeTemp in an.ChildNodes)
            {
                // Tag names are upper-cased, so matching ignores case; any element whose name
                // matches no case below is skipped.
                string parTemp = xmlNodeTemp.Name.ToUpper();
                string contentTemp = xmlNodeTemp.InnerText.Trim();
                if (contentTemp.StartsWith("\n"))
                {
                    contentTemp = contentTemp.Substring(1);
                }
                switch (parTemp)
                {
                    // A setting appears in the tree once for each matching element in the XML.
                    case "RECEIVEROBJECT":
                        this.ReceiverObject = contentTemp;
                        this.objectTreeNode.Nodes.Add("ReceiverObject");
                        break;
                    case "RECEIVERENTRYID":
                        this.ReceiverEntryID = contentTemp;
                        this.objectTreeNode.Nodes.Add("ReceiverEntryID");
                        break;
                    case "RECEIVERSCOPE":
                        this.ReceiverScope = contentTemp;
                        this.objectTreeNode.Nodes.Add("ReceiverScope");
                        break;
                    case "FIELDMAP":
                        CustomTreeNode fieldMap = new CustomTreeNode("FieldMap");
                        this.objectTreeNode.Nodes.Add(fieldMap);
                        // GetFieldMap receives the current list and the new tree node, and its
                        // return value replaces the list.
                        this.fieldMap = XmlHandler.GetInstance4XML().GetFieldMap(xmlNodeTemp, this.fieldMap, fieldMap);
                        break;
                    case "VALUESOURCEFIELDS":
                        CustomTreeNode valueSourceFields = new CustomTreeNode("ValueSourceFields");
                        this.objectTreeNode.Nodes.Add(valueSourceFields);
                        // Each VALUESOURCEFIELDS element becomes one nested receiver that parses
                        // its own children with this same method, so nesting is recursive and
                        // repeated elements add more entries.
                        ActionReceiver actionReceiverTemp = new ActionReceiver(xmlNodeTemp, valueSourceFields);
                        this.ValueSourceFields.Add(actionReceiverTemp);
                        break;

                    case "LAYOUTSETTING":
                        // This local tree node hides the layoutSetting field, so the code uses
                        // this.layoutSetting for the list and the bare name for the tree node.
                        CustomTreeNode layoutSetting = new CustomTreeNode("LayoutSetting");
                        this.objectTreeNode.Nodes.Add(layoutSetting);
                        LayoutSettingField layoutSettingTemp = null;
                        
                        // Children are read in order: FIELD starts a new entry and PARAM and
                        // FUNCTION fill the current one. For example FIELD a, PARAM p, FUNCTION f,
                        // FIELD b gives the list [a with p and f, b].
                        foreach (XmlNode xmlNodeTemp2 in xmlNodeTemp.ChildNodes)
                        {
                            string parTemp2 = xmlNodeTemp2.Name.ToUpper();
                            string contentTemp2 = xmlNodeTemp2.InnerText.Trim();
                            if (contentTemp2.StartsWith("\n"))
                            {
                                contentTemp2 = contentTemp.Substring(1);
                            }
                            switch (parTemp2)
                            {
                                case "FIELD":
                                    // A new FIELD closes the previous one by adding it to the
                                    // list. FUNCTION also adds the current field, so a field that
                                    // is already in the list is not added again here.
                                    if (layoutSettingTemp != null && !this.layoutSetting.Contains(layoutSettingTemp))
                                    {
                                        this.layoutSetting.Add(layoutSettingTemp);
                                    }
                                    layoutSettingTemp = new LayoutSettingField(xmlNodeTemp);
                                    layoutSettingTemp.Field = contentTemp2;
                                    layoutSetting.Nodes.Add("Field");
                                    break;
                                case "PARAM":
                                    // A PARAM that comes before any FIELD finds layoutSettingTemp
                                    // still null and throws a NullReferenceException, so FIELD
                                    // must come first.
                                    layoutSettingTemp.Param = contentTemp2;
                                    layoutSetting.Nodes.Add("Param");
                                    break;
                                case "FUNCTION":
                                    layoutSettingTemp.Function = contentTemp2;
                                    this.layoutSetting.Add(layoutSettingTemp);
                                    layoutSetting.Nodes.Add("Function");
                                    break;

                            }
                        }
                        // Adds a last field that had no FUNCTION after it; the Contains check
                        // skips one that FUNCTION already added.
                        if (layoutSettingTemp != null && !this.layoutSetting.Contains(layoutSettingTemp))
                        {
                            this.layoutSetting.Add(layoutSettingTemp);
                        }
                        break;

                    case "RECEIVERINEVENT":
                        this.ReceiverInEvent = contentTemp;
                        this.objectTreeNode.Nodes.Add("ReceiverInEvent");
                        break;

                    case "RECEIVEROUTEVENT":
                        this.ReceiverOutEvent = contentTemp;
                        this.objectTreeNode.Nodes.Add("ReceiverOutEvent");
                        break;
                    case "REPORTID":
                        // The text is converted with DTSTools.ConvertToInt, passing 0 as the
                        // second argument.
                        this.ReportID = DTSTools.ConvertToInt(contentTemp, 0);
                        this.objectTreeNode.Nodes.Add("ReportID");
                        break;
                    case "CLASS":
                        // Style loading happens only while IsClassChange is false; both
                        // constructors set it to false.
                        if (!this.IsClassChange)
                        {
                            this.Class_class = contentTemp;
                            this.objectTreeNode.Nodes.Add("Class");

                            // A null return means no style node was produced, and then only the
                            // class name is kept.
                            XmlNode styleTemp = Tools.AppendStyleToXml(contentTemp);

                            if (styleTemp != null)
                            {
                                // The style is applied at the point where CLASS appears in the
                                // XML: its values overwrite the ones read before it, and elements
                                // that come after CLASS overwrite the style's values while their
                                // properties stay marked read-only.
                                this.StyleObjectXmlNode = styleTemp;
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

        /// <summary>
        /// Rewrites the fieldMap and layoutSetting child lists, plus the scalar values. The list
        /// nodes are emptied first so each item writes itself fresh. This
        /// relies on each item holding its own node beneath these containers.
        /// </summary>
        public override void WriteXmlNode()
        {
            // The containers are looked up by the names fieldMap and layoutSetting; if one is
            // missing, its list is not written at all.
            XmlNode fieldMapNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(an, "fieldMap");
            if (fieldMapNode != null)
            {
                // RemoveAll clears both child nodes and attributes, so each item must write its
                // whole content again.
                fieldMapNode.RemoveAll();
                foreach (FieldMapField fieldMapFieldTemp in this.fieldMap)
                {
                    fieldMapFieldTemp.WriteXmlNode();
                }
            }
           XmlNode layoutSettingNode = XmlHandler.GetInstance4XML().SelectSingleXmlNode(an, "layoutSetting");
            if (layoutSettingNode != null)
            {
                layoutSettingNode.RemoveAll();
                foreach (LayoutSettingField layoutSettingFieldTemp in this.layoutSetting)
                {
                    layoutSettingFieldTemp.WriteXmlNode();
                }
            }
            // Scalar values are written after the lists; ReportID is turned into text with
            // ToString, so 0 is written as "0".
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReceiverObject", this.ReceiverObject);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReceiverOutEvent", this.receiverOutEvent);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReceiverScope", this.ReceiverScope);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReceiverEntryID", this.ReceiverEntryID);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReceiverInEvent", this.ReceiverInEvent);
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "ReportID", this.ReportID.ToString());
            XmlHandler.GetInstance4XML().SetXmlNodeValueIgn(an, "Class", this.Class_class);
        }

        public override string ToString()
        {
            return "ActionReceiver";
        }
        /// <summary>
        /// 读取一个特定的节点
        /// </summary>
        public override void ReadStyleXmlNode()
        {
            // Reads the style node set by ReadSubXmlNode when it handles CLASS; there is no CLASS
            // case here, so a style cannot pull in another style.
            if (this.styleObjectXmlNode == null)
            {
                return;
            }

            foreach (XmlNode xmlNodeTemp in styleObjectXmlNode.ChildNodes)
            {
                string parTemp = xmlNodeTemp.Name.ToUpper();
                string contentTemp = xmlNodeTemp.InnerText.Trim();
                if (contentTemp.StartsWith("\n"))
                {
                    contentTemp = contentTemp.Substring(1);
                }
                switch (parTemp)
                {
                    case "RECEIVEROBJECT":
                        this.ReceiverObject = contentTemp;
                        // The tree is searched with Nodes.Find among direct children only, before
                        // a node is added.
                        if (this.objectTreeNode.Nodes.Find("ReceiverObject", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReceiverObject");
                        }
                        // Each property a style supplies is marked read-only, so that value
                        // belongs to the style and cannot be changed in the grid.
                        DTSTools.SetAttributeReadOnly(this, "ReceiverObject", true);
                        break;
                    case "RECEIVERENTRYID":
                        this.ReceiverEntryID = contentTemp;
                        if (this.objectTreeNode.Nodes.Find("ReceiverEntryID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReceiverEntryID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReceiverEntryID", true);
                        break;
                    case "RECEIVERSCOPE":
                        this.ReceiverScope = contentTemp;
                        if (this.objectTreeNode.Nodes.Find("ReceiverScope", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReceiverScope");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReceiverScope", true);
                        break;
                    // FIELDMAP and VALUESOURCEFIELDS add their tree node without searching for an
                    // existing one first.
                    case "FIELDMAP":
                        CustomTreeNode fieldMap = new CustomTreeNode("FieldMap");
                        this.objectTreeNode.Nodes.Add(fieldMap);
                        this.fieldMap = XmlHandler.GetInstance4XML().GetFieldMap(xmlNodeTemp, this.fieldMap, fieldMap);
                        DTSTools.SetAttributeReadOnly(this, "FieldMap", true);
                        break;
                    case "VALUESOURCEFIELDS":
                        CustomTreeNode valueSourceFields = new CustomTreeNode("ValueSourceFields");
                        this.objectTreeNode.Nodes.Add(valueSourceFields);
                        ActionReceiver actionReceiverTemp = new ActionReceiver(xmlNodeTemp, valueSourceFields);
                        this.ValueSourceFields.Add(actionReceiverTemp);
                        DTSTools.SetAttributeReadOnly(this, "ValueSourceFields", true);
                        break;

                    case "LAYOUTSETTING":
                        CustomTreeNode layoutSetting = new CustomTreeNode("LayoutSetting");
                        if (this.objectTreeNode.Nodes.Find("LayoutSetting", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add(layoutSetting);
                        }
                        LayoutSettingField layoutSettingTemp = null;

                        // Unlike ReadSubXmlNode, this loop adds a field to the list only when
                        // FUNCTION is reached, so a FIELD without a following FUNCTION is not
                        // kept; PARAM before any FIELD throws here as well.
                        foreach (XmlNode xmlNodeTemp2 in xmlNodeTemp.ChildNodes)
                        {
                            string parTemp2 = xmlNodeTemp2.Name.ToUpper();
                            string contentTemp2 = xmlNodeTemp2.InnerText.Trim();
                            if (contentTemp2.StartsWith("\n"))
                            {
                                contentTemp2 = contentTemp.Substring(1);
                            }
                            switch (parTemp2)
                            {
                                case "FIELD":
                                    layoutSettingTemp = new LayoutSettingField(xmlNodeTemp2);
                                    layoutSettingTemp.Field = contentTemp2;
                                   layoutSetting.Nodes.Add("Field");
                                    break;
                                case "PARAM":
                                    layoutSettingTemp.Param = contentTemp2;
                                    layoutSetting.Nodes.Add("Param");
                                    break;
                                case "FUNCTION":
                                    layoutSettingTemp.Function = contentTemp2;
                                    this.layoutSetting.Add(layoutSettingTemp);
                                    layoutSetting.Nodes.Add("Function");
                                    break;

                            }
                        }
                        DTSTools.SetAttributeReadOnly(this, "LayoutSetting", true);
                        break;

                    case "RECEIVERINEVENT":
                        this.ReceiverInEvent = contentTemp;
                        if (this.objectTreeNode.Nodes.Find("ReceiverInEvent", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReceiverInEvent");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReceiverInEvent", true);
                        break;

                    case "RECEIVEROUTEVENT":
                        this.ReceiverOutEvent = contentTemp;
                        if (this.objectTreeNode.Nodes.Find("ReceiverOutEvent", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReceiverOutEvent");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReceiverOutEvent", true);
                        break;
                    case "REPORTID":
                        this.ReportID = DTSTools.ConvertToInt(contentTemp, 0);
                        if (this.objectTreeNode.Nodes.Find("ReportID", false).Length == 0)
                        {
                            this.objectTreeNode.Nodes.Add("ReportID");
                        }
                        DTSTools.SetAttributeReadOnly(this, "ReportID", true);
                        break;
                }
            }
        }


        /// <summary>
        /// Turns read-only on or off for the nine data properties together, through
        /// DTSTools.SetAttributeReadOnly; Class is not among them.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "ReceiverObject", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReceiverEntryID", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReceiverScope", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "FieldMap", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ValueSourceFields", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "LayoutSetting", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReceiverInEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReceiverOutEvent", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ReportID", isReadOnly);
        }
        /// <summary>
        /// 文件名列表的转换类
        /// </summary>
        public class FileNameConverter : StringConverter
        {

            /// <summary>
            /// Returning true makes the PropertyGrid show a dropdown. Exclusivity is not
            /// overridden, so the TypeConverter default lets the user still type a value that is
            /// not in the list.
            /// </summary>
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                List<string> list = new List<string>();

                // Each of the three event dictionaries is indexed by CurrentWorkSpaceID, so the
                // current workspace must have an entry in each of them or the indexer throws
                // KeyNotFoundException.
                Dictionary<string, CustomEvent> inEventTemp = XmlHandler.GetInstance4XML().InEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];
                foreach (string inIDTemp in inEventTemp.Keys)
                {
                        // In-events are listed as "InEvent.<id> - <Describ>", and the
                        // ReceiverObject setter stores "InEvent.<id>".
                        list.Add("InEvent." + inIDTemp.ToString() + " - " + inEventTemp[inIDTemp].Describ.ToString());
                }
                Dictionary<string, IOEvent> outEventTemp = XmlHandler.GetInstance4XML().OutEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];
                foreach (string outIDTemp in outEventTemp.Keys)
                {
                    // Out-events carry no prefix and share one fixed description.
                    list.Add(outIDTemp.ToString()+" - out事件");
                }

                Dictionary<string, CustomEvent> guiEventTemp = XmlHandler.GetInstance4XML().GuiEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID];
                foreach (string guiIDTemp in guiEventTemp.Keys)
                {
                    // Gui events are listed as "<id> - <Describ>"; for example id Foo with Describ
                    // bar gives "Foo - bar", which is stored as "Foo".
                    list.Add(guiIDTemp.ToString() + " - " + guiEventTemp[guiIDTemp].Describ.ToString());
                }

                // Fixed entries are always added after the workspace events, whatever those events
                // are.
                list.Add("PopupOrderEntry -  下单(系统保留)");
                list.Add("RefreshGraph -  根据IssueCode刷新Graph(系统保留)");
                list.Add("SwitchGraph -  切换不同层(系统保留)");
                list.Add("SwitchLayGroupInSub -  Sub中切换不同层(系统保留)");
                list.Add("CancelOrder -  撤单(系统保留)");
                list.Add("ChangeInterval -  修改分析周期(系统保留)");
                // The empty entry lets the user clear the value; after sorting it comes first in
                // the list.
                list.Add(string.Empty);
                list.Sort();

                string[] aa = list.ToArray();

                return new StandardValuesCollection(aa);
            }

        } 
    }
}
