/*
 * Supplies the drop-down choices for a Sub's window ID and the value picked from them.
 * GetDataSource resolves the Sub's workspace in the XmlHandler singleton's WorkSpaceOrFormDic and
 * finds the Sub's form under it. It then walks that form's splitter frames recursively through
 * getValue, collecting the WndID of every leaf window. GetValue returns the selected text for
 * string values and defers to the base editor otherwise.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using UserDesign.SMGui.Common;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class SubIDUITypeEditor : ListUITypeEditor
    {
        #region [..重载..]
        protected override System.Collections.IList GetDataSource(object instance)
        {
            Sub sub = (Sub)instance;
            List<string> listStr = new List<string>();
            SplitterWndFrames wndSplitterWndFrames = null;
            string strWorkSpaceID = String.Empty;

            // If WorkSpaceOrFormID is itself a top-level key, it serves as the workspace ID;
            // otherwise the workspace ID is looked up from the Sub's tree node.
            if (!XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.ContainsKey(sub.WorkSpaceOrFormID))
            {
                strWorkSpaceID = XmlHandler.GetInstance4XML().GetWorkSpaceIDFromTreeNode(sub.ObjectTreeNode);
            }
            else
            {
                strWorkSpaceID = sub.WorkSpaceOrFormID;
            }
            // Both levels must exist, the workspace key and the Sub's form ID under it; otherwise
            // the list is returned empty.
            if (XmlHandler.GetInstance4XML().WorkSpaceOrFormDic.ContainsKey(strWorkSpaceID) && XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[strWorkSpaceID].ContainsKey(sub.WorkSpaceOrFormID))
            {
                wndSplitterWndFrames = XmlHandler.GetInstance4XML().WorkSpaceOrFormDic[strWorkSpaceID][sub.WorkSpaceOrFormID].SplitterWndFrames;      
            }
            else
            {
                return listStr;
            }
            foreach (SplitterWnd item in wndSplitterWndFrames.SplitterWndList)
            {
                getValue(listStr, item, instance);
            }            
            return listStr;
        }
        /// <summary>
        /// Depth-first: a window with null child frames or an empty child list is a leaf and adds
        /// its WndID; otherwise each child is visited in order. Example: A split into B (empty
        /// list) and C (null frames) adds B then C, and A itself is not added.
        /// </summary>
        private void getValue(List<string> items, SplitterWnd swf, object instance)
        {
            Sub sub = (Sub)instance;
            if (swf.SplitterWndFrames != null)
            {
                if (swf.SplitterWndFrames.SplitterWndList.Count == 0)
                {
                    items.Add(swf.WndID);
                    return;
                }
                foreach (SplitterWnd item in swf.SplitterWndFrames.SplitterWndList)
                {
                    getValue(items, item, instance);
                }               
            }
            else
            {
                items.Add(swf.WndID);
            }
        }
        protected override object GetValue(object currentValue, ZentaTix.Admin.Windows.Module.UserDesign.CutomControl.EventIDListControl selectionControl)
        {
            // For a string value, a selection returns the control's Text; with nothing selected,
            // the current value is kept.
            if (currentValue is string)
            {
                if (selectionControl.SelectedItem != null)
                {
                    return selectionControl.Text;
                }
                return currentValue;
            }
            else
            {
                return base.GetValue(currentValue, selectionControl);
            }
        }
        #endregion
    }
}
