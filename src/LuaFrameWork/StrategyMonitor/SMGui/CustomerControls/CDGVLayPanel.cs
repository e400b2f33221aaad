/*
 * Hosts a titled, bordered data grid that is built from a Lay description. The constructor sets
 * the title font and padding and creates the main grid. Depending on the layout flags, it may also
 * add a toolbar with file, view and function drop-downs, and a one-row statistics grid at the
 * bottom whose scrolling, column widths and row-header width follow the main grid. Configured
 * table actions become toolbar buttons and drop-down items, and a background thread re-enables
 * filtered buttons against the selected row every 100 ms. Filter and highlight lists on the grid
 * are edited per owning component and reapplied after each change, and Paint draws the lay name
 * and a layered frame around the grid.
 */
using System ;
using System.Collections.Generic ;
using System.Windows.Forms ;
using System.Threading ;
using System.Drawing ;
using System.ComponentModel ;
using System.Diagnostics;

using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.CustomerControls;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public class CDGVLayPanel : CustomPanel
    {
        private delegate void RefreshEnabledOfButtonInMenuDelegate();

        /// <summary>
        /// Percentage of the panel width that CDGVLayPanel_Resize turns into right padding; 0
        /// leaves none. For example, width 400 and 25 gives 100 px.
        /// </summary>
        public int paddingRightPec = 0;
        /// <summary>
        /// Percentage of the panel height that CDGVLayPanel_Resize turns into bottom padding,
        /// computed the same way as the right padding.
        /// </summary>
        public int paddingBottomPec = 0;
        private CustomerDataGridView cdgv;
        private CustomerDataGridView statisticsCDGV;
        private RefreshOtherGraph refreshGraph;
        private RefreshOtherTable refreshTable;
        /// <summary>
        /// Bottom-docked container created only when the layout needs a statistics row; it holds
        /// the statistics grid and the filler panel.
        /// </summary>
        private Panel bottomPanel;
        /// <summary>
        /// Filler on the right of the statistics row, exactly one system vertical-scroll-bar wide.
        /// InitSourceGrid shows it only while the main grid's vertical scroll bar is visible, so
        /// the statistics cells sit under the same horizontal span as the main grid cells.
        /// </summary>
        private Panel bottomScrollPanel;
        private ToolStripMenuItem MenuItemFillOrRevert;
        private ToolStrip menu;
        /// <summary>
        /// Background thread that runs RefreshEnabledOfButtonInMenuThread. It is created only when
        /// at least one toolbar button carries an action filter, and Dispose aborts it.
        /// </summary>
        private Thread buttonThread;
        private bool isCdgvScroll = false;
        /// <summary>
        /// Holds the grid context-menu item that opens the position/size dialog, so Dispose can
        /// release it.
        /// </summary>
        private ToolStripMenuItem menuItemGui;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the toolbar used as the top menu, with its drag grip hidden; every call returns a
        /// new, empty ToolStrip.
        /// </summary>
        public ToolStrip GetTableToolStrip()
        {
            ToolStrip toolsBar = new ToolStrip();
            toolsBar.GripStyle = ToolStripGripStyle.Hidden;
            return toolsBar;
        }

        public CustomerDataGridView Cdgv
        {
            get { return cdgv; }
            set { cdgv = value; }
        }

        public CustomerDataGridView StatisticsCDGV
        {
            get { return statisticsCDGV; }
            set { statisticsCDGV = value; }
        }

        /// <summary>
        /// Stays int.MinValue only until the constructor copies layInfo.LayID; GetLayID returns it.
        /// </summary>
        private int layID = int.MinValue;
        private string guid = string.Empty;
        /// <summary>
        /// Empty unless the table defines a nonempty DefaultPrintTitle; PrintTable hands it to the
        /// print helper.
        /// </summary>
        private string defaultPrintTitle = string.Empty;
        /// <summary>
        /// Upper-cased table DrawMode. "3D" means the grid is placed by hand with a 5 px inset
        /// instead of docked, and the resize handler repeats that placement.
        /// </summary>
        private string m_cdgvDrawMode = string.Empty;

        /// <summary>
        /// Function drop-down that receives one item per distinct table action. initCustomRightMenu
        /// hides it when no action has right-menu text.
        /// </summary>
        public ToolStripDropDownButton tsddCustom = new ToolStripDropDownButton();
        /// <summary>
        /// Only toolbar buttons whose action has a nonempty filter go here. They start disabled,
        /// and RefreshEnabledOfButtonInMenu decides their Enabled state from the first selected
        /// row.
        /// </summary>
        private List<ToolStripButton> buttonList = new List<ToolStripButton>();

        /// <param name="layInfo">布局信息</param>
        /// <param name="tableID">表格Id</param>
        /// <param name="guid">窗口唯一Id</param>
        public CDGVLayPanel(Lay layInfo, string tableID, string guid)
        {
            // InitializeComponent wires MouseClick, Resize and Paint first. SuspendLayout then
            // defers layout while many controls are added, until ResumeLayout and PerformLayout at
            // the end of the constructor.
            InitializeComponent();
            this.SuspendLayout();
            this.guid = guid;
            this.layID = layInfo.LayID;

            //设置标题
            int drawTxtFontStyle = (int)FontStyle.Regular;
            if (layInfo.DrawTxtfont.Bold)
            {
                drawTxtFontStyle = drawTxtFontStyle | (int)FontStyle.Bold;
            }
            else if (layInfo.DrawTxtfont.Italic)
            {
                drawTxtFontStyle = drawTxtFontStyle | (int)FontStyle.Italic;
            }
            // The style integer starts at Regular and gets at most one extra flag OR-ed in before
            // being cast back to FontStyle.
            Font drawTxtFont = new Font(layInfo.DrawTxtfont.Type, layInfo.DrawTxtfont.Size, (FontStyle)drawTxtFontStyle);

            // A null or empty print title leaves the empty default in place.
            if (layInfo.Table.DefaultPrintTitle != null && layInfo.Table.DefaultPrintTitle.Length > 0)
            {
                this.defaultPrintTitle = layInfo.Table.DefaultPrintTitle;
            }

            this.DrawTxtFont = drawTxtFont;
            this.DrawTxtColor = layInfo.DrawTxtfont.Color;
            this.LayName = layInfo.LayName;

            //重新设置布局区域
            int leftBlank = layInfo.Table.LeftBlank;
            // Left padding grows by the table's LeftBlank, and top padding grows by TitleHeight to
            // reserve the band where Paint draws the lay name. For example, a top padding of 0
            // with TitleHeight 30 gives 30.
            int left = this.Padding.Left + leftBlank;
            int top = this.Padding.Top + layInfo.Table.TitleHeight;
            int right = this.Padding.Right;
            int bottom = this.Padding.Bottom;
            this.Padding = new System.Windows.Forms.Padding(left, top, right, bottom);

            //table
            cdgv = new CustomerDataGridView(layInfo, tableID, this.guid);

            //菜单栏
            if (layInfo.ShowMenu)
            {
                //缺省的菜单栏,方便调用人操作布局
                menu = GetTableToolStrip();
                // This flag suppresses only the file, view and function drop-downs. The toolbar is
                // still added, and initCustomRightMenu still puts action buttons on it.
                if (!layInfo.HideDropDownMenu)
                {
                    ToolStripDropDownButton fileDropDownButton = new ToolStripDropDownButton();
                    fileDropDownButton.Text = "文件";
                    menu.Items.Add(fileDropDownButton);
                    ToolStripMenuItem fileMenuItemTxt = new ToolStripMenuItem();
                    fileMenuItemTxt.Text = "另存为txt文件";
                    fileMenuItemTxt.Click += new EventHandler(menuItemTxt_Click);
                    fileDropDownButton.DropDownItems.Add(fileMenuItemTxt);
                    //添加csv导出文件菜单栏
                    ToolStripMenuItem fileMenuItemCsv = new ToolStripMenuItem();
                    fileMenuItemCsv.Text = "另存为csv文件";
                    fileMenuItemCsv.Click += new EventHandler(ExportCSVFile_Click);
                    fileDropDownButton.DropDownItems.Add(fileMenuItemCsv);
                    ToolStripMenuItem fileMenuItemExcel = new ToolStripMenuItem();
                    fileMenuItemExcel.Text = "另存为Excel文件";
                    fileMenuItemExcel.Click += new EventHandler(menuItemExcel_Click);
                    fileDropDownButton.DropDownItems.Add(fileMenuItemExcel);
                    ToolStripMenuItem fileMenuItemPrint = new ToolStripMenuItem();
                    fileMenuItemPrint.Text = "打印Table";
                    fileMenuItemPrint.Click += new EventHandler(menuItemPrint_Click);
                    fileDropDownButton.DropDownItems.Add(fileMenuItemPrint);

                    ToolStripDropDownButton viewDropDownButton = new ToolStripDropDownButton();
                    viewDropDownButton.Text = "视图";
                    menu.Items.Add(viewDropDownButton);
                    // The view drop-down rebuilds the fill/revert item's visibility and caption
                    // each time it opens.
                    viewDropDownButton.DropDownOpening += new EventHandler(tsddView_DropDownOpening);

                    // The column show/hide entry is offered only when the table has no multi-level
                    // header. The header context menu further down applies the same rule.
                    if (layInfo.Table.GridMutiHead == null)
                    {
                        //显示
                        ToolStripMenuItem menuItemHide = new ToolStripMenuItem();
                        menuItemHide.Text = "隐藏/显示列";
                        menuItemHide.Click += new EventHandler(menuItemHide_Click);
                        viewDropDownButton.DropDownItems.Add(menuItemHide);
                    }
                    //排序
                    ToolStripMenuItem menuItemSort = new ToolStripMenuItem();
                    menuItemSort.Text = "排序";
                    menuItemSort.Click += new EventHandler(menuItemSort_Click);
                    viewDropDownButton.DropDownItems.Add(menuItemSort);
                    //位置属性
                    ToolStripMenuItem menuItemGui = new ToolStripMenuItem();
                    menuItemGui.Text = "位置属性";
                    menuItemGui.Click += new EventHandler(menuItemGui_Click);
                    viewDropDownButton.DropDownItems.Add(menuItemGui);

                    // Kept in a field because tsddView_DropDownOpening rewrites its caption and
                    // Dispose releases it. Its click is forwarded to the matching item in the
                    // grid's own context menu.
                    MenuItemFillOrRevert = new ToolStripMenuItem();
                    MenuItemFillOrRevert.Name = "MenuItemFillOrRevert";
                    MenuItemFillOrRevert.Text = "全屏显示";
                    MenuItemFillOrRevert.Click += new EventHandler(MenuItemFillOrRevert_Click);
                    viewDropDownButton.DropDownItems.Add(MenuItemFillOrRevert);

                    tsddCustom.Text = "功能";
                    menu.Items.Add(tsddCustom);
                    // Visibility of filtered action items is recomputed each time this drop-down
                    // opens.
                    tsddCustom.DropDownOpening += new EventHandler(tsddCustom_DropDownOpening);
                }

                this.Controls.Add(menu);
                menu.BringToFront();
                // The menu docks to the top. initCustomRightMenu is called only in this branch
                // because it adds buttons to the menu.
                menu.Dock = DockStyle.Top;

                //注册菜单栏相关功能
                initCustomRightMenu();
            }

            //设置cdgv位置
            m_cdgvDrawMode = layInfo.Table.DrawMode.ToUpper();
            // In "3D" mode the grid is inset 5 px on every side instead of filling the panel. For
            // example, a 300×200 panel places the grid at (5,5) with size 290×190.
            if (layInfo.Table.DrawMode.ToUpper() == "3D")
            {
                cdgv.Left = 5;
                cdgv.Top = 5;
                cdgv.Width = this.Width - 10;
                cdgv.Height = this.Height - 10;
            }
            else
            {
                cdgv.Dock = DockStyle.Fill;
            }

            //显示cdgv
            this.Controls.Add(cdgv);
            // Bringing the grid to the front of the z-order makes it dock last, so a Fill grid
            // takes only the space left by the top toolbar and the bottom panel added after it.
            cdgv.BringToFront();

            // With a statistics row, the main grid keeps only its vertical scroll bar. The
            // statistics grid below carries the horizontal bar, and the scroll handlers copy the
            // horizontal offset in both directions.
            if (layInfo.Table.NeedStatisticsRow)
            {
                cdgv.ScrollBars = ScrollBars.Vertical;
                cdgv.Scroll += new System.Windows.Forms.ScrollEventHandler(cdgv_Scroll);
                cdgv.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(cdgv_ColumnWidthChanged);
                cdgv.RowHeadersWidthChanged += new System.EventHandler(cdgv_RowHeadersWidthChanged);
                cdgv.CustomerVerticalScrollBar.VisibleChanged += new EventHandler(CustomerVerticalScrollBar_VisibleChanged);

                bottomPanel = new Panel();
                bottomPanel.Dock = DockStyle.Bottom;
                this.Controls.Add(bottomPanel);

                // Second grid built from the same layout with the statistics flag set. User column
                // resizing is off because cdgv_ColumnWidthChanged copies widths from the main
                // grid, and its column headers are hidden.
                statisticsCDGV = new CustomerDataGridView(layInfo, tableID, this.guid, layInfo.Table.NeedStatisticsRow);
                statisticsCDGV.AllowUserToResizeColumns = false;
                statisticsCDGV.Name = layInfo.Table.Name + "_Statistics";
                statisticsCDGV.ScrollBars = ScrollBars.Horizontal;
                statisticsCDGV.ColumnHeadersVisible = false;
                statisticsCDGV.Scroll += new ScrollEventHandler(statisticsCDGV_Scroll);
                // Any selection in the statistics grid is cleared immediately, so its row never
                // shows as selected.
                statisticsCDGV.SelectionChanged += new EventHandler(statisticsCDGV_SelectionChanged);
                this.StatisticsCDGV.CustomerHorizontalScrollBar.VisibleChanged += new EventHandler(CustomerHorizontalScrollBar_VisibleChanged);
                statisticsCDGV.Dock = DockStyle.Fill;
                statisticsCDGV.BringToFront();
                statisticsCDGV.ClearSelection();

                bottomScrollPanel = new Panel();
                bottomScrollPanel.BackColor = layInfo.BgColor;
                bottomScrollPanel.Width = SystemInformation.VerticalScrollBarWidth;
                bottomScrollPanel.Dock = DockStyle.Right;

                // Bottom panel height is one template row, plus 5, plus the horizontal scroll bar
                // height. For example, a row of 22 and a bar of 17 gives 44.
                bottomPanel.Height = statisticsCDGV.RowTemplate.Height + 5 + statisticsCDGV.CustomerHorizontalScrollBar.Height;
                bottomPanel.Controls.Add(statisticsCDGV);
                bottomPanel.Controls.Add(bottomScrollPanel);

                // Sets the filler's initial visibility from the main grid's current vertical
                // scroll bar state; later changes arrive through the VisibleChanged handlers.
                InitSourceGrid();
            }

            //注册右键菜单
            ToolStripSeparator toolSeparator = new ToolStripSeparator();
            // Export, print and position entries are appended after whatever the grid's context
            // menu already holds, set off by a separator.
            cdgv.rightMenu.Items.Add(toolSeparator);

            ToolStripMenuItem menuItemTxt = new ToolStripMenuItem();
            menuItemTxt.Text = "另存为txt文件";
            menuItemTxt.Click += new EventHandler(menuItemTxt_Click);
            cdgv.rightMenu.Items.Add(menuItemTxt);

            //添加csv菜单栏
            ToolStripMenuItem menuItemCsv = new ToolStripMenuItem();
            menuItemCsv.Text = "另存为csv文件";
            menuItemCsv.Click += new EventHandler(ExportCSVFile_Click);
            cdgv.rightMenu.Items.Add(menuItemCsv);

            ToolStripMenuItem menuItemExcel = new ToolStripMenuItem();
            menuItemExcel.Text = "另存为Excel文件";
            menuItemExcel.Click += new EventHandler(menuItemExcel_Click);
            cdgv.rightMenu.Items.Add(menuItemExcel);

            ToolStripMenuItem menuItemPrint = new ToolStripMenuItem();
            menuItemPrint.Text = "打印Table";
            menuItemPrint.Click += new EventHandler(menuItemPrint_Click);
            cdgv.rightMenu.Items.Add(menuItemPrint);

            ToolStripSeparator toolSeparator2 = new ToolStripSeparator();
            cdgv.rightMenu.Items.Add(toolSeparator2);

            //位置属性
            this.menuItemGui = new ToolStripMenuItem();
            menuItemGui.Text = "位置属性";
            menuItemGui.Click += new EventHandler(menuItemGui_Click);
            cdgv.rightMenu.Items.Add(menuItemGui);

            //header右键菜单
            if (layInfo.Table.GridMutiHead == null)
            {
                //显示
                ToolStripMenuItem menuItemHeaderHide = new ToolStripMenuItem();
                menuItemHeaderHide.Text = "隐藏/显示";
                menuItemHeaderHide.Click += new EventHandler(menuItemHide_Click);
                cdgv.headerRightMenu.Items.Add(menuItemHeaderHide);
            }

            // Sort is always available from the column header menu, whatever the header layout.
            ToolStripMenuItem menuItemHeaderSort = new ToolStripMenuItem();
            menuItemHeaderSort.Text = "排序";
            menuItemHeaderSort.Click += new EventHandler(menuItemSort_Click);
            cdgv.headerRightMenu.Items.Add(menuItemHeaderSort);

            this.ResumeLayout();
            // Applies the docking and bounds that were deferred since SuspendLayout.
            this.PerformLayout();
        }

        /// <summary>
        /// Makes every item visible, then hides each action whose filter fails for the first
        /// selected row. When no row is selected, it hides all filtered actions. Separators,
        /// untagged items and actions without a filter stay visible.
        /// </summary>
        private void tsddCustom_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem tempTsi in tsddCustom.DropDownItems)
            {
                tempTsi.Visible = true;
            }

            if (tsddCustom.DropDownItems != null && tsddCustom.DropDownItems.Count > 0)
            {
                foreach (ToolStripItem tempTsi in tsddCustom.DropDownItems)
                {
                    if (tempTsi.Tag != null && tempTsi.Tag is CommonAction)
                    {
                        CommonAction localAction = tempTsi.Tag as CommonAction;
                        string actionFilter = localAction.ActionFilter;

                        if (actionFilter != null && actionFilter.Length > 0)
                        {
                            if (cdgv.SelectedRows.Count > 0)
                            {
                                // Only SelectedRows[0] is tested, so with several rows selected
                                // the result depends on that one row alone.
                                tempTsi.Visible = cdgv.GetActionFilterResult(actionFilter, cdgv.SelectedRows[0]);
                            }
                            else
                            {
                                tempTsi.Visible = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the fill/revert item only when the grid's context menu contains an item with one
        /// of the two toggle captions. It copies that caption, so this item mirrors the grid menu's
        /// current toggle state.
        /// </summary>
        private void tsddView_DropDownOpening(object sender, EventArgs e)
        {
            this.MenuItemFillOrRevert.Visible = false;

            foreach (ToolStripItem tsi in this.cdgv.rightMenu.Items)
            {
                if (tsi is ToolStripMenuItem)
                {
                    if ((tsi.Text == "全屏显示" || tsi.Text == "还原显示"))
                    {
                        this.MenuItemFillOrRevert.Visible = true;
                        this.MenuItemFillOrRevert.Text = tsi.Text;
                    }
                }
            }
        }

        #region 自定义功能按钮事件
        /// <summary>
        /// Endless loop on the background thread. It posts a refresh to the UI thread every 100 ms,
        /// about ten per second, but only once the window handle exists and the panel is not
        /// disposed. It ends only when the thread is aborted or the process exits.
        /// </summary>
        public void RefreshEnabledOfButtonInMenuThread()
        {
            while (true)
            {
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    try
                    {
                        // BeginInvoke queues the refresh without waiting, so a busy UI thread
                        // never stalls this loop. Button states are changed only on the UI thread.
                        this.BeginInvoke(new RefreshEnabledOfButtonInMenuDelegate(RefreshEnabledOfButtonInMenu));
                    }
                    catch (InvalidOperationException)
                    {
                        // The handle was destroyed after the check; skip this round.
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Applies the same filter rule as the function drop-down, but to Enabled. Every listed
        /// button is first set enabled, and a filtered one ends up disabled when no row is
        /// selected.
        /// </summary>
        public void RefreshEnabledOfButtonInMenu()
        {
            foreach (ToolStripButton tempButton in buttonList)
            {
                tempButton.Enabled = true;

                if (tempButton.Tag != null && tempButton.Tag is CommonAction)
                {
                    CommonAction localAction = tempButton.Tag as CommonAction;
                    string actionFilter = localAction.ActionFilter;

                    if (actionFilter != null && actionFilter.Length > 0)
                    {
                        if (cdgv.SelectedRows.Count > 0)
                        {
                            tempButton.Enabled = cdgv.GetActionFilterResult(actionFilter, cdgv.SelectedRows[0]);
                        }
                        else
                        {
                            tempButton.Enabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects actions whose right-menu text is not blank and groups them by GroupID, then
        /// sorts each group with CommonActionComparer. Among consecutive actions sharing an
        /// OrderNO, only the first becomes a toolbar button (if ShowInMenu) and a function
        /// drop-down item (unless drop-downs are hidden). For example, a group with OrderNO 1, 1, 2
        /// yields two entries.
        /// </summary>
        private void initCustomRightMenu()
        {
            Dictionary<int, List<CommonAction>> actionDic = new Dictionary<int, List<CommonAction>>();
            if (cdgv.LayInformation.Table.TableAction != null
                && cdgv.LayInformation.Table.TableAction.Count > 0)
            {
                foreach (var action in cdgv.LayInformation.Table.TableAction)
                {
                    //将右键菜单不为空的CommonAction放到一个字典表中
                    if (action.RightMenuItem != null
                    && action.RightMenuItem.MenuItemText != null
                    && action.RightMenuItem.MenuItemText.Trim().Length > 0)
                    {
                        if (!actionDic.ContainsKey(action.RightMenuItem.GroupID))
                        {
                            List<CommonAction> ActionList = new List<CommonAction>();
                            ActionList.Add(action);
                            actionDic.Add(action.RightMenuItem.GroupID, ActionList);
                        }
                        else
                        {
                            List<CommonAction> ActionList = actionDic[action.RightMenuItem.GroupID];
                            ActionList.Add(action);
                        }
                    }
                }
            }
            //对相同组ID的CommonAction分类
            if (actionDic.Count > 0)
            {
                int groupCount = 0;
                foreach (int groupID in actionDic.Keys)
                {
                    groupCount++;
                    List<CommonAction> ActionList = actionDic[groupID];
                    ActionList.Sort(new CommonActionComparer());
                    // A sentinel of -1 guarantees that the first action of each group is taken,
                    // unless its OrderNO is itself -1.
                    int tempOrder = -1;
                    foreach (CommonAction tempActionInner in ActionList)
                    {
                        if (tempOrder != tempActionInner.RightMenuItem.OrderNO)
                        {
                            tempOrder = tempActionInner.RightMenuItem.OrderNO;

                            //并将动态扩展菜单项加入菜单栏中
                            if (tempActionInner.RightMenuItem.ShowInMenu)
                            {
                                ToolStripButton gotoButton = new ToolStripButton();
                                // A fresh Guid gives each generated button a unique Name.
                                string gotoButtonName = System.Guid.NewGuid().ToString();
                                gotoButton.Name = gotoButtonName;
                                gotoButton.Text = tempActionInner.RightMenuItem.MenuItemText;
                                // The grid's RightMenu_Click handles the click and gets the action
                                // from the button's Tag.
                                gotoButton.Click += new EventHandler(cdgv.RightMenu_Click);
                                gotoButton.Tag = tempActionInner;
                                gotoButton.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                gotoButton.ImageScaling = ToolStripItemImageScaling.SizeToFit;

                                // Filtered buttons start disabled until the refresh thread
                                // evaluates them against a selected row.
                                if (tempActionInner.ActionFilter != null && tempActionInner.ActionFilter.Length > 0)
                                {
                                    gotoButton.Enabled = false;
                                    this.buttonList.Add(gotoButton);
                                }

                                // The style comparison is exact and case-sensitive; any other
                                // value keeps image-and-text display.
                                if (tempActionInner.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    gotoButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                }

                                menu.Items.Add(gotoButton);
                                // A configured icon is resolved through DTSTools.GetImagePath,
                                // with keys.ico from the Images folder under the startup path as
                                // the fallback. An image-only button without an icon also gets
                                // keys.ico, so it is not left blank.
                                if (tempActionInner.RightMenuItem.Icon != null && tempActionInner.RightMenuItem.Icon.Length > 0)
                                {
                                    gotoButton.Image = DTSTools.GetImagePath(tempActionInner.RightMenuItem.Icon);
                                    if (gotoButton.Image == null)
                                    {
                                        gotoButton.Image = Image.FromFile(Application.StartupPath + @"\Images\keys.ico");
                                    }
                                }
                                else if (tempActionInner.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    gotoButton.Image = Image.FromFile(Application.StartupPath + @"\Images\keys.ico");
                                }
                            }
                            //右键菜单
                            if (!cdgv.LayInformation.HideDropDownMenu)
                            {
                                ToolStripMenuItem gotoMenuItem = new ToolStripMenuItem();
                                gotoMenuItem.Text = tempActionInner.RightMenuItem.MenuItemText;
                                gotoMenuItem.Click += new EventHandler(cdgv.RightMenu_Click);
                                gotoMenuItem.Tag = tempActionInner;
                                tsddCustom.DropDownItems.Add(gotoMenuItem);
                            }
                        }
                    }
                    // groupCount reaches actionDic.Count only on the last group, so separators
                    // fall between groups and never after the last one. Three groups give two
                    // separators.
                    if (groupCount != actionDic.Count)
                    {
                        ToolStripSeparator buttonSeparator = new ToolStripSeparator();
                        tsddCustom.DropDownItems.Add(buttonSeparator);
                    }
                }

                // The refresh thread runs only when some button has a filter; it is a background
                // thread so it does not keep the process alive.
                if (buttonList.Count > 0)
                {
                    //启动刷新工具栏按钮状态线程
                    this.buttonThread = new Thread(new ThreadStart(RefreshEnabledOfButtonInMenuThread));
                    this.buttonThread.IsBackground = true;
                    this.buttonThread.Start();
                }
            }
            else
            {
                // The function drop-down is hidden when no table action has right-menu text.
                tsddCustom.Visible = false;
            }
        }
        #endregion

        #region 视图菜单
        /// <summary>
        /// Finds the grid context-menu item with a toggle caption and passes it as sender to the
        /// owning form's handler looked up by this window's guid. Nothing happens when no form
        /// instance is registered for that guid.
        /// </summary>
        private void MenuItemFillOrRevert_Click(object sender, EventArgs e)
        {
            foreach (ToolStripItem tsi in this.cdgv.rightMenu.Items)
            {
                if (tsi is ToolStripMenuItem)
                {
                    if ((tsi.Text == "全屏显示" || tsi.Text == "还原显示"))
                    {
                        if (BaseForm.GetDialogWorkSpace(guid).FormInstance != null)
                        {
                            BaseForm.GetDialogWorkSpace(guid).FormInstance.MenuItemFillOrRevert_Click(tsi, e);
                        }
                    }
                }
            }
        }

        #endregion

        #region 文件菜单
        private void menuItemTxt_Click(object sender, EventArgs e)
        {
            // The text-export dialog receives this panel and the window guid, and is shown
            // modeless, owned by the panel.
            ExportForm exportDialog = new ExportForm(this, this.guid);
            exportDialog.Show(this);
        }

        /// <summary>
        /// 添加导出为CSV文件的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportCSVFile_Click(object sender, EventArgs e)
        {
            this.ExportCSV();
        }

        /// <summary>
        /// Asks for a target path, defaulting to NewFile with the .csv filter selected.
        /// CheckFileExists is off, so a new name is accepted. Cancel exports nothing, and only the
        /// main grid is written.
        /// </summary>
        public void ExportCSV()
        {
            string filePathName = string.Empty;
            SaveFileDialog selectFileDialog = new SaveFileDialog();
            selectFileDialog.FileName = "NewFile";
            selectFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            selectFileDialog.FilterIndex = 1;
            selectFileDialog.RestoreDirectory = true;
            selectFileDialog.CheckFileExists = false;

            if (selectFileDialog.ShowDialog() == DialogResult.OK)
            {
                string localFileName = selectFileDialog.FileName;
                filePathName = localFileName;

                DTSTools.ExportToCsv(this.Cdgv, filePathName);
            }
        }
        private void menuItemExcel_Click(object sender, EventArgs e)
        {
            this.ExportExl();
        }

        /// <summary>
        /// Same dialog flow as ExportCSV with an .xls filter, except that the exporter receives the
        /// whole panel rather than the main grid.
        /// </summary>
        public void ExportExl()
        {
            string filePathName = string.Empty;
            SaveFileDialog selectFileDialog = new SaveFileDialog();
            selectFileDialog.FileName = "NewFile";
            selectFileDialog.Filter = "excel files (*.xls)|*.xls|All files (*.*)|*.*";
            selectFileDialog.FilterIndex = 1;
            selectFileDialog.RestoreDirectory = true;
            selectFileDialog.CheckFileExists = false;
            if (selectFileDialog.ShowDialog() == DialogResult.OK)
            {
                string localFileName = selectFileDialog.FileName;
                filePathName = localFileName;
                DTSTools.ExportToExcel(this, filePathName);
            }
        }

        private void menuItemPrint_Click(object sender, EventArgs e)
        {
            this.PrintTable();
        }

        public void PrintTable()
        {
            // Prints the panel using the table's default print title, which is empty when the
            // layout sets none.
            LuaFrameWork.SMGui.CustomerControls.PrintDGV.PrintDGV.Print_DataGridView(this, this.defaultPrintTitle);
        }
        #endregion

        #region 视图菜单
        private void menuItemSort_Click(object sender, EventArgs e)
        {
            // The sort dialog works directly on the main grid, while the show/hide dialog receives
            // the whole panel.
            CustomerSortDialog csd = new CustomerSortDialog(this.cdgv, this.guid);
            csd.Show(this);
        }

        private void menuItemHide_Click(object sender, EventArgs e)
        {
            CustomerShowHideDialog csd = new CustomerShowHideDialog(this, this.guid);
            csd.Show(this);
        }
        #endregion

        #region statisticsCDGV
        /// <summary>
        /// Horizontal scrolling of the main grid is copied to the statistics grid;
        /// statisticsCDGV_Scroll does the reverse. Vertical scrolling is not mirrored.
        /// </summary>
        private void cdgv_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                statisticsCDGV.HorizontalScrollingOffset = cdgv.HorizontalScrollingOffset;
            }
        }

        private void CustomerHorizontalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            InitSourceGrid();
        }

        private void CustomerVerticalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
            InitSourceGrid();
        }

        /// <summary>
        /// Clearing here keeps the statistics row from ever appearing selected.
        /// </summary>
        private void statisticsCDGV_SelectionChanged(object sender, EventArgs e)
        {
            statisticsCDGV.ClearSelection();
        }

        private void cdgv_RowHeadersWidthChanged(object sender, EventArgs e)
        {
            // Equal row-header widths keep the statistics columns starting at the same x as the
            // main grid columns.
            statisticsCDGV.RowHeadersWidth = cdgv.RowHeadersWidth;
        }

        private void cdgv_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Looks up the statistics column by the resized column's Name, so each main grid
            // column needs a same-named column in the statistics grid.
            statisticsCDGV.Columns[e.Column.Name].Width = e.Column.Width;
        }

        private void statisticsCDGV_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                cdgv.HorizontalScrollingOffset = statisticsCDGV.HorizontalScrollingOffset;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing until the filler panel exists. The vertical-bar handler is attached before
        /// the filler is created, so this guard covers events raised during construction.
        /// </summary>
        private void InitSourceGrid()
        {
            if (this.cdgv != null && bottomScrollPanel != null)
            {
                if (!this.cdgv.CustomerVerticalScrollBar.Visible)
                {
                    bottomScrollPanel.Visible = false;
                }
                else
                {
                    bottomScrollPanel.Visible = true;
                }
            }
        }

        #region 位置属性
        /// <summary>
        /// 位置属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuItemGui_Click(object sender, EventArgs e)
        {
            // The position/size dialog receives this panel and is shown modeless.
            ChangePositionOrSize dialog = new ChangePositionOrSize(this);
            dialog.Show(this);
        }
        #endregion

        private string layName = string.Empty;
        public string LayName
        {
            get { return layName; }
            set { layName = value; }
        }

        private System.Drawing.Font drawTxtFont;
        public System.Drawing.Font DrawTxtFont
        {
            get { return drawTxtFont; }
            set { drawTxtFont = value; }
        }
        private System.Drawing.Color drawTxtColor = System.Drawing.Color.Empty;
        public System.Drawing.Color DrawTxtColor
        {
            get { return drawTxtColor; }
            set { drawTxtColor = value; }
        }
        /// <summary>
        /// Draws the lay name at the left padding, vertically centred in the top padding, then
        /// draws the frame. For example, a top padding of 30 with a font height of 18 gives y = 6.
        /// If the font is taller than the padding, drawY is negative and the text is skipped. A
        /// null font falls back to the panel font.
        /// </summary>
        private void CDGVLayPanel_Paint(object sender, PaintEventArgs e)
        {
            System.Drawing.Graphics g = e.Graphics;
            string drawTxt = this.LayName != null ? this.LayName : string.Empty;
            System.Drawing.Font drawFont = this.DrawTxtFont != null ? this.DrawTxtFont : this.Font;
            System.Drawing.Color drawColor = this.DrawTxtColor;
            int drawY = (this.Padding.Top - drawFont.Height) / 2;

            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(drawColor);
            if (drawY >= 0)
            {
                g.DrawString(drawTxt, drawFont, drawBrush, new System.Drawing.Point(this.Padding.Left, drawY));
            }

            drawBrush.Dispose();

            DataGridViewBorderOuter(e);
        }

        /// <summary>
        /// Draws five concentric one-pixel frames. The innermost uses the grid's bounds, and each
        /// following frame grows by 1 px on every side, so the outermost reaches 4 px beyond the
        /// grid. ControlPaint.DrawBorder takes colours in the order left, top, right, bottom, so
        /// each ring's left/top pair differs from its right/bottom pair.
        /// </summary>
        private void DataGridViewBorderOuter(PaintEventArgs e)
        {
            Rectangle rect1 = new Rectangle(cdgv.Left, cdgv.Top, cdgv.Width, cdgv.Height);

            Rectangle rect2 = new Rectangle(rect1.X, rect1.Y, rect1.Width, rect1.Height);
            Rectangle rect3 = new Rectangle(rect2.X - 1, rect2.Y - 1, rect2.Width + 2, rect2.Height + 2);
            Rectangle rect4 = new Rectangle(rect3.X - 1, rect3.Y - 1, rect3.Width + 2, rect3.Height + 2);
            Rectangle rect5 = new Rectangle(rect4.X - 1, rect4.Y - 1, rect4.Width + 2, rect4.Height + 2);
            Rectangle rect6 = new Rectangle(rect5.X - 1, rect5.Y - 1, rect5.Width + 2, rect5.Height + 2);

            Color rc1 = Color.FromArgb(255, 255, 255);

            Color abc = Color.FromArgb(236, 236, 236);

            Color def = Color.FromArgb(245, 245, 245);

            Color defg = Color.FromArgb(187, 187, 187);

            Color uvwx = Color.FromArgb(140, 140, 140);

            ButtonBorderStyle bs = ButtonBorderStyle.Solid;

            ControlPaint.DrawBorder(e.Graphics, rect6, rc1, 1, bs, abc, 1, bs, uvwx, 1, bs, uvwx, 1, bs);
            ControlPaint.DrawBorder(e.Graphics, rect5, abc, 1, ButtonBorderStyle.Solid, rc1, 1, ButtonBorderStyle.Solid, defg, 1, ButtonBorderStyle.Solid, defg, 1, ButtonBorderStyle.Solid);
            ControlPaint.DrawBorder(e.Graphics, rect4, def, 1, ButtonBorderStyle.Solid, def, 1, ButtonBorderStyle.Solid, def, 1, ButtonBorderStyle.Solid, def, 1, ButtonBorderStyle.Solid);
            ControlPaint.DrawBorder(e.Graphics, rect3, defg, 1, ButtonBorderStyle.Solid, defg, 1, ButtonBorderStyle.Solid, abc, 1, ButtonBorderStyle.Solid, abc, 1, ButtonBorderStyle.Solid);
            ControlPaint.DrawBorder(e.Graphics, rect2, uvwx, 1, ButtonBorderStyle.Solid, uvwx, 1, ButtonBorderStyle.Solid, rc1, 1, ButtonBorderStyle.Solid, rc1, 1, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// A right click on the panel outside the grid shows the grid's context menu with
        /// everything hidden except the two toggle captions and the position item, placed at the
        /// cursor in panel coordinates.
        /// </summary>
        private void CDGVLayPanel_MouseClick(object sender, MouseEventArgs e)
        {
            MouseButtons mouseButton = e.Button;
            if (mouseButton == MouseButtons.Right)
            {
                foreach (ToolStripItem tsi in this.cdgv.rightMenu.Items)
                {
                    if (!tsi.Text.Equals("全屏显示") && !tsi.Text.Equals("还原显示") && !tsi.Text.Equals("位置属性"))
                    {
                        tsi.Visible = false;
                    }
                }
                this.cdgv.rightMenu.Show(this, this.PointToClient(Control.MousePosition));
            }
        }

        private void CDGVLayPanel_Resize(object sender, EventArgs e)
        {
            // Left and top padding are kept, while right and bottom are recomputed from the
            // percentages with integer division. For example, width 333 at 10 % gives 33.
            this.Padding = new Padding(this.Padding.Left, this.Padding.Top, (this.Width * paddingRightPec) / 100, (this.Height * paddingBottomPec) / 100);

            // A "3D" grid is not docked, so its 5 px inset has to be reapplied on every resize.
            if (m_cdgvDrawMode == "3D")
            {
                cdgv.Left = 5;
                cdgv.Top = 5;
                cdgv.Width = this.Width - 10;
                cdgv.Height = this.Height - 10;
            }
        }

        public int GetLayID()
        {
            return this.layID;
        }
        public DataGridViewSelectedRowCollection GetCDGVSelectRows()
        {
            return cdgv.SelectedRows;
        }

        public DataGridViewColumnCollection GetCDGVColumns()
        {
            return cdgv.Columns;
        }

        public void RefreshTableByParameter(Dictionary<string, string> parameter)
        {
            // Forwards the parameter dictionary to the main grid's refresh unchanged.
            cdgv.RefreshTableByParmars(parameter);
        }

        public void AddRefreshGraph(RefreshOtherGraph refreshGraphEvent)
        {
            cdgv.AddRefreshGraph(refreshGraphEvent);
        }

        public void AddRefreshTable(RefreshOtherTable refreshOtherTable)
        {
            cdgv.AddRefreshTable(refreshOtherTable);
        }

        /// <summary>
        /// 添加过滤器
        /// </summary>
        /// <param name="filterStr">过滤表达式</param>
        /// <param name="component">添加进来的构件实例</param>
        public void AddFilterData(string filterStr, Control component)
        {
            // Keeps one filter per component, compared by reference. An existing entry has its
            // expression replaced in place; otherwise a new entry is appended. Either way the grid
            // reapplies its whole filter list.
            foreach (FilterInfo filter in this.cdgv.FilterList)
            {
                if (filter.Component == component)
                {
                    filter.RowFilter = filterStr;
                    //set
                    this.cdgv.SetTableDataByFilter();
                    return;
                }
            }
            //new add
            FilterInfo nFilter = new FilterInfo(filterStr, component);
            this.cdgv.FilterList.Add(nFilter);
            this.cdgv.SetTableDataByFilter();
        }

        /// <summary>
        /// 删除一个过滤器
        /// </summary>
        /// <param name="filterStr"></param>
        /// <param name="component"></param>
        public void DeleteFilterData(string filterStr, object component)
        {
            // Marks entries owned by the component, plus component-less entries whose expression
            // equals filterStr; for component-owned entries the expression is not compared.
            // Entries are collected first and removed afterwards, so the list is not changed while
            // it is being enumerated. The filter is reapplied even if nothing matched.
            List<FilterInfo> remainFiler = new List<FilterInfo>();
            foreach (FilterInfo filter in this.cdgv.FilterList)
            {
                if (filter.Component == component)
                {
                    remainFiler.Add(filter);
                }
                else if (filter.Component == null && filter.RowFilter == filterStr)
                {
                    remainFiler.Add(filter);
                }
            }
            foreach (FilterInfo filter in remainFiler)
            {
                this.cdgv.FilterList.Remove(filter);
            }
            this.cdgv.SetTableDataByFilter();
        }

        /// <summary>
        /// 添加高亮
        /// </summary>
        /// <param name="filterStr">过滤表达式</param>
        /// <param name="component">添加进来的构件实例</param>
        public void AddHighLight(string filterStr, Control component)
        {
            // Same one-entry-per-component rule as AddFilterData, applied to the highlight list
            // and followed by a highlight refresh.
            foreach (FilterInfo filter in this.cdgv.HighLightList)
            {
                if (filter.Component == component)
                {
                    filter.RowFilter = filterStr;
                    //set
                    this.cdgv.SetTableDataByHighLight();
                    return;
                }
            }
            //new add
            FilterInfo nFilter = new FilterInfo(filterStr, component);
            this.cdgv.HighLightList.Add(nFilter);
            this.cdgv.SetTableDataByHighLight();
        }

        /// <summary>
        /// Releases the grid, the stored menu items and the function drop-down, then aborts the
        /// refresh thread, logging any exception from the abort. The finally block still disposes
        /// the components container and the base panel if anything earlier throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (cdgv != null)
                    cdgv.Dispose();

                if (menuItemGui != null)
                    menuItemGui.Dispose();

                if (MenuItemFillOrRevert != null)
                    MenuItemFillOrRevert.Dispose();

                if (this.tsddCustom != null)
                    this.tsddCustom.Dispose();

                //terminiate the thread
                if (buttonThread != null)
                {
                    try
                    {
                        buttonThread.Abort();
                    }
                    catch (Exception ex)
                    {
                        log.Debug(ex.Message);
                    }
                }
            }
            finally
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// 初始化Component
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // CDGVLayPanel
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CDGVLayPanel_MouseClick);
            this.Resize += new System.EventHandler(this.CDGVLayPanel_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CDGVLayPanel_Paint);
            this.ResumeLayout(false);
        }
    }
}
