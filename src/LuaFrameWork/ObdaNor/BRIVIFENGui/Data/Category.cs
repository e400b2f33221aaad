/*
 * Represents one category node read from XML. Read takes its name, an optional item count and its
 * position, then wraps each contents/content child as a Content whose Parent is this category, and
 * finally calls the base Read.
 */
using ObdaNor.BRIVIFENGui.Helper;
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Data
{
    public class Category : BaseData
    {

        public Category()
        { 
        }

        public Category(XmlNode xmlNode)
            : base(xmlNode)
        {
        }

        [DataAttribute(true)]
        private int contentShowCount = 8;

        public int ContentShowCount
        {
            get { return contentShowCount; }
            set { contentShowCount = value; }
        }

        public override void Read()
        {
            this.Name = this.GetNodeText("categoryname");
            int i;
            if (int.TryParse(this.GetNodeText("contentshowcount"), out i))
            {
                this.ContentShowCount = i;
            }
            XmlNode nposition = XmlHelper.GetSingleNode(this.XmlNode, "position");
            this.Position = new Position(nposition);
            XmlNode ncontents = XmlHelper.GetSingleNode(this.XmlNode, "contents");
            foreach (XmlNode newnode in XmlHelper.GetNodes(ncontents, "content"))
            {
                BaseData bdata = new Content(newnode);
                bdata.Parent = this;
                this.Children.Add(bdata);
            }
            base.Read();
        }
    }
}
