/*
 * Offers the out-event names of the current workspace as a selection list and maps the chosen name
 * back onto the edited value. GetDataSource copies the keys of the workspace's out-event table.
 * GetValue returns the chosen text for a string value; for a BtnOutEvent it copies the matching
 * event's fields into that same object and then defers to the base editor.
 */
using System.Collections.Generic;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class OutEventUITypeEditor : ListUITypeEditor 
    {
        protected override object GetValue(object currentValue, ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.EventIDListControl selectionControl)
        {
            if (currentValue is string)
            {
                // Without a selection the string comes back unchanged, and this branch never
                // consults the base editor.
                if (selectionControl.SelectedItem != null)
                {
                    return selectionControl.Text;
                }
                else
                {
                    return currentValue;
                }
            }
            else if (currentValue is ZentaTix.Admin.Windows.Module.UserDesign.Controls.BtnOutEvent)
            {
                if (selectionControl.SelectedItem != null)
                {
                    // The selected text is the key into the same table GetDataSource listed, and
                    // the BtnOutEvent passed in is changed in place.
                    IOEvent io = XmlHandler.GetInstance4XML().OutEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID][selectionControl.Text];
                    ZentaTix.Admin.Windows.Module.UserDesign.Controls.BtnOutEvent outEvent = (ZentaTix.Admin.Windows.Module.UserDesign.Controls.BtnOutEvent)currentValue;
                    outEvent.Name = io.Name;
                    outEvent.PortfolioID = io.PortfolioID;
                    outEvent.StrategyID = io.StrategyID;
                    outEvent.VersionID = io.VersionID;
                    outEvent.EventID = io.EventID;
                    outEvent.FieldMap = io.FieldMap;
                }
            }
            return base.GetValue(currentValue, selectionControl);
        }
        protected override System.Collections.IList GetDataSource(object instance)
        {
            List<string> outList = new List<string>();
            foreach (string str in XmlHandler.GetInstance4XML().OutEventList[XmlHandler.GetInstance4XML().CurrentWorkSpaceID].Keys)
            {
                outList.Add(str);
            }
            return outList;
        }
    }
}
