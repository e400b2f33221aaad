/*
 * Reacts to requests from the strategy navigator by opening, parsing, renaming, closing and
 * deleting Lua and XML editor tabs. It also creates strategies and Lua files, opens web pages,
 * starts synchronization and lays out the docked bottom panels.
 * NavigationControl_OperateLuaEventHandle is the single dispatcher: it first decides whether the
 * node belongs to a system strategy, then routes on LuaFileOperateEnum to the helpers below.
 * FindLuaEditorControl, FindXmlEditorControl and CloseTabPages find tabs in tabControl by exact
 * file path and select the match before CloseMenu_Click is called, so selecting must come before
 * closing. Web tabs are reused when an open WebShownControl has the same address once the query
 * string is removed. CreateBottomControl rebuilds the docked contents that ShowFuncAllRefControl
 * and HideFindReplace_SearchAll later find by control type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using LuaInterface;
using LuaMaker.Dialogs;
using StrategyStudio.Common;
using StrategyStudio.BLL;
using StrategyStudio.CustomControls;
using StrategyStudio.Dialogs;
using UserDesign.SMGui.Common;


using DesignView.CustomControls;
using DesignView.Util;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

using TabPage = Crownwood.DotNetMagic.Controls.TabPage;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : Crownwood.DotNetMagic.Forms.DotNetMagicForm
    {
        private void NavigationControl_OperateLuaEventHandle(OpenLuaEventArgs e)
        {
            // Without event data no operation can be chosen, so a null argument is dropped
            // silently.
            if (e == null)
            {
                return;
            }
            // The system flag is true when either the event's StrategyType or the node's
            // StrategyType equals "systemstrategy", ignoring case. For example, event
            // "UserStrategy" with node "SystemStrategy" gives true.
            bool IsSystemStrategy=false;
            if (e.StrategyType != null)
            {
                IsSystemStrategy = (e.StrategyType.ToLower() == "systemstrategy"); 
            }
            if (!IsSystemStrategy)
            {
                // The node's own type is consulted only when the event's type did not already mark
                // the strategy as a system one.
                if (!string.IsNullOrEmpty(e.StrategyNode.StrategyType))
                {
                    IsSystemStrategy = (e.StrategyNode.StrategyType.ToLower() == "systemstrategy");
                }
            }
            // Captured once before the switch, so CheckSyntax and ReUse act on the XML editor that
            // was current when the event arrived; when it is null those operations do nothing.
            XmlEditorControl xmlEditor = currentXmlEditorControl;
            
            switch (e.LuaOperateEnum)
            {
                case LuaFileOperateEnum.Open:

                    // The guid field takes the node's strategy GUID before the encryption check,
                    // so it changes even when the open is refused; every OpenNewLuaFile call in
                    // this case passes it on.
                    guid = e.StrategyNode.StrategyGuid;

                    // BlackBox platform strategies are refused with a balloon tip saying encrypted
                    // strategies may not be opened; nothing is opened or recorded as recent.
                    if (e.StrategyNode.PlatformInfo.platformType == PlatformType.BlackBox)
                    {
                        ShowBalloonTip("加密策略不允许打开。");
                        return;
                    }

                    // Node types are compared in lower case; any type not listed falls to default
                    // and nothing is opened.
                    switch (e.NodeType.ToLower())
                    {
                        case "luafile":
                            // A Lua file of a system strategy opens with the system flag set; any
                            // other Lua file opens as a user file.
                            if (IsSystemStrategy)
                            {
                                OpenNewLuaFile(e.FileFullName, IsSystemStrategy, guid);
                            }
                            else
                            {
                                OpenNewLuaFile(e.FileFullName, false, guid);
                            }
                            // Only strategy Lua files, XML files and whole strategies record the
                            // strategy path as recently opened; model Lua files do not.
                            setRecentOpenedFile(e.StrategyNode.StrategyPath);
                            break;
                        case "usermodelluafile":
                            // User model Lua files always open with the system flag false,
                            // whatever the strategy type.
                            OpenNewLuaFile(e.FileFullName, false, guid);
                            break;
                        case "systemmodelluafile":
                            OpenNewLuaFile(e.FileFullName, IsSystemStrategy, guid);
                            break;
                        case "xmlfile":
                            // isopenfromxml is 1 only for the duration of the OpenNewXMLFile call
                            // and is put back to 0 right after it.
                            isopenfromxml = 1;
                            OpenNewXMLFile(e.FileFullName, true, IsSystemStrategy);
                            isopenfromxml = 0;
                            setRecentOpenedFile(e.StrategyNode.StrategyPath);
                            break;
                        case "strategys":
                            isopenfromxml = 1;
                            // A whole strategy opens its XML design first and then its Lua file,
                            // both with the same system flag and the Lua file with the node's
                            // GUID.
                            OpenNewXMLFile(e.StrategyNode.XmlFileName, true, IsSystemStrategy);
                            isopenfromxml = 0;
                            OpenNewLuaFile(e.StrategyNode.LuaFileName, IsSystemStrategy, guid);
                            setRecentOpenedFile(e.StrategyNode.StrategyPath);
                            break;
                        default:
                            break;
                    }
                    break;
                case LuaFileOperateEnum.Parse:

                    // OpenNewLuaFile runs first with an empty GUID, and the editor it returns is
                    // handed to ParseLua, which analyses that editor's text under the short file
                    // name.
                    ParseLua(e.FileName, OpenNewLuaFile(e.FileFullName, IsSystemStrategy, ""));
                    break;
                case LuaFileOperateEnum.Delete:
                    // FindLuaEditorControl selects the matching tab, and CloseMenu_Click closes
                    // the selected tab. If no tab matches, nothing is closed.
                    if (FindLuaEditorControl(e.FileFullName) != null)
                    {
                        CloseMenu_Click(null, null);
                    }
                    // The strategy tree is refreshed whether or not a matching tab was found and
                    // closed.
                    navigationControl.StrategyEnvironment.UpdateStrategyNodes();

                    break;

                case LuaFileOperateEnum.DeleteStrategy:
                    
                    // Without a file list there is nothing to close, and no list refresh is raised
                    // either.
                    if (e.StrategyFiles == null || e.StrategyFiles.Length < 0) { return; }
                    CloseTabPages(e.StrategyFiles);
                    // After the deleted strategy's tabs are closed, a RefreshList operation for
                    // the same node is raised through NavigationControl.OnRunStrategy.
                    StrategyOperateEventArgs soea = new StrategyOperateEventArgs(e.StrategyNode, StrategyOperateEnum.RefreshList);
                    NavigationControl.OnRunStrategy(soea);
                    break;
                case LuaFileOperateEnum.Rename:
                    // The prefix is "[系统" for system strategies and "[用户" for user ones; it is
                    // later closed with "]" or "设计]". For example, renaming an unmodified user
                    // "a.xml" to "b.xml" gives the tab title "Xml：b.xml[用户]".
                    string title = string.Empty;
                    if (IsSystemStrategy)
                    {
                        title = "[系统";
                    }
                    else
                    {
                        title = "[用户";
                    }
                    // Only the first tab whose XML or Lua file path equals the old full path is
                    // renamed; the loop breaks after handling it.
                    foreach (TabPage page in tabControl.TabPages)
                    {
                        //判断为XmlEditorControl
                        if (page.Control is XmlEditorControl && (page.Control as XmlEditorControl).XmlFileName == e.FileFullName)
                        {
                            // The paired design tab's title is built from the old file name before
                            // XmlFileName is overwritten. For example, "a.xml[用户设计]" is the title
                            // it is later looked up by.
                            string luaxmlTitle = Path.GetFileName((page.Control as XmlEditorControl).XmlFileName) + title + "设计]";
                            //修改XmlEditorControl的XmlFileName属性和TabText属性
                            XmlEditorControl xec = page.Control as XmlEditorControl;
                            if (xec == null) { return; }
                            xec.XmlFileName = e.NewFileFullName;
                            xec.TabText = "Xml：" + Path.GetFileName(e.NewFileFullName);

                            //修改XmlEditorControl的Lua选项卡显示的名称
                            if ((page.Control as BaseControl).IsModified)
                            {
                                // A trailing "*" is kept while the editor has unsaved changes, so
                                // the renamed title still shows the modified state.
                                page.Title = xec.TabText + title + "]*";
                            }
                            else
                            {
                                page.Title = xec.TabText + title + "]";
                            }

                            //更改锚定点选项卡异常
                            TabPage tabluaXmlpage = tabControl.TabPages[luaxmlTitle];
                            // The design tab is found by its title; when the lookup gives null,
                            // only the editor tab is renamed.
                            if (tabluaXmlpage != null)
                            {
                                tabluaXmlpage.Title = Path.GetFileName(e.NewFileFullName) + title + "设计]";
                            }
                            break;
                        }
                        //判断为LuaEditorControl
                        else if (page.Control is LuaEditorControl && (page.Control as LuaEditorControl).LuaFileName == e.FileFullName)
                        {
                            // Lua tabs get the "策略Lua：" prefix with the new short name and follow
                            // the same modified-marker rule as XML tabs.
                            LuaEditorControl lec = page.Control as LuaEditorControl;
                            if (lec == null) { return; }
                            lec.LuaFileName = e.NewFileFullName;
                            lec.TabText = "策略Lua：" + Path.GetFileName(e.NewFileFullName);
                            if ((page.Control as BaseControl).IsModified)
                            {
                                page.Title = lec.TabText + title + "]*";
                            }
                            else
                            {
                                page.Title = lec.TabText + title + "]";
                            }
                            break;
                        }
                    }
                    break;
                case LuaFileOperateEnum.CheckSyntax:

                    if (xmlEditor != null)
                    {
                        // The syntax check is run with the argument true on the XML editor that
                        // was captured above.
                        xmlEditor.Check(true);
                    }
                    break;
                case LuaFileOperateEnum.ReUse:

                    if (xmlEditor != null)
                    {
                        // Reuse calls the editor's toolbar reuse click handler directly, passing
                        // the editor as the sender and no event arguments.
                        xmlEditor.tsbReuse_Click(xmlEditor, null);
                    }
                    break;
                case LuaFileOperateEnum.Close:
                    // Close first selects the matching editor tab and closes it only when one is
                    // found. This avoids closing an unrelated selected tab.
                    switch (e.NodeType.ToLower())
                    {
                        case "luafile"://仅仅关闭Lua
                        case "usermodelluafile":
                        case "systemmodelluafile":

                            // The returned editor serves only as a found or not-found test,
                            // because FindLuaEditorControl has already selected the tab to close.
                            LuaEditorControl luaEditor = FindLuaEditorControl(e.FileFullName);
                            if (luaEditor == null)
                            {
                                break;
                            }
                            CloseMenu_Click(null, null);
                            break;
                        case "xmlfile":
                            XmlEditorControl xmlEditor2 = FindXmlEditorControl(e.FileFullName);
                            if (xmlEditor2 == null)
                            {
                                break;
                            }
                            CloseMenu_Click(null, null);
                            break;
                        case "strategys":
                            // Closing a whole strategy closes the tab of every file listed in
                            // StrategyFiles.
                            CloseTabPages(e.StrategyFiles);
                            break;
                        default:
                            break;
                    }
                    break;
                case LuaFileOperateEnum.CreateStrategy:
                    // A new strategy is created in the node's category, with the system flag
                    // worked out above.
                    CreateStrategy(e.StrategyNode.Category, IsSystemStrategy);

                    break;
                case LuaFileOperateEnum.CreateLua:
                    NewTypeEnum type = NewTypeEnum.SOStrategy;
                    // The dialog's system flag comes from the node's StrategyType alone, not from
                    // the combined flag above.
                    var prjForm = new NewProjectForm(type, (e.StrategyNode.StrategyType.ToLower() == "systemstrategy"));
                    prjForm.ParentMainForm = this;

                    prjForm.LuaType = e.StrategyNode.Name;
                   
                    // For user or system model nodes, LuaType is cleared instead of taking the
                    // node's name.
                    if ((e.StrategyNode.NodeType.ToLower() == "usermodel") || (e.StrategyNode.NodeType.ToLower() == "systemmodel"))
                    {
                        prjForm.LuaType = string.Empty;
                    }

                    // The strategy tree is refreshed only when the dialog ends with OK.
                    if (prjForm.ShowDialog() == DialogResult.OK)
                    {                        
                        navigationControl.StrategyEnvironment.UpdateStrategyNodes();
                    }
                    break;
                case LuaFileOperateEnum.Refresh:
                    // A refresh raises RefreshList with a null node, unlike DeleteStrategy, which
                    // passes the deleted node.
                    StrategyOperateEventArgs soea2 = new StrategyOperateEventArgs(null, StrategyOperateEnum.RefreshList);
                    NavigationControl.OnRunStrategy(soea2);
                    break;
                case LuaFileOperateEnum.OpenURL:
                    OpenWebURL(e.URL, e.TitleText);
                    break;
                case LuaFileOperateEnum.OpenEnvironmentURL:
                    OpenEnvironmentWebURL(e.URL, e.TitleText, e.DTSSystemID, e.CategoryName, e.L2CURL, e.CategoryID, e.IsL2C);
                    break;
                case LuaFileOperateEnum.SVNUpdate:
                    // svnID first holds the environment ID read from the current user's
                    // "SVNWebService" registry value. It is later replaced by that environment's
                    // web service URL before being handed to SVNSynchronization.
                    string svnID = string.Empty; //SVN所用的针对web服务的 webid
                    try
                    {
                        svnID = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
                        DTSEnvironmentInfo dtsInfo = EnvironmentManager.GetEnvironmentInfomation(svnID);

                        #region 启动更新窗体

                        // The stored ID is unusable when it is empty, when no environment
                        // information is found, or when that environment has no web service URL;
                        // the user then picks an environment in SVNConfig.
                        if (string.IsNullOrEmpty(svnID) || dtsInfo.IsNull || string.IsNullOrEmpty(dtsInfo.WebServicesURL))
                        {
                            //表示没有找到以前的版本库，应该弹出对话框进行选择
                            SVNConfig sc = new SVNConfig();
                            DialogResult dr = sc.ShowDialog();
                            // Only an OK result with a non-empty ID is saved back to the registry
                            // and used; cancelling shows no synchronization window.
                            if ((DialogResult.OK == dr) && (!string.IsNullOrEmpty(sc.SVNConfigDTSSystemID)))
                            {
                                svnID = sc.SVNConfigDTSSystemID;
                                Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", svnID);

                                if (!string.IsNullOrEmpty(svnID))
                                {
                                    dtsInfo = EnvironmentManager.GetEnvironmentInfomation(svnID);
                                }
                                // When no environment information is found, svnID stays as the raw
                                // system ID rather than a URL.
                                if (!dtsInfo.IsNull)
                                {
                                    svnID = dtsInfo.WebServicesURL;
                                }
                                SVNSynchronization ss;
                                //添加 GDS路径
                                ss = new SVNSynchronization();
                                ss.SVNWebServiceDTSSystemID = svnID;
                                ss.SVNWebServiceDTSUserID = dtsInfo.DTSUserID;
                                ss.GDSFolderPath = e.FileFullName;
                                ss.ShowDialog();
                            }
                        }
                        else
                        {
                            // With a valid stored environment, its web service URL and user ID are
                            // passed on, and the event's FileFullName becomes the GDS folder path.
                            svnID = dtsInfo.WebServicesURL;
                            //表示启动更新面板
                            SVNSynchronization ss = new SVNSynchronization();
                            //添加 GDS路径
                            ss.SVNWebServiceDTSSystemID = svnID;
                            ss.SVNWebServiceDTSUserID = dtsInfo.DTSUserID;
                            ss.GDSFolderPath = e.FileFullName;
                            ss.ShowDialog();
                        }

                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the registry read, the environment lookup or the
                        // dialogs is shown in an error box saying the server list could not be
                        // fetched, and the handler then returns normally.
                        MessageBox.Show("获取服务器列表失败，具体信息如下：" + ex.Message, "错误",
                            MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    break;
                case LuaFileOperateEnum.ListCategoryStartegys:
                    // The category node's XML path, name, strategy type, permission dictionary and
                    // node type are passed straight through.
                    OpenCategoryStrategys(e.StrategyNode.FullXmlNodePath, e.StrategyNode.Name,
                        e.StrategyNode.StrategyType, e.NoPermissionTypeDic, e.StrategyNode.NodeType);
                    break;
                default:
                    break;
            }
        }

        private void Reset()
        {
            // Clears the shared XmlHandler instance together with its current text and path, and
            // forgets the current XML editor and file name, so no XML document is left as current.
            XmlHandler.GetInstance4XML().ClearXmlHandler();
            XmlHandler.GetInstance4XML().CurrentXMLTXT = "";
            XmlHandler.GetInstance4XML().CurrentFilePath = "";
            currentXmlEditorControl = null;
            m_XmlFileName = "";
        }        

        /// <summary>
        /// 打开策略分类所包含的策略列表
        /// </summary>
        private void OpenCategoryStrategys(
            string categoryFullXmlNode, string categoryName, string strategyType,
            Dictionary<string, List<string>> noPermissionTypeDic, string nodeType)
        {
            // At most one category detail tab is kept: the first one found is retitled, selected
            // and refreshed in place, and no second one is created.
            foreach (TabPage tPage in this.tabControl.TabPages)
            {
                if (tPage.Control is StrategyCategoryDetail)
                {
                    tPage.Title = categoryName;
                    tPage.Selected = true;
                    (tPage.Control as StrategyCategoryDetail).RefreshData(categoryFullXmlNode, categoryName, strategyType, false, noPermissionTypeDic, nodeType);
                    return;
                }
            }
            // The tab text is set before the control is added, and its data is loaded only after
            // it is on the tab control.
            StrategyCategoryDetail sccControl = new StrategyCategoryDetail();
            sccControl.TabText = categoryName;
            AddContantToTabControl(sccControl);
            sccControl.RefreshData(categoryFullXmlNode, categoryName, strategyType, false, noPermissionTypeDic, nodeType);
        }

        public void OpenWebURL(Uri uri, string tabText)
        {
            // The public overload opens the page without a script method name.
            OpenWebURL(uri, tabText, null);
        }

        private void OpenWebURL(Uri uri, string tabText, string invokeScriptMethod)
        {
            //从配置文件中读出是否使用代理
            string commonConfigFilePath = Application.StartupPath + Strings.CommonConfigPath; //公共配置文件路径

            // Proxy settings are read only when CommonWebPageUseProxy in the common config is
            // exactly "1"; the proxy file then decides whether a proxy is actually used.
            string CommonWebPageUseProxy = GlobalVariables.Instance.GetXmlNodeValue(commonConfigFilePath,
                "CommonConfig/CommonWebPageUseProxy");

            string proxyValue = "";
            string uName = "";
            string uPwd = "";
            bool isUseProxy = false;
            if (CommonWebPageUseProxy == "1")
            {
                string uProxyFile = Application.StartupPath + Strings.proxyFile;
                isUseProxy = CommonFunction.IsProxy(uProxyFile);
                if (isUseProxy)
                {
                    proxyValue = CommonFunction.GetProxyIpPort(uProxyFile);
                    uName = CommonFunction.GetProxyUsername(uProxyFile);
                    uPwd = CommonFunction.GetProxyPassword(uProxyFile);
                }
            }


            TabPage tPage;
            foreach (TabPage page in tabControl.TabPages)
            {
                //判断类型是否为WebShownControl
                tPage = page as TabPage;
                if (tPage.Control is WebShownControl)
                {
                    string currentSelectedPageUri = (tPage.Control as WebShownControl).UriAddress.AbsoluteUri.Split('?')[0];
                    string openPageUri = uri.AbsoluteUri.Split('?')[0];

                    if (currentSelectedPageUri == openPageUri)
                    {
                        tPage.Selected = true;
                        return;
                    }
                }
            }
            // A new tab receives invokeScriptMethod in its constructor, and the proxy is applied
            // before the address is set.
            WebShownControl wsControl = new WebShownControl(invokeScriptMethod);
            if (isUseProxy)
            {
                wsControl.SetProxyParam(proxyValue, uName, uPwd);
                wsControl.ActivationProxy();
            }
            wsControl.UriAddress = uri;
            wsControl.TabText = tabText;
            AddContantToTabControl(wsControl);
        }

        /// <summary>
        /// 打开环境下Web服务对应的页面
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="tabText"></param>
        private void OpenEnvironmentWebURL(Uri uri, string tabText, string dTSSystemID, string categoryName, string l2CURL, string categoryID, bool isL2C)
        {
            if (isL2C)
            {
                l2CURL = l2CURL + "?CategoryID=" + categoryID;
                uri = new Uri(l2CURL);
            }
            //获取DTSSystemID的代理配置
            bool isUseProxy = false;

            string proxyValue = "";
            string uName = "";
            string uPwd = "";

            DTSEnvironmentInfo info = EnvironmentManager.GetEnvironmentInfomation(dTSSystemID);
            // When no environment information is found for the system ID, no proxy is used.
            if (!info.IsNull)
            {
                // Each environment's proxy config lies under Logs in a folder named from company
                // code, host IP, host port and SSL port, joined by underscores. The environment
                // whose web service URL equals the main interface URL uses the application-wide
                // proxy file instead.
                string configFilePath = Application.StartupPath + "\\Logs\\" + info.CompanyCode + "_" + info.HostIP + "_" + info.HostPort + "_" + info.SSLPORT + "\\" + Strings.ProxyConfig;
                if (info.WebServicesURL == WebServices.Instance.MainInterface.Url)
                {
                    configFilePath = Application.StartupPath + Strings.proxyFile;
                }
                isUseProxy = CommonFunction.IsProxy(configFilePath);
                if (isUseProxy)
                {
                    proxyValue = CommonFunction.GetProxyIpPort(configFilePath);
                    uName = CommonFunction.GetProxyUsername(configFilePath);
                    uPwd = CommonFunction.GetProxyPassword(configFilePath);
                }
            }

            foreach (TabPage tPage in tabControl.TabPages)
            {
                //判断类型是否为WebShownControl
                if (tPage.Control is WebShownControl)
                {
                    string currentSelectedPageUri = (tPage.Control as WebShownControl).UriAddress.AbsoluteUri.Split('?')[0];
                    string openPageUri = uri.AbsoluteUri.Split('?')[0];

                    // Unlike OpenWebURL, a matching tab here is updated: its proxy is set or
                    // cancelled, and its full address (query included) and system ID are replaced
                    // before it is selected.
                    if (currentSelectedPageUri == openPageUri)
                    {
                        WebShownControl wsControl = tPage.Control as WebShownControl;
                        if (wsControl != null)
                        {
                            if (isUseProxy)
                            {
                                wsControl.SetProxyParam(proxyValue, uName, uPwd);
                                wsControl.ActivationProxy();
                            }
                            else
                            {
                                wsControl.CancelProxy();
                            }
                            wsControl.UriAddress = uri;
                            wsControl.DTSSystemID = dTSSystemID;
                            tPage.Selected = true;
                            return;
                        }
                    }
                }
            }
            //对于DTSSystemID为InitInfo(该字段为特殊对象标识)时，URL内务需打开发送初始化信息的语句，发送信息采用HTTP协议Post方式
            WebShownControl wsControl2 = new WebShownControl("InitInfo");
            if (isUseProxy)
            {
                wsControl2.SetProxyParam(proxyValue, uName, uPwd);
                wsControl2.ActivationProxy();
            }
            wsControl2.CategoryName = categoryName;
            wsControl2.UriAddress = uri;
            wsControl2.DTSSystemID = dTSSystemID;
            wsControl2.TabText = tabText;
            wsControl2.IsL2C = isL2C;
            AddContantToTabControl(wsControl2);

        }

        private void CloseTabPages(string[] files)
        {

            // For each file, the first tab whose XML or Lua path matches is selected and closed,
            // and the inner loop stops there, so at most one tab is closed per file.
            foreach (string file in files)
            {
                foreach (TabPage page in tabControl.TabPages)
                {
                    if (page.Control is XmlEditorControl && (page.Control as XmlEditorControl).XmlFileName == file)
                    {
                        page.Selected = true;
                        CloseMenu_Click(null, null);
                        break;
                    }
                    else if (page.Control is LuaEditorControl && (page.Control as LuaEditorControl).LuaFileName == file)
                    {
                        page.Selected = true;
                        CloseMenu_Click(null, null);
                        break;
                    }
                }
            }
        }

        private LuaEditorControl FindLuaEditorControl(string luaFullName)
        {
            // A linear search by exact, case-sensitive full path. Selecting the match is a side
            // effect that the close paths in the dispatcher depend on.
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                TabPage page = tabControl.TabPages[i];
                if (page.Control is LuaEditorControl && (page.Control as LuaEditorControl).LuaFileName == luaFullName)
                {
                    page.Selected = true;
                    return page.Control as LuaEditorControl;
                }
            }
            return null;
        }

        //判断根据Xml路径判断是否已经打开了该Xml,如果已经打开则进行设置。

        private XmlEditorControl FindXmlEditorControl(string xmlFileName)
        {
            // Works the same way as FindLuaEditorControl, but for XML editors: the first tab with
            // an exactly equal XmlFileName is selected and returned, and null means none is open.
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                TabPage page = tabControl.TabPages[i];
                if (page.Control is XmlEditorControl && (page.Control as XmlEditorControl).XmlFileName == xmlFileName)
                {
                    page.Selected = true;
                    return (page.Control as XmlEditorControl);
                }
            }
            return null;
        }

        private void OpenLuaFileMenu_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "Lua Files(*.lua)|*.lua";
            openFileDialog.FileName = "";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string selFile = openFileDialog.FileName;

                // The dialog filter does not stop a typed file name, so the extension is checked
                // again, ignoring case.
                if (Path.GetExtension(selFile).ToLower() != ".lua")
                {
                    string message = "只能打开扩展名为.lua的策略文件！";
                    MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string filePath = (Path.GetDirectoryName(openFileDialog.FileName));

                // A file counts as system when its folder contains the system strategy path, or
                // equals the backtest or system model path exactly. A subfolder of the system path
                // therefore counts, but a subfolder of the backtest path does not.
                string SysPath = Application.StartupPath + Strings.sysssPath.TrimEnd('\\');
                //回测系统路径
                string BackTestSystemPath = Application.StartupPath + Strings.BackTest.TrimEnd('\\');
                //系统用户建模
                string SystemModeLuaPath = Application.StartupPath + Strings.SystemModeLuaPath.TrimEnd('\\');

                bool isSystemLua = false;
                if (filePath.Contains(SysPath) || filePath == BackTestSystemPath || filePath == SystemModeLuaPath)
                {
                    isSystemLua = true;
                }
                // isopenfromxml is cleared before a Lua file is opened from the menu.
                isopenfromxml = 0;
                OpenNewLuaFile(openFileDialog.FileName, isSystemLua, "");
            }
        }

        private void OpenXMLFileMenu_Click(object sender, EventArgs e)
        {
            openFileDialog.Filter = "XML Files(*.xml)|*.xml";
            openFileDialog.FileName = "";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string selFile = openFileDialog.FileName;

                if (Path.GetExtension(selFile).ToLower() != ".xml")
                {
                    string message = "只能打开扩展名为.xml的界面文件！";
                    MessageBox.Show(message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                string filePath = (Path.GetDirectoryName(openFileDialog.FileName));

                string SysPath = Application.StartupPath + Strings.sysssPath.TrimEnd('\\');
                string BackTestSystemPath = Application.StartupPath + Strings.BackTest.TrimEnd('\\');
                bool isSystemLua = false;
                // Unlike the Lua menu, the system model path is not treated as a system location
                // for XML files.
                if (filePath.Contains(SysPath) || filePath == BackTestSystemPath)
                {
                    isSystemLua = true;
                }
                // Here isopenfromxml is set to 1 and left there after the call, unlike the
                // navigator path, which resets it.
                isopenfromxml = 1;
                OpenNewXMLFile(openFileDialog.FileName, true, isSystemLua);
            }
        }

        private void xMLCreatePrjMenuItem_Click_1(object sender, EventArgs e)
        {
        }

        public void ParseLua(string luaShortFileName, LuaEditorControl luaEditor)
        {
            // Wraps the editor's current text with the short file name, resets both tree views for
            // that name, and then runs the structure analysis; the AST tree is only reset here.
            string luaEditorText = luaEditor.CodeText.ToString();
            global::LuaMaker.LMDataObjects.LuaFileAndCode luaFileAndCode = new global::LuaMaker.LMDataObjects.LuaFileAndCode();
            luaFileAndCode.LuaShortFileName = luaShortFileName;
            luaFileAndCode.LuaCode = luaEditorText;
            luaStructureTreeControl.ResetTreeView(luaShortFileName);
            astTreeViewControl.ResetTreeView(luaShortFileName);
            luaStructureTreeControl.DoAnalysis(luaFileAndCode);
        }

        /// <summary>
        /// Kept so that CreateBottomControl can remove the references panel it added earlier before
        /// adding it again.
        /// </summary>
        private Content funcAllRefContent;

        ///// 创建界面的所有底部窗体
        public void CreateBottomControl()
        {
            // Each bottom panel added before is removed first, so calling this again rebuilds the
            // panels instead of adding duplicates.
            if (findInFileContent != null && dockingManager.Contents.Contains(findInFileContent))
            {
                dockingManager.Contents.Remove(findInFileContent);
            }
            if (myLuaDebugLocalVarsContent != null && dockingManager.Contents.Contains(myLuaDebugLocalVarsContent))
            {
                dockingManager.Contents.Remove(myLuaDebugLocalVarsContent);
            }

            if (myLuaDebugCallBackContent != null && dockingManager.Contents.Contains(myLuaDebugCallBackContent))
            {
                dockingManager.Contents.Remove(myLuaDebugCallBackContent);
            }

            if (myLuaTableContent != null && dockingManager.Contents.Contains(myLuaTableContent))
            {
                dockingManager.Contents.Remove(myLuaTableContent);
            }
            if (funcAllRefContent != null && dockingManager.Contents.Contains(funcAllRefContent))
            {
                dockingManager.Contents.Remove(funcAllRefContent);
            }
            findInFileContent = dockingManager.Contents.Add(findInFileControl, "查找");
            findInFileContent.FloatingSize = new Size(300, 600);
            controlsTab.Tag = findInFileContent;
            // Only the find panel is docked directly to the bottom; the window it creates,
            // wcBottomControl, then receives the other panels as tabs.
            wcBottomControl = dockingManager.AddContentWithState(findInFileContent, State.DockBottom);
            wcBottomControl.ZoneArea = 100M;

            myLuaDebugLocalVarsContent = dockingManager.Contents.Add(myLuaDebugLocalVars, "监视");
            myLuaDebugLocalVarsContent.FloatingSize = new Size(300, 600);
            // controlsTab.Tag is overwritten for each panel, so it ends up holding the results
            // content.
            controlsTab.Tag = myLuaDebugLocalVarsContent;
            WindowContent wcMyLuaDebugLocalVarsContent = dockingManager.AddContentToWindowContent(myLuaDebugLocalVarsContent, wcBottomControl);
            wcMyLuaDebugLocalVarsContent.ZoneArea = 100M;

            myLuaDebugCallBackContent = dockingManager.Contents.Add(myLuaDebugCallBack, "调用堆栈");
            myLuaDebugCallBackContent.FloatingSize = new Size(300, 600);
            controlsTab.Tag = myLuaDebugCallBackContent;
            WindowContent wcMyLuaDebugCallBackContent = dockingManager.AddContentToWindowContent(myLuaDebugCallBackContent, wcBottomControl);
            wcMyLuaDebugCallBackContent.ZoneArea = 100M;

            myLuaTableContent = dockingManager.Contents.Add(myLuaTable, "结果");
            myLuaTableContent.Tag = "main";
            myLuaTableContent.FloatingSize = new Size(300, 600);
            controlsTab.Tag = myLuaTableContent;
            WindowContent wcMyLuaTableContent = dockingManager.AddContentToWindowContent(myLuaTableContent, wcBottomControl);
            wcMyLuaTableContent.ZoneArea = 100M;

            // The list of 查找所有引用, which ShowFuncAllRefControl brings forward.
            funcAllRefContent = dockingManager.Contents.Add(funcAllRefControl, "查找所有引用");
            dockingManager.AddContentToWindowContent(funcAllRefContent, wcBottomControl);

            // The bottom zone is set to a fixed height of 250 and laid out again before the form
            // is refreshed.
            wcBottomControl.ParentZone.Height = 250; //绝对量
            wcBottomControl.ParentZone.RelayoutContents();
            Instance.Refresh();

        }

        /// <summary>
        /// 显示函数引用的控制台
        /// </summary>
        internal void ShowFuncAllRefControl()
        {
            // The first content whose control is a FuncAllRefControl is brought to the front; if
            // none exists, nothing happens.
            for (int i = 0; i < Instance.dockingManager.Contents.Count; i++)
            {
                Content content = Instance.dockingManager.Contents[i];
                if (content.Control is global::LuaMaker.EditorControls.FuncAllRefControl)
                {
                    content.BringToFront();
                    break;
                }
            }
        }

        /// <summary>
        /// 隐藏查找文件的控制台
        /// </summary>
        public void HideFindReplace_SearchAll()
        {
            // Hides the first content whose control is a FindInFileControl; the content stays in
            // the docking manager, so it can be shown again.
            for (int i = 0; i < Instance.dockingManager.Contents.Count; i++)
            {
                Content content = Instance.dockingManager.Contents[i];
                if (content.Control is global::LuaMaker.EditorControls.FindInFileControl)
                {
                    dockingManager.HideContent(content);
                    break;
                }
            }
        }
    }
}
