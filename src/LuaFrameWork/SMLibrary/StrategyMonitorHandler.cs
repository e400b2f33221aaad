using System;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SMGui;
using SMLibrary.SMGui.CustomerControls;

namespace SMLibrary
{
    /// <summary>
    /// The entry to the strategy monitor for the programs that host it (the control bar, scripts,
    /// the strategy wizard): opens a monitor window for a strategy, by its start parameters
    /// (-P/-S/-V/... as text) or by a run description, and draws a layout as a preview.
    /// </summary>
    public class StrategyMonitorHandler
    {
        private static StrategyMonitorHandler instance;
        private static readonly object thisLock = new object();

        private StrategyMonitorHandler()
        {
        }

        public static StrategyMonitorHandler GetInstance()
        {
            lock (thisLock)
            {
                if (instance == null)
                {
                    instance = new StrategyMonitorHandler();
                }
            }
            return instance;
        }

        public MainForm RunStrategyMonitor(string parameters)
        {
            return BaseForm.GetInstance().ShowMainForm(parameters, null);
        }

        /// <summary>
        /// Opens a monitor for the run description; smFormShown is told when its window is shown.
        /// </summary>
        public MainForm RunStrategyMonitor(StrategyRunParam parameters, EventHandler smFormShown)
        {
            return BaseForm.GetInstance().ShowMainForm(parameters, smFormShown);
        }

        /// <summary>
        /// Draws the layout XML in the panel (a new one when none is given).
        /// </summary>
        public void GetPreViewPanel(string xmlContent, ref PreViewPanel preViewPanel)
        {
            if (preViewPanel == null)
            {
                preViewPanel = new PreViewPanel();
            }
            preViewPanel.loadFromXml(xmlContent);
        }
    }
}
