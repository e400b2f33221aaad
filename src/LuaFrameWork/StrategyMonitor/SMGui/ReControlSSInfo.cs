/*
 * Holds the state of one restart or resubscribe cycle of a running strategy. It records the
 * callback status, how many callbacks have occurred, which forced action applies, when the start
 * was last checked, and whether the request came from the external control program. Every member
 * is a plain field behind a property that accepts any value. The class does no counting or timing
 * itself, so callers update each value.
 */
using System;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// 重新启动SS信息
    /// </summary>
    public class ReControlSSInfo
    {
        /// <summary>
        /// 重新启动回调状态
        /// </summary>
        private int m_controlSSCallBackStatus = 0;
        /// <summary>
        /// 重新启动回调次数, 每次都需要+1
        /// </summary>
        private int m_reconnectCount = 0;
        /// <summary>
        /// 强制重新启动类型, 为0表示强制重启, 为1表示强制重订阅
        /// </summary>
        private int m_EnforceType = 0;
        /// <summary>
        /// 最新检查策略启动时间
        /// </summary>
        private DateTime m_lastCheckTime = DateTime.Now;
        /// <summary>
        /// 是否是外部直接启动
        /// true: 为外部通过控制端程序直接启动; false: 为盯盘自身重启调用
        /// </summary>
        private bool m_isCalledByControlSS = false;

        /// <summary>
        /// 重新启动回调状态
        /// </summary>
        public int ControlSSCallBackStatus
        {
            get
            {
                return m_controlSSCallBackStatus;
            }
            set
            {
                m_controlSSCallBackStatus = value;
            }
        }
        /// <summary>
        /// 重新启动回调次数
        /// </summary>
        public int ReconnectCount
        {
            get
            {
                return m_reconnectCount;
            }
            // The value is stored as given, so the caller has to add the one per callback that the
            // field describes.
            set
            {
                m_reconnectCount = value;
            }
        }
        /// <summary>
        /// 强制重新启动类型
        /// </summary>
        public int EnforceType
        {
            get
            {
                return m_EnforceType;
            }
            // Any int is accepted, although only 0 and 1 have a documented meaning.
            set
            {
                m_EnforceType = value;
            }
        }
        /// <summary>
        /// 最新检查策略启动时间
        /// </summary>
        public DateTime LastCheckTime
        {
            // Until set, this returns the time at which the object was created.
            get
            {
                return m_lastCheckTime;
            }
            set
            {
                m_lastCheckTime = value;
            }
        }
        /// <summary>
        /// 是否是外部直接启动
        /// </summary>
        public bool IsCalledByControlSS
        {
            get
            {
                return m_isCalledByControlSS;
            }
            set
            {
                m_isCalledByControlSS = value;
            }
        }
    }
}
