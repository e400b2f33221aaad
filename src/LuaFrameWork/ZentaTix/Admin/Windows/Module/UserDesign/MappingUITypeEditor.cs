/*
 * Fills a drop-down with the FieldName of each entry in the shared MappingFields list and returns
 * the name the user clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;

namespace ZentaTix.Admin.Windows.Module.UserDesign
{
    /// <summary>
    /// Property-grid drop-down for a list box's mapping field: offers the field names of the page's
    /// data set (set by the page designer before editing) and returns the one picked.
    /// </summary>
    public class MappingUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Static, so one list serves every instance and every edit until it is replaced.
        /// </summary>
        private static List<SelectFields> mappingFields = new List<SelectFields>();

        public static List<SelectFields> MappingFields
        {
            get { return mappingFields; }
            // Null is replaced by an empty list, so EditValue's loop never meets null.
            set { mappingFields = value ?? new List<SelectFields>(); }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (editorService == null)
            {
                return value;
            }
            ListBox list = new ListBox();
            list.BorderStyle = BorderStyle.None;
            // With an empty list, the drop-down is empty and the old value is kept.
            foreach (SelectFields field in mappingFields)
            {
                list.Items.Add(field.FieldName);
            }
            // Preselects the current value only if it matches an item; otherwise nothing is
            // selected.
            list.SelectedItem = value;
            list.Click += delegate { editorService.CloseDropDown(); };
            // Blocks until the drop-down closes, which a click on an item triggers.
            editorService.DropDownControl(list);
            // When nothing is selected, the original value is returned.
            return list.SelectedItem ?? value;
        }
    }
}
