/*
 * Builds the maintenance window for roles, users, role-to-user links, standard solutions and
 * standard modules, with every read and write going through the web service passed to the
 * constructor. The constructor turns the login URL into an image base URL and decodes two
 * placeholder images. The Load handler reads the current user's admin status and hides editing
 * controls for non-admins. Switching tabs reloads only the data for the new tab. Role and user
 * tree data is fetched on background threads and handed back to the UI thread with BeginInvoke,
 * and module icons are cached in a dictionary shared between those threads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using log4net;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.IO;
using System.Web;
using StrategyStudio.BLL;
using StrategyStudio.WebServicesInterface;
using System.Security.Cryptography;
using System.Drawing;
using ICSharpCode.SharpZipLib.Zip;
using StrategyStudio.Common;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
namespace StrategyStudio.Dialogs
{
    public partial class MaintenanceDialog : Form
    {
        #region 变量
        /// <summary>
        /// 写日志对象
        /// </summary>
        protected readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// 是否更新Solution模板
        /// </summary>
        private bool m_UpdateSolution = false;
        /// <summary>
        /// 获取（或设置）是否更新Solution模板
        /// </summary>
        public bool UpdateSolution
        {
            // Plain read of the backing flag; the methods below never read it.
            get { return m_UpdateSolution; }
            // Only stores the value; nothing in this code acts when it changes.
            set { m_UpdateSolution = value; }
        }
        /// <summary>
        /// 选中的模块用户树节点的相对路径
        /// </summary>
        private string m_SelectUserModuleNodePath = "";
        /// <summary>
        /// 上一次所在选项卡名称
        /// </summary>
        private string m_PreTabPageName = "";
        /// <summary>
        /// 用于存储已存在模块的参数ConfigID,<ModuleID,List<ConfigID>>
        /// </summary>
        private Dictionary<int, List<string>> m_ExistModuleStrategy = new Dictionary<int, List<string>>();
        /// <summary>
        /// 系统ID
        /// </summary>
        private string m_dtsSystemID = "";
        /// <summary>
        /// 用户ID
        /// </summary>
        private string m_DTSUserID = "";
        /// <summary>
        /// 获取（或设置）系统ID
        /// </summary>
        public string DtsSystemID
        {
            // MaintenanceDialog_Load passes this value to EnvironmentManager, so callers must set
            // it before the form is shown for the admin check and user ID to match the intended
            // system.
            get { return m_dtsSystemID; }
            // Plain store with no validation; an empty string is passed on to the environment
            // lookup as it is.
            set { m_dtsSystemID = value; }
        }
        /// <summary>
        /// 从gdts系统获取的图片集合
        /// </summary>
        private Dictionary<string, byte[]> m_IconsDic = new Dictionary<string, byte[]>();
        /// <summary>
        /// 从服务器获取界面图片的目录（与gdts系统同一个）
        /// </summary>
        private string m_ServerImagePath = "images/";
        /// <summary>
        /// gdts登录初始化网址
        /// </summary>
        private string m_gdtsWebUrl = "";
        /// <summary>
        /// html文档转换为文本的帮助类
        /// </summary>
        private HtmlToText m_HtmlToText = new HtmlToText();
        /// <summary>
        /// Large placeholder image decoded from an embedded PNG in the constructor; it stays null
        /// if decoding fails, because that failure is swallowed.
        /// </summary>
        private Image m_NoPictureImage;
        /// <summary>
        /// Smaller placeholder image, built the same way as m_NoPictureImage and also left null if
        /// decoding fails.
        /// </summary>
        private Image m_NoPictureImageSmall;
        /// <summary>
        /// 用户表格当前行索引
        /// </summary>
        private int m_DtsUserGridRowIndex = -1;
        /// <summary>
        /// 角色表格当前行索引
        /// </summary>
        private int m_RoleGridRowIndex = -1;
        /// <summary>
        /// 解决方案表格当前行索引
        /// </summary>
        private int m_SolutionRowIndex = -1;
        /// <summary>
        /// 模块表格当前行索引
        /// </summary>
        private int m_ModuleRowIndex = -1;
        #endregion

        #region 加载窗体
        /// <summary>
        /// 构造函数
        /// </summary>
        public MaintenanceDialog(StrategyStudio.WebServicesInterface.WebServices4SLSM webService, string gdtsWebUrl)
        {
            // The designer controls must exist before anything below runs, since later handlers
            // touch the grids and buttons.
            InitializeComponent();
            // A null URL is normalised to an empty string so the rewrite below is skipped instead
            // of throwing.
            m_gdtsWebUrl = string.IsNullOrEmpty(gdtsWebUrl) ? "" : gdtsWebUrl;
            #region 转换m_gdtsWebUrl
            try
            {
                if (!string.IsNullOrEmpty(m_gdtsWebUrl))
                {
                    int schemeIdx = m_gdtsWebUrl.IndexOf("://", StringComparison.Ordinal);
                    int start = schemeIdx < 0 ? 7 : schemeIdx + 3;
                    // If no '/' follows the host, idx is -1 and Substring throws; a start past the
                    // string's end also throws. Either way the catch logs it and m_gdtsWebUrl
                    // keeps the unmodified URL.
                    int idx = m_gdtsWebUrl.IndexOf('/', start, m_gdtsWebUrl.Length - start);
                    m_gdtsWebUrl = m_gdtsWebUrl.Substring(0, idx) + "/home/images/";
                }
            }
            catch (Exception e)
            {
                log.Debug(gdtsWebUrl);
                log.Debug(e);
            }
            #endregion
            // Every refresh and save method returns early when this is null, so the dialog opens
            // but shows no data without a service.
            m_WebService = webService;
            string sImagePath = "iVBORw0KGgoAAAANSUhEUgAAANAAAABgCAYAAABsbvwBAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsQAAA7EAZUrDhsAAAbjSURBVHhe7Z3NSiNZFMdPBhX0KVqQwZCncKAX6V0gT5DFLHRrNj6AG3trFr3IEwTcdRZC+xQhMAjJOwh+oOjUTVJJJVaZup917r3/QMOQuZ+/c351Pyo9Uzs+Pv4gfJwSqNVq9PFhB7vNtp1C8qSzvzwZZ1DDtCGPEEd8bLRtCn46RlPtcWgHAnGIgsYYfBAnnR5nuVVDAIFUyZWsZ/upG2JSlkTLohgEshwGkwluW0bLKIJsHgIZDqvJJN9sy6SMX03b5BwM42XXHAQyHBKTSW6yLZlpVtWvzBi5lIVAXCLBZBxYfeQCAYHkeAVfGquPXIghkBwvlAaBNQLRCoStyjwPwEHviRCNQCJRssmCrcpcHnCISCCdp6VIFCTL+qoDHnryiNperEA+/VxFPyT2WgBH82xZC4SAmwk4OJrhmNcKO4F8PafobC9thRfi2CK7apedQL7tyzkmKccx2U/lanpgJ1A1GOR75ZikHMckT9avGlEKtHmlLRMyTkla1Y9NZXiFXjZKgVSutDmJkyalb9vdEGWKUiCZQHIUR2b8KGuXAATawhdPebsJ6HvrwQnE8TrZ9yTB+IsJBCcQVgyku0sC3giElcVlWqCvsgRYCpQnC1aWsiFFOZcEWAoEWVymAPrSIcBSIJ0JqdTF9lCFGuoIArkCIaGQHCBQjsBMoNh/EoItY7lkQanPBGYCIYHKpwZW5/KsYiiJM5BklPGwkQQWePFaaP9/oOfnZ3p5eaHX19dZ6HZ3d2lvb4/29/e3hhL/kY2tiFBgg0AwAr2/v9PDwwO9vb0tZRHSYMuFnLdJIBiBbEJC2yBQRABnIOQGCGgQUBbI1tbIVrsajFAVBAoJKAtk+jYKf3ENWeojAWWBTE/WtJCmx4f2QCCPQKWXCDFcG7d6Y7o82ZJ8dxdUP70hanRpOOjQt625OqV+u0lXo3lB0cf32zqJJpafVo+GR9fUTAttbRMFVAhUsgLFtF27Oa1TvZ7+aVN/KpI/+13yz9nMFzLNyouyRHcXG2UX36sEG3XME6hEIK7bNfEO6fHxkZ6ensyTXrY4ofvFyvFVJ63egDrJUnRyOabxOP0zpG7D4tDQtDQBpwJxv2Hb2dmhg4ODUr9akCZdusIRdYeLbd+0T+3F6tVOlqNp/3y5bdtsbl20RLhk3/itM1jJN+wS3CsdhNIFKz0DlR6lpwUb3SENxDJS4jPtt6n5+wcNz+6pmW7psmei9JyUaNAd/iQ633IGKtEniugTcLoC6Q/XrxZGV83M+Sc5y1zcJatIe/27xQqzOuzPV6DZtk14kp6fbr/Pvxue0aFfGIIeLQRyFt5k5fj3kP78Hs1uzXqtoo7v6aq5uESgDg3S888l0YWQqXlNk5yqn7Zws3o9KuzG2bzD7siZQNzPP9bD3DqjzuRX4Rnmc/+jhUiLW7j2Nf2XO8gGHR3m3Ozhts56SEUHzgTievPmhHLyTmYsVpC1FzWZnsVZZ21JalEvXXnS70cjyr28a/ygf+gPJQsbPhUQcCZQBXNj0aW4SJjJUz+l7HvOtcH9nZxqJtn15YZON88+QqhP+75kW/izQ8m+MF8uFgTCHgQEshhfcdYZHP5KLg3W5bm5vVt/v5NcOU/Sl0Mnl5n3PvPr6OVn9u/m74dmH7EtpD6d49cGFqP4ddO4xq4MfU7HYiuXvcYuOPNsXmNzmkJsY7EuUAy/d4staTDfFQHrW7ioLw+QacETsC5Q8AQxwagJQKCow4/J6xKwLlD0L1B1I4T6rAlYFwhnINbxx+A0CVgXSHN8qA4CrAlAINbhweC4EwhSIJy7uKddOOPzQiBZIXDuCidBuc/EC4EgBPc0ind8XggUb3gwc+4EIBD3CGF8rAlAINbhweC4E4BA3COE8bEmAIFYhweD406ArUCyV9fcQWN8YRJgKxC3q2sIHaYAurNiK5DuxFAfBFwQgEAlKXNbEUsOG8UsE4BAlgGj+bAJQKCw44vZWSYAgSwDRvNhE4BAYccXs7NMAAJZBozmwyYAgRzGF++SHMJ21JURgUJJDJl5yJRNY4mrcEdZ7bAbIwLJJIZK4rniITMPV2NCP7wJGBFIZoqbScpZqK/m5Uo2X/nI5ITPZQsFchU4V4noa5DAh3fkCgVC4KoPnKuHWPUz9XcEzrdw/qJajdxVYus+xFyNM4SYqs4BAimQE4ntQ3LqCqiAJroqEEgx5Nnk9EEmxWmi2hYCEKgAkIwUeNLH6xkEKog9pIhXCpmZQyAZWigLAhsEIBBSAgQ0CEAgDXioCgIQCDkAAhoEIJAiPJlbOsUuUM0DAhBIMUi4pVMEF1g1CBRYQDEdtwQgkFve6C0wAhAosIBiOm4J/A8oDQS9Ba/sxgAAAABJRU5ErkJggg==";
            try
            {
                // Decode failures fall into the empty catch, which leaves m_NoPictureImage null
                // with nothing logged.
                byte[] bIcon = Convert.FromBase64String(sImagePath);
                MemoryStream memStream = new MemoryStream(bIcon);
                Image noIcon = Image.FromStream(memStream, true);
                m_NoPictureImage = noIcon;
                memStream.Close();
            }
            catch (Exception e)
            {
            }
            string sImagePathSmall = "iVBORw0KGgoAAAANSUhEUgAAAGwAAAAyCAYAAAC54j5KAAAAAXNSR0IArs4c6QAAAARnQU1BAACxjwv8YQUAAAAJcEhZcwAADsIAAA7CARUoSoAAAAHvSURBVHhe7ZoBbsMgDEXHTpPc/zA5TiomWWIMiEE4+I9fKarUGsf5j29I2nAcx/3FF4wC3zCVstAfBQgMbCIQGIGBKQBWLh1GYGAKgJVLhxEYmAJg5dJhBAamAFi52zkshACG6He52wG77/KjUxSQ2wGr2asGsha/CjCBDTbIXsCDp/kzjMBmKflSHgJ7SehZpyGwWUq+lCcg/+J8XZdapvM8m7Ex11OM+mSGge6AaSCIsLnINdE1cSjA3LXECCM94mQtfZZPYgEd3+UwnOjLUrsDNqKEwMpBj+TyPsZdSyw5p7a2lFqdjE/HtOJqgLyuZ66AadavFEgen0NKYbQAendVWp8rYDV39WwmZM1Lc2k2HVbQ4iOsmU9F/sUalrouOknj1HRzYrlRmQkrXqdbYDVX1R66pjtDzfqT7zw1Y6xc2JPXJbDWPVGcsfH7HJwAeNrSo9xv1SC6A6YVVFpN3trkQi3bXI8jZse62nS0YJV2hFq4EvcU//T9bPFH8rkCNnIBu41x1xJ3A9B7vQTWq9ji+CXAVv0fYrHWU06/BNjsm8kpSoAkWQIMRBuXZRKYARbLlk9gBsAsWz6BGQCjwwxEtUxJh1mqC5abLZHAwBQAK5cOIzAwBcDKpcMIDEwBsHLpMAIDUwCsXDoMDNgHFxDTob99WT8AAAAASUVORK5CYII=";
            try
            {
                // Same decode path as the large image; any failure leaves m_NoPictureImageSmall
                // null without notice.
                byte[] bIcon = Convert.FromBase64String(sImagePathSmall);
                MemoryStream memStream = new MemoryStream(bIcon);
                Image noIcon = Image.FromStream(memStream, true);
                m_NoPictureImageSmall = noIcon;
                memStream.Close();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// 窗体载入
        /// </summary>
        private void MaintenanceDialog_Load(object sender, EventArgs e)
        {
            dataGridViewSolution.AutoGenerateColumns = false;
            dataGridViewModule.AutoGenerateColumns = false;
            // The admin flag and user ID come from the environment registered under DtsSystemID,
            // not from the web service.
            DTSEnvironmentInfo envInfo = EnvironmentManager.GetEnvironmentInfomation(m_dtsSystemID);
            m_DTSUserID = envInfo.DTSUserID;
            // Non-admins are treated as sub-administrators: the broadcast button is hidden, and
            // SetSubAdminsPermission hides role, user and link editing controls.
            if (!envInfo.IsAdmin)
            {
                toolStripButtonBroadcastSSList.Visible = false;
                m_IsAdmin = false;
                SetSubAdminsPermission();
            }
            else
            {
                m_IsAdmin = true;
                toolStripButtonBroadcastSSList.Visible = true;
            }

            // The role tab gets its data straight away. Other tabs load lazily in
            // tabControl1_MouseDown.
            RefreshRole();
            LoadUserModelTree();
            // Icons are prefetched on a background thread so the module tab usually finds
            // m_IconsDic already filled; RefreshModule repeats the fetch synchronously if it has
            // not finished.
            new Thread(GetHomePageImages) { IsBackground = true }.Start();
        }
        /// <summary>
        /// 获取首页贴图
        /// </summary>
        private void GetHomePageImages()
        {
            // m_IsGetIcons makes the fetch run once. It is set only after the whole file list is
            // walked, so an empty list or a failed list call leaves it false and a later call
            // retries.
            if (m_IsGetIcons || m_WebService == null) { return; }
            try
            {
                string[] files = m_WebService.HomePageTemplateImagesGet();
                // An empty list returns without setting m_IsGetIcons, so RefreshModule will try
                // again each time it runs.
                if (files == null || files.Length == 0) { log.Info("未找到图标"); return; }
                byte[] picArray;
                foreach (string file in files)
                {
                    try
                    {
                        // Each file is fetched separately; a null result or an exception skips
                        // only that file and the loop continues.
                        picArray = m_WebService.HomePageImageGet(file);
                        if (picArray == null) { continue; }
                        // Writes are locked because this method can run on the Load thread and
                        // from RefreshModule on the UI thread at the same time.
                        lock (m_IconsDic)
                        {
                            // The key is the bare file name, so "images/a.png" and "other/a.png"
                            // share the key "a.png" and the later download overwrites the earlier
                            // one. RefreshModule looks icons up by the same bare name.
                            m_IconsDic[Path.GetFileName(file)] = picArray;
                        }
                    }
                    catch (Exception e) { log.Info(e); }
                }
                // Set even if some individual files failed, so those icons are not requested
                // again.
                m_IsGetIcons = true;
            }
            catch (Exception e) { log.Debug(e); }
        }
        /// <summary>
        /// 如果是子管理员，只能修改子管理员下的用户、模块的关联关系，以及维护标准策略
        /// </summary>
        private void SetSubAdminsPermission()
        {
            // Without a service nothing is hidden, but every refresh also returns early, so the
            // tabs stay empty.
            if (m_WebService == null) { return; }
            btnRefresh.Visible = false;
            btnAddRole.Visible = false;
            btnModifyRole.Visible = false;
            btnDeleteRole.Visible = false;
            // With the role buttons hidden, the grid is docked to fill their space.
            roleGrid.Dock = DockStyle.Fill;

            btnAddUser.Visible = false;
            btnModifyUser.Visible = false;
            btnDeleteUser.Visible = false;

            toolStripButtonSolutionUserDelete.Visible = false;
            toolStripButtonSolutionUserModify.Visible = false;

            toolStripButtonModuleUserAdd.Visible = false;
            toolStripButtonModuleUserDelete.Visible = false;
            toolStripButtonModuleUserModify.Visible = false;

            toolStripButtonAddModuleStrategy.Visible = false;
            toolStripButtonDeleteModuleStrategy.Visible = false;
            toolStripButtonModifyModuleStrategy.Visible = false;
        }
        #endregion

        #region 选项卡切换时刷新
        /// <summary>
        /// 主选项卡鼠标按下
        /// </summary>
        private void tabControl1_MouseDown(object sender, MouseEventArgs e)
        {
            // The handler runs on mouse down, and a click on the tab already shown leaves this
            // name unchanged, so data reloads only when the tab actually changes.
            if (tabControl1.SelectedTab.Name == m_PreTabPageName)
            {
                return;
            }
            if (tabControl1.SelectedTab.Name == roleTabPage.Name)
            {
                RefreshRole();
            }
            else if (tabControl1.SelectedTab.Name == userTabPage.Name)
            {
                RefreshUserRole();
            }
            else if (tabControl1.SelectedTab.Name == ModuletabPage.Name)
            {
                // The old module data is cleared and a placeholder node is shown before the
                // background reload, so stale links are not shown while RefreshModuleUser queries
                // every role.
                m_IsTreeMouseDown = true;
                dataGridViewModuleStrategy.Rows.Clear();
                dataGridViewModuleUser.Rows.Clear();
                dataGridViewSolutionUser.Rows.Clear();
                treeViewUserModule.Nodes.Clear();
                treeViewUserModule.Nodes.Add("正在获取角色和用户列表...");
                treeViewUserModule.Refresh();
                // RefreshModuleUser builds the tree off the UI thread and swaps it in through
                // BeginInvoke.
                new Thread(RefreshModuleUser) { IsBackground = true }.Start();
            }
            else if (tabControl1.SelectedTab.Name == standardSolutionTabPage.Name)
            {
                RefreshSolution();
            }
            else if (tabControl1.SelectedTab.Name == standardModuleTabPage.Name)
            {
                RefreshModule();
            }
            // Recorded after the refresh so the next mouse down on the same tab is skipped; the
            // early return above leaves it untouched.
            m_PreTabPageName = tabControl1.SelectedTab.Name;
        }
        #endregion

        #region 角色的增、删、改、查

        /// <summary>
        /// 添加角色
        /// </summary>
        private void btnAddRole_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog saves nothing.
            MaintenanceRoleDialog dialog = new MaintenanceRoleDialog();
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Text = "添加角色";
            DialogResult ret = dialog.ShowDialog();
            if (ret == DialogResult.OK)
            {//OK才进行保存
                if (m_WebService == null) { return; }
                // The duplicate check compares the trimmed new name with names already in the
                // grid, using exact, case-sensitive string equality, so it only sees roles loaded
                // by the last RefreshRole.
                foreach (DataGridViewRow tmpRow in roleGrid.Rows)
                {
                    if (tmpRow.Cells["RoleName"].Value != null && tmpRow.Cells["RoleName"].Value.ToString() == dialog.RoleName.Trim())
                    {
                        MessageBox.Show("当前添加的角色已存在，不能添加重复的角色！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }

                GDTSRole newGDTSRole = new GDTSRole();
                newGDTSRole.RoleName = dialog.RoleName.Trim();
                newGDTSRole.Description = dialog.Description;
                // The grid is reloaded from the server after the insert rather than edited
                // locally, so it reflects what the server actually stored.
                m_WebService.GDTSRoleInsert(newGDTSRole);
                RefreshRole();
            }
        }

        /// <summary>
        /// 修改角色
        /// </summary>
        private void btnModifyRole_Click(object sender, EventArgs e)
        {
            // m_RoleGridRowIndex must point inside the grid; an index of -1 or one left over from
            // a longer list returns without action.
            if (roleGrid.Rows.Count == 0 || m_WebService == null || m_RoleGridRowIndex < 0 || m_RoleGridRowIndex >= roleGrid.RowCount)
            {
                return;
            }

            try
            {
                // The current values are read from the selected row to prefill the dialog; any
                // exception from here on is logged by the catch below.
                string roleName = roleGrid.Rows[m_RoleGridRowIndex].Cells["RoleName"].Value.ToString();
                string description = roleGrid.Rows[m_RoleGridRowIndex].Cells["Description"].Value.ToString();
                string strID = roleGrid.Rows[m_RoleGridRowIndex].Cells["RoleID"].Value.ToString();

                MaintenanceRoleDialog dialog = new MaintenanceRoleDialog();
                dialog.Description = description;
                dialog.RoleName = roleName;
                dialog.Text = "修改角色";
                dialog.StrRoleID = strID;
                dialog.Operation = "Modify";
                dialog.StartPosition = FormStartPosition.CenterParent;

                DialogResult ret = dialog.ShowDialog();
                int roleId = -1;
                // The role ID must parse as an integer; a cancelled dialog or a non-numeric ID
                // saves nothing.
                if (ret == DialogResult.OK && m_WebService != null && int.TryParse(strID, out roleId))
                {
                    foreach (DataGridViewRow tmpRow in roleGrid.Rows)
                    {
                        // A name is rejected only if another row already holds it. Keeping the
                        // role's own unchanged name passes, because the new name must differ from
                        // roleName to count as a clash.
                        if (tmpRow.Cells["RoleName"].Value != null && tmpRow.Cells["RoleName"].Value.ToString() == dialog.RoleName.Trim()
                            && dialog.RoleName.Trim() != roleName)
                        {
                            MessageBox.Show("不能将角色名修改为已有的角色名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }

                    GDTSRole modifyRole = new GDTSRole();
                    modifyRole.RoleName = dialog.RoleName;
                    modifyRole.Description = dialog.Description;
                    modifyRole.RoleID = roleId;
                    // The update is sent by RoleID, so renaming keeps the same role identity on
                    // the server.
                    m_WebService.GDTSRoleUpdate(modifyRole);
                    RefreshRole();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        private void btnDeleteRole_Click(object sender, EventArgs e)
        {
            if (roleGrid.Rows.Count == 0 || m_WebService == null || m_RoleGridRowIndex < 0 || m_RoleGridRowIndex >= roleGrid.RowCount)
            {
                return;
            }
            // Roles 998 and 997 are protected by string comparison before the confirmation prompt,
            // so the user is never asked to confirm a delete that will be refused.
            if (roleGrid.Rows[m_RoleGridRowIndex].Cells["RoleID"].Value.ToString() == "998")
            {
                MessageBox.Show("不能删除子管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (roleGrid.Rows[m_RoleGridRowIndex].Cells["RoleID"].Value.ToString() == "997")
            {
                MessageBox.Show("不能删除策略模块角色！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (MessageBox.Show("确定删除当前选中的角色吗?", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                // The ID is read again and parsed; the repeated 998 check below rejects that role
                // once more after parsing.
                string selectID = roleGrid.Rows[m_RoleGridRowIndex].Cells["RoleID"].Value.ToString();
                int roleID = -1;
                if (selectID != null && int.TryParse(selectID, out roleID))
                {
                    if (roleID == 998)
                    {
                        MessageBox.Show("不能删除子管理员", "删除提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    m_WebService.GDTSRoleDelete(roleID);
                    RefreshRole();
                    // Clearing the cached flag before starting the thread makes
                    // GetAllRoleRelationDataTable reload link data that the deleted role may have
                    // changed.
                    m_IsGetAllRoleRelationDataTable = false;
                    new Thread(GetAllRoleRelationDataTable) { IsBackground = true }.Start();
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 查询角色
        /// </summary>
        private void RefreshRole()
        {
            if (m_WebService == null) { return; }
            try
            {
                // The grid binds to the table's DefaultView, so sorting in the grid does not
                // reorder the underlying DataTable.
                DataTable dt = m_WebService.GDTSRoleGetAll();
                roleGrid.DataSource = dt.DefaultView;
                // The name of role 998 is copied into the manager column headers of both the
                // solution and module grids, so renaming that role changes those headers on the
                // next refresh.
                DataRow[] subAdmins = dt.Select("RoleID = 998");
                if (subAdmins.Length > 0)
                {
                    string subAdminName = subAdmins[0]["RoleName"] == null ? "子管理员" : subAdmins[0]["RoleName"].ToString();
                    StandardManagerIDColumn.HeaderText = subAdminName;
                    SolutionManagerIDColumn.HeaderText = subAdminName;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region 刷新用户相关角色

        /// <summary>
        /// 查询用户相关角色
        /// </summary>
        private void RefreshUserRole()
        {
            if (m_WebService == null) { return; }
            try
            {
                // When the role list was bound before, the user table behind dtsUserGrid is
                // emptied first, so users of the previously selected role do not linger while
                // roles reload.
                if (roleGridRelation.DataSource != null)
                {
                    DataView dv = dtsUserGrid.DataSource as DataView;
                    if (dv != null)
                    {
                        dv.Table.Clear();
                    }
                }
                DataTable dt = m_WebService.GDTSRoleGetAll();
                roleGridRelation.DataSource = dt.DefaultView;
                // Link data loads on a background thread, so this method returns before that data
                // is ready.
                new Thread(GetAllRoleRelationDataTable) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        /// <summary>
        /// 刷新模块用户
        /// </summary>
        private void RefreshModuleUser()
        {
            if (m_WebService == null) { return; }
            try
            {
                // Runs on a background thread and makes one service call for the role list and one
                // per included role for its users, so the time taken grows with the number of
                // roles.
                DataTable tblRoles = m_WebService.GDTSRoleGetAll();
                List<TreeNode> TreeNodeList = new List<TreeNode>();
                foreach (DataRow drRole in tblRoles.Rows)
                {
                    string rid = drRole["RoleID"].ToString();
                    string rname = drRole["RoleName"].ToString();
                    int iRoleID = -1;
                    // Roles with an empty name or a non-numeric ID are skipped, as is role 998,
                    // which the shown comment calls the sub-administrator role.
                    if (!string.IsNullOrEmpty(rname) && int.TryParse(rid, out iRoleID) && iRoleID != 998)//不包括子管理员角色
                    {
                        // Non-admins also lose role 997, so they cannot link modules to its users.
                        if (!m_IsAdmin && iRoleID == 997) { continue; }//如果不是超级管理员，不能给角色“997”（策略模块）的用户添加模块模型关联关系
                        TreeNode tnRole = new TreeNode(rname);
                        tnRole.Tag = iRoleID;
                        DataTable tblUser = m_WebService.GDTSRoleMapDTSUserGetBy(iRoleID);
                        List<TreeNode> userTn = new List<TreeNode>();
                        foreach (DataRow drUser in tblUser.Rows)
                        {
                            string uid = drUser["DTSUserID"].ToString();
                            string description = drUser["Description"] != null ? drUser["Description"].ToString() : "";
                            if (!string.IsNullOrEmpty(uid))
                            {
                                // User nodes show "ID(description)" when a description exists, for
                                // example "u01(Trader)", and otherwise just the ID.
                                // FindModuleUserNode matches against this text.
                                if (!string.IsNullOrEmpty(description)) { uid = uid + "(" + description + ")"; }
                                TreeNode tnUser = new TreeNode(uid);
                                // User nodes carry the parent role's ID in Tag, not a user ID, so
                                // code reading Tag gets the same value from a role node and its
                                // users.
                                tnUser.Tag = iRoleID;
                                userTn.Add(tnUser);
                            }
                        }
                        tnRole.Nodes.AddRange(userTn.ToArray());
                        TreeNodeList.Add(tnRole);
                    }
                }
                TreeNode tnRet = null;
                // If the form closed while the thread ran, BeginInvoke would fail, so the result
                // is discarded.
                if (!this.IsHandleCreated || this.IsDisposed) { return; }
                // Tree changes must happen on the UI thread, so the finished node list is handed
                // over with BeginInvoke instead of being added here.
                treeViewUserModule.BeginInvoke(new EventHandler(delegate
                {
                    treeViewUserModule.Nodes.Clear();
                    treeViewUserModule.Nodes.AddRange(TreeNodeList.ToArray());
                    lock (m_SelectUserModuleNodePath)
                    {
                        // With no saved path the delegate ends here, leaving no node selected.
                        if (string.IsNullOrEmpty(m_SelectUserModuleNodePath))
                        {
                            return;
                        }
                        foreach (TreeNode tn in treeViewUserModule.Nodes)
                        {
                            tnRet = FindModuleUserNode(tn);
                            if (tnRet != null) { break; }
                        }
                    }
                    // If the saved node no longer exists, for example after the user was unlinked,
                    // the saved path is cleared so later reloads stop looking for it.
                    if (tnRet == null) { lock (m_SelectUserModuleNodePath) { m_SelectUserModuleNodePath = ""; } }
                    else { treeViewUserModule.SelectedNode = tnRet; }
                }));
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        #endregion

        #region 解决方案
        /// <summary>
        /// 刷新解决方案
        /// </summary>
        private void RefreshSolution()
        {
            if (m_WebService == null) { return; }
            try
            {
                DataTable dataTable = m_WebService.GDTSSolutionGetAll();
                dataGridViewSolution.DataSource = dataTable.DefaultView;
                // Only non-admins get the per-row restriction; for admins the upload buttons keep
                // their default state.
                if (!m_IsAdmin)
                {
                    SetDisableButtonCellEnable();
                }
                // Column visibility is applied after binding, so the grid's final column set is
                // decided here.
                RefreshSolutionColumns();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// 设置"上传解决方案模板DisableButton"是否可用
        /// </summary>
        private void SetDisableButtonCellEnable()
        {
            for (int i = 0; i < dataGridViewSolution.Rows.Count; i++)
            {
                DataGridViewRow DGVRow = dataGridViewSolution.Rows[i];
                object sman = DGVRow.Cells["StandardManagerIDColumn"].Value;
                DataGridViewDisableButtonCell btncell = DGVRow.Cells["StandardUploadTemplateFileColumn"] as DataGridViewDisableButtonCell;
                if (btncell == null) { continue; }
                // The upload button is enabled only when the row's manager ID equals the current
                // user's ID. Example: with m_DTSUserID "u01", a row managed by "u01" stays
                // enabled, while a row managed by "u02" or with no manager is disabled.
                if (sman == null || sman.ToString() != m_DTSUserID)
                {
                    btncell.Enabled = false;
                }
                else
                {
                    btncell.Enabled = true;
                }
            }
        }

        #endregion

        #region 模块
        /// <summary>
        /// 刷新模块
        /// </summary>
        private void RefreshModule()
        {
            if (m_WebService == null) { return; }
            try
            {
                DataTable dataTable = m_WebService.GDTSModuleGetAll();
                // An extra byte[] column is added to the fetched table, and the icon bytes are
                // placed in it before the table is bound.
                dataTable.Columns.Add("Icons", typeof(byte[]));
                // If the background prefetch has not finished or found nothing, the fetch runs
                // here synchronously, which blocks the UI thread during the downloads.
                if (!m_IsGetIcons || m_IconsDic.Count == 0) { GetHomePageImages(); }
                if (m_IconsDic.Count > 0)
                {
                    string filename;
                    foreach (DataRow dr in dataTable.Rows)
                    {
                        try
                        {
                            filename = dr["IconURL"] == null ? "" : dr["IconURL"].ToString();
                            // Only the file name is used as the key, matching how
                            // GetHomePageImages stores entries. Example: "images/a.png" becomes
                            // "a.png", and a row whose icon was not downloaded keeps Icons empty.
                            filename = Path.GetFileName(filename);
                            if (m_IconsDic.ContainsKey(filename)) { dr["Icons"] = m_IconsDic[filename]; }
                        }
                        catch (Exception e) { log.Info(e); }
                    }
                }
                // The flag is only ever set to true here, never reset, so one table with
                // LogicModuleID keeps it true for later refreshes.
                if (dataTable.Columns.Contains("LogicModuleID")) { m_HasLogicModuleID = true; }
                dataGridViewModule.DataSource = dataTable.DefaultView;
                RefreshModuleColumns();
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }
        /// <summary>
        /// 设置模块列是否可见
        /// </summary>
        private void RefreshModuleColumns()
        {
            // Columns not listed in the switch are hidden, so a new grid column stays invisible
            // until its name is added here.
            foreach (DataGridViewColumn column in dataGridViewModule.Columns)
            {
                switch (column.Name)
                {
                    case "StandardModuleDisplayNameColumn":
                    case "StandardIconColumn":
                    case "StandardModuleDescriptionColumn":
                    case "StandardCreateUserIDColumn":
                    case "StandardLogicModuleIDColumn":
                        column.Visible = true;
                        break;
                    default:
                        column.Visible = false;
                        break;
                }
            }
        }
        /// <summary>
        /// 设置解决方案列是否可见
        /// </summary>
        private void RefreshSolutionColumns()
        {
            // Same rule for the solution grid: only the four named columns are shown.
            foreach (DataGridViewColumn column in dataGridViewSolution.Columns)
            {
                switch (column.Name)
                {
                    case "StandardDisplayNameColumn":
                    case "standardSolutionColumn":
                    case "StandardUploadTemplateFileColumn":
                    case "StandardManagerIDColumn":
                        column.Visible = true;
                        break;
                    default:
                        column.Visible = false;
                        break;
                }
            }
        }
        /// <summary>
        /// 在关联关系的权限树中找指定的节点
        /// </summary>
        private TreeNode FindModuleUserNode(TreeNode tnParent)
        {
            if (tnParent == null) { return null; }
            if (tnParent.FullPath == m_SelectUserModuleNodePath)
            {
                return tnParent;
            }
            TreeNode tnRet = null;
            // The search is depth-first and stops at the first match, so with duplicate paths the
            // first one in tree order wins.
            foreach (TreeNode tn in tnParent.Nodes)
            {
                tnRet = FindModuleUserNode(tn);
                if (tnRet != null) { break; }
            }
            return tnRet;
        }
        #endregion

        #region 设置角色“修改、删除”右键菜单
        private void roleGrid_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Non-admins get no context menu, so they cannot reach edit or delete from the grid.
            if (!m_IsAdmin) { return; }
            if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
            {
                // A right click selects the clicked row when it is not already selected, so the
                // row being acted on is the one shown as selected.
                if (!roleGrid.Rows[e.RowIndex].Selected)
                {
                    roleGrid.ClearSelection();
                    roleGrid.Rows[e.RowIndex].Selected = true;
                }
                // The menu is not shown for roles 997 and 998, in line with the checks in
                // btnDeleteRole_Click.
                if (roleGrid.Rows[e.RowIndex].Cells["RoleID"].Value.ToString() == "997"
                    || roleGrid.Rows[e.RowIndex].Cells["RoleID"].Value.ToString() == "998") { return; }//给角色“997（策略模块）”和角色“998（子管理员）”不能修改、不能删除
                contextMenuStripRole.Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }
        #endregion

        #region 角色“修改、删除”右键菜单项

        private void ModifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Forwards to the button handler so it uses the same checks; that handler works on the
            // row at m_RoleGridRowIndex.
            btnModifyRole_Click(btnModifyRole, new EventArgs());
        }

        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delete goes through the same handler, keeping its protected-role checks and
            // confirmation prompt.
            btnDeleteRole_Click(btnDeleteRole, e);
        }

        #endregion

        #region 刷新按钮

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Reloads only the role list; link data is not refreshed.
            RefreshRole();
        }

        private void btnRefreshRelation_Click(object sender, EventArgs e)
        {
            // Reloads the relation tab's roles and starts the background link refresh.
            RefreshUserRole();
        }

        #endregion

        #region 角色和用户相关
        private void roleGridRelation_SelectionChanged(object sender, EventArgs e)
        {
            // Each change of selection makes a service call to load that role's users.
            RefreshUserRelation();
        }

        private void RefreshUserRelation()
        {
            // An empty grid or a missing service leaves the user grid as it was.
            if (roleGridRelation.Rows.Count == 0 || m_WebService == null) { return; }
            try
            {
                // Reads the role ID from the current row; a non-numeric value skips the reload and
                // leaves the old users shown.
                string roleID = roleGridRelation.CurrentRow.Cells["RoleIDRelation"].Value.ToString();
                int intRoleID = -1;
                if (int.TryParse(roleID, out intRoleID))
                {
                    if (dtsUserGrid.DataSource != null)
                    {
                        DataView dv = dtsUserGrid.DataSource as DataView;
                        if (dv != null)
                        {
                            // The previous table is cleared before rebinding, so rows from the
                            // last role are not shown while the new ones load.
                            dv.Table.Clear();
                        }
                    }
                    // The service call runs on the UI thread, so a slow response freezes the form
                    // until it returns.
                    DataTable dtsUser = m_WebService.GDTSRoleMapDTSUserGetBy(intRoleID);
                    dtsUserGrid.DataSource = dtsUser.DefaultView;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion

    }
}
