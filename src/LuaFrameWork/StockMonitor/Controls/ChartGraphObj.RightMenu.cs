/*
 * Builds the chart's right-click menu and its optional menu bar from the actions configured on
 * each stock's layer. When the same combination of layers has a cached item set, it reuses that
 * set instead. It also adds fixed entries for table display, position properties, full screen,
 * trading indicators and line-drawing tools. Each item's Tag carries the CommonAction or
 * PaintLineType that its shared click handler reads. The same partial class saves the chart as an
 * image, runs a Lua function in the chart's workspace, and replays a CSV file of order rows as
 * local event messages for the current panel. It also rewrites each panel's title fields from the
 * record under the crosshair or the last visible record.
 */
using DonetStock;
using LuaFrameWork;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui;
using LuaFrameWork.SMGui.Common;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace StockMonitor.Controls
{
    public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
    {

        #region 右键菜单中增加项  可扩展
        /// <summary>
        /// 初始化右键菜单中增加项 工具条中也增加同样项
        /// </summary>
        public void InitRightMenuItem()
        {
            //获取缓存key值
            string key = "";
            // The cache key joins every stock's LayID with a trailing semicolon, in dictionary
            // enumeration order. For example, layers "A" and "B" give "A;B;". The same layers seen
            // in another order give a different key.
            foreach (Stock stock in dicStock.Values)
            {
                key = key + stock.Lay.LayID + ";";
            }
            // On a cache hit, the stored items are put back on the menu bar and the context menu
            // as they are, and no new items are built.
            if (menuCacheDt.ContainsKey(key))                
            {
                //设置菜单栏
                MenuCache mc = menuCacheDt[key];
                if (mc.MenuBarCache != null)
                {
                    // MenuBarCache is added to menuBar without checking menuBar, so a non-null bar
                    // cache is expected only when a menu bar exists.
                    foreach (ToolStripItem toolStripItem in mc.MenuBarCache)
                    {
                        menuBar.Items.Add(toolStripItem);
                    }
                }
                //设置右键菜单
                if (mc.RightMenuCache != null)
                {
                    foreach (ToolStripItem toolStripItem in mc.RightMenuCache)
                    {
                        cms.Items.Add(toolStripItem);
                    }
                }
                // Returns at once, because the cached items stand for the whole menu of this layer
                // combination; none of the building steps below run on this path.
                return;
            }
            // Both flags start true, and any single stock whose graph turns a feature off turns it
            // off for the whole combined menu (see the checks after the action loop).
            bool showIndicator = true;//是否显示交易指标功能
            bool showPaintLine = true;//是否显示画线工具功能

            // These drop-downs stay null unless a menu bar exists and hideDropDownMenu is false.
            // Every later use of them sits behind the same condition, plus hasKLine/showIndicator
            // for the formula menu and showPaintLine for the tool menu.
            ToolStripDropDownButton tsddView = null;//菜单-视图
            ToolStripDropDownButton tsddFormula = null;//菜单-公式
            ToolStripDropDownButton tsddTool = null;//菜单-工具
            if (menuBar != null && !hideDropDownMenu)
            {

                // The "view" drop-down is added first, so it sits to the left of the formula, tool
                // and custom drop-downs added later.
                tsddView = new ToolStripDropDownButton("视图");
                tsddView.Name = "tsddView";
                menuBar.Items.Add(tsddView);
                tsddView.DropDownOpening += new EventHandler(tsddView_DropDownOpening);
            }

            // listCustom collects menu-bar copies of the action items, and listToolCustom collects
            // toolbar buttons for actions marked ShowInMenu. Both are attached to menuBar only
            // after every stock has been walked.
            List<ToolStripMenuItem> listCustom = new List<ToolStripMenuItem>();
            List<ToolStripButton> listToolCustom = new List<ToolStripButton>();

            #region 遍历所有菜单

            foreach (Stock stock in dicStock.Values)
            {

                // Each action can yield up to three items: a context-menu item, a menu-bar copy
                // and a toolbar button. All three share the same CommonAction in Tag and the same
                // click handler, so the handler finds the action through the sender's Tag.
                foreach (CommonAction commonAction in stock.Lay.Graph.GraphAction)
                {
                    // The try is per action, so an action that throws while its items are built is
                    // logged and skipped, and the loop goes on with the next action.
                    try
                    {
                        // A non-empty ReceiverObject is matched against three names below; any
                        // other name adds no item at all. A missing receiver, or an empty
                        // ReceiverObject, falls to the else branch, which wires
                        // tsiRightMenu_Click.
                        if (commonAction.ActionReceiver != null && commonAction.ActionReceiver.ReceiverObject != null&&commonAction.ActionReceiver.ReceiverObject.Length>0)
                        {
                            // Only interval-switching actions get tsiChangeInterval_Click, and at
                            // most one of them ever reaches the menus (see the scan below).
                            if (commonAction.ActionReceiver.ReceiverObject == "ChangeInterval")//切换周期
                            {
                                if (commonAction.RightMenuItem != null)
                                {
                                    //判断右键菜单上是否有相同的元素（用于查看相同的左右切换周期）如果有则不加入菜单中
                                    bool hasElement = true;
                                    // Scans the items already in the context menu for one tagged
                                    // with a ChangeInterval action. If such an item exists from
                                    // any stock or earlier action, hasElement turns false and this
                                    // action adds nothing, not even menu-bar or toolbar copies.
                                    foreach (ToolStripItem ts in cms.Items)
                                    {
                                        ToolStripMenuItem toolStripMenuItem = ts as ToolStripMenuItem;
                                        if (toolStripMenuItem != null && toolStripMenuItem.Tag != null
                                            && toolStripMenuItem.Tag is CommonAction)
                                        {
                                            CommonAction cA = toolStripMenuItem.Tag as CommonAction;
                                            if (cA.ActionReceiver != null && cA.ActionReceiver.ReceiverObject == "ChangeInterval")
                                            {
                                                hasElement = false;
                                                break;
                                            }
                                        }
                                    }
                                    if (hasElement)
                                    {
                                        // The menu item is created even if RightMenuItem.Name is
                                        // empty; Name is set only when text is present, so lookups
                                        // by name find only configured items.
                                        ToolStripItem toolStripItem = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                        toolStripItem.Tag = commonAction;
                                        if (commonAction.RightMenuItem.Name != null && commonAction.RightMenuItem.Name.Length > 0)
                                        {
                                            toolStripItem.Name = commonAction.RightMenuItem.Name;
                                        }
                                        toolStripItem.Click += new System.EventHandler(tsiChangeInterval_Click);
                                        cms.Items.Add(toolStripItem);
                                        if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                        {
                                            // DTSTools.GetImagePath turns the configured icon
                                            // string into an Image; the context-menu item simply
                                            // keeps no image if that yields null.
                                            toolStripItem.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                        }
                                        if (menuBar != null)
                                        {
                                            // A separate instance is needed for the menu bar,
                                            // because a WinForms ToolStripItem can belong to only
                                            // one owner, and adding the same item to a second
                                            // collection would remove it from the context menu.
                                            ToolStripMenuItem tsiP = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                            tsiP.Tag = commonAction;
                                            tsiP.Click += new System.EventHandler(tsiChangeInterval_Click);
                                            listCustom.Add(tsiP);
                                            if (commonAction.RightMenuItem.ShowInMenu)
                                            {
                                                ToolStripButton tsbtP = new ToolStripButton();

                                                tsbtP.Text = commonAction.RightMenuItem.MenuItemText;

                                                tsbtP.Click += new System.EventHandler(tsiChangeInterval_Click);

                                                tsbtP.Tag = commonAction;
                                                // Buttons default to image-and-text, scaled to fit;
                                                // the text "IMAGE" in DisplayStyle switches the
                                                // button to image only.
                                                tsbtP.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                                tsbtP.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                                if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                                {
                                                    tsbtP.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                                }
                                                if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                                {
                                                    // If the configured icon does not load, the button
                                                    // falls back to keys.ico in the Images folder under
                                                    // the startup path, so it is never left without a
                                                    // picture.
                                                    tsbtP.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                                    if (tsbtP.Image == null)
                                                    {
                                                        tsbtP.Image = Image.FromFile(
                                                          Application.StartupPath + "\\Images\\keys.ico");
                                                    }
                                                }
                                                else if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                                {
                                                    // An image-only button with no configured icon also
                                                    // gets keys.ico, otherwise it would show nothing
                                                    // clickable.
                                                    tsbtP.Image = Image.FromFile(
                                                              Application.StartupPath + "\\Images\\keys.ico");
                                                }

                                                listToolCustom.Add(tsbtP);
                                            }
                                        }
                                    }
                                }


                            }
                            else if (commonAction.ActionReceiver.ReceiverObject.StartsWith("InEvent."))                  //SSBroker局部接收事件
                            {
                                // Unlike the ChangeInterval branch, RightMenuItem is read here
                                // without a null check. If it is null, the exception is caught
                                // below, logged, and no item is added for this action.
                                ToolStripItem toolStripItem = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                cms.Items.Add(toolStripItem);
                                toolStripItem.Tag = commonAction;
                                // InEvent actions are routed to tsiNormal_Click, and the same
                                // handler is wired on the menu-bar copy and the toolbar button.
                                toolStripItem.Click += new System.EventHandler(tsiNormal_Click);
                                if (commonAction.RightMenuItem.Name != null && commonAction.RightMenuItem.Name.Length > 0)
                                {
                                    toolStripItem.Name = commonAction.RightMenuItem.Name;
                                }
                                if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                {
                                    toolStripItem.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                }
                                if (menuBar != null)
                                {
                                    ToolStripMenuItem tsiP = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                    tsiP.Tag = commonAction;
                                    tsiP.Click += new System.EventHandler(tsiNormal_Click);
                                    listCustom.Add(tsiP);
                                    if (commonAction.RightMenuItem.ShowInMenu)
                                    {
                                        ToolStripButton tsbtP = new ToolStripButton();
                                        tsbtP.Text = commonAction.RightMenuItem.MenuItemText;

                                        tsbtP.Click += new System.EventHandler(tsiNormal_Click);
                                        tsbtP.Tag = commonAction;
                                        tsbtP.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                        tsbtP.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                        if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                        {
                                            tsbtP.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                        }
                                        if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                        {
                                            tsbtP.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                            if (tsbtP.Image == null)                //格式不对，按照图片方式读取
                                            {
                                                tsbtP.Image = Image.FromFile(
                                                          Application.StartupPath + "\\Images\\keys.ico");
                                            }
                                        }
                                        else if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                        {
                                            tsbtP.Image = Image.FromFile(
                                                          Application.StartupPath + "\\Images\\keys.ico");
                                        }
                                        listToolCustom.Add(tsbtP);
                                    }
                                }

                            }
                            else if (commonAction.ActionReceiver.ReceiverObject.StartsWith("ImportStatements"))                  //导入报单
                            {
                                // StartsWith means any ReceiverObject beginning with
                                // "ImportStatements" lands here and is wired to
                                // tsmiImportStatements_Click. Unlike the context-menu item, the
                                // menu-bar copy gets no Name.
                                ToolStripItem toolStripItem = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                toolStripItem.Tag = commonAction;
                                cms.Items.Add(toolStripItem);
                                toolStripItem.Click += new System.EventHandler(tsmiImportStatements_Click);
                                if (commonAction.RightMenuItem.Name != null && commonAction.RightMenuItem.Name.Length > 0)
                                {
                                    toolStripItem.Name = commonAction.RightMenuItem.Name;
                                }
                                //设置图片
                                if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                {
                                    toolStripItem.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                }
                                //工具条中增加
                                if (menuBar != null)
                                {
                                    ToolStripMenuItem tsiP = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                    tsiP.Tag = commonAction;
                                    tsiP.Click += new System.EventHandler(tsmiImportStatements_Click);
                                    listCustom.Add(tsiP);
                                    if (commonAction.RightMenuItem.ShowInMenu)
                                    {
                                        ToolStripButton tsbtP = new ToolStripButton();
                                        tsbtP.Tag = commonAction;
                                        tsbtP.Text = commonAction.RightMenuItem.MenuItemText;
                                        tsbtP.Click += new System.EventHandler(tsmiImportStatements_Click);
                                        tsbtP.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                        tsbtP.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                        if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                        {
                                            tsbtP.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                        }
                                        if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                        {
                                            tsbtP.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                            if (tsbtP.Image == null)
                                            {
                                                tsbtP.Image = Image.FromFile(
                                                          Application.StartupPath + "\\Images\\keys.ico");
                                            }
                                        }
                                        else if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                        {
                                            tsbtP.Image = Image.FromFile(
                                                          Application.StartupPath + "\\Images\\keys.ico");
                                        }
                                        listToolCustom.Add(tsbtP);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Actions with no usable receiver are still shown, using the
                            // RightMenuItem text, and routed to tsiRightMenu_Click. RightMenuItem
                            // must therefore be present here as well, or the action is logged and
                            // skipped.
                            ToolStripItem toolStripItem = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                            cms.Items.Add(toolStripItem);
                            toolStripItem.Tag = commonAction;
                            toolStripItem.Click += new System.EventHandler(tsiRightMenu_Click);
                            if (commonAction.RightMenuItem.Name != null && commonAction.RightMenuItem.Name.Length > 0)
                            {
                                toolStripItem.Name = commonAction.RightMenuItem.Name;
                            }
                            if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                            {
                                toolStripItem.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                            }
                            //工具条中增加
                            if (menuBar != null)
                            {
                                // This copy and the button below repeat the icon fallback rules of
                                // the other branches: keys.ico when the icon fails to load, or
                                // when the style is image-only without an icon.
                                ToolStripMenuItem tsiN = new ToolStripMenuItem(commonAction.RightMenuItem.MenuItemText);
                                tsiN.Tag = commonAction;
                                tsiN.Click += new System.EventHandler(tsiRightMenu_Click);
                                listCustom.Add(tsiN);
                                if (commonAction.RightMenuItem.ShowInMenu)
                                {
                                    ToolStripButton tsbtN = new ToolStripButton();
                                    tsbtN.Text = commonAction.RightMenuItem.MenuItemText;
                                    tsbtN.Tag = commonAction;
                                    tsbtN.Click += new System.EventHandler(tsiRightMenu_Click);
                                    tsbtN.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                    tsbtN.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                    if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                    {
                                        tsbtN.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                    }
                                    if (commonAction.RightMenuItem.Icon != null && commonAction.RightMenuItem.Icon.Length > 0)
                                    {
                                        tsbtN.Image = DTSTools.GetImagePath(commonAction.RightMenuItem.Icon);
                                        if (tsbtN.Image == null)
                                        {
                                            tsbtN.Image = Image.FromFile(
                                                        Application.StartupPath + "\\Images\\keys.ico");
                                        }
                                    }
                                    else if (commonAction.RightMenuItem.DisplayStyle == "IMAGE")
                                    {
                                        tsbtN.Image = Image.FromFile(
                                                    Application.StartupPath + "\\Images\\keys.ico");

                                    }
                                    listToolCustom.Add(tsbtN);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The log entry names this class's runtime type and the method, so
                        // failures from derived types are told apart.
                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "InitRightMenuItem", ex);
                    }
                }
                // These checks run once per stock after all its actions, clearing the shared flags
                // described above.
                if (!stock.Lay.Graph.ShowIndicator)
                {
                    showIndicator = false;
                }
                if (!stock.Lay.Graph.ShowPaintLine)
                {
                    showPaintLine = false;
                }

            }

            #endregion

            #region 初始化公式和画线工具

            // The fixed entries come after all action items, in this order: table display,
            // position properties, optional full screen, indicator items, the line tool submenu,
            // line settings, and the delete entries. tsmiTable is kept in a field so that other
            // members of the class can reach it.
            tsmiTable = new ToolStripMenuItem("表格显示");
            cms.Items.Add(tsmiTable);
            tsmiTable.Click += new System.EventHandler(tsmiTable_Click);
            ToolStripItem tsiPosProperty = new ToolStripMenuItem();
            tsiPosProperty.Text = "位置属性";
            cms.Items.Add(tsiPosProperty);
            tsiPosProperty.Click += new System.EventHandler(menuItemGui_Click);


            //增加全屏显示或还原功能
            if (fullScreenMenu != null)
            {
                // fullScreenMenu is supplied elsewhere and added as is. The menu bar gets its own
                // MenuItemFillOrRevert instead of reusing it, because an item can have only one
                // owner.
                cms.Items.Add(fullScreenMenu);
            }

            // Indicator entries need a K-line chart (hasKLine) and no stock with ShowIndicator
            // off; without both, neither the context menu nor the formula drop-down gets them.
            if (hasKLine)            //增加公式功能
            {
                if (showIndicator)
                {
                    string idgTip = "添加交易指标";
                    ToolStripItem tsiI = new ToolStripMenuItem(idgTip);

                    cms.Items.Add(tsiI);
                    tsiI.Click += new System.EventHandler(tsmiIndicator_Click);

                    //菜单中增加“公式”菜单
                    if (menuBar != null && !hideDropDownMenu)
                    {
                        // tsddFormula is created only on this path, which is why the later edit
                        // and delete entries for the formula menu repeat the hasKLine and
                        // showIndicator checks before using it.
                        tsddFormula = new ToolStripDropDownButton("公式");
                        tsddFormula.Name = "tsddFormula";
                        menuBar.Items.Add(tsddFormula);
                        tsddFormula.DropDownOpening += new EventHandler(tsddFormula_DropDownOpening);

                        ToolStripMenuItem tsmi = new ToolStripMenuItem(idgTip);
                        tsddFormula.DropDownItems.Add(tsmi);
                        tsmi.Click += new System.EventHandler(tsmiIndicator_Click);

                    }
                }

                // Edit and delete are kept in the fields tsmiUpdate and tsmiDelete, unlike the add
                // entry, so other code can reach them after the menu is built.
                if (showIndicator)
                {
                    //编辑指标
                    tsmiUpdate = new ToolStripMenuItem("编辑交易指标");
                    cms.Items.Add(tsmiUpdate);
                    tsmiUpdate.Click += new System.EventHandler(tsmiUpdate_Click);

                    tsmiDelete = new ToolStripMenuItem("删除交易指标");
                    cms.Items.Add(tsmiDelete);
                    tsmiDelete.Click += new System.EventHandler(tsmiDelete_Click);
                }

            }


            // The line-tool drop-down is created before the submenu below, because tsmiPaintLine
            // is added to it.
            if (showPaintLine)
            {
                if (menuBar != null && !hideDropDownMenu)
                {
                    tsddTool = new ToolStripDropDownButton("工具");
                    tsddTool.Name = "tsddTool";
                    menuBar.Items.Add(tsddTool);
                    tsddTool.DropDownOpening += new EventHandler(tsddTool_DropDownOpening);
                }

                tsmiLineStudy = new ToolStripMenuItem("画线工具");
                cms.Items.Add(tsmiLineStudy);               //在右键菜单中增加画线工具
                ToolStripMenuItem tsmiPaintLine = null;
                if (menuBar != null && !hideDropDownMenu)
                {
                    tsmiPaintLine = new ToolStripMenuItem("画线工具");
                    // tsddTool is non-null here because it was created under the same
                    // menuBar/hideDropDownMenu condition inside the same showPaintLine block.
                    tsddTool.DropDownItems.Add(tsmiPaintLine);              //在工具条中增加画线工具
                }
                // Every PaintLineType name is parsed back to its value, and a sample line is
                // created only to read its Chinese display name (PlName_zh).
                string[] enumStringList = Enum.GetNames(typeof(PaintLineType));
                foreach (string enumString in enumStringList)
                {
                    PaintLineType pType = (PaintLineType)Enum.Parse(typeof(PaintLineType), enumString);
                    PaintLineBase pLine = CreatePaintLine(pType);
                    // Types for which CreatePaintLine returns null get no menu entry. Each entry
                    // stores its PaintLineType in Tag, so tsmiL_Click knows which line to start
                    // drawing.
                    if (pLine != null)
                    {
                        ToolStripMenuItem tsmi = new ToolStripMenuItem(pLine.PlName_zh);
                        tsmiLineStudy.DropDownItems.Add(tsmi);                              //右键菜单
                        tsmi.Tag = pType;
                        tsmi.Click += new System.EventHandler(tsmiL_Click);
                        //工具菜单
                        if (tsmiPaintLine != null)
                        {
                            ToolStripMenuItem tsmiT = new ToolStripMenuItem(pLine.PlName_zh);
                            tsmiPaintLine.DropDownItems.Add(tsmiT);
                            tsmiT.Tag = pType;
                            tsmiT.Click += new System.EventHandler(tsmiL_Click);
                        }
                    }
                }
            }
            // Line settings are added whether or not drawing tools are shown, since tsmiSet_Click
            // is not tied to showPaintLine.
            ToolStripMenuItem tsiPenSet = new ToolStripMenuItem("线条设置");
            cms.Items.Add(tsiPenSet);
            tsiPenSet.Click += new System.EventHandler(tsmiSet_Click);



            if (showPaintLine)
            {
                // The delete-all entry is local, while the delete-selected entry is kept in the
                // tsmiDeletePaintLine field so other code can reach it.
                ToolStripMenuItem tsmiDeleteAllPaintLine = new ToolStripMenuItem("删除全部画线工具");
                cms.Items.Add(tsmiDeleteAllPaintLine);
                tsmiDeleteAllPaintLine.Click += new System.EventHandler(tsmiDeleteAllPaintLine_Click);

                tsmiDeletePaintLine = new ToolStripMenuItem("删除选中画线工具");
                cms.Items.Add(tsmiDeletePaintLine);
                tsmiDeletePaintLine.Click += new System.EventHandler(tsmiDeletePaintLine_Click);
            }
            // The opening handler is hooked here, after all items exist, so it can act on the
            // finished menu when it opens.
            cms.Opening += new System.ComponentModel.CancelEventHandler(cms_Opening);
            if (menuBar != null)
            {
                // When hideDropDownMenu is true, only the toolbar buttons at the end reach the
                // menu bar; the view, formula, tool and custom drop-downs are all skipped.
                if (!hideDropDownMenu)
                {
                    //设置菜单
                    ToolStripMenuItem tsddLine = new ToolStripMenuItem("线条设置");
                    // tsddView is non-null here because it was created at the top under the same
                    // menuBar/hideDropDownMenu condition.
                    tsddView.DropDownItems.Add(tsddLine);
                    tsddLine.Click += new System.EventHandler(tsmiSet_Click);
                    //表格显示
                    tsmiTableInMenu = new ToolStripMenuItem("表格显示");
                    tsmiTableInMenu.Click += new System.EventHandler(tsmiTable_Click);
                    tsddView.DropDownItems.Add(tsmiTableInMenu);

                    ToolStripItem tsiThirdView = new ToolStripMenuItem();
                    tsiThirdView.Text = "位置属性";
                    tsddView.DropDownItems.Add(tsiThirdView);
                    tsiThirdView.Click += new System.EventHandler(menuItemGui_Click);

                    if (fullScreenMenu != null)
                    {
                        // The menu bar's full-screen item is created only when the context menu
                        // has one. It is kept in the MenuItemFillOrRevert field, starting with the
                        // text "全屏显示".
                        MenuItemFillOrRevert = new ToolStripMenuItem();
                        MenuItemFillOrRevert.Name = "MenuItemFillOrRevert";
                        MenuItemFillOrRevert.Text = "全屏显示";
                        MenuItemFillOrRevert.Click += new System.EventHandler(MenuItemFillOrRevert_Click);
                        tsddView.DropDownItems.Add(MenuItemFillOrRevert);
                    }

                    if (showPaintLine)
                    {
                        ToolStripMenuItem tsmiDeleteAllPaintLineInMenu = new ToolStripMenuItem("删除全部画线工具");
                        tsmiDeleteAllPaintLineInMenu.Name = "tsmiDeleteAllPaintLineInMenu";
                        tsddTool.DropDownItems.Add(tsmiDeleteAllPaintLineInMenu);
                        tsmiDeleteAllPaintLineInMenu.Click += new System.EventHandler(tsmiDeleteAllPaintLine_Click);

                        ToolStripMenuItem tsmiDeletePaintLineInMenu = new ToolStripMenuItem("删除选中画线工具");
                        tsmiDeletePaintLineInMenu.Name = "tsmiDeletePaintLineInMenu";
                        tsddTool.DropDownItems.Add(tsmiDeletePaintLineInMenu);
                        tsmiDeletePaintLineInMenu.Click += new System.EventHandler(tsmiDeletePaintLine_Click);
                    }
                    if (hasKLine)               //公式
                    {
                        if (showIndicator)
                        {
                            //编辑指标
                            ToolStripMenuItem tsmiUpdateInMenu = new ToolStripMenuItem("编辑指标");
                            tsmiUpdateInMenu.Name = "tsmiUpdateInMenu";
                            // These menu-bar entries reuse the context menu's click handlers, so
                            // both paths edit or delete indicators the same way.
                            tsddFormula.DropDownItems.Add(tsmiUpdateInMenu);
                            tsmiUpdateInMenu.Click += new System.EventHandler(tsmiUpdate_Click);
                            ToolStripMenuItem tsmiDeleteInMenu = new ToolStripMenuItem("删除指标");
                            tsmiDeleteInMenu.Name = "tsmiDeleteInMenu";
                            tsddFormula.DropDownItems.Add(tsmiDeleteInMenu);
                            tsmiDeleteInMenu.Click += new System.EventHandler(tsmiDelete_Click);
                        }
                    }
                    //自定义的菜单
                    if (listCustom.Count > 0)
                    {
                        // The "功能" drop-down appears only when at least one action produced a
                        // menu-bar copy. Its items keep the order in which stocks and actions were
                        // walked.
                        ToolStripDropDownButton tsddCustom = new ToolStripDropDownButton("功能");
                        tsddCustom.Name = "tsddCustom";
                        menuBar.Items.Add(tsddCustom);
                        foreach (ToolStripMenuItem tsitem in listCustom)
                        {
                            tsddCustom.DropDownItems.Add(tsitem);
                        }
                    }
                }
                //工具栏                   
                foreach (ToolStripButton ts in listToolCustom)
                {
                    // Toolbar buttons go straight onto the bar, after all drop-downs, and they are
                    // added even when hideDropDownMenu is true.
                    menuBar.Items.Add(ts);
                }
            }
            #endregion


        }

        #endregion

        #region 导出图片
        /// <summary>
        /// 获取当前图表界面的图片，保存到指定路径
        /// </summary>
        /// <param name="SavePath"></param>
        public void GetChartImage(string SavePath)
        {
            // Captures the current chart through the base class's GetImage and writes it to
            // SavePath. An invalid path or a null image throws to the caller.
            Image img = base.GetImage();
            img.Save(SavePath);
        }

        #endregion

        /// <summary>
        /// 执行当前工作区的Lua函数
        /// </summary>
        /// <param name="function"></param>
        private void ProcessLuaScript(string function)
        {
            // The workspace is found by this chart's guid; without a workspace, or without
            // LuaTools on it, the call does nothing.
            DialogWorkSpace dialogWorkSpace = BaseForm.GetDialogWorkSpace(guid);
            if (dialogWorkSpace == null)
            {
                return;
            }
            SMLibrary.SMGui.Utils.LuaTools luaTools = dialogWorkSpace.LuaTools;
            if (luaTools == null)
            {
                return;
            }
            // The function is run with a null parameter array, so the Lua side receives no
            // arguments.
            string[] parameters = null;
            luaTools.Execute(function, parameters);
        }

        #region 导入报单

        /// <summary>
        /// 导入报单
        /// </summary>
        public void ImportStatements()
        {
            // lockImport lets only one import run at a time on this chart. The thread sleeps below
            // while it still holds the lock.
            lock (lockImport)
            {
                // Rows go to the stock of the panel that is current when the import starts.
                // dicStock's indexer throws if that panel has no stock.
                ChartPanel cp = currentChartPanel;

                Stock stock = dicStock[cp.PanelID];

                Lay lay = stock.Lay;
                // If the stock has no request ID yet, a new one is taken from CallBackClass and
                // also made current, so every imported message carries a request ID.
                if (stock.RequestID.Count == 0)
                {
                    stock.CurRequestID = CallBackClass.GetRequestID();
                    stock.RequestID.Add(stock.CurRequestID);
                }
                // The file is the one last picked in the ofd dialog, so the dialog must have been
                // shown first. It is opened read-only and decoded with the system's default ANSI
                // code page.
                using (FileStream s = new FileStream(ofd.FileName, FileMode.Open, FileAccess.Read))
                {

                    using (StreamReader m_streamReader = new StreamReader(s, System.Text.Encoding.Default))
                    {
                        m_streamReader.BaseStream.Seek(0, SeekOrigin.Begin);
                        string strLine = "";
                        int index = 0;//当前行数
                        List<string> fields = new List<string>();

                        //逐行读取CSV中的数据
                        while (m_streamReader.Peek() > -1)
                        {
                            // Lines are split on every comma, with no quote handling, and empty
                            // fields are kept, so column positions line up with the header.
                            strLine = m_streamReader.ReadLine();
                            string[] aryLine = strLine.Split(new string[] { "," }, StringSplitOptions.None);

                            // The first line is the header: its names, in order, give the column
                            // index of each field for all later lines.
                            if (index == 0)
                            {
                                foreach (string value in aryLine)
                                {
                                    fields.Add(value);
                                }
                            }
                            else
                            {

                                // Each data line becomes one message. It carries the stock's first
                                // request ID, and only the fields whose names appear both in the
                                // header and in the layer's Condition list.
                                SSMessageContainer mc = new SSMessageContainer();

                                mc.RequestID = stock.RequestID[0];
                                mc.FieldInfoDic = new Dictionary<string, SSMessageContainer.FieldInfo>();

                                foreach (Condition condition in lay.Condition)
                                {

                                    if (fields.Contains(condition.Name))
                                    {
                                        // The column is found through the header's position. For
                                        // example, with the header "Code,Price" and the line
                                        // "600000,10.5", the condition Price gets the value
                                        // "10.5". A line shorter than that position throws here.
                                        int i = fields.IndexOf(condition.Name);
                                        SSMessageContainer.FieldInfo fi = new SSMessageContainer.FieldInfo();
                                        fi.FieldName = condition.Name;
                                        // Every value is sent as a string type, whatever its
                                        // content.
                                        fi.FieldType = (int)SSMessageContainer.FieldType.Type_String;
                                        fi.FieldValue = aryLine[i];
                                        mc.FieldInfoDic[condition.Name] = fi;
                                    }

                                }
                                // Each row is handed to OnLocalSSEventMessage in file order, as if
                                // it had arrived as a local event.
                                OnLocalSSEventMessage(mc);
                            }

                            // A non-empty ImportInterval pauses the import after every line,
                            // header included. The value goes through DTSTools.ConvertToInt with
                            // 1000 as its second argument.
                            if (lay.ImportInterval != null && lay.ImportInterval.Length > 0)
                            {
                                System.Threading.Thread.Sleep(DTSTools.ConvertToInt(lay.ImportInterval, 1000));
                            }
                            index++;


                        }


                    }
                }
            }
        }

        #endregion

        #region 处理绘图标题
        /// <summary>
        /// 处理绘图标题
        /// </summary>
        public void DealWithDrawTitle()
        {
            // For each stock, the method picks one record index, then rewrites every title field
            // of that stock's panel from that record, or from the message data when no record
            // fits.
            foreach (Stock stock in dicStock.Values)
            {
                // The default is the last visible record. For example, LastVisibleRecord 100 gives
                // index 99, and LastVisibleRecord 0 gives -1.
                int lastRecord = LastVisibleRecord - 1;
                if (ShowCrossHair)
                {
                    // While the crosshair is shown, the title follows the record under it instead
                    // of the visible range.
                    lastRecord = crossOverIndex;

                }
                else if (stock.LastTimeKey != string.Empty)
                {
                    // Rows.Find looks up the stock's last time key through the table's primary
                    // key. If the key's row comes before the default index, the title is pulled
                    // back to it. For example, default 99 and key row 80 give 80.
                    DataRow dr = DataSource.Rows.Find(stock.LastTimeKey);
                    if (dr != null)
                    {
                        int tmpIndex = DataSource.Rows.IndexOf(dr);
                        if (tmpIndex != -1 && tmpIndex < lastRecord)
                        {
                            lastRecord = tmpIndex;
                        }
                        // An index of -1 (nothing visible) becomes the last row. This happens only
                        // when the stock's last time key was found in the table.
                        if (lastRecord == -1 && DataSource.Rows.Count > 0)
                        {
                            lastRecord = DataSource.Rows.Count - 1;
                        }
                    }
                }
                // Stocks whose panel is not in dicChartPanel are skipped before any title work.
                if (!dicChartPanel.ContainsKey(stock.PanelID))
                {
                    continue;
                }

                //用于处理详细数据时(标题始终是最后一个数据)
                KeyValuePair<string, Dictionary<string, SSMessageContainer.FieldInfo>> kvp = new KeyValuePair<string, Dictionary<string, SSMessageContainer.FieldInfo>>();
                // kvp holds the first entry of the stock's message dictionary, as returned by
                // DTSTools.GetDicFirst. It is used only to tell which fields appear in messages
                // when the chosen record has none.
                if (stock.MsgDic.Count > 0)
                {
                    kvp = DTSTools.GetDicFirst(stock.MsgDic);
                }
                // This branch runs only for an index inside the table; otherwise the loop at the
                // end builds titles without any value.
                if (DataSource.Rows.Count > 0 && lastRecord >= 0 && lastRecord < DataSource.Rows.Count)
                {
                    // The record's xScaleField value is the key both into the stock's MsgDic and,
                    // through Rows.Find, into the table, so that column's values are expected to
                    // be primary-key values.
                    string timekey = DataSource.Rows[lastRecord][xScaleField].ToString();
                    Dictionary<string, SSMessageContainer.FieldInfo> curMessage = null;
                    stock.MsgDic.TryGetValue(timekey, out curMessage);
                    DataRow dr = DataSource.Rows.Find(timekey);
                    // When the chosen record has a message, each title field shows either the
                    // layer name, a value from a chart column, a value from the message, or just
                    // its label.
                    if (curMessage != null)
                    {
                        foreach (UserDefinedTitle udt in dicChartPanel[stock.PanelID].TitleFieldList)
                        {
                            try
                            {
                                // A title field named after the layer shows the layer name,
                                // followed by the cycle name from GetCycleName in parentheses when
                                // the layer has a current interval.
                                if (stock.Lay.LayName == udt.Field)
                                {

                                    if (stock.Lay.CurrentInterval != null && stock.Lay.CurrentInterval.Length > 0)
                                    {
                                        udt.DisplayTitle = stock.Lay.LayName + "(" + GetCycleName(stock.PanelID) + ")";
                                    }
                                    else
                                    {
                                        udt.DisplayTitle = stock.Lay.LayName;
                                    }
                                }
                                else if (udt.TargetSeriesField != null && DataSource.Columns.Contains(udt.TargetSeriesField))
                                {
                                    // A field tied to a chart column takes its value from the
                                    // found row, so a null row, or a label missing from
                                    // ConditionDic, throws and is handled by the catch below.
                                    string fieldValue = dr[udt.TargetSeriesField].ToString();
                                    double d = 0;
                                    if (double.TryParse(fieldValue, out d))
                                    {
                                        // Numeric values are rounded to udt.Digit decimals with
                                        // the "F" format. For example, Digit 2 turns "3.14159"
                                        // into "3.14"; text that is not numeric is shown as is.
                                        fieldValue = d.ToString("F" + udt.Digit);
                                    }
                                    // The shown label is the field's entry in the layer's
                                    // ConditionDic, not the field name itself.
                                    udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field] + "=" + fieldValue;
                                }
                                else if (curMessage.ContainsKey(udt.Field))
                                {
                                    string fieldValue = curMessage[udt.Field].FieldValue.ToString();
                                    double d = 0;
                                    if (double.TryParse(fieldValue, out d))
                                    {
                                        fieldValue = d.ToString("F" + udt.Digit);
                                    }
                                    udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field] + "=" + fieldValue;
                                }
                                else
                                {
                                    // A field found neither in a chart column nor in the message
                                    // shows only its label.
                                    udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field];
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any error in one title field logs and falls back to the layer
                                // name for that field alone; the other fields are still processed.
                                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "DealWithDrawTitle", ex);
                                udt.DisplayTitle = stock.Lay.LayName;
                            }
                        }

                        // Titles for this stock are done, so the fallback loop at the end is
                        // skipped.
                        continue;

                    }
                    else
                    {
                        // When the chosen record has no message, fields known from the first
                        // message show their label and "=" with no value, so the title keeps its
                        // layout.
                        foreach (UserDefinedTitle udt in dicChartPanel[stock.PanelID].TitleFieldList)
                        {
                            try
                            {
                                if (stock.Lay.LayName == udt.Field)
                                {
                                    if (stock.Lay.CurrentInterval != null && stock.Lay.CurrentInterval.Length > 0)
                                    {
                                        udt.DisplayTitle = stock.Lay.LayName + "(" + GetCycleName(stock.PanelID) + ")";
                                    }
                                    else
                                    {
                                        udt.DisplayTitle = stock.Lay.LayName;
                                    }
                                }
                                else if (kvp.Value != null && kvp.Value.ContainsKey(udt.Field))
                                {
                                    udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field] + "=";
                                }
                                else
                                {
                                    udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field];
                                }
                            }
                            catch (Exception ex)
                            {
                                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "DealWithDrawTitle", ex);
                                udt.DisplayTitle = stock.Lay.LayName;
                            }
                        }
                        // Skips the fallback loop, as in the message branch.
                        continue;
                    }
                }
                // Reached only when no valid record index exists or the table is empty. Fields
                // absent from both the first message and ConditionDic keep whatever title they
                // already had.
                foreach (UserDefinedTitle udt in dicChartPanel[stock.PanelID].TitleFieldList)
                {
                    try
                    {
                        if (stock.Lay.LayName == udt.Field)
                        {
                            if (stock.Lay.CurrentInterval != null && stock.Lay.CurrentInterval.Length > 0)
                            {
                                udt.DisplayTitle = stock.Lay.LayName + "(" + GetCycleName(stock.PanelID) + ")";
                            }
                            else
                            {
                                udt.DisplayTitle = stock.Lay.LayName;
                            }
                        }
                        else if (kvp.Value != null && kvp.Value.ContainsKey(udt.Field))
                        {
                            udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field] + "=";
                        }
                        else if (stock.Lay.ConditionDic.ContainsKey(udt.Field))
                        {
                            udt.DisplayTitle = stock.Lay.ConditionDic[udt.Field];
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors here are handled like those above: they are logged, and that
                        // field's title falls back to the layer name.
                        SMExceptionLog.RecordExceptionLog(this.GetType().Name, "DealWithDrawTitle", ex);
                        udt.DisplayTitle = stock.Lay.LayName;
                    }
                }
            }


        }
        #endregion
    }
}
