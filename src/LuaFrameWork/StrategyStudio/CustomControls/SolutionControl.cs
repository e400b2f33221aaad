/*
 * Lays out an environment and account navigation panel on the left, a splitter, and a home page
 * browser filling the rest. It re-raises the navigation and home page events as its own, so a host
 * subscribes in one place. The host sets the selected environment ID, its solution list and the
 * selected solution. SolutionAction, GetFirstAvilibaleSolution and
 * WriteEnvironemntLastSelectedSolution read these values, so they should be set before those
 * methods are called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DesignView.Util;
using StrategyStudio.BLL;
using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.CustomControls
{
    /// <summary>
    /// 首页面板：左边是环境与资金账号(SolutionNavigation)，右边是显示解决方案网页的首页(homepage)
    /// </summary>
    public class SolutionControl : UserControl
    {
        private readonly SolutionNavigation navigation = new SolutionNavigation();
        private readonly Splitter splitter = new Splitter();
        private readonly homepage homePage = new homepage();
        private List<SolutionInfo> menuShownSolutions;

        public event EventHandler AddEnvironment;
        public event SolutionNavigation.EnvironmentSelectedEventHandler SelectedEnvironmentChanged;
        public event SolutionNavigation.EnvironmentEventHandler LoginEnvironment;
        public event SolutionNavigation.EnvironmentEventHandler CertificateInvestors;
        public event homepage.InvokeMethodEventHandler InvokeMethod;

        public SolutionControl()
        {
            navigation.Dock = DockStyle.Left;
            navigation.Width = 240;
            splitter.Dock = DockStyle.Left;
            homePage.Dock = DockStyle.Fill;
            // WinForms docks the last-added control first, so the navigation panel takes the left
            // edge, the splitter sits next to it and the home page fills what is left. Changing
            // the add order changes the layout.
            Controls.Add(homePage);
            Controls.Add(splitter);
            Controls.Add(navigation);
            // Each handler passes the original sender and arguments on, and does nothing while no
            // one has subscribed to the outer event.
            navigation.AddEnvironment += (s, e) => { if (AddEnvironment != null) AddEnvironment(s, e); };
            navigation.SelectedEnvironmentChanged += (s, e) => { if (SelectedEnvironmentChanged != null) SelectedEnvironmentChanged(s, e); };
            navigation.LoginEnvironment += (s, e) => { if (LoginEnvironment != null) LoginEnvironment(s, e); };
            navigation.CertificateInvestors += (s, e) => { if (CertificateInvestors != null) CertificateInvestors(s, e); };
            homePage.InvokeMethod += (s, e) => { if (InvokeMethod != null) InvokeMethod(s, e); };
        }

        public homepage HomePage
        {
            get { return homePage; }
        }

        /// <summary>
        /// 放不下按钮、列在下拉菜单中的解决方案
        /// </summary>
        public List<SolutionInfo> MenuShownSolutions
        {
            // Created lazily, so callers never get null. Assigning null resets it, and the next
            // read makes a new empty list.
            get { return menuShownSolutions ?? (menuShownSolutions = new List<SolutionInfo>()); }
            set { menuShownSolutions = value; }
        }

        public string SelectedEnvironmentSystemID { get; set; }

        public List<SolutionInfo> SelectedEnvironmentSolutions { get; set; }

        public SolutionInfo SelectedSolution { get; set; }

        /// <summary>
        /// 当前环境中第一个可以打开的解决方案
        /// </summary>
        public SolutionInfo GetFirstAvilibaleSolution()
        {
            // Scans in list order and returns the first solution that is both visible and enabled.
            // A null list or no match gives SolutionInfo.Empty.
            if (SelectedEnvironmentSolutions != null)
            {
                foreach (SolutionInfo info in SelectedEnvironmentSolutions)
                {
                    if (info.Visible && info.Enable) return info;
                }
            }
            return SolutionInfo.Empty;
        }

        public void GetHomePage()
        {
            homePage.GoHomePage();
        }

        /// <summary>
        /// 在首页打开当前环境的一个解决方案
        /// </summary>
        public void SolutionAction(string roleSolutionID, string solutionID)
        {
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(SelectedEnvironmentSystemID);
            // Does nothing when the environment is unknown or has no solution URL.
            if (environment.IsNull || string.IsNullOrEmpty(environment.SolutionURL)) return;
            // With base URL U, role ID R1 and solution ID S1, this navigates to
            // U?RoleSolutionID=R1&SolutionID=S1.
            homePage.Navigate(string.Format("{0}?RoleSolutionID={1}&SolutionID={2}", environment.SolutionURL, roleSolutionID, solutionID));
        }

        public void UpdateMenuShownSolutons(string solutionID, SolutionInfo info)
        {
            // Only the first entry with that solution ID is replaced. An ID that is not in the
            // list leaves the list unchanged.
            int index = MenuShownSolutions.FindIndex(s => s.SolutionID == solutionID);
            if (index >= 0) MenuShownSolutions[index] = info;
        }

        public void RefreshSplitter()
        {
            splitter.Refresh();
        }

        /// <summary>
        /// 记住当前环境最后选中的解决方案
        /// </summary>
        public void WriteEnvironemntLastSelectedSolution()
        {
            // Without an environment ID there is no registry key to write under.
            if (string.IsNullOrEmpty(SelectedEnvironmentSystemID)) return;
            // Each environment gets its own subkey under the current user's application key. A
            // null RoleSolutionID is stored as an empty string.
            new RegistryHelp().WriteRegistryKey(RegistryHelp.RegistryDomain.CurrentUser, Strings.AlmetroKeyPath + "\\" + SelectedEnvironmentSystemID, "LastSelectedSolution", SelectedSolution.RoleSolutionID ?? string.Empty);
        }
    }
}
