/*
 * Partial of the main form that keeps toolbar and menu visibility in step with flags stored under
 * the "System/MenuItemVisible" config section, where a flag that parses to 1 or is missing means
 * shown. RestoreMenuItemVisible and SetToolStripVisible read those flags through
 * GetMenuItemVisible and push them onto menu checks, single buttons and whole tool strips. The
 * form also enables link buttons from URLs in the common config XML, learns Chinese names for DZH
 * field keys by querying the data service, and turns string-named calls raised by the solution
 * control into calls on form methods.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Crownwood.DotNetMagic.Forms;

using log4net;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

using StrategyStudio.Common;
using StrategyStudio.BLL;
using DesignView.Util;
using StrategyStudio.CustomControls;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.MainForms
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : DotNetMagicForm
    {
        /// <summary>
        /// Each flag counts as visible only when it reads exactly 1. FileSet and OperateSet drive
        /// both menu checks and toolbar buttons, while EditSet and DebugSet only set their menu
        /// check; the FileSet check is set inside SetFileSetToolBarVisible.
        /// </summary>
        public void RestoreMenuItemVisible()
        {
            bool fileSetVisible = GetMenuItemVisible("FileSet") == 1 ? true : false;
            SetFileSetToolBarVisible(fileSetVisible);
            bool editSetVisible = GetMenuItemVisible("EditSet") == 1 ? true : false;
            subEditSetMenuItem.Checked = editSetVisible;
            bool operateSetVisible = GetMenuItemVisible("OperateSet") == 1 ? true : false;
            subOperateSetMenuItem.Checked = operateSetVisible;
            SetOperateSetToolBarVisible(operateSetVisible);
            bool debugSetVisible = GetMenuItemVisible("DebugSet") == 1 ? true : false;
            subDebugSetMenuItem.Checked = debugSetVisible;
        }

        /// <summary>
        /// The FileSet menu check and its two buttons are set together so the menu tick always
        /// matches what is shown.
        /// </summary>
        public void SetFileSetToolBarVisible(bool invalue)
        {
            subFileSetMenuItem.Checked = invalue;
            AddStrategyToolButton.Visible = invalue;
            editStrategyToolButton.Visible = invalue;
        }

        /// <summary>
        /// Unlike the file set, this leaves the OperateSet menu check alone, so callers must set
        /// subOperateSetMenuItem.Checked themselves.
        /// </summary>
        public void SetOperateSetToolBarVisible(bool invalue)
        {
            submitStrategyToolButton.Visible = invalue;
            UpgradeStrategyToolButton.Visible = invalue;
            deleteStrategyToolButton.Visible = invalue;
            SVNSynchronizationToolButton.Visible = invalue;
            LocalRunToolButton.Visible = invalue;
            backTestStripButton.Visible = invalue;
        }



        /// <summary>
        /// Shows or hides whole tool strips in the top panel by their Tag. "Home" shows if
        /// OperateSet or FileSet is on, and "Edit&amp;File" if FileSet or EditSet is on. For
        /// example, FileSet=0, EditSet=1, OperateSet=0 hides Home and shows Edit&amp;File. Strips
        /// with no Tag or another Tag keep their current visibility.
        /// </summary>
        public void SetToolStripVisible()
        {
            bool fileSetVisible = GetMenuItemVisible("FileSet") == 1 ? true : false;
            bool editSetVisible = GetMenuItemVisible("EditSet") == 1 ? true : false;
            bool operateSetVisible = GetMenuItemVisible("OperateSet") == 1 ? true : false;
            GetMenuItemVisible("DebugSet");
            foreach (ToolStrip control in toolStripContainer.TopToolStripPanel.Controls)
            {
                if (control.Tag != null)
                {
                    if (control.Tag.ToString() == "Home")
                    {
                        control.Visible = (operateSetVisible) ? true : fileSetVisible;
                    }
                    if (control.Tag.ToString() == "Edit&File")
                    {
                        control.Visible = (fileSetVisible) ? true : editSetVisible;
                    }
                }
            }
        }


        /// <summary>
        /// Writes the raw string to the section GetMenuItemVisible reads, so only a value that
        /// parses to 1 is later read back as visible.
        /// </summary>
        public void SetMenuItemVisible(string itemname, string invalue)
        {

            Tools.SetSysConfigItemValue("System/MenuItemVisible", itemname, invalue);
        }

        /// <summary>
        /// The read is done under thisLock. A missing item defaults to "1", and text that does not
        /// parse also gives 1. So "0" gives 0 (hidden), "abc" gives 1 (shown), and "2" gives 2,
        /// which callers comparing with 1 treat as hidden.
        /// </summary>
        public int GetMenuItemVisible(string itemname)
        {
            int result = 1;

            lock (thisLock)
            {
                string configValue = Tools.GetSysConfigItemValue("System/MenuItemVisible", itemname, "1");
                if (int.TryParse(configValue, out result))
                {
                    return result;
                }
            }

            return 1;
        }
        /// <summary>
        /// Its object parameter is ignored, so the method can serve as a single-argument callback;
        /// it loads the Lua, general, XML and DZH field-name keyword tables in that order.
        /// </summary>
        private void InitKeyWord(object obj)
        {
            InitGlobalVariables initKeyWord = new StrategyStudio.Common.InitGlobalVariables();
            initKeyWord.InitLuaKeywords();
            initKeyWord.InitKeywords();
            initKeyWord.InitXMLKeyword();
            initKeyWord.InitDzhChsFiledName();
        }
        /// <summary>
        /// Picks the capital account strategy ID from a ';'-separated config value: admin
        /// environments take the second entry and others the first. With "A;B", an admin gets B and
        /// others get A. If the chosen entry is missing or empty, an empty ID is passed on.
        /// </summary>
        private void AddBrokerEnvironment(object dtsSystemID)
        {
            log.Info("点卡激活成功，开始启动设置资金账号策略。");
            string configPath = Application.StartupPath + Strings.CommonConfigPath;
            string listString = GlobalVariables.Instance.GetXmlNodeValue(configPath, "CommonConfig/CapitalAccountInfo");
            string capitalAccountServiceID = string.Empty;

            string ids = GlobalVariables.Instance.GetXmlNodeValue(configPath, "CommonConfig/CapitalAccountManageStrategyID");
            string[] servicesId = ids.Split(';');
            DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID.ToString());
            if (info.IsAdmin)
            {
                if (servicesId.Length > 1 && !string.IsNullOrEmpty(servicesId[1]))
                {
                    capitalAccountServiceID = servicesId[1];
                }
            }
            else
            {
                if (servicesId.Length > 0 && !string.IsNullOrEmpty(servicesId[0]))
                {
                    capitalAccountServiceID = servicesId[0];
                }
            }

            this.StartCapitalAccountManageStrategy(capitalAccountServiceID, info, false);
        }

        #region manual roll-in dzh key word
        /// <summary>
        /// Packs the three strings into an object array so the worker can keep a single-object
        /// signature; here the worker runs synchronously on the caller's thread.
        /// </summary>
        public void GetChsFildName(string lc_classtype, string lc_variety, string lc_keylist)
        {
            GetChsFildNameInThread(new object[]{lc_classtype,lc_variety,lc_keylist});
        }
        /// <summary>
        /// Does nothing unless logged in as DZH. It walks the comma-separated keys with quotes
        /// removed, but it returns, rather than skipping, on the first key that is Chinese text, a
        /// number, or gets a reply without a cname block. Any keys after that are left unprocessed.
        /// </summary>
        private void GetChsFildNameInThread(object inobj)
        {
            object[] objs = inobj as object[];
            string lc_classtype = objs[0].ToString();
            string lc_variety = objs[1].ToString();
            string lc_keylist = objs[2].ToString();
            if (GlobalVariables.LogInType != LogType.DZH)
            {
                return;
            }
            String[] lc_keyarray = lc_keylist.Split(',');
            string lc_temkey = string.Empty;
            for (int i = 0; i < lc_keyarray.Length; i++)
            {
                lc_temkey = lc_keyarray[i].Replace("\"", "");
                if (ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.IsHz(lc_temkey))//if is Hz type
                {
                    return;
                }
                // Lookups use the upper-cased key, matching how new entries are stored below, so
                // keys already known skip the service request.
                if (!Strings.DzhChsKeyWords.ContainsKey(lc_temkey.ToUpper()))
                {
                    int t = 0;
                    if (int.TryParse(lc_temkey, out t))//if is num type
                    {
                        return;
                    }
                    string gzadctopzb = @"service=dfixindi&type=query&where=class=" + lc_classtype+";variety="+lc_variety+";allparam=1&key=" + lc_temkey;
                    string gzadctopzb_back = "";
                    // The request blocks until the data service answers, and the reply text comes
                    // back through the out parameter.
                    LuaMaker.DZHDataManager.GetInstance().SyncReqData(gzadctopzb, out gzadctopzb_back);
                    if (!gzadctopzb_back.Contains("[\"cname\"]={"))
                    {
                        return;
                    }
                    // The reply is cut at "cname"]=, then "ename"]=, then "class"]=, and each part
                    // is stripped of brackets and braces and split on commas. A tail of
                    // {"c1","c2"},["ename"]={"ma","mb"},[ yields the Chinese list "c1","c2" and
                    // the English list "ma","mb", with the quote marks kept.
                    string[] tszbReplyArr = Regex.Split(gzadctopzb_back, "\"cname\"]=", RegexOptions.IgnoreCase);
                    string[] tszbReplyArr1 = Regex.Split(tszbReplyArr[1], "\"ename\"]=", RegexOptions.IgnoreCase);
                    string zbcnametem = tszbReplyArr1[0].Replace("[", "").Replace("]", "").Replace("{", "").Replace("}", "").TrimEnd(',');
                    String[] zbcname = zbcnametem.Split(',');
                    string zbenametem = Regex.Split(tszbReplyArr1[1], "\"class\"]=", RegexOptions.IgnoreCase)[0].Replace("[", "").Replace("]", "").Replace("{", "").Replace("}", "").TrimEnd(',');
                    String[] zbename = zbenametem.Split(',');
                    // Names are paired by position, so English entry j gets Chinese entry j. Each
                    // new upper-cased name goes into the in-memory dictionary and is also saved
                    // through SetDzhKeyWords, and names already present are left unchanged.
                    for (int j = 0; j < zbename.Length; j++)
                    {
                        string tem = zbename[j].ToUpper();
                        if (!Strings.DzhChsKeyWords.ContainsKey(tem))
                        {
                            Strings.DzhChsKeyWords.Add(tem, zbcname[j]);
                            ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.SetDzhKeyWords("KeyWord", tem, zbcname[j]);
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The App Store button is enabled only when DtsAppStoreUrl in the common config is
        /// non-empty.
        /// </summary>
        private void SetDtsAppStoretoolStripEnabled()
        {
            string DtsAppStoreurl = Tools.GetXmlItemValue(Application.StartupPath + "\\" + Strings.CommonConfigPath, "CommonConfig", "DtsAppStoreUrl", "");
            if (DtsAppStoreurl == "")
            {
                this.InDtsAppStoretoolStrip.Enabled = false;
                return;
            }
            this.InDtsAppStoretoolStrip.Enabled = true;
        }
        /// <summary>
        /// The forum button is enabled only when BBSUrl in the common config is non-empty.
        /// </summary>
        private void SetBbstoolStripEnabled()
        {
            string Bbsurl = Tools.GetXmlItemValue(Application.StartupPath + "\\" + Strings.CommonConfigPath, "CommonConfig", "BBSUrl", "");
            if (Bbsurl == "")
            {
                this.InBbstoolStrip.Enabled = false;
                return;
            }
            this.InBbstoolStrip.Enabled = true;
        }
        /// <summary>
        /// The URL is read again at click time, so an emptied setting makes the click do nothing.
        /// The page title is the button text with 进入 removed.
        /// </summary>
        private void InDtsAppStoretoolStrip_Click(object sender, EventArgs e)
        {
            string DtsAppStoreurl = Tools.GetXmlItemValue(Application.StartupPath + "\\" + Strings.CommonConfigPath, "CommonConfig", "DtsAppStoreUrl", "");
            if (DtsAppStoreurl == "")
            {
                return;
            }
            this.GotoUrl(DtsAppStoreurl,this.InDtsAppStoretoolStrip.Text.Replace("进入",""));
        }
        /// <summary>
        /// Same as the App Store click: the URL is re-read and the title is the button text without
        /// 进入.
        /// </summary>
        private void InBbstoolStrip_Click(object sender, EventArgs e)
        {
            string Bbsurl = Tools.GetXmlItemValue(Application.StartupPath + "\\" + Strings.CommonConfigPath, "CommonConfig", "BBSUrl", "");
            if (Bbsurl == "")
            {
                return;
            }
            this.GotoUrl(Bbsurl,this.InBbstoolStrip.Text.Replace("进入",""));
        }

        /// <summary>
        /// Returns at once if the form is already in the requested state. TopMost is held on while
        /// the state changes and cleared at the end, for every case, including unknown values.
        /// </summary>
        private void SetFormWindowState(FormWindowState windowState)
        {
            if (this.WindowState == windowState)
                return;

            //后加，解决窗体全屏与非全屏闪烁问题
            this.TopMost = true;
            switch (windowState)
            {
                case FormWindowState.Maximized:
                    this.SuspendLayout();
                    this.WindowState = FormWindowState.Maximized;
                    this.MainForm_SizeChanged(this, EventArgs.Empty);
                    break;
                case FormWindowState.Minimized:
                    this.WindowState = FormWindowState.Minimized;
                    break;
                // Restoring to normal sets padding to the 3D border width, reapplies the saved
                // size and resets the maximize button's hover look. Layout is then resumed and
                // Update forces an immediate repaint.
                case FormWindowState.Normal:
                    this.SuspendLayout();
                    this.Padding = new Padding(SystemInformation.Border3DSize.Width);
                    this.WindowState = FormWindowState.Normal;
                    this.ReStoreFormSize();
                    this.btnMax_MouseLeave(this.btnMax, EventArgs.Empty);
                    this.ResumeLayout();
                    this.Update();
                    break;
                default:
                    break;
            }
            this.TopMost = false;
        }
        /// <summary>
        /// Maps a method name from the solution control to a form method. The five password methods
        /// need at least six parameters and put their return value in e.Result; on a shortfall,
        /// e.Result gets an error message instead. Run, stop and web-page calls return nothing, so
        /// a shortfall is only logged and e.Result is left as it was. Extra parameters are ignored.
        /// </summary>
        private void solutionControl_InvokeMethod(object sender, InvokeMethodEventArgs e)
        {
            try
            {
                switch (e.MethodName)
                {
                    case "ConfirmStrategyPSVPassword":
                        if (e.ParamLength >= 6)
                        {
                            e.Result = this.ConfirmStrategyPSVPassword(e.Param[0], e.Param[1], e.Param[2], e.Param[3], e.Param[4], e.Param[5]);
                        }
                        else
                        {
                            e.Result = string.Format("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "ConfirmStrategyPSVPWD":
                        if (e.ParamLength >= 6)
                        {
                            e.Result = this.ConfirmStrategyPSVPWD(e.Param[0], e.Param[1], e.Param[2], e.Param[3], e.Param[4], e.Param[5]);
                        }
                        else
                        {
                            e.Result = string.Format("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "RemoveStrategyPSVPassword":
                        if (e.ParamLength >= 6)
                        {
                            e.Result = this.RemoveStrategyPSVPassword(e.Param[0], e.Param[1], e.Param[2], e.Param[3], e.Param[4], e.Param[5]);
                        }
                        else
                        {
                            e.Result = string.Format("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "ChangeStrategyPSVPassword":
                        if (e.ParamLength >= 6)
                        {
                            e.Result = this.ChangeStrategyPSVPassword(e.Param[0], e.Param[1], e.Param[2], e.Param[3], e.Param[4], e.Param[5]);
                        }
                        else
                        {
                            e.Result = string.Format("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "AddStrategyPSVPassword":
                        if (e.ParamLength >= 6)
                        {
                            e.Result = this.AddStrategyPSVPassword(e.Param[0], e.Param[1], e.Param[2], e.Param[3], e.Param[4], e.Param[5]);
                        }
                        else
                        {
                            e.Result = string.Format("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;

                    case "WebRunStrategyJson":
                        if (e.ParamLength >= 1)
                        {
                            this.WebRunStrategyJson(e.Param[0]);
                        }
                        else
                        {
                            log.InfoFormat("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "BackGroundRunStrategyVM":
                        if (e.ParamLength >= 4)
                        {
                            this.BackGroundRunStrategyVM(e.Param[0], e.Param[1], e.Param[2], e.Param[3]);
                        }
                        else
                        {
                            log.InfoFormat("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    // Only the last three parameters of BackGroundRunStrategy come from the
                    // caller, and the first nine are passed as empty strings.
                    case "BackGroundRunStrategy":
                        if (e.ParamLength >= 3)
                        {
                            this.BackGroundRunStrategy(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, e.Param[0], e.Param[1], e.Param[2]);
                        }
                        else
                        {
                            log.InfoFormat("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    case "StopSMBackGround":
                        if (e.ParamLength >= 3)
                        {
                            this.StopSMBackGround(e.Param[0], e.Param[1], e.Param[2]);
                        }
                        else
                        {
                            log.InfoFormat("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    // new Uri throws on a malformed address, which lands in the catch below and is
                    // reported through e.Result.
                    case "AddWebPage":
                        if (e.ParamLength >= 3)
                        {
                            this.OpenWebURL(new Uri(e.Param[0]), e.Param[1], e.Param[2]);
                        }
                        else
                        {
                            log.InfoFormat("对函数{0}的调用参数{1}不配置.", e.MethodName, string.Join("$$", e.Param));
                        }
                        break;
                    // An unknown name does not throw; the caller gets the message in e.Result,
                    // with the parameters joined by "$$".
                    default:
                        e.Result = string.Format("未实现方法:{0},参数:{1}", e.MethodName, string.Join("$$", e.Param));
                        break;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                e.Result = string.Format("执行函数:{0},参数:{1}失败,具体信息如下:{2}.", e.MethodName, string.Join("$$", e.Param), ex.Message);
            }
        }

        /// <summary>
        /// Adding an environment from the solution control reuses the menu item's click handler
        /// with the same sender and arguments.
        /// </summary>
        private void solutionControl_AddEnvironment(object sender, EventArgs e)
        {
            this.AddBrokerEnvironmentMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Passes the event's system ID straight to investor certification.
        /// </summary>
        private void solutionControl_CertificateInvestors(object sender, EnvironmentEventArgs e)
        {
            this.CertificateInvestor(e.DTSSystemID);
        }

        /// <summary>
        /// Passes the event's system ID straight to the login routine.
        /// </summary>
        private void solutionControl_LoginEnvironment(object sender, EnvironmentEventArgs e)
        {
            this.LoginVELRITOR(e.DTSSystemID);
        }
    }
}
