/*
 * Edits a list or dictionary property of an IXmlObject from a property grid through the array
 * collection dialog. It first finds or creates the XML child node that holds the property, then
 * passes that node and the object's tree node to the dialog. For lists, OK repaints the control
 * and reports the dialog's composite command through OnCollectionChanged.
 */
using System.Windows.Forms.Design;
using System.ComponentModel;
using System;
using System.Collections;
using System.Xml;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class ArrayCollectionEditor : BaseCollectionEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
                ArrayCollectionEditorDialog dlg = new ArrayCollectionEditorDialog();
                string name = context.PropertyDescriptor.Name;
                // Looks up the lower-camel child first, so property Columns tries ./columns before
                // falling back to ./Columns.
                XmlNode node = (context.Instance as IXmlObject).ObjectXmlNode.SelectSingleNode("./"+changeXmlNodeName(name));
                if (node == null)
                {
                    node = (context.Instance as IXmlObject).ObjectXmlNode.SelectSingleNode("./" + name);
                }

                if (node == null)
                {
                    // When neither node exists, a new element named exactly as the property is
                    // created in the shared XML document and appended.
                    node = XmlHandler.GetInstance4XML().XmlDoc.CreateNode(XmlNodeType.Element, name, "");
                    (context.Instance as IXmlObject).ObjectXmlNode.AppendChild(node);
                }

                dlg.ParentNode = node;
                dlg.ParentTreeNode = (context.Instance as IXmlObject).ObjectTreeNode;

                if (value is IList)
                {
                    dlg.IList = value as IList;
                    // The indexer's return type sets the element type; for a List<string>, that is
                    // string.
                    dlg.ItemType = value.GetType().GetMethod("get_Item").ReturnType;

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        if (context.Instance is ICustomControl)
                        {
                            (context.Instance as ICustomControl).Invalidate();
                        }
                        OnCollectionChanged(value as IList, dlg.CompositeCommand);
                    }
                }
                else if (value is IDictionary)
                {
                    dlg.IDictionary = value as IDictionary;
                    dlg.ItemType = value.GetType().GetMethod("get_Item").ReturnType;

                    // Dictionaries get the dialog without a result check or a change notification.
                    dlg.ShowDialog();
                }
            }

            return base.EditValue(context, provider, value);
        }
        private string changeXmlNodeName(string name)
        {
            // Lower-cases only the first character, so Items gives items; an empty name throws
            // from Substring.
            return string.Format("{0}{1}", name.Substring(0, 1).ToLower(), name.Substring(1, name.Length - 1));
        }
    }
}
