/*
 * Holds the settings of a button's outgoing event as properties a property grid can edit: a name,
 * portfolio, strategy, version and event IDs, and a list of field mappings that is edited through
 * ListCollectionEditor. SaveToXml writes each string into its own named child of a given XML node.
 * It then lets every mapping in the list write itself under a FieldMap child. The nested
 * BtnInEvent carries the same five strings without a field map and saves them the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable()]
    public class BtnOutEvent
    {
        /// <summary>
        /// All five strings start empty rather than null, so a new, unedited instance saves empty
        /// text in each element.
        /// </summary>
        private String name = string.Empty;
        private String portfolioID = string.Empty;
        private String strategyID = string.Empty;
        private String versionID = string.Empty;
        private String eventID = string.Empty;

        /// <summary>
        /// The list is created with the instance, so the editor and SaveToXml have a list to work
        /// on. If null is assigned through FieldMap, SaveToXml throws when it loops over it.
        /// </summary>
        private List<FieldMapField> fieldMap = new List<FieldMapField>();

        [Description("名字"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        [Description("模型号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("PortfolioID")]
        public string PortfolioID
        {
            get
            {
                return portfolioID;
            }
            set
            {
                portfolioID = value;
            }
        }

        [Description("策略号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("StrategyID")]
        public string StrategyID
        {
            get
            {
                return strategyID;
            }
            set
            {
                strategyID = value;
            }
        }

        [Description("版本号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("VersionID")]
        public string VersionID
        {
            get
            {
                return versionID;
            }
            set
            {
                versionID = value;
            }
        }
        [Description("事件名"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("EventID")]
        public string EventID
        {
            get
            {
                return eventID;
            }
            set
            {
                eventID = value;
            }
        }
        /// <summary>
        /// The Editor attribute makes the property grid open ListCollectionEditor for this list.
        /// The setter keeps the list object it is given rather than a copy.
        /// </summary>
        [Description("FieldMap配置"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("FieldMap")]
        [Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.ListCollectionEditor), typeof(UITypeEditor))]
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
        /// Each property goes into the node that XmlHandler.GetXmlNode returns for that element
        /// name under parentNode. The FieldMap child is then rebuilt from the current list.
        /// </summary>
        public void SaveToXml(XmlNode parentNode)
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

            XmlNode childNode = xmlHandler.GetXmlNode(parentNode, "Name");
            childNode.InnerText = name;

            childNode = xmlHandler.GetXmlNode(parentNode, "PortfolioID");
            childNode.InnerText = portfolioID;

            childNode = xmlHandler.GetXmlNode(parentNode, "StrategyID");
            childNode.InnerText = strategyID;

            childNode = xmlHandler.GetXmlNode(parentNode, "VersionID");
            childNode.InnerText = versionID;

            childNode = xmlHandler.GetXmlNode(parentNode, "EventID");
            childNode.InnerText = eventID;

            childNode = xmlHandler.GetXmlNode(parentNode, "FieldMap");
            
            // RemoveAll clears the FieldMap node's children and attributes first. Saving again
            // over a node that already holds mappings then leaves only the current list, not old
            // and new entries side by side.
            childNode.RemoveAll();
            foreach (FieldMapField field in fieldMap) 
            {
                // ObjectXmlNode is set to the FieldMap node before each WriteXmlNode call, so
                // every mapping is given the same parent, in list order.
                field.ObjectXmlNode = childNode;
                field.WriteXmlNode();
            }
        }

        /// <summary>
        /// Returns Name, so any list that shows the object through ToString, such as a collection
        /// editor, labels each event by its name. An unnamed event shows as empty text.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Same shape as the outer event minus the field map. Its SaveToXml writes only the five
        /// string elements and leaves any FieldMap child of parentNode alone.
        /// </summary>
        [Serializable()]
        public class BtnInEvent
        {
            private String name = string.Empty;
            private String portfolioID = string.Empty;
            private String strategyID = string.Empty;
            private String versionID = string.Empty;
            private String eventID = string.Empty;

            [Description("Name"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("名字")]
            public string Name
            {
                get
                {
                    return name;
                }
                set
                {
                    name = value;
                }
            }

            [Description("模型号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("PortfolioID")]
            public string PortfolioID
            {
                get
                {
                    return portfolioID;
                }
                set
                {
                    portfolioID = value;
                }
            }

            [Description("策略号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("StrategyID")]
            public string StrategyID
            {
                get
                {
                    return strategyID;
                }
                set
                {
                    strategyID = value;
                }
            }

            [Description("版本号"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("VersionID")]
            public string VersionID
            {
                get
                {
                    return versionID;
                }
                set
                {
                    versionID = value;
                }
            }
            [Description("事件名"), Category("Appearance"), Browsable(true), ReadOnly(false), DisplayName("EventID")]
            public string EventID
            {
                get
                {
                    return eventID;
                }
                set
                {
                    eventID = value;
                }
            }

            public void SaveToXml(XmlNode parentNode)
            {
                XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

                XmlNode childNode = xmlHandler.GetXmlNode(parentNode, "Name");
                childNode.InnerText = name;

                childNode = xmlHandler.GetXmlNode(parentNode, "PortfolioID");
                childNode.InnerText = portfolioID;

                childNode = xmlHandler.GetXmlNode(parentNode, "StrategyID");
                childNode.InnerText = strategyID;

                childNode = xmlHandler.GetXmlNode(parentNode, "VersionID");
                childNode.InnerText = versionID;

                childNode = xmlHandler.GetXmlNode(parentNode, "EventID");
                childNode.InnerText = eventID;
            }

            /// <summary>
            /// Returns Name, like the outer class, so lists show the event by its name.
            /// </summary>
            public override string ToString()
            {
                return name;
            }

        }

    }
}
