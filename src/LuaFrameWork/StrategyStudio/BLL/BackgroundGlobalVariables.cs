/*
 * Caches per-environment backend settings and the current user's type, filling them on thread-pool
 * threads. RefreshGlobalVariables and RefreshEnvironmentGlobalVariable queue GetGlobalVariables,
 * which makes two queries through the environment's web service client. The first reads the global
 * variable table into encryptTypes, keyed by DTSSystemID. The second reads the user's type into
 * EnvironmentManager.DTSUserType. GetEncryptType and IsCheckPSVPassword read only the cache and
 * return GlobalVariableTable.Empty's values until a refresh has stored that system ID. Each
 * dictionary is locked on itself for every access in this class.
 */
using System;
using System.Collections.Generic;
using StrategyStudio.Common;
using System.Threading;
using System.Data;
using log4net;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.BLL
{
    public static class BackgroundGlobalVariables
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The cache must exist before any member runs, because both the reads and the writes lock
        /// on this dictionary and lock throws on a null object.
        /// </summary>
        static BackgroundGlobalVariables()
        {
            encryptTypes = new Dictionary<string, StrategyStudio.Model.GlobalVariableTable>();
        }

        /// <summary>
        /// Has the WaitCallback shape that ThreadPool.QueueUserWorkItem needs, and expects the
        /// queued state to be a DTSEnvironmentInfo.
        /// </summary>
        private static void GetGlobalVariables(object environmentObj)
        {
            DTSEnvironmentInfo environment = (DTSEnvironmentInfo)environmentObj;
            GetGlobalVariables(environment);
        }
        public static void GetGlobalVariables(DTSEnvironmentInfo environment)
        {
            // Returns before the try, so neither cache is touched and the finally block, including
            // UpdateUserType, does not run.
            if (environment.IsNull)
            {
                return;
            }
            DataTable dt = null;
            try
            {
                // Going through the indexer registers a client for an unknown URL first, and
                // corrects the request header's user ID before the call.
                StrategyStudio.WebServicesInterface.Result res = StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL].QueryCommonTableSyncDBLib(StrategyStudio.Common.SQLSentence.QueryGbolalVariableTable, "_GlobalVariableTable");
                if (!res.Success)
                {
                    log.ErrorFormat("获取环境{0}对应的后台全局配置表数据失败，WebServices返回false.", environment);
                    return;
                }
                dt = StrategyStudio.Common.CommonFunction.DeserializeDataTable(res.StrData);

                // Starting from Empty means a variable missing from the table keeps Empty's value.
                // Only the first matching row counts for each name.
                StrategyStudio.Model.GlobalVariableTable variable = StrategyStudio.Model.GlobalVariableTable.Empty;
                DataRow[] rows = dt.Select("VariableName='EncryptMethod'");
                if (rows.Length > 0)
                {
                    variable.EncryptMethod = rows[0]["VariableValue"].ToString().Trim();
                }
                rows = dt.Select("VariableName='IsCheckPSVPassword'");
                if (rows.Length > 0)
                {
                    // Only the exact trimmed text "1" turns the check on. A value such as "true"
                    // or "2" gives false.
                    variable.IsCheckPSVPassword = rows[0]["VariableValue"].ToString().Trim() == "1";  
                }
                // The settings are stored before the user-type query, so a later failure in that
                // query still leaves them cached.
                lock (encryptTypes)
                {
                    if (!encryptTypes.ContainsKey(environment.DTSSystemID))
                    {
                        encryptTypes.Add(environment.DTSSystemID, variable);
                    }
                    else
                    {
                        encryptTypes[environment.DTSSystemID] = variable;
                    }
                }


                // Doubling single quotes keeps the ID inside the quoted SQL literal, so a'b
                // becomes a''b. A null user ID is sent as an empty string.
                string escapedUserID = (environment.DTSUserID ?? string.Empty).Replace("'", "''");
                res = StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL].QueryCommonTableSyncDBLib(string.Format(StrategyStudio.Common.SQLSentence.QueryDTSUserType, escapedUserID), "_UserTable");
                // Each failure path stores an empty user type rather than leaving the value from
                // an earlier refresh.
                if (!res.Success)
                {
                    log.ErrorFormat("获取环境{0}下用户类型失败，WebServices返回false.", environment);
                    lock (EnvironmentManager.DTSUserType)
                    {
                        if (EnvironmentManager.DTSUserType.ContainsKey(environment.DTSSystemID))
                        {
                            EnvironmentManager.DTSUserType[environment.DTSSystemID] = string.Empty;
                        }
                        else
                        {
                            EnvironmentManager.DTSUserType.Add(environment.DTSSystemID, string.Empty);
                        }
                    }
                    return;
                }
                dt = StrategyStudio.Common.CommonFunction.DeserializeDataTable(res.StrData);
                if (dt == null || dt.Rows.Count == 0)
                {
                    log.ErrorFormat("未获取环境{0}下用户类型.", environment);
                    lock (EnvironmentManager.DTSUserType)
                    {
                        if (EnvironmentManager.DTSUserType.ContainsKey(environment.DTSSystemID))
                        {
                            EnvironmentManager.DTSUserType[environment.DTSSystemID] = string.Empty;
                        }
                        else
                        {
                            EnvironmentManager.DTSUserType.Add(environment.DTSSystemID, string.Empty);
                        }
                    }
                    return;
                }
                // Only the first row's UserType is used.
                string encryptValue = dt.Rows[0]["UserType"].ToString();
                lock (EnvironmentManager.DTSUserType)
                {
                    if (EnvironmentManager.DTSUserType.ContainsKey(environment.DTSSystemID))
                    {
                        EnvironmentManager.DTSUserType[environment.DTSSystemID] = encryptValue;
                    }
                    else
                    {
                        EnvironmentManager.DTSUserType.Add(environment.DTSSystemID, encryptValue);
                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches a null table from the first deserialization, because dt.Select
                // then throws. That path clears the user type as well.
                log.ErrorFormat("获取环境{0}对应的后台全局配置表数据失败，具体信息如下：{1}", environment, ex.Message);
                lock (EnvironmentManager.DTSUserType)
                {
                    if (EnvironmentManager.DTSUserType.ContainsKey(environment.DTSSystemID))
                    {
                        EnvironmentManager.DTSUserType[environment.DTSSystemID] = string.Empty;
                    }
                    else
                    {
                        EnvironmentManager.DTSUserType.Add(environment.DTSSystemID, string.Empty);
                    }
                }
            }
            finally
            {
                // dt holds whichever table was deserialized last, so disposing it here covers
                // every return path inside the try.
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
                // Runs on every path that enters the try. When the first query returns Success
                // false, DTSUserType has not been written and keeps its previous value.
                EnvironmentManager.UpdateUserType(environment.DTSSystemID);
            }
        }
        /// <summary>
        /// Maps DTSSystemID to that system's settings and is shared across all queued refreshes.
        /// </summary>
        private static Dictionary<string, StrategyStudio.Model.GlobalVariableTable> encryptTypes;

        /// <summary>
        /// Returns Empty when no refresh has stored this system ID yet.
        /// </summary>
        private static StrategyStudio.Model.GlobalVariableTable GetEnvironmentGlobalVariable(DTSEnvironmentInfo environment)
        {
            lock (encryptTypes)
            {
                if (encryptTypes.ContainsKey(environment.DTSSystemID))
                {
                    return encryptTypes[environment.DTSSystemID];
                }
            }
            return StrategyStudio.Model.GlobalVariableTable.Empty;
        }
        public static string GetEncryptType(DTSEnvironmentInfo environment)
        {
            return GetEnvironmentGlobalVariable(environment).EncryptMethod;
        }
        public static bool IsCheckPSVPassword(DTSEnvironmentInfo environment)
        {
            return GetEnvironmentGlobalVariable(environment).IsCheckPSVPassword;
        }

        /// <summary>
        /// Only queues work, so this returns before any data arrives. Values read right after the
        /// call may still be the old ones or Empty.
        /// </summary>
        public static void RefreshGlobalVariables()
        {
            foreach (var variable in EnvironmentManager.EnvironmentList)
            {
                RefreshEnvironmentGlobalVariable(variable);
            }
        }
        public static void RefreshEnvironmentGlobalVariable(DTSEnvironmentInfo environment)
        {
            // The result is not awaited. Errors are only logged inside GetGlobalVariables.
            ThreadPool.QueueUserWorkItem(GetGlobalVariables, environment);
        }
    }
}
