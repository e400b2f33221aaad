using System;
using System.Xml;

using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    /// <summary>
    /// A condition shown as plain text (display type 10, Enums.ControlType.DesignLabel). It paints
    /// and edits like DesignCustomLabel, but it is saved as a Condition element of the event, so
    /// it keeps its display type and comes back as a DesignLabel when the event is loaded.
    /// </summary>
    [Serializable]
    public class DesignLabel : DesignCustomLabel
    {
        /// <summary>Display type of a label condition.</summary>
        public const int LabelDisplayType = 10;

        public DesignLabel()
            : base()
        {
            this.DisplayType = LabelDisplayType;
        }

        public DesignLabel(EventCondition eventCondition)
            : base(eventCondition)
        {
            // A stored display type other than 10 is kept, so the file is written back unchanged.
            this.DisplayType = eventCondition.DisplayType > -1 ? eventCondition.DisplayType : LabelDisplayType;
        }

        /// <summary>
        /// A new label gets a Condition element (not the Label element a custom label gets); the
        /// rest is written by DesignCustomLabel.
        /// </summary>
        public override void WriteXmlNode()
        {
            if (this.an == null)
            {
                XmlHandler xmlHandler = XmlHandler.GetInstance4XML();
                this.an = xmlHandler.XmlDoc.CreateElement("Condition");
                this.objectTreeNode = new CustomTreeNode("Condition");
                this.objectTreeNode.XmlNode = this.an;
            }
            base.WriteXmlNode();
        }
    }
}
