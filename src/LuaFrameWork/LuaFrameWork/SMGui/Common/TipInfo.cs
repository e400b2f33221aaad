/*
 * Builds a tooltip description from XML. TipInfo reads an ID, a back colour, three fonts, a
 * position and a list of fields from the children of its node. Each field in turn reads a title
 * and a list of items. Every constructor reads its node straight away and passes the same object
 * GUID to the nested objects it creates. Unrecognised tags are ignored and left in the XML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using StrategyMonitor.SMGui.Common;

namespace LuaFrameWork.SMGui.Common
{
    [Serializable]
    public class TipInfo : IXmlObject
    {
        private XmlNode objectXmlNode;
        /// <summary>
        /// tipID, the fonts, fields and position stay null when their tags are missing from the
        /// node, and backColor stays Color.Empty.
        /// </summary>
        private string tipID;
        private Color backColor;
        private CustomFont titleFont;
        private CustomFont nameFont;
        private CustomFont valueFont;
        private List<TipField> fields;
        private Position position;
        private string objectGuid = string.Empty;

        /// <summary>
        /// Reading happens in the constructor, so the object is filled as far as its XML allows
        /// once it is created. A null node leaves every member at its default.
        /// </summary>
        public TipInfo(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region IXmlObject 成员

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        [Browsable(true)]
        public string TipID
        {
            get { return tipID; }
            set { tipID = value; }
        }
        [Browsable(true)]
        [Category("Appearance")]
        [Description("")]
        [DisplayName("控件的背景色")]
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }

        [Browsable(false)]
        public CustomFont TitleFont
        {
            get { return titleFont; }
            set { titleFont = value; }
        }

        [Browsable(false)]
        public CustomFont NameFont
        {
            get { return nameFont; }
            set { nameFont = value; }
        }

        [Browsable(false)]
        public CustomFont ValueFont
        {
            get { return valueFont; }
            set { valueFont = value; }
        }

        [Browsable(false)]
        public List<TipField> Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        [Browsable(false)]
        public Position Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// Tags are matched in any letter case, and when a tag repeats, the last one wins. Nested
        /// tags such as POSITION, the fonts and FIELDS receive the whole child node rather than its
        /// text.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string name = node.Name.ToUpper();
                // Text is trimmed before use, so a TIPID of "  t1 " is stored as "t1".
                string value = node.InnerText.Trim();
                if (value.StartsWith("\n"))
                {
                    value = value.Substring(1);
                    node.InnerText = value;
                }
                switch (name)
                {
                    case "TIPID":
                        tipID = value;
                        break;
                    case "POSITION":
                        Position = new Position(node, objectGuid);
                        break;
                    case "TITLEFONT":
                        titleFont = new CustomFont(node, objectGuid);
                        break;
                    case "NAMEFONT":
                        nameFont = new CustomFont(node, objectGuid);
                        break;
                    case "VALUEFONT":
                        valueFont = new CustomFont(node, objectGuid);
                        break;
                    case "BACKCOLOR":
                        backColor = ColorHandler.GetColor(value);
                        break;
                    case "FIELDS":
                        // FIELDS holds one child per field. A fresh list is built each time and
                        // replaces any earlier one.
                        fields = TipField.GetTipFieldList(node, objectGuid);
                        break;
                }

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

        #endregion
    }

    [Serializable]
    public class TipField : IXmlObject
    {
        private string objectGuid;
        private XmlNode objectXmlNode;
        private string title;
        /// <summary>
        /// Starts as an empty list, so Items is not null unless it is set to null. An ITEMS tag
        /// replaces the list wholesale.
        /// </summary>
        private List<TipFieldItem> items = new List<TipFieldItem>();

        public TipField(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            objectXmlNode = node;
            ReadSubXmlNode();
        }

        #region IXmlObject 成员

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public List<TipFieldItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// Reads TITLE and ITEMS in any letter case and ignores other children. title stays null
        /// when there is no TITLE tag.
        /// </summary>
        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null) return;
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
                    case "TITLE":
                        title = value;
                        break;
                    case "ITEMS":
                        items = TipFieldItem.GetItems(node, objectGuid);
                        break;
                }

            }
        }

        /// <summary>
        /// Wraps each child of node in a new TipField, whatever its name or node type, and reads it
        /// at once. The list follows document order, and a node with no children gives an empty
        /// list.
        /// </summary>
        public static List<TipField> GetTipFieldList(XmlNode node, string objectGuid)
        {
            List<TipField> fields = new List<TipField>();
            foreach (XmlNode subNode in node.ChildNodes)
            {
                fields.Add(new TipField(subNode, objectGuid));
            }
            return fields;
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

        #endregion
    }
}
