/*
 * Holds one lay group's settings as get/set properties that a property grid lists under
 * Appearance: an integer group number, an alignment string, a Value string labelled as the set of
 * lay IDs, and two display flags. It also keeps the GUID and XML node of the object it belongs to,
 * and Browsable(false) keeps those two out of the grid.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace StrategyMonitor.SMGui.Common
{
    [Serializable]
    public class LayGroup : IXmlObject
    {
        /// <summary>
        /// Leaves every field at its initializer: strings empty, numbers zero, flags false and the
        /// XML node null.
        /// </summary>
        public LayGroup()
        { 
        }
        
        /// <summary>
        /// Stores the GUID and node in the fields before calling ReadSubXmlNode, so the node is
        /// already in place when that call runs.
        /// </summary>
        public LayGroup(XmlNode node, string objectGuid)
        {
            this.objectGuid = objectGuid;
            this.objectXmlNode = node;
            ReadSubXmlNode();
        }

        private string objectGuid = string.Empty;

        [Browsable(false)]
        public string ObjectGuid
        {
            get { return objectGuid; }
            set { objectGuid = value; }
        }

        private int groupID;
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("集合编号")]
        public int GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }


        /// <summary>
        /// Align and Value are free text, and no format is checked when they are set.
        /// </summary>
        private string align = string.Empty;
        [Browsable(true), Description(""), Category("Appearance"), DisplayName("排列方式")]
        public string Align
        {
            get { return align; }
            set { align = value; }
        }

        private string value = string.Empty;
        [Description(""), Category("Appearance"), Browsable(true), DisplayName("layID的集合")]
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        private bool displayBar;
        [Category("Appearance"), DisplayName("显示ToolBar"), Description(""), Browsable(true)]
        public bool DisplayBar
        {
            get
            {
                return displayBar;
            }
            set
            {
                displayBar = value;
            }
        }

        private bool layOrGraph;
        [Category("Appearance"), Description(""), Browsable(true), DisplayName("显示表格还是图像")]
        public bool LayOrGraph
        {
            get
            {
                return layOrGraph;
            }
            set
            {
                layOrGraph = value;
            }
        }

        /// <summary>
        /// Set by the node-taking constructor or the ObjectXmlNode setter, and stays null after the
        /// parameterless constructor.
        /// </summary>
        private System.Xml.XmlNode objectXmlNode;

        public void ReadSubXmlNode()
        {
            throw new Exception("The method or operation is not implemented.");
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

        /// <summary>
        /// Assigning a node here only replaces the reference; nothing is read from it.
        /// </summary>
        [Browsable(false)]
        public System.Xml.XmlNode ObjectXmlNode
        {
            get
            {
                return objectXmlNode;
            }
            set
            {
                objectXmlNode = value;
            }
        }
    }
}
