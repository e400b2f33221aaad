/*
 * Keeps an integer X/Y point tied to an XML node: the node constructor reads X and Y from the
 * node's children, and WriteXmlNode writes the current values back through the XML handler
 * registered under objectGuid. With the parameterless constructor the node stays null, so reading
 * and writing do nothing until ObjectXmlNode is set.
 */
using System;
using System.ComponentModel;
using System.Xml;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// The upper-left point of a positioned object (its UPLEFT node).
    /// </summary>
    [Serializable]
    public class Upleft : IXmlObject
    {
        private int x;
        private int y;
        /// <summary>
        /// Selects the handler whose AppendXmlNode creates the X and Y elements, so the node must
        /// belong to that handler's xmlDoc.
        /// </summary>
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public Upleft()
        {
        }

        public Upleft(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        public int X
        {
            get { return x; }
            set { x = value; }
        }

        public int Y
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Reads the X and Y children (names in any case), after the node's CLASS style is
        /// appended; a value that does not parse leaves 0.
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
                // The value is reset to 0 for each child, so a repeated X child overwrites the
                // earlier one: <X>12</X><X>a</X> leaves x at 0.
                int value = 0;
                switch (node.Name.ToUpper())
                {
                    case "X":
                        int.TryParse(node.InnerText.Trim(), out value);
                        x = value;
                        break;
                    case "Y":
                        int.TryParse(node.InnerText.Trim(), out value);
                        y = value;
                        break;
                }
            }
        }

        public void SetDefaultValue()
        {
            x = 0;
            y = 0;
        }

        /// <summary>
        /// Writes X and Y as the node's only children.
        /// </summary>
        public void WriteXmlNode()
        {
            if (objectXmlNode != null)
            {
                // RemoveAll also drops the node's attributes and any other children, not just the
                // old X and Y.
                objectXmlNode.RemoveAll();
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("X", x.ToString(), objectXmlNode);
                BaseForm.GetXmlHandler(objectGuid).AppendXmlNode("Y", y.ToString(), objectXmlNode);
            }
        }

        public void UpdateXmlNode()
        {
            WriteXmlNode();
        }

        [Browsable(false)]
        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }
    }
}
