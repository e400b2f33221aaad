/*
 * Home tab that hosts a WebShownControl and chooses what it shows. The constructor loads the local
 * error page and starts a background thread that tries each configured home address until one
 * answers. That thread then prefers a solution page from the logon environment, or else from the
 * first environment that needs no login. Most public methods, exposed to COM, forward a method
 * name and string arguments through the InvokeMethod event and convert the handler's Result. The
 * rest drive the hosted browser or open the subscription dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using DesignView.CustomControls;
using DesignView.Util;
using log4net;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using StrategyStudio.Dialogs;
using System.Runtime.InteropServices;
using System.Threading;
using DesignView;
using StrategyStudio.Model;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 首页
    /// </summary>
    [ComVisible(true)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class homepage : BaseControl
    {
        /// <summary>
        /// Logger for home-page selection and dialog errors.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components;
        private WebShownControl webBrowser;

        public delegate void InvokeMethodEventHandler(object sender, InvokeMethodEventArgs e);
        /// <summary>
        /// Handlers read the method name and arguments from InvokeMethodEventArgs and may set
        /// Result, which is read back after all handlers return.
        /// </summary>
        public event InvokeMethodEventHandler InvokeMethod;

        #region 构造函数

        public homepage()
        {
            InitializeComponent();

            webBrowser = new WebShownControl("InitSolutionInfo", this);
            webBrowser.Dock = DockStyle.Fill;
            Controls.Add(webBrowser);

            // The local error page is the fallback and stays loaded if no address below answers.
            webBrowser.UriAddress = new Uri(Application.StartupPath + "\\ErrorPage.htm");
            // Returns at once; the address checks run on a background thread.
            GoHomePage();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The browser is disposed only if it is not already disposed.
                if (webBrowser != null && !webBrowser.IsDisposed)
                {
                    webBrowser.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ContextMenuStrip = null;
            this.DoubleBuffered = true;
            this.Name = "homepage";
            this.Size = new Size(600, 477);
            this.TabText = "首页";
            this.ResumeLayout(false);
        }

        #region 业务逻辑方法

        /// <summary>
        /// 转到首页,根据配置文件的设置
        /// </summary>
        public void GoHomePage()
        {
            // A background thread does not keep the process alive, and it keeps the reachability
            // checks and web-service calls off the UI thread.
            Thread backgroundThread = new Thread(new ThreadStart(GoHomePageCore));//线程函数：不带参数，返回类型为空
            backgroundThread.Name = "Set Main HomePage";
            //设为后台线程
            backgroundThread.IsBackground = true;
            //启动线程
            backgroundThread.Start();
        }

        private void GoHomePageCore()
        {
            string homePageConfig = Application.StartupPath + Strings.CommonConfigPath;
            //首页的配置是多个，分号(;)隔开，然后对每个地址进行测试，如果地址有效可以连接打开，则直接打开，并不再尝试其他附加的首页。
            string homePage = GlobalVariables.Instance.GetXmlNodeValue(homePageConfig, "CommonConfig/Homepage");
            // The setting comes through the GlobalVariables cache, so a changed file is seen only
            // after that entry is cleared or overwritten; an empty or missing setting falls back
            // to a built-in address.
            if (string.IsNullOrEmpty(homePage))
            {
                homePage = @"http://pay.example/detail/product.jsp?product=108";
            }

            //首页尝试，打开第一个可以连接的地址。
            string[] homePagePaths = homePage.Split(';');
            // Example: for "a;b" where a does not answer, a is skipped and b is loaded; the loop
            // stops at the first address that answers.
            for (int i = 0; i < homePagePaths.Length; i++)
            {
                try
                {
                    // Each entry passes through CommonFunction.GetInvalidateURL before the
                    // reachability test; an exception for one entry is logged and the next entry
                    // is tried.
                    string hPage = CommonFunction.GetInvalidateURL(homePagePaths[i]);
                    bool isAccess = CommonFunction.IsAccessibleURL(hPage);
                    if (isAccess)
                    {
                        webBrowser.UriAddress = new Uri(hPage);
                        break;
                    }
                }
                catch (Exception ex)
                {
                    log.Error(ex);
                }
            }
            // This runs even after a configured address was loaded, so a usable solution page from
            // the logon environment replaces it.
            if (!string.IsNullOrEmpty(GlobalVariables.StartParams.LogonID))
            {
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(GlobalVariables.StartParams.LogonID);
                if (SetEnvironmentSolutionAsHomepage(environment))
                {
                    return;
                }
            }
            //再尝试从各环境获取一个Solution信息作为首页
            List<DTSEnvironmentInfo> environmentList = EnvironmentManager.EnvironmentList;
            // Environments that need login are skipped, and the first one that yields a reachable
            // solution ends the search; if none does, the page chosen above stays.
            foreach (var item in environmentList)
            {
                if (item.IsNeedLogin)
                {
                    continue;
                }
                if (SetEnvironmentSolutionAsHomepage(item))
                {
                    return;
                }
            }


        }

        /// <summary>
        /// Returns true only after navigating to the first visible, enabled solution whose URL
        /// answers. An empty or unavailable environment returns false at once.
        /// </summary>
        private bool SetEnvironmentSolutionAsHomepage(DTSEnvironmentInfo environment)
        {
            // Returns false at once for a null or unavailable environment, so the caller moves on
            // to the next one.
            if (environment.IsNull || !environment.IsAvailable)
            {
                return false;
            }
            DataTable dt = null;

            SolutionInfo tempSolution;
            string uri;
            try
            {
                // Fetches this user's solutions from the environment's web service; the table is
                // disposed in the finally block.
                dt = WebServices.Instance[environment.WebServicesURL].GDTSUPGetSolution(environment.DTSUserID);
                if (dt == null || dt.Rows.Count == 0)
                {
                    log.InfoFormat(string.Format("用户{0}在环境【{1}】下的Solution信息为空。", environment.DTSUserID, environment.WebServicesURL));
                }
                log.InfoFormat(string.Format("用户{0}在环境【{1}】下的有{2}个Solution。", environment.DTSUserID, environment.WebServicesURL, dt.Rows.Count));

                // With more than one row, the rows are reordered by SolutionID through the default
                // view; ToTable builds a new table, so the original is disposed and the sorted
                // copy replaces it.
                if (dt != null && dt.Rows.Count > 1)
                {
                    DataView view = dt.DefaultView;
                    view.Sort = "SolutionID";
                    dt.Dispose();
                    dt = view.ToTable();
                    view.Dispose();
                }

                #region 设置第一个可用的方案为缺省首页
                // Rows are tried in order, and the first one that is visible, enabled and
                // reachable becomes the home page.
                foreach (DataRow solutionRow in dt.Rows)
                {

                    tempSolution = new SolutionInfo();
                    tempSolution.RoleSolutionID = solutionRow["RoleSolutionID"].ToString();
                    tempSolution.SolutionID = solutionRow["SolutionID"].ToString();
                    tempSolution.DisplayName = solutionRow["DisplayName"].ToString();
                    tempSolution.CanDisplay = solutionRow["CanDisplay"].ToString();
                    tempSolution.CanOpen = solutionRow["CanOpen"].ToString();
                    if (tempSolution.Visible && tempSolution.Enable)
                    {
                        // Example: with SolutionURL "S", RoleSolutionID 5 and SolutionID 12, the
                        // address is "S?RoleSolutionID=5&SolutionID=12".
                        uri = string.Format("{0}?RoleSolutionID={1}&SolutionID={2}", environment.SolutionURL, tempSolution.RoleSolutionID, tempSolution.SolutionID);
                        if (CommonFunction.IsAccessibleURL(uri))
                        {
                            log.InfoFormat("当前首页地址为{0}", uri);
                            // The system ID is set before the address, so the browser already has
                            // it when navigation starts.
                            webBrowser.DTSSystemID = environment.DTSSystemID;
                            webBrowser.UriAddress = new Uri(uri);

                            // This may run on the background thread, so SetTitle marshals to the
                            // UI thread itself.
                            SetTitle(string.Format("{0}_{1}", environment.DTSHostName, "首页"));
                            return true;
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure is logged and false is returned, so the caller goes on to the next
                // environment.
                log.InfoFormat("获取环境{0}下的Solution失败，具体信息如下：{1}.", environment, ex.Message);
            }
            finally
            {
                // Disposes whichever table is current, the original or the sorted copy.
                if (dt != null)
                {
                    dt.Dispose();
                    dt = null;
                }
            }
            return false;
        }

        private delegate void SetTitleDelegate(string title);

        private void SetTitle(string title)
        {
            // A control that is disposed or being disposed cannot accept BeginInvoke, so the title
            // update is dropped.
            if (IsDisposed || Disposing)
            {
                return;
            }
            if (InvokeRequired)
            {
                // BeginInvoke queues this same method on the UI thread and returns without
                // waiting; that second call then passes the InvokeRequired test.
                BeginInvoke(new SetTitleDelegate(SetTitle), title);
                return;
            }
            // The base class's tabPage is updated only while it still exists.
            if (tabPage != null && !tabPage.IsDisposed && !tabPage.Disposing)
            {
                tabPage.Title = title;
            }
        }

        /// <summary>
        /// 方法执行
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnInvokeMethod(InvokeMethodEventArgs e)
        {
            // With no subscriber nothing is called, and the Result of the arguments stays unset.
            if (InvokeMethod != null)
            {
                InvokeMethod(this, e);
            }
        }

        /// <summary>
        /// 在页面中添加WebPage
        /// </summary>
        /// <param name="webURL">Web网址</param>
        /// <param name="dtsSystemID">环境编号</param>
        /// <param name="tabTitle">WebTab的标题</param>
        public void AddWebPage(string webURL, string dtsSystemID, string tabTitle)
        {
            //获取当前环境
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            // A missing environment is only logged; the title is still built from its DTSHostName.
            if (environment.IsNull)
            {
                log.InfoFormat("未能找到环境ID为{0}的环境。", dtsSystemID);
            }
            // Example: the host name "HostA" and the title "Report" give the tab title
            // "HostA_Report".
            tabTitle = string.Format("{0}_{1}", environment.DTSHostName, tabTitle);
            // The handler receives the URL, the prefixed title and "InitInfo", in that order.
            InvokeMetodCore("AddWebPage", new string[3]{ webURL, tabTitle, "InitInfo" });
        }

        /// <summary>
        /// 后台执行策略【研究模块】
        /// </summary>
        /// <param name="DTSSystemID">环境ID</param>
        /// <param name="openSM">策略重要信息</param>
        public void BackGroundRunStrategyVM(string DTSSystemID, string openSM, string strategyGUID, string version)
        {
            // Forwarded as given; no result is read.
            InvokeMetodCore("BackGroundRunStrategyVM", new string[] { DTSSystemID, openSM, strategyGUID, version });
        }


        /// <summary>
        /// 后台执行策略【研究模块】
        /// </summary>
        /// <param name="companyCode">当前环境所属公司</param>
        /// <param name="openSM">策略重要信息</param>
        public void BackGroundRunStrategy(string companyCode, string openSM, string PSV)
        {
            InvokeMetodCore("BackGroundRunStrategy", new string[] { companyCode, openSM, PSV });
        }

        /// <summary>
        /// 停用【某策略】组合金牛策略，在实时交易界面上显示。
        /// </summary>
        /// <param name="companyCode">当前环境所属公司</param>
        /// <param name="strategyGuid">策略Guid</param>
        /// <param name="version">策略版本号</param>
        public void StopSMBackGround(string companyCode,string strategyGuid, string version)
        {
            InvokeMetodCore("StopSMBackGround", new string[] { companyCode, strategyGuid, version });
        }

        /// <summary>
        /// 确认策略是否已存在密码
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGuid"></param>
        public bool ConfirmStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName,string strategyGuid)
        {
            // The handler's Result is parsed as a Boolean, and null or any text other than "true"
            // or "false" in any letter case gives false. Example: "True" gives true, "1" gives
            // false.
            object result = InvokeMetodCore("ConfirmStrategyPSVPassword", new string[] { dtsSystemID, portfolioID, strategyID, versionID, strategyName, strategyGuid });
            bool hasPassword = false;
            string strHasPassword = result == null ? string.Empty : result.ToString();
            bool.TryParse(strHasPassword, out hasPassword);
            return hasPassword;
        }

        /// <summary>
        /// 返回提取密码的值
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public string ConfirmStrategyPSVPWD(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // Returns null when the handler leaves Result null; otherwise returns its ToString
            // text.
            object password = InvokeMetodCore("ConfirmStrategyPSVPWD", new string[] { dtsSystemID, portfolioID, strategyID, versionID, strategyName, strategyGuid });
            string strPwd = null;
            if (password != null)
            {
                strPwd = password.ToString();
            }
            return strPwd;
        }


        /// <summary>
        /// 删除策略版本密码
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public bool RemoveStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // The same conversion as ConfirmStrategyPSVPassword: only a Result whose text parses
            // as true gives true.
            object result = InvokeMetodCore("RemoveStrategyPSVPassword", new string[] { dtsSystemID, portfolioID, strategyID, versionID, strategyName, strategyGuid });
            bool isRemoved = false;
            string str = result == null ? string.Empty : result.ToString();
            bool.TryParse(str, out isRemoved);
            return isRemoved;
        }


        /// <summary>
        /// 修改策略密码
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGuid"></param>
        /// <returns></returns>
        public bool ChangeStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // Parsed like the other password calls; anything that does not parse as true gives
            // false.
            object result = InvokeMetodCore("ChangeStrategyPSVPassword", new string[] { dtsSystemID, portfolioID, strategyID, versionID, strategyName, strategyGuid });
            bool isChanged = false;
            string str = result == null ? string.Empty : result.ToString();
            bool.TryParse(str, out isChanged);
            return isChanged;
        }


        /// <summary>
        /// 添加策略版本密码
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="portfolioID"></param>
        /// <param name="strategyID"></param>
        /// <param name="versionID"></param>
        /// <param name="strategyName"></param>
        /// <param name="strategyGuid"></param>
        public bool AddStrategyPSVPassword(string dtsSystemID, string portfolioID, string strategyID, string versionID, string strategyName, string strategyGuid)
        {
            // Parsed like the other password calls; a null Result gives false.
            object result = InvokeMetodCore("AddStrategyPSVPassword", new string[] { dtsSystemID, portfolioID, strategyID, versionID, strategyName, strategyGuid });
            bool isAdded = false;
            string str = result == null ? string.Empty : result.ToString();
            bool.TryParse(str, out isAdded);
            return isAdded;
        }


        /// <summary>
        /// Web执行回调策略
        /// </summary>
        /// <param name="jsonVELRITORStartParams">策略启动参数(Json)</param>
        public void WebRunStrategyJson(string jsonVELRITORStartParams)
        {
            // The JSON text is passed through without parsing.
            InvokeMetodCore("WebRunStrategyJson", new string[] { jsonVELRITORStartParams });
        }

        /// <summary>
        /// 调用指定的关键字，并返回执行结果
        /// </summary>
        /// <param name="methodName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private object InvokeMetodCore(string methodName, params string[] args)
        {
            // Runs the handlers synchronously on the calling thread, so Result is complete once
            // OnInvokeMethod returns.
            InvokeMethodEventArgs e = new InvokeMethodEventArgs(methodName, args);
            OnInvokeMethod(e);
            return e.Result;
        }




        /// <summary>
        /// 显示最新的订阅方案框
        /// </summary>
        /// <param name="dtsSystemID">环境编码</param>
        /// <param name="strRoleModuleID">方案所属模块ID</param>
        /// <param name="strRoleSolutionID">方案ID</param>
        public void ShowModifySSInDialog(string dtsSystemID, string strRoleModuleID, string strRoleSolutionID)
        {
            if (string.IsNullOrEmpty(dtsSystemID) || string.IsNullOrEmpty(strRoleSolutionID) || string.IsNullOrEmpty(strRoleModuleID))
            {
                MessageBox.Show(string.Format("dtsSystemID:{0}, RoleModuleID:{1}, RoleSolutionID:{2}", dtsSystemID == null ? "" : dtsSystemID
                                                                                                     , strRoleModuleID == null ? "" : strRoleModuleID
                                                                                                     , strRoleSolutionID == null ? "" : strRoleSolutionID)
                                , "参数错误提示"
                                , MessageBoxButtons.OK
                                , MessageBoxIcon.Error);
            }

            try
            {
                // A missing environment ends the call without a message.
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
                if (environment.IsNull)
                {
                    return;
                }
                int canRoleModuleID = -1;
                int canRoleSolutionID = -1;
                // Both IDs must parse as integers; otherwise no dialog opens and nothing is
                // reported.
                if (int.TryParse(strRoleModuleID, out canRoleModuleID)
                    && int.TryParse(strRoleSolutionID, out canRoleSolutionID))
                {
                    UserModifySSInModuleDialog dialog = new UserModifySSInModuleDialog(WebServices.Instance[environment.WebServicesURL], environment.DTSUserID, canRoleSolutionID, canRoleModuleID);
                    dialog.StartPosition = FormStartPosition.CenterScreen;
                    // Closing the dialog makes the page reload its data; Show is modeless, so this
                    // method returns while the dialog is still open.
                    dialog.FormClosed += new FormClosedEventHandler(dialog_FormClosed);
                    dialog.Show();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        private void dialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Calls the page's initLoadData script function with the argument 0.
            webBrowser.InvokeScript("initLoadData", new Object[] { 0 });
        }

        /// <summary>
        /// 打开一个网页
        /// </summary>
        public void Navigate(string url)
        {
            // new Uri throws UriFormatException for a relative or malformed string, and the
            // exception reaches the caller.
            webBrowser.UriAddress = new Uri(url);
        }

        /// <summary>
        /// 返回到上一个页面
        /// </summary>
        public void GoBack()
        {
            // A disabled browser ignores back navigation, and the same check guards forward and
            // stop.
            if (!webBrowser.Enabled)
                return;
            webBrowser.GoBack();
        }

        /// <summary>
        /// 进入下一个页面
        /// </summary>
        public void GoForward()
        {
            if (!webBrowser.Enabled)
                return;
            webBrowser.GoForward();
        }

        public void Stop()
        {
            if (!webBrowser.Enabled)
                return;
            webBrowser.Stop();
        }

        /// <summary>
        /// 刷新页面
        /// </summary>
        public void RefreshPage()
        {
            if (!webBrowser.Enabled)
                return;
            // Refresh reruns the whole home-page selection on a new background thread instead of
            // reloading the current page.
            GoHomePage();
        }


        #endregion


    }
}
