/*
 * Holds one receiver setting read from an XML node: which object should react, its entry ID,
 * scope, report ID, field and layout mappings, in and out event names, and nested value source
 * receivers. The XML constructor stores the node and guid and then calls ReadSubXmlNode, which
 * walks the node's children, copies recognized tags into the properties, builds nested receivers
 * recursively, and prunes children it does not keep. The guid selects the style and XML handlers
 * used while reading, and the same guid passes down to every nested receiver. The component model
 * attributes control how the properties appear in a property grid.
 */
using System;
using System.Collections.Generic;
using System.Xml;
namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class ActionReceiver : IXmlObject
    {
        /// <summary>
        /// Leaves every property at its field default and reads no XML.
        /// </summary>
        public ActionReceiver() { }

        public ActionReceiver(XmlNode objectNode, string objectGuid)
		{
            // The guid and node are assigned before ReadSubXmlNode, because it returns at once
            // without a node and uses the guid to pick its handlers.
            this.objectGuid = objectGuid;
            this.objectXmlNode = objectNode;
            ReadSubXmlNode();
        }

        #region Properties

        [System.ComponentModel.Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        /// <summary>
        /// The Description here names the XML tag the value is read from, as it does for
        /// ReceiverEntryID.
        /// </summary>
        [System.ComponentModel.Description("<RECEIVEROBJECT></RECEIVEROBJECT>")]
        [System.ComponentModel.DisplayName("响应事件")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        public string ReceiverObject
        {
            get { return receiverObject; }
            set { receiverObject = value; }
        }



        bool showOnlyOne = false;

        /// <summary>
        /// Specifies that if the sub closed, all subs will be closed.
        /// Default value is false.
        /// </summary>
        public bool ShowOnlyOne
        {
            get { return showOnlyOne; }
            set { showOnlyOne = value; }
        }

        /// <summary>
        /// Only used when ReceiverObject = "NewOrderCI", specify the entry's Shortname to use.
        /// </summary>
        [System.ComponentModel.Description("<RECEIVERENTRYID></RECEIVERENTRYID>")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("标准下单控件ID")]
        public string ReceiverEntryID
        {
            get { return receiverEntryID; }
            set { receiverEntryID = value; }
        }

        /// <summary>
        /// table中暂时没有用到。Graph中， 形式为 {subID}.{LayID}， 表示方法作用区域； 如果为空， 就表示全部
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("table中暂时没有用到。Graph中， 形式为 {subID}.{LayID}， 表示方法作用区域； 如果为空， 就表示全部")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("方法作用域")]
        public string ReceiverScope
        {
            get { return receiverScope; }
            set { receiverScope = value; }
        }
        /// <summary>
        /// Set from REPORTID; stays 0 when that tag is absent.
        /// </summary>
        int reportID;

        /// <summary>
        /// 当为自定义报表,报表的唯一标识
        /// </summary>
        [System.ComponentModel.Description("当设置<RECEIVEROBJECT>CustomAccountQuery</RECEIVEROBJECT>时,再指定报表的编号")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("报表的ID")]
        public int ReportID
        {
            get { return reportID; }
            set { reportID = value; }
        }

        /// <summary>
        /// Specify the object's field's value written to receiver control's field.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DisplayName("字段配置")]
        [System.ComponentModel.Description("")]
        [System.ComponentModel.Browsable(true)]
        public Dictionary<string, FieldMapField> FieldMap
        {
            get { return fieldMap; }
            set { fieldMap = value; }
        }

        /// <summary>
        /// 数据源字段配置
        /// </summary>
        public List<ActionReceiver> ValueSourceFields
        {
            get { return valueSourceFields; }
            set { valueSourceFields = value; }
        }
        Dictionary<string, LayoutSettingField> layoutSetting;

        /// <summary>
        /// Layout配置
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Layout配置")]
        [System.ComponentModel.Description("")]
        public Dictionary<string, LayoutSettingField>LayoutSetting
        {
            get { return layoutSetting; }
            set { layoutSetting = value; }
        }

        public string ReceiverInEvent
        {
            get { return receiverInEvent; }
            set { receiverInEvent = value; }
        }

        public string ReceiverOutEvent
        {
            get { return receiverOutEvent; }
            set { receiverOutEvent = value; }
        }

        /// <summary>
        /// Stays 0 unless a TOPMOSTTYPE tag sets it.
        /// </summary>
        int m_topMostType = 0;

        public int TopMostType
        {
          get { return m_topMostType; }
          set { m_topMostType = value; }
        }

        #endregion


        #region IXmlObject Members

        string objectGuid = string.Empty;
        string receiverObject = string.Empty;
        string receiverEntryID = string.Empty;
        string receiverScope = string.Empty;
        Dictionary<string, FieldMapField> fieldMap =
            new Dictionary<string, FieldMapField>();
        List<ActionReceiver> valueSourceFields = new List<ActionReceiver>();
        string receiverInEvent = string.Empty;
        string receiverOutEvent = string.Empty;

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
                return;
            // FieldMap and LayoutSetting are reset on each call, while ValueSourceFields is not,
            // so reading again appends more nested receivers to the existing list.
            FieldMap = new Dictionary<string, FieldMapField>();
            LayoutSetting = new Dictionary<string, LayoutSettingField>();

            // Children to drop are collected here and removed after the loop, since removing from
            // ChildNodes while walking it would change the list being enumerated.
            List<XmlNode> removedNodeList = new List<XmlNode>();

            // Runs before the walk, so the loop sees the node as it is after the style handler has
            // changed it.
            LuaFrameWork.SMGui.CustomerControls.Styles.StyleHandler.GetInstance()
                .AppendStyleToXml(objectXmlNode, objectGuid);

            foreach (XmlNode xmlNode in objectXmlNode.ChildNodes)
            {
                // Tag names are upper-cased, so ReceiverObject and RECEIVEROBJECT match the same
                // case.
                string xmlName = xmlNode.Name.ToUpper();
                string xmlValue = xmlNode.InnerText.Trim();
                if (xmlValue.StartsWith("\n"))
                {
                    xmlValue = xmlValue.Substring(1);
                    xmlNode.InnerText = xmlValue;
                }
                switch (xmlName)
                {
                    case "RECEIVEROBJECT":
                        ReceiverObject = xmlValue; break;
                    case "RECEIVERENTRYID":
                        ReceiverEntryID = xmlValue; break;
                    case "RECEIVERSCOPE":
                        ReceiverScope = xmlValue; break;
                    case "FIELDMAP":
                        // The current map is passed in, so the handler receives the dictionary
                        // that was emptied at the start of this call.
                        fieldMap = LuaFrameWork.SMGui.BaseForm.GetXmlHandler(
                            this.objectGuid).GetFieldMap(xmlNode, fieldMap); break;
                    case "VALUESOURCEFIELDS":
                        // Each VALUESOURCEFIELDS child becomes its own receiver read with the same
                        // guid, so these sections can nest to any depth.
                        ActionReceiver field = new ActionReceiver(xmlNode, this.objectGuid);
                        this.ValueSourceFields.Add(field);
                        break;
                    case "LAYOUTSETTING":
                        layoutSetting = LuaFrameWork.SMGui.BaseForm.GetXmlHandler(
                            this.objectGuid).GetLayoutSettingField(xmlNode);
                        break;
                    case "RECEIVERINEVENT":
                        ReceiverInEvent = xmlValue;
                        break;
                    case "RECEIVEROUTEVENT":
                        ReceiverOutEvent = xmlValue;
                        break;
                    case "REPORTID":
                        ReportID = Utils.DTSTools.ConvertToInt(xmlValue, 0);
                        break;
                    case "TOPMOSTTYPE":
                        TopMostType = Utils.DTSTools.ConvertToInt(xmlValue, 0);
                        break;
                    case "SHOWONLYONE":
                        // Only a value that converts to 1 turns this on; any other number,
                        // including the 0 passed as fallback, gives false.
                        this.showOnlyOne = Utils.DTSTools.ConvertToInt(xmlValue, 0) == 1 ? true : false;
                        break;
                    // CLASS is accepted and kept in the node but sets no property here.
                    case "CLASS":
                        break;
                    default:
                        // Any child with another tag, other than a comment, is queued for removal,
                        // so the node keeps only the tags handled above.
                        if (xmlNode.NodeType != XmlNodeType.Comment &&
                            !removedNodeList.Contains(xmlNode))
                            removedNodeList.Add(xmlNode);
                        break;
                }
                // With OptimizeFlag set, children whose text is empty after trimming are dropped
                // as well, even recognized ones and comments; the Contains check stops the same
                // node from being queued twice.
                if (LuaFrameWork.SMGui.BaseForm.OptimizeFlag &&
                    xmlNode.InnerText.Trim() == string.Empty &&
                    !removedNodeList.Contains(xmlNode))
                {
                    removedNodeList.Add(xmlNode);
                }
            }

            foreach (XmlNode removedNode in removedNodeList)
                objectXmlNode.RemoveChild(removedNode);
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

        /// <summary>
        /// The node read by ReadSubXmlNode; it is changed in place, so the pruning shows in the
        /// document that owns it.
        /// </summary>
        System.Xml.XmlNode objectXmlNode;
        [System.ComponentModel.Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
