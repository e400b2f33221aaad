using System;
using System.Xml;
using LuaFrameWork.SMGui.CustomerControls.Styles;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// A workspace shortcut (KEYACTION node of KEYACTIONS): the key, the action it names and the
    /// Lua it runs. OriginalVkKey keeps the key of the layout, VkKey the one in use.
    /// </summary>
    [Serializable]
    public class KeyAction : IXmlObject
    {
        private string name = string.Empty;
        private string actionName = string.Empty;
        private string vkKey = string.Empty;
        private string originalVkKey = string.Empty;
        private string onclick = string.Empty;
        private string objectGuid = string.Empty;
        private XmlNode objectXmlNode = null;

        public KeyAction()
        {
        }

        public KeyAction(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        /// <summary>
        /// The name shown in the option dialog; the action name when no NAME node is given.
        /// </summary>
        public string Name
        {
            get { return name.Length > 0 ? name : actionName; }
            set { name = value; }
        }

        public string ActionName
        {
            get { return actionName; }
            set { actionName = value; }
        }

        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        public string OriginalVkKey
        {
            get { return originalVkKey; }
            set { originalVkKey = value; }
        }

        /// <summary>
        /// The Lua run by the key (ONCLICK or EXECUTELUA node; the later one wins).
        /// </summary>
        public string Onclick
        {
            get { return onclick; }
            set { onclick = value; }
        }

        public XmlNode ObjectXmlNode
        {
            get { return objectXmlNode; }
            set { objectXmlNode = value; }
        }

        public void ReadSubXmlNode()
        {
            if (objectXmlNode == null)
            {
                return;
            }
            StyleHandler.GetInstance().AppendStyleToXml(objectXmlNode, objectGuid);
            foreach (XmlNode node in objectXmlNode.ChildNodes)
            {
                string value = node.InnerText.Trim();
                switch (node.Name.ToUpper())
                {
                    case "NAME":
                        name = value;
                        break;
                    case "ACTIONNAME":
                        actionName = value;
                        break;
                    case "VKKEY":
                        vkKey = value;
                        originalVkKey = value;
                        break;
                    case "ONCLICK":
                    case "EXECUTELUA":
                        onclick = value;
                        break;
                }
            }
        }
    }
}
