/*
 * Keeps a process-wide, lock-guarded list of DTSEnvironmentInfo entries and a map from DTSSystemID
 * to user type, and answers lookups against that list. Entries come in through Add or through a
 * refresh that rebuilds the whole list from a DataTable returned by the DZH web service. In DZH
 * login mode, the static constructor starts a timer that runs this refresh on the thread pool.
 * Every lookup returns a copy of an entry, or a fresh DTSEnvironmentInfo when nothing matches, so
 * callers never hold a reference into the shared list. User types are stored in the dictionary and
 * are pushed into the list entries by UpdateUserType or during each refresh.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Timers;
using System.Data;
using log4net;

using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.BLL
{
    public class EnvironmentManager
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared list guarded by environmentLock, which every read and write in this class takes.
        /// After each refresh it is sorted by DTSSystemID, but Add appends at the end without
        /// re-sorting.
        /// </summary>
        private static List<DTSEnvironmentInfo> environmentList = new List<DTSEnvironmentInfo>();
        /// <summary>
        /// Maps DTSSystemID to user type. The class locks on the dictionary itself, and wherever
        /// both locks are held, environmentLock is taken first.
        /// </summary>
        private static Dictionary<string, string> dtsUserType = new Dictionary<string, string>();
        private static readonly object environmentLock = new object();
        private static System.Timers.Timer updateEnvironmentTimer = null;

        /// <summary>
        /// 获取用户类型的字典。

        /// </summary>
        public static Dictionary<string, string> DTSUserType
        {
            // Returns the live dictionary, not a copy. Code that changes it should lock on it the
            // way this class does, then call UpdateUserType to copy the values into the list
            // entries.
            get { return dtsUserType; }
        }

        /// <summary>
        /// 深度复制一份出来返回。

        /// </summary>
        public static List<DTSEnvironmentInfo> EnvironmentList
        {
            get
            {
                List<DTSEnvironmentInfo> ret;
                lock (environmentLock)
                {
                    // Serializing and deserializing the whole list inside the lock yields a
                    // consistent snapshot that callers can change freely without touching the
                    // shared list. The BinaryFormatter round trip needs the element type to be
                    // serializable.
                    using (MemoryStream memStream = new MemoryStream())
                    {
                        BinaryFormatter formatter = new BinaryFormatter();
                        formatter.Serialize(memStream, environmentList);
                        memStream.Position = 0;

                        ret = formatter.Deserialize(memStream) as List<DTSEnvironmentInfo>;
                    }
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the first entry in the list's current order, or a new empty entry when the list
        /// is empty. The entry is a copy (DTSEnvironmentInfo is a value type).
        /// </summary>
        public static DTSEnvironmentInfo MinEnvironment
        {
            get
            {
                DTSEnvironmentInfo env = new DTSEnvironmentInfo();

                lock (environmentLock)
                {
                    if (environmentList.Count > 0)
                    {
                        // After a refresh, index 0 holds the entry with the smallest DTSSystemID;
                        // otherwise it reflects whatever order Add and Sort left.
                        env = environmentList[0];
                    }
                }

                if (env.IsNull)
                    env = new DTSEnvironmentInfo();

                return env;
            }
        }

        /// <summary>
        /// 最小的未登录的环境
        /// </summary>
        public static DTSEnvironmentInfo FirstUnLoginEnvironment
        {
            get
            {
                DTSEnvironmentInfo env = new DTSEnvironmentInfo();

                lock (environmentLock)
                {
                    foreach (DTSEnvironmentInfo e in environmentList)
                    {
                        // Searches in list order. For example, with entries A (IsNeedLogin true)
                        // and B (false), the result is B.
                        if (!e.IsNeedLogin)
                        {
                            env = e;
                            break;
                        }
                    }
                }

                if (env.IsNull)
                    env = new DTSEnvironmentInfo();

                return env;
            }
            
        }
        /// <summary>
        /// 环境个数。

        /// </summary>
        public static int Count
        {
            get
            {
                int count = 0;
                lock (environmentLock)
                {
                    // The count is read under the lock, but the list can change as soon as this
                    // returns.
                    count = environmentList.Count;
                }

                return count;
            }
        }
        /// <summary>
        /// 定时查询环境信息，只允许在大智慧模式下使用。

        /// </summary>
        static EnvironmentManager()
        {
            // The timer exists only in DZH mode. In any other mode the field stays null and the
            // list changes only through Add, Sort and the UpdateUserType methods.
            if (GlobalVariables.LogInType == LogType.DZH)
            {
                updateEnvironmentTimer = new System.Timers.Timer();
                // 2 × 60 × 60 × 1000 = 7,200,000 ms, so a refresh runs every two hours; the first
                // one runs after a full interval, not at startup.
                updateEnvironmentTimer.Interval = 2 * 60 * 60 * 1000;
                updateEnvironmentTimer.Elapsed += new ElapsedEventHandler(updateEnvironmentTimer_Elapsed);
                updateEnvironmentTimer.Start();
            }
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread; this handler only queues the
        /// refresh.
        /// </summary>
        static void updateEnvironmentTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateEnvironmentInfo();
        }

        /// <summary>
        /// 添加环境信息

        /// </summary>
        /// <param name="environment"></param>
        public static void Add(DTSEnvironmentInfo environment)
        {
            lock (environmentLock)
            {
                // There is no duplicate check and no re-sort, so call Sort afterwards if
                // MinEnvironment must see a sorted order.
                environmentList.Add(environment);
            }
        }

        /// <summary>
        /// 排序

        /// </summary>
        public static void Sort()
        {
            lock (environmentLock)
            {
                // Uses the element type's default comparison, not the DTSSystemID delegate that
                // the refresh uses.
                environmentList.Sort();
            }
        }

        /// <summary>
        /// 根据系统编号获取环境信息。

        /// </summary>
        /// <param name="DTSSystemID"></param>
        /// <returns></returns>
        public static DTSEnvironmentInfo GetEnvironmentInfomation(string DTSSystemID)
        {
            DTSEnvironmentInfo env;
            lock (environmentLock)
            {
                // Find returns the first match, or the type's default value when there is none;
                // the IsNull test below swaps that for a newly constructed entry.
                env = environmentList.Find((x) => x.DTSSystemID == DTSSystemID);
            }

            if (env.IsNull)
            {
                env = new DTSEnvironmentInfo();
            }

            return env;
        }

        /// <summary>
        /// 根据公司编码获取环境信息。

        /// </summary>
        /// <param name="companyCode"></param>
        /// <returns></returns>
        public static DTSEnvironmentInfo GetEnvironmentInfomationWithCompanyCode(string companyCode)
        {
            DTSEnvironmentInfo env;
            lock (environmentLock)
            {
                // Same pattern keyed on CompanyCode; when several entries share a code, the first
                // in list order wins.
                env = environmentList.Find((x) => x.CompanyCode == companyCode);
            }
            if (env.IsNull)
            {
                env = new DTSEnvironmentInfo();
            }

            return env;
        }

        /// <summary>
        /// 根据服务站地址获取对接信息。

        /// </summary>
        /// <param name="WebServicesURL"></param>
        /// <returns></returns>
        public static DTSEnvironmentInfo GetEnvironmentInfomationWithWebServicesURL(string WebServicesURL)
        {
            DTSEnvironmentInfo env;
            lock (environmentLock)
            {
                // Plain, case-sensitive string equality on the stored URL, with no URI
                // normalization.
                env = environmentList.Find((x) => x.WebServicesURL == WebServicesURL);
            }

            if (env.IsNull)
            {
                env = new DTSEnvironmentInfo();
            }

            return env;
        }

        /// <summary>
        /// 根据服务站地址获取对接信息。

        /// </summary>
        /// <param name="webServicesURL"></param>
        /// <returns></returns>
        public static DTSEnvironmentInfo GetEnvironmentInfomationByWebServicesURLWithOutPort(string webServicesURL)
        {
            lock (environmentLock)
            {
                foreach (DTSEnvironmentInfo env in environmentList)
                {
                    try
                    {
                        // Entries that fail CommonFunction.IsInvalidateURL are skipped. A URI
                        // parse exception is logged and the loop moves on to the next entry.
                        if (CommonFunction.IsInvalidateURL(env.WebServicesURL))
                        {
                            Uri URI = new Uri(env.WebServicesURL);
                            if (String.Equals(URI.AbsoluteUri, webServicesURL, StringComparison.CurrentCultureIgnoreCase))
                            {
                                // Returning from inside the lock block still releases the lock.
                                return env;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
            }

            DTSEnvironmentInfo environment = new DTSEnvironmentInfo();
            return environment;
        }

        /// <summary>
        /// 更新各环境信息中的当前类型。

        /// </summary>
        public static void UpdateUserType()
        {
            lock (environmentLock)
            {
                // Holds environmentLock while taking dtsUserType. UpdateEnvironment uses the same
                // order, which keeps the two from deadlocking each other.
                for (int i = 0; i < environmentList.Count; i++)
                {
                    lock (dtsUserType)
                    {
                        if (dtsUserType.ContainsKey(environmentList[i].DTSSystemID))
                        {
                            // The indexer returns a copy of the value-type entry, so the entry is
                            // modified locally and written back whole.
                            DTSEnvironmentInfo env = environmentList[i];
                            env.UserType = dtsUserType[env.DTSSystemID];
                            environmentList[i] = env;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Re-applies the stored user type to one entry. If no entry has this ID, it returns with
        /// no change. The two locks are taken one after the other and never nested.
        /// </summary>
        public static void UpdateUserType(string dtsSystemID)
        {
            // The entry is a copy (DTSEnvironmentInfo is a value type), so the new user type is
            // stored back into the list.
            DTSEnvironmentInfo env = GetEnvironmentInfomation(dtsSystemID);
            if (env.IsNull)
                return;

            lock (dtsUserType)
            {
                if (dtsUserType.ContainsKey(env.DTSSystemID))
                {
                    env.UserType = dtsUserType[env.DTSSystemID];
                }
            }
            lock (environmentLock)
            {
                // Looks the index up again under the lock because a refresh may have rebuilt the
                // list since the copy was taken. If the entry is gone, nothing is written;
                // otherwise the whole entry, with its earlier-read fields, replaces the current
                // one.
                int i = environmentList.FindIndex((x) => x.DTSSystemID == env.DTSSystemID);
                if (i >= 0)
                    environmentList[i] = env;
            }
        }

        /// <summary>
        /// 用给定的DataTable更新环境信息列表。

        /// </summary>
        /// <param name="dt"></param>
        private static void UpdateEnvironment(DataTable dt)
        {
            if (dt == null)
                return;

            lock (environmentLock)
            {
                // Clearing and rebuilding within a single lock hold means readers never see a
                // half-built list.
                environmentList.Clear();
                foreach (DataRow dataRow in dt.Rows)
                {
                    DTSEnvironmentInfo environment = CommonFunction.GetEnvironmentInfomation(dataRow);
                    lock (dtsUserType)
                    {
                        // Re-applies user types already known, so a refresh does not drop them.
                        if (dtsUserType.ContainsKey(environment.DTSSystemID))
                        {
                            environment.UserType = dtsUserType[environment.DTSSystemID];
                        }
                    }
                    environmentList.Add(environment);
                }

                environmentList.Sort(
                    delegate(DTSEnvironmentInfo x, DTSEnvironmentInfo y)
                    {
                        // A culture-aware text comparison: for example, "10" sorts before "9".
                        return x.DTSSystemID.CompareTo(y.DTSSystemID);
                    });
            }
        }
        /// <summary>
        /// 更新可登录环境信息

        /// </summary>
        private static void UpdateEnvironmentInfo()
        {
            // Runs the web-service call on the thread pool so the timer thread returns
            // immediately.
            ThreadPool.QueueUserWorkItem(UpdateDTSEnvironmentInfo);
        }

        private static void UpdateDTSEnvironmentInfo(object obj)
        {
            DataTable dt = null;
            try
            {
                // If this call throws, the message is logged and the current list is kept
                // unchanged.
                dt = WebServices.Instance.MainInterface.GetByAvailableDZHAccount(LogInfo.DZHUserID);
            }
            catch (Exception ex)
            {
                log.Error("同步环境信息失败，具体信息如下：" + ex.Message);
                return;
            }

            if (dt == null)
            {
                log.Info("同步环境信息失败，未能获取到环境信息。");
                return;
            }

            // An empty table counts as a failure: the existing list is kept rather than cleared.
            if (dt.Rows.Count == 0)
            {
                log.Info("同步环境信息失败" + LogInfo.DZHUserID + "对应的环境列表为空，没有取到环境列表信息。");
                dt.Dispose();
                return;
            }

            UpdateEnvironment(dt);
            dt.Dispose();
        }

        /// <summary>
        /// 析构函数：释放相关对象资源
        /// </summary>
        ~EnvironmentManager()
        {
            // Finalizing any instance disposes the shared timer and empties and nulls both static
            // collections.
            if (updateEnvironmentTimer != null)
            {
                updateEnvironmentTimer.Dispose();
                updateEnvironmentTimer = null;
            }
            if (environmentList != null)
            {
                lock (environmentLock)
                {
                    environmentList.Clear();
                    environmentList = null;
                }
            }

            if (dtsUserType != null)
            {
                lock (dtsUserType)
                {
                    // Checked again after taking the lock, so the clear runs at most once.
                    if (dtsUserType != null)
                    {
                        dtsUserType.Clear();
                        dtsUserType = null;
                    }
                }
            }
        }
    }
}
