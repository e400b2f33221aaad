/*
 * Exposes a GUID string, lists of the tab pages, group boxes and panels it holds, and a method for
 * adding a child control.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace LuaFrameWork.SMGui.CustomerControls
{
    /// <summary>
    /// 控件容器，主要是用于递归
    /// </summary>
    public interface IControlContainer
    {
        string Getguid();
        List<TabPage> GetTabPageList();
        List<GroupBox> GetGbList();
        List<Panel> GetPanelList();
        void AddControl(Control control);
    }
}
