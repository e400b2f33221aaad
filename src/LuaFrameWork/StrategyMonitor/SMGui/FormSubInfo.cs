using System.Collections.Generic;
using StrategyMonitor.SMGui.CustomerControls;
using StrategyMonitor.SMGui.Common;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// What a workspace (or sub-form) has built: its subs and the panel of each splitter window,
    /// by ID.
    /// </summary>
    public class FormSubInfo
    {
        private Dictionary<string, Sub> subsInfoDic = new Dictionary<string, Sub>();
        private Dictionary<string, CustomPanel> subPanelDic = new Dictionary<string, CustomPanel>();

        public Dictionary<string, Sub> SubsInfoDic
        {
            get { return subsInfoDic; }
            set { subsInfoDic = value; }
        }

        public Dictionary<string, CustomPanel> SubPanelDic
        {
            get { return subPanelDic; }
            set { subPanelDic = value; }
        }
    }
}
