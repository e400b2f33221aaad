/*
 * Builds a right-click menu model from XML: the constructor stores a node and a guid, then reads
 * the node's direct children and turns each MENUITEM child into a CustomRightMenuItem that is
 * given the same guid.
 */
#region Using

using System;
using System.Xml;
using System.Collections.Generic;

#endregion

namespace StrategyMonitor.SMGui.Common
{
    public class CustomRightMenu : IXmlObject
    {
        /// <summary>
        /// Starts as an empty list so ReadSubXmlNode can add to it straight away.
        /// </summary>
        private List<CustomRightMenuItem> items = new List<CustomRightMenuItem>();

        public CustomRightMenu()
        {

        }

        public CustomRightMenu(XmlNode node, string objectGuid)
        {
            ObjectXmlNode = node;
            ObjectGuid = objectGuid;
            // Must run after both assignments, because reading uses the node and hands the guid to
            // each item.
            ReadSubXmlNode();
        }

        #region IXmlObject Members

        public List<CustomRightMenuItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        public string ObjectGuid { get; set; }

        public XmlNode ObjectXmlNode { get; set; }

        public void ReadSubXmlNode()
        {
            // Without a node the menu keeps whatever items it already holds.
            if (ObjectXmlNode == null)
            {
                return;
            }
            string Name;
            foreach (XmlNode node in ObjectXmlNode.ChildNodes)
            {
                // Upper-casing and trimming make the match ignore case, so "menuItem" also counts;
                // children with other names are skipped.
                Name = node.Name.ToUpper().Trim();
                string NodeValue = node.InnerText.Trim();

                switch (Name)
                {
                    case "MENUITEM":
                        Items.Add(new CustomRightMenuItem(node, ObjectGuid));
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
}
