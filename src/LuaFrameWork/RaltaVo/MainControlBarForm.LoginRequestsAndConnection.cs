/*
 * Drives the control bar's login handshake with the strategy studio, its link to the DTS server
 * and the launch of strategy monitors. ConfirmLogin decides what to do with each request from the
 * studio. While a login runs, or a layout arrives in the IDCS environment, it queues the
 * parameters in m_CacheParametersList; otherwise it runs version, agreement and account checks and
 * reports the result as messages to the studio's main form. Connect opens the server link, and
 * GetReConnectSCS polls the three link flags and reconnects. Each healthy poll calls
 * DTSServerConnectedEvent, which loads reference tables through UpdateDBData, and
 * SubThreadStartClientSubmitTools waits for that load by polling DtPriceTick. OpenMonitorThread
 * posts ShowMonitor while smQueue holds entries, and GetSSStateAndStartSM starts a strategy, then
 * dequeues an entry and extends it into a monitor command line.
 */
namespace RaltaVo
{
    using log4net;
    using log4net.Config;
    using LuaFrameWork;
    using LuaFrameWork.SMGui.Common;
    using SMLibrary;
    using StrategyMonitor.Server;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using SMGui = StrategyMonitor.SMGui;
    using SystemFile = LuaFrameWork.SystemFile;

    public partial class MainControlBarForm : Form, IEventListener
    {
        /// <summary>
        /// Returns true when the studio may go ahead, and false when the request was cached,
        /// rejected or failed a check. m_IsExecuttingLogin marks a login in progress. It is set
        /// before the checks, and the finally block clears it on every exit from the try, early
        /// returns included. Requests that come from the registered studio window during that time
        /// are queued in m_CacheParametersList rather than handled.
        /// </summary>
        private bool ConfirmLogin(ClientMode clientMode, string needLogin, IntPtr strategyStudioMainFormHande, string parameters, bool isLayout)
        {
            // A request from the registered studio window that arrives while a login is running is
            // cached and rejected. The add is done under the list's monitor, so it does not race
            // other users of the same list.
            if (this.m_IsExecuttingLogin && ((strategyStudioMainFormHande != IntPtr.Zero) && (strategyStudioMainFormHande == CallBackClass.StrategyStudioMainFormHandle)))
            {
                List<string> _CacheParametersList;
                Monitor.Enter(_CacheParametersList = this.m_CacheParametersList);
                try
                {
                    log.InfoFormat("在DTSSM未登录成功前缓存之后的parameters:{0}", parameters);
                    this.m_CacheParametersList.Add(parameters);
                }
                finally
                {
                    Monitor.Exit(_CacheParametersList);
                }
                return false;
            }
            // Fast path. If the request comes from the registered studio window and either login
            // flag is already set, no checks run. Only Enable_Non_Trading mode resends
            // Login_success to the studio; other modes just return true.
            if ((strategyStudioMainFormHande != IntPtr.Zero) && (strategyStudioMainFormHande == CallBackClass.StrategyStudioMainFormHandle))
            {
                if (CallBackClass.LightTradeLoginStatus || CallBackClass.StrategyStudioLoginStatus)
                {
                    if (clientMode == ClientMode.Enable_Non_Trading)
                    {
                        this.SentMessage2BRIVIFENMainForm(this, "Login_success," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                        this.m_isStrategyStudioLogging = false;
                    }
                    return true;
                }
            }
            // Layout requests in the IDCS environment that reach this point are cached and
            // rejected even when no login is running. The first branch, by contrast, needs a login
            // in progress.
            if (isLayout && this.m_IsIDCSEnvironmet)
            {
                List<string> _CacheParametersList;
                Monitor.Enter(_CacheParametersList = this.m_CacheParametersList);
                try
                {
                    log.InfoFormat("在DTSSM未登录成功前缓存之后的parameters:{0}", parameters);
                    this.m_CacheParametersList.Add(parameters);
                }
                finally
                {
                    Monitor.Exit(_CacheParametersList);
                }
                return false;
            }
            // Rejects the request while a login is running for another window, or once the user
            // has been kicked out. Nothing is cached on this path.
            if (this.m_IsExecuttingLogin || this.m_IsTickOutUser)
            {
                return false;
            }
            this.m_IsExecuttingLogin = true;
            try
            {
                // The full path runs when no studio login is already under way and something is
                // still missing. That can be the local login, the account check, the studio login
                // flag, or, in execution mode "1", the light-trade login. Example: mode "1" with
                // every flag true except LightTradeLoginStatus takes this path; with all flags
                // true the request goes to the else branch.
                if (!this.m_isStrategyStudioLogging && ((!this.m_isLoginSuccess || !this.m_isCheckAccountSuccess) || ((!CallBackClass.StrategyStudioLoginStatus || ((this.m_executionMode == "1") && !CallBackClass.LightTradeLoginStatus)))))
                {
                    // Marks a studio login in progress. Each early return below clears it again,
                    // so a later request can retry.
                    this.m_isStrategyStudioLogging = true;
                    // Only execution mode "1" with needLogin "1" runs the interactive Login. Even
                    // then it runs only when the local login or either of the two CallBackClass
                    // login flags is still false.
                    if ((this.m_executionMode == "1") && (needLogin == "1"))
                    {
                        if ((!this.m_isLoginSuccess || !CallBackClass.LightTradeLoginStatus) || !CallBackClass.StrategyStudioLoginStatus)
                        {
                            this.m_isLoginSuccess = this.Login(false, false);
                            if (!this.m_isLoginSuccess)
                            {
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                    }
                    // A failed version check clears m_isStrategyStudioLogging before returning;
                    // the finally block clears m_IsExecuttingLogin.
                    if (!this.CheckStrategyStudioVersion())
                    {
                        this.m_isStrategyStudioLogging = false;
                        return false;
                    }
                    // In mode "1" the agreement is shown only while the light-trade login is not
                    // yet up. A false result from ShowAgreement aborts the login.
                    if ((this.m_executionMode == "1") && (!CallBackClass.LightTradeLoginStatus && !this.ShowAgreement()))
                    {
                        this.m_isStrategyStudioLogging = false;
                        this.m_IsExecuttingLogin = false;
                        return false;
                    }
                    // "Open" is sent to the studio before the account check, so the studio
                    // receives it even when the check then fails and Login_faild follows.
                    this.SentMessage2BRIVIFENMainForm(this, "Open", this.m_StrategyGUID, this.m_strategyVersion);
                    // Account checking applies only to execution mode "1" with m_loginAccountsType
                    // "1". The check method is chosen by a case-insensitive substring match of the
                    // company code against two marker strings, with ChckAccount_New for any other
                    // code. Each failure sends Login_faild with the system ID.
                    if ((this.m_executionMode == "1") && (this.m_loginAccountsType == "1"))
                    {
                        // IsLoginOtherInvestor is set only when the investor login has not yet
                        // been checked.
                        if (!CallBackClass.HasCheckLoginInvestor)
                        {
                            CallBackClass.IsLoginOtherInvestor = true;
                        }
                        if (this.m_companyCode.ToUpper().Contains("SYLEREL"))
                        {
                            this.m_isCheckAccountSuccess = this.ChckSXAccount();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                        else if (this.m_companyCode.ToUpper().Contains("QUALANOR"))
                        {
                            this.m_isCheckAccountSuccess = this.ChckPAAccount();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                        else
                        {
                            this.m_isCheckAccountSuccess = this.ChckAccount_New();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                    }
                    // On success the studio login flag is set, so later requests take the fast
                    // path. Login_success is sent, and the investor requests are queued to the UI
                    // thread.
                    CallBackClass.StrategyStudioLoginStatus = true;
                    this.SentMessage2BRIVIFENMainForm(this, "Login_success," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                    this.m_isStrategyStudioLogging = false;
                    this.Send2StrategyStudioInvestors();
                }
                else
                {
                    // The else branch is reached when a studio login is already under way, or when
                    // all flags are set. If that login has not yet passed both the local login and
                    // the account check, this request is rejected instead of starting a second
                    // one.
                    if (this.m_isStrategyStudioLogging && (!this.m_isLoginSuccess || !this.m_isCheckAccountSuccess))
                    {
                        this.m_IsExecuttingLogin = false;
                        return false;
                    }
                    // Unlike the full path, a failed version check here leaves
                    // m_isStrategyStudioLogging as it is; only the finally block resets
                    // m_IsExecuttingLogin.
                    if (!this.CheckStrategyStudioVersion())
                    {
                        return false;
                    }
                    // From here the steps mirror the full path: agreement, the Open message, the
                    // account check, then the success message.
                    if ((this.m_executionMode == "1") && (!CallBackClass.LightTradeLoginStatus && !this.ShowAgreement()))
                    {
                        this.m_isStrategyStudioLogging = false;
                        this.m_IsExecuttingLogin = false;
                        return false;
                    }
                    this.SentMessage2BRIVIFENMainForm(this, "Open", this.m_StrategyGUID, this.m_strategyVersion);
                    if ((this.m_executionMode == "1") && (this.m_loginAccountsType == "1"))
                    {
                        if (!CallBackClass.HasCheckLoginInvestor)
                        {
                            CallBackClass.IsLoginOtherInvestor = true;
                        }
                        if (this.m_companyCode.ToUpper().Contains("SYLEREL"))
                        {
                            this.m_isCheckAccountSuccess = this.ChckSXAccount();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                        else if (this.m_companyCode.ToUpper().Contains("QUALANOR"))
                        {
                            this.m_isCheckAccountSuccess = this.ChckPAAccount();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                        else
                        {
                            this.m_isCheckAccountSuccess = this.ChckAccount_New();
                            if (!this.m_isCheckAccountSuccess)
                            {
                                this.SentMessage2BRIVIFENMainForm(this, "Login_faild," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                                this.m_isStrategyStudioLogging = false;
                                this.m_IsExecuttingLogin = false;
                                return false;
                            }
                        }
                    }
                    CallBackClass.StrategyStudioLoginStatus = true;
                    this.SentMessage2BRIVIFENMainForm(this, "Login_success," + this.m_dtsSystemID, this.m_StrategyGUID, this.m_strategyVersion);
                    this.m_isStrategyStudioLogging = false;
                    this.Send2StrategyStudioInvestors();
                }
                this.m_IsExecuttingLogin = false;
            }
            finally
            {
                // Because this reset is in finally, an exception from any check also releases the
                // in-progress flag. The exception itself still reaches the caller.
                this.m_IsExecuttingLogin = false;
            }
            return true;
        }

        /// <summary>
        /// Posts RequestInvestorsBean and then SendCheckInvestorsMessage to the UI thread, in that
        /// order, without waiting for them. Nothing is posted until the window handle exists, or
        /// once the form is disposed, because BeginInvoke needs a live handle.
        /// </summary>
        private void Send2StrategyStudioInvestors()
        {
            if (this.IsHandleCreated && !base.IsDisposed)
            {
                this.BeginInvoke(new EventHandler(delegate (object e, EventArgs g)
                {
                    RequestInvestorsBean();
                    SendCheckInvestorsMessage();
                }));
            }
        }

        /// <summary>
        /// Pulls four switch/value pairs from a command line, matching switch names
        /// case-insensitively after trimming; a repeated switch keeps its last value. Example:
        /// {"-h","1234","-DtsSystemID","7","-StrategyGUID","g"} stores handle 1234 and sends
        /// "Login_success,7" with GUID g. Because -STRATEGYVERSION is absent, m_strategyVersion is
        /// sent as the version.
        /// </summary>
        private void SendCheckUserIDInfo(string[] args)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i].ToUpper().Trim() == "-H")
                {
                    dictionary["-H"] = args[i + 1];
                }
                if (args[i].ToUpper().Trim() == "-DTSSYSTEMID")
                {
                    dictionary["-DTSSYSTEMID"] = args[i + 1];
                }
                if (args[i].ToUpper().Trim() == "-STRATEGYGUID")
                {
                    dictionary["-STRATEGYGUID"] = args[i + 1];
                }
                if (args[i].ToUpper().Trim() == "-STRATEGYVERSION")
                {
                    dictionary["-STRATEGYVERSION"] = args[i + 1];
                }
            }
            // -H, -DTSSYSTEMID and -STRATEGYGUID are all required. A non-numeric -H also
            // suppresses the message and leaves the stored handle unchanged.
            if (dictionary.ContainsKey("-H") && (dictionary.ContainsKey("-DTSSYSTEMID") && dictionary.ContainsKey("-STRATEGYGUID")))
            {
                int result = 0;
                if (int.TryParse(dictionary["-H"], out result))
                {
                    // This is the handle that ConfirmLogin compares incoming window handles
                    // against.
                    CallBackClass.StrategyStudioMainFormHandle = (IntPtr)result;
                    if (dictionary.ContainsKey("-STRATEGYVERSION"))
                    {
                        this.SentMessage2BRIVIFENMainForm(this, "Login_success," + dictionary["-DTSSYSTEMID"], dictionary["-STRATEGYGUID"], dictionary["-STRATEGYVERSION"]);
                    }
                    else
                    {
                        this.SentMessage2BRIVIFENMainForm(this, "Login_success," + dictionary["-DTSSYSTEMID"], dictionary["-STRATEGYGUID"], this.m_strategyVersion);
                    }
                }
            }
        }

        /// <summary>
        /// Layout entries whose A element is 0 go to the front of m_layoutList; all others are
        /// appended. Example: adding layouts with A values 1, 0, 2 in that order leaves the list as
        /// 0, 1, 2. Several A=0 entries end up in reverse arrival order.
        /// </summary>
        private void constructDetail(string[] param, string name)
        {
            string layoutStr;
            layoutStr = this.GetlayoutStr(param, name);
            if (layoutStr.Contains("<A>0</A>"))
            {
                this.m_layoutList.Insert(0, layoutStr);
            }
            else
            {
                this.m_layoutList.Add(layoutStr);
            }
        }

        /// <summary>
        /// Builds one Form XML fragment from positional parameters. Index 0 is ignored. A missing
        /// trailing index leaves its element empty, except ClientMode, which defaults to "3".
        /// </summary>
        private string GetlayoutStr(string[] param, string name)
        {
            string PID = string.Empty;
            string x = string.Empty;
            string y = string.Empty;
            string w = string.Empty;
            string portID = string.Empty;
            string stgID = string.Empty;
            string Port_Stg = string.Empty;
            string vrsID = string.Empty;
            string tab_S1 = string.Empty;
            string strategyName = string.Empty;
            string clientMode = "3";
            string _StrategyGUID = "";
            string _StrategyUserVersion = "";
            string _XmlFileName = "";
            string _LuaFileName = "";
            string _StrategyRunMode = "";
            string _BusiGUID = "";
            string _LuaFileIsEncrypted = "";
            if (param.Length > 1)
            {
                portID = param[1];
            }
            if (param.Length > 2)
            {
                stgID = param[2];
            }
            if (param.Length > 3)
            {
                vrsID = param[3];
            }
            if (param.Length > 4)
            {
                PID = param[4];
            }
            if (param.Length > 5)
            {
                x = param[5];
            }
            if (param.Length > 6)
            {
                y = param[6];
            }
            if (param.Length > 7)
            {
                w = param[7];
            }
            if (param.Length > 8)
            {
                tab_S1 = param[8];
            }
            if (param.Length > 9)
            {
                clientMode = param[9];
            }
            if (param.Length > 10)
            {
                _StrategyGUID = param[10];
            }
            if (param.Length > 11)
            {
                _StrategyUserVersion = param[11];
            }
            if (param.Length > 12)
            {
                _XmlFileName = param[12];
            }
            if (param.Length > 13)
            {
                _LuaFileName = param[13];
            }
            if (param.Length > 14)
            {
                _StrategyRunMode = param[14];
            }
            if (param.Length > 15)
            {
                Port_Stg = param[15];
            }
            if (param.Length > 16)
            {
                strategyName = param[16];
            }
            if (param.Length > 17)
            {
                _LuaFileIsEncrypted = param[17];
            }
            if (param.Length > 18)
            {
                _BusiGUID = param[18];
            }
            // Elements are filled by position: param[4] goes to X, param[5] to Y, param[6] to W
            // and param[7] to H. Positions 1 to 3 fill PID, SID and VID, and position 8 fills the
            // A element that constructDetail tests. Example: param[4]="10" gives <X>10</X>.
            StringBuilder the_str = new StringBuilder();
            the_str.AppendFormat("<Form name=\"{0}\">", name);
            the_str.Append("<X>" + PID + "</X>");
            the_str.Append("<Y>" + x + "</Y>");
            the_str.Append("<W>" + y + "</W>");
            the_str.Append("<H>" + w + "</H>");
            the_str.Append("<A>" + tab_S1 + "</A>");
            the_str.Append("<ClientMode>" + clientMode + "</ClientMode>");
            the_str.Append("<Tab>");
            the_str.Append("<PID>" + portID + "</PID>");
            the_str.Append("<SID>" + stgID + "</SID>");
            the_str.Append("<VID>" + vrsID + "</VID>");
            the_str.Append("<StrategyGUID>" + _StrategyGUID + "</StrategyGUID>");
            the_str.Append("<StrategyUserVersion>" + _StrategyUserVersion + "</StrategyUserVersion>");
            the_str.Append("<XmlFileName>" + _XmlFileName + "</XmlFileName>");
            the_str.Append("<LuaFileName>" + _LuaFileName + "</LuaFileName>");
            the_str.Append("<StrategyRunMode>" + _StrategyRunMode + "</StrategyRunMode>");
            the_str.Append("<PortfolioCode>" + Port_Stg + "</PortfolioCode>");
            the_str.Append("<StrategyName>" + strategyName + "</StrategyName>");
            the_str.Append("<LuaFileIsEncrypted>" + _LuaFileIsEncrypted + "</LuaFileIsEncrypted>");
            the_str.Append("<Encode>" + _BusiGUID + "</Encode>");
            the_str.Append("</Tab>");
            the_str.Append("</Form>");
            return the_str.ToString();
        }

        /// <summary>
        /// Sends the form handle and session details to the given window as a WM_COPYDATA payload
        /// with dwData 1001. While the DTS client is closing, the text is the handle with "-1"
        /// appended, so handle 65538 gives "65538-1". Otherwise it is the handle, environment key,
        /// company code and user ID joined by commas.
        /// </summary>
        private void SendMsg2UpgradeForm(IntPtr handle)
        {
            string tag = "";
            if (CallBackClass.DTSIsClosing)
            {
                tag = this.Handle + "-1";
            }
            else
            {
                tag = this.Handle + "," + this.m_environmentKey + "," + this.m_companyCode + "," + CallBackClass.BRIVIFENUserID;
            }
            // The string is copied to unmanaged UTF-16 memory. cbData counts bytes, two per
            // character with no terminator, so a 12-character tag sends 24 bytes. The buffer is
            // freed right after the send call returns.
            IntPtr sendTagStrP = Marshal.StringToHGlobalUni(tag);
            SystemFile.MethodFormCppDll.COPYDATASTRUCT date = new SystemFile.MethodFormCppDll.COPYDATASTRUCT();
            date.dwData = (IntPtr)1001;
            date.cbData = tag.Length * 2;
            date.lpData = sendTagStrP;
            SystemFile.MethodFormCppDll.SendMessage(handle, WM_COPYDATA, 0, ref date);
            Marshal.FreeHGlobal(sendTagStrP);
        }

        /// <summary>
        /// Uses the same transport as SendMsg2UpgradeForm, with another dwData value and payload.
        /// The payload is the handle, m_isDzhRun, the rememberCompanyCode flag as "1" or "0", the
        /// company code and the user ID, joined by commas. The literal message 0x4a is the Win32
        /// WM_COPYDATA value.
        /// </summary>
        private void SendClientModeMsg2UpgradeForm(IntPtr handle)
        {
            string tag = "";
            tag = this.Handle + "," + this.m_isDzhRun + "," + (this.rememberCompanyCode ? "1" : "0") + "," + this.m_companyCode + "," + CallBackClass.BRIVIFENUserID;
            IntPtr sendTagStrP = Marshal.StringToHGlobalUni(tag);
            SystemFile.MethodFormCppDll.COPYDATASTRUCT date = new SystemFile.MethodFormCppDll.COPYDATASTRUCT();
            date.dwData = (IntPtr) 0x3ed;
            date.cbData = tag.Length * 2;
            date.lpData = sendTagStrP;
            SystemFile.MethodFormCppDll.SendMessage(handle, 0x4a, 0, ref date);
            Marshal.FreeHGlobal(sendTagStrP);
        }

        /// <summary>
        /// Loops forever, checking smQueue every 50 ms under its SyncRoot lock. When the queue has
        /// entries, the form has a live handle and a client session exists, it posts ShowMonitor to
        /// the UI thread without waiting. A non-empty queue therefore gets a post on every tick
        /// until it is drained.
        /// </summary>
        private void OpenMonitorThread()
        {
            while (true)
            {
                Monitor.Enter(smQueue.SyncRoot);
                try
                {
                    if (((smQueue.Count > 0) && base.IsHandleCreated) && (!base.IsDisposed && (CallBackClass.ClientSession != IntPtr.Zero)))
                    {
                        // The delegate is created on first use and reused for every later post.
                        if (this.m_OpenMonitorDelegate == null)
                        {
                            this.m_OpenMonitorDelegate = new OpenMonitorDelegate(this.ShowMonitor);
                        }
                        base.BeginInvoke(this.m_OpenMonitorDelegate, null);
                    }
                }
                finally
                {
                    Monitor.Exit(smQueue.SyncRoot);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Splits on single spaces and returns the trimmed token that follows the first token equal
        /// to itemName, compared case-insensitively; returns "" when no token matches. Example:
        /// ("-p P1 -s S1", "-S") returns "S1". Two spaces in a row produce an empty token, so "-p
        /// P1" yields "" for -p.
        /// </summary>
        public string GetValueFromParamters(string parameters, string itemName)
        {
            string[] param = parameters.Split(new char[] { ' ' });
            if (param.Length > 0)
            {
                for (int i = 0; i < param.Length; i++)
                {
                    if (param[i].ToUpper().Trim() == itemName.Trim().ToUpper())
                    {
                        return param[i + 1].Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the trimmed SVNVersion of the first row matching the portfolio and strategy, or
        /// "" when no row matches. In LIKE, '%' matches any run of characters and '_' matches any
        /// single character. The pattern '%_1' therefore accepts any version of two or more
        /// characters ending in 1, such as "3_1" or "31".
        /// </summary>
        private string GetPSVVersion(string portfolioID, string strategyID)
        {
            DataAccess.Data.DTSUserPortfolioStrategyTable da = new DataAccess.Data.DTSUserPortfolioStrategyTable();
            string lastPsvSql = string.Format(" PortfolioID= '{0}' and StrategyID ='{1}' and SVNVersion like '%{2}'", EscapeSqlValue(portfolioID), EscapeSqlValue(strategyID), "_1");
            DataTable dtSsSSLPort = da.QueryTableSyncDBData(CallBackClass.ClientSession, lastPsvSql);
            if (dtSsSSLPort.Rows.Count > 0)
            {
                return dtSsSSLPort.Rows[0]["SVNVersion"].ToString().Trim();
            }
            return "";
        }

        /// <summary>
        /// Thread entry point. It sends ControlSSMethod command 0 and then command 1 for the
        /// strategy instance, 100 ms apart, and waits for status 1. It then dequeues a command line
        /// from smQueue, extends it and launches the monitor. Any exception is logged and shown in
        /// a message box.
        /// </summary>
        private void GetSSStateAndStartSM(object objparameter)
        {
            try
            {
                // The argument is the monitor's command line ("-p P1 -s S1001 -v 1 -u demo ...").
                string parameter = objparameter.ToString();
                string str1 = GetValueFromParamters(parameter, "-p");
                string strInstanceID = GetValueFromParamters(parameter, "-s");
                string str3 = GetValueFromParamters(parameter, "-v");
                string clientID = GetValueFromParamters(parameter, "-u");
                ControlSSInstance.GetInstance().ControlSSMethod(0, str1, strInstanceID, str3, clientID);
                Thread.Sleep(100);
                ControlSSInstance.GetInstance().ControlSSMethod(1, str1, strInstanceID, str3, clientID);
                // This PSV is the key looked up in SsStatusDic by the polling loop below.
                CallBackClass.PSV _PSV = new CallBackClass.PSV();
                _PSV.portfolioID = str1;
                _PSV.strategyID = strInstanceID;
                _PSV.versionID = str3;
                int _SsStatus = 0;
                DateTime startDate = DateTime.Now;
                // Polls every 100 ms under the dictionary's lock; a missing entry or a failed read
                // counts as status 0. Once the elapsed time reaches GetOverTimeSecond, the loop
                // logs and returns, so no monitor is opened and smQueue is not dequeued. Example:
                // with a 30-second limit, the loop makes at most about 300 checks before giving
                // up.
                while (_SsStatus != 1)
                {
                    Monitor.Enter(CallBackClass.SsStatusDic);
                    try
                    {
                        if (CallBackClass.SsStatusDic.ContainsKey(_PSV))
                        {
                            try
                            {
                                _SsStatus = CallBackClass.SsStatusDic[_PSV].SsStatus;
                            }
                            catch (Exception se)
                            {
                                SMExceptionLog.RecordDTSClientExceptionLog(base.GetType().Name, se);
                                _SsStatus = 0;
                            }
                        }
                    }
                    finally
                    {
                        Monitor.Exit(CallBackClass.SsStatusDic);
                    }
                    Thread.Sleep(100);
                    TimeSpan SsTimeSpanForOut = DateTime.Now - startDate;
                    if (SsTimeSpanForOut.TotalSeconds >= DataAccess.Data.CommonData.GetOverTimeSecond())
                    {
                        log.Info("启动策略超时，无法启动并打开监视！");
                        return;
                    }
                }
                if (_SsStatus != 1)
                {
                    MessageBox.Show("无法启动该策略，请联系系统管理员！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // The route string is fetched once and cached in routinfo. Its spaces become
                    // '◎' so the route stays a single token in the space-separated command line.
                    if (routinfo == "")
                    {
                        routinfo = CommonClass.GetRouteInfo(CallBackClass.Login_ConnectionStr);
                        routinfo = routinfo.Replace(' ', '◎');
                    }
                    // The dequeued entry is extended with switch/value pairs: the form handle,
                    // host, port, owner, the three subject names, the SSL port and the login
                    // details. The result is passed to RunStrategyMonitor and logged.
                    string connstr = smQueue.Dequeue().ToString();
                    connstr = string.Concat(new object[]
					{
						connstr,
						" -a ",
						base.Handle.ToString(),
						" -i " + CallBackClass.HostIp,
						" -t ",
						CallBackClass.HostPort,
						" -b ",
						CallBackClass.OwnerName,
						" -c ",
						CallBackClass.SCSGUIEDIT_CALP_SUBJECT,
						" -d ",
						CallBackClass.SCSMONITOR_CALP_SUBJECT,
						" -ssl ",
						CallBackClass.SCSSSL_CALP_SUBJECT,
						" -ut ",
						CallBackClass.OwnerType,
						" -sslport ",
						CallBackClass.SSLPort,
						" -LoginSeq ",
						CallBackClass.LoginSequence,
						" -LoginRoute ",
						routinfo,
						" -LoginSSP ",
						CallBackClass.Loginss_PortfolioID,
						" -LoginSSS ",
						CallBackClass.Loginss_StrategyID,
						" -LoginSSV ",
						CallBackClass.Loginss_VersionID
					});
                    StrategyMonitorHandler.GetInstance().RunStrategyMonitor(connstr);
                    log.InfoFormat("open sm ,parameter:{0}", connstr);
                }
            }
            catch (Exception se)
            {
                log.Error(se);
                MessageBox.Show("找不到监视画面。", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Sets m_ConnectFlag and clears the SCS session before connecting. When IsuserLB is above
        /// 0, it loads the IP/port list and calls ConnectDTSServer. Otherwise it sets the three
        /// subjects and opens the GUI link to HostIp:HostPort with command 1. Failures are logged
        /// and shown in a message box, and m_ConnectFlag stays set.
        /// </summary>
        private void Connect()
        {
            log.Info("start connect dts server");
            this.m_ConnectFlag = true;
            try
            {
                VELRITOR.Common.ConnectLoginTools.GetInstance().ClearSCSSession();
                if (CallBackClass.IsuserLB > 0)
                {
                    VELRITOR.Common.ConnectLoginTools.GetInstance().InitialCBIPPortList();
                    VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                }
                else
                {
                    SystemFile.MethodFormCppDll.changeSubjects(CallBackClass.SCSGUIEDIT_CALP_SUBJECT, CallBackClass.SCSMONITOR_CALP_SUBJECT, CallBackClass.SCSSSL_CALP_SUBJECT);
                    SystemFile.MethodFormCppDll.controlGUISCS(1, CallBackClass.HostIp, CallBackClass.HostPort);
                }
            }
            catch (Exception exception)
            {
                log.Error(exception);
                LuaFrameWork.SMGui.CustomerControls.BaseControl.BaseMessageBox.Show("连接服务器失败!", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Closes the GUI and SSL links with command 0, but only when a client session exists. It
        /// then aborts and joins the reconnect thread. If Abort or Join throws, the error is logged
        /// and the field keeps its reference.
        /// </summary>
        private void CloseConnect()
        {
            if (CallBackClass.ClientSession != IntPtr.Zero)
            {
                SystemFile.MethodFormCppDll.controlGUISCS(0, "", 0);
                SystemFile.MethodFormCppDll.controlSSLSCS(0, "", 0);
            }
            if (this.m_subThreadReConnectSCS != null)
            {
                try
                {
                    this.m_subThreadReConnectSCS.Abort();
                    this.m_subThreadReConnectSCS.Join();
                    this.m_subThreadReConnectSCS = null;
                }
                catch (Exception exception)
                {
                    log.Error(exception);
                }
            }
        }

        /// <summary>
        /// Reconnect loop. It first seeds m_ServerStateList with cps, scs and ssl set to false.
        /// Each pass then snapshots the three link flags, sleeps for RECONNECT_INTERVAL, and exits
        /// for good if the user was kicked out. The loop runs until m_ReConnectSCSThreadRunning
        /// turns false; an exception in a pass is logged and the loop continues.
        /// </summary>
        private void GetReConnectSCS()
        {
            int index = 0;
            if (!this.m_ServerStateList.ContainsKey("cps"))
            {
                this.m_ServerStateList.Add("cps", false);
            }
            if (!this.m_ServerStateList.ContainsKey("scs"))
            {
                this.m_ServerStateList.Add("scs", false);
            }
            if (!this.m_ServerStateList.ContainsKey("ssl"))
            {
                this.m_ServerStateList.Add("ssl", false);
            }
            while (this.m_ReConnectSCSThreadRunning)
            {
                try
                {
                    // The snapshot is taken before the sleep, so m_ServerStateList lags the live
                    // flags by up to one interval.
                    this.m_ServerStateList["cps"] = CallBackClass.IsConnectState;
                    this.m_ServerStateList["scs"] = CallBackClass.IsConnectSCS;
                    this.m_ServerStateList["ssl"] = CallBackClass.IsConnectSSL;
                    Thread.Sleep(CallBackClass.RECONNECT_INTERVAL);
                    if (this.m_IsTickOutUser)
                    {
                        return;
                    }
                    // If any of the three links is down, ConnectDTSServer is called and
                    // m_reconnectFlag is set. The next healthy pass then runs the recovery steps
                    // once.
                    if (!CallBackClass.IsConnectState || !CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL)
                    {
                        VELRITOR.Common.ConnectLoginTools.GetInstance().ConnectDTSServer();
                        this.m_reconnectFlag = true;
                        log.DebugFormat("重置索引：{0} 完成", index);
                        this.SendServerStatus2DZH();
                    }
                    else
                    {
                        // Recovery runs once per reconnect. In execution mode "1" the strategies
                        // are restarted only if the account check had succeeded, and the progress
                        // bar is closed in either case.
                        if (this.m_reconnectFlag)
                        {
                            log.DebugFormat("重新连接成功！", new object[0]);
                            this.m_reconnectFlag = false;
                            if (this.m_executionMode == "1")
                            {
                                if (this.m_isCheckAccountSuccess)
                                {
                                    log.Info("Reconectserver success,restart small vm strategy!");
                                    this.ControlSSSM4DZHStrategy(SSEnum.Start);
                                }
                                this.ProgressBarClose();
                            }
                        }
                        // Called on every healthy pass, not only after a reconnect; the data load
                        // inside has its own once-only flag.
                        this.DTSServerConnectedEvent();
                    }
                }
                catch (Exception se)
                {
                    log.Error(se);
                }
            }
        }

        /// <summary>
        /// Calls ProcessCachedLoginRequest, SendServerStatus2DZH, SendUserKickOutEvent,
        /// StartSubmit_Manager and UpdateDBData, in that order. Only UpdateDBData has a once-only
        /// guard here, so the others repeat on each call.
        /// </summary>
        private void DTSServerConnectedEvent()
        {
            LuaFrameWork.LocalLuaVM.LinkDTS2DZH.GetInstance().ProcessCachedLoginRequest();
            this.SendServerStatus2DZH();
            this.SendUserKickOutEvent();
            this.StartSubmit_Manager();
            this.UpdateDBData();
        }

        /// <summary>
        /// Loads reference data once per form. The flag is set before loading, so later calls skip
        /// the load even if this one threw partway through. Global variables are loaded and applied
        /// first. The issue, market, market-code, index, product and price-tick tables follow, each
        /// copied into SMGui.Utils.DTSTools.
        /// </summary>
        private void UpdateDBData()
        {
            if (!this.m_UpdatedDBFlag)
            {
                this.m_UpdatedDBFlag = true;
                log.InfoFormat("get db data begin", new object[0]);
                Common.GlobalVariableHelper.GetGlobalVariableData();
                this.InitialByGlobalVarMethod();
                log.Info("正在取得代码信息数据...");
                DataAccess.Data.GetDataTable.GetIssueMasterTableData(CallBackClass.IsGetLocalData);
                SMGui.Utils.DTSTools.DtIssueCode = DataAccess.Data.GetDataTable.DtIssueCode;
                log.Info("正在取得市场信息数据...");
                DataAccess.Data.GetDataTable.GetIssueMarketTableData(CallBackClass.IsGetLocalData);
                SMGui.Utils.DTSTools.DtIssueMarket = DataAccess.Data.GetDataTable.DtIssueMarket;
                DataAccess.Data.GetDataTable.GetMarketCodeTableData(CallBackClass.IsGetLocalData);
                SMGui.Utils.DTSTools.DtMarketCode = DataAccess.Data.GetDataTable.DtMarketCode;
                SMGui.Utils.GetDataTable.MarketCodeInfo = DataAccess.Data.GetDataTable.DtMarketCode;
                log.Info("正在取得指数信息数据...");
                DataAccess.Data.GetDataTable.GetIndexHeadTable(CallBackClass.IsGetLocalData);
                SMGui.Utils.DTSTools.DtIndexHeadData = DataAccess.Data.GetDataTable.DtIndexHeadData;
                log.Info("正在取得产品信息数据...");
                DataAccess.Data.GetDataTable.GetProductMasterData(CallBackClass.IsGetLocalData);
                SMGui.Utils.DTSTools.DtProductMaster = DataAccess.Data.GetDataTable.DtProductMaster;
                log.Info("正在取得价格变动单位...");
                DataAccess.Data.GetDataTable.GetPriceTickData("", CallBackClass.IsGetLocalData);
                // DtPriceTick is assigned near the end of the load.
                // SubThreadStartClientSubmitTools waits for it to become non-null before starting
                // the submit tools.
                SMGui.Utils.DTSTools.DtPriceTick = DataAccess.Data.GetDataTable.DtPriceTick;
                log.Info("正在取得SubmitManager中Event的消息结构...");
                this.LoadSubmitManagerEvent();
                log.InfoFormat("get db data end", new object[0]);
            }
        }

        /// <summary>
        /// Blocks, polling every 50 ms, until all three links report connected, then runs the
        /// guarded load. There is no timeout.
        /// </summary>
        private void StartUpdateDBData()
        {
            while (!CallBackClass.IsConnectSCS || !CallBackClass.IsConnectSSL || !CallBackClass.IsConnectState)
            {
                Thread.Sleep(50);
            }
            this.UpdateDBData();
        }

        /// <summary>
        /// Runs StartUpdateDBData on a background thread, so the wait does not block the caller and
        /// does not keep the process alive at exit.
        /// </summary>
        private void ThreadUpdateDBData()
        {
            new Thread(new ThreadStart(this.StartUpdateDBData))
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Skipped entirely in Tiger mode. In any other mode it polls every 500 ms until
        /// DtPriceTick, which UpdateDBData sets, is non-null, then starts the client submit tools.
        /// There is no timeout.
        /// </summary>
        private void SubThreadStartClientSubmitTools()
        {
            if (CallBackClass.ClientMode != ClientMode.Tiger)
            {
                while (SMGui.Utils.DTSTools.DtPriceTick == null)
                {
                    Thread.Sleep(500);
                }
                this.StartClientSubmitTools();
            }
        }
    }
}
