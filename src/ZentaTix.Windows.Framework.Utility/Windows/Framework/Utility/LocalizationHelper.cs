/*
 * Reapplies a form's localized resources, looked up for the form's type under the current UI
 * culture. Each component held in the form's own private instance fields is keyed by its field
 * name, and the form itself by "$this".
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
namespace ZentaTix.Windows.Framework.Utility
{
    public class LocalizationHelper
    {
        public static void ChangeLanguage(Form form)
        {
            form.SuspendLayout();
            // The client size is saved here and restored afterwards, so the form keeps its current
            // size after the resources are applied.
            Size size = form.ClientSize;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(form.GetType());
            FieldInfo[] fields = form.GetType().GetFields(BindingFlags.DeclaredOnly | BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (FieldInfo fieldInfo in fields)
            {
                if (fieldInfo.FieldType.IsSubclassOf(typeof(Component)))
                {
                    if (fieldInfo != null && fieldInfo.GetValue(form) != null)
                    {
                        componentResourceManager.ApplyResources(fieldInfo.GetValue(form), fieldInfo.Name);
                    }
                }
            }
            componentResourceManager.ApplyResources(form, "$this");
            form.ClientSize = size;
            form.ResumeLayout(false);
            form.PerformLayout();
        }
    }

    
}
