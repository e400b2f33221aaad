/*
 * Applies a tree of checked nodes to the panels and tab pages of forms in a dialog workspace, with
 * each node named by a dotted key of the form "form.panel" or "form.panel.tabIndex".
 * GetTreeViewNode and GetShowTreeViewNode walk a tree recursively and fill a dictionary that maps
 * each key to its node. SetPanelVisible reads that dictionary and copies each node's Checked state
 * onto the matching panel or tab page. SetPanelStyle walks the tree itself and sets each panel's
 * Dock from its SplitterInfo. Both setters act only when BaseForm returns a system data handler
 * for the guid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// 处理卡片显示、是否显示、显示风格等的工具类
    /// </summary>
    public class CalSubVisibleHandler
    {
        #region 
        /// <summary>
        /// 设置两种情况的卡片是否显示
        /// 兼容之前的设置
        /// </summary>
        public void SetPanelVisible(Dictionary<string, TreeNode> visibleSettingDic, string guid)
        {
            // The handler is used only as a gate: a null result means nothing is changed.
            SystemDataHanlder tmpShandle = BaseForm.GetSystemDataHandler(guid);
            if (tmpShandle!=null)
            {
                if (visibleSettingDic != null && visibleSettingDic.Count > 0)
                {
                    foreach (string key in visibleSettingDic.Keys)
                    {
                        // A key that splits into one part, or into more than three, matches
                        // neither branch and is skipped.
                        string[] keyStrArray = key.Split('.');
                        if (keyStrArray.Length > 0)
                        {
                            if (keyStrArray.Length == 2)
                            {
                                string formName = keyStrArray[0];
                                string panelName = keyStrArray[1];

                                // The form name must be a key of AllFormSubInfoDic, because the
                                // indexer is used directly rather than a guarded lookup.
                                FormSubInfo fsi = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[formName];
                                Dictionary<string, CustomPanel> tmpSubPanelDic = fsi.SubPanelDic;
                                Dictionary<string, Sub> tmpSubsInfoDic = fsi.SubsInfoDic;



                                // A panel name that is unknown for the form is ignored. Otherwise
                                // Visible follows the node's Checked state.
                                if (tmpSubPanelDic.ContainsKey(panelName))
                                {
                                    tmpSubPanelDic[panelName].Visible = visibleSettingDic[key].Checked;
                                }
                            }
                            else if (keyStrArray.Length == 3)
                            {
                                string formName = keyStrArray[0];
                                string panelName = keyStrArray[1];
                                // The third part is a tab index, for example "Main.Orders.2" for
                                // tab 2 in panel Orders of form Main.
                                string tabIndexStr = keyStrArray[2];

                                FormSubInfo fsi = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[formName];
                                Dictionary<string, CustomPanel> tmpSubPanelDic = fsi.SubPanelDic;
                                Dictionary<string, Sub> tmpSubsInfoDic = fsi.SubsInfoDic;

                                if (tmpSubPanelDic.ContainsKey(panelName))
                                {
                                    if (tmpSubPanelDic[panelName] != null)
                                    {
                                        CustomPanel cp = tmpSubPanelDic[panelName];
                                        if (cp.Controls != null && cp.Controls.Count > 0)
                                        {
                                            // Every DTSTabControl directly inside the panel
                                            // gets the same tab index applied.
                                            foreach (Control c in cp.Controls)
                                            {
                                                if (c is DTSTabControl)
                                                {
                                                    DTSTabControl ralmedexTabControl = c as DTSTabControl;
                                                    // A non-numeric third part leaves the tab controls
                                                    // untouched.
                                                    if (DTSTools.IsNumber(tabIndexStr))
                                                    {
                                                        int tabIndex = DTSTools.ConvertToInt(tabIndexStr, -1);
                                                        if (visibleSettingDic[key].Checked)
                                                        {
                                                            // A page is shown only if it is currently listed as
                                                            // hidden, and at 87 hidden only if it is not, so
                                                            // repeated calls never show or hide the same page
                                                            // twice.
                                                            if (ralmedexTabControl.HideTabPageList.Contains(tabIndex))
                                                            {
                                                                ralmedexTabControl.ShowTabPages(tabIndex);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (!ralmedexTabControl.HideTabPageList.Contains(tabIndex))
                                                            {
                                                                ralmedexTabControl.HideTabPages(tabIndex);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }


                        }



                    }
                }
            }
        }

        /// <summary>
        /// 设置处理卡片显示风格，通过Tag里面的SplitterInfo来确定DockStyle
        /// </summary>
        /// <param name="needFillflag">是否需要填充</param>
        public void SetPanelStyle(TreeNode tn, bool needFillflag, string guid)
        {

            // As in SetPanelVisible, a null handler leaves every panel's Dock unchanged.
            SystemDataHanlder tmpShandle = BaseForm.GetSystemDataHandler(guid);
            if (tmpShandle!=null)
            {
                // Children are visited from last to first, so the last child is handled first and
                // can set needFillflag before its earlier siblings are reached.
                for (int index = tn.Nodes.Count - 1; index >= 0; index--)
                {
                    TreeNode tmpTN = tn.Nodes[index];

                    //如果它有子节点那么先处理子节点
                    SetPanelStyle(tmpTN, false, guid);
                    // Every child's Tag must be a SplitterInfo, because sInfo is dereferenced
                    // without a null check.
                    SplitterInfo sInfo = tmpTN.Tag as SplitterInfo;
                    string keyStr = sInfo.NodeName;
                    if (keyStr != null)
                    {
                        string[] keyStrArray = keyStr.Split('.');
                        if (keyStrArray.Length > 0)
                        {
                            if (keyStrArray.Length == 2)
                            {
                                string formName = keyStrArray[0];
                                string panelName = keyStrArray[1];
                                FormSubInfo fsi = BaseForm.GetDialogWorkSpace(guid).AllFormSubInfoDic[formName];
                                Dictionary<string, CustomPanel> tmpSubPanelDic = fsi.SubPanelDic;
                                Dictionary<string, Sub> tmpSubsInfoDic = fsi.SubsInfoDic;



                                if (tmpSubPanelDic.ContainsKey(panelName))
                                {
                                    CustomPanel cp = tmpSubPanelDic[panelName];
                                    // The last child's Dock is not set here. If it is unchecked,
                                    // the fill duty moves to the nearest checked sibling before
                                    // it. For example, with children A, B and C where C is
                                    // unchecked and B is checked, B gets the fill style, the flag
                                    // is cleared, and A gets the ordinary style.
                                    if (index == tn.Nodes.Count - 1)
                                    {
                                        //最后一个Fill
                                        if (tmpTN.Checked == false)
                                        {
                                            needFillflag = true;
                                        }
                                    }
                                    else
                                    {
                                        // A needFillflag of true passed in by the caller also
                                        // gives the fill style to the nearest checked sibling
                                        // before the last child, even when that last child is
                                        // checked.
                                        if (tmpTN.Checked && needFillflag == true)
                                        {
                                            // The parent's Tag must also be a SplitterInfo,
                                            // because its Orientation is passed to getPanelStyle
                                            // along with whether this panel should fill.
                                            cp.Dock = (tmpTN.Tag as SplitterInfo).getPanelStyle((tmpTN.Parent.Tag as SplitterInfo).Orientation, true);
                                            needFillflag = false;
                                        }
                                        else
                                        {
                                            cp.Dock = (tmpTN.Tag as SplitterInfo).getPanelStyle((tmpTN.Parent.Tag as SplitterInfo).Orientation, false);
                                        }
                                    }

                                }
                            }

                        }
                    }



                }
            }
        }
        #endregion
        #region 获取treeviewnode和卡片的显示状态，是否显示
        /// <summary>
        /// Collects nodes by SplitterInfo.NodeName. Recursion stops at any node whose Tag is not a
        /// SplitterInfo, so that node's whole subtree is left out.
        /// </summary>
        public void GetTreeViewNode(TreeNode tn, Dictionary<string, TreeNode> visibleSettingDic)
        {
            if (tn != null && tn.Tag != null && tn.Tag is SplitterInfo)
            {
                SplitterInfo sInfo = tn.Tag as SplitterInfo;
                // If two nodes share a NodeName, the one visited later replaces the earlier entry.
                visibleSettingDic[sInfo.NodeName] = tn;

                foreach (TreeNode tmpTN in tn.Nodes)
                {
                    GetTreeViewNode(tmpTN, visibleSettingDic);
                }
            }
        }

        /// <summary>
        /// Collects nodes keyed by their Tag's ToString(). Any non-null Tag is accepted, and only a
        /// null Tag stops the descent into a subtree.
        /// </summary>
        public void GetShowTreeViewNode(TreeNode tn, Dictionary<string, TreeNode> visibleSettingDic)
        {
            if (tn != null && tn.Tag != null)
            {
                string keyStr = tn.Tag.ToString();
                // Duplicate keys keep the node visited last, which is the deeper or later sibling
                // in pre-order.
                visibleSettingDic[keyStr] = tn;
                foreach (TreeNode tmpTN in tn.Nodes)
                {
                    GetShowTreeViewNode(tmpTN, visibleSettingDic);
                }
            }
        }
        #endregion
    }
}
