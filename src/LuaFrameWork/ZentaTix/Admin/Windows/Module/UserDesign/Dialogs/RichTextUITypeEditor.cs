/*
 * Provides a modal property-grid editor that shows the current value as text in a 600 by 450
 * dialog and returns the edited text only when the OK button closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// Property-grid editor for long text (a style's content): a resizable dialog with a multi-line
    /// text box; OK keeps the edited text.
    /// </summary>
    public class RichTextUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid offer an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService editorService = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Without an editor service there is no way to show the dialog, so the value comes
            // back unchanged.
            if (editorService == null)
            {
                return value;
            }
            using (Form form = new Form())
            {
                RichTextBox text = new RichTextBox();
                text.Dock = DockStyle.Fill;
                text.AcceptsTab = true;
                text.WordWrap = false;
                // A null value starts as empty text, and other values show through ToString, so OK
                // always returns a string.
                text.Text = value == null ? string.Empty : value.ToString();
                Button ok = new Button();
                ok.Text = "确定";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                form.Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : string.Empty;
                form.Size = new System.Drawing.Size(600, 450);
                form.StartPosition = FormStartPosition.CenterParent;
                form.Controls.Add(text);
                // The button is added after the fill box, so it docks first and the box fills only
                // the space above it.
                form.Controls.Add(ok);
                // Closing the dialog any other way returns the original value.
                return editorService.ShowDialog(form) == DialogResult.OK ? text.Text : value;
            }
        }
    }
}
