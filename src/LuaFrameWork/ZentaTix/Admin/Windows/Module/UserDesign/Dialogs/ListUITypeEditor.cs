using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// Property-grid drop-down that offers the IDs a subclass lists (events, sub IDs, tab pages) and
    /// lets the subclass turn the picked entry into the property value.
    /// </summary>
    public abstract class ListUITypeEditor : UITypeEditor
    {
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
            object currentValue = value ?? string.Empty;
            EventIDListControl selectionControl = new EventIDListControl(currentValue, GetDataSource(context == null ? null : context.Instance), editorService);
            editorService.DropDownControl(selectionControl);
            return GetValue(currentValue, selectionControl);
        }

        /// <summary>The entries offered for the instance being edited.</summary>
        protected abstract IList GetDataSource(object instance);

        /// <summary>The value after the drop-down closed; by default the value is kept.</summary>
        protected virtual object GetValue(object currentValue, EventIDListControl selectionControl)
        {
            return currentValue;
        }
    }
}
