/*
 * Holds a rectangle read from x, y, w and h XML children. It exposes the rectangle both as four
 * ints and as System.Drawing Point and Size views over the same fields.
 */
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Data
{
    public class Position : BaseXmlData
    {
        [DataAttribute(true)]
        private int x;

        [DataAttribute(true)]
        private int y;

        [DataAttribute(true)]
        private int w;

        [DataAttribute(true)]
        private int h;

        public Position()
            : base()
        { }

        public Position(XmlNode xmlNode)
            : base(xmlNode)
        { }

        public int X { get { return x; } set { x = value; } }

        public int Y { get { return y; } set { y = value; } }

        public int W { get { return w; } set { w = value; } }

        public int H { get { return h; } set { h = value; } }

        /// <summary>
        /// A new Point is built on each get and the setter writes straight to the fields, so
        /// changing a returned Point leaves the Position unchanged.
        /// </summary>
        public System.Drawing.Point Location
        {
            get { return new System.Drawing.Point(x, y); }
            set { x = value.X; y = value.Y; }
        }

        public System.Drawing.Size Size
        {
            get { return new System.Drawing.Size(w, h); }
            set { w = value.Width; h = value.Height; }
        }

        public override void Read()
        {
            int i;
            // A missing or non-numeric child keeps the field's old value, 0 on a new object. For
            // example, <w>abc</w> leaves w as it was.
            if (int.TryParse(GetNodeText("x"), out i)) x = i;
            if (int.TryParse(GetNodeText("y"), out i)) y = i;
            if (int.TryParse(GetNodeText("w"), out i)) w = i;
            if (int.TryParse(GetNodeText("h"), out i)) h = i;

            base.Read();
        }
    }
}
