/*
 * Partial MainForm code that fills the find-results panel from open Lua editor tabs, manages the
 * Windows menu and the tab context menu, and closes tabs with save prompts. It also pops a tab out
 * into a borderless full-screen form and handles the tray icon, balloon tips and strategy toolbar
 * actions. Both search methods first make sure a docked FindInFileControl exists, calling
 * CreateBottomControl when none is found. They then add one row per match to its SearchResultList
 * table and refresh its grid. Closing flows through CloseMenu_Click, which closeAllItem_Click
 * calls once per tab after selecting it. The full-screen view moves the top tool strip and the
 * tab's control to a new parent by window handle and hooks Escape on every nested control, undoing
 * both on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Data;


using ZentaTix.Admin.Windows.Module.UserDesign;
using log4net;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using StrategyStudio.Common;
using DesignView.CustomControls;
using Crownwood.DotNetMagic.Forms;
using ScintillaNet;
using LuaMaker.EditorControls;
using DesignView.Util;
using System.Windows.Forms.DataVisualization.Charting;
using System.Data.SQLite;
using LuaMaker.Dialogs;
using TabPage = Crownwood.DotNetMagic.Controls.TabPage;
using TabControl = Crownwood.DotNetMagic.Controls.TabControl;
using Tools = ZentaTix.Admin.Windows.Module.UserDesign.SMUtility.Tools;

namespace StrategyStudio.MainForms {
    public partial class MainForm {
        /// <summary>
        /// Searches every open Lua editor tab for curWord and lists each hit as a row of file name,
        /// line text and one-based line number; an empty word returns before any panel is touched
        /// or cleared.
        /// </summary>
        public void FindReplace_SearchAll(string curWord) {
            if (curWord == string.Empty)
                return;

            // WholeWord with MatchCase means a search for "abc" matches neither "abcd" nor "ABC",
            // only "abc" standing as its own word.
            ScintillaNet.SearchFlags searchFlags = ScintillaNet.SearchFlags.WholeWord | ScintillaNet.SearchFlags.MatchCase;
            string point = string.Empty;

            MainForm.Instance.m_luaEditorControl.ScintillaControl.FindReplace.FindAll(curWord, searchFlags);
            
            // Maps each editor's LuaFileName to its hits, and only files with at least one hit are
            // added; two tabs with the same LuaFileName would make Add throw on the second one.
            Dictionary<string, List<ScintillaNet.Range>> dir = new Dictionary<string, List<ScintillaNet.Range>>();

            List<ScintillaNet.Range> envent;
            foreach (TabPage tabPage_Temp in this.tabControl.TabPages) {
                if (tabPage_Temp.Control is CustomControls.LuaEditorControl) {
                    point = (tabPage_Temp.Control as CustomControls.LuaEditorControl).LuaFileName;
                    // Each editor is searched on its own ScintillaControl, so unsaved text in
                    // every open tab is searched, not the files on disk.
                    envent = (tabPage_Temp.Control as CustomControls.LuaEditorControl).ScintillaControl.FindReplace.FindAll(curWord, searchFlags);
                    if (envent.Count > 0) {
                        dir.Add(point, envent);
                    }
                }
            }

            #region 搜索窗口

            // Looks for an already docked find-results content and keeps it in findInFileContent;
            // when none exists, CreateBottomControl builds the bottom panel before the table is
            // cleared.
            int isExit = 0;
            for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++) {
                Content win = MainForm.Instance.dockingManager.Contents[i];
                if (win.Control is FindInFileControl) {
                    isExit = 1;
                    this.findInFileContent = win;
                    break;
                }
            }

            if (isExit == 0) {
                CreateBottomControl();
            }

            (this.findInFileContent.Control as FindInFileControl).SearchResultList.Clear();
            // Counts rows, not distinct lines: each Range becomes its own row, so a word found
            // twice on one line adds two rows and counts 2.
            int matchsedRow = 0;
            if (dir !=null && dir.Count>0) {
                foreach (KeyValuePair<string, List<ScintillaNet.Range>> kvp in dir) {
                    foreach (ScintillaNet.Range s in kvp.Value) {
                        DataRow dr = this.findInFileControl.SearchResultList.NewRow();
                        dr["filename"] = kvp.Key.ToString();
                        dr["LineContent"] = s.StartingLine.Text;
                        dr["Line"] = s.StartingLine.Number + 1;
                        this.findInFileControl.SearchResultList.Rows.Add(dr);
                        matchsedRow++;
                    }
                }
                // The header shows the searched word and the number of rows just added.
                this.findInFileControl.RemindInformation = "查找全部 \"" + curWord + "\" ,匹配行："+ matchsedRow;
                this.findInFileControl.RefreshSearchInFileDgv();

                // Hides the reference list, call stack, locals and table panels unless the
                // selected tab is the Lua editor whose GUID equals the form's non-empty GUID, so
                // the results panel is not crowded out by them during a normal search.
                for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++) {
                    Content win = MainForm.Instance.dockingManager.Contents[i];
                    if (win.Control is FindInFileControl || win.Control is FuncAllRefControl || win.Control is MyLuaDebugCallBack || win.Control is MyLuaDebugLocalVars || win.Control is MyLuaTable) {
                        // SelectedTab.Control is cast to LuaEditorControl with "as". A selected
                        // tab that is not a Lua editor counts as not being debugged.
                        if (!((this.tabControl.SelectedTab.Control is CustomControls.LuaEditorControl) && ((this.tabControl.SelectedTab.Control as CustomControls.LuaEditorControl).GUID == Instance.GUID) && (MainForm.Instance.GUID != ""))) {
                            // The results panel itself is left visible in every case.
                            if (!(win.Control is FindInFileControl)) {
                                MainForm.Instance.dockingManager.HideContent(win);
                            }
                        }
                    }
                }
                // Retitles the results panel to say the search covered the open Lua files and
                // brings it forward; the break stops at the first such content.
                for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++) {
                    Content win = MainForm.Instance.dockingManager.Contents[i];
                    if (win.Control is FindInFileControl) {
                        win.Title = "在打开的Lua文件中查找";
                        win.BringToFront();
                        break;
                    }
                }
            }
            else
            {
                // With no hits the table has already been cleared, so the grid refreshes empty and
                // the header reports 0 matching rows.
                this.findInFileControl.RemindInformation = "查找全部 \"" + curWord + "\" ,匹配行：" + matchsedRow;
                this.findInFileControl.RefreshSearchInFileDgv();
            }

            #endregion
        }

        /// <summary>
        /// Shows the hits of one file, passed in by the caller, in the results panel. Unlike
        /// FindReplace_SearchAll, the table is cleared only when at least one range is given, so a
        /// null or empty list leaves earlier results in place and only the existence check runs.
        /// </summary>
        public void FindReplace_FindInFileResults(string luafilename, List<ScintillaNet.Range> searchRanges) {
            #region 搜索窗口
            int isExit = 0;
            for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++) {
                Content win = MainForm.Instance.dockingManager.Contents[i];
                if (win.Control is FindInFileControl) {
                    isExit = 1;
                }
            }
            if (isExit == 0) {
                CreateBottomControl();
            }

            if (searchRanges != null && searchRanges.Count > 0) {
                this.findInFileControl.SearchResultList.Clear();
                foreach (ScintillaNet.Range s in searchRanges) {
                    DataRow dr = this.findInFileControl.SearchResultList.NewRow();
                    dr["filename"] = luafilename;
                    dr["LineContent"] = s.StartingLine.Text;
                    dr["Line"] = s.StartingLine.Number + 1;
                    this.findInFileControl.SearchResultList.Rows.Add(dr);
                }
                // The header takes the searched text from the first range, which the guard above
                // keeps valid because the list has at least one entry here.
                this.findInFileControl.RemindInformation = "查询全部 \"" + searchRanges[0].Text + "\" ,匹配行：" + searchRanges.Count;
                this.findInFileControl.RefreshSearchInFileDgv();
                // Makes sure the bottom area can be seen: with no Tag on controlsTab it is
                // rebuilt, with no zone it is rebuilt and given height 250, and a zone collapsed
                // to height 0 is reopened at 250.
                if (this.controlsTab.Tag == null) {
                    this.CreateBottomControl();
                } else if (wcBottomControl.ParentZone == null) {
                    this.CreateBottomControl();
                    wcBottomControl.ParentZone.Height = 250;
                } else if (wcBottomControl.ParentZone.Height == 0) {
                    wcBottomControl.ParentZone.Height = 250;
                }

                // Retitles the results panel as a search within the file and brings it forward,
                // stopping at the first match.
                for (int i = 0; i < MainForm.Instance.dockingManager.Contents.Count; i++) {
                    Content win = MainForm.Instance.dockingManager.Contents[i];
                    if (win.Control is FindInFileControl) {
                        win.Title = "文件内查找";
                        win.BringToFront();
                        break;
                    }
                }

            }

            #endregion
        }

        /// <summary>
        /// 文件菜单展开时判断子菜单是否可用
        /// </summary>
        private void fileToolStripDropDownButton_DropDownOpened(object sender, EventArgs e) {
            //文件菜单激活时，判断“打开策略SLN文件”是否显示
            OpenProjectFileMenu.Enabled = string.IsNullOrEmpty(m_DTSProjectFileName);
            // New-project and recent-files items follow the open-project item, so all three are
            // disabled while a project file name is set.
            menu_newProject.Enabled = OpenProjectFileMenu.Enabled;
            currentFilesToolStripMenuItem.Enabled = OpenProjectFileMenu.Enabled;

            //文件菜单激活时，判断“打开策略XML文件”是否显示
            OpenXMLFileMenu.Enabled = string.IsNullOrEmpty(m_XmlFileName);
            // This item follows the project state, not the XML file name checked on the line
            // above.
            xMLCreatePrjMenuItem.Enabled = OpenProjectFileMenu.Enabled;
        }

        /// <summary>
        /// Rebuilds the Windows drop-down each time it opens. It adds one item per tab, with the
        /// tab control's window handle in Tag and a check on the selected tab, then a close-all
        /// item. A home page item is added only when no home page tab is open.
        /// </summary>
        private void windowsMenuItem_DropDownOpening(object sender, EventArgs e) {
            windowsMenuItem.DropDownItems.Clear();

            bool isExit = false;

            foreach (TabPage item in this.tabControl.TabPages) {
                ToolStripMenuItem menu = new ToolStripMenuItem((item.Control as BaseControl).TabText);
                // The handle stored here is what the click handler compares against to find the
                // tab to select; the fixed items added below have no Tag.
                menu.Tag = item.Control.Handle;
                windowsMenuItem.DropDownItems.Add(menu);
                if (item.Selected)
                    menu.Checked = true;
                if (item.Control is CustomControls.homepage)
                    isExit = true;
            }
            ToolStripMenuItem item_CloseAll = new ToolStripMenuItem("全部关闭");
            item_CloseAll.Name = "CloseAll";
            windowsMenuItem.DropDownItems.Add(item_CloseAll);
            if (!isExit) {
                ToolStripMenuItem item_winHomePage = new ToolStripMenuItem("首页");
                item_winHomePage.Name = "HomePage";
                windowsMenuItem.DropDownItems.Add(item_winHomePage);
            }
        }

        /// <summary>
        /// With no tabs open, the home page item creates a home page directly, because the loop
        /// below would not run even once.
        /// </summary>
        private void windowsMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (e.ClickedItem.Name == "HomePage" && this.tabControl.TabPages.Count == 0) {
                this.m_homepageControl = new CustomControls.homepage();
                this.m_homepageControl.InvokeMethod += new CustomControls.homepage.InvokeMethodEventHandler(solutionControl_InvokeMethod);
                this.AddContantToTabControl(this.m_homepageControl);
            } else {
                foreach (TabPage item in this.tabControl.TabPages) {
                    // Per-tab items carry an IntPtr, while the fixed items have no Tag, so the
                    // as-cast yields null and they are handled by Name instead.
                    IntPtr? tag = e.ClickedItem.Tag as IntPtr?;
                    if (tag == null) {
                        // isthroup records whether a fixed item was handled; if so the tab loop
                        // ends, otherwise continue moves on and an unknown Name does nothing.
                        bool isthroup = true;
                        switch (e.ClickedItem.Name) {
                            case "CloseAll":
                                // The pages are copied first because removing from TabPages while
                                // looping over it would change the collection under the loop;
                                // Contains then skips pages already removed, such as an XML
                                // editor's companion page.
                                TabPage[] tabpages = new TabPage[tabControl.TabPages.Count];
                                for (int i = 0; i < tabpages.Length; i++) tabpages[i] = tabControl.TabPages[i];
                                foreach (TabPage p in tabpages) {
                                    if (tabControl.TabPages.Contains(p)) {
                                        // A tab whose save item is enabled counts as unsaved: Yes
                                        // saves before closing, No closes without saving.
                                        if ((p.Control as BaseControl).tsmiSave.Enabled) {
                                            if (MessageBox.Show("窗口信息已经更改！还没有保存！要保存修改吗？\n\r 选择 “是”保存关闭，选择 “否” 不保存！", "提示",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                                                (p.Control as BaseControl).OnSave((BaseControl)(p.Control), null);
                                            }
                                        }
                                        // The home page is never removed by close-all.
                                        if (!(p.Control is CustomControls.homepage)) {
                                            if (p.Control is XmlEditorControl) {
                                                XmlEditorControl tmpContrl = p.Control as XmlEditorControl;
                                                // An XML editor has a companion page titled after
                                                // its sMMainFormControl's TabText; that page is
                                                // removed with the editor, and Reset is called.
                                                if (tabControl.TabPages.Contains(tabControl.TabPages[tmpContrl.sMMainFormControl.TabText])) {
                                                    tabControl.TabPages.Remove(tabControl.TabPages[tmpContrl.sMMainFormControl.TabText]);
                                                }
                                                this.Reset();
                                            }
                                            tabControl.TabPages.Remove(p);                                            
                                        }
                                    }
                                }
                                break;
                            case "HomePage":
                                bool isChecked = false;
                                foreach (TabPage p in tabControl.TabPages) {
                                    if (p.Control is CustomControls.homepage) {
                                        p.Selected = true;
                                        isChecked = true;
                                        break;
                                    }
                                }
                                if (!isChecked) {
                                    this.m_homepageControl = new CustomControls.homepage();
                                    this.m_homepageControl.InvokeMethod += new CustomControls.homepage.InvokeMethodEventHandler(solutionControl_InvokeMethod);
                                    this.AddContantToTabControl(this.m_homepageControl);
                                }
                                break;
							
                            default:
                                isthroup = false;
                                break;
                        }
                        if (isthroup)
                            break;
                        continue;
                    }
                    // Selects the tab whose control handle equals the handle stored in the clicked
                    // item.
                    IntPtr handle = item.Control.Handle;
                    if (tag == null || handle != tag.GetValueOrDefault()) continue;
                    item.Selected = true;
                    break;
                }
            }
        }

        private void dockingManager_ContentHiding(Content c, CancelEventArgs cea) {

        }

        private void resetMenuItem_Click(object sender, EventArgs e) {
            // The DZH login type shows every docked content; any other login type shows only the
            // navigation panel's content, stopping at the first match.
            if (GlobalVariables.LogInType == LogType.DZH)
                dockingManager.ShowAllContents();
            else {
                foreach (Content item in dockingManager.Contents)
                    if (item.Control == navigationControl) {
                        dockingManager.ShowContent(item);
                        break;
                    }
            }
        }

        #region 供系统内部调用的类型

        /// <summary>
        /// 显示气泡提示
        /// </summary>
        /// <param name="tipText">提示文字</param>
        public void ShowBalloonTip(string tipText) {
            // The overloads chain down to the four-argument form, filling in a 1000 ms timeout,
            // the info title and the Info icon where they are not given.
            this.ShowBalloonTip(1000, "信息", tipText);
        }

        /// <summary>
        /// 显示气泡提示
        /// </summary>
        /// <param name="timeout">提示内容显示时间</param>
        /// <param name="tipText">提示内容</param>
        public void ShowBalloonTip(int timeout, string tipText) {
            this.ShowBalloonTip(timeout, "信息", tipText);
        }
        /// <summary>
        /// 显示气泡提示
        /// </summary>
        /// <param name="tipTile">提示标题</param>
        /// <param name="tipText">提示内容</param>
        public void ShowBalloonTip(string tipTile, string tipText) {
            this.ShowBalloonTip(1000, tipTile, tipText);
        }
        /// <summary>
        /// 显示气泡提示
        /// </summary>
        /// <param name="timeout">提示内容显示时间</param>
        /// <param name="tipTile">提示标题</param>
        /// <param name="tipText">提示内容</param>
        public void ShowBalloonTip(int timeout, string tipTile, string tipText) {
            this.ShowBalloonTip(timeout, tipTile, tipText, ToolTipIcon.Info);
        }
        /// <summary>
        /// 显示气泡提示
        /// </summary>
        /// <param name="timeout">提示内容显示时间</param>
        /// <param name="tipTile">提示标题</param>
        /// <param name="tipText">提示内容</param>
        /// <param name="tipIcon">提示图标</param>
        public void ShowBalloonTip(int timeout, string tipTile, string tipText, ToolTipIcon tipIcon) {
            // The tray icon is made visible first because the balloon is shown from it;
            // HideBalloonTip hides the whole icon, not only the balloon.
            notifyIcon.Visible = true;
            notifyIcon.ShowBalloonTip(timeout, tipTile, tipText, tipIcon);
        }

        public void HideBalloonTip() {
            notifyIcon.Visible = false;
        }

        /// <summary>
        /// Hides the status label; ShowLineColumnLabel below makes it visible again.
        /// </summary>
        public void HideLineColumnLabel() {
            lineColumnLabel.Visible = false;
        }

        public void ShowLineColumnLabel() {
            lineColumnLabel.Visible = true;
        }
        #endregion

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e) {
            // Only a left click restores the window; other buttons are ignored.
            if (e.Button != MouseButtons.Left)
                return;
            // Setting TopMost true and then false brings the window to the front without leaving
            // it always on top.
            this.TopMost = true;
            this.TopMost = false;
            // Reuses the maximize item's handler, which toggles between maximized and normal.
            maxMenuItem_Click(null, null);
        }

        private void minMenuItem_Click(object sender, EventArgs e) {
            this.SetFormWindowState(FormWindowState.Minimized);
        }

        /// <summary>
        /// Toggles: a maximized window returns to normal, any other state becomes maximized.
        /// </summary>
        private void maxMenuItem_Click(object sender, EventArgs e) {
            if (this.WindowState == FormWindowState.Maximized) {
                this.SetFormWindowState(FormWindowState.Normal);
            } else {
                this.SetFormWindowState(FormWindowState.Maximized);
            }
        }

        private void exitMenuItem_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Double-clicking a tab pops its control out into a borderless form the size of the
        /// primary screen's working area, with the main tool strip on top and a back button at the
        /// right. Only one such form exists at a time, and a live one is just activated.
        /// </summary>
        private void tabControl_DoubleClickTab(TabControl sender, TabPage page) {
            //没有选择tab项返回
            if (page == null)
                return;


            if (maxEditorForm != null && !maxEditorForm.IsDisposed) {
                maxEditorForm.Activate();
                return;
            }

            maxEditorForm = new Form();
            maxEditorForm.ShowInTaskbar = true;
            maxEditorForm.FormBorderStyle = FormBorderStyle.None;

            //创建新容器
            maxEditorForm.Width = Screen.PrimaryScreen.WorkingArea.Width;
            maxEditorForm.Height = Screen.PrimaryScreen.WorkingArea.Height;

            Button button = new Button();
            button.TextImageRelation = TextImageRelation.ImageAboveText;
            button.Image = Properties.Resources.back;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Width = 16;
            button.Height = 16;
            button.Click += new EventHandler(closeButton_Click);

            Panel panel = new Panel();
            panel.Dock = DockStyle.Top;
            // The panel takes the tool strip's height so the moved tool strip fits it exactly.
            panel.Height = toolStripContainer.TopToolStripPanel.Height;
            maxEditorForm.Controls.Add(panel);

            // Escape handlers are hooked on the tool strip, the page control and the form, each
            // with all its children, so pressing Escape anywhere in the popped-out view closes it.
            ManagerEventKeyUp(toolStripContainer.TopToolStripPanel, true);
            // SetParent works on window handles, moving the native tool strip window under the
            // panel.
            SetParent(toolStripContainer.TopToolStripPanel.Handle, panel.Handle);
            panel.Controls.Add(button);
            // The back button sits 30 pixels from the form's right edge and 5 from the top, in
            // front of the tool strip.
            button.Left = maxEditorForm.Width - 30;
            button.Top = 5;
            button.BringToFront();

            page.Control.BringToFront();
            page.Control.Width = maxEditorForm.Width;
            page.Control.Height = maxEditorForm.Height;
            page.Height = maxEditorForm.Height;

            ManagerEventKeyUp(page.Control, true);
            // The tab's control is moved under the new form by handle, sized to the whole form.
            SetParent(page.Control.Handle, maxEditorForm.Handle);
            // AutoResize stays off while the control lives in the popped-out form and is set back
            // to true when the form closes.
            page.AutoResize = false;
            ManagerEventKeyUp(maxEditorForm, true);
            // Closing the form by any route unhooks Escape, returns the tool strip and this page's
            // control to their original parents, and sizes the control to the tab control.
            // closeButton_Click does the same before calling Close, so it runs twice; removing a
            // handler that is no longer attached does nothing.
            maxEditorForm.FormClosing += delegate(object s, FormClosingEventArgs fe) {
                ManagerEventKeyUp(maxEditorForm, false);
                ManagerEventKeyUp(toolStripContainer.TopToolStripPanel, false);
                ManagerEventKeyUp(page.Control, false);
                SetParent(toolStripContainer.TopToolStripPanel.Handle, toolStripContainer.Handle);
                SetParent(page.Control.Handle, tabControl.Handle);
                page.Control.Size = tabControl.Size;
                page.AutoResize = true;
            };
            maxEditorForm.Show();
            // The position is set after Show to place the form at the screen's top-left corner.
            maxEditorForm.Top = 0;
            maxEditorForm.Left = 0;
            page.Control.Focus();
        }

        /// <summary>
        /// Adds or removes control_KeyDown on a control and, recursively, on all its descendants;
        /// null is ignored. Adding twice to the same control attaches the handler twice, so each
        /// add is paired with a remove in the close paths.
        /// </summary>
        private void ManagerEventKeyUp(Control control, bool IsAdd) {
            if (control != null) {
                if (IsAdd) {
                    control.KeyDown += new KeyEventHandler(control_KeyDown);
                } else {
                    control.KeyDown -= new KeyEventHandler(control_KeyDown);
                }

                foreach (Control child in control.Controls) {
                    ManagerEventKeyUp(child, IsAdd);
                }

            }
        }

        private void control_KeyDown(object sender, KeyEventArgs e) {
            // Escape goes through the same path as the back button.
            if (e.KeyCode == Keys.Escape) {
                closeButton_Click(null, null);
            }
        }

        /// <summary>
        /// Unhooks Escape, returns the tool strip and the selected tab's control to their original
        /// parents, and sizes the control to the tab control. It then closes and disposes the form,
        /// and Close also runs the FormClosing handler set up at pop-out.
        /// </summary>
        void closeButton_Click(object sender, EventArgs e) {
            ManagerEventKeyUp(maxEditorForm, false);
            ManagerEventKeyUp(toolStripContainer.TopToolStripPanel, false);
            ManagerEventKeyUp(tabControl.SelectedTab.Control, false);

            SetParent(toolStripContainer.TopToolStripPanel.Handle, toolStripContainer.Handle);
            SetParent(tabControl.SelectedTab.Control.Handle, tabControl.Handle);
            tabControl.SelectedTab.Control.Size = tabControl.Size;
            tabControl.SelectedTab.AutoResize = true;
            maxEditorForm.Close();
            maxEditorForm.Dispose();
        }

        /// <summary>
        /// A right click inside the tab strip, above TabsAreaRect.Bottom, shows the context menu
        /// with items chosen by the selected tab. No tab or the home page gets no menu, web and
        /// strategy category pages get only the close items, and other pages also get save and
        /// open-folder. Clicks elsewhere, or with other buttons, hide the menu.
        /// </summary>
        private void tabControl_MouseUp(object sender, MouseEventArgs e) {
            //右键事件
            if (e.Y < tabControl.TabsAreaRect.Bottom && e.Button == MouseButtons.Right) {
                TabPage selectedTab = tabControl.SelectedTab;

                //首页菜单
                //设置右键菜单
                if (selectedTab == null || selectedTab.Control is CustomControls.homepage) {
                    tabControlCMS.Visible = false;
                    return;
                } else if (selectedTab.Control is WebShownControl || selectedTab.Control is CustomControls.StrategyCategoryDetail) {
                    saveMenu.Visible = false;
                    createNewMenu.Visible = false;
                    openFileFoldMenuItem.Visible = false;
                    CloseMenu.Visible = true;
                    closeAllItem.Visible = true;
                    tabControlCMS.Show(tabControl, e.X, e.Y);
                    return;
                } else {
                    saveMenu.Visible = true;
                    createNewMenu.Visible = false;
                    openFileFoldMenuItem.Visible = true;
                    CloseMenu.Visible = true;
                    closeAllItem.Visible = true;
                    tabControlCMS.Show(tabControl, e.X, e.Y);
                }
            } else {
                tabControlCMS.Visible = false;
            }
        }

        private void saveMenu_Click(object sender, EventArgs e) {
            saveToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Closes the selected tab between BeginUpdateControl and EndUpdateControl; the finally
        /// runs EndUpdateControl on each early return as well. The home page is never closed.
        /// </summary>
        private void CloseMenu_Click(object sender, EventArgs e) {
            CommonFunction.BeginUpdateControl(this);
            // 发起更新UI
            try {
                //如果没有选择TAB则返回
                if (this.tabControl.SelectedTab == null)
                    return;

                //首页不可关闭
                if (this.tabControl.SelectedTab.Control is CustomControls.homepage)
                    return;

                //如果关闭的是Lua文件,同时如果该Lua文件包含有调试代码则不允许退出
                if (this.tabControl.SelectedTab.Control is CustomControls.LuaEditorControl) {

                    // A Lua editor whose GUID equals the form's non-empty GUID is the file being
                    // debugged, so closing it is refused.
                    if ((this.tabControl.SelectedTab.Control as CustomControls.LuaEditorControl).GUID == MainForm.Instance.GUID && MainForm.Instance.GUID != "") {
                        MessageBox.Show("正在调试中...\n\r如需关闭，请先按F6停止策略运行！然后再关闭！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The structure and AST trees are given only the file name part of the Lua
                    // path when their nodes are removed.
                    string cl_tabPageText = Path.GetFileName((this.tabControl.SelectedTab.Control as CustomControls.LuaEditorControl).LuaFileName);
                    MainForm.Instance.luaStructureTreeControl.RemoveLuaTreeNode(cl_tabPageText);
                    MainForm.Instance.astTreeViewControl.RemoveAstTreeNode(cl_tabPageText);
                }
                //检查clsoe的控件是否修改,如果修改了提示用户保存
                if ((BaseControl)this.tabControl.SelectedTab.Control != null)
                    if (((BaseControl)this.tabControl.SelectedTab.Control).IsModified) {
                        string label_modify_info = "本操作需要关闭 “" + this.tabControl.SelectedTab.Title + "”\n“" + this.tabControl.SelectedTab.Title + "”已经修改 ！";
                        DialogResult resullt = MessageBox.Show(label_modify_info + "\n选择“是”保存！\n选择“否”不保存！\n选择“取消”返回界面！", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (resullt == DialogResult.Yes) {
                            ((BaseControl)this.tabControl.SelectedTab.Control).OnSave((BaseControl)(this.tabControl.SelectedTab.Control), null);
                        } else if (resullt == DialogResult.No) {
                        } else if (resullt == DialogResult.Cancel) {
                            return;
                        }
                    }


                //如果关闭的是XML文件则需要检测是否保存
                if (this.tabControl.SelectedTab.Control is XmlEditorControl || this.tabControl.SelectedTab.Control is SMMainFormControl) {
                    // Closing an XML editor or SM main form first needs every other tab, except
                    // home, web, strategy category and Lua editor tabs, to be unmodified. The
                    // pages are copied so the second pass below works on a fixed list.
                    TabPage[] tabPages = new TabPage[this.tabControl.TabPages.Count];
                    System.Windows.Forms.Control ctritem = this.tabControl.SelectedTab.Control;
                    //拷贝tabControl中的项
                    for (int i = 0; i < tabPages.Length; i++) {
                        tabPages[i] = this.tabControl.TabPages[i];

                        //检查是否修改过，如果从首页和web控件，打开界面，plugins界面退出，则不需要检查控制是否保存
                        if (!(tabPages[i].Control is CustomControls.homepage) &&
                            !(tabPages[i].Control is WebShownControl) &&
                            !(tabPages[i].Control is CustomControls.StrategyCategoryDetail) &&
                            !(tabPages[i].Control is CustomControls.LuaEditorControl) &&
                            tabPages[i].Control != ctritem) {
                            if (((BaseControl)tabPages[i].Control).IsModified) {
                                string label_modify_info = "本操作需要关闭 “" + tabPages[i].Title + "”\n“" + tabPages[i].Title + "”已经修改 ！";
                                MessageBox.Show(label_modify_info + "\n请先保存后再继续操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // The live collection is indexed with the same i because nothing
                                // has been removed yet, so it selects the modified page before the
                                // close stops.
                                this.tabControl.TabPages[i].Selected = true;
                                return;
                            }
                        }
                    }

                    //如果已经保存则不需要询问是否保存,直接退出
                    for (int i = 0; i < tabPages.Length; i++) {
                        //顶层窗口和WEB控件不需要关闭
                        if (!(tabPages[i].Control is CustomControls.homepage) &&
                            !(tabPages[i].Control is WebShownControl) &&
                            !(tabPages[i].Control is CustomControls.StrategyCategoryDetail) &&
                            !(tabPages[i].Control is XmlEditorControl) &&
                            !(tabPages[i].Control is CustomControls.LuaEditorControl) &&
                            tabPages[i].Control != ctritem) {
                            clearTabControl(tabPages[i]);
                        }
                    }
                    // Reset runs only when the page being closed is an XML editor, not an SM main
                    // form.
                    if (this.tabControl.SelectedTab.Control is XmlEditorControl) {
                        this.Reset();
                    }
                }
                clearTabControl(this.tabControl.SelectedTab);

            } finally {
                CommonFunction.EndUpdateControl(this);
            }
        }

        /// <summary>
        /// Closes every tab except the home page and the one selected when the command began, by
        /// selecting each in turn and running CloseMenu_Click. Each tab therefore gets the same
        /// save prompts and debug refusal. Pages are copied first because each close changes the
        /// collection, and the update bracket nests with the one inside CloseMenu_Click.
        /// </summary>
        private void closeAllItem_Click(object sender, EventArgs e) {
            CommonFunction.BeginUpdateControl(this);
            // 发起更新UI
            try {
                System.Windows.Forms.Control ctritem = this.tabControl.SelectedTab.Control;
                TabPage[] tabpages = new TabPage[this.tabControl.TabPages.Count];
                for (int i = 0; i < tabpages.Length; i++) tabpages[i] = this.tabControl.TabPages[i];
                for (int i = 0; i < tabpages.Length; i++) {
                    if (!(tabpages[i].Control is CustomControls.homepage) && tabpages[i].Control != ctritem) {
                        tabpages[i].Selected = true;
                        this.CloseMenu_Click(null, null);
                    }
                }
            } finally {
                CommonFunction.EndUpdateControl(this);
            }
        }
        private void createNewMenu_Click(object sender, EventArgs e) {
            MessageBox.Show("功能没有实现！");
        }

        /// <summary>
        /// Opens Explorer with /select so the containing folder opens with the file highlighted;
        /// the quotes keep paths with spaces intact. Only Lua and XML editor tabs do anything.
        /// </summary>
        private void openFileFoldMenuItem_Click(object sender, EventArgs e) {
            if (this.tabControl.SelectedTab == null)
                return;

            if (this.tabControl.SelectedTab.Control is CustomControls.LuaEditorControl) {
                string luaPath = (this.tabControl.SelectedTab.Control as CustomControls.LuaEditorControl).LuaFileName;
                Process.Start("explorer.exe", "/select,\"" + luaPath + "\"");
            } else if (this.tabControl.SelectedTab.Control is XmlEditorControl) {
                string xmlPath = (this.tabControl.SelectedTab.Control as XmlEditorControl).XmlFileName;
                Process.Start("explorer.exe", "/select,\"" + xmlPath + "\"");
            }
        }

        public void AddStrategyToolButton_Click(object sender, EventArgs e) {
            //新建策略
            this.CreateStrategy(null, false);
        }

        /// <summary>
        /// Shows the new-strategy dialog. Only on OK does it refresh the navigation strategy nodes
        /// and raise a RefreshList operation that carries no node and the strategy type chosen in
        /// the dialog.
        /// </summary>
        public void CreateStrategy(string categoryType, bool isSystemStrategy) {
            global::LuaMaker.Dialogs.NewAddStrategy newAdd = new global::LuaMaker.Dialogs.NewAddStrategy(categoryType, isSystemStrategy);
            if (newAdd.ShowDialog() == DialogResult.OK) {
                navigationControl.StrategyEnvironment.UpdateStrategyNodes();
                StrategyOperateEventArgs operate = new StrategyOperateEventArgs(default(StrategyNode), StrategyOperateEnum.RefreshList, true, newAdd.StrategyType);
                NavigationControl.OnRunStrategy(operate);
            }
        }

        /// <summary>
        /// Reads the saved environment id from the current user's registry, looks up its
        /// environment info, and opens the sync dialog with the info's web service URL and user id.
        /// When the id is missing or the lookup gives nothing usable, the config dialog asks for an
        /// id, stores it in the registry and repeats the lookup. Cancelling, or entering an empty
        /// id, ends without the sync dialog, and any exception is logged and shown in a message
        /// box.
        /// </summary>
        public void SVNSynchronizationToolButton_Click(object sender, EventArgs e) {
            string svnWebService = string.Empty;
            try {
                svnWebService = Tools.ReadRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService");
                VELRITOR.Common.DTSEnvironmentInfo info = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(svnWebService);
                if (string.IsNullOrEmpty(svnWebService) || info.IsNull || string.IsNullOrEmpty(info.WebServicesURL)) {
                    StrategyStudio.Dialogs.SVNConfig config = new StrategyStudio.Dialogs.SVNConfig();
                    if (config.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(config.SVNConfigDTSSystemID)) {
                        svnWebService = config.SVNConfigDTSSystemID;

                        Tools.WriteRegistryKey("CurrentUser", Strings.AlmetroKeyPath, "SVNWebService", svnWebService);
                        info = StrategyStudio.BLL.EnvironmentManager.GetEnvironmentInfomation(svnWebService);
                        // If the repeated lookup finds nothing, svnWebService still holds the id
                        // typed in the dialog, and that is what the sync dialog receives.
                        if (!info.IsNull) {
                            svnWebService = info.WebServicesURL;
                        }
                        StrategyStudio.Dialogs.SVNSynchronization svnSynchronization = new StrategyStudio.Dialogs.SVNSynchronization();
                        svnSynchronization.SVNWebServiceDTSSystemID = svnWebService;
                        svnSynchronization.SVNWebServiceDTSUserID = info.DTSUserID;
                        svnSynchronization.ShowDialog();
                    }
                } else {
                    svnWebService = info.WebServicesURL;
                    StrategyStudio.Dialogs.SVNSynchronization svnSynchronization = new StrategyStudio.Dialogs.SVNSynchronization();
                    svnSynchronization.SVNWebServiceDTSSystemID = svnWebService;
                    svnSynchronization.SVNWebServiceDTSUserID = info.DTSUserID;
                    svnSynchronization.ShowDialog();
                }
            } catch (Exception ex) {
                log.Error(ex);
                MessageBox.Show("获取服务器环境失败，具体信息如下：\n" + ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }

        /// <summary>
        /// Editing works only when a strategy category detail tab is selected; otherwise the click
        /// does nothing.
        /// </summary>
        public void editStrategyToolButton_Click(object sender, EventArgs e) {
            //如果是策略列表，则调用策略列表已有方法
            if (this.tabControl.SelectedTab != null && this.tabControl.SelectedTab.Control is StrategyStudio.CustomControls.StrategyCategoryDetail) {
                (this.tabControl.SelectedTab.Control as StrategyStudio.CustomControls.StrategyCategoryDetail).EditStrategy();
            }
        }

        /// <summary>
        /// Deletes through the strategy category detail tab when it is selected, otherwise through
        /// the navigation panel's strategy environment.
        /// </summary>
        public void deleteStrategyToolButton_Click(object sender, EventArgs e) {
            //如果是策略列表，则调用策略列表已有方法
            if (this.tabControl.SelectedTab != null && this.tabControl.SelectedTab.Control is StrategyStudio.CustomControls.StrategyCategoryDetail) {
                (this.tabControl.SelectedTab.Control as StrategyStudio.CustomControls.StrategyCategoryDetail).Delete();
            } else {
                navigationControl.StrategyEnvironment.Delete();
            }
        }
    }
}
