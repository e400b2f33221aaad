/*
 * Fills a ToolStrip with fixed View, Formula and Tool drop-down menus, plus custom menu items and
 * buttons gathered from the chart actions of every stock in a dictionary. LoadMenuItem clears and
 * rebuilds Items on each call; the data constructor runs it once, while the designer constructor
 * leaves the strip empty. hideDropDownMenu suppresses every drop-down button but not the custom
 * shortcut buttons, and the Formula and Tool menus each need every stock's graph to allow them.
 * Errors while building a custom action are logged through the class's log4net logger and do not
 * stop the loop.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMDataObjects;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMControls
{
    public class GraphToolStrip : ToolStrip
    {
        /// <summary>
        /// Released by Dispose; InitializeComponent creates it empty, and nothing in this class
        /// adds to it.
        /// </summary>
        private IContainer components;//需要显式地释放其占用的资源。 Component 类提供了 Dispose 的默认实现。

        protected override void Dispose(bool disposing)
        {
            //如果disposing为true,将释放由组件类使用的所有资源。
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Builds the menu right away; stockDic must be non-null, because LoadMenuItem enumerates
        /// it outside any try block.
        /// </summary>
        public GraphToolStrip(bool showM, bool hideDDM, Dictionary<int, ChartGraphObj.Stock> stockDic)
        {
            InitializeComponent();
            LoadMenuItem(showM, hideDDM, stockDic);
        }

        /// <summary>
        /// 设计器中Control的构造函数至少要有这个构造参数
        /// </summary>
        /// <param name="container"></param>
        public GraphToolStrip(IContainer container)
        {
            //将IContainer容器中添加该Control控件。该函数由设计器调用
            container.Add(this);

            // No items are loaded here, so the strip stays empty until LoadMenuItem is called.
            InitializeComponent();
        }

        /// <summary>
        /// 加载单式图形的右键菜单
        /// </summary>
        /// <param name="showMenu"></param>
        public void LoadMenuItem(bool showMenu, bool hideDropDownMenu, Dictionary<int, ChartGraphObj.Stock> dicStock)
        {
            // Visible only reflects showMenu; the items are still built when it is false.
            this.Visible = showMenu;    //决定是否显示菜单
            // Both flags start true and are switched off by any stock whose graph disables
            // indicators or paint lines; with an empty dictionary they stay true.
            bool bShowMenuIndicator = true;//是否显示指标菜单
            bool bShowMenuPaintLine = true;//是否显示画线菜单

            ToolStripDropDownButton tsddView = null;
            ToolStripDropDownButton tsddTool = null;
            ToolStripDropDownButton tsddFormula = null;
            ToolStripDropDownButton tsddCustom = null;

            // Clearing first makes a repeated call rebuild the items rather than append to them.
            Items.Clear();
            // tsddView is created only here; the View sub-items added later sit under the same
            // !hideDropDownMenu test, so it is non-null wherever it is used.
            if (!hideDropDownMenu)
            {
                //视图、公式、画线菜单
                tsddView = new ToolStripDropDownButton("视图");
                tsddView.Name = "tsddView";
                Items.Add(tsddView);
            }

            // Custom items and buttons are collected first and added at the end, so the Function
            // menu follows View, Formula and Tool, and the buttons follow every drop-down.
            List<ToolStripMenuItem> customToolStripMenuItem = new List<ToolStripMenuItem>();//待添加的自定义菜单
            List<ToolStripButton> customToolStripButton = new List<ToolStripButton>();//待添加的自定义快捷键

            //处理自定义菜单项
            foreach (ChartGraphObj.Stock s in dicStock.Values)
            {
                // Each stock must have a non-null Lay.Graph with a GraphAction list, since these
                // are read outside the per-action try.
                foreach (CommonAction ca in s.Lay.Graph.GraphAction)
                {
                    try
                    {
                        // An action contributes only if it has a receiver and a right-menu item
                        // with non-blank text.
                        if (ca.ActionReceiver != null && ca.RightMenuItem != null &&
                            ca.RightMenuItem.MenuItemText != null && ca.RightMenuItem.MenuItemText.Trim().Length > 0)
                        {
                            // Only ChangeInterval is de-duplicated: once an item tagged
                            // ChangeInterval has been collected, later ChangeInterval actions are
                            // skipped entirely, buttons included. Other actions with the same text
                            // still produce separate items.
                            bool IsExist = false;
                            foreach (ToolStripMenuItem tsmieAdd in customToolStripMenuItem)
                            {
                                if (tsmieAdd != null && tsmieAdd.Tag != null && tsmieAdd.Tag.ToString() == "ChangeInterval")
                                {
                                    IsExist = true;
                                }
                            }
                            if (IsExist && ca.ActionReceiver.ReceiverObject == "ChangeInterval")
                            {
                                //当出现周期切换菜单时跳过
                                continue;
                            }
                            ToolStripMenuItem newtsmi = new ToolStripMenuItem(ca.RightMenuItem.MenuItemText);
                            // The receiver object is stored in Tag, the only link kept from the
                            // item back to its action; no click handler is attached here.
                            newtsmi.Tag = ca.ActionReceiver.ReceiverObject;
                            customToolStripMenuItem.Add(newtsmi);

                            // ShowInMenu also creates a strip button with the same text and Tag.
                            if (ca.RightMenuItem.ShowInMenu)
                            {
                                ToolStripButton tsbCustom = new ToolStripButton();
                                tsbCustom.Text = ca.RightMenuItem.MenuItemText;
                                tsbCustom.Tag = ca.ActionReceiver.ReceiverObject;
                                tsbCustom.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                                tsbCustom.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                                // The comparison is exact and case-sensitive; any other
                                // DisplayStyle text keeps ImageAndText.
                                if (ca.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    tsbCustom.DisplayStyle = ToolStripItemDisplayStyle.Image;
                                }
                                if (ca.RightMenuItem.Icon != null && ca.RightMenuItem.Icon.Length > 0)
                                {
                                    try
                                    {
                                        // Icon names are relative to the Images folder under the
                                        // startup path. On failure the error is logged and
                                        // keys.ico from the same folder is tried; if that also
                                        // throws, the outer catch logs it and the button is not
                                        // added, although the menu item already was.
                                        tsbCustom.Image = Image.FromFile(Application.StartupPath + @"\Images\" + ca.RightMenuItem.Icon);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        log.Error("GraphToolStrip-LoadMenuItem", ex);
                                        tsbCustom.Image = Image.FromFile(Application.StartupPath + @"\Images\" + @"keys.ico");
                                    }
                                }
                                else if (ca.RightMenuItem.DisplayStyle == "IMAGE")
                                {
                                    // An image-only button without an Icon still gets keys.ico, so
                                    // it is not left blank.
                                    tsbCustom.Image = Image.FromFile(Application.StartupPath + @"\Images\" + @"keys.ico");
                                }
                                customToolStripButton.Add(tsbCustom);
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        log.Error("GraphToolStrip-LoadMenuItem", ex);
                    }
                }

                if (!s.Lay.Graph.ShowIndicator) bShowMenuIndicator = false;
                if (!s.Lay.Graph.ShowPaintLine) bShowMenuPaintLine = false;
            }

            if (bShowMenuIndicator && !hideDropDownMenu)
            {
                tsddFormula = new ToolStripDropDownButton("公式");
                tsddFormula.Name = "tsddFormula";
                Items.Add(tsddFormula);

                // The delete entry starts disabled and, like the drop-down buttons, carries a
                // Name; the other entries have none.
                ToolStripMenuItem tsmiFormAdd = new ToolStripMenuItem("交易指标");
                tsddFormula.DropDownItems.Add(tsmiFormAdd);
                ToolStripMenuItem tsmiFormDelete = new ToolStripMenuItem("删除指标");
                tsmiFormDelete.Enabled = false;
                tsmiFormDelete.Name = "tsmiDeleteInMenu";
                tsddFormula.DropDownItems.Add(tsmiFormDelete);
            }

            #region 画线菜单

            if (bShowMenuPaintLine && !hideDropDownMenu)
            {
                tsddTool = new ToolStripDropDownButton("工具");
                tsddTool.Name = "tsddTool";
                Items.Add(tsddTool);

                // The 26 drawing tools are nested under one submenu item and are added without a
                // Name, Tag or handler.
                ToolStripMenuItem tsmiLinePaintLine = new ToolStripMenuItem("画线工具");
                tsddTool.DropDownItems.Add(tsmiLinePaintLine);
                ToolStripMenuItem tsmiLinePaintLine1 = new ToolStripMenuItem("两点直线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine1);
                ToolStripMenuItem tsmiLinePaintLine2 = new ToolStripMenuItem("两点线段");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine2);
                ToolStripMenuItem tsmiLinePaintLine3 = new ToolStripMenuItem("水平线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine3);
                ToolStripMenuItem tsmiLinePaintLine4 = new ToolStripMenuItem("垂直线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine4);
                ToolStripMenuItem tsmiLinePaintLine5 = new ToolStripMenuItem("标注圆");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine5);
                ToolStripMenuItem tsmiLinePaintLine6 = new ToolStripMenuItem("标注矩形");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine6);
                ToolStripMenuItem tsmiLinePaintLine7 = new ToolStripMenuItem("三角形");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine7);
                ToolStripMenuItem tsmiLinePaintLine8 = new ToolStripMenuItem("标注↑");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine8);
                ToolStripMenuItem tsmiLinePaintLine9 = new ToolStripMenuItem("标注↓");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine9);
                ToolStripMenuItem tsmiLinePaintLine10 = new ToolStripMenuItem("百分比线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine10);
                ToolStripMenuItem tsmiLinePaintLine11 = new ToolStripMenuItem("等周期线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine11);
                ToolStripMenuItem tsmiLinePaintLine12 = new ToolStripMenuItem("价格标条");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine12);
                ToolStripMenuItem tsmiLinePaintLine13 = new ToolStripMenuItem("租速线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine13);
                ToolStripMenuItem tsmiLinePaintLine14 = new ToolStripMenuItem("斐波那契圆");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine14);
                ToolStripMenuItem tsmiLinePaintLine15 = new ToolStripMenuItem("斐波那契扇形图");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine15);
                ToolStripMenuItem tsmiLinePaintLine16 = new ToolStripMenuItem("斐波那契时间周期线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine16);
                ToolStripMenuItem tsmiLinePaintLine17 = new ToolStripMenuItem("江恩线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine17);
                ToolStripMenuItem tsmiLinePaintLine18 = new ToolStripMenuItem("江恩箱");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine18);
                ToolStripMenuItem tsmiLinePaintLine19 = new ToolStripMenuItem("江恩网格");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine19);
                ToolStripMenuItem tsmiLinePaintLine20 = new ToolStripMenuItem("黄金分割线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine20);
                ToolStripMenuItem tsmiLinePaintLine21 = new ToolStripMenuItem("波浪尺");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine21);
                ToolStripMenuItem tsmiLinePaintLine22 = new ToolStripMenuItem("时间尺");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine22);
                ToolStripMenuItem tsmiLinePaintLine23 = new ToolStripMenuItem("正弦线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine23);
                ToolStripMenuItem tsmiLinePaintLine24 = new ToolStripMenuItem("线性回归线");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine24);
                ToolStripMenuItem tsmiLinePaintLine25 = new ToolStripMenuItem("线性回归带");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine25);
                ToolStripMenuItem tsmiLinePaintLine26 = new ToolStripMenuItem("线性回归通道");
                tsmiLinePaintLine.DropDownItems.Add(tsmiLinePaintLine26);

                // Both delete entries start disabled, and nothing in this class enables them.
                ToolStripMenuItem tsmiDeleteAllPaint = new ToolStripMenuItem("删除全部画线工具");
                tsmiDeleteAllPaint.Enabled = false;
                tsmiDeleteAllPaint.Name = "tsmiDeleteAllPaintLineInMenu";
                tsddTool.DropDownItems.Add(tsmiDeleteAllPaint);
                ToolStripMenuItem tsmiDeletePaint = new ToolStripMenuItem("删除选中画线工具");
                tsmiDeletePaint.Enabled = false;
                tsmiDeletePaint.Name = "tsmiDeletePaintLineInMenu";
                tsddTool.DropDownItems.Add(tsmiDeletePaint);
            }

            #endregion
            //查看菜单
            if (!hideDropDownMenu)
            {
                ToolStripMenuItem tsmiCoorSetting = new ToolStripMenuItem("线条设置");
                tsddView.DropDownItems.Add(tsmiCoorSetting);
                ToolStripMenuItem tsmiTableShow = new ToolStripMenuItem("表格显示");
                tsddView.DropDownItems.Add(tsmiTableShow);
                ToolStripMenuItem tsmiMovingProperty = new ToolStripMenuItem("位置属性");
                tsddView.DropDownItems.Add(tsmiMovingProperty);
                ToolStripMenuItem tsmiFullScreen = new ToolStripMenuItem("全屏显示");
                tsddView.DropDownItems.Add(tsmiFullScreen);

                //自定义功能菜单（协议集成）
                if (customToolStripMenuItem.Count > 0)
                {
                    tsddCustom = new ToolStripDropDownButton("功能");
                    tsddCustom.Name = "tsddCustom";
                    Items.Add(tsddCustom);

                    foreach (ToolStripMenuItem newtsmi in customToolStripMenuItem)
                    {
                        tsddCustom.DropDownItems.Add(newtsmi);
                    }
                }
            }
            // Custom buttons are added even when hideDropDownMenu is true, so they can be the
            // strip's only items.
            foreach (ToolStripButton tsbCustom in customToolStripButton)
            {
                Items.Add(tsbCustom);
            }
        }

        /// <summary>
        /// A static log4net logger named after the declaring type, used by both catch blocks in
        /// LoadMenuItem.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
    }
}
