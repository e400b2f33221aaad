/*
 * Holds one tree field's Name and IsNodeField flag, filled from the child elements of an XML node,
 * and can build a fresh TreeField element. The constructor stores both references and then parses
 * at once, so the fields match the XML as soon as the object exists. The write, update and style
 * methods throw instead of doing any work.
 */
using System;
using System.Xml;
using System.ComponentModel;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    public class TreeField : IXmlObject
    {
        public TreeField() { }
        public TreeField(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            //the object treenode
            this.objectTreeNode = objectTreeNode;
            an = objectNode;
            ReadSubXmlNode();

        }
        [Browsable(false)]
        public CustomTreeNode ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
            }
        }
        public bool IsNodeField
        {
            get { return isNodeField; }
            set { isNodeField = value; }
        }
        private CustomTreeNode objectGuid;

        private string name = string.Empty;
        /// <summary>
        /// Starts true, but any IsNodeField element read later replaces it, so a present element
        /// with empty text turns it false.
        /// </summary>
        private bool isNodeField = true;



        #region Public Unility Methods

        /// <summary>
        /// Matches child tags case-insensitively by upper-casing them, trims the text, and ignores
        /// tags other than NAME and ISNODEFIELD; when a tag repeats, the last one wins.
        /// </summary>
        public override void ReadSubXmlNode()
        {
            if (an == null) { return; }
            foreach (XmlNode subNode in this.an.ChildNodes)
            {
                string strSubUppperName = subNode.Name.ToUpper();
                string strInnerText = subNode.InnerText.Trim();
                if (strInnerText.StartsWith("\n"))
                {
                    strInnerText = strInnerText.Substring(1);
                    subNode.InnerText = strInnerText;
                }
                switch (strSubUppperName)
                {
                    case "NAME": //NAME
                        this.name = strInnerText;
                        break;
                    case "ISNODEFIELD": //IsNodeField
                        // Only text that converts to exactly 1 gives true: "1" yields true, while
                        // "2" or "yes" yields false.
                        this.isNodeField = DTSTools.ConvertToInt(strInnerText, 0) == 1 ? true : false;
                        break;
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            XmlDocument xmlDoc = XmlHandler.GetInstance4XML().XmlDoc;

            // The elements come from the document held by the XmlHandler instance, so they can
            // later be appended into that document; the two children are appended with Name first.
            an = xmlDoc.CreateElement("TreeField");

            XmlElement xmlElName = xmlDoc.CreateElement("Name");
            name = "Key";

            XmlElement xmlElIsNodeField = xmlDoc.CreateElement("IsNodeField");

            an.AppendChild(xmlElName);
            an.AppendChild(xmlElIsNodeField);
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void UpdateXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
