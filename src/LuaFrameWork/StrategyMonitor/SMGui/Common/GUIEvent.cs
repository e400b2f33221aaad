/*
 * Serializable settings for one event dialog: its name, event ID, description, dialog size, OK and
 * Cancel button properties, a vkKey string and a GUI condition.
 */
using System;

namespace StrategyMonitor.SMGui.Common
{
    /// <summary>
    /// 事件界面参数设置
    /// </summary>
    [Serializable]
    public class GUIEvent
    {
        /// <summary>
        /// String settings start empty, so readers see null only if a caller assigns it.
        /// </summary>
        private string name = string.Empty;
        private string eventID = string.Empty;

        private string describ = string.Empty;

        /// <summary>
        /// The object settings have no default and stay null until assigned, so readers must check
        /// them before use.
        /// </summary>
        private InEventDlgSize inEventDlgSize;
        private CommonProperty okButton;
        private CommonProperty cancelButton;
        private string vkKey = string.Empty;

        /// <summary>
        /// Also null until it is assigned.
        /// </summary>
        private GUICondition guiCondition;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string EventID
        {
            get { return eventID; }
            set { eventID = value; }
        }

        public string Describ
        {
            get { return describ; }
            set { describ = value; }
        }

        public InEventDlgSize InEventDlgSize
        {
            get { return inEventDlgSize; }
            set { inEventDlgSize = value; }
        }

        public CommonProperty OkButton
        {
            get { return okButton; }
            set { okButton = value; }
        }

        public CommonProperty CancelButton
        {
            get { return cancelButton; }
            set { cancelButton = value; }
        }

        public string VkKey
        {
            get { return vkKey; }
            set { vkKey = value; }
        }

        public GUICondition GuiCondition
        {
            get { return guiCondition; }
            set { guiCondition = value; }
        }
    }
}
