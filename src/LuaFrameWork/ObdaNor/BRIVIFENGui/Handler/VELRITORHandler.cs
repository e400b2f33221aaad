/*
 * Decides whether an external VELRITOR process must be started for one environment row, and either
 * hands arguments to a running instance or builds a fresh command line. StartClient_SendOrder runs
 * ProcByDTSInfo_SendOrder on a background thread. That thread fetches send-order strategy data
 * from a web service, checks running instances recorded in the VELRITORProcessInfo table, and
 * sends WM_COPYDATA messages to them. When no instance matches, ConcatParameter and the send-order
 * arguments form a command line, which the main form launches on its UI thread. m_IsStartSM stays
 * false from that hand-off until SetStartSMComplete, and IsProcComplete reads it to report
 * completion.
 */
using ObdaNor.BRIVIFENGui.CustomControl;
using LuaFrameWork;
using LuaFrameWork.SystemFile;
using LuaFrameWork.WebServicesInterface4SM;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace ObdaNor.BRIVIFENGui.Handler
{
    public class VELRITORHandler
    {
        private WebServices4SLSM m_WebService;
        private readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Timeout in milliseconds for each web service created: 30 * 1000 = 30000 ms, i.e. 30
        /// seconds.
        /// </summary>
        private int m_WebServiceTimeOut = 30 * 1000;
        /// <summary>
        /// Last URL passed to CreateWebService. GetLastStrategyStudioLayout reuses it when no
        /// service exists yet, and it stays empty until then.
        /// </summary>
        private string m_WebServiceUrl = "";
        /// <summary>
        /// This handle and the three remember fields below are filled by GetVELRITOREnvironmentInfo
        /// when a running instance was started with both remember-company-code markers set to 1.
        /// </summary>
        private IntPtr m_VelritorControlHandle = IntPtr.Zero;
        private string m_rememberVELRITORCompanyCode = "";
        private string m_rememberDTSSMDZHUserID = "";
        private string m_rememberDTSSMDTSUserID = "";
        private string m_BRIVIFENAccount = "";
        private Dictionary<string, string> m_LocalHostSM_paramDic = new Dictionary<string, string>();
        /// <summary>
        /// Sent as the fourth -OpenSM field when forwarding to an already running instance in
        /// DZHDTSSM mode.
        /// </summary>
        private string m_SID = "";
        private string m_ObjCode = "";
        /// <summary>
        /// Filled by ConcatParameter; when that method returns early it keeps its previous value,
        /// which is empty at first.
        /// </summary>
        private string m_parameter = "";
        private IntPtr m_brivifenHandle = IntPtr.Zero;
        private IntPtr m_MainForm_Handle = IntPtr.Zero;
        /// <summary>
        /// Reassigned by the f option in ConcatParameter unless it is already "1", so a change
        /// persists for later calls.
        /// </summary>
        private string loginAccountsType = "0";
        private string m_BRIVIFENAccountInit = "";
        /// <summary>
        /// Keyed by DTSSystemID. ProcByDTSInfo_SendOrder reads the entry for the current row, and
        /// the indexer throws if that key is absent.
        /// </summary>
        private Dictionary<string, KeyValuePair<string, string>> m_dtsNeedLoginDic = new Dictionary<string, KeyValuePair<string, string>>();
        private string m_cookeInfo = "";
        private static object m_lock4StartProcess = new object();
        /// <summary>
        /// Starts true. The worker thread clears it just before queuing the launch, and
        /// SetStartSMComplete sets it back; volatile so the change is seen across threads.
        /// </summary>
        private volatile bool m_IsStartSM = true;
        private bool rememberCompanyCode = false;//是否需要记忆公司代码。

        private bool isGetVELRITORCompanyCode = false;
        private DataRow m_dr;
        private bool cbxRemember_Checked = false;
        private MainForm m_MainForm;

        private Thread m_Thread4StartSM;
        public VELRITORHandler(DataRow dr, string BRIVIFENAccount, bool cbxRemember_Checked_p, Dictionary<string, string> localHostSM_paramDic, string SID, string ObjCode, IntPtr brivifenHandle, IntPtr mainForm_Handle, string loginAccountsType_p, string BRIVIFENAccountInit, Dictionary<string, KeyValuePair<string, string>> dtsNeedLoginDic, string cookeInfo, MainForm mainForm)
        {
            m_dr = dr;
            m_BRIVIFENAccount = BRIVIFENAccount;
            cbxRemember_Checked = cbxRemember_Checked_p;

            m_LocalHostSM_paramDic = localHostSM_paramDic;
            m_SID = SID;
            m_ObjCode = ObjCode;
            m_brivifenHandle = brivifenHandle;
            m_MainForm_Handle = mainForm_Handle;
            loginAccountsType = loginAccountsType_p;
            m_BRIVIFENAccountInit = BRIVIFENAccountInit;
            m_dtsNeedLoginDic = dtsNeedLoginDic;
            m_cookeInfo = cookeInfo;
            m_MainForm = mainForm;
        }

        /// <summary>
        /// Each call replaces m_Thread4StartSM, so IsProcComplete watches only the latest thread. A
        /// background thread does not keep the application alive.
        /// </summary>
        public void StartClient_SendOrder()
        {
            
            m_Thread4StartSM = new Thread(ProcByDTSInfo_SendOrder);
            m_Thread4StartSM.IsBackground = true;
            m_Thread4StartSM.Start();
        }

        /// <summary>
        /// True when no thread was ever started. Otherwise true only after the worker thread has
        /// ended and any queued launch has been acknowledged through SetStartSMComplete.
        /// </summary>
        public bool IsProcComplete()
        {
            //有线程处于活动状态时则返回false   false 才能Kill

            if (m_Thread4StartSM == null) return true;
            if (m_Thread4StartSM.IsAlive || (!m_IsStartSM)) return false;
            else return true;
        }

        internal void SetStartSMComplete()
        {
            m_IsStartSM = true;
        }

        //发单模式
        private void ProcByDTSInfo_SendOrder()
        {
            // GetCommonServerInfo must succeed first, because it creates m_WebService, whose Url
            // goes into the command line below. A null result means the config entry or server
            // mapping is missing or a call failed, and nothing is started.
            Dictionary<string, string> sendOrderPortfolio = null;
            sendOrderPortfolio = GetCommonServerInfo(m_dr["WebServicesURL"].ToString().Trim(), m_dr["DTSUserID"].ToString().Trim());
            log.Info("End GetCommonServerInfo");
            if (sendOrderPortfolio == null)
            {
                log.InfoFormat("在环境'{0}'中没有配置下单通道公共服务", m_dr["CompanyName"].ToString());
                return;
            }
            log.Info("Start SendMessageToVELRITOR");
            // True means arguments went to a running instance in send-order or IDC mode, so no new
            // process is launched. In DZHDTSSM mode a match exits the whole application inside
            // this call.
            bool isRuned = SendMessageToVELRITOR();
            log.Info("End SendMessageToVELRITOR");
            if (isRuned)
            {
                log.InfoFormat("当前环境'{0}'的DTSSM进程已打开!", m_dr["CompanyName"].ToString());
                return;
            }

            // Fills m_parameter with the host, user and mode arguments that come before the
            // send-order ones.
            ConcatParameter();

            string parameter = m_parameter;

            // Placeholders map as follows: 0 PortfolioID, 1 DTSUserID, 2 the BRIVIFEN window
            // handle, 3 a fresh GUID, 4 service URL, 5 ObjCode, 6 the needLogin dictionary value,
            // 7 StrategyID, 8 StrategyName, 9 StrategyGUID, 10 LastVersion, 11 the row's
            // needLogin. The -OpenSM list therefore reads 11,P,,S,N,,U,G,L,,,,,2, with 2 at index
            // 13.
            parameter += String.Format(" -OpenSM 11,{0},,{7},{8},,{1},{9},{10},,,,,2 -dzhh {2} -StrategyGUID {3} -webServicesURL {4} -needLogin {11} -o {5} -LOGINURL {6}",
                sendOrderPortfolio["PortfolioID"], m_dr["DTSUserID"].ToString(), m_brivifenHandle.ToInt32(), Guid.NewGuid(), m_WebService.Url == null ? "" : m_WebService.Url, m_ObjCode, m_dtsNeedLoginDic[m_dr["DTSSystemID"].ToString()].Value,
                sendOrderPortfolio["StrategyID"], sendOrderPortfolio["StrategyName"], sendOrderPortfolio["StrategyGUID"], sendOrderPortfolio["LastVersion"], m_dr["needLogin"].ToString());

            // The -dzhu account argument is added for every account except the no-BRIVIFEN marker
            // account.
            if (!IsNoBRIVIFENMode())
            {
                parameter += " -dzhu " + m_BRIVIFENAccount;
            }

            parameter += " -ExecutionMode 1 ";

            string companyCode = m_dr["CompanyCode"].ToString();
            if (String.IsNullOrEmpty(companyCode))
                companyCode = "";


            if (System.IO.File.Exists(Application.StartupPath + @"\VELRITOR.exe"))
            {
                // Cleared before BeginInvoke, so IsProcComplete reports false even after this
                // thread ends, until the main form calls SetStartSMComplete.
                m_IsStartSM = false;
                log.Info("BeginInvoke StartVELRITOR");
                // BeginInvoke moves the process start onto the main form's UI thread and returns
                // without waiting. This handler is passed along so the form can signal completion.
                m_MainForm.BeginInvoke(new StartVELRITORProcessDelegate(m_MainForm.StartVELRITORProcess), parameter, this);
            }
            else
            {
                log.Info("找不到执行文件DTSSM.exe");
                MessageBox.Show("找不到执行文件DTSSM.exe", LuaFrameWork.CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private delegate void StartVELRITORProcessDelegate(string parameter, VELRITORHandler velritor_handler);

        private void CreateWebService(string url)
        {
            m_WebService = new WebServices4SLSM();
            // This callback is a static on ServicePointManager, so it applies to every HTTPS
            // request in the process. It accepts a certificate only when there are no policy
            // errors.
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => errors == SslPolicyErrors.None;
            m_WebService.Url = url;
            m_WebService.Timeout = m_WebServiceTimeOut;
            m_WebService.MySoapHeaderValue = GetWebServicesHeader();
            m_WebServiceUrl = m_WebService.Url;
        }

        private MySoapHeader GetWebServicesHeader()
        {
            // A new header is built for each service. Session is today's date in the current
            // culture's short format, the user is CallBackClass.OwnerID, and the password is
            // empty.
            return new MySoapHeader
            {
                Session = System.DateTime.Today.ToShortDateString(),
                UserID = CallBackClass.OwnerID,
                Password = String.Empty
            };
        }

        /// <summary>
        /// 获取公用服务信息，下单通道用。都走公共服务内网服务。
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetCommonServerInfo(string webserviceurl, string userID)
        {
            // Returns null when CommonConfig.xml or its SendOrderStrategyName node is missing,
            // when the service returns no rows, or on any logged exception. Only the first
            // returned row is used.
            string strategyName = "";

            //目标格式<CommonConfig><SendOrderStrategyName>BRIVIFENTest</SendOrderStrategyName></CommonConfig>

            if (System.IO.File.Exists(Application.StartupPath + @"\Data\CommonConfig\CommonConfig.xml"))
            {
                try
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Application.StartupPath + @"\Data\CommonConfig\CommonConfig.xml");

                    XmlNode node = doc.SelectSingleNode("CommonConfig/SendOrderStrategyName");
                    if (node == null) return null;
                    strategyName = node.InnerText;

                    // Each call creates a new service and replaces both m_WebService and
                    // m_WebServiceUrl.
                    CreateWebService(webserviceurl);
                    log.InfoFormat("webservice url :{0}, timeout : {1}", webserviceurl, m_WebService.Timeout);
                    DataTable dt = m_WebService.GDTSStrategyMapServerpsvGetByStrategyName(strategyName, userID);
                    if ((dt == null) || (dt.Rows.Count == 0))
                        return null;

                    Dictionary<string, string> d = new Dictionary<string, string>();

                    d["StrategyID"] = dt.Rows[0]["StrategyID_DTSServer"].ToString().Trim();
                    d["StrategyName"] = dt.Rows[0]["StrategyName"].ToString().Trim();
                    d["PortfolioID"] = dt.Rows[0]["PortfolioID_DTSServer"].ToString().Trim();
                    d["VersionID"] = dt.Rows[0]["VersionID_DTSServer"].ToString().Trim();
                    d["StrategyGUID"] = dt.Rows[0]["StrategyGUID"].ToString().Trim();
                    d["LastVersion"] = dt.Rows[0]["LastVersion"].ToString().Trim();
                    log.InfoFormat("Start ClientCommonService_SID PID:{0}, SID:{1}, VID:{2} , UID:{3}", d["PortfolioID"], d["StrategyID"], d["VersionID"], userID);

                    // Before returning, ControlSS is called with "1" and the mapped portfolio,
                    // strategy and version IDs, so every successful call repeats this request.
                    m_WebService.ControlSS("1", d["PortfolioID"], d["StrategyID"], d["VersionID"], userID);
                    return d;

                }
                catch (Exception ex)
                {
                    log.Error(ex);
                    return null;
                }

            }

            return null;
        }

        /// <summary>
        /// Reads every recorded process row. It keeps rows whose ControlBarHandle is still a live
        /// window from a module whose file name contains velritor, and deletes all other rows. The
        /// result is keyed companyCode_DTSUserID, so a later row with the same pair overwrites an
        /// earlier one.
        /// </summary>
        private Dictionary<string, VELRITORInfo> GetVELRITOREnvironmentInfo()
        {
            Dictionary<string, VELRITORInfo> dic = new Dictionary<string, VELRITORInfo>();
            DataTable dt = SQLLiteHelper.GetInstance().GetData4SMProcess("select * from VELRITORProcessInfo");
            if (dt != null)
            {
                int ControlBarHandle = 0;
                foreach (DataRow dr in dt.Rows)
                {
                    if (int.TryParse(dr["ControlBarHandle"].ToString(), out ControlBarHandle))
                    {
                        if (MethodFormCppDll.IsWindow((IntPtr)ControlBarHandle) && StrategyMonitor.SMGui.Utils.DTSTools.GetWindowModuleFileName((IntPtr)ControlBarHandle).ToLower().IndexOf("velritor") >= 0)
                        {
                            string startArgument = (dr["StartArgument"] == null) ? "" : dr["StartArgument"].ToString();
                            // Splitting on single spaces yields empty tokens where spaces repeat,
                            // and these match no flag. Flags compare case-insensitively and take
                            // the next token as their value.
                            String[] args = startArgument.Split(" ".ToCharArray());
                            string companyCode = "";
                            string dtsUserID = "";
                            string brivifenUserID = "";
                            string rememberCompanyCode_Code = "0";
                            string hasRememberCompanyCode = "0";
                            for (int i = 0; i < args.Length; i++)
                            {
                                if (args[i].ToLower() == "-companycode")
                                {
                                    companyCode = args[i + 1];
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
                                    rememberCompanyCode_Code = args[i + 1];
                                }
                                else if (args[i].ToLower() == "-opensm")
                                {
                                    // The -OpenSM value is a comma list whose index 13 is the
                                    // remember marker. For example, 3,,,SID,,,U,,,,,,,1 built in
                                    // SendMessageToVELRITOR gives 1, while the send-order list
                                    // ending in ,2 gives 2.
                                    string[] tempArgs = args[i + 1].Trim().Split(",".ToCharArray());
                                    if (tempArgs.Length > 13)
                                    {
                                        hasRememberCompanyCode = tempArgs[13];
                                    }
                                }
                            }
                            string key = companyCode + "_" + dtsUserID;
                            VELRITORInfo ssmInfo = new VELRITORInfo();
                            ssmInfo.CompanyCode = companyCode;
                            ssmInfo.DTSUserID = dtsUserID;
                            ssmInfo.BRIVIFENUserID = brivifenUserID;
                            ssmInfo.MainControlBarHandle = (IntPtr)ControlBarHandle;
                            ssmInfo.StartArgument = startArgument;
                            dic[key] = ssmInfo;
                            // Both the -RememberCompanyCode value and -OpenSM field 13 must be
                            // "1". If several rows qualify, the last one processed wins.
                            if (hasRememberCompanyCode == "1" && rememberCompanyCode_Code == "1")//记忆公司代码
                            {
                                m_VelritorControlHandle = (IntPtr)ControlBarHandle;
                                rememberCompanyCode = true;
                                m_rememberVELRITORCompanyCode = companyCode;
                                m_rememberDTSSMDZHUserID = brivifenUserID;
                                m_rememberDTSSMDTSUserID = dtsUserID;
                            }
                        }
                        else
                        {
                            // The window is gone or belongs to another module, so the row is
                            // deleted. Single quotes in the ID are doubled to keep it inside the
                            // SQL string literal.
                            SQLLiteHelper.GetInstance().ExecuteNonQuery(String.Format("delete from VELRITORProcessInfo where ID='{0}'", dr["ID"].ToString().Replace("'", "''")));
                        }
                    }
                    else
                    {
                        // Rows whose ControlBarHandle does not parse as an integer are removed the
                        // same way.
                        SQLLiteHelper.GetInstance().ExecuteNonQuery(String.Format("delete from VELRITORProcessInfo where ID='{0}'", dr["ID"].ToString().Replace("'", "''")));
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// 判断DTSSM是否已经运行。
        /// </summary>
        /// <returns></returns>
        private bool SendMessageToVELRITOR()
        {

            // Besides detecting a running instance, this closes non-matching instances of the same
            // company and forwards arguments to a matching one. True means no new process is
            // needed.
            DataRow drContainer = m_dr;
            if (drContainer == null)
            {
                log.Info("EnvironmentInfo is null!");
                return false;
            }

            string companyCode = drContainer["CompanyCode"].ToString();

            string dtsUserID = string.Empty;

            // In IDC mode the user ID comes from the local-host parameter dictionary, which must
            // hold a DTSUserID key; in other modes it comes from the row.
            if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                dtsUserID = m_LocalHostSM_paramDic["DTSUserID"];
            }
            else
            {
                dtsUserID = drContainer["DTSUserID"].ToString();
            }

            bool isRuned = false;
            IntPtr MainControlBarHandle = IntPtr.Zero;
            // This call may also delete stale table rows and set the remember fields as a side
            // effect.
            Dictionary<string, VELRITORInfo> dic = GetVELRITOREnvironmentInfo();
            foreach (KeyValuePair<string, VELRITORInfo> kvp in dic)
            {
                // Only instances with the same company code are considered. In send-order mode
                // both account and user ID must match, while other modes need only one. Each
                // non-matching instance gets a close message, and with several matches the last
                // handle is used.
                if (kvp.Value.CompanyCode == companyCode)
                {
                    if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
                    {
                        if (kvp.Value.BRIVIFENUserID == m_BRIVIFENAccount && kvp.Value.DTSUserID == dtsUserID)
                        {
                            isRuned = true;
                            MainControlBarHandle = kvp.Value.MainControlBarHandle;
                        }
                        else
                        {
                            SendMessageToSMSub(kvp.Value);
                        }
                    }
                    else
                    {
                        if (kvp.Value.BRIVIFENUserID == m_BRIVIFENAccount || kvp.Value.DTSUserID == dtsUserID)
                        {
                            isRuned = true;
                            MainControlBarHandle = kvp.Value.MainControlBarHandle;
                        }
                        else
                        {
                            SendMessageToSMSub(kvp.Value);
                        }
                    }
                }
            }
            // In DZHDTSSM mode an open request (-OpenSM 3 with SID and user ID, index 13 set to 1)
            // is forwarded to the running instance, and then this application terminates with exit
            // code 0.
            if (isRuned && MainControlBarHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DZHDTSSM)
            {
                string parameter = string.Format("-o {0} -OpenSM 3,,,{1},,,{2},,,,,,,1", m_ObjCode, m_SID, drContainer["DTSUserID"].ToString());
                if (cbxRemember_Checked)
                {
                    parameter += " -RememberCompanyCode 1";
                }
                log.Info(parameter);
                // The buffer holds UTF-16 text, so cbData is Length*2 bytes: 80 for a 40-character
                // string, not counting the terminator StringToHGlobalUni appends.
                IntPtr ipbuff = Marshal.StringToHGlobalUni(parameter);
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = parameter.Length * 2;
                cds.lpData = ipbuff;
                UIntPtr retval;
                // Waits at most 5000 ms for the target window; retval is not inspected.
                MethodFormCppDll.SendMessageTimeout(MainControlBarHandle, CommonClass.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out retval);
                // Ends the whole process right after the hand-off.
                System.Environment.Exit(0);
                return false;
            }
            else if (isRuned && MainControlBarHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
            {
                //send message to VELRITOR
                Dictionary<string, string> sendOrderPortfolio = GetCommonServerInfo(drContainer["WebServicesURL"].ToString().Trim(), drContainer["DTSUserID"].ToString().Trim());
                // The call above recreates the web service and repeats ControlSS. A null result
                // forwards nothing, and the caller goes on to launch a new process.
                if (sendOrderPortfolio == null)
                {
                    log.InfoFormat("在环境{0}中没有的到下单通道公共服务配置", drContainer["CompanyCode"].ToString());
                    return false;
                }

                // Same -OpenSM field layout as a fresh launch, with 2 at index 13, but without the
                // other launch flags.
                string parameter = String.Format(" -OpenSM 11,{0},,{1},{2},,{3},{4},{5},,,,,2", sendOrderPortfolio["PortfolioID"],
                 sendOrderPortfolio["StrategyID"], sendOrderPortfolio["StrategyName"], drContainer["DTSUserID"].ToString(), sendOrderPortfolio["StrategyGUID"], sendOrderPortfolio["LastVersion"]);

                if (cbxRemember_Checked)
                {
                    parameter += " -RememberCompanyCode 1";
                }
                log.Info(parameter);
                IntPtr ipbuff = Marshal.StringToHGlobalUni(parameter);
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = parameter.Length * 2;
                cds.lpData = ipbuff;
                UIntPtr retval;
                MethodFormCppDll.SendMessageTimeout(MainControlBarHandle, CommonClass.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out retval);
                return true;
            }
            else if (isRuned && MainControlBarHandle != IntPtr.Zero && CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                // IDC forwards a bare comma list with no -OpenSM prefix. Indices 0 to 6 carry 9,
                // GUID, name, version, XML file, Lua file and 1. Indices 7 to 13 are empty, and 14
                // to 17 carry 0, 0, 0 and the encoding.
                string strFormatter = "{0},{1},{2},{3},{4},{5},{6},,,,,,,,{7},{8},{9},{10}";
                string parameter = String.Format(strFormatter, 9, m_LocalHostSM_paramDic["StrategyGUID"],
                m_LocalHostSM_paramDic["StrategyName"], m_LocalHostSM_paramDic["StrategyUserVersion"], m_LocalHostSM_paramDic["XmlFileName"], m_LocalHostSM_paramDic["LuaFileName"], "1",
                "0","0","0",m_LocalHostSM_paramDic["Encode"]);
                if (cbxRemember_Checked)
                {
                    parameter += " -RememberCompanyCode 1";
                }
                log.Info(parameter);
                IntPtr ipbuff = Marshal.StringToHGlobalUni(parameter);
                MethodFormCppDll.COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)1003;
                cds.cbData = parameter.Length * 2;
                cds.lpData = ipbuff;
                UIntPtr retval;
                MethodFormCppDll.SendMessageTimeout(MainControlBarHandle, CommonClass.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out retval);
                return true;
            }
            // Reached with no match, or with a match in a mode that none of the branches above
            // handles; the caller then launches a new process.
            return false;
        }

        /// <summary>
        /// Asks a non-matching instance to close. Message code 1009 carries this account plus the
        /// target's user and company in its text, and the call waits up to 5000 ms.
        /// </summary>
        private void SendMessageToSMSub(VELRITORInfo kvp_value)
        {
            string parameter = String.Format("{0},Close VELRITOR. BRIVIFENUserID : {1}, CompanyCode : {2}", m_BRIVIFENAccount, kvp_value.BRIVIFENUserID, kvp_value.CompanyCode);
            log.Info(parameter);
            IntPtr ipbuff = Marshal.StringToHGlobalUni(parameter);
            MethodFormCppDll.COPYDATASTRUCT cds;
            cds.dwData = (IntPtr)1009;
            cds.cbData = parameter.Length * 2;
            cds.lpData = ipbuff;
            UIntPtr retval;
            MethodFormCppDll.SendMessageTimeout(kvp_value.MainControlBarHandle, CommonClass.WM_COPYDATA, 0, ref cds, MethodFormCppDll.SendMessageTimeoutFlags.SMTO_NORMAL, 5000, out retval);
        }

        private void ConcatParameter()
        {
            // StrategyStudio mode passes only the window geometry, the BRIVIFEN handle, the
            // initial account and the cookie, and returns before any host or option handling.
            if (CommonClass.ClientMode == ClientMode.StrategyStudio)
            {
                string layout = GetLastStrategyStudioLayout();
                string x = "0";
                string y = "0";
                // The defaults are origin 0,0 and the primary screen's working area; the saved
                // layout's X, Y, W and H replace them when present.
                string width = Screen.PrimaryScreen.WorkingArea.Width.ToString();
                string height = Screen.PrimaryScreen.WorkingArea.Height.ToString();
                if (layout != "")
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.XmlResolver = null;
                        doc.LoadXml(layout);
                        XmlNode node = doc.SelectSingleNode("Layout/Form[@name='StrategyStudio']");
                        if (node != null)
                        {
                            // A Form node missing X, Y, W or H throws here. The catch below keeps
                            // the values already read and the defaults for the rest.
                            x = node.SelectSingleNode("X").InnerText;
                            y = node.SelectSingleNode("Y").InnerText;
                            width = node.SelectSingleNode("W").InnerText;
                            height = node.SelectSingleNode("H").InnerText;
                        }
                    }
                    catch (Exception ex)
                    {
                        log.Error(ex);
                    }
                }
                // IntPtr values are concatenated as their decimal number.
                m_parameter = String.Concat(" -h ", m_brivifenHandle, " -u ", m_BRIVIFENAccountInit, " -x ", x, " -y ", y, " -w ", width, " -height ", height, " -t ", m_cookeInfo);
                return;
            }

            DataRow dr = m_dr;
            if (dr == null) return;

            // If the first DTSHostIPPort entry has fewer than three colon-separated parts,
            // m_parameter is left unchanged.
            Dictionary<string, string> hostIpPort = GetHostIpPort(dr["DTSHostIPPort"].ToString());
            if (hostIpPort == null) return;

            string hostParameter = String.Concat(new string[] {
                " -i ", hostIpPort["HostIp"],
                " -hostiplist ", dr["DTSHostIPPort"].ToString(),
                " -t ", hostIpPort["HostPort"],
                " -sslport ", hostIpPort["SSlPort"],
                " -c ", dr["SCSGUIEDIT_CALP_SUBJECT"].ToString(),
                " -d ", dr["SCSMONITOR_CALP_SUBJECT"].ToString(),
                " -ssl ", dr["SCSSSL_CALP_SUBJECT"].ToString(),
                " -hostName ", dr["DTSHostName"].ToString(),
                " -companyCode ", dr["CompanyCode"].ToString(),
                " -DTSSYSTEMID ", dr["DTSSystemID"].ToString() });

            // -h carries the main form's handle in send-order and IDC modes, where the BRIVIFEN
            // handle goes separately as -dzhh; in other modes -h carries the BRIVIFEN handle.
            if (CommonClass.ClientMode == ClientMode.DZHDTSSM_SENDORDER)
            {
                m_parameter = " -h " + m_MainForm_Handle + " -dzhh " + m_brivifenHandle + " -u " + dr["DTSUserID"].ToString() + hostParameter;
            }
            else if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                m_parameter = " -h " + m_MainForm_Handle + " -dzhh " + m_brivifenHandle + " -u " + m_LocalHostSM_paramDic["DTSUserID"] + hostParameter;
            }
            else
            {
                m_parameter = " -h " + m_brivifenHandle + " -u " + dr["DTSUserID"].ToString() + hostParameter;
            }

            string middleWareType = "O";
            string loginType = "0";
            string isShowAgreement = "0";
            string environmentType = "S";
            string usbKeyCertify = "0";
            string ifValue = "0";

            // This column holds semicolon-separated key=value options with case-insensitive keys.
            // For example, "m=X;L=1;f=2" sets MiddleWareType X, LoginType 1 and LoginAccountsType
            // 2. Entries without exactly one = are skipped, and unknown keys are ignored.
            if (dr.Table.Columns.Contains("UpgradeFTPUserID"))
            {
                string options = dr["UpgradeFTPUserID"].ToString();
                if (!String.IsNullOrEmpty(options))
                {
                    foreach (string option in options.Split(";".ToCharArray()))
                    {
                        if (String.IsNullOrEmpty(option)) continue;
                        string[] pair = option.Split("=".ToCharArray());
                        if (pair.Length != 2) continue;

                        string value = pair[1].Trim();
                        switch (pair[0].ToLower().Trim())
                        {
                            case "m":
                                middleWareType = value;
                                break;
                            case "l":
                                loginType = value;
                                break;
                            case "f":
                                if (loginAccountsType != "1")
                                    loginAccountsType = value;
                                break;
                            case "r":
                                isShowAgreement = value;
                                break;
                            case "c":
                                environmentType = value;
                                break;
                            case "u":
                                usbKeyCertify = value;
                                break;
                            case "if":
                                ifValue = value;
                                break;
                        }
                    }
                }
            }

            if (CommonClass.ClientMode == ClientMode.DTS_IDC)
            {
                // IDC mode always sends 0 for LoginAccountsType and IsShowAgreement, whatever the
                // parsed options say.
                m_parameter += String.Format(" -MiddleWareType {0} -LoginType {1} -LoginAccountsType {2} -IsShowAgreement {3} -EnvironmentType {4}", middleWareType, loginType, "0", "0", environmentType);
            }
            else
            {
                m_parameter += String.Format(" -MiddleWareType {0} -LoginType {1} -LoginAccountsType {2} -IsShowAgreement {3} -EnvironmentType {4}", middleWareType, loginType, loginAccountsType, isShowAgreement, environmentType);
            }

            m_parameter += String.Format(" -TestOrProduction {0}", dr["TestOrProduction"].ToString());
            m_parameter += String.Format(" -USBKEYCERTIFY {0}", usbKeyCertify);
            m_parameter += String.Format(" -IF {0}", ifValue);
        }

        /// <summary>
        /// The comparison is case-insensitive, and m_BRIVIFENAccount must not be null.
        /// </summary>
        private bool IsNoBRIVIFENMode()
        {
            // This account name marks running without a BRIVIFEN account, so no -dzhu argument is
            // added and no layout is fetched.
            if (m_BRIVIFENAccount.ToLower() == "dts123456")
                return true;
            else
                return false;
        }

        /// <summary>
        /// Uses only the first ;-separated entry and splits it on ':' into host, port and SSL port.
        /// For example, "hostA:8000:8443;hostB:8000:8443" gives hostA, 8000 and 8443. Fewer than
        /// three parts returns null, and extra parts are ignored.
        /// </summary>
        private Dictionary<string, string> GetHostIpPort(string ipport)
        {
            string[] ipports = ipport.Split(";".ToCharArray());
            if (ipports.Length > 0)
            {
                string[] hostip_port = ipports[0].Split(":".ToCharArray());
                if (hostip_port.Length >= 3)
                {
                    Dictionary<string, string> d = new Dictionary<string, string>();
                    d["HostIp"] = hostip_port[0];
                    d["HostPort"] = hostip_port[1];
                    d["SSlPort"] = hostip_port[2];
                    return d;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns "" when the config file or its WebService node is missing, in no-BRIVIFEN mode,
        /// when the account has no rows, or on a service error. Loading the config file happens
        /// outside the try, so a malformed file throws out of this method.
        /// </summary>
        private string GetLastStrategyStudioLayout()
        {

            if (!System.IO.File.Exists(Application.StartupPath + @"\Data\CommonConfig\CommonConfig.xml"))
            {
                return "";
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(Application.StartupPath + @"\Data\CommonConfig\CommonConfig.xml");
            XmlNode node = doc.SelectSingleNode("CommonConfig/WebService");
            if (node == null)
                return "";

            if (IsNoBRIVIFENMode()) return "";


            string userid = "";
            string webServicesURL = "";

            try
            {
                if (m_WebService == null)
                {
                    // If no service exists yet, one is created with the last recorded URL, which
                    // is empty until CreateWebService has run.
                    CreateWebService(m_WebServiceUrl);
                }

                DataSet ds = m_WebService.GetDTSInfoByBRIVIFENAccount(m_BRIVIFENAccount);
                if (ds == null) return "";
                if ((ds.Tables.Count > 0) && (ds.Tables[0].Rows.Count > 0))
                {
                    // Rows are sorted by DTSSystemID in ascending order, and the first row
                    // supplies the user ID and service URL.
                    ds.Tables[0].DefaultView.Sort = "DTSSystemID ASC";
                    userid = ds.Tables[0].DefaultView[0]["DTSUserID"].ToString();
                    string companycode = ds.Tables[0].DefaultView[0]["CompanyCode"].ToString();
                    string dtsHostIPPort = ds.Tables[0].DefaultView[0]["DTSHostIPPort"].ToString();
                    webServicesURL = ds.Tables[0].DefaultView[0]["WebServicesURL"].ToString();
                }
                else
                    return "";


                if (m_WebService.Url != webServicesURL)
                {
                    // Points the shared service at that row's URL; m_WebServiceUrl keeps its old
                    // value.
                    m_WebService.Url = webServicesURL;
                }
                string s = m_WebService.GetFormLayout("StrategyStudio", userid);
                log.InfoFormat("WebServiceURL:{0} ,UserID:{1} layout:{2}", webServicesURL, userid, s);
                return s;

            }
            catch (Exception ex)
            {
                log.Error(ex);
            }

            return "";
        }
    }
}
