/*
 * An XML-backed item whose Read takes only Name from the contentname child. OnClick is an empty
 * hook that subclasses may override.
 */
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Data
{
    public class Content : BaseData
    {
        public Content()
            : base()
        {
        }

        public Content(XmlNode xmlNode)
            : base(xmlNode)
        {}

        public override void Read()
        {
            this.Name = GetNodeText("contentname");
        }

        public virtual void OnClick(MainForm form)
        {
            
        }
    }
}
