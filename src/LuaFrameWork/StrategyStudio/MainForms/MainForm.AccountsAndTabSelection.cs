/*
 * Handles the main form's account-management menu commands, tab switching and recent files. Both
 * account handlers list the known environments in a modal dialog. After a choice, one opens a
 * configured web page and the other starts an external SM process with a strategy ID read from the
 * common config file. tabControl_SelectionChanged reacts to each tab change: it updates editor
 * references, menus, tool strips and debug commands, and calls autoSelRightTree and
 * autoSetToolBoxControl to choose the docked panels and tool-box nodes. The remaining methods open
 * recent-file entries and create empty Lua editor tabs.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Forms;
using log4net;
using StrategyStudio.Common;
using System.Runtime.InteropServices;
using System.Linq;
using System.Text;
using System.Security.Permissions;
using System.Diagnostics.Contracts;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;
using DTSEnvironmentInfo = VELRITOR.Common.DTSEnvironmentInfo;

namespace StrategyStudio.MainForms
{
    public partial class MainForm : DotNetMagicForm
    {
        /// <summary>
        /// 管理券商账号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BrokerManageMenuItem_Click(object sender, EventArgs e)
        {
            //首先设置默认的环境
            DataTable dtDefaultEnvironment = new DataTable();
            // Only the display name and the system ID are copied. DisplayMember, ValueMember and
            // PrimaryKey below refer to exactly these two column names.
            dtDefaultEnvironment.Columns.Add("DTSHostName");
            dtDefaultEnvironment.Columns.Add("DTSSystemID");
            // Every listed environment is offered, including ones whose IsAvailable is false.
            // Unlike the capital-account handler, this one never checks availability.
            foreach (DTSEnvironmentInfo info in BLL.EnvironmentManager.EnvironmentList)
            {
                DataRow environmentDtRow = dtDefaultEnvironment.NewRow();
                environmentDtRow["DTSHostName"] = info.DTSHostName;
                environmentDtRow["DTSSystemID"] = info.DTSSystemID;
                dtDefaultEnvironment.Rows.Add(environmentDtRow);
            }
            if (dtDefaultEnvironment.Rows.Count == 0)
            {
                MessageBox.Show("您还没有对应的DTS环境，请联系高级客户经理，拨打021-55550100。。", "没有DTS环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return; 
            }

            // The chosen environment is read back through dialog.Environment, indexed by the
            // DTSSystemID column name, so that column must stay in the table.
            Dialogs.DTSEnvrionments dialog = new StrategyStudio.Dialogs.DTSEnvrionments();
            dialog.SelectedType = StrategyStudio.Dialogs.DTSEnvrionments.SelectType.DTSEnvironment;
            dialog.Description = "请选择运行默认环境";
            dialog.DisplayMember = "DTSHostName";
            dialog.ValueMember = "DTSSystemID";
            dialog.PrimaryKey = "DTSSystemID";
            dialog.DataSource = dtDefaultEnvironment;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The dialog only offers rows built from EnvironmentList, so the chosen DTSSystemID is
            // expected to resolve; IsNull is still checked before its fields are used.
            DTSEnvironmentInfo environmentInfo = BLL.EnvironmentManager.GetEnvironmentInfomation(dialog.Environment["DTSSystemID"].ToString());
            if (environmentInfo.IsNull)
            {
                MessageBox.Show("请选择要管理的环境。", "请选择环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                dtDefaultEnvironment.Dispose();
                return;
            }

            // The URL comes from the CommonConfig/BrokerManageURL node of the common config file
            // under the startup folder. A missing or empty value stops here with a message.
            string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            string xmlNodePath = "CommonConfig/BrokerManageURL";
            string brokerManageURL = GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, xmlNodePath);
            if (string.IsNullOrEmpty(brokerManageURL))
            {
                MessageBox.Show("用户管理(券商)网页地址不存在。", "网页不存在", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            // The page is shown modally and disposed as soon as it closes. The chosen environment
            // reaches it only through DTSSystemID.
            Dialogs.FrmWebShow us = new Dialogs.FrmWebShow(new Uri(brokerManageURL), "用户管理(券商)", "InitPage");
            us.DTSSystemID = environmentInfo.DTSSystemID;
            us.ShowDialog(this);
            us.Dispose();
        }
        /// <summary>
        /// 资金账号管理功能，所有用户点击此菜单重新打开"资金账号管理终端策略"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CapitalAccountManageMenuItem_Click(object sender, EventArgs e)
        {
            //1.首先选择环境
            DataTable dtDefaultEnvironment = new DataTable();
            dtDefaultEnvironment.Columns.Add("DTSHostName");
            dtDefaultEnvironment.Columns.Add("DTSSystemID");
            // Builds the same two-column table as the broker handler. Here availability is checked
            // afterwards, inside the selection loop.
            foreach (DTSEnvironmentInfo info in BLL.EnvironmentManager.EnvironmentList)
            {
                DataRow environmentDtRow = dtDefaultEnvironment.NewRow();
                environmentDtRow["DTSHostName"] = info.DTSHostName;
                environmentDtRow["DTSSystemID"] = info.DTSSystemID;
                dtDefaultEnvironment.Rows.Add(environmentDtRow);
            }
            if (dtDefaultEnvironment.Rows.Count == 0)
            {
                MessageBox.Show("您还没有对应的DTS环境，请联系高级客户经理，拨打021-55550100。。", "没有DTS环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // The dialog is created once, outside the loop, so each reopening shows the same
            // table.
            Dialogs.DTSEnvrionments dialog = new Dialogs.DTSEnvrionments();
            dialog.SelectedType = StrategyStudio.Dialogs.DTSEnvrionments.SelectType.DTSEnvironment;
            dialog.Description = "请选择运行默认环境";
            dialog.DisplayMember = "DTSHostName";
            dialog.ValueMember = "DTSSystemID";
            dialog.PrimaryKey = "DTSSystemID";
            dialog.DataSource = dtDefaultEnvironment;
            bool isHaveAvailableEnv = false;
            // This default instance is replaced on every pass of the loop before it is read, so it
            // never reaches the launch step.
            DTSEnvironmentInfo environmentInfo = new DTSEnvironmentInfo();
            // Keeps reopening the same dialog until an available environment is chosen; Cancel is
            // the only way out without one, so an expired choice never reaches the launch step.
            while (!isHaveAvailableEnv)
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The lookup runs only after OK, using the row the user selected in the dialog.
                environmentInfo = BLL.EnvironmentManager.GetEnvironmentInfomation(dialog.Environment["DTSSystemID"].ToString());
                isHaveAvailableEnv = environmentInfo.IsAvailable;
                if (!isHaveAvailableEnv)
                {
                    // The expired environment is named by its host name, and the loop then reopens
                    // the dialog for another choice.
                    MessageBox.Show("环境【" + environmentInfo.DTSHostName + "】已过期，请重新选择。", "环境过期", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1); 
                }
            }
            // Reached only after the loop accepted an available environment, so this guards the
            // case where the lookup reports IsNull.
            if (environmentInfo.IsNull)
            {
                MessageBox.Show("请选择要管理的环境。", "请选择环境", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                dtDefaultEnvironment.Dispose();
                return;
            }

            string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            string xmlNodePath = "CommonConfig/CapitalAccountManageStrategyID";
            // The config value is read before the role is known, and the user's role then picks
            // one of its elements.
            string capitalAccountManageStrategyIDStr = GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, xmlNodePath);
            // Split always returns at least one element, even for an empty string, so the Length
            // == 0 branch below cannot trigger; an empty value instead falls through to the
            // per-role emptiness checks. A null config value would throw here.
            string[] capitalAccountManageStrategyIDArr = capitalAccountManageStrategyIDStr.Split(new char[] { ';' });
            if (capitalAccountManageStrategyIDArr.Length == 0)
            {
                MessageBox.Show("没有配置资金账号管理策略ID，请配置资金账号管理策略ID。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }
            string capitalAccountManageStrategyID;
            // The config value is "normalID;adminID": element 0 is used for ordinary users and
            // element 1 for admin environments. For "101;202" an admin gets "202" and others get
            // "101".
            if (environmentInfo.IsAdmin)
            {
                if (capitalAccountManageStrategyIDArr.Length < 2 || string.IsNullOrEmpty(capitalAccountManageStrategyIDArr[1]))
                {
                    MessageBox.Show("没有配置管理员管理资金账号策略ID，请配置管理员管理资金账号策略ID。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
                capitalAccountManageStrategyID = capitalAccountManageStrategyIDArr[1];
            }
            else
            {
                // For a value like ";202", the first element is empty, so ordinary users get this
                // message while admins still get "202".
                if (capitalAccountManageStrategyIDArr.Length < 1 || string.IsNullOrEmpty(capitalAccountManageStrategyIDArr[0]))
                {
                    MessageBox.Show("没有配置资金账号管理策略ID，请配置资金账号管理策略ID。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
                capitalAccountManageStrategyID = capitalAccountManageStrategyIDArr[0];
            }
            // Passing true makes the launch use the login-mode switch rather than -needlogin 0.
            StartCapitalAccountManageStrategy(capitalAccountManageStrategyID, environmentInfo, true);
        }
        /// <summary>
        /// 启动资金账号管理策略
        /// </summary>
        /// <param name="capitalAccountManageStrategyID"></param>
        /// <param name="dtsEnvrionmentInfo"></param>
        private void StartCapitalAccountManageStrategy(string capitalAccountManageStrategyID, DTSEnvironmentInfo dtsEnvrionmentInfo, bool needLogin)
        {
            //VELRITOR.exe路径
            string commonConfigPath = Application.StartupPath + DesignView.Util.Strings.CommonConfigPath;
            // The configured path is relative to the startup folder; if it is empty or the file is
            // absent, the default VELRITOR.exe beside the application is tried before giving up.
            string velriTorFilePath = Application.StartupPath + GlobalVariables.Instance.GetXmlNodeValue(commonConfigPath, "CommonConfig/VELRITORExeFilePath");
            if (string.IsNullOrEmpty(velriTorFilePath) || !File.Exists(velriTorFilePath))
            {
                // The fallback path is fixed beside the application and does not use the config
                // entry.
                velriTorFilePath = Application.StartupPath + "\\VELRITOR.exe";
                if (!File.Exists(velriTorFilePath))
                {
                    MessageBox.Show("未找到SM可执行程序exe文件。\n请检查文件：\n" + velriTorFilePath + "是否存在。", "SM程序不存在", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    log.Debug("未找到SM可执行程序exe文件。\n请检查文件：\n" + velriTorFilePath + "是否存在。");
                    return;
                }
            }
            // Arguments are appended in a fixed order: -h with the handle, the environment
            // parameters, the mode switch, then -OpenSM with -dzhh and -StrategyGUID, and -dzhu
            // last when it applies. The strategy ID appears twice, inside the -OpenSM list and as
            // -StrategyGUID.
            StringBuilder cmdLine = new StringBuilder(100);
            // Passes this window's handle to the SM process so it can refer back to the main form.
            cmdLine.Append(string.Format(" -h {0} ", GlobalVariables.MainFormHandle.ToString()));
            // Both branches append the same environment parameters; they differ only in the mode
            // switch: login mode sends "-ClientMode 7", otherwise "-needlogin 0".
            if(needLogin)
            {
                cmdLine.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvrionmentInfo, StartType.Client));
                cmdLine.Append(" -ClientMode 7 ");
            }
            else
            {
                cmdLine.Append(CommonFunction.GetStartSMEnvironmentParamsInfo(dtsEnvrionmentInfo, StartType.Client));
                cmdLine.Append(string.Format(" -needlogin {0} ", "0"));
            }
            // The -OpenSM value is a quoted comma-separated field list with the strategy ID in the
            // fourth position, e.g. ID "88" gives "3,,,88,,,,,,,,,,0".
            cmdLine.Append(string.Format(" -OpenSM {0} -dzhh {1} -StrategyGUID {2}",
                "\"3,,," + capitalAccountManageStrategyID + ",,,,,,,,,,0\"",
                LogInfo.DZHHandle,
                capitalAccountManageStrategyID));
            // The -dzhu user argument is added only when the login type is not DTS.
            if (GlobalVariables.LogInType != LogType.DTS)
            {
                cmdLine.Append(string.Format(" -dzhu {0} ", Common.LogInfo.DZHUserID));
            }

            // The same command line is passed for both the start and the update case.
            StartOrUpdateVELRITOR(dtsEnvrionmentInfo.CompanyCode, velriTorFilePath, cmdLine.ToString(), cmdLine.ToString());
        }

        /// <summary>
        /// Runs on every tab change; oldPage and newPage may each be null, and each step checks
        /// them. Steps run in this order: XML editor references, stopping a running Lua editor,
        /// browser toolbar items, menus and tool strips, the Lua editor GUID, docked panels, edit
        /// and debug menus, strategy buttons, and the tool box last.
        /// </summary>
        private void tabControl_SelectionChanged(Crownwood.DotNetMagic.Controls.TabControl sender,
                Crownwood.DotNetMagic.Controls.TabPage oldPage,
                Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            // Selection events can fire while the form is still being created or is being torn
            // down; touching controls then could throw, so the handler exits early.
            if (!Created || IsDisposed || Disposing)
                return;
            // Control updates are batched between BeginUpdateControl here and EndUpdateControl at
            // the end; every path after this point must reach the end call.
            CommonFunction.BeginUpdateControl(this);
            // Dropping onto the form and showing the tab strip's drop selection are switched on at
            // every tab change, whatever page is chosen.
            AllowDrop = true;
            tabControl.ShowDropSelect = true;
            if (newPage != null)
            {
                if (newPage.Control is DesignView.CustomControls.XmlEditorControl)
                {
                    // The XML structure and XML tree panels are pointed at the newly selected XML
                    // editor. Moving to any other kind of page leaves them, and
                    // currentXmlEditorControl, still set to the last XML editor.
                    currentXmlEditorControl = newPage.Control as DesignView.CustomControls.XmlEditorControl;
                    xmlStuctureTreeControl.xmlEditorControl = currentXmlEditorControl;
                    xmlTreeViewControl.xmlEditorControl = currentXmlEditorControl;
                }
            }
            if (newPage != null)
            {
                // Leaving a Lua editor for a home, web or category page stops the first Lua editor
                // whose stop button is enabled, i.e. a running one; only one is stopped.
                if (oldPage != null &&
                    oldPage.Control is StrategyStudio.CustomControls.LuaEditorControl)
                {
                    if (newPage.Control is StrategyStudio.CustomControls.homepage ||
                        newPage.Control is DesignView.CustomControls.WebShownControl ||
                        newPage.Control is StrategyStudio.CustomControls.StrategyCategoryDetail)
                    {
                        foreach (Crownwood.DotNetMagic.Controls.TabPage tabPage in Instance.tabControl.TabPages)
                        {
                            if (tabPage.Control is StrategyStudio.CustomControls.LuaEditorControl &&
                                (tabPage.Control as StrategyStudio.CustomControls.LuaEditorControl).stop.Enabled)
                            {
                                StrategyStudio.CustomControls.LuaEditorControl runningLuaEditor = tabPage.Control as StrategyStudio.CustomControls.LuaEditorControl;
                                // stop_Click is called directly with a null event argument, which
                                // acts like pressing that editor's stop button.
                                runningLuaEditor.stop_Click(runningLuaEditor, null);
                                break;
                            }
                        }
                    }
                }
            }
            // Home and web pages show the browser items (home, back, next, stop and the
            // separator). Category pages and every other page hide them.
            if (newPage != null && (newPage.Control is StrategyStudio.CustomControls.homepage|| 
                newPage.Control is DesignView.CustomControls.WebShownControl)) 
            {
                // Home and web pages, and all pages other than category pages, reset the
                // navigation node operations with an empty name, false and the hide-menu
                // dictionary. Category pages instead refresh their selected row type.
                navigationControl_SetStrategyNodeOperate(new DesignView.CustomControls.StrategyNodeTypeEventArgs(string.Empty, 
                    false, GlobalVariables.HideNodeMenuDic));
                tsmiHome.Visible = tsmiGoBack.Visible = tsmiGoNext.Visible = tsmiStop.Visible = toolStripSeparator2.Visible = true;
            }
            else if(newPage != null && newPage.Control is StrategyStudio.CustomControls.StrategyCategoryDetail)
            {
                (newPage.Control as StrategyStudio.CustomControls.StrategyCategoryDetail).GetSelectedRowType();
                tsmiHome.Visible = tsmiGoBack.Visible = tsmiGoNext.Visible = tsmiStop.Visible = toolStripSeparator2.Visible = false;
            }
            else
            {
                navigationControl_SetStrategyNodeOperate(new DesignView.CustomControls.StrategyNodeTypeEventArgs(string.Empty, 
                    false, GlobalVariables.HideNodeMenuDic));
                tsmiHome.Visible = tsmiGoBack.Visible = tsmiGoNext.Visible = tsmiStop.Visible = toolStripSeparator2.Visible = false;
            }
            // Top tool strip changes are made while this panel's layout is suspended, so clearing
            // the menu, adding the page's tool strips and setting visibility cause a single layout
            // when it resumes.
            toolStripContainer.TopToolStripPanel.SuspendLayout();
            SetEmptyMenu();
            if (newPage != null && newPage.Control != null)
            {
                // The cast assumes every tab's control derives from BaseControl; any other control
                // type throws here.
                SetCurrentToolStrips((DesignView.CustomControls.BaseControl)newPage.Control);
                ((DesignView.CustomControls.BaseControl)newPage.Control).OnActive();
            }
            SetMainFormMenu();
            SetToolStripVisible();
            toolStripContainer.TopToolStripPanel.ResumeLayout();
            // Compares by ToString(), which matches only if the control's ToString returns exactly
            // "LuaEditorControl".
            if (newPage != null && newPage.Control != null && newPage.Control.ToString() == "LuaEditorControl")
            {
                // guid is the same form-level field that OpenNewLuaWithNoFile sets, so after this
                // it names the Lua editor now in front.
                guid = (newPage.Control as StrategyStudio.CustomControls.LuaEditorControl).GUID;
                (newPage.Control as StrategyStudio.CustomControls.LuaEditorControl).SetToolButtonEnabled();

            }
            ResumeLayout();
            if (oldPage != null && newPage != null)
            {
                // Moving between an XML editor and an SM form editor, in either direction, leaves
                // the panel layout as it is. Only the XML structure panel is brought forward, plus
                // the tool box when the SM form editor is the new page.
                if ((newPage.Control is DesignView.CustomControls.XmlEditorControl &&
                     oldPage.Control is DesignView.CustomControls.SMMainFormControl)
                     || (oldPage.Control is DesignView.CustomControls.XmlEditorControl &&
                     newPage.Control is DesignView.CustomControls.SMMainFormControl))
                {
                    if (newPage.Control is DesignView.CustomControls.XmlEditorControl)
                    {
                        xmlStuctureTreeContent.BringToFront();
                    }
                    else
                    {
                        xmlStuctureTreeContent.BringToFront();
                        toolBoxContent.BringToFront();
                    }
                }
                else if (newPage.Control is StrategyStudio.CustomControls.homepage ||
                    newPage.Control is DesignView.CustomControls.WebShownControl ||
                    newPage.Control is StrategyStudio.CustomControls.StrategyCategoryDetail)
                {
                    // Home, web and category pages get their panels from autoSelRightTree and then
                    // call AutoHideAllFind with true.
                    autoSelRightTree(newPage.Control);
                    AutoHideAllFind(true);
                }
                else
                {
                    //当newPage为file类页面，且oldPage为首页时，左侧菜单弹出，并为右侧树赋值
                    if (oldPage.Control is StrategyStudio.CustomControls.homepage &&
                        (newPage.Control is DesignView.CustomControls.XmlEditorControl || 
                        newPage.Control is DesignView.CustomControls.SMMainFormControl))
                    {
                        // Moving from the home page to an XML or SM form editor is handled like
                        // the page case above: panels are chosen for the new control, then
                        // AutoHideAllFind gets true.
                        autoSelRightTree(newPage.Control);
                        AutoHideAllFind(true);
                    }
                    else
                    {
                        // Failures while bringing the navigation panel forward are deliberately
                        // swallowed so the rest of the tab switch still runs.
                        try
                        {
                            navigationContent.BringToFront();
                        }
                        catch
                        {
                        }
                        //控制右侧栏的显示和隐藏
                        if (newPage.Control is StrategyStudio.CustomControls.LuaEditorControl &&
                            oldPage.Control is StrategyStudio.CustomControls.LuaEditorControl)
                        {
                            // Between two Lua editors the panels are not chosen again and
                            // AutoHideAllFind gets false. Every other pair of pages chooses the
                            // panels again and passes true.
                            AutoHideAllFind(false);
                        }
                        else
                        {
                            autoSelRightTree(newPage.Control);
                        }
                        if (!(newPage.Control is StrategyStudio.CustomControls.LuaEditorControl &&
                            oldPage.Control is StrategyStudio.CustomControls.LuaEditorControl))
                        {
                            AutoHideAllFind(true);
                        }
                    }
                }
            }
            //设置编辑区域的工具栏按钮的enable
            if (newPage != null && newPage.Control is StrategyStudio.CustomControls.LuaEditorControl)
            {
                (newPage.Control as StrategyStudio.CustomControls.LuaEditorControl).SetToolButtonEnabled();

                (newPage.Control as StrategyStudio.CustomControls.LuaEditorControl).LastModify4GetFunction = System.DateTime.Now;

            }
            else if (newPage != null && newPage.Control is DesignView.CustomControls.XmlEditorControl)
            {
                (newPage.Control as DesignView.CustomControls.XmlEditorControl).updatetoolStripButtonMenu();
            }
            else
            {
                // Pages that are neither Lua nor XML editors get all nine edit commands disabled,
                // reached through Instance.
                Instance.UnDoMenuItem.Enabled = false;
                Instance.RedoMenuItem.Enabled = false;
                Instance.CutMenuItem.Enabled = false;
                Instance.CopyMenuItem.Enabled = false;
                Instance.PasteMenuItem.Enabled = false;
                Instance.DelMenuItem.Enabled = false;
                Instance.FindMenuItem.Enabled = false;
                Instance.ReplaceMenuItem.Enabled = false;
                Instance.GotoLineMenuItem.Enabled = false;
            }
            //设置菜单栏调试按钮的enable
            if (newPage != null && newPage.Control is StrategyStudio.CustomControls.LuaEditorControl)
            {
                StrategyStudio.CustomControls.LuaEditorControl luaEditor = (newPage.Control as StrategyStudio.CustomControls.LuaEditorControl);
                // The debug menu copies the enabled state of the editor's own run, stop and step
                // buttons at the moment of the switch.
                runToolStripMenuItem.Enabled = luaEditor.run.Enabled;
                stopToolStripMenuItem.Enabled = luaEditor.stop.Enabled;
                stepintoToolStripMenuItem.Enabled = luaEditor.stepinto.Enabled;
                stepoutToolStripMenuItem.Enabled = luaEditor.stepout.Enabled;
                stepoverToolStripMenuItem.Enabled = luaEditor.stepover.Enabled;
            }
            else
            {
                runToolStripMenuItem.Enabled = false;
                stopToolStripMenuItem.Enabled = false;
                stepintoToolStripMenuItem.Enabled = false;
                stepoutToolStripMenuItem.Enabled = false;
                stepoverToolStripMenuItem.Enabled = false;
            }
            // Strategy buttons are always disabled on tab change; re-enabling is left to later
            // selection handling.
            setStrategyButtionDisabled(false);
            if (newPage != null && newPage.Control is StrategyStudio.CustomControls.StrategyCategoryDetail)
            {
                (newPage.Control as StrategyStudio.CustomControls.StrategyCategoryDetail).SetdataGridViewNoSelect();
            }
            // The tool box is handled last because autoSelRightTree may have shown every docked
            // content. autoSetToolBoxControl's show or hide then has the final say for
            // toolBoxContent.
            autoSetToolBoxControl();
            CommonFunction.EndUpdateControl(this);

        }
        /// <summary>
        /// The argument is assigned directly as Enabled: false disables and true enables the three
        /// strategy menu items and the five strategy tool buttons.
        /// </summary>
        public void setStrategyButtionDisabled(bool istrue)
        {
            submitMenuItem.Enabled =upgradeMenuItem.Enabled = localrunMenuItem.Enabled= istrue;
            editStrategyToolButton.Enabled = submitStrategyToolButton.Enabled = UpgradeStrategyToolButton.Enabled =deleteStrategyToolButton.Enabled= LocalRunToolButton.Enabled = istrue;

        }
        /// <summary>
        /// Sets each top-level tool-box node's visibility from its tag and the selected tab's
        /// control, then expands or collapses the tree and shows or hides the docked tool box. With
        /// no selected tab, the node loop changes nothing and the method returns before the
        /// expansion step.
        /// </summary>
        public void autoSetToolBoxControl()
        {

            // Nodes whose tag matches none of the three kinds (XmlRootNode, a Lua prefix,
            // TableRootNode) keep whatever visibility they had.
            for (int i = 0; i < toolBoxControl.ControlTree.Nodes.Count; i++)
            {
                if (tabControl.SelectedTab != null)
                {
                    // Node tags are expected as "Kind:Subkind"; a tag without a colon makes the
                    // [1] index below throw, and a null tag throws on ToString.
                    if (toolBoxControl.ControlTree.Nodes[i].Tag.ToString().Split(':')[0] == "XmlRootNode")
                    {
                        // XmlRootNode nodes are shown only in SM form editors, and in graph
                        // editors only when the tag's second part is GraphTemp, e.g.
                        // "XmlRootNode:GraphTemp".
                        if (tabControl.SelectedTab.Control is DesignView.CustomControls.SMMainFormControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = true;
                        }
                        else if (tabControl.SelectedTab.Control is StrategyStudio.CustomControls.LuaEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.XmlEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.GraphEditorControl)
                        {
                            if (toolBoxControl.ControlTree.Nodes[i].Tag.ToString().Split(':')[1] == "GraphTemp")
                            {
                                toolBoxControl.ControlTree.Nodes[i].Visible = true;
                            }
                            else
                            {
                                toolBoxControl.ControlTree.Nodes[i].Visible = false;
                            }
                        }
                        else
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                    }
                    // Substring(0, 3) throws when the tag's first segment is shorter than three
                    // characters.
                    if (toolBoxControl.ControlTree.Nodes[i].Tag.ToString().Split(':')[0].Substring(0, 3) == "Lua")
                    {
                        // Nodes whose first tag part starts with "Lua" are shown only in Lua
                        // editors.
                        if (tabControl.SelectedTab.Control is DesignView.CustomControls.SMMainFormControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is StrategyStudio.CustomControls.LuaEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = true;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.XmlEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.GraphEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                    }
                    if (toolBoxControl.ControlTree.Nodes[i].Tag.ToString().Split(':')[0] == "TableRootNode")
                    {
                        // Every branch here hides the node, so TableRootNode nodes are hidden
                        // whatever page is selected.
                        if (tabControl.SelectedTab.Control is DesignView.CustomControls.SMMainFormControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is StrategyStudio.CustomControls.LuaEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.XmlEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else if (tabControl.SelectedTab.Control is DesignView.CustomControls.GraphEditorControl)
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                        else
                        {
                            toolBoxControl.ControlTree.Nodes[i].Visible = false;
                        }
                    }
                }
            }
            if (tabControl.SelectedTab == null)
            {
                return;
            }

            if (tabControl.SelectedTab.Control is StrategyStudio.CustomControls.LuaEditorControl ||
                tabControl.SelectedTab.Control is DesignView.CustomControls.SMMainFormControl ||
                tabControl.SelectedTab.Control is DesignView.CustomControls.TableEditorControl)
            {
                // number grows in step with i, so it always equals i + 1. With eight nodes, for
                // example, the nodes at indices 6 and 7 collapse after the full expansion.
                toolBoxControl.ControlTree.ExpandAll();
                int number = 0;
                for (int i = 0; i < toolBoxControl.ControlTree.Nodes.Count; i++)
                {
                    number++;
                    // For Lua, SM form and table editors, only the first six top-level nodes stay
                    // expanded; from the seventh on they are collapsed.
                    if (number > 6)
                    {
                        toolBoxControl.ControlTree.Nodes[i].Collapse();
                    }
                }
            }
            else if (tabControl.SelectedTab.Control is DesignView.CustomControls.GraphEditorControl)
            {
                // Graph editors keep the whole tree expanded, and every page not named in either
                // branch collapses it.
                toolBoxControl.ControlTree.ExpandAll();
            }
            else
            {
                toolBoxControl.ControlTree.CollapseAll();
            }

            // The tool box is hidden for XML, layout, web and category pages and shown for all
            // other editors.
            if (toolBoxContent != null)
            {
                if (tabControl.SelectedTab.Control is DesignView.CustomControls.XmlEditorControl
                    || tabControl.SelectedTab.Control is DesignView.CustomControls.TableEditorControl
                    || tabControl.SelectedTab.Control is DesignView.CustomControls.TabControlEditorControl
                    || tabControl.SelectedTab.Control is DesignView.CustomControls.ControlsEditorControl
                    || tabControl.SelectedTab.Control is DesignView.CustomControls.SplitterEditorControl
                    || tabControl.SelectedTab.Control is DesignView.CustomControls.WebShownControl
                    || tabControl.SelectedTab.Control is StrategyStudio.CustomControls.homepage
                    || tabControl.SelectedTab.Control is StrategyStudio.CustomControls.StrategyCategoryDetail)
                {
                    dockingManager.HideContent(toolBoxContent);
                }
                else
                {
                    dockingManager.ShowContent(toolBoxContent);
                }
            }
        }
        /// <summary>
        /// Chooses which docked side panels are visible for the given page's control; returns
        /// without changes when no tab is selected.
        /// </summary>
        public void autoSelRightTree(Control control)
        {
            if (tabControl.SelectedTab == null)
            {
                return;
            }
            // A control that matches none of the three branches leaves every docked panel as it
            // was.
            if (control is DesignView.CustomControls.XmlEditorControl
                || control is DesignView.CustomControls.SMMainFormControl
                || control is DesignView.CustomControls.SplitterEditorControl
                || control is DesignView.CustomControls.ControlsEditorControl
                || control is DesignView.CustomControls.TableEditorControl
                || control is DesignView.CustomControls.GraphEditorControl
                || control is DesignView.CustomControls.TabControlEditorControl
                || control is DesignView.CustomControls.TreeEditorControl)
            {
                // Everything is shown first and then the two Lua panels are hidden. Every other
                // docked content, such as navigation and the tool box, ends up visible, and the
                // XML tree panel is brought to the front last.
                dockingManager.ShowAllContents();
                if (luaStuctureTreeContent != null)
                {
                    dockingManager.HideContent(luaStuctureTreeContent);
                }
                if (astTreeViewContent != null)
                {
                    dockingManager.HideContent(astTreeViewContent);
                }
                dockingManager.ShowContent(xmlStuctureTreeContent);
                dockingManager.ShowContent(xmlTreeViewContent);
                dockingManager.ShowContent(propertyGridContent);

                xmlTreeViewContent.BringToFront();
            }
            else if (control is StrategyStudio.CustomControls.homepage ||
                control is DesignView.CustomControls.WebShownControl ||
                control is StrategyStudio.CustomControls.StrategyCategoryDetail)
            {
                // Page controls hide only the five editor panels. Other contents keep their
                // current state here.
                if (luaStuctureTreeContent != null)
                {
                    dockingManager.HideContent(luaStuctureTreeContent);
                }
                if (astTreeViewContent != null)
                {
                    dockingManager.HideContent(astTreeViewContent);
                }
                if (xmlStuctureTreeContent != null)
                {
                    dockingManager.HideContent(xmlStuctureTreeContent);
                }
                if (xmlTreeViewContent != null)
                {
                    dockingManager.HideContent(xmlTreeViewContent);
                }
                if (propertyGridContent != null)
                {
                    dockingManager.HideContent(propertyGridContent);
                }
            }
            else if (control is StrategyStudio.CustomControls.LuaEditorControl)
            {
                // Lua structure and AST panels are shown only when the system config item is "1";
                // the default "0" hides every side panel for Lua editors.
                if (ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools.GetSysConfigItemValue("System/LuaEditorConfig", "IsDisplayLuaStuctureAndAst", "0") == "1")
                {
                    dockingManager.ShowAllContents();
                    if (xmlStuctureTreeContent != null)
                    {
                        dockingManager.HideContent(xmlStuctureTreeContent);
                    }
                    if (xmlTreeViewContent != null)
                    {
                        dockingManager.HideContent(xmlTreeViewContent);
                    }
                    if (propertyGridContent != null)
                    {
                        dockingManager.HideContent(propertyGridContent);
                    }
                    // These two contents are shown without a null check, unlike the hide calls
                    // above.
                    dockingManager.ShowContent(luaStuctureTreeContent);
                    dockingManager.ShowContent(astTreeViewContent);

                    luaStuctureTreeContent.BringToFront();
                }
                else
                {
                    // With the setting off, the same five editor panels that page controls hide
                    // are hidden here too.
                    if (xmlStuctureTreeContent != null)
                    {
                        dockingManager.HideContent(xmlStuctureTreeContent);
                    }
                    if (xmlTreeViewContent != null)
                    {
                        dockingManager.HideContent(xmlTreeViewContent);
                    }
                    if (propertyGridContent != null)
                    {
                        dockingManager.HideContent(propertyGridContent);
                    }
                    if (luaStuctureTreeContent != null)
                    {
                        dockingManager.HideContent(luaStuctureTreeContent);
                    }
                    if (astTreeViewContent != null)
                    {
                        dockingManager.HideContent(astTreeViewContent);
                    }
                }
            }
        }
        /// <summary>
        /// Brings the given SM form editor to the front by marking its own tab page as selected.
        /// </summary>
        public void autoSelSmMainFormControl(DesignView.CustomControls.SMMainFormControl smMainFormControl)
        {
            Crownwood.DotNetMagic.Controls.TabPage tabPage = smMainFormControl.TabPage;
            tabPage.Selected = true;
        }

        #region 加载最近打开的文件
        private void loadRecentStyle()
        {
        }
        /// <summary>
        /// Opens one entry from the recent-files menu. A missing file can be removed from the list
        /// and nothing is opened. An existing .gds file opens its XML file and, only if that
        /// succeeds, its Lua file, and the entry is then recorded again as recently opened.
        /// </summary>
        private void openRecentOpenedFile(String selitem)
        {
            //如果用户打开的文件不存在，跳出提示框提示其打开的文件不存在
            if (!File.Exists(selitem))
            {
                // Answering No keeps the entry in the list; in both cases the method returns
                // without opening anything.
                if (MessageBox.Show("文件：" + selitem + "不存在！\n是否从最近打开列表中移除？", "文件不存在",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    DeleteFileFromRecentOpend(selitem);
                }
                return;
            }
            // ToLower makes the extension test case-insensitive, so "A.GDS" also counts.
            if (selitem.ToLower().EndsWith(".gds"))
            {
                BLL.GDSFile gdsFile = new BLL.GDSFile(selitem);
                // The .gds file supplies the XML file name, the Lua file name, the full path and
                // the strategy GUID used below.
                StrategyNode info = gdsFile.GetStrategyInfoByGDSFile();
                string sysssPath = Application.StartupPath + DesignView.Util.Strings.sysssPath;
                bool isSysStrategy = false;
                // A strategy counts as a system strategy when its full path contains the system
                // strategy folder under the startup path.
                if (info.FullPath.Contains(sysssPath))
                {
                    isSysStrategy = true;
                }
                // isopenfromxml is set to 1 while the XML half opens and reset to 0 only if that
                // open succeeds, before the paired Lua file is opened.
                isopenfromxml = 1;
                if (OpenNewXMLFile(info.XmlFileName, isSysStrategy) != null)
                {
                    isopenfromxml = 0;
                    // The Lua file opens only after a non-null XML result. It gets the same
                    // system-strategy flag and the strategy GUID from the .gds file.
                    OpenNewLuaFile(info.LuaFileName, isSysStrategy, info.StrategyGuid);
                }
            }
            // Runs for any existing file, including non-.gds files that are not opened here.
            setRecentOpenedFile(selitem);
        }
        private void currentFilesToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked item's Name holds the file path, not its displayed text.
            String selitem = e.ClickedItem.Name.ToString();
            // BeginInvoke passes the delegate's arguments as an object array, here holding only
            // the path.
            object[] args = new object[] { selitem };
            // Opening is posted with BeginInvoke so it runs after the menu click has finished
            // rather than inside the drop-down event.
            Instance.BeginInvoke(new openRecentOpenedFileDelegate(openRecentOpenedFile), args);
        }

        #endregion
        /// <summary>
        /// Creates an empty, editable Lua editor tab for a path. Nothing is read from disk and the
        /// file need not exist.
        /// </summary>
        public StrategyStudio.CustomControls.LuaEditorControl OpenNewLuaWithNoFile(string fileName, bool readOnly,string title)
        {
            // A null or empty name returns null without creating a tab, so callers must check the
            // result.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            // Forward slashes are normalized to backslashes before the path is stored on the
            // editor.
            fileName = fileName.Replace("/", "\\");
            // The new GUID is stored in the form-level field as well, making this editor the
            // current one.
            guid = System.Guid.NewGuid().ToString("N");
            StrategyStudio.CustomControls.LuaEditorControl luaEditor = new StrategyStudio.CustomControls.LuaEditorControl();
            luaEditor.GUID = guid;
            luaEditor.LuaFileName = fileName;
            m_LuaFileName = Path.GetFileName(fileName);
            // The tab shows the title prefix plus the bare file name, e.g. title "[R] " and path
            // "scripts\b.lua" give "[R] b.lua".
            luaEditor.TabText = title + Path.GetFileName(fileName);
            // SaveChange is hooked up before the tab is added, so saves from this editor reach
            // LuaEditorControl_SaveChange.
            luaEditor.SaveChange += LuaEditorControl_SaveChange;
            AddContantToTabControl(luaEditor);
            // The flag is set before clearing the text so that the clear is treated as initial
            // loading.
            luaEditor.IsInitialLuaText = true;
            luaEditor.ScintillaControl.Text = "";
            luaEditor.LuaFileName = fileName;
            luaEditor.ResetCursorPosData();
            // The last-compile time is reset to a fixed past date, so any real modification time
            // compares as newer.
            m_modifiedDateAtLastComplie = new DateTime(2000, 1, 1);
            luaEditor.m_scintillaControl.IsReadOnly = false;
            return luaEditor;
        }
    }
}
