/*
 * An item built from one XML element whose attributes fill its identifiers, names and description.
 * BaseHandler.Layout can create it through the (XmlNode, int) constructor, which stores the
 * element's position in the whole source list as Index.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace ObdaNor.BRIVIFENGui.Data
{
    public class Engine : Content
    {
        public Engine()
        { 
        }

        public Engine(XmlNode xmlNode,int index)
            : base(xmlNode)
        {
            this.index = index;
        }

        int index;

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        string pName;

        public string PName
        {
            get { return pName; }
            set { pName = value; }
        }

        string sName;

        public string SName
        {
            get { return sName; }
            set { sName = value; }
        }

        string pID;

        public string PID
        {
            get { return pID; }
            set { pID = value; }
        }

        string sID;

        public string SID
        {
            get { return sID; }
            set { sID = value; }
        }

        string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Attributes are read by exact, case-sensitive name. An attribute that is absent leaves
        /// its field as it was, so values set beforehand survive.
        /// </summary>
        public override void Read()
        {
            XmlNode pIDNode = this.XmlNode.Attributes["PID"];
            if (pIDNode != null)
            {
                pID = pIDNode.Value;
            }

            XmlNode sIDNode = this.XmlNode.Attributes["SID"];
            if (sIDNode != null)
            {
                sID = sIDNode.Value;
            }

            XmlNode pNameNode = this.XmlNode.Attributes["PName"];
            if (pNameNode != null)
            {
                pName = pNameNode.Value;
            }

            // SName doubles as the display Name inherited from the base type, so an element
            // without SName keeps whatever Name it already had.
            XmlNode sNameNode = this.XmlNode.Attributes["SName"];
            if (sNameNode != null)
            {
                sName = sNameNode.Value;
                Name = sNameNode.Value;
            }

            XmlNode EdescriptionNode = this.XmlNode.Attributes["Description"];
            if (EdescriptionNode != null)
            {
                description = EdescriptionNode.Value;
            }
        }

        /// <summary>
        /// Clicking does nothing for this item.
        /// </summary>
        public override void OnClick(MainForm form)
        {
        }
         
    }
}
