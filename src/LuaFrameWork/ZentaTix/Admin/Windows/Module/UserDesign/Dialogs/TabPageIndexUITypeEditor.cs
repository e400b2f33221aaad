/*
 * A drop-down property editor for a tab page index. It lists the indexes of the tab pages on the
 * tab control of the Lay being edited, and turns the chosen entry back into the same type as the
 * value being edited, either string or int.
 */
using System;
using System.Collections.Generic;
using UserDesign.SMGui.Common;
using System.Collections;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class TabPageIndexUITypeEditor : ListUITypeEditor
    {

        protected override object GetValue(object currentValue, EventIDListControl selectionControl)
        {
            // String values take the selected text as it is; with nothing selected, the current
            // value is kept.
            if (currentValue is string)
            {
                if (selectionControl.SelectedItem != null)
                    return selectionControl.Text;
                else
                    return currentValue;
            }
            else if (currentValue is int)
            {
                // Int values parse the selected text, or the current value when nothing is
                // selected; text that does not parse falls through to the base editor.
                int currentValueInt = 0;
                object selectedValue =  (selectionControl.SelectedItem == null ? currentValue : selectionControl.Text);
                if (int.TryParse(selectedValue.ToString(), out currentValueInt))
                {
                    return currentValueInt ;
                }
            }

            return base.GetValue(currentValue, selectionControl);
        }

        protected override IList GetDataSource(object instance)
        {
            // Indexes are listed as strings. An instance that is not a Lay, or a Lay without a sub
            // node or tab control, yields an empty list.
            List<string>  result = new List<string>();
            if (instance is Lay)
            {
                Sub node = (instance as Lay).SubNode;
                if (node != null&& node.CustomTabControl !=null)
                {
                    CustomTabControl customTabControl = node.CustomTabControl;
                    foreach (CustomTabPage o in customTabControl.TabPages)
                    {
                        result.Add(o.Index.ToString());
                    }
                }
            }
            return result;
        }
    }
}
