/*
 * Queues ISSStatusListener status callbacks and passes them to a Lua function on the status
 * dialog's UI thread. The file also declares the delegate types used by LuaTools.
 * OnSSStatusCallBack wraps each callback's values in a StatusInfo, enqueues it under a lock on
 * m_StatusInfoQueue, and posts DealWithSSStatusInfo to the dialog form with BeginInvoke.
 * DealWithSSStatusInfo runs on the form's thread, drains the whole queue under the same lock, and
 * calls callBackFunctionName once per item. The queue is the state shared between the calling
 * thread and the UI thread.
 */
using System;

using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;

namespace SMLibrary.SMGui.Utils
{
    public partial class LuaTools
    {
        public partial class SSStatusListener : StrategyMonitor.Server.ISSStatusListener
        {
            /// <summary>
            /// Holds one queued callback. Its fields stay at empty strings, status -1 and a zero
            /// handle until OnSSStatusCallBack fills them.
            /// </summary>
            public class StatusInfo
            {
                private string m_portfolioID = string.Empty;
                public string PortfolioID
                {
                    get { return m_portfolioID; }
                    set { m_portfolioID = value; }
                }

                private string m_strategyID = string.Empty;
                public string StrategyID
                {
                    get { return m_strategyID; }
                    set { m_strategyID = value; }
                }

                private string m_versionID = string.Empty;
                public string VersionID
                {
                    get { return m_versionID; }
                    set { m_versionID = value; }
                }

                private int m_status = -1;
                public int Status
                {
                    get { return m_status; }
                    set { m_status = value; }
                }

                /// <summary>
                /// Stored with the item but not among the values passed on to Lua.
                /// </summary>
                private IntPtr m_client = IntPtr.Zero;
                public IntPtr Client
                {
                    get { return m_client; }
                    set { m_client = value; }
                }
            }

            private delegate void SSStatusDelegate();

            public void OnSSStatusCallBack(string portfolioID, string strategyID, string versionID, int status, IntPtr client)
            {
                // Built on the first callback and reused for every later post.
                if (m_SSStatusDelegate == null)
                {
                    m_SSStatusDelegate = new SSStatusDelegate(DealWithSSStatusInfo);
                }

                // Enqueuing takes the same lock as the drain. A callback that arrives during a
                // drain waits until the whole drain, Lua calls included, has finished.
                lock (m_StatusInfoQueue)
                {
                    StatusInfo statusInfo = new StatusInfo();
                    statusInfo.PortfolioID = portfolioID;
                    statusInfo.StrategyID = strategyID;
                    statusInfo.VersionID = versionID;
                    statusInfo.Status = status;
                    statusInfo.Client = client;

                    m_StatusInfoQueue.Enqueue(statusInfo);
                }

                // If the workspace, its form or the form's handle is missing, nothing is posted.
                // The item stays queued and is handled when a later callback finds the form ready.
                if (BaseForm.GetDialogWorkSpace(guid_Status) != null && BaseForm.GetDialogWorkSpace(guid_Status).FormInstance != null && BaseForm.GetDialogWorkSpace(guid_Status).FormInstance.IsHandleCreated)
                {
                    // BeginInvoke returns without waiting. Each callback posts one drain, but the
                    // first drain to run empties the queue. For example, three callbacks queued
                    // before the UI thread runs make three posts: the first drain handles all
                    // three items, and the other two find Count at 0 and return.
                    BaseForm.GetDialogWorkSpace(guid_Status).FormInstance.BeginInvoke(m_SSStatusDelegate);
                }
            }

            /// <summary>
            /// Runs on the status form's thread through the delegate posted by OnSSStatusCallBack.
            /// </summary>
            private void DealWithSSStatusInfo()
            {
                lock (m_StatusInfoQueue)
                {
                    while (m_StatusInfoQueue.Count > 0)
                    {
                        StatusInfo statusInfo = m_StatusInfoQueue.Dequeue();
                        // This sits outside the try, before the null check below, so it reads
                        // the workspace and its tools only where they exist: a missing one skips
                        // this item and the drain goes on.
                        BaseForm.GetDialogWorkSpace(guid_Status)?.LuaTools?.GetLuaVM();
                        try
                        {
                            if (BaseForm.GetDialogWorkSpace(guid_Status) != null && BaseForm.GetDialogWorkSpace(guid_Status).LuaTools != null)
                            {
                                // The Lua function gets four arguments in this order: portfolio,
                                // strategy, version, status.
                                object[] objs = new object[] { statusInfo.PortfolioID, statusInfo.StrategyID, statusInfo.VersionID, statusInfo.Status };
                                SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                                BaseForm.GetDialogWorkSpace(guid_Status).LuaTools.ExecuteFunction(callBackFunctionName, objs);
                                SMExceptionLog.LogAccordingByConfig(string.Format("LuaFunction :{0} complete", callBackFunctionName));
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors are logged per item and the while loop goes on, so one
                            // failing Lua call does not drop the rest of the queue.
                            this.log.Error(ex);
                            SMExceptionLog.LogAccordingByConfig(string.Format("LuaTools.Lua.GetFunction :{0}", callBackFunctionName));
                            SMExceptionLog.RecordDTSClientExceptionLog(this.GetType().Name, ex);                        
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Test0 to Test10 each return a string and take as many string parameters as their number,
        /// from none up to ten.
        /// </summary>
        private delegate string Test0();

        private delegate string Test1(string strParam);

        private delegate string Test2(string strParam, string strParam1);

        private delegate string Test3(string strParam, string strParam1, string strParam2);

        private delegate string Test4(string strParam, string strParam1, string strParam2, string strParam3);

        private delegate string Test5(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4);

        private delegate string Test6(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4, string strParam5);

        private delegate string Test7(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4, string strParam5, string strParam6);

        private delegate string Test8(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4, string strParam5, string strParam6, string strParam7);

        private delegate string Test9(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4, string strParam5, string strParam6, string strParam7, string strParam8);

        private delegate string Test10(string strParam, string strParam1, string strParam2,
            string strParam3, string strParam4, string strParam5, string strParam6, string strParam7, string strParam8, string strParam9);

        /// <summary>
        /// These delegates take a target or table scope string first, apart from the key-first and
        /// issue-code-first ones below.
        /// </summary>
        private delegate void ShowTabPageByIndexDelegate(string targetScope, int index);

        private delegate void SetTabPageTitleByIndexDelegate(string targetScope, int index, string title);

        private delegate void CloseParentFormDelegate(string targetScope);

        private delegate void SetValueToTreeNodeDelegate(string tableScope, string position,
            string property, string value);

        private delegate bool SetValueOfGraphByKeyDelegate(string key, string targetScope, string value);

        private delegate void SetValueToTableDelegate(string tableScope, string position, string property, object value);

        private delegate void SetSpinByPriceTickDelegate(string issueCode, string targetScope);

        private delegate void SetSpinByIssueMasterDelegate(string issueCode, string targetScope);

        /// <summary>
        /// Same parameters as SetValueToTableDelegate, plus a trailing uniqueKeyCode string.
        /// </summary>
        private delegate void SetValueToTableByWSIDDelegate(string tableScope, string position, string property, object value, string uniqueKeyCode);

        private delegate bool SetPropertyByFlagDelegate(string targetScope, string property, string value, int flag);

        private delegate bool SetMenuPropertyByFlagDelegate(string targetScope, string menuName, string property, string value, int flag);

        private delegate bool SetPropertyByWSIDDelegate(string targetScope, string property, string value, string uniqueKeyCode);
        

        private delegate void GraphDelegate(object obj);

        /// <summary>
        /// One of the two public delegates in this list, so code outside LuaTools can name this
        /// type.
        /// </summary>
        public delegate bool SetValueOfGraphDelegate(string targetScope, string value);

        private delegate void SetParentFormPropertyByFlagDelegate(string targetScope, string property, string value, int flag);

        private delegate void MainFormDelegate();

        private delegate void DoFunctionDelegate(object obj);

        /// <summary>
        /// Because of params, callers can pass the function's arguments as separate values or as
        /// one array. The result is an object array.
        /// </summary>
        private delegate object[] ExecuteFunctionDelegate(string function, bool showMsgBox, params object[] args);

        /// <summary>
        /// The other public delegate. It has the same menu parameters as
        /// SetMenuPropertyByFlagDelegate, but takes a uniqueKeyCode string in place of the int
        /// flag.
        /// </summary>
        public delegate bool SetMenuPropertyByWSIDDelegate(string targetScope, string menuName, string property, string value, string uniqueKeyCode);
    }
}
