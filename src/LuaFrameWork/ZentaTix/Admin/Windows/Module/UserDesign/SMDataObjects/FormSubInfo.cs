/*
 * Keeps the subs and panels created by hand for a form, keyed by name, so that ReleaseResource can
 * dispose all of them together when the form is done.
 */
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects
{
    public class FormSubInfo
    {
        private Dictionary<string, global::UserDesign.SMGui.Common.Sub> subsInfoDic = new Dictionary<string, global::UserDesign.SMGui.Common.Sub>();
        public Dictionary<string, global::UserDesign.SMGui.Common.Sub> SubsInfoDic
        {
            get { return subsInfoDic; }
            set { subsInfoDic = value; }
        }

        private Dictionary<string, CustomPanel> subPanelDic = new Dictionary<string, CustomPanel>();
        public Dictionary<string, CustomPanel> SubPanelDic
        {
            get { return subPanelDic; }
            set { subPanelDic = value; }
        }

        /// <summary>
        /// 释放手工创建并添加到窗体上的订阅的对象资源.
        /// </summary>
        public void ReleaseResource()
        {
            // A null SubsInfoDic returns before any panel is visited. Neither dictionary is
            // cleared, so a second call disposes the subs again.
            if (SubsInfoDic == null) return;
            foreach (global::UserDesign.SMGui.Common.Sub subInfo in SubsInfoDic.Values)
            {
                if (subInfo != null)
                {
                    subInfo.Dispose();
                }
            }
            foreach (CustomPanel subPanel in SubPanelDic.Values)
            {
                // Panels already disposed are skipped.
                if (subPanel != null && !subPanel.IsDisposed)
                {
                    subPanel.Dispose();
                }
            }
        }
    }
}
