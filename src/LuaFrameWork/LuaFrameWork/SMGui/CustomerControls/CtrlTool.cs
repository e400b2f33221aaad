/*
 * Creates an image control for an event condition and attaches it to the first kind of host the
 * condition names. Tab pages are tried first, then group boxes, then panels; only if none of these
 * has both a non-empty name and a non-empty list does the control go straight to the container. If
 * the chosen branch finds no matching host, the control is returned without a parent. When several
 * hosts match, each Add moves the control, so the last match keeps it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.CustomerControls;

namespace LuaFrameWork.SMGui.CustomerControls
{
    public class CtrlTool
    {
        #region 创建控件
        /// <summary>
        /// 创建图片控件
        /// </summary>
        public static CustomerImage CreateImageControl(EventCondition eventCondition, IControlContainer container)
        {
            CustomerImage ctl = new CustomerImage(eventCondition, container.Getguid());

            List<TabPage> tagPageList = container.GetTabPageList();
            List<GroupBox> gbList = container.GetGbList();
            List<Panel> panelList = container.GetPanelList();
            if (eventCondition.TabPageIndex != null && eventCondition.TabPageIndex != "" && tagPageList.Count > 0)
            {
                foreach (TabPage tagPage in tagPageList)
                {
                    // The key joins the page's Tag and its TabIndex with a dot, e.g. Tag "2" and
                    // TabIndex 3 give "2.3"; a page with a null Tag throws here.
                    string tabPageIndex = tagPage.Tag.ToString() + "." + Convert.ToString(tagPage.TabIndex);
                    if (tabPageIndex.Equals(eventCondition.TabPageIndex))
                    {
                        tagPage.Controls.Add(ctl);
                    }
                }
            }
            else if (eventCondition.GroupBoxName != null && eventCondition.GroupBoxName.Length > 0 && gbList.Count > 0)
            {
                foreach (GroupBox gb in gbList)
                {
                    if (gb.Tag != null)
                    {
                        string tabPageIndex = gb.Tag.ToString();
                        if (eventCondition.GroupBoxName.Equals(tabPageIndex))
                        {
                            gb.Controls.Add(ctl);
                        }
                    }
                }
            }
            else if (eventCondition.PanelName != null && eventCondition.PanelName.Length > 0 && panelList.Count > 0)
            {
                foreach (Panel panel in panelList)
                {
                    if (panel.Name == eventCondition.PanelName)
                    {
                        panel.Controls.Add(ctl);
                    }
                }
            }
            else
            {
                container.AddControl(ctl);
            }
            // Raises the control to the top of its parent's z-order so it is drawn over controls
            // already in the same host.
            ctl.BringToFront();
            return ctl;
        }
        #endregion 创建控件结束
    }
}
