/*
 * Turns a condition's Label element (a CommonProperty) into an editable caption on the design
 * board, and writes the edited values back into that element. The CommonProperty constructor
 * copies the element, its tree node and each value onto the control. It also mirrors the element's
 * read-only flags onto the matching control properties. WriteXmlNode later updates that same
 * element in place, or creates a new Label element and tree node when the caption was built
 * without one. A value found in the style node, or in the class style that replaces it, is skipped
 * on write, so the style keeps defining it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// The caption that belongs to another control (a condition's Label element, read as
    /// CommonProperty). It is painted like a label without a border. It never saves itself: the
    /// owning control calls WriteXmlNode and appends the Label element under its own Condition.
    /// </summary>
    [Serializable]
    public class DesignLabelRelation : DesignCustomLabel
    {
        /// <summary>
        /// The element read at construction. It is kept only for the Label getter, while
        /// WriteXmlNode works on an.
        /// </summary>
        private CommonProperty label;

        /// <summary>
        /// A new caption has no border and left alignment; the CommonProperty constructor runs this
        /// first and then replaces the alignment with the element's.
        /// </summary>
        public DesignLabelRelation()
            : base()
        {
            this.BorderStyle = (int)System.Windows.Forms.BorderStyle.None;
            this.TextAlign = Alignment.left;
        }

        /// <summary>
        /// Takes over the Label element and its values: name, text, position, font (LabelFont),
        /// back colour, alignment, visibility and class, with the read-only flags the style set.
        /// </summary>
        public DesignLabelRelation(CommonProperty label)
            : this()
        {
            this.label = label;
            // A null element leaves these defaults and no an, so a later WriteXmlNode creates a
            // fresh Label element.
            if (label == null)
            {
                return;
            }
            // Keeping the loaded element and tree node lets WriteXmlNode edit them in place
            // instead of making new ones.
            this.an = label.ObjectXmlNode;
            this.objectTreeNode = label.ObjectTreeNode;
            this.class_class = label.Class_class;
            this.groupBoxName = label.GroupBoxName;
            this.Name = label.Name;
            // A null display name or Lua text becomes an empty string, so the control never holds
            // null for them.
            this.Text = label.DisplayName ?? string.Empty;
            this.executeLua = label.ExecuteLua ?? string.Empty;

            if (label.Position != null)
            {
                // A size is taken only when both sides are positive: a stored 0 x 20 keeps the
                // control's current size.
                if (label.Position.Size != null && label.Position.Size.W > 0 && label.Position.Size.H > 0)
                {
                    this.Size = new Size(label.Position.Size.W, label.Position.Size.H);
                }
                if (label.Position.Upleft != null)
                {
                    this.Location = new Point(label.Position.Upleft.X, label.Position.Upleft.Y);
                }
            }
            if (label.LabelFont != null)
            {
                // The bold and italic flags are OR-ed into one style, so both true gives Bold |
                // Italic; the font's colour becomes the text colour.
                FontStyle style = FontStyle.Regular;
                if (label.LabelFont.Bold) style |= FontStyle.Bold;
                if (label.LabelFont.Italic) style |= FontStyle.Italic;
                this.Font = new Font(label.LabelFont.Type, (float)label.LabelFont.Size, style);
                this.ForeColor = label.LabelFont.Color;
            }
            // Color.Empty means no back colour was stored, so the control keeps its own.
            if (label.BackColor != Color.Empty)
            {
                this.BackColor = label.BackColor;
            }
            // Center and Right map to the board's alignments; Left and any other value fall back
            // to left.
            switch (label.TextAlign)
            {
                case HorizontalAlignment.Center:
                    this.TextAlign = Alignment.center;
                    break;
                case HorizontalAlignment.Right:
                    this.TextAlign = Alignment.right;
                    break;
                default:
                    this.TextAlign = Alignment.left;
                    break;
            }
            this.Visible = label.Visible;

            // Position's flag covers both Size and Location, and LabelFont's covers Font and
            // ForeColor, because each of those elements feeds two control properties.
            bool positionReadOnly = DTSTools.GetAttributeReadOnly(label, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", positionReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", positionReadOnly);
            bool fontReadOnly = DTSTools.GetAttributeReadOnly(label, "LabelFont");
            DTSTools.SetAttributeReadOnly(this, "Font", fontReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", fontReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Text", DTSTools.GetAttributeReadOnly(label, "DisplayName"));
            DTSTools.SetAttributeReadOnly(this, "BackColor", DTSTools.GetAttributeReadOnly(label, "BackColor"));
            DTSTools.SetAttributeReadOnly(this, "TextAlign", DTSTools.GetAttributeReadOnly(label, "TextAlign"));
            DTSTools.SetAttributeReadOnly(this, "Visible", DTSTools.GetAttributeReadOnly(label, "Visible"));
        }

        /// <summary>The Label element this caption was loaded from (null for a new one).</summary>
        [System.ComponentModel.Browsable(false)]
        public CommonProperty Label
        {
            get { return this.label; }
        }

        /// <summary>
        /// Writes the Label element in the form CommonProperty reads: Name, DisplayName,
        /// Position (Upleft X/Y, Size H/W), Visible, LabelFont, BackColor, TextAlign, ExecuteLua,
        /// class and GroupBoxName. Values the label's style defines are left to the style.
        /// </summary>
        public override void WriteXmlNode()
        {
            XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
            XmlDocument doc = xmlHandler.XmlDoc;
            // A caption built without an element gets a new Label element and tree node here; one
            // loaded from a condition keeps its own.
            if (this.an == null)
            {
                this.an = doc.CreateElement("Label");
                this.objectTreeNode = new CustomTreeNode("Label");
                this.objectTreeNode.XmlNode = this.an;
            }
            if (this.objectTreeNode != null)
            {
                this.objectTreeNode.Nodes.Clear();
            }

            // When the class names a style that resolves to a node, that node replaces the
            // control's own style node as the test for which values to leave out.
            XmlNode styleNode = this.StyleObjectXmlNode;
            if (!string.IsNullOrEmpty(this.Class_class))
            {
                XmlNode classStyle = Tools.AppendStyleToXml(this.Class_class);
                if (classStyle != null)
                {
                    styleNode = classStyle;
                }
            }

            // Name, class, ExecuteLua and GroupBoxName are written when they have a value or when
            // the element already has that child. So an existing child is overwritten, even with
            // an empty value, while an empty value with no child adds nothing.
            if (!string.IsNullOrEmpty(this.Name) || xmlHandler.HasXmlNode(this.an, "Name"))
            {
                xmlHandler.GetXmlNode(this.an, "Name").InnerText = this.Name;
            }
            if (!string.IsNullOrEmpty(this.Class_class) || xmlHandler.HasXmlNode(this.an, "class"))
            {
                xmlHandler.GetXmlNode(this.an, "class").InnerText = this.Class_class ?? string.Empty;
            }
            if (!InStyle(xmlHandler, styleNode, "DisplayName"))
            {
                xmlHandler.GetXmlNode(this.an, "DisplayName").InnerText = this.Text ?? string.Empty;
            }
            // Position is rebuilt whole from Location and Size and swapped for the old child. For
            // example, location (10, 20) with size 80 x 24 gives Upleft X=10, Y=20 and Size H=24,
            // W=80.
            if (!InStyle(xmlHandler, styleNode, "Position"))
            {
                XmlNode old = xmlHandler.GetXmlNode(this.an, "Position");
                XmlNode position = doc.CreateElement("Position");
                XmlNode upleft = doc.CreateElement("Upleft");
                XmlNode size = doc.CreateElement("Size");
                AppendText(doc, upleft, "X", this.Location.X.ToString());
                AppendText(doc, upleft, "Y", this.Location.Y.ToString());
                AppendText(doc, size, "H", this.Size.Height.ToString());
                AppendText(doc, size, "W", this.Size.Width.ToString());
                position.AppendChild(upleft);
                position.AppendChild(size);
                this.an.ReplaceChild(position, old);
            }
            if (!InStyle(xmlHandler, styleNode, "Visible"))
            {
                // Visibility is stored as 1 or 0.
                xmlHandler.GetXmlNode(this.an, "Visible").InnerText = this.Visible ? "1" : "0";
            }
            // Font and ForeColor are written together into one LabelFont node, the same pair the
            // constructor reads back from it.
            if (!InStyle(xmlHandler, styleNode, "LabelFont") && this.Font != null)
            {
                XmlNode old = xmlHandler.GetXmlNode(this.an, "LabelFont");
                this.an.ReplaceChild(xmlHandler.GetCustomFontNode("LabelFont", this.Font, this.ForeColor), old);
            }
            // An empty back colour is not written, matching the constructor, which ignores
            // Color.Empty on load.
            if (!InStyle(xmlHandler, styleNode, "BackColor") && this.BackColor != Color.Empty)
            {
                xmlHandler.GetXmlNode(this.an, "BackColor").InnerText = ColorHandler.WriteColor(this.BackColor);
            }
            if (!InStyle(xmlHandler, styleNode, "TextAlign"))
            {
                // The alignment is written by its enum name, for example center.
                xmlHandler.GetXmlNode(this.an, "TextAlign").InnerText = this.TextAlign.ToString();
            }
            if (!string.IsNullOrEmpty(this.executeLua) || xmlHandler.HasXmlNode(this.an, "ExecuteLua"))
            {
                xmlHandler.GetXmlNode(this.an, "ExecuteLua").InnerText = this.executeLua ?? string.Empty;
            }
            if (!string.IsNullOrEmpty(this.groupBoxName) || xmlHandler.HasXmlNode(this.an, "GroupBoxName"))
            {
                xmlHandler.GetXmlNode(this.an, "GroupBoxName").InnerText = this.groupBoxName ?? string.Empty;
            }
        }

        /// <summary>
        /// A value counts as styled only when a style node exists and has a child with that name;
        /// with no style, every value is written.
        /// </summary>
        private static bool InStyle(XmlHandler xmlHandler, XmlNode styleNode, string name)
        {
            return styleNode != null && xmlHandler.HasXmlNode(styleNode, name);
        }

        /// <summary>
        /// Creates a child element holding text; used for the four Position coordinates.
        /// </summary>
        private static void AppendText(XmlDocument doc, XmlNode parent, string name, string text)
        {
            XmlNode node = doc.CreateElement(name);
            node.InnerText = text;
            parent.AppendChild(node);
        }
    }
}
