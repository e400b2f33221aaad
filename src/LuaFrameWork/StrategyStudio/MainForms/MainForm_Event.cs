/*
 * Runs a worker loop that takes engine start requests from a shared queue and either updates the
 * arguments of a matching VELRITOR engine that is already running or starts a new process for it.
 * Running engines are read from the VELRITORProcessInfo table on each request, and starts in
 * progress are tracked with their start time in executtingCompanyCodeDic, which the loop also
 * expires. A process is launched on the UI thread through BeginInvoke, and a separate poller sends
 * WM_COPYDATA requests every ten seconds to windows in cacheLoginVELRITORDic while any start is
 * pending. The file also parses JSON start parameters carrying type names, accepting only model,
 * collection and primitive types. It also checks whether the system strategy library needs
 * upgrading and sets the flag for submitting system strategies.
 */
using log4net;
using StrategyStudio.Common;
using StrategyStudio.CustomControls;
using StrategyStudio.LuaMaker;
using StrategyStudio.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VELRITORInfo = ObdaNor.BRIVIFENGui.VELRITORInfo;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.MainForms
{
    public partial class MainForm
    {
        /// <summary>
        /// Runs forever on a worker thread. Each pass first expires stalled starts, then handles at
        /// most one queued request. Only ThreadAbortException is caught around the whole loop.
        /// </summary>
        private void OpenVELRITORThread()
        {
            try
            {
                // One dictionary is reused for every pass. The expiry work runs on this copy, so
                // Process calls happen without holding the lock, and keys can be removed from the
                // shared dictionary while it is being enumerated.
                Dictionary<string, object> envirromentCopyDic = new Dictionary<string, object>();
                int threadWaitTime = 0;
                while (true)
                {
                    // BeginInvoke in StartVELRITOR needs the form's window handle, so until the
                    // handle exists the loop only waits in 500 ms steps.
                    if (!this.IsHandleCreated || this.IsDisposed)
                    {
                        Thread.Sleep(500);
                        continue;
                    }

                    #region clear process
                    envirromentCopyDic.Clear();
                    
                    lock (executtingCompanyCodeDic)
                    {
                        // The copy is shallow. Values are the same request dictionaries that
                        // ShowVELRITOR later writes ProcessID into, so that ID is visible here.
                        foreach (string key in executtingCompanyCodeDic.Keys)
                        {
                            envirromentCopyDic[key] = executtingCompanyCodeDic[key];
                        }
                    }
                    
                    foreach (KeyValuePair<string, object> kv in envirromentCopyDic)
                    {
                        // Every entry has a startTime, because StartVELRITOR adds it in the same
                        // lock that inserts the entry.
                        Dictionary<string, object> dic = kv.Value as Dictionary<string, object>;
                        // An entry older than startVELRITORWaitTime seconds is treated as a stalled
                        // start. For example, with a wait of 60 and a start 75 s ago,
                        // ts.TotalSeconds is 75, so its process is killed and the key is freed.
                        TimeSpan ts = DateTime.Now - (DateTime)dic["startTime"];
                        if (ts.TotalSeconds < startVELRITORWaitTime)
                        {
                            continue;
                        }
                        Dictionary<string, object> copyDic = kv.Value as Dictionary<string, object>;
                        // ProcessID is only present after ShowVELRITOR has run on the UI thread, so a
                        // timed-out entry may have no process to kill and is just removed.
                        if (copyDic.ContainsKey("ProcessID"))
                        {
                            int ProcessID = (int)copyDic["ProcessID"];
                            try
                            {
                                // GetProcessById throws when no process has that ID, for example
                                // after the engine exited. The error is logged, and the key is
                                // still removed below.
                                Process p = Process.GetProcessById(ProcessID);
                                if (p != null)
                                {
                                    log.InfoFormat("kill process processName :{0} ProcessId:{1}", p.ProcessName, p.Id);
                                    p.Kill();
                                    p.Dispose();
                                }
                            }
                            catch (Exception e)
                            {
                                log.Error(e);
                            }
                        }
                        // Once the key is removed, a later request with the same key is no longer
                        // treated as pending and can start a new engine.
                        lock (executtingCompanyCodeDic)
                        {
                            if (executtingCompanyCodeDic.ContainsKey(kv.Key))
                            {
                                executtingCompanyCodeDic.Remove(kv.Key);
                            }
                        }
                    }
                    #endregion

                    lock (smQueue.SyncRoot)
                    {
                        // Only the count is read here. The request itself is dequeued later under
                        // a second lock, after the table has been read.
                        threadWaitTime = smQueue.Count;
                    }

                    // With nothing queued, the loop sleeps 500 ms, so the expiry check above still
                    // runs about twice a second.
                    if (threadWaitTime == 0)
                    {
                        Thread.Sleep(500);
                        continue;
                    }

                    // The table is read, and stale rows are deleted, only while a request is
                    // waiting, once per pass.
                    Dictionary<string, VELRITORInfo> generationMap = GetVELRITOREnvironment();

                    Dictionary<string, object> companyCodeDic = null;
                    lock (smQueue.SyncRoot)
                    {
                        companyCodeDic = smQueue.Dequeue() as Dictionary<string, object>;
                    }
                    // A queued item that is not a dictionary is dropped.
                    if (companyCodeDic == null)
                    {
                        continue;
                    }
                    // Enqueuers must supply all six keys. ToString is called on each value.
                    string environmentKey = companyCodeDic["environmentKey"].ToString();
                    string filePath = companyCodeDic["filePath"].ToString();
                    string argument = companyCodeDic["argument"].ToString();
                    string logInfo = companyCodeDic["logInfo"].ToString();
                    string companyCode = companyCodeDic["companyCode"].ToString();
                    string dtsUserID = companyCodeDic["dtsUserID"].ToString();

                    // Keys in generationMap are "companyCode_userID", so a hit means an engine for
                    // this company and user is already running, and only its arguments are
                    // updated.
                    bool isFind = generationMap.ContainsKey(environmentKey);
                    if (!isFind)
                    {
                        // Second check: a start for this key was already begun by this loop and
                        // has not yet expired.
                        lock (executtingCompanyCodeDic)
                        {
                            isFind = executtingCompanyCodeDic.ContainsKey(environmentKey);
                        }
                        if (isFind == false)
                        {
                            // Scans the running engines for the request's company. The found flag
                            // is set by any engine of that company, but noUserVELRITORInfo is
                            // taken only from one whose user ID is empty. For example, if only
                            // "A_u1" runs and the request key is "A_u2", the flag is true but
                            // CompanyCode stays empty, so a new engine starts. If "A_" runs, that
                            // engine's arguments are updated instead.
                            bool isFindNoUserVELRITOR = false;
                            VELRITORInfo noUserVELRITORInfo = new VELRITORInfo();
                            noUserVELRITORInfo.DTSUserID = "";
                            noUserVELRITORInfo.CompanyCode = "";
                            lock (generationMap)
                            {
                                foreach (KeyValuePair<string, VELRITORInfo> kv in generationMap)
                                {
                                    if (kv.Value.CompanyCode == companyCode)
                                    {
                                        isFindNoUserVELRITOR = true;
                                        if (string.IsNullOrEmpty(kv.Value.DTSUserID))
                                        {
                                            noUserVELRITORInfo = kv.Value;
                                        }
                                    }
                                }
                            }
                            // No engine of this company is running at all.
                            if (!isFindNoUserVELRITOR)
                            {
                                StartVELRITOR(companyCodeDic, environmentKey);
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(noUserVELRITORInfo.DTSUserID) && !string.IsNullOrEmpty(noUserVELRITORInfo.CompanyCode))
                                {
                                    // The key rebuilt here is "code_" with an empty user ID, which
                                    // matches how GetVELRITOREnvironment keys a userless engine.
                                    UpdateVELRITORArgument(generationMap, noUserVELRITORInfo.CompanyCode + "_" + noUserVELRITORInfo.DTSUserID, argument, logInfo);
                                }
                                else
                                {
                                    StartVELRITOR(companyCodeDic, environmentKey);
                                }
                            }
                        }
                        else
                        {
                            // A start for this key is pending. The request goes back to the queue
                            // to retry after the start finishes or expires. If it carries a
                            // ProcessID that names no live process, the pending key is freed
                            // instead, and this request is not requeued.
                            if (companyCodeDic.ContainsKey("ProcessID"))
                            {
                                int processId = 0;
                                if (Int32.TryParse(companyCodeDic["ProcessID"].ToString(), out processId))
                                {
                                    try
                                    {
                                        Process p = Process.GetProcessById(processId);
                                        lock (smQueue.SyncRoot)
                                        {
                                            smQueue.Enqueue(companyCodeDic);
                                        }
                                        p.Dispose();
                                    }
                                    catch (Exception e)
                                    {
                                        log.Error(e);
                                        lock (executtingCompanyCodeDic)
                                        {
                                            if (executtingCompanyCodeDic.ContainsKey(environmentKey))
                                            {
                                                executtingCompanyCodeDic.Remove(environmentKey);
                                            }
                                        }
                                    }
                                    continue;
                                }
                                else
                                {
                                    // A ProcessID that does not parse as an int is requeued like a
                                    // request without one.
                                    lock (smQueue.SyncRoot)
                                    {
                                        smQueue.Enqueue(companyCodeDic);
                                    }
                                }
                            }
                            else
                            {
                                // Requeued requests go to the back of the queue, and the next pass
                                // reads the table again without sleeping, because the count is now
                                // non-zero.
                                lock (smQueue.SyncRoot)
                                {
                                    smQueue.Enqueue(companyCodeDic);
                                }
                            }
                        }
                    }
                    else                  
                    {
                        // The key matched a running engine, so its arguments are updated through
                        // generationMap.
                        UpdateVELRITORArgument(generationMap, environmentKey, argument, logInfo);
                    }
                }//end while
            }
            catch (ThreadAbortException)
            {
            }
        }

        /// <summary>
        /// Registers the key with its start time before posting the launch. Later passes then see
        /// the start as pending and requeue duplicates instead of launching twice. Dictionary.Add
        /// throws if the key is already present; the caller checks that beforehand.
        /// </summary>
        private void StartVELRITOR(Dictionary<string, object> companyCodeDic, string environmentKey)
        {
            lock (executtingCompanyCodeDic)
            {
                companyCodeDic.Add("startTime", DateTime.Now);
                executtingCompanyCodeDic.Add(environmentKey, companyCodeDic);
            }
            // BeginInvoke returns at once. ShowVELRITOR runs later on the form's thread, with the
            // same dictionary object.
            this.BeginInvoke(new OpenVELRITORDelegate(ShowVELRITOR), new object[] { companyCodeDic });
        }

        /// <summary>
        /// Launches the engine process on the UI thread. Any exception is logged at Debug level
        /// only, so a failed launch leaves the key pending until the worker's expiry removes it.
        /// </summary>
        private void ShowVELRITOR(Dictionary<string, object> companyCodeDic)
        {
            try
            {
                string environmentKey = companyCodeDic["environmentKey"].ToString();
                string filePath = companyCodeDic["filePath"].ToString();
                string argument = companyCodeDic["argument"].ToString();
                string logInfo = companyCodeDic["logInfo"].ToString();
                string companyCode = companyCodeDic["companyCode"].ToString();


                // If any logged environment has the request's company code, the character after
                // "-needlogin " is replaced with 0. For example, "-x 1 -needlogin 1" gives the
                // 12-character text "-needlogin 1", which becomes "-needlogin 0".
                foreach (EnvironmentSite environment in GlobalVariables.LogEnvironment.Values)
                {
                    if (environment.CompanyCode == companyCode)
                    {
                        int needloginIndex = argument.IndexOf("-needlogin ", StringComparison.OrdinalIgnoreCase);
                        if (needloginIndex >= 0)
                        {
                            int loginIndexEnd = needloginIndex + "-needlogin ".Length + 1;
                            // If "-needlogin " ends the string with no value character after it,
                            // the argument is left unchanged.
                            if (loginIndexEnd > argument.Length)
                            {
                                break;
                            }
                            string needLoginParams = argument.Substring(needloginIndex, "-needlogin ".Length + 1);
                            // Replace changes every occurrence of that 12-character text in the
                            // argument.
                            argument = argument.Replace(needLoginParams, "-needlogin 0");
                            break;
                        }
                    }
                }

                // The ID is stored in the shared request dictionary, which the worker's expiry
                // pass reads to kill the process.
                companyCodeDic["ProcessID"] = CommonFunction.StartProcess(filePath, argument);

                log.Info(logInfo);

                // At most one poller runs. A new one is created only when none exists or the
                // previous one has ended.
                if (m_GetSMLoginThread == null || !m_GetSMLoginThread.IsAlive)
                {
                    m_GetSMLoginThread = new Thread(new ThreadStart(GetVELRITORLoginInfo));
                    // In the background, as the start queue's thread: a start still pending at exit
                    // (no reply came, and the queue's thread that ends it is gone) kept the Studio's
                    // process from ending.
                    m_GetSMLoginThread.IsBackground = true;
                    m_GetSMLoginThread.Start();
                }
            }
            catch (Exception ex)
            {
                log.Debug(ex);
            }
        }
        /// <summary>
        /// Polls engines whose start is still pending. Each round sends "handle,get current
        /// VELRITOR info" as WM_COPYDATA with dwData 1000 to every pending key that has a window in
        /// cacheLoginVELRITORDic. The poller stops once no starts are pending.
        /// </summary>
        private void GetVELRITORLoginInfo()
        {
            while (true)
            {
                Dictionary<string, object> environmentCopyDic = new Dictionary<string, object>();
                lock (executtingCompanyCodeDic)
                {
                    // A snapshot is taken under the lock, so the sends, which can block for up to
                    // 5 s each, run without holding it.
                    environmentCopyDic = new Dictionary<string, object>(executtingCompanyCodeDic);
                }
                String strData = GlobalVariables.MainFormHandle.ToString() + ",get current VELRITOR info";
                // The unmanaged buffer must outlive every send. SendMessageTimeout is synchronous,
                // so each receiver reads the data during its call, and the buffer is freed only
                // after the loop.
                IntPtr ptr = Marshal.StringToHGlobalUni(strData);
                MethodFormCppDll.COPYDATASTRUCT itemCopyToOther;
                itemCopyToOther.dwData = new IntPtr(1000);
                // The length is in bytes: two per UTF-16 char with no terminator. For example,
                // "123,get current VELRITOR info" is 26 chars, so cbData is 52.
                itemCopyToOther.cbData = strData.Length * 2; 
                itemCopyToOther.lpData = ptr;
                foreach (KeyValuePair<string, object> kv in environmentCopyDic)
                {
                    if (cacheLoginVELRITORDic.ContainsKey(kv.Key))
                    {
                        UIntPtr res;
                        // The timeout is 5000 ms with SMTO_NORMAL, and the result in res is not
                        // used.
                        MethodFormCppDll.SendMessageTimeout(cacheLoginVELRITORDic[kv.Key], MethodFormCppDll.WM_COPYDATA, 0, ref itemCopyToOther, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out res);
                    }
                }
                Marshal.FreeHGlobal(ptr);
                lock (executtingCompanyCodeDic)
                {
                    // The exit check comes after the sends, so each round sends once even if the
                    // pending list has just emptied.
                    if (executtingCompanyCodeDic.Count == 0)
                    {
                        break;
                    }
                }
                // Ten seconds pass between rounds.
                Thread.Sleep(10000);
            }
            // This is cleared so that ShowVELRITOR's IsAlive check will create a new poller for later
            // starts.
            m_GetSMLoginThread = null;
        }
        /// <summary>
        /// Builds the map of running engines keyed "companyCode_userID" from the VELRITORProcessInfo
        /// table, and deletes rows whose window handle cannot be parsed or is no longer an engine
        /// window. On error it returns whatever was collected so far.
        /// </summary>
        private Dictionary<string, VELRITORInfo> GetVELRITOREnvironment()
        {
            Dictionary<string, VELRITORInfo> dic = new Dictionary<string, VELRITORInfo>();

            try
            {
                DataTable dt = SQLLiteHelper.GetInstance().ExecuteDataTable("select * from VELRITORProcessInfo");
                if (dt == null)
                {
                    return dic;
                }
                // The handle is parsed as Int32 into one variable reused for all rows, so a row
                // that fails to parse is deleted, not kept.
                int windowHandle = 0;
                foreach (DataRow row in dt.Rows)
                {
                    if (Int32.TryParse(row["ControlBarHandle"].ToString(), out windowHandle))
                    {
                        IntPtr mainControlBarHandle = new IntPtr(windowHandle);
                        // A row is kept only if the handle is still a window and that window
                        // belongs to an engine process.
                        if (CommonFunction.IsWindow(mainControlBarHandle) && CommonFunction.IsVELRITORProcessIntPtr(mainControlBarHandle))
                        {
                            // The arguments are split on single spaces, flags are matched after
                            // ToLower, and each flag's value is the next token. For example,
                            // "-companycode A -u u1" gives the key "A_u1", and with no -u the key
                            // is "A_".
                            string startArguemt = row["StartArgument"] == null ? "" : row["StartArgument"].ToString();
                            string[] args = startArguemt.Split(' ');

                            string currCompanyCode = "";
                            string dtsUserID = "";
                            string brivifenUserID = "";
                            for (int i = 0; i < args.Length; i++)
                            {
                                if (args[i].ToLower() == "-companycode")
                                {
                                    currCompanyCode = args[i + 1];
                                }
                                else if (args[i].ToLower() == "-u")
                                {
                                    dtsUserID = args[i + 1];
                                }
                                else if (args[i].ToLower() == "-dzhu")
                                {
                                    brivifenUserID = args[i + 1];
                                }
                                else if (args[i].ToLower() == "-remembercompanycode")
                                {
                                    string rem = args[i + 1];
                                }
                                else if (args[i].ToLower() == "-opensm")
                                {
                                    string openResult = args[i + 1].Trim();
                                    string[] results = openResult.Split(',');
                                    if (results.Length > 13)
                                    {
                                        string currCompanyTypeIndex = results[13];
                                    }
                                }
                            }
                            // A later row with the same company and user key overwrites an earlier
                            // one.
                            string dtsKey = currCompanyCode + "_" + dtsUserID;
                            VELRITORInfo dtsInfo = new VELRITORInfo();
                            dtsInfo.CompanyCode = currCompanyCode;
                            dtsInfo.DTSUserID = dtsUserID;
                            dtsInfo.BRIVIFENUserID = brivifenUserID;
                            dtsInfo.MainControlBarHandle = new IntPtr(windowHandle);
                            dtsInfo.StartArgument = startArguemt;
                            lock (dic)
                            {
                                dic[dtsKey] = dtsInfo;
                            }
                        }
                        else
                        {
                            // The ID is embedded with its single quotes doubled to keep it inside
                            // the SQL string literal.
                            SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", row["ID"].ToString().Replace("'", "''")));
                        }
                    }
                    else
                    {
                        SQLLiteHelper.GetInstance().ExecuteNonQuery(string.Format("delete from VELRITORProcessInfo where ID='{0}'", row["ID"].ToString().Replace("'", "''")));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
            return dic;
        }

        /// <summary>
        /// Returns the deserialized start parameters, or null after logging if rewriting, the type
        /// check or deserialization fails. Type names in "$type" values are first rewritten to this
        /// program's model namespace and assembly. Every "$type" must then name an allowed type
        /// before the text is deserialized with full type-name handling.
        /// </summary>
        private StrategyStudio.Model.VELRITORStartParams AnalysisStartupParams(string jsonString)
        {
            StrategyStudio.Model.VELRITORStartParams startupParam = null;
            try
            {
                string realJsonString = jsonString;
                // The prefix is the text before '[' in List<VELRITOROpenBase>'s type name,
                // "System.Collections.Generic.List`1", which makes an optional "List`1[[" part.
                // For "$type": "Other.Model.StartParams, OtherProj", theNamespace is
                // "Other.Model.StartParams" and theProjectName is "OtherProj\"".
                string pattern = string.Format("\"\\$type\"\\s*:\\s*\"({0}\\[\\[)?(?<theNamespace>[\\w\\.]*)\\s*,\\s*(?<theProjectName>\\w*\\s*[\",])", typeof(List<VELRITOROpenBase>).ToString().Split('[')[0]);
                Match match = Regex.Match(jsonString, pattern, RegexOptions.IgnoreCase);
                for (; match.Success; match = match.NextMatch())
                {
                    string ns = match.Groups["theNamespace"].Value;

                    string[] nss = ns.Split('.');

                    // The last dotted segment (the type's own name) is dropped, leaving
                    // "Other.Model.", which is replaced by "StrategyStudio.Model." throughout the
                    // whole JSON text.
                    ns = ns.Remove(ns.Length - nss[nss.Length - 1].Length);

                    realJsonString = realJsonString.Replace(ns, "StrategyStudio.Model.");
                    string projectName = match.Groups["theProjectName"].Value.TrimEnd('"');

                    string realProjectName = projectName.TrimEnd(',');

                    // The project name, with its trailing quote or comma trimmed, is replaced
                    // everywhere in the text, not only inside "$type" values.
                    realJsonString = realJsonString.Replace(realProjectName, "StrategyStudio");
                }
                Newtonsoft.Json.Linq.JContainer root = Newtonsoft.Json.Linq.JToken.Parse(realJsonString) as Newtonsoft.Json.Linq.JContainer;
                if (root != null)
                {
                    foreach (Newtonsoft.Json.Linq.JToken token in root.Descendants())
                    {
                        Newtonsoft.Json.Linq.JProperty property = token as Newtonsoft.Json.Linq.JProperty;
                        // Any "$type" that is not a string, or that names a type outside the
                        // allowed set, throws. The catch below turns this into a logged null
                        // result.
                        if (property != null && property.Name == "$type"
                            && (property.Value.Type != Newtonsoft.Json.Linq.JTokenType.String || !IsStartupParamsTypeName((string)property.Value)))
                        {
                            throw new Newtonsoft.Json.JsonSerializationException(string.Format("不支持的类型：{0}", property.Value));
                        }
                    }
                }
                Newtonsoft.Json.JsonSerializerSettings sets = new Newtonsoft.Json.JsonSerializerSettings();
                sets.TypeNameHandling = Newtonsoft.Json.TypeNameHandling.All;
                // Deserialization runs only after every "$type" in the rewritten text has passed
                // the check.
                startupParam = (VELRITORStartParams)Newtonsoft.Json.JsonConvert.DeserializeObject(realJsonString, typeof(VELRITORStartParams), sets);
            }
            catch (Exception ex)
            {
                log.ErrorFormat("解析Json串:{0}失败，具体信息如下：{1}", jsonString, ex.Message);
            }
            return startupParam;
        }

        /// <summary>
        /// The assembly resolver returns only the model assembly or the core library, matched by
        /// name and ignoring case. Any other assembly yields null, and with throwOnError false an
        /// unresolved name gives a null type and so false.
        /// </summary>
        private static bool IsStartupParamsTypeName(string typeName)
        {
            Assembly modelAssembly = typeof(VELRITORStartParams).Assembly;
            Assembly coreAssembly = typeof(object).Assembly;
            Type type = Type.GetType(typeName,
                an => string.Equals(an.Name, modelAssembly.GetName().Name, StringComparison.OrdinalIgnoreCase) ? modelAssembly
                    : string.Equals(an.Name, coreAssembly.GetName().Name, StringComparison.OrdinalIgnoreCase) ? coreAssembly : null,
                null, false);
            return type != null && IsStartupParamsType(type, modelAssembly);
        }

        /// <summary>
        /// Checks a type recursively. Arrays are checked by element type. A generic type is allowed
        /// if its definition is in System.Collections.Generic or is itself allowed, and all its
        /// type arguments pass. Primitives and string pass, as do types from the model assembly
        /// under the StrategyStudio.Model namespace. So Dictionary&lt;string, int&gt; passes, while
        /// DateTime and decimal fail, since neither is primitive.
        /// </summary>
        private static bool IsStartupParamsType(Type type, Assembly modelAssembly)
        {
            if (type.IsArray)
            {
                return IsStartupParamsType(type.GetElementType(), modelAssembly);
            }
            if (type.IsGenericType)
            {
                Type definition = type.GetGenericTypeDefinition();
                if (definition.Namespace != "System.Collections.Generic" && !IsStartupParamsType(definition, modelAssembly))
                {
                    return false;
                }
                foreach (Type argument in type.GetGenericArguments())
                {
                    if (!IsStartupParamsType(argument, modelAssembly))
                    {
                        return false;
                    }
                }
                return true;
            }
            if (type.IsPrimitive || type == typeof(string))
            {
                return true;
            }
            return type.Assembly == modelAssembly && type.Namespace != null
                && (type.Namespace == "StrategyStudio.Model" || type.Namespace.StartsWith("StrategyStudio.Model.", StringComparison.Ordinal));
        }

        /// <summary>
        /// 升级系统策略库
        /// </summary>
        private void UpgradeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu click goes to the navigation control's strategy environment, not to this
            // form's private UpgradeSystemStrategy below.
            navigationControl.StrategyEnvironment.UpgradeSystemStrategy();
        }

        /// <summary>
        /// Decides whether to show the system strategy upgrade dialog, then sets
        /// CanOperatorSystemStrategy from the web settings. A registry UpgradePrompt of "2" skips
        /// the upgrade check, and a missing value counts as "0". Any exception is logged, and the
        /// navigator reload at the end runs either way.
        /// </summary>
        private void UpgradeSystemStrategy()
        {
            try
            {
                string showText = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.ReadRegistryKey("CurrentUser", DesignView.Util.Strings.AlmetroKeyPath, "UpgradePrompt");
                showText = showText == "" ? "0" : showText;

                if (showText != "2")
                {
                    String sysPath = Application.StartupPath + DesignView.Util.Strings.SysStrategyConfigPath;
                    String DependentFilesPath = Application.StartupPath + DesignView.Util.Strings.sysssPath; ;
                    string SyslmPath = Application.StartupPath + DesignView.Util.Strings.SystemModeLuaPath;
                    string SysBackTestPath = Application.StartupPath + DesignView.Util.Strings.BackTest;
                    bool isUpdate = false;


                    // Any missing file or folder of the four forces an upgrade, and the version
                    // check is skipped.
                    if (!File.Exists(sysPath))
                    {
                        isUpdate = true;
                    }
                    if (!Directory.Exists(DependentFilesPath))
                    {
                        isUpdate = true;
                    }
                    if (!Directory.Exists(SyslmPath))
                    {
                        isUpdate = true;
                    }
                    if (!Directory.Exists(SysBackTestPath))
                    {
                        isUpdate = true;
                    }

                    if (!isUpdate)
                    {
                        // The XPath selects Strategys elements that carry a currentVersion
                        // attribute, and only the first one is used.
                        XmlNodeList nodeList = LuaTemplate.XmlHandler_TemplateProjcet.GetInstance().GetXmlNodes(sysPath, "InvestmentDatabase/Strategys[@currentVersion]");
                        if (nodeList == null || nodeList.Count < 1)
                        {
                            isUpdate = true;
                        }
                        else
                        {
                            string currentVersion = nodeList[0].Attributes["currentVersion"].Value;
                            if (!CommonFunction.IsLegalVersion(currentVersion))
                            {
                                isUpdate = true;
                            }
                            else
                            {
                                // If the server's latest ID is not a legal version string, the
                                // server decides through SystemStrategyCheckUpdate. Otherwise
                                // IsLastestVersion compares the two locally, and its result
                                // becomes isUpdate directly.
                                string LastestVersion = StrategyStudio.Common.WebServices.Instance.MainInterface.SystemStrategyGetLastVersionID();
                                if (!CommonFunction.IsLegalVersion(LastestVersion))
                                {
                                    isUpdate = Common.WebServices.Instance.MainInterface.SystemStrategyCheckUpdate(currentVersion);
                                }
                                else
                                {
                                    isUpdate = CommonFunction.IsLastestVersion(currentVersion, LastestVersion);
                                }
                            }
                        }
                    }
                    if (isUpdate)
                    {
                        // ShowDialog is modal, so the permission check below waits until the
                        // dialog closes.
                        UpdateSysStrategyForm form = new UpdateSysStrategyForm();
                        form.ShowDialog();
                    }
                }

                string userIDS = Common.WebServices.Instance.MainInterface.GetWebSettings("2");
                List<string> userIDList = new List<string>();
                // A null setting leaves CanOperatorSystemStrategy as it was. Otherwise it needs an
                // exact match, so "u1;u2" allows only "u1" and "u2".
                if (userIDS != null)
                {
                    userIDList.AddRange(userIDS.Split(';'));
                    DTSEnvironmentInfo currEnv = BLL.EnvironmentManager.GetEnvironmentInfomationWithWebServicesURL(Common.WebServices.Instance.MainInterface.Url);
                    StrategyStudio.Common.GlobalVariables.CanOperatorSystemStrategy = userIDList.Contains(currEnv.DTSUserID);
                }
                log.InfoFormat(string.Format("用户ID：{0}在环境{1}上是否有权限提交系统策略库{2}.",Common.LogInfo.BRIVIFENUserID, Common.WebServices.Instance.MainInterface.Url, StrategyStudio.Common.GlobalVariables.CanOperatorSystemStrategy));
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, without the stack trace.
                log.Error("升级系统策略库出错，具体信息如下：" + ex.Message);
            }
            // The navigator lists the system strategies (as checked and installed here) beside the local ones
            DesignView.CustomControls.NavigationControl.OnReloadStrategy();
        }

    }
}
