/*
 * Holds a name, a value and a style class name for property-grid editing, and fills them from
 * child elements of an XML node. The XML constructor stores the node and a tree node, then calls
 * ReadSubXmlNode. ReadSubXmlNode copies NAME, VALUE and CLASS children into the properties and
 * adds a matching entry under the tree node for each. A CLASS child fetches a style node through
 * Tools.AppendStyleToXml and applies it with ReadStyleXmlNode, which overwrites Name and Value and
 * marks both read-only.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using System.Drawing.Design;
using System.ComponentModel;
using System.Xml;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using System.Runtime.CompilerServices;
using UserDesign.SMGui.Utils;

namespace UserDesign.SMGui.Common
{
    [Serializable]
    public class DrawPointIndex : IXmlObject
    {
        string name = string.Empty;
        /// <summary>
        /// 索引的值
        /// </summary>
        private string value;

        string class_class;

        public DrawPointIndex()
        {
            this.IsClassChange = false;
        }

        public DrawPointIndex(XmlNode objectNode, CustomTreeNode objectTreeNode)
        {
            // Cleared before reading so the CLASS child of objectNode is applied rather than
            // skipped.
            this.IsClassChange = false;
            this.an = objectNode;
            this.objectTreeNode = objectTreeNode;
            // Reading returns at once when this.an is null; otherwise tree entries go to
            // objectTreeNode, so a null tree node fails on the first NAME, VALUE or CLASS child.
            ReadSubXmlNode();
        }

        [DisplayName("Name")]
        [Description("名称")]
        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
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

        [DisplayName("Value")]
        [Description("数据源索引")]
        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        [DisplayName("Class")]
        [Description("样式名称")]
        [Category("Appearance")]
        [Browsable(true)]
        [ReadOnly(false)]
        [TypeConverterAttribute(typeof(StyleContentConverter))]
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

        #region IXmlObject 成员
        public override void ReadSubXmlNode()
        {
            if (this.an == null)
                return;

            // Unlocks Name and Value first, because a style applied by an earlier read leaves them
            // read-only and only a style read locks them again.
            this.SetPropertiesReadOnly(false);

            // Children are handled in document order and later ones win: NAME=a followed by a
            // CLASS whose style has NAME=b leaves Name as b and locked, but NAME=a after the CLASS
            // leaves it as a. Other element names are ignored.
            foreach (XmlNode childNode in this.an.ChildNodes)
            {
                // Upper-casing lets name, Name and NAME all reach the same case.
                string childName = childNode.Name.ToUpper();
                string childValue = childNode.InnerText.Trim();

                if (childValue.StartsWith("\n"))
                {
                    childValue = childValue.Substring(1);
                }

                switch (childName)
                {
                    case "NAME":
                        {
                            this.Name = childValue;
                            // No duplicate check here, so two NAME children add two Name entries.
                            this.objectTreeNode.Nodes.Add("Name");
                            break;
                        }
                    case "VALUE":
                        {
                            this.Value = childValue;
                            this.objectTreeNode.Nodes.Add("Value");
                            break;
                        }
                    case "CLASS":
                        {
                            // While IsClassChange is true the whole CLASS child is skipped: class
                            // name, tree entry and style keep what they had.
                            if (!this.IsClassChange)
                            {
                                this.Class_class = childValue;
                                this.objectTreeNode.Nodes.Add("Class");

                                XmlNode indexStyleNode = Tools.AppendStyleToXml(childValue);
                                // With no style node returned, Name and Value stay editable.
                                if (indexStyleNode != null)
                                {
                                    this.StyleObjectXmlNode = indexStyleNode;
                                    this.ReadStyleXmlNode();
                                }
                            }
                            break;
                        }
                }
            }
        }

        public override void SetDefaultValue(object objParam)
        {
            // Builds a new element from the shared XmlHandler document and appends a Name child
            // holding NewName to it.
            this.an = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, "Name", null);

            XmlHandler.GetInstance4XML().AppendXmlNode("Name", "NewName", this.an);

            // Sets the field directly; Value and Class_class keep whatever they held.
            this.name = "NewName";
        }

        public override void WriteXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override string ToString()
        {
            return "DrawPointIndex";
        }

        public override void ReadStyleXmlNode()
        {
            // Without a style node, Name and Value stay as they were.
            if (this.styleObjectXmlNode == null)
                return;

            foreach (XmlNode childNode in this.styleObjectXmlNode.ChildNodes)
            {
                string childName = childNode.Name.ToUpper();
                string childValue = childNode.InnerText.Trim();

                if (childValue.StartsWith("\n"))
                {
                    childValue = childValue.Substring(1);
                }

                // Only NAME and VALUE are taken from the style; a CLASS element inside it is
                // ignored, so one style never pulls in another.
                switch (childName)
                {
                    case "NAME":    // 不可修改
                        {
                            this.Name = childValue;
                            // Find searches direct children only, so an entry already added by
                            // ReadSubXmlNode is not repeated.
                            if (this.objectTreeNode.Nodes.Find("Name", false).Length == 0)
                                this.objectTreeNode.Nodes.Add("Name");
                            DTSTools.SetAttributeReadOnly(this, "Name", true);

                            break;
                        }
                    case "VALUE":   // 不可修改
                        {
                            this.Value = childValue;
                            if (this.objectTreeNode.Nodes.Find("Value", false).Length == 0)
                                this.objectTreeNode.Nodes.Add("Value");
                            DTSTools.SetAttributeReadOnly(this, "Value", true);

                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets the same flag on Name and Value; Class_class is left unchanged.
        /// </summary>
        public void SetPropertiesReadOnly(bool isReadOnly)
        {
            DTSTools.SetAttributeReadOnly(this, "Name", isReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Value", isReadOnly);
        }
        #endregion
    }
}
