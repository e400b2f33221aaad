/*
 * A serializable holder for one filter string.
 */
using System;

namespace StrategyMonitor.SMGui.Common 
{
    [Serializable]
    public class ControlConfig
    {
        private string filter;//Filters条件
        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }
    }
}
