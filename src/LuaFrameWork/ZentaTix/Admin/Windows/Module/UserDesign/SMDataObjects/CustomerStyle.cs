/*
 * Holds a named style whose content is free text, read from and written back to an XML element
 * with name and content children. It is loaded either through the constructor, from an existing
 * node plus tree node, or through LoadFromXml, from a standalone file. LoadFromXml copies the
 * file's style root into the shared XmlHandler document and builds the tree nodes itself. Both
 * paths end in ReadSubXmlNode. WriteXmlNode then puts Name and Content back into the same element,
 * with the content as CDATA.
 */
using System;
using UserDesign.SMGui.Common;
using System.Xml;
using log4net;
using System.IO;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    [Serializable]
    public class CustomerStyle : IXmlObject
    {
        /// <summary>
        /// Used only to record exceptions caught in LoadFromXml.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        public CustomerStyle()
        {
        }
        /// <summary>
        /// objectTreeNode must not be null, because it is linked back to this object before the
        /// node is read.
        /// </summary>
        public CustomerStyle(XmlNode node, CustomTreeNode objectTreeNode)
        {
            this.an = node;
            this.objectTreeNode = objectTreeNode;
            this.objectTreeNode.XmlObject = this;
            ReadSubXmlNode();
        }
        private string name = string.Empty;
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Description("样式名称")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DisplayName("Name")]
        [System.ComponentModel.ReadOnly(false)]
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

        private string content = string.Empty;
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("编写样式内容。每段以“名称#BEGINSTYLE”格式开头， 以“#ENDSTYLE”格式开头")]
        [System.ComponentModel.Editor(typeof(ZentaTix.Admin.Windows.Module.UserDesign.Dialogs.RichTextUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.DisplayName("Content")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.ReadOnly(false)]
        public string Content
        {
            get
            {
                return content;
            }
            set
            {
                content = value;
            }
        }
        /// <summary>
        /// Hidden from the property grid, and not read from or written to XML in this class.
        /// </summary>
        private string class_class;
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.ReadOnly(false)]
        [System.ComponentModel.Description("样式名称")]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DisplayName("Class")]
        [System.ComponentModel.TypeConverter(typeof(ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility.StyleContentConverter))]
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
        public override void ReadSubXmlNode()
        {
            if (an == null)
            {
                return;
            }

            // Child element names are uppercased before matching, so name and NAME both fill Name.
            // Other elements are ignored, and a repeated element keeps the last value.
            foreach (System.Xml.XmlNode node in an.ChildNodes)
            {
                string strKeyName = node.Name.ToUpper();
                string strKeyValue = node.InnerText.Trim();
                if (strKeyValue.StartsWith("\n"))
                {
                    strKeyValue = strKeyValue.Substring(1);
                }

                switch (strKeyName)
                {
                    case "NAME":
                        this.Name = strKeyValue;
                        break;
                    case "CONTENT":
                        this.Content = strKeyValue;
                        break;
                }
            }
        }

        /// <summary>
        /// Assumes an is set and holds name and content children. Each call replaces the children
        /// of the content node with a single CDATA section.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();

            XmlNode node = xmlHandler.GetXmlNode(an, "name");
            node.InnerText = this.Name;

            node = xmlHandler.GetXmlNode(an, "content");
            while (node.HasChildNodes)
            {
                node.RemoveChild(node.FirstChild);
            }
            // Uses the document that owns an, so that the section can be appended to its content
            // child; markup in the style text is stored unescaped inside CDATA.
            XmlCDataSection dataSection = an.OwnerDocument.CreateCDataSection(content);
            node.AppendChild(dataSection);
        }

        public override void SetDefaultValue(object objParam)
        {
            throw new Exception("The method or operation is not implemented.");

        }
        /// <summary>
        /// Returns false when the file does not exist, has no root element named style, or throws
        /// while loading or reading; exceptions are logged, not rethrown.
        /// </summary>
        public bool LoadFromXml(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                System.Xml.XmlDocument doc = new XmlDocument();

                doc.Load(fileName);

                System.Xml.XmlNode rootNode = doc.SelectSingleNode("./style");

                if (rootNode == null)
                {
                    return false;
                }

                // Copying the root's inner XML into an element owned by the shared XmlHandler
                // document ties later WriteXmlNode calls to that document rather than to the
                // loaded file.
                an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement("style");

                an.InnerXml = rootNode.InnerXml;

                // Two separate tree nodes are created, and the structure node keeps a reference to
                // the main one.
                objectTreeNode = new CustomTreeNode("style");
                this.ObjectTreeNode_Structure = new CustomTreeNode("style");
                this.ObjectTreeNode_Structure.XmlTreeViewNode4Structure = this.objectTreeNode;
                objectTreeNode.XmlObject = this;
                ReadSubXmlNode();
                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Locks or unlocks Name only; Content stays editable.
        /// </summary>
        public void SetAttributesReadOnly(bool readOnly)
        {
            global::UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, "Name", readOnly);
        }

       

        public override void ReadStyleXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
