using System;
using System.Collections.Generic;
using log4net;
using System.Xml;
using System.Data.SqlClient;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Only fields without NonSerialized are kept when the object is serialized. After
    /// deserialization the XML nodes and tree nodes are null, while IsClassChange and the disposed
    /// flag keep their values.
    /// </summary>
    [Serializable]
    public abstract class IXmlObject : IDisposable
    {
        [NonSerialized]
        protected XmlNode styleObjectXmlNode = null;

        [NonSerialized]
        protected XmlNode objectXmlNode = null;

        [NonSerialized]
        protected XmlNode parentXmlNode = null;

        /// <summary>The element this object reads and writes: an, xmlNode, m_XmlNode, XmlNode and NodeXml are all ObjectXmlNode.</summary>
        protected XmlNode xn
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        protected XmlNode an
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        protected XmlNode xmlNode
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        protected XmlNode m_XmlNode
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public XmlNode XmlNode
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public XmlNode NodeXml
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        /// <summary>Locks or unlocks a property of this object in the property grid.</summary>
        public void SetAttributeReadOnly(string propertyName, bool readOnly)
        {
            UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, propertyName, readOnly);
        }

        public bool GetAttributeReadOnly(string propertyName)
        {
            return UserDesign.SMGui.Utils.DTSTools.GetAttributeReadOnly(this, propertyName);
        }

        [NonSerialized]
        protected CustomTreeNode objectTreeNode = null;

        /// <summary>
        /// Serialized with the object, unlike the node links.
        /// </summary>
        private bool isClassChange = false;

        //Structure & Lua
        [NonSerialized]
        protected CustomTreeNode objectTreeNode_Structure = null;

        [NonSerialized]
        protected CustomTreeNode objectTreeNode_Lua = null;

        #region Public Area of Cast XMLNode

        /// <summary>
        /// Browsable(false) keeps these link properties out of a PropertyGrid, so they are set only
        /// from code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public XmlNode ObjectXmlNode
        {
            get { return this.objectXmlNode; }
            set { this.objectXmlNode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public XmlNode ParentXmlNode
        {
            get { return this.parentXmlNode; }
            set { this.parentXmlNode = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public XmlNode StyleObjectXmlNode
        {
            get { return this.styleObjectXmlNode; }
            set { this.styleObjectXmlNode = value; }
        }

        #endregion

        #region Public Area of Control

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public CustomTreeNode ObjectTreeNode
        {
            get { return this.objectTreeNode; }
            set { this.objectTreeNode = value; }
        }

        #endregion

        #region Public Area of Attribute List
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public bool IsClassChange
        {
            get { return this.isClassChange; }
            set { this.isClassChange = value; }
        }

        #endregion

        #region Structure & Lua

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public CustomTreeNode ObjectTreeNode_Structure
        {
            get { return this.objectTreeNode_Structure; }
            set { this.objectTreeNode_Structure = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.ReadOnly(false)]
        public CustomTreeNode ObjectTreeNode_Lua
        {
            get { return this.objectTreeNode_Lua; }
            set { this.objectTreeNode_Lua = value; }
        }

        #endregion

        #region Utilities
        /// <summary>
        /// The base returns an empty string; a derived type may override it.
        /// </summary>
        public virtual string GetKeyValue4Display()
        {
            return string.Empty;
        }
        #endregion

        /// <summary>
        /// Adds a child entry with this text under the object's tree node, once: reading the
        /// element again does not repeat it. Does nothing without a tree node.
        /// </summary>
        protected void AddTreeNode(string text)
        {
            if (objectTreeNode != null && objectTreeNode.Nodes.Find(text, false).Length == 0)
            {
                objectTreeNode.Nodes.Add(text, text);
            }
        }

        /// <summary>
        /// A class element met while reading: unless the class is being changed, the named style
        /// is looked up and read over the current values (ReadStyleXmlNode marks what it sets
        /// read-only). An unknown class name leaves everything as it is.
        /// </summary>
        protected void ApplyStyleClass(string className)
        {
            if (IsClassChange)
            {
                return;
            }
            XmlNode styleXmlNode = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.AppendStyleToXml(className);
            if (styleXmlNode != null)
            {
                StyleObjectXmlNode = styleXmlNode;
                ReadStyleXmlNode();
            }
        }

        /// <summary>
        /// For element-backed settings objects: takes one child element (upper-case name, trimmed
        /// text) read from the object's own element or, with fromStyle, from its style. False
        /// when the name is not one of the object's settings.
        /// </summary>
        protected virtual bool ReadValue(string name, string text, bool fromStyle)
        {
            return false;
        }

        /// <summary>
        /// Gives the object a new element of this name (appended to parent when parent is an
        /// XmlNode) and writes the current settings into it.
        /// </summary>
        protected void CreateOwnElement(string elementName, object parent)
        {
            an = XmlHandler.GetInstance4XML().XmlDoc.CreateElement(elementName);
            XmlNode parentNode = parent as XmlNode;
            if (parentNode != null)
            {
                parentNode.AppendChild(an);
            }
            WriteXmlNode();
        }

        /// <summary>A setting read from the element gets a tree entry; one read from the style is locked in the property grid.</summary>
        protected void MarkRead(string property, bool fromStyle)
        {
            if (fromStyle)
            {
                UserDesign.SMGui.Utils.DTSTools.SetAttributeReadOnly(this, property, true);
            }
            else
            {
                AddTreeNode(property);
            }
        }

        /// <summary>Reads the object's own element through ReadValue; a class element applies its style where it stands.</summary>
        protected void ReadElementValues()
        {
            if (an == null)
            {
                return;
            }
            foreach (XmlNode node in an.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element)
                {
                    continue;
                }
                string name = node.Name.ToUpper();
                string text = node.InnerText.Trim();
                if (name == "CLASS")
                {
                    ApplyStyleClass(text);
                }
                else
                {
                    ReadValue(name, text, false);
                }
            }
        }

        /// <summary>Reads the style element through ReadValue; what it sets becomes read-only.</summary>
        protected void ReadStyleValues()
        {
            if (StyleObjectXmlNode == null)
            {
                return;
            }
            foreach (XmlNode node in StyleObjectXmlNode.ChildNodes)
            {
                ReadValue(node.Name.ToUpper(), node.InnerText.Trim(), true);
            }
        }

        #region Abstruct Functionalities

        /// <summary>Reads the object's element; by default each child goes through ReadValue.</summary>
        public virtual void ReadSubXmlNode()
        {
            ReadElementValues();
        }

        /// <summary>Reads the object's style; by default each child goes through ReadValue and is locked.</summary>
        public virtual void ReadStyleXmlNode()
        {
            ReadStyleValues();
        }

        public abstract void SetDefaultValue(object objParam);

        public abstract void WriteXmlNode();

        #endregion

        #region IDisposable Members
        private bool m_disposed = false;
        public void Dispose()
        {
            //必须为true
            Dispose(true);
            //通知垃圾回收器不再调用终结器
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The cleanup runs once, and a later call finds the flag set and returns. With disposing
        /// false nothing is cleared; only the flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.m_disposed)
            {
                // Only the object node, style node and object tree node are cleared here. The
                // parent node and the structure and script tree nodes stay assigned.
                if (disposing)
                {
                    //清理托管资源
                    if (this.ObjectXmlNode != null)
                    {
                        this.ObjectXmlNode = null;
                    }
                    if (this.ObjectTreeNode != null)
                    {
                        this.ObjectTreeNode = null;
                    }
                    if (this.StyleObjectXmlNode != null)
                    {
                        this.StyleObjectXmlNode = null;
                    }
                }

                //让类型知道自己已经被释放
                this.m_disposed = true;
            }
        }


        #endregion
    }
}
