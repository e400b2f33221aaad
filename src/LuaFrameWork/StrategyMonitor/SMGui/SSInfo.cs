/*
 * Tracks the currently running strategy service: its current and previous status, a restart
 * counter, whether to beep, the session handle and the list of request events to resend. The only
 * logic is in the SsStatus setter, which adds one to IsRestartIndex each time the status changes
 * to 1. The counter therefore records how many times the service entered the started state. The
 * nested RequestEventInfo holds one event request and whether it has been sent.
 */
using System;
using System.Collections.Generic;

namespace StrategyMonitor.SMGui
{
    /// <summary>
    /// 记录当前运行的SS信息
    /// </summary>
    public class SSInfo
    {
        /// <summary>
        /// 当前运行的SS状态
        /// </summary>
        private int ssStatus = 0;
        /// <summary>
        /// 上一次SS状态
        /// </summary>
        private int lastSSStatus = 0;
        /// <summary>
        /// 是否被手动重启，用于确定重订阅的消息是否需要发送给盯盘
        /// </summary>
        private int isRestartIndex = 0;
        /// <summary>
        /// 当前运行SS状态
        /// 状态变为1(已启动)时重启计数加1
        /// </summary>
        public int SsStatus
        {
            get { return ssStatus; }
            set 
            {
                // The new value is compared with the old one before it is overwritten, so only a
                // change into 1 counts. Going from 0 to 1 adds one, setting 1 again adds nothing,
                // and going from 1 to 2 and back to 1 adds one more.
                if (ssStatus != value && value == 1)
                {
                    isRestartIndex++;
                }
                ssStatus = value; 
            }
        }
        /// <summary>
        /// 上一次运行的SS状态
        /// </summary>
        public int LastSSStatus
        {
            get { return lastSSStatus; }
            // The SsStatus setter does not update this, so callers must copy the old status here
            // themselves.
            set { lastSSStatus = value; }
        }
        public int IsRestartIndex
        {
            get { return isRestartIndex; }
            // The public setter lets callers reset or change the counter independently of
            // SsStatus.
            set { isRestartIndex = value; }
        }

        /// <summary>
        /// 是否Beep
        /// </summary>
        private bool isBeep = true;
        /// <summary>
        /// 是否Beep
        /// </summary>
        public bool IsBeep 
        {
            get { return isBeep; }
            set { isBeep = value; } 
        }

        /// <summary>
        /// 请求事件信息
        /// </summary>
        private List<RequestEventInfo> requestEventInfoList = new List<RequestEventInfo>();
        /// <summary>
        /// 请求事件信息
        /// 当指标连接时，重新发送请求事件
        /// </summary>
        public List<RequestEventInfo> RequestEventInfoList
        {
            get { return requestEventInfoList; }
            // The list starts empty and non-null, but a caller may replace it with any list,
            // including null.
            set { requestEventInfoList = value; }
        }

        /// <summary>
        /// SS会话句柄
        /// 用于记录当前SS会话句柄
        /// 防止当重新加载时会话同步异常
        /// </summary>
        private IntPtr ssSession = IntPtr.Zero;
        /// <summary>
        /// SS会话句柄
        /// 用于记录当前SS会话句柄
        /// 防止当重新加载时会话同步异常
        /// </summary>
        public IntPtr SsSession
        {
            get { return ssSession; }
            // This is IntPtr.Zero until a session handle is stored.
            set { ssSession = value; }
        }

        /// <summary>
        /// 请求事件信息
        /// 请求ID默认为int.MinValue
        /// </summary>
        public class RequestEventInfo
        {
            /// <summary>
            /// Starts as empty rather than null, so string comparisons on a new instance need no
            /// null checks.
            /// </summary>
            private string eventID = string.Empty;
            private string condition = string.Empty;
            private int requestID = -2147483648;
            private bool isSendRequest = false;
            private bool isDonetStock = false;
            /// <summary>
            /// 请求事件ID
            /// </summary>
            public string EventID
            {
                set { eventID = value; }
                get { return eventID; }
            }
            /// <summary>
            /// 发送请求的条件
            /// </summary>
            public string Condition 
            {
                set { condition = value; }
                get { return condition; } 
            }
            /// <summary>
            /// 请求ID
            /// </summary>
            public int RequestID
            {
                set { requestID = value; }
                get { return requestID; }
            }
            /// <summary>
            /// 是否发送请求
            /// </summary>
            public bool IsSendRequest
            {
                set { isSendRequest = value; }
                get { return isSendRequest; }
            }
            /// <summary>
            /// 是否为大智慧EVENTID
            /// </summary>
            public bool IsDonetStock
            {
                set { isDonetStock = value; }
                get { return isDonetStock; }
            }
        }
    }
}
