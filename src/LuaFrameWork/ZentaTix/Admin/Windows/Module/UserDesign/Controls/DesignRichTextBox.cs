/*
 * A designer control for a rich text box, built on DesignTextBox, that can be bound to an
 * EventCondition. The EventCondition constructor attaches the control to its parent and adopts the
 * condition's XML and tree nodes. It then copies the display type, base properties, Lua setting
 * and visibility, mirroring each attribute's read-only flag. WriteXmlNode creates a Condition
 * element only when none exists and then defers to the base writer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;

using UserDesign.SMGui.Common;
using UserDesign.SMGui.Utils;

using StrategyStudio.UserDesign.Language;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects.Utility;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignRichTextBox : DesignTextBox
    {
        EventCondition eventCondition;

        public DesignRichTextBox() 
        {
            this.Text = Strings.RichTextBox;
            this.ControlTypeName = this.Text;
            this.Size = new System.Drawing.Size(100, 96);
            // This default display type is replaced by the condition's own DisplayType in
            // initRichTextBox.
            DisplayType = 19;
            BackColor = SystemColors.Window;
        }

        public DesignRichTextBox(EventCondition eventCondition)
            : this()
        {
            SetControlParent(eventCondition);
            this.eventCondition = eventCondition;
            ObjectXmlNode = eventCondition.ObjectXmlNode;
            ObjectTreeNode = eventCondition.ObjectTreeNode;
            // This call must come after the eventCondition field is assigned, because
            // initRichTextBox reads that field throughout.
            initRichTextBox();
        }

        void initRichTextBox()
        {
            DisplayType = eventCondition.DisplayType;
            InitBaseProperty(eventCondition);

            // The Position flag locks both Size and Location, and the Font flag below also locks
            // ForeColor.
            bool ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Position");
            DTSTools.SetAttributeReadOnly(this, "Size", ReadOnly);
            DTSTools.SetAttributeReadOnly(this, "Location", ReadOnly);

            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Font");
            DTSTools.SetAttributeReadOnly(this, "Font", ReadOnly);
            DTSTools.SetAttributeReadOnly(this, "ForeColor", ReadOnly);

            this.ExecuteLua = eventCondition.ExecuteLua;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "ExecuteLua");
            DTSTools.SetAttributeReadOnly(this, "ExecuteLua", ReadOnly);

            this.Visible = eventCondition.Visible;
            ReadOnly = DTSTools.GetAttributeReadOnly(eventCondition, "Visible");
            DTSTools.SetAttributeReadOnly(this, "Visible", ReadOnly);
        }

        public override void WriteXmlNode()
        {
            XmlHandler xml = XmlHandler.GetInstance4XML();
            // Only a control with no node gets a fresh Condition element; one built from an
            // EventCondition reuses the condition's node.
            if (ObjectXmlNode == null)
            {
                ObjectXmlNode = xml.XmlDoc.CreateElement("Condition");
                ObjectTreeNode = new CustomTreeNode("Condition");
                this.ObjectTreeNode.XmlNode = this.ObjectXmlNode;
            }
            
            // Child tree nodes are cleared before the base write, so each save rebuilds them from
            // an empty list.
            ObjectTreeNode.Nodes.Clear();
            base.WriteXmlNode();
        }
    }
}
