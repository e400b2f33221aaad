/*
 * Supplies the choices for an action's Field drop-down and decides what value the editor returns.
 * GetDataSource walks up from the action's tree node through its parents to the first node holding
 * a Table with a header list. It lists that table's field names after a leading empty entry.
 * GetValue keeps the old value when nothing is selected.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Dialogs;

namespace UserDesign.SMGui.Common
{
    /// <summary>
    /// Drop-down for an action's Field: the fields of the table the action belongs to (its columns),
    /// found through the action's node in the XML tree.
    /// </summary>
    public class CommonActionField : ListUITypeEditor
    {
        protected override IList GetDataSource(object instance)
        {
            List<string> fields = new List<string>();
            // The empty entry comes first, so the list is never empty, even when no table is found
            // or the instance is not an IXmlObject.
            fields.Add(string.Empty);
            IXmlObject action = instance as IXmlObject;
            for (TreeNode node = action == null ? null : action.ObjectTreeNode; node != null; node = node.Parent)
            {
                CustomTreeNode customNode = node as CustomTreeNode;
                Table table = customNode == null ? null : customNode.XmlObject as Table;
                if (table == null || table.HeadNameList == null)
                {
                    continue;
                }
                foreach (HeadName headName in table.HeadNameList)
                {
                    // Blank field names and repeats are skipped, so two headers sharing one field
                    // give a single entry.
                    if (!string.IsNullOrEmpty(headName.Field) && !fields.Contains(headName.Field)) fields.Add(headName.Field);
                }
                // Only the nearest table counts: the walk stops there even if it added no fields.
                break;
            }
            return fields;
        }

        protected override object GetValue(object currentValue, ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.EventIDListControl selectionControl)
        {
            return selectionControl.SelectedItem != null ? selectionControl.Text : currentValue;
        }
    }
}
