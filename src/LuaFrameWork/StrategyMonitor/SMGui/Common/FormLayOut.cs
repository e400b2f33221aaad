/*
 * Holds a form's layout settings: a key, a full-screen key and a list of field maps. Each map ties
 * a sub id and form id to a value, a popup flag and a Position. ReadSubXmlNode parses these from
 * the bound node. WriteXmlNode rebuilds the node's children from the current values in the order
 * the reader expects, so a written node can be read back. FindFieldMap looks up a map by its two
 * ids. Tags are matched case-sensitively in upper case, and unknown children are neither read nor
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// FormLayOut布局配置
    /// </summary>
    public class FormLayOut : IXmlObject
    {
        public FormLayOut()
        { }
        /// <summary>
        /// Binds node and guid first because ReadSubXmlNode works on both; a null node leaves the
        /// defaults.
        /// </summary>
        public FormLayOut(XmlNode objectNode, string objectGuid)
        {
            objectXmlNode = objectNode;
            this.objectGuid = objectGuid;
            ReadSubXmlNode();
        }

        /// <summary>
        /// KEY and FULLSCREENKEY stay null when their tags are absent.
        /// </summary>
        private string key = null;
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
        private string fullScressKey = null;
        public string FullScressKey
        {
            get { return fullScressKey; }
            set { fullScressKey = value; }
        }

        /// <summary>
        /// Starts as an empty list; ReadSubXmlNode appends to it without clearing, so reading the
        /// same node twice leaves duplicate maps.
        /// </summary>
        private List<FieldMap> fieldMaps = new List<FieldMap>();
        public List<FieldMap> FieldMaps
        {
            get { return fieldMaps; }
            set { fieldMaps = value; }
        }

        /// <summary>
        /// 根据表格id和fieldmap获取对应的Fieldmap
        /// </summary>
        /// <param name="subID"></param>
        /// <param name="formID"></param>
        /// <returns></returns>
        public FieldMap FindFieldMap(string subID, string formID)
        {
            // Locks the current list instance, so a search waits for any other code holding a lock
            // on the same list.
            lock (fieldMaps)
            {
                foreach (FieldMap fieldMap in fieldMaps)
                {
                    // Both ids must match with ordinal string equality, and the first match in
                    // list order wins; null is returned when none matches. A map read without a
                    // FORMID tag has FormId "" and is found only with formID "".
                    if (fieldMap.FormId == formID && fieldMap.SubId == subID)
                    {
                        return fieldMap;
                    }
                }
            }
            return null;
        }


        #region FieldMap
        /// <summary>
        /// FieldMap
        /// </summary>
        public class FieldMap
        {        
            public string FormId
            {
                get { return formId; }
                set { formId = value; }
            }
            /// <summary>
            /// Defaults to an empty string rather than null, unlike SubId and Value.
            /// </summary>
            private string formId = string.Empty;
            private string subId = null;
            public string SubId
            {
                get { return subId; }
                set { subId = value; }
            }
            private string value = null;
            public string Value
            {
                get { return value; }
                set { this.value = value; }
            }
            /// <summary>
            /// Only an INPOPUPFORM value of 1 turns this on.
            /// </summary>
            private bool inPopupForm = false;
            public bool InPopupForm
            {
                get { return inPopupForm; }
                set { inPopupForm = value; }
            }
            private Position position = null;
            public Position Position
            {
                get { return position; }
                set { position = value; }
            }
        }
        #endregion

        #region xml相关
        /// <summary>
        /// ReadSubXmlNode
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                // Tag names are compared exactly, so a lower-case <key> is ignored.
                if (node.Name == "KEY")
                {
                    // InnerText is taken untrimmed, so surrounding whitespace is kept.
                    Key = node.InnerText;
                }
                else if (node.Name == "FULLSCREENKEY")
                {
                    FullScressKey = node.InnerText;
                }
                else if (node.Name == "FIELDMAP")
                {
                    // Within one FIELDMAP node, children are read in order: each NAME or SUBID
                    // starts a new map, and later VALUE, INPOPUPFORM, POSITION and FORMID children
                    // fill the most recent map. For SUBID a, VALUE 1, FORMID f, SUBID b, VALUE 2
                    // the result is two maps, (a, 1, f) and (b, 2, ""). Children before the first
                    // NAME or SUBID have no map and are skipped.
                    FieldMap fieldMap = null;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        if (child.Name == "NAME" || child.Name == "SUBID")
                        {
                            fieldMap = new FieldMap();
                            fieldMap.SubId = child.InnerText;
                            // Each new map is added at once, so a SUBID with no following children
                            // still yields a map with default values.
                            FieldMaps.Add(fieldMap);
                        }
                        else if (child.Name == "VALUE")
                        {
                            if (fieldMap != null)
                            {
                                fieldMap.Value = child.InnerText;
                            }
                        }
                        else if (child.Name == "INPOPUPFORM")
                        {
                            // DTSTools.ConvertToInt is given 0 as its second argument, and the
                            // flag becomes true only when the result is 1.
                            int inPopUpFormInt = DTSTools.ConvertToInt(child.InnerText, 0);
                            if (fieldMap != null)
                            {
                                fieldMap.InPopupForm = inPopUpFormInt == 1 ? true : false;
                            }
                        }
                        else if (child.Name == "POSITION")
                        {
                            if (fieldMap != null)
                            {
                                // Position parses the POSITION child using this layout's guid.
                                fieldMap.Position = new Position(child, objectGuid);
                            }
                        }
                        else if (child.Name == "FORMID")
                        {
                            if (fieldMap != null)
                            {
                                fieldMap.FormId = child.InnerText;
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// SetDefaultValue
        /// </summary>
        public void SetDefaultValue()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// WriteXmlNode
        /// </summary>
        public void WriteXmlNode()
        {
            if (objectXmlNode != null)
            {
                // Clears the node before writing so it holds only the current values; children the
                // reader ignored are lost too, and XmlNode.RemoveAll also drops an element's
                // attributes.
                objectXmlNode.RemoveAll();
                // Each append looks up the data handler registered for this object's guid.
                BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("KEY", key, objectXmlNode);
                BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("FULLSCREENKEY", fullScressKey, objectXmlNode);
                if (FieldMaps != null)
                {
                    if (FieldMaps.Count > 0)
                    {
                        // All maps go under a single FIELDMAP node; the reader tells them apart
                        // because each one begins with a SUBID.
                        XmlNode fieldMapsNode = BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("FIELDMAP", objectXmlNode);
                        foreach (FieldMap item in FieldMaps)
                        {
                            BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("SUBID", item.SubId, fieldMapsNode);
                            BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("VALUE", item.Value, fieldMapsNode);
                            // Written as 1 or 0, the same values the reader turns back into the
                            // flag.
                            BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("INPOPUPFORM", item.InPopupForm == true ? "1" : "0", fieldMapsNode);
                            if (item.Position != null)
                            {
                                // The Position is pointed at a fresh POSITION node first and then
                                // asked to write itself; a map without a Position gets no POSITION
                                // tag.
                                item.Position.ObjectXmlNode = BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("POSITION", fieldMapsNode);
                                item.Position.WriteXmlNode();
                            }
                            // FORMID comes after the SUBID that started this map, so on reading it
                            // lands on the same map.
                            BaseForm.GetSystemDataHandler(objectGuid).XmlHandler.AppendXmlNode("FORMID", item.FormId, fieldMapsNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// UpdateXmlNode
        /// </summary>
        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #region 私有属性

        private string objectGuid;
        /// <summary>
        /// ObjectGuid
        /// </summary>
        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        private XmlNode objectXmlNode;
        /// <summary>
        /// ObjectXmlNode
        /// </summary>
        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        #endregion
    }
}
