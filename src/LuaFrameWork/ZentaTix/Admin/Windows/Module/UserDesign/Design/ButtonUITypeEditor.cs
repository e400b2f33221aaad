/*
 * A modal property-grid editor for a SelectItemCollection value. If the edited object is a
 * DesignListBox whose FieldHasSelectItem is false, EditValue leaves the value untouched.
 * Otherwise, including for any other object, it opens ItemsDialog and, on OK, returns a new
 * collection holding the dialog's items. Cancel, a missing editor service or any exception return
 * the original value, and exceptions are logged.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;
using System.Windows.Forms;
using System.Reflection;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Design
{
    internal class ButtonUITypeEditor : UITypeEditor
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);  

        public ButtonUITypeEditor()
        {
        }
        /// <summary>
        /// Modal makes the property grid show an ellipsis button, and clicking it calls EditValue.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            try
            {
                // The as-cast yields null for any other instance, so only DesignListBox objects
                // are gated by FieldHasSelectItem.
                ZentaTix.Admin.Windows.Module.UserDesign.Controls.DesignListBox list = context.Instance as ZentaTix.Admin.Windows.Module.UserDesign.Controls.DesignListBox;
                if(list != null)
                {
                    if(!list.FieldHasSelectItem)
                    {
                        return value;
                    }
                }
                // When no editor service is provided, the block is skipped and the final return
                // hands back the value unchanged.
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (editorService != null)
                {
                    using (ItemsDialog dlg = new ItemsDialog())
                    {
                        // A value that is not a SelectItemCollection reaches the dialog as null.
                        dlg.DataSource = value as SelectItemCollection;
                        SelectItemCollection items = null;

                        // On OK the items are copied into a fresh collection; on cancel the
                        // original value is returned.
                        if (dlg.ShowDialog() == DialogResult.OK)
                        { 
                            items = new SelectItemCollection();

                            foreach (SelectItem item in dlg.DataSource)
                            {
                                items.Add(item);
                            }
                        }
                        else
                        { return value; }
                        dlg.Dispose();
                        return items;
                    }
                }
            }
            catch(Exception ex)
            {
                log.Error(ex);
                return value;
            }
          return value;
        }
    }
}
