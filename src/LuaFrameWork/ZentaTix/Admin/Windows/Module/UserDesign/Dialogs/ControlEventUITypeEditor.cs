/*
 * Supplies a property-editor drop-down whose choices are the event keys that the XmlHandler
 * singleton holds for its current workspace, and decides what value the edited property receives.
 */
using UserDesign.SMGui.Common;
using System.Collections.Generic;
using System.Collections;
using ZentaTix.Admin.Windows.Module.UserDesign.CutomControl;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    /// <summary>
    /// 控件事件Id
    /// </summary>
    public class ControlEventUITypeEditor : ListUITypeEditor
    {
        protected override System.Collections.IList GetDataSource(object instance) {
            List<string> result = new List<string>();
            // The lookup uses CurrentWorkSpaceID as the key, so only that workspace's events are
            // offered.
            foreach (string item in XmlHandler.GetInstance4XML().ControlEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].Keys) {
                result.Add(item);
            }
            return result;
        }

        protected override object GetValue(object currentValue, EventIDListControl selectionControl) {
            // For a string property, an empty selection keeps the old value, while a selection
            // returns the list control's text.
            if (currentValue is string) {
                if (selectionControl.SelectedItem != null) {
                    return selectionControl.Text;
                } else {
                    return currentValue;
                }
            } else {
                return base.GetValue(currentValue, selectionControl);
            }
        }
    }
}
