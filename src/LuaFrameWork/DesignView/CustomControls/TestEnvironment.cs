/*
 * A WinForms control that shows DTS environments as a tree. Top-level nodes stand for
 * environments, their descendants are that environment's strategy categories, and a right-click
 * menu offers account and administration actions. Trees are built from a category DataTable, whose
 * rows link by CategoryID and ParentID with roots at ParentID '0', either synchronously through
 * AddTreeNode or on a worker thread through ReloadTreeNode. Category icons are then downloaded
 * over HTTP through a per-environment proxy and cached in imageList by URL. A System.Timers.Timer
 * started at load polls every top-level environment each 15 seconds, swaps its status icon and
 * loads categories for roots that come back online. Methods that change the tree check
 * InvokeRequired and re-enter themselves on the UI thread, loops over top-level nodes run under
 * treeLock, and GlobalVariables.LogEnvironment decides which nodes may expand or open and which
 * menu items appear.
 */
using System;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;
using FrmSetProxy = ProxySetting.FrmSetProxy;
using System.Collections.Generic;
using System.Web.Services.Protocols;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DesignView.Util;
using log4net;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using System.Net;
using System.IO;
using System.Text;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using StrategyStudio.MainForms;
using StrategyStudio.WebServicesInterface;
using StrategyStudio.Dialogs;
using log4net.Util;

namespace DesignView.CustomControls
{
    public partial class TestEnvironment : UserControl
    {
        private static readonly ILog log =(ILog)LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The delegate types below exist so the matching methods can hand themselves to Invoke or
        /// BeginInvoke when they are called off the UI thread.
        /// </summary>
        private delegate void AddImageToImageList(string key, Image image);
        /// <summary>
        /// Guards imageList.Images, which worker threads read when checking the icon cache and the
        /// UI thread writes in AddImage and SetCategoryImage.
        /// </summary>
        private readonly object imageListLock = new object();
        /// <summary>
        /// Held while enumerating or changing the top-level nodes of TestEnvironmentTree, so the
        /// timer and worker threads do not walk the collection while AddNewNode or ShowNullMessage
        /// change it.
        /// </summary>
        private readonly object treeLock = new object(); 
        /// <summary>
        /// Polling timer: CheckEnvrionmentStatus gives it a 15000 ms interval and hooks
        /// time_Elapsed, and Dispose stops, unhooks and disposes it. Its Elapsed event runs on a
        /// thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer time = new System.Timers.Timer();

        /// <summary>
        /// Static, so every instance of this control shares it; OpenWebDTSEnvrionment removes an
        /// environment ID from it after opening that environment.
        /// </summary>
        public static Dictionary<string, EnvironmentSite> LogEnvironment=new Dictionary<string,EnvironmentSite>();

        /// <summary>
        /// Grey is applied to a root node when its environment logs off; white when a login for its
        /// company code succeeds.
        /// </summary>
        private static Color logOffColor = Color.FromArgb(95, 95, 95);
        private static Color logInColor = Color.White;
        private bool isNullTree = true;
        public bool IsNullTree
        {
            get { return isNullTree; }
        }
        private delegate void dlgReloadTreeNode(DTSEnvironmentInfo envrionmentInfo, DataTable dtCategory, Node parentNode);
        private delegate void dlgModifyEnvironmentNodeFailure(string companycode, string environmentName);
        private delegate void SetWebServicesStatus(string dtsSystemID, Image imageKey);
        private delegate void SetTreeStyle();
        private delegate void ShowNullInfo(DTSEnvironmentInfo environment);
        private delegate void AddTreeNodeToControl(Node node);
        private delegate List<EnvironmentSite> GetEnvrionment();
        private delegate void AddChildNode(Node parentNode, Node childNode);
        private delegate void SetNodeImage(Node node, string imageKey);
        /// <summary>
        /// Raised by VELRITORLogin when a node that still needs a login is opened; the event
        /// carries only the environment ID, and the login itself happens in the subscriber.
        /// </summary>
        public event EnvironmentEventHandler LoginEnvironment;
        protected virtual void OnLoginEnvironment(EnvironmentEventArgs e)
        {
            if (LoginEnvironment != null)
            {
                LoginEnvironment(this, e);
            }
        }

        /// <summary>
        /// Raised from the capital-account menu item with the environment ID of the selected root
        /// node.
        /// </summary>
        public event EnvironmentEventHandler CertificateInvestors;
        protected virtual void OnCertificateInvestor(EnvironmentEventArgs e)
        {
            if (CertificateInvestors != null)
            {
                CertificateInvestors(this, e);
            }
        }
        public delegate void EnvironmentEventHandler(object sender, EnvironmentEventArgs e);

        /// <summary>The navigator hosting this tree; it hands the tree's operations to the main form.</summary>
        public NavigationControl NavigationControl { get; set; }
        /// <summary>
        /// Chooses the colour scheme in SetTreeControlStryle. The setter only stores the value, so
        /// a change becomes visible only after SetTreeControlStryle runs again.
        /// </summary>
        private StrategyStudio.Common.EnvironmentGroupType environmentGroupType;
        public StrategyStudio.Common.EnvironmentGroupType EnvironmentGroupType
        {
            get
            {
                return environmentGroupType;
            }
            set
            {
                environmentGroupType = value;
            }
        }
        /// <summary>
        /// Styles the tree for the given group, then shows a single red placeholder node with key
        /// "-1" until the first real environment arrives. The ImageList is detached so the
        /// placeholder has no icon; AddNewNode and ShowNullMessage later remove the placeholder,
        /// and AddNewNode reattaches the list.
        /// </summary>
        public TestEnvironment(StrategyStudio.Common.EnvironmentGroupType environmentGroupType)
        {
            InitializeComponent();
            this.environmentGroupType = environmentGroupType;
            // 鼠标滚动被树形图遮挡时，双缓冲可以消除闪动
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetTreeControlStryle();
            treeContextMenuStrip.Renderer = new StrategyStudio.MainForms.MenuRender();
            Node unKnownDtsEnvironment = new Node();
            unKnownDtsEnvironment.Text = "未知DTS环境信息...";
            unKnownDtsEnvironment.Key = "-1";
            unKnownDtsEnvironment.ForeColor = Color.Red;
            TestEnvironmentTree.ImageList = null;
            AddNewNode(unKnownDtsEnvironment);
            // These handlers are attached to static events, and Dispose removes both; without
            // that, the static events would keep a disposed control reachable and keep calling
            // into it.
            GlobalEventManager.VELRITORLogOff += new GlobalEventManager.EnvironmentHandler(GlobalEventManager_VELRITORLogOff);
            GlobalEventManager.VELRITORLoginSuccess += new GlobalEventManager.VELRITORLoginHandler(GlobalEventManager_VELRITORLoginSuccess);
        }



        /// <summary>
        /// Matches on CompanyCode, not DTSSystemID, and stops at the first top-level node with that
        /// code. It colours the node white and stores the login user type, which ShowContentMenu
        /// reads for DZH logins. Writing the site back to Tag keeps the change even if
        /// EnvironmentSite is a value type.
        /// </summary>
        private void GlobalEventManager_VELRITORLoginSuccess(VELRITORLoginEventArgs e)
        {
            lock (treeLock)
            {
                foreach (Node node in TestEnvironmentTree.Nodes)
                {
                    if (node.Tag != null)
                    {
                        EnvironmentSite es = (EnvironmentSite)node.Tag;
                        if (es.CompanyCode == e.CompanyCode)
                        {
                            node.ForeColor = logInColor;
                            es.LoginUserType = e.LoginUserType;
                            node.Tag = es;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the root node by DTSSystemID under treeLock but changes it outside the lock: it
        /// collapses and greys the node, then registers a site built from fresh environment
        /// information. Any open maintenance dialog is closed whatever environment it belongs to,
        /// and a failure to close is only logged at debug level.
        /// </summary>
        private void GlobalEventManager_VELRITORLogOff(EnvironmentEventArgs e)
        {
            Node environmentParentNode = null;
            lock (treeLock)
            {
                foreach (Node node in TestEnvironmentTree.Nodes)
                {
                    if (node.Tag != null)
                    {
                        if (((EnvironmentSite)node.Tag).DTSSystemID == e.DTSSystemID)
                        {
                            environmentParentNode = node;
                            break;
                        }
                    }
                }
            }
            if (environmentParentNode != null)
            {
                environmentParentNode.CollapseAll();
                environmentParentNode.ForeColor = logOffColor;
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(e.DTSSystemID);
                EnvironmentSite es = EnvironmentSite.FromDTSEnvrionmentInfo(environment);
                // Locked because the dictionary is shared across threads; the ContainsKey check
                // stops Add from throwing on a duplicate ID.
                lock (GlobalVariables.LogEnvironment)
                {
                    if (!GlobalVariables.LogEnvironment.ContainsKey(e.DTSSystemID))
                    {
                        GlobalVariables.LogEnvironment.Add(e.DTSSystemID, es);
                    }
                }
            }
            if (m_MaintenanceDialog != null && !m_MaintenanceDialog.IsDisposed)
            {
                try
                {
                    m_MaintenanceDialog.Close();
                }
                catch (Exception ex)
                {
                    log.Debug(ex);
                }
            }
        }

        /// <summary>
        /// Applies the tree colours, lines and box shape, and may be called from any thread. Off
        /// the UI thread it posts itself with BeginInvoke and returns at once. The Simulate group
        /// gets a light background, black text and a transformed selected-node image; every other
        /// group gets a near-black background with white text.
        /// </summary>
        public void SetTreeControlStryle()
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                BeginInvoke(new SetTreeStyle(SetTreeControlStryle));
            }
            else
            {
                // Suspends redrawing around the batch of property changes; the EndUpdateControl
                // call at the end must stay paired with this one.
                CommonFunction.BeginUpdateControl(this);
                TestEnvironmentTree.SetTreeControlStyle(TreeControlStyles.StandardThemed);
                TestEnvironmentTree.LabelEdit = false;
                TestEnvironmentTree.BorderStyle = TreeBorderStyle.None;
                TestEnvironmentTree.BorderColor = System.Drawing.Color.FromArgb(40, 40, 40);
                TestEnvironmentTree.DrawSelectedNodeBackgroundImage = true;
                switch (environmentGroupType)
                {
                    case StrategyStudio.Common.EnvironmentGroupType.Simulate:
                        TestEnvironmentTree.BackColor = Color.FromArgb(253, 235, 171);
                        TestEnvironmentTree.ForeColor = Color.Black;
                        TestEnvironmentTree.SelectedNodeBackgroundImage = DesignView.Util.DesignImageHelper.TransformImage(TestEnvironmentTree.SelectedNodeBackgroundImage, 0.6f, 1, 1, 1);
                        break;
                    default:
                        TestEnvironmentTree.BackColor = Color.FromArgb(17, 17, 17);
                        TestEnvironmentTree.ForeColor = Color.White;
                        break;
                }
                TestEnvironmentTree.BoxDrawStyle = DrawStyle.Gradient;
                // The box interior follows the background and the plus/minus sign follows the line
                // colour, so both must be set after the switch has chosen BackColor.
                TestEnvironmentTree.BoxInsideColor = TestEnvironmentTree.BackColor;
                TestEnvironmentTree.LineColor = Color.FromArgb(5, 182, 250);
                TestEnvironmentTree.BoxSignColor = TestEnvironmentTree.LineColor;
                TestEnvironmentTree.NodeExpandCollapseBoxShape = NodeExpandCollapseBoxShape.Circle;
                TestEnvironmentTree.LineVisibility = LineBoxVisibility.Everywhere;
                CommonFunction.EndUpdateControl(this);
            }
        }

        /// <summary>
        /// Skipped in the designer. The background thread only configures and enables the timer and
        /// then ends; the polling itself happens in the time_Elapsed ticks.
        /// </summary>
        private void TestEnvironment_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;
            webStatusThread = new Thread(new ThreadStart(CheckEnvrionmentStatus));
            webStatusThread.IsBackground = true;
            webStatusThread.Start();
        }

        public void ClearTreeNode()
        {
        }

        /// <summary>
        /// Rebuilds the categories under an existing environment node. Called from a worker thread,
        /// it first reposts itself with BeginInvoke. On the UI thread it reads the per-environment
        /// proxy file, clears the node's children and hands the rest to a background thread, so
        /// icon downloads do not block the UI. It does nothing before the handle exists or while
        /// the control is being disposed.
        /// </summary>
        public void ReloadTreeNode(DTSEnvironmentInfo envrionmentInfo, DataTable dtCategory, Node parentNode)
        {
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                dlgReloadTreeNode reload = new dlgReloadTreeNode(ReloadTreeNode);
                this.BeginInvoke(reload, envrionmentInfo, dtCategory, parentNode);
                return;
            }
            string configFile = string.Empty;

            // The folder name joins company code, host IP, host port and SSL port with
            // underscores; for example CC, h1, 8080 and 8443 give Logs\CC_h1_8080_8443\ followed
            // by the proxy config file name.
            configFile = Application.StartupPath + "\\Logs\\" + envrionmentInfo.CompanyCode + "_" + envrionmentInfo.HostIP + "_" + envrionmentInfo.HostPort + "_" + envrionmentInfo.SSLPORT + "\\" + Util.Strings.ProxyConfig;
            WebProxy webProxy = CommonFunction.GetWebProxy(configFile);
            // A ParameterizedThreadStart takes one object, so the four values travel in a keyed
            // dictionary that ReloadCategoryTreeNodeInThread unpacks by the same keys.
            Dictionary<string, object> dicParams = new Dictionary<string, object>();
            dicParams.Add("DTSEnvironmentInfo", envrionmentInfo);
            dicParams.Add("DataTable", dtCategory);
            dicParams.Add("Node", parentNode);
            dicParams.Add("WebProxy", webProxy);
            // The children are cleared before the worker starts, so the node shows no categories
            // until the first AddChildNodeToParentNode call lands.
            parentNode.Nodes.Clear();
            Thread th = new Thread(new ParameterizedThreadStart(ReloadCategoryTreeNodeInThread));
            th.IsBackground = true;
            th.Start(dicParams);
        }

        /// <summary>
        /// Worker-thread entry for ReloadTreeNode. The keys must match those used there, and an
        /// argument that is not such a dictionary ends the thread without doing anything.
        /// </summary>
        private void ReloadCategoryTreeNodeInThread(object obj)
        {
            Dictionary<string, object> dicParams = obj as Dictionary<string, object>;
            if (dicParams == null) return;
            DTSEnvironmentInfo envrionmentInfo = (DTSEnvironmentInfo)dicParams["DTSEnvironmentInfo"];
            DataTable dtCategory = dicParams["DataTable"] as DataTable;
            Node parentNode = dicParams["Node"] as Node;
            WebProxy webProxy = dicParams["WebProxy"] as WebProxy;
            ReloadCategoryTreeNode(envrionmentInfo, dtCategory, parentNode, webProxy);
            if (dicParams != null)
            {
                dicParams.Clear();
                dicParams = null;
            }
        }

        /// <summary>
        /// Runs on a worker thread. For each top-level category row it builds a node tagged with a
        /// site copied from the environment, builds that node's whole subtree off-screen with
        /// InitCategoryTree, and only then attaches it to parentNode through the UI thread. Once
        /// every category is attached it walks parentNode for icons. A null-flagged environment, a
        /// null table or a null parent node ends the reload silently.
        /// </summary>
        private void ReloadCategoryTreeNode(DTSEnvironmentInfo envrionmentInfo, DataTable dt, Node parentNode, WebProxy webProxy)
        {
            if (envrionmentInfo.IsNull) return;
            if (dt == null) return;
            if (parentNode == null) return;

            DataRow[] drs3 = dt.Select("parentID='0'");
            log.InfoFormat(string.Format("连接环境{0}--{1}成功，开始加载分类及图标。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
            foreach (DataRow dr in drs3)
            {
                Node categoryNode = new Node();
                categoryNode.Key = dr["CategoryID"].ToString();
                categoryNode.Text = dr["CategoryName"].ToString();
                EnvironmentSite es = new StrategyStudio.Common.EnvironmentSite();
                es.DTSSystemID = envrionmentInfo.DTSSystemID;
                es.GDTSWebURL = envrionmentInfo.GDTSWebURL;
                es.L2CURL = envrionmentInfo.L2CURL;
                es.CategoryName = categoryNode.Text;
                es.CategoryID = categoryNode.Key.ToString();
                // Category ID "-1" marks the L2C branch; passing IsL2C into InitCategoryTree makes
                // every descendant of that category L2C as well.
                if (es.CategoryID == "-1")
                {
                    es.IsL2C = true;
                }
                es.WebServicesURL = envrionmentInfo.WebServicesURL;
                es.EnvrionmentName = envrionmentInfo.DTSHostName;
                es.NeedLogin = envrionmentInfo.NeedLogin;
                es.CompanyCode = envrionmentInfo.CompanyCode;
                es.LoginAccountsType = envrionmentInfo.LoginAccountsType;
                categoryNode.Tag = es;
                InitCategoryTree(envrionmentInfo, dt, categoryNode, es.IsL2C, webProxy);
                AddChildNodeToParentNode(parentNode, categoryNode);
            }
            SetTreeNodeImage(parentNode, envrionmentInfo, dt, webProxy);
            log.InfoFormat(string.Format("连接环境{0}--{1}成功，加载分类及图标结束。", envrionmentInfo.DTSHostName, envrionmentInfo.WebServicesURL));
        }
        /// <summary>
        /// Uses a synchronous Invoke, so the fully built node is attached before the worker thread
        /// goes on to the icon walk.
        /// </summary>
        private void AddChildNodeToParentNode(Node parentNode, Node childNode)
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                this.Invoke(new AddChildNode(AddChildNodeToParentNode), parentNode, childNode);
                return;
            }
            parentNode.Nodes.Add(childNode);
        }
        /// <summary>
        /// 添加树形节点
        /// </summary>
        public void AddTreeNode(DTSEnvironmentInfo envrionmentInfo, DataTable dtCategory)
        {
            // Builds a whole environment tree synchronously on the calling thread, then downloads
            // its icons on that same thread. The proxy file is the application-wide one when the
            // environment's URL equals the main web-service interface URL; otherwise it is the
            // per-environment file under Logs.
            string configFile = string.Empty;
            if (envrionmentInfo.WebServicesURL == StrategyStudio.Common.WebServices.Instance.MainInterface.Url)
            {
                configFile = Application.StartupPath + Util.Strings.proxyFile;
            }
            else
            {

                configFile = Application.StartupPath + "\\Logs\\" + envrionmentInfo.CompanyCode + "_" + envrionmentInfo.HostIP + "_" + envrionmentInfo.HostPort + "_" + envrionmentInfo.SSLPORT + "\\" + Util.Strings.ProxyConfig;
            }
            WebProxy webProxy = CommonFunction.GetWebProxy(configFile);
            // A null node tells InitCategoryTree to create the root and add it to the control
            // through AddNewNode; that must finish before GetTreeNodeImage can find the root by
            // DTSSystemID.
            InitCategoryTree(envrionmentInfo, dtCategory, null, false, webProxy);

            GetTreeNodeImage(envrionmentInfo, dtCategory, webProxy);
        }

        /// <summary>
        /// Finds the root node by DTSSystemID under treeLock, then walks the icons outside the lock
        /// because downloads can be slow. When no root matches, nothing is fetched.
        /// </summary>
        private void GetTreeNodeImage(DTSEnvironmentInfo environmentInfo, DataTable dtCategory, WebProxy webProxy)
        {
            Node environmentNode = null;
            lock (treeLock)
            {
                foreach (Node node in TestEnvironmentTree.Nodes)
                {
                    if (node.Tag != null)
                    {
                        if (((EnvironmentSite)node.Tag).DTSSystemID == environmentInfo.DTSSystemID)
                        {
                            environmentNode = node;
                            break;
                        }
                    }
                }
            }
            if (environmentNode != null)
                SetTreeNodeImage(environmentNode, environmentInfo, dtCategory, webProxy);
        }

        /// <summary>
        /// Depth-first walk. Each node whose Key is a CategoryID found in dtCategory gets its icon,
        /// then all of its children are visited. A root built by InitCategoryTree has no Key, so
        /// the root itself is skipped but its children are still visited.
        /// </summary>
        private void SetTreeNodeImage(Node node, DTSEnvironmentInfo environmentInfo, DataTable dtCategory, WebProxy webProxy)
        {
            string categoryID = node.Key == null ? string.Empty : node.Key.ToString();
            if (!string.IsNullOrEmpty(categoryID))
            {
                // Single quotes are doubled, so a key such as O'X gives the filter
                // CategoryID='O''X' instead of a broken expression.
                DataRow[] drs = dtCategory.Select(string.Format("CategoryID='{0}'", categoryID.Replace("'", "''")));
                if (drs.Length > 0)
                {
                    // Rows without an IconURL fall back to a default tree image path.
                    string imageServerPath = string.IsNullOrEmpty(drs[0]["IconURL"].ToString()) ? "/images/tree.gif" : drs[0]["IconURL"].ToString();
                    // The icon path is appended to GDTSWebURL cut just before its last '/'; for
                    // example base/app/Default.aspx with /images/tree.gif gives
                    // base/app/images/tree.gif.
                    imageServerPath = environmentInfo.GDTSWebURL.Substring(0, environmentInfo.GDTSWebURL.LastIndexOf('/')) + imageServerPath;
                    GetCategoryImage(node, imageServerPath, webProxy);
                }
            }

            foreach (Node childNode in node.Nodes)
            {
                SetTreeNodeImage(childNode, environmentInfo, dtCategory, webProxy);
            }
        }

        /// <summary>
        /// Uses the full image URL as the cache key in imageList. A cached image is applied
        /// directly; otherwise the image is fetched with a GET through the given proxy, added to
        /// the list, then applied. A failed download is logged, and the node keeps its current
        /// image.
        /// </summary>
        private void GetCategoryImage(Node node, string imageServerPath, WebProxy webProxy)
        {
            if (string.IsNullOrEmpty(imageServerPath)) return;
            bool hasImage = false;
            lock (imageListLock)
            {
                hasImage = imageList.Images.ContainsKey(imageServerPath);
            }
            if (!hasImage)
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(imageServerPath);
                    request.Proxy = webProxy;
                    request.Method = "GET";
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    using (Stream imageStream = response.GetResponseStream())
                    {
                        // From a worker thread AddImage is posted with BeginInvoke, so the image
                        // is added later on the UI thread; SetCategoryImage below is posted the
                        // same way.
                        AddImage(imageServerPath, Image.FromStream(imageStream));
                    }
                    response.Close();
                    SetCategoryImage(node, imageServerPath);
                }
                catch (Exception ex)
                {
                    log.Error("下载环境分类图标" + imageServerPath + "失败，具体信息如下：" + ex.Message);
                }
            }
            else
            {
                SetCategoryImage(node, imageServerPath);
            }
        }
        /// <summary>
        /// Adds the image on the UI thread, reposting itself with BeginInvoke from other threads,
        /// and holds imageListLock so cache checks on worker threads see a complete list.
        /// </summary>
        private void AddImage(string key, Image image)
        {
            if (IsDisposed || Disposing) return;
            if (InvokeRequired)
            {
                this.BeginInvoke(new AddImageToImageList(AddImage), key, image);
                return;
            }
            lock (imageListLock)
            {
                imageList.Images.Add(key, image);
            }
        }
        /// <summary>
        /// Gives the node the same cached image for its normal and selected states, on the UI
        /// thread and under imageListLock.
        /// </summary>
        private void SetCategoryImage(Node node, string imageKey)
        {
            if (IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                TestEnvironmentTree.BeginInvoke(new SetNodeImage(SetCategoryImage), node, imageKey);
                return;
            }
            lock (imageListLock)
            {
                node.Image = node.SelectedImage = imageList.Images[imageKey];
            }
        }
        /// <summary>
        /// Recursive builder. With node null it creates a root without a Key, named after the host
        /// and tagged with CategoryID "0". It adds each top-level category with its subtree, then
        /// puts the root into the control through AddNewNode. With a node it adds one child per row
        /// whose ParentID equals node.Key and recurses into each. Every Tag is a site copied from
        /// the same environment information, so any node maps back to its environment, and once
        /// set, the L2C flag passes down to all descendants.
        /// </summary>
        private void InitCategoryTree(DTSEnvironmentInfo envrionmentInfo, DataTable dt, Node node, bool isL2c, WebProxy webProxy)
        {

            if (node == null)
            {
                // Root categories are the rows whose parentID is '0'.
                DataRow[] drs1 = dt.Select("parentID='0'");
                Node nodeEnvironmentRoot = new Node();
                nodeEnvironmentRoot.Text = envrionmentInfo.DTSHostName;
                EnvironmentSite es = new EnvironmentSite();
                es.DTSSystemID = envrionmentInfo.DTSSystemID;
                es.GDTSWebURL = envrionmentInfo.GDTSWebURL;
                es.CategoryID = "0";
                // The root's CategoryID was just set to "0", so only the isL2c argument can set
                // IsL2C on the root.
                if (isL2c || es.CategoryID == "-1")
                {
                    es.IsL2C = true;
                }
                es.CategoryName = nodeEnvironmentRoot.Text;
                es.L2CURL = envrionmentInfo.L2CURL;
                es.WebServicesURL = envrionmentInfo.WebServicesURL;
                es.NeedLogin = envrionmentInfo.NeedLogin;
                es.EnvrionmentName = envrionmentInfo.DTSHostName;
                es.LoginAccountsType = envrionmentInfo.LoginAccountsType;
                es.CompanyCode = envrionmentInfo.CompanyCode;
                nodeEnvironmentRoot.Tag = es;

                foreach (DataRow dr1 in drs1)
                {
                    Node nodeCategory = new Node();
                    nodeCategory.Key = dr1["CategoryID"].ToString();
                    nodeCategory.Text = dr1["CategoryName"].ToString();
                    EnvironmentSite esChild = new EnvironmentSite();
                    esChild.DTSSystemID = envrionmentInfo.DTSSystemID;
                    esChild.GDTSWebURL = envrionmentInfo.GDTSWebURL;
                    esChild.L2CURL = envrionmentInfo.L2CURL;
                    esChild.CategoryName = nodeCategory.Text;
                    esChild.CategoryID = nodeCategory.Key.ToString();
                    if (isL2c || esChild.CategoryID == "-1")
                    {
                        esChild.IsL2C = true;
                    }
                    esChild.WebServicesURL = envrionmentInfo.WebServicesURL;
                    esChild.EnvrionmentName = envrionmentInfo.DTSHostName;
                    esChild.NeedLogin = envrionmentInfo.NeedLogin;
                    esChild.CompanyCode = envrionmentInfo.CompanyCode;
                    esChild.LoginAccountsType = envrionmentInfo.LoginAccountsType;
                    nodeCategory.Tag = esChild;

                    // The child is attached before the recursion, but the root is not yet in the
                    // control, so the subtree can grow without Invoke.
                    nodeEnvironmentRoot.Nodes.Add(nodeCategory);
                    InitCategoryTree(envrionmentInfo, dt, nodeCategory, esChild.IsL2C, webProxy);

                }
                AddNewNode(nodeEnvironmentRoot);
                return;
            }
            // Selects the child rows of this node; quotes in the key are doubled as in
            // SetTreeNodeImage.
            DataRow[] drs = dt.Select("ParentID='" + node.Key.ToString().Replace("'", "''") + "'");

            foreach (DataRow dr in drs)
            {
                Node nodeCategory = new Node();
                nodeCategory.Key = dr["CategoryID"].ToString();
                nodeCategory.Text = dr["CategoryName"].ToString();
                EnvironmentSite esChild = new EnvironmentSite();
                esChild.DTSSystemID = envrionmentInfo.DTSSystemID;
                esChild.GDTSWebURL = envrionmentInfo.GDTSWebURL;
                esChild.NeedLogin = envrionmentInfo.NeedLogin;
                esChild.L2CURL = envrionmentInfo.L2CURL;
                esChild.CategoryID = nodeCategory.Key.ToString();
                if (isL2c || esChild.CategoryID == "-1")
                {
                    esChild.IsL2C = true;
                }
                esChild.EnvrionmentName = envrionmentInfo.DTSHostName;
                esChild.CategoryName = nodeCategory.Text;
                esChild.WebServicesURL = envrionmentInfo.WebServicesURL;
                esChild.LoginAccountsType = envrionmentInfo.LoginAccountsType;
                esChild.CompanyCode = envrionmentInfo.CompanyCode;
                nodeCategory.Tag = esChild;
                node.Nodes.Add(nodeCategory);

                InitCategoryTree(envrionmentInfo, dt, nodeCategory, esChild.IsL2C, webProxy);

            }

        }

        /// <summary>
        /// Attaches a top-level node on the UI thread. From other threads it waits with Invoke, so
        /// callers can look the node up right afterwards. Under treeLock it first drops the "-1"
        /// placeholder if that is still the first node, and reattaches the imageList that the
        /// constructor detached.
        /// </summary>
        private void AddNewNode(Node node)
        {
            if (IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                AddTreeNodeToControl atnc = new AddTreeNodeToControl(AddNewNode);
                this.Invoke(atnc, node);

                return;
            }
            lock (treeLock)
            {
                if (TestEnvironmentTree.Nodes.Count > 0)
                {
                    if (TestEnvironmentTree.Nodes[0].Key != null && TestEnvironmentTree.Nodes[0].Key.ToString() == "-1")
                        TestEnvironmentTree.Nodes.Remove(TestEnvironmentTree.Nodes[0]);
                }
                TestEnvironmentTree.ImageList = imageList;
                TestEnvironmentTree.Nodes.Add(node);
            }
            log.InfoFormat(string.Format("加载环境{0}到环境树上。", node.Text));
        }



        /// <summary>
        /// The open-strategy item is visible whenever the tree has at least one node, the
        /// placeholder included.
        /// </summary>
        private void TestEnvironmentTree_AfterSelect(TreeControl tc, NodeEventArgs e)
        {
            platformMenuItem.Visible = false;
            if (TestEnvironmentTree.Nodes.Count==0)
            {
                return;
            }
            platformMenuItem.Visible = true;            
        }

        /// <summary>
        /// Any button selects the node under the cursor. Clicking empty space clears the selection
        /// and detaches the context menu so none appears; only a right click goes on to rebuild the
        /// menu.
        /// </summary>
        private void TestEnvironmentTree_MouseDown(object sender, MouseEventArgs e)
        {
            Node node = TestEnvironmentTree.GetNodeAt(e.X, e.Y);
            TestEnvironmentTree.SelectedNode = node;
            if (node == null)
            {
                TestEnvironmentTree.SelectedNode = null;
                TestEnvironmentTree.ContextMenuStrip = null;
                return;
            }
            if (e.Button != MouseButtons.Right)
            {
                return;
            }           
                // Every item except the open-strategy entry is hidden first, so ShowContentMenu
                // only has to turn items on.
                foreach (ToolStripItem item in this.treeContextMenuStrip.Items)
                {
                    if (item != platformMenuItem)
                    {
                        item.Visible = false;
                    }
                }
                // Administration items apply only to root environment nodes with a site; category
                // nodes get just the open entry.
                if (node.Parent == null && node.Tag != null)
                {
                    EnvironmentSite es = (EnvironmentSite)node.Tag;
                    bool needLogIn = false;
                    // Under DTS login an environment counts as logged in only once it is in
                    // LogEnvironment. Under any other login type, only environments with NeedLogin
                    // "1" that are missing from LogEnvironment need a login; for example,
                    // NeedLogin "0" never needs one.
                    switch (StrategyStudio.Common.GlobalVariables.LogInType)
                    {
                        case StrategyStudio.Common.LogType.DTS:
                            needLogIn = !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                            break;
                        default:
                            needLogIn = es.NeedLogin == "1" && !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                            break;
                    }
                    if (!needLogIn)
                    {
                        ShowContentMenu(es);
                    }
                }
            
            // Reattached on every right click because a click on empty space detaches it.
            TestEnvironmentTree.ContextMenuStrip = this.treeContextMenuStrip;
        }

        /// <summary>
        /// Decides which admin and maintenance items are visible. The first branch covers DTS login
        /// or environments that need no login. The second covers environments that need a login,
        /// and it shows items only once the environment is in LogEnvironment. Admin environments
        /// get broker management, the operations submenu and U-shield init. The feature-list entry
        /// and its separator are shown only when the company code contains "QUALANOR", ignoring
        /// case. Maintenance is shown for admins, or for sub-admins flagged true in
        /// SystemIDSubAdminDic.
        /// </summary>
        private void ShowContentMenu(EnvironmentSite es)
        {
            // IsAdmin, IsNeedLogin and CompanyCode come from the current environment information,
            // not from the site stored in the node's Tag.
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
            if (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DTS || !environment.IsNeedLogin)
            {
                // Password change is offered for every DZH login, and for DTS logins whose user is
                // not an investor.
                if (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DZH || (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DTS && StrategyStudio.Common.LogInfo.LoginUserType != UserType.Investor))
                {
                    modifyPasswordMenuItem.Visible = true;
                }
                // In this branch the capital-account and user-setting items depend on
                // LoginAccountsType "1"; in the logged-in branch below they are always shown.
                if (es.LoginAccountsType == "1")
                {
                    SetCapitalAccountMenuItem.Visible = true;
                    ToolStripMenuItem_UserSetting.Visible = true;
                }
                if (environment.IsAdmin)
                {

                    BrokerManageMenuItem.Visible = true;
                    ToolStripMenuItemWorkingManager.Visible = true;
                    UShieldInitMenuItem.Visible = true;
                    if (environment.CompanyCode.ToUpper().Contains("QUALANOR"))
                    {
                        ToolStripMenuItem_FeatureList.Visible = true;
                        toolStripMenuItem_FeatureListLine.Visible = true;
                    }
                    else
                    {
                        ToolStripMenuItem_FeatureList.Visible = false;
                        toolStripMenuItem_FeatureListLine.Visible = false;

                    }
                }

                if (environment.IsAdmin)
                {
                    ToolStripMenuItemMaintenance.Visible = true;
                }
                else
                {
                    lock (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic)
                    {
                        if (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic.ContainsKey(es.DTSSystemID))
                        {
                            if (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic[es.DTSSystemID])
                            {
                                ToolStripMenuItemMaintenance.Visible = true;
                            }
                        }
                    }
                }
                // The trade-strategy password manager appears only when IsCheckPSVPassword accepts
                // this environment.
                if (StrategyStudio.BLL.BackgroundGlobalVariables.IsCheckPSVPassword(environment))
                {
                    ManagerTradePSVMenuItem.Visible = true;
                }

            }
            else if (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DZH || environment.IsNeedLogin)
            {
                if (StrategyStudio.Common.GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID))
                {
                    // For DZH logins the user type comes from the site, which the login-success
                    // handler updates.
                    if ((StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DZH && es.LoginUserType != UserType.Investor) || (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DTS && StrategyStudio.Common.LogInfo.LoginUserType != UserType.Investor))
                    {
                        modifyPasswordMenuItem.Visible = true;
                    }
                    SetCapitalAccountMenuItem.Visible = true;
                    ToolStripMenuItem_UserSetting.Visible = true;
                    if (environment.IsAdmin)
                    {

                        BrokerManageMenuItem.Visible = true;
                        ToolStripMenuItemWorkingManager.Visible = true;
                        UShieldInitMenuItem.Visible = true;
                        if (environment.CompanyCode.ToUpper().Contains("QUALANOR"))
                        {
                            ToolStripMenuItem_FeatureList.Visible = true;
                            toolStripMenuItem_FeatureListLine.Visible = true;
                        }
                        else
                        {
                            ToolStripMenuItem_FeatureList.Visible = false;
                            toolStripMenuItem_FeatureListLine.Visible = false;

                        }
                    }
                    if (environment.IsAdmin)
                    {
                        ToolStripMenuItemMaintenance.Visible = true;
                    }
                    else
                    {
                        lock (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic)
                        {
                            if (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic.ContainsKey(es.DTSSystemID))
                            {
                                if (StrategyStudio.Common.GlobalVariables.SystemIDSubAdminDic[es.DTSSystemID])
                                {
                                    ToolStripMenuItemMaintenance.Visible = true;
                                }
                            }
                        }
                    }
                    if (StrategyStudio.BLL.BackgroundGlobalVariables.IsCheckPSVPassword(environment))
                    {
                        ManagerTradePSVMenuItem.Visible = true;
                    }

                }

            }
        }
        /// <summary>
        /// Root nodes only, and only when the environment needs no login or is already in
        /// LogEnvironment; an expired environment gets a message instead. The dialog receives the
        /// environment's user ID and web-service URL, and the old password is pre-filled only under
        /// DTS login.
        /// </summary>
        private void modifyPasswordMenuItem_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            {
                if (es.NeedLogin == "0" || (es.NeedLogin == "1" && StrategyStudio.Common.GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID)))
                {
                    DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
                    if (!environment.IsAvailable)
                    {
                        MessageBox.Show("环境【" + environment.DTSHostName + "】已过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    FrmModifyPassword fm = new FrmModifyPassword();
                    fm.UserID = environment.DTSUserID;
                    if (StrategyStudio.Common.GlobalVariables.LogInType == StrategyStudio.Common.LogType.DTS)
                    {
                        fm.OldPassword = LogInfo.Password;
                    }
                    fm.WebServicesURL = es.WebServicesURL;
                    fm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Works for any node with a site, whether root or category, and defers to OpenPlatForm.
        /// </summary>
        private void platformMenuItem_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            OpenPlatForm(es);
        }
        /// <summary>
        /// 打开策略平台
        /// </summary>
        public void OpenPlatForm(EnvironmentSite es)
        {
            // Uses the same login rule as the context menu and the expand check. If a login is
            // still needed, it asks the host to log in. Otherwise it raises an open request for
            // the category page: GDTSWebURL with ?CategoryID= appended, so CategoryID 12 gives
            // page?CategoryID=12.
            bool needLogIn = true;
            switch (StrategyStudio.Common.GlobalVariables.LogInType)
            {
                case StrategyStudio.Common.LogType.DTS:
                    needLogIn = !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                    break;
                default:
                    needLogIn = es.NeedLogin == "1" && !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                    break;
            }
            if (needLogIn)
            {
                VELRITORLogin(es.DTSSystemID);
            }
            else
            {
                {
                    string url = es.L2CURL;
                    Uri urlUri = new Uri(es.GDTSWebURL + "?CategoryID=" + es.CategoryID);
                    Node selectNode = TestEnvironmentTree.SelectedNode;
                    Node rootNode = null;
                    if (selectNode != null)
                    {
                        // Walking up leaves selectNode at the top-level node and rootNode at that
                        // node's child on the path, the top-level category holding the selection;
                        // a selected top-level node leaves rootNode null.
                        while (selectNode.Parent != null)
                        {
                            rootNode = selectNode;
                            selectNode = selectNode.Parent;
                        }
                    }
                    // Without such a category, it takes the first child of the first top-level
                    // node whose CategoryID is not "-1", so the L2C category is skipped.
                    if (rootNode == null)
                    {
                        if (TestEnvironmentTree.Nodes.Count > 0)
                        {
                            NodeCollection collection = TestEnvironmentTree.Nodes[0].Nodes;
                            foreach (Node nd in collection)
                            {
                                EnvironmentSite envSite = (EnvironmentSite)nd.Tag;
                                if (envSite.CategoryID != "-1")
                                {
                                    rootNode = nd;
                                    break;
                                }
                            }
                        }
                    }
                    string envrionmentName = es.EnvrionmentName;
                    if (rootNode != null && !string.IsNullOrEmpty(rootNode.Text))
                    {
                        envrionmentName = rootNode.Text;
                    }
                    // The display name joins environment and category when they differ:
                    // environment Alpha with category Stocks gives Alpha_Stocks, while a category
                    // text equal to the environment name leaves Alpha.
                    if (!envrionmentName.Equals(es.EnvrionmentName))
                    {
                        envrionmentName = es.EnvrionmentName + "_" + envrionmentName;
                    }
                    
                    // The request carries the page URI plus the L2C URL, category and L2C flag,
                    // and is handed to NavigationControl.
                    OpenLuaEventArgs e = new OpenLuaEventArgs(StrategyStudio.Common.LuaFileOperateEnum.OpenEnvironmentURL, urlUri, envrionmentName, es.DTSSystemID, es.CategoryName, url, es.CategoryID, es.IsL2C);
                    NavigationControl.OnOpenLuaFile(e);
                }
            }
        }

        /// <summary>
        /// Only raises LoginEnvironment with the ID; this control's nodes change when the
        /// login-success or log-off events arrive.
        /// </summary>
        public void VELRITORLogin(string DTSSsytemID)
        {
            EnvironmentEventArgs ole = new EnvironmentEventArgs(DTSSsytemID);
            OnLoginEnvironment(ole);
        }

        /// <summary>
        /// Static entry that opens the stored category page of an environment registered in
        /// GlobalVariables.LogEnvironment, using the site saved there, and returns when that site
        /// reports IsNull. After the open request, any saved SM start command for this ID is run
        /// once through StartOrUpdateVELRITOR and then removed, so it is not replayed.
        /// </summary>
        public static void OpenWebDTSEnvrionment(string DTSSystemID)
        {
            EnvironmentSite es = new EnvironmentSite();
            lock (GlobalVariables.LogEnvironment)
            {
                if (GlobalVariables.LogEnvironment.ContainsKey(DTSSystemID))
                {
                    es = GlobalVariables.LogEnvironment[DTSSystemID];
                }
            }
            if (es.IsNull) return;
            string envrionmentName = es.EnvrionmentName;
            if (!envrionmentName.Equals(es.CategoryName))
            {
                envrionmentName = envrionmentName + "_" + es.CategoryName;
            }

            Uri urlUri = new Uri(es.GDTSWebURL + "?CategoryID=" + es.CategoryID);
            OpenLuaEventArgs e = new OpenLuaEventArgs(StrategyStudio.Common.LuaFileOperateEnum.OpenEnvironmentURL, urlUri, es.EnvrionmentName, es.DTSSystemID, es.CategoryName, es.L2CURL, es.CategoryID, es.IsL2C);
            NavigationControl.OnOpenLuaFile(e);
            LogEnvironment.Remove(DTSSystemID);
            if (StrategyStudio.Common.GlobalVariables.LogEnvrionmentStartProcess.ContainsKey(DTSSystemID))
            {
                string configFilePath = Application.StartupPath + Util.Strings.CommonConfigPath;
                // The SM executable path is a config value appended to the startup folder.
                string velriTorExeFilePath = Application.StartupPath + StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(configFilePath, "CommonConfig/VELRITORExeFilePath");
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
                string info = "启动券商登录环境ID为" + DTSSystemID + "的上次保存Layout的SM进程，启动参数如下：\n" + StrategyStudio.Common.GlobalVariables.LogEnvrionmentStartProcess[DTSSystemID];
                MainForm.StartOrUpdateVELRITOR(environment.CompanyCode, velriTorExeFilePath, StrategyStudio.Common.GlobalVariables.LogEnvrionmentStartProcess[DTSSystemID], info);
                StrategyStudio.Common.GlobalVariables.LogEnvrionmentStartProcess.Remove(DTSSystemID);
            }
        }

        /// <summary>
        /// Same path as the open-strategy menu item, once a node is selected.
        /// </summary>
        private void TestEnvironmentTree_DoubleClick(object sender, EventArgs e)
        {
            if (TestEnvironmentTree.SelectedNode == null) return;
            platformMenuItem_Click(sender, e);
        }
        /// <summary>
        /// Called when an environment cannot be reached. It replaces the placeholder with a red
        /// "connection failed" root that shows the icon time_Elapsed uses for unreachable servers.
        /// The node carries a full site and Key "0", so later timer ticks find it by DTSSystemID,
        /// and once the server answers, AddChidCategory renames it and loads its categories.
        /// </summary>
        public void ShowNullMessage(DTSEnvironmentInfo envrionment)
        {
            if (IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                ShowNullInfo sinull = new ShowNullInfo(ShowNullMessage);
                this.BeginInvoke(sinull, envrionment);
                return;
            }
            lock (treeLock)
            {
                if (TestEnvironmentTree.Nodes.Count > 0)
                {
                    if (TestEnvironmentTree.Nodes[0].Key != null && TestEnvironmentTree.Nodes[0].Key.ToString() == "-1")
                        TestEnvironmentTree.Nodes.Remove(TestEnvironmentTree.Nodes[0]);
                }
            }
            log.InfoFormat(string.Format("环境[{0}] -- {1}连接失败。", envrionment.DTSHostName, envrionment.WebServicesURL));
            Node bindNode = new Node();
            bindNode.Text = "【" + envrionment.DTSHostName + "】连接失败";
            bindNode.ForeColor = Color.Red;
            // Index 1 of imageList is the icon time_Elapsed sets for unreachable environments;
            // index 0 is the icon it sets for reachable ones.
            bindNode.Image = bindNode.SelectedImage = imageList.Images[1];
            EnvironmentSite es = new EnvironmentSite();
            es.DTSSystemID = envrionment.DTSSystemID;
            es.GDTSWebURL = envrionment.GDTSWebURL;
            es.CategoryID = "0";
            es.CategoryName = envrionment.DTSHostName;
            es.L2CURL = envrionment.L2CURL;
            es.WebServicesURL = envrionment.WebServicesURL;
            es.NeedLogin = envrionment.NeedLogin;
            es.EnvrionmentName = envrionment.DTSHostName;
            es.LoginAccountsType = envrionment.LoginAccountsType;
            es.CompanyCode = envrionment.CompanyCode;
            bindNode.Tag = es;
            bindNode.Key = es.CategoryID;
            AddNewNode(bindNode);
        }

        /// <summary>
        /// Started at load; Dispose aborts it if it is still alive.
        /// </summary>
        private Thread webStatusThread;
        /// <summary>
        /// 检查环境状态
        /// </summary>
        private void CheckEnvrionmentStatus()
        {
            // Only configures the timer: enabled, a 15-second interval and time_Elapsed as
            // handler. The first poll therefore comes about 15 seconds after load.
            time.Enabled = true;
            time.Interval = 15000;
            time.Elapsed += new System.Timers.ElapsedEventHandler(time_Elapsed);
        }

        /// <summary>
        /// Reports whether the root for this ID already has category nodes. It returns true when
        /// the handle is missing or the control is disposing, which makes time_Elapsed skip
        /// AddChidCategory. No matching root gives false.
        /// </summary>
        private bool HasChildrenNode(string dtsSystemID)
        {
            if (!IsHandleCreated || IsDisposed || Disposing) return true;
            lock (treeLock)
            {
                foreach (Node node in TestEnvironmentTree.Nodes)
                {
                    if (node.Tag != null)
                    {
                        if (((EnvironmentSite)node.Tag).DTSSystemID == dtsSystemID)
                        {
                            return node.Nodes.Count > 0;
                        }
                    }
                }
            }
            return false;
        }
        private delegate void AddChidCategoryDelegate(EnvironmentSite es);
        /// <summary>
        /// Brings a root that just came online back into use. On the UI thread it finds the root by
        /// ID, queues CheckEnvrionmentProxy on the thread pool to load its categories, and restores
        /// the environment name and white text that ShowNullMessage or ModifyEnvironmentNodeFailure
        /// replaced. Exceptions are logged, not thrown.
        /// </summary>
        private void AddChidCategory(EnvironmentSite es)
        {
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                TestEnvironmentTree.BeginInvoke(new AddChidCategoryDelegate(AddChidCategory), es);
                return;
            }
            try
            {
                Node envrionmentNode = null;
                lock (treeLock)
                {
                    foreach (Node node in TestEnvironmentTree.Nodes)
                    {
                        if (node.Tag == null)
                            continue;
                        if (((EnvironmentSite)node.Tag).DTSSystemID == es.DTSSystemID)
                        {
                            envrionmentNode = node;
                            break;
                        }
                    }
                }
                if (envrionmentNode != null)
                {
                    // The category load runs after this method returns and can still fail; in that
                    // case ModifyEnvironmentNodeFailure marks the node red again.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CheckEnvrionmentProxy), envrionmentNode);
                    envrionmentNode.Text = es.EnvrionmentName;
                    envrionmentNode.ForeColor = Color.White;
                }
            }
            catch (Exception exl)
            {
                log.Error(exl);
            }
        }
        /// <summary>
        /// One polling pass on a thread-pool thread. It snapshots the root sites through the UI
        /// thread, then calls ConnectDTSServer for each. The reachable icon is set only when the
        /// reply succeeds, deserialises to at least one row, and none of its three status columns
        /// is "-1". A missing URL, an empty table, a "-1" status or an exception sets the
        /// unreachable icon; an unsuccessful result or a null table leaves the icon unchanged.
        /// </summary>
        private void time_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            List<EnvironmentSite> lstEnvSite = GetWebEnvrionment();
            if (lstEnvSite == null) return;
            foreach (EnvironmentSite es in lstEnvSite)
            {
                // Checked for each environment because every server call can take long and the
                // control may be disposed meanwhile; the loop then stops.
                if (!IsHandleCreated || IsDisposed || Disposing)
                {
                    break;
                }
                if (string.IsNullOrEmpty(es.WebServicesURL))
                {
                    SetWebserviceStatu(es.DTSSystemID, imageList.Images[1]);
                    continue;
                }
                try
                {
                    StrategyStudio.WebServicesInterface.Result result = StrategyStudio.Common.WebServices.Instance[es.WebServicesURL].ConnectDTSServer();
                    if (result.Success)
                    {
                        DataTable dt = StrategyStudio.Common.CommonFunction.DeserializeDataTable(result.StrData);
                        if (dt == null) continue;
                        if (dt.Rows.Count < 1)
                        {
                            if (IsHandleCreated && !IsDisposed && !Disposing)
                            {
                                SetWebserviceStatu(es.DTSSystemID, imageList.Images[1]);
                                dt.Clear();
                                dt.Dispose();
                                dt = null;
                                continue;
                            }
                            else
                            {
                                dt.Clear();
                                dt.Dispose();
                                dt = null;
                                break;
                            }
                        }
                        else
                        {
                            // Any one of the three statuses at "-1" counts as down; for example,
                            // statuses 1, -1 and 1 mark the environment unreachable.
                            if (dt.Rows[0]["CALP_Status"].ToString() == "-1"
                                || dt.Rows[0]["SCS_Staus"].ToString() == "-1"
                                || dt.Rows[0]["SSL_Status"].ToString() == "-1"
                                )
                            {
                                if (IsHandleCreated && !IsDisposed && !Disposing)
                                {
                                    SetWebserviceStatu(es.DTSSystemID, imageList.Images[1]);
                                    dt.Clear();
                                    dt.Dispose();
                                    dt = null;
                                    continue;
                                }
                                else
                                {
                                    dt.Clear();
                                    dt.Dispose();
                                    dt = null;
                                    break;
                                }
                            }

                            dt.Clear();
                            dt.Dispose();
                            dt = null;
                            // Categories are loaded only for roots with no children yet, such as
                            // failure nodes; populated environments keep their tree.
                            if (!HasChildrenNode(es.DTSSystemID))
                            {
                                AddChidCategory(es);
                            }
                            if (IsHandleCreated && !IsDisposed && !Disposing)
                            {
                                SetWebserviceStatu(es.DTSSystemID, imageList.Images[0]);
                            }
                            else break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (IsHandleCreated && !IsDisposed && !Disposing)
                    {
                        SetWebserviceStatu(es.DTSSystemID, imageList.Images[1]);
                        log.Error("连接服务器失败，具体信息如下:\n" + ex.Message);
                    }
                    else break;
                }
            }
            lstEnvSite.Clear();
            lstEnvSite = null;
        }
        /// <summary>
        /// Returns the Tag sites of all top-level nodes, collected on the UI thread; off that
        /// thread it waits with Invoke for the result. Returns null before the handle exists,
        /// during disposal or on error, and time_Elapsed then polls nothing.
        /// </summary>
        public List<EnvironmentSite> GetWebEnvrionment()
        {
            try
            {
                if (!IsHandleCreated || IsDisposed || Disposing) return null;
                if (TestEnvironmentTree.InvokeRequired)
                {
                    return (List<EnvironmentSite>)this.Invoke(new GetEnvrionment(GetWebEnvrionment));
                }

                List<EnvironmentSite> lstES = new List<EnvironmentSite>();
                lock (treeLock)
                {
                    foreach (Node node in TestEnvironmentTree.Nodes)
                    {
                        if (node.Tag != null && node.Tag is EnvironmentSite)
                        {
                            lstES.Add((EnvironmentSite)node.Tag);
                        }
                    }
                }
                return lstES;
            }
            catch (Exception exl)
            {
                log.Error(exl);
                return null;
            }
        }
        /// <summary>
        /// 设置服务是否已经连接上
        /// </summary>
        /// <param name="dtsSystemID"></param>
        /// <param name="imageKey"></param>
        private void SetWebserviceStatu(string dtsSystemID, Image imageKey)
        {
            // Sets both images of the first root whose site has this ID. The blocking Invoke means
            // the polling loop moves on only after the icon is applied. The imageKey parameter is
            // an Image, not a key.
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                TestEnvironmentTree.Invoke(new SetWebServicesStatus(SetWebserviceStatu), dtsSystemID, imageKey);
                return;
            }
            lock (treeLock)
            {
                foreach (Node node in TestEnvironmentTree.Nodes)
                    if (node.Tag != null)
                    {
                        if (((EnvironmentSite)node.Tag).DTSSystemID == dtsSystemID)
                        {
                            node.SelectedImage = node.Image = imageKey;
                            break;
                        }
                    }
            }
        }

        /// <summary>
        /// Blocks expanding nodes without a site, such as the placeholder, and environments that
        /// still need a login under the same rule as the context menu.
        /// </summary>
        private void TestEnvironmentTree_BeforeExpand(TreeControl tc, CancelNodeEventArgs e)
        {
            if (e.Node.Tag == null)
            {
                e.Cancel = true;
                return;
            }
            EnvironmentSite es = (EnvironmentSite)e.Node.Tag;
            bool needLogIn = false;
            switch (StrategyStudio.Common.GlobalVariables.LogInType)
            {
                case StrategyStudio.Common.LogType.DTS:
                    needLogIn = !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                    break;
                default:
                    needLogIn = es.NeedLogin == "1" && !GlobalVariables.LogEnvironment.ContainsKey(es.DTSSystemID);
                    break;
            }
            if (needLogIn)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Replaces the colours set by SetTreeControlStryle with the given background and white
        /// text; box and line colours stay as they were.
        /// </summary>
        public void ChangeStyle(Color defblackcolor)
        {
            TestEnvironmentTree.BackColor = defblackcolor;
            TestEnvironmentTree.ForeColor = Color.White;
        }
        /// <summary>
        /// Opens the proxy dialog for the environment of any selected node. The dialog gets the
        /// first segment of the node's FullPath, so Alpha\Stocks\Intraday gives Alpha, while a path
        /// with no separator after its first character is used whole. On OK, a new thread reloads
        /// the selected node through CheckEnvrionmentProxy.
        /// </summary>
        private void toolStripSetProxy_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Tag == null)
               return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            string path = "";
            int index = node.FullPath.IndexOf('\\');
            if (index > 0)
            {
                path = node.FullPath.Substring(0, index);
            }
            else
            {
                path = node.FullPath;
            }
            FrmSetProxy fm = new FrmSetProxy(path);

            fm.DTSSystemID = es.DTSSystemID;
            if (fm.ShowDialog() == DialogResult.OK)
            {
                Thread th = new Thread(new ParameterizedThreadStart(CheckEnvrionmentProxy));
                th.IsBackground = true;
                th.Start(node);
            }
        }
        /// <summary>
        /// 检查环境
        /// </summary>
        /// <param name="obj"></param>
        private void CheckEnvrionmentProxy(object obj)
        {
            // Worker-thread check that reloads categories under the given node. If the proxy type
            // is "1", the proxy server must answer first. It then registers the web service and
            // loads categories through ReloadTreeNode, and any failure marks the root red through
            // ModifyEnvironmentNodeFailure.
            Node node = obj as Node;
            if (node == null || node.Tag == null)
                return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            DTSEnvironmentInfo environment=EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
            if (!environment.IsNull)
             {
                string webConfigPath = Application.StartupPath + "\\Logs" + "\\" + environment.CompanyCode + "_" + environment.HostIP + "_" + environment.HostPort + "_" + environment.SSLPORT;
                webConfigPath = webConfigPath + "\\" + DesignView.Util.Strings.ProxyConfig;
                DTSWebProxy dtswebProxy = new DTSWebProxy(webConfigPath);

                string proxyMsg = string.Empty;


                // Dropping the cached value forces a fresh read of PROXYTYPE, so a setting just
                // saved in the proxy dialog takes effect.
                StrategyStudio.Common.GlobalVariables.Instance.ClearGlobalDicBuffer(webConfigPath, "SOHS/PROXY_HOST/PROXYTYPE");
                string proxyType = StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(webConfigPath, "SOHS/PROXY_HOST/PROXYTYPE");
                if (proxyType == "1" && !dtswebProxy.connectProxyServer(out proxyMsg))
                {
                    ModifyEnvironmentNodeFailure(es.DTSSystemID, environment.DTSHostName);
                    return;
                }
            


                // An empty TestOrProduction maps to -1, which matches no case, so nothing is
                // loaded and the node stays as it is; values 1 and 2 run identical code.
                int TestOrProduction = string.IsNullOrEmpty(environment.TestOrProduction) ? -1 : int.Parse(environment.TestOrProduction);
                switch (TestOrProduction)
                {

                    case 1:
                        try
                        {
                            // The instance is looked up by URL again after registering, and a null
                            // result ends the reload as a failure, since loading categories needs
                            // it.
                            StrategyStudio.Common.WebServices.Instance.AddServicesInstance(environment.WebServicesURL, environment.DTSSystemID);

                            if (StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL] == null)
                            {
                                ModifyEnvironmentNodeFailure(es.DTSSystemID, environment.DTSHostName);
                                return;
                            }
                            DataTable dtCategory = StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL].StrategyCategoryGet();
                            ReloadTreeNode(environment, dtCategory, node);
                        }
                        catch (Exception ex)
                        {
                            ModifyEnvironmentNodeFailure(es.DTSSystemID, environment.DTSHostName);
                            log.Error(ex);
                        }
                        break;
                    case 2:
                        try
                        {
                            StrategyStudio.Common.WebServices.Instance.AddServicesInstance(environment.WebServicesURL, environment.DTSSystemID);
                            if (StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL] == null)
                            {
                                ModifyEnvironmentNodeFailure(es.DTSSystemID, environment.DTSHostName);
                                return;
                            }
                            DataTable dtCategory = StrategyStudio.Common.WebServices.Instance[environment.WebServicesURL].StrategyCategoryGet();
                            ReloadTreeNode(environment, dtCategory, node);
                        }
                        catch (Exception ex)
                        {
                            ModifyEnvironmentNodeFailure(es.DTSSystemID, environment.DTSHostName);
                            log.Error(ex);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Marks the environment's root on the UI thread with red "connection failed" text carrying
        /// the given name, and collapses all its branches. The children are kept, and time_Elapsed
        /// does not reload a root that has children.
        /// </summary>
        private void ModifyEnvironmentNodeFailure(string DTSSystemID, string environmentName)
        {
            if (!IsHandleCreated || IsDisposed || Disposing) return;
            if (TestEnvironmentTree.InvokeRequired)
            {
                dlgModifyEnvironmentNodeFailure del = new dlgModifyEnvironmentNodeFailure(ModifyEnvironmentNodeFailure);
                this.BeginInvoke(del, DTSSystemID, environmentName);
                return;
            }
            Node node = null;
            lock (treeLock)
            {
                foreach (Node nd in TestEnvironmentTree.Nodes)
                {
                    if (nd.Tag != null && nd.Tag is EnvironmentSite)
                    {
                        EnvironmentSite es = (EnvironmentSite)nd.Tag;
                        if (es.DTSSystemID == DTSSystemID)
                        {
                            node = nd;
                            break;
                        }
                    }
                }
            }
            if (node != null)
            {
                node.Text = "【" + environmentName + "】连接失败";
                node.ForeColor = Color.Red;
                node.CollapseAll();
            }
        }

        /// <summary>
        /// Root nodes only; raises CertificateInvestors with the environment ID for the host to
        /// handle.
        /// </summary>
        private void SetCapitalAccountMenuItem_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            OnCertificateInvestor(new EnvironmentEventArgs(es.DTSSystemID));
        }

        /// <summary>
        /// Root nodes only. The page address comes from the BrokerManageURL setting in the common
        /// config, and a missing value shows a message instead. The modal web form gets the
        /// environment ID and is disposed once it closes.
        /// </summary>
        private void BrokerManageMenuItem_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            string configFilePath = Application.StartupPath + Util.Strings.CommonConfigPath;
            string strurl = StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(configFilePath, "CommonConfig/BrokerManageURL");
            if (string.IsNullOrEmpty(strurl))
            {
                MessageBox.Show("用户管理(券商)网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            
            FrmWebShow fm = new FrmWebShow(new Uri(strurl), "用户管理(券商)", "InitPage");
            fm.DTSSystemID = es.DTSSystemID;
            fm.ShowDialog(this);
            fm.Dispose();

        }
        /// <summary>
        /// 自动发布策略
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_AutoPublish_Click(object sender, EventArgs e)
        {
            // Each operations item follows this pattern: root nodes with a non-null site only,
            // then StartWorkingManager with the item's own switch.
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-autoPublish 1");
        }
        /// <summary>
        /// 后台策略分配
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_AssignStrategy_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-assignStrategy 1");
        }

        private void ToolStripMenuItem_CalendarManager_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-CalendarManager 1");
        }

        private void ToolStripMenuItem_GlobalManager_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-GlobalManager 1");
        }
        /// <summary>
        /// Starts, or updates, the SM executable with a command-line switch that selects the tool
        /// to open. It first tries the configured path, then VELRITOR.exe in the startup folder.
        /// Expired environments are rejected. -h passes the main window handle, and -needlogin 0 is
        /// always sent. -dzhu is added only for non-DTS login types.
        /// </summary>
        private void StartWorkingManager(string dtsSystemID, string parameter)
        {
            DTSEnvironmentInfo envrionmentInfo = EnvironmentManager.GetEnvironmentInfomation(dtsSystemID);
            if (envrionmentInfo.IsNull)
            {
                MessageBox.Show("请选择要管理的环境。", "请选择环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            if (!envrionmentInfo.IsAvailable)
            {
                MessageBox.Show("环境【" + envrionmentInfo.DTSHostName + "】已过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string commonConfigFile = Application.StartupPath + Util.Strings.CommonConfigPath;
            string startFilePath = Application.StartupPath + StrategyStudio.Common.GlobalVariables.Instance.GetXmlNodeValue(commonConfigFile, "CommonConfig/VELRITORExeFilePath");
            // An empty config value leaves startFilePath equal to the startup folder, which
            // File.Exists rejects, so the VELRITOR.exe fallback is used in that case too.
            if (string.IsNullOrEmpty(startFilePath) || !File.Exists(startFilePath))
            {
                startFilePath = Application.StartupPath + "\\VELRITOR.exe";
                if (!File.Exists(startFilePath))
                {
                    MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + startFilePath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    log.Debug("未找到SM可执行程序exe文件。\n请检查文件：\n" + startFilePath + "是否存在。");
                    return;
                }
            }
            // Each switch is written with spaces around it, and the caller's switch goes last
            // without a leading space, relying on the trailing space before it. For example,
            // handle 1234, DZH user u1 and -autoPublish 1 end the line with " -needlogin 0  -dzhu
            // u1 -autoPublish 1".
            StringBuilder parameters = new StringBuilder(100);
            parameters.Append(string.Format(" -h {0} ", GlobalVariables.MainFormHandle.ToString()));
            parameters.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(envrionmentInfo, StartType.Client));
            parameters.Append(string.Format(" -needlogin {0} ", "0"));
            if (GlobalVariables.LogInType != LogType.DTS)
            {
                parameters.Append(string.Format(" -dzhu {0} ", LogInfo.DZHUserID));
            }
            parameters.Append(parameter);
            // The built argument string is also passed as the descriptive info text.
            MainForm.StartOrUpdateVELRITOR(envrionmentInfo.CompanyCode, startFilePath, parameters.ToString(), parameters.ToString());
        }

        /// <summary>
        /// Keeps a single maintenance window: an open one is activated and brought to the front
        /// whatever environment was clicked. Otherwise a non-modal dialog is created for this
        /// environment's web service and home URL and remembered in m_MaintenanceDialog. Expired
        /// environments get a message instead.
        /// </summary>
        private void ToolStripMenuItemMaintenance_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
            if (!environment.IsAvailable)
            {
                MessageBox.Show("环境【" + environment.DTSHostName + "】已过期!", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            if (m_MaintenanceDialog != null && !m_MaintenanceDialog.IsDisposed)
            {
                m_MaintenanceDialog.Activate();
                m_MaintenanceDialog.BringToFront();
                return;
            }
            else
            {
                string gdts_WebHome = "";
                gdts_WebHome = environment.GDTSWebURL;
                MaintenanceDialog fm = new MaintenanceDialog(WebServices.Instance[es.WebServicesURL], gdts_WebHome);
                fm.StartPosition = FormStartPosition.CenterScreen;
                fm.FormClosed += new FormClosedEventHandler(MaintenanceDialog_FormClosed);
                fm.DtsSystemID = es.DTSSystemID;
                fm.Show();
                m_MaintenanceDialog = fm;
            }

        }
        /// <summary>
        /// Set when the maintenance dialog opens, cleared by MaintenanceDialog_FormClosed, and
        /// closed by the log-off handler.
        /// </summary>
        MaintenanceDialog m_MaintenanceDialog;
        /// <summary>
        /// Forgets the dialog, then raises OnSolutionChanged with the closed dialog's environment
        /// ID.
        /// </summary>
        private void MaintenanceDialog_FormClosed(object sender, EventArgs e)
        {
            m_MaintenanceDialog = null;
            MaintenanceDialog fm = sender as MaintenanceDialog;
            if (fm != null)
                GlobalEventManager.OnSolutionChanged(new EnvironmentEventArgs(fm.DtsSystemID));
        }

        private void ToolStripMenuItem_FeatureList_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-FeatureList 1");
        }

        private void ToolStripMenuItem_SMOCXLicence_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-SMOCXLicence 1");
        }

        private void ToolStripMenuItem_Destination_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-Destination 1");
        }

        private void ToolStripMenuItem_WorkStation_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-WorkStation 1");
        }

        private void ToolStripMenuItem_ClientLog_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-ClientLog 1");
        }

        /// <summary>
        /// Shown for LoginAccountsType "1" environments, or for any logged-in environment that
        /// needs a login; starts SM with the -UserSetting switch.
        /// </summary>
        private void ToolStripMenuItem_UserSetting_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StartWorkingManager(es.DTSSystemID, "-UserSetting 1");
        }

        /// <summary>
        /// Instead of starting a process, sends a named command with no arguments over the studio
        /// IPC executor to the SM for this environment.
        /// </summary>
        private void ManagerTradePSVMenuItem_Click(object sender, EventArgs e)
        {
            Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
            if (es.IsNull) return;
            StrategyStudio.Common.StudioIPCExecutor.GetInstance().RequestSMCommand(es.DTSSystemID, "StartUserPSVPasswordManagerForm", new string[0]);
        }

        /// <summary>
        /// Opens a non-modal initialisation form for the environment's web service. Any exception,
        /// including one raised while building the form, is only logged at debug level.
        /// </summary>
        private void UShieldInitMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                 Node node = TestEnvironmentTree.SelectedNode;
            if (node == null || node.Parent != null || node.Tag == null) return;
            EnvironmentSite es = (EnvironmentSite)node.Tag;
                if (es.IsNull) return;
                DTSEnvironmentInfo environment = EnvironmentManager.GetEnvironmentInfomation(es.DTSSystemID);
                InitET99Form frm = new InitET99Form(environment.WebServicesURL, environment);
                frm.Show();
            }
              catch (Exception ex)
            {
                log.Debug(ex);
            }
        }


    }
}
