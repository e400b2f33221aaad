/*
 * Defines a form-designer list box whose settings (required flag, mapping field, default values,
 * field type, select items) appear in a property grid through display-name and description
 * attributes. The constructor sets a 120×94 default size, names the control from Strings.ListBox
 * and marks it as having a relation control, whose text the MappingField setter keeps in step.
 * Painting draws only an empty text-box frame, using visual styles when they are available and a
 * plain inset border otherwise.
 */
using System;
using System.Drawing;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using System.Windows.Forms;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using System.Drawing.Design;
using System.ComponentModel;
using StrategyStudio.UserDesign.Language;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Controls
{
    [Serializable]
    public class DesignListBox : DesignListControl
    {
        /// <summary>
        /// Backing field for IsMandatory, visible to derived classes.
        /// </summary>
        protected bool isMandatory;
        #region 属性
        public DesignListBox()
        {
            Size = new Size(120, 94);
            Name = Strings.ListBox;
            ControlTypeName = Name;
            hasRelationControl = true;
            Text = Strings.ListBox;
            BackColor = SystemColors.Window; //背景色
        }
        [DisplayNameArributes("IsMandatory")]
        [Description("IsMandatory")]
        public bool IsMandatory
        {
            set { isMandatory = value; }
            get { return isMandatory; }
        }
        /// <summary>
        /// Fixed at SizeStyle.Unlimited for every instance, whatever its other settings.
        /// </summary>
        public override SizeStyle SizeStyle
        {
            get
            {
                return SizeStyle.Unlimited;
            }

        }

        /// <summary>
        /// Starts empty, so MappingField reads as an empty string until a mapping is chosen through
        /// MappingUITypeEditor.
        /// </summary>
        private string m_sMappingFields = string.Empty;
        [Editor(typeof(MappingUITypeEditor), typeof(UITypeEditor))]
        [Description("MappingField")]
        [DisplayNameArributes("MappingField")]
        public string MappingField
        {
            get
            {
                if (m_sMappingFields != "")
                {
                    foreach (SelectFields @field in MappingUITypeEditor.MappingFields)
                    {
                        if (!m_sMappingFields.Equals(@field.FieldName)) continue;
                        break;
                    }
                }
                return m_sMappingFields;
            }
            set
            {
                m_sMappingFields = value;
                // relationControl may be absent. When it is present, its Text mirrors the mapping
                // field after every assignment, including an empty one.
                if (relationControl != null)
                    relationControl.Text = m_sMappingFields;
            }
        }
        public override Size PreferredSize
        {
            get
            {
                Size size = base.PreferredSize;
                // Adds 8 pixels of height to the base preference and leaves the width unchanged;
                // for example, a base of 120×20 becomes 120×28.
                size.Height = size.Height + 8;
                return size;
            }
        }

        String m_sFieldDefaultValues = string.Empty;
        [DisplayNameArributes("FieldDefaultValues")]
        [Description("FieldDefaultValues")]
        public string FieldDefaultValues
        {
            get { return m_sFieldDefaultValues; }
            set { m_sFieldDefaultValues = value; }
        }

        FieldType m_nFieldType;
        [DisplayNameArributes("FieldType")]
        [Description("FieldType")]
        public FieldType FieldType
        {
            get { return m_nFieldType; }
            set { m_nFieldType = value; }
        }

        /// <summary>
        /// Select items start as an empty collection, and the Items setter replaces it wholesale
        /// rather than merging.
        /// </summary>
        protected SelectItemCollection m_Items = new SelectItemCollection();
        bool m_nFieldHasSelectItem;
        [DisplayNameArributes("FieldHasSelelctItem")]
        [Description("FieldHasSelelctItem")]
        public bool FieldHasSelectItem
        {
            get { return m_nFieldHasSelectItem; }
            set { m_nFieldHasSelectItem = value; }
        }

        FieldSelectItemType m_nFieldSelectItemType;
        [Description("FieldSelectItemType")]
        [DisplayNameArributes("FieldSelectItemType")]
        public FieldSelectItemType FieldSelectItemType
        {
            get { return m_nFieldSelectItemType; }
            set { m_nFieldSelectItemType = value; }
        }

        bool m_nIsSystemField;
        [DisplayNameArributes("IsSystemField")]
        [Description("IsSystemField")]
        public bool IsSystemField
        {
            get { return m_nIsSystemField; }
            set { m_nIsSystemField = value; }
        }

        [Editor(typeof(ButtonUITypeEditor), typeof(UITypeEditor))]
        [DisplayNameArributes("Items")]
        [Description("Items")]
        public SelectItemCollection Items
        {
            get
            {
                return m_Items;
            }
            set
            {
                m_Items = value;
            }
        }
        #endregion
        [Description("ListBox Items Collection")]
        protected override void Paint(Graphics g, Rectangle bounds)
        {
            if (System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported)
            {
                // Draws a combo-box-style text box, with CtrlEnable choosing between the normal
                // look and the greyed disabled look.
                ComboBoxRenderer.DrawTextBox(g,
                                  bounds,
                                  (CtrlEnable ?
                                      System.Windows.Forms.VisualStyles.ComboBoxState.Normal :
                                      System.Windows.Forms.VisualStyles.ComboBoxState.Disabled));
            }
            else
            {
                ControlPaint.DrawBorder(g, bounds, Color.White, ButtonBorderStyle.Inset); //绘制边框
                // Shrinks the area by 2 pixels per side before filling, so the white fill stays
                // inside the inset border; for example, (0,0,120,94) becomes (2,2,116,90).
                bounds.Width -= 4;
                bounds.Height -= 4;
                bounds.X += 2;
                bounds.Y += 2;
                g.FillRectangle(new SolidBrush(Color.White), bounds);
            }
        }
    }
}
