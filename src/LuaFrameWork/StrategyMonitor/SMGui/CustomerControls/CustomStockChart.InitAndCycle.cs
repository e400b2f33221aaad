/*
 * Sets up a chart user control built on the StockChartX ActiveX chart and rebuilds it when its
 * cycle changes. initForXml reads the graph settings of each symbol's lays into chart-wide
 * colours, fonts, margins and visible-record counts, and getWorkSpace turns the final margin into
 * a drawing width. initCMS builds the context menu. Window messages 5123 and 5125, handled in
 * DefWndProc, queue setCycle, which stops the timer, clears series and per-cycle state, picks each
 * symbol's event ID, rebuilds the chart and starts one background registerSS thread per symbol
 * before restarting the timer. getTimeKey turns the visible record span into a start time key, and
 * newRegisterSS combines that key with the symbol's condition to form a subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using log4net;

using StrategyMonitor.SMGui.Common;
using StrategyMonitor.SMGui.Utils;

using StrategyMonitor.Server;
using STOCKCHARTXLib;
using AxSTOCKCHARTXLib;


using LuaCLI;

using LuaFrameWork;
using LuaFrameWork.SMGui;
using LuaFrameWork.LocalLuaVM;
using LuaFrameWork.SystemFile;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class CustomStockChart : UserControl,IEventListener,IDisplayGUIData
    {
        #region 初始化
        /// <summary>
        /// Fills chart-wide settings from the lays of every symbol. Each firstN flag makes one
        /// setting come from the first lay that supplies it, so later lays never override it.
        /// rightMargin and bottomMargin use int.MinValue the same way. getWorkSpace depends on the
        /// margins computed here.
        /// </summary>
        private void initForXml()
        {
            Color xColor = Color.White;
            Color yColor = Color.White;
            bool first = true;

            // int.MinValue means "not set yet". The first real AxisSpace or BottomMargin replaces
            // it, and the value is scaled after the loop.
            rightMargin = int.MinValue;
            bottomMargin = int.MinValue;
            int xSpace = 0;
            bool first0 = true, first1 = true;
            bool first2 = true;
            bool first3 = true;
            bool first4 = true;
            bool first5 = true;
            bool first6 = true;
            bool first7 = true;
            bool first8 = true;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                bool timeFirst = true;
                foreach (Lay lay in symbol.DicLay.Values)
                {
                    // This value and the background colour below come from the very first lay of
                    // the first symbol, even when that lay has no Graph, because both checks run
                    // before the null test.
                    if (first6)
                    {
                        currentDateType = lay.CurrentDataType;
                        first6 = !first6;
                    }

                    if (first4)
                    {
                        this.axStockChartX.ChartBackColor = lay.BgColor;
                        first4 = !first4;
                    }
                    if (lay.Graph == null)
                        continue;
                    else
                    {
                        // timeFirst resets for each symbol, so each symbol gets its own
                        // TimeKeyField from its first lay that has a Graph. The shared
                        // timeKeyField ends up holding the value of the last symbol processed.
                        if (timeFirst)
                        {
                            timeFirst = !timeFirst;
                            try
                            {
                                // The text before the first ';' is read as an integer index into
                                // lay.Condition; for example "2;..." selects Condition[2]. With no
                                // ';', IndexOf returns -1 and Substring throws, as Convert does
                                // for a non-numeric prefix. Any exception falls back to
                                // "_TimeKey".
                                int coordinateIndex = Convert.ToInt32(lay.Graph.XFieldIndex.Substring(0, lay.Graph.XFieldIndex.IndexOf(";")));
                                timeKeyField = lay.Condition[coordinateIndex].Name;
                            }
                            catch
                            {
                                timeKeyField = "_TimeKey";
                            }

                            symbol.TimeKeyField = timeKeyField;

                            if (lay.Graph.XDisplayFieldIndex != null && lay.Graph.XDisplayFieldIndex.Length > 0)
                            {
                                // Uses the same "index;" format as XFieldIndex, but there is no
                                // try here. A value without ';' after a numeric index throws out
                                // of initForXml.
                                int dispalyIndex = Convert.ToInt32(lay.Graph.XDisplayFieldIndex.Substring(0, lay.Graph.XDisplayFieldIndex.IndexOf(";")));
                                symbol.DisplayTimeKeyField = lay.Condition[dispalyIndex].Name;
                            }
                        }

                        // Both scroll steps come from the first lay with a Graph, across all
                        // symbols.
                        if (first3)
                        {
                            leftScrollStep = lay.Graph.LeftScrollStep;
                            rightScrollStep = lay.Graph.RightScrollStep;
                            first3 = false;
                        }

                        if (lay.Graph.CoordinateX != null)
                        {

                            // xSpace is the per-record pixel width from the first X coordinate. It
                            // later decides how many records fit in the drawing area.
                            if (first8)
                            {
                                first8 = !first8;
                                xSpace = lay.Graph.CoordinateX.PixSpace;
                            }

                            #region xCoordinate
                            // 横坐标参数
                            if (first2)
                            {
                                first2 = false;
                                // 设置横坐标字体
                                Common.CustomFont fontInfo = lay.Graph.CoordinateX.Font;
                                // The font is converted to a LOGFONT structure and then to bytes,
                                // because SetCalendarPanelFont takes the font as a byte array.
                                DTSTools.LOGFONT lfCoordinateXText = DTSTools.CSharpFontToLogFont(fontInfo);
                                byte[] xFontData = DTSTools.LogfontToByteArray(lfCoordinateXText);
                                this.axStockChartX.SetCalendarPanelFont(xFontData);
                            }

                            // 设置主体前景颜色
                            if (first0)
                            {
                                // first0 is shared by the X, left Y and right Y blocks.
                                // ChartForeColor comes from whichever axis block is reached first,
                                // and X is checked before Y within a lay.
                                this.axStockChartX.ChartForeColor = lay.Graph.CoordinateX.Color;
                                first0 = false;
                            }
                            // 横坐标字体颜色
                            if (first)
                            {
                                first = !first;
                                xColor = lay.Graph.CoordinateX.Font.Color;
                            }
                            // 设置十字光标坐标框颜色

                            if (first1)
                            {
                                // first1 is also shared across the three axis blocks, so the
                                // crosshair colours and tip font are set once, from the first axis
                                // block reached. This X-axis call has no try, so a failure here
                                // leaves initForXml.
                                DTSTools.LOGFONT lfCoordinateXText = DTSTools.CSharpFontToLogFont(lay.Graph.CoordinateX.ReticleTip.TipFont);
                                byte[] xFontData = DTSTools.LogfontToByteArray(lfCoordinateXText);
                                this.axStockChartX.SetCrossHairsColor(ColorTranslator.ToOle(lay.Graph.ReticleColor),
                                    ColorTranslator.ToOle(lay.Graph.CoordinateX.ReticleTip.TipFont.Color),
                                    ColorTranslator.ToOle(lay.Graph.CoordinateX.ReticleTip.TipColor), xFontData);
                                first1 = false;
                            }
                            // Only the first X coordinate sets bottomMargin; it is multiplied by
                            // 10 after the loop.
                            if (bottomMargin == int.MinValue)
                            {
                                bottomMargin = lay.Graph.CoordinateX.BottomMargin;
                            }
                            #endregion
                        }
                        // A Y axis counts only when it is present and Visible. A hidden axis
                        // contributes no colour, grid, crosshair or margin.
                        if (lay.Graph.CoordinateLeftY != null && lay.Graph.CoordinateLeftY.Visible == true)
                        {
                            // 纵坐标参数
                            if (first0)
                            {
                                this.axStockChartX.ChartForeColor = lay.Graph.CoordinateLeftY.Color;
                                first0 = !first0;
                            }
                            if (first7)
                            {
                                first7 = !first7;
                                yColor = lay.Graph.CoordinateLeftY.Font.Color;
                            }
                            // Grid settings come only from a Y axis. The Y grid follows the
                            // configuration and its menu check mirrors it, while the X grid item
                            // is shown unchecked. The line colour keeps its RGB and takes
                            // DEFAULT_SCALE_HIGH as alpha.
                            if (first5 && lay.Graph.CoordinateLeftY.Grid != null)
                            {
                                first5 = false;
                                Common.Grid grid = lay.Graph.CoordinateLeftY.Grid;
                                this.axStockChartX.YGrid = grid.Display;
                                this.tsmiYGrid.Checked = grid.Display;
                                this.tsmiXGrid.Checked = false;
                                this.axStockChartX.Gridcolor = Color.FromArgb(DEFAULT_SCALE_HIGH, grid.LineColor);//100
                            }
                            if (first1)
                            {
                                DTSTools.LOGFONT lfCoordinateYText = DTSTools.CSharpFontToLogFont(lay.Graph.CoordinateLeftY.ReticleTip.TipFont);
                                byte[] yFontData = DTSTools.LogfontToByteArray(lfCoordinateYText);
                                
                                // A failure here is logged and skipped, but first1 is still
                                // cleared, so no other axis retries the crosshair setup.
                                try
                                {
                                    this.axStockChartX.SetCrossHairsColor(ColorTranslator.ToOle(lay.Graph.ReticleColor),
                                                ColorTranslator.ToOle(lay.Graph.CoordinateLeftY.ReticleTip.TipFont.Color),
                                                ColorTranslator.ToOle(lay.Graph.CoordinateLeftY.ReticleTip.TipColor), yFontData);
                                }
                                catch (Exception ex)
                                {
                                    //记录异常
                                    SMExceptionLog.RecordExceptionLog(this.GetType().Name, "initForXml", ex);
                                }
                                
                                first1 = false;
                            }
                            // rightMargin takes the AxisSpace of the first visible left Y axis, or
                            // of a right Y axis if no left one set it first.
                            if (int.MinValue == rightMargin)
                            {
                                rightMargin = lay.Graph.CoordinateLeftY.AxisSpace;
                            }
                        }
                        if (lay.Graph.CoordinateRightY != null && lay.Graph.CoordinateRightY.Visible == true)
                        {
                            if (first0)
                            {
                                this.axStockChartX.ChartForeColor = lay.Graph.CoordinateRightY.Color;
                                first0 = !first0;
                            }
                            if (first7)
                            {
                                first7 = !first7;
                                yColor = lay.Graph.CoordinateRightY.Font.Color;
                            }
                            if (first5 && lay.Graph.CoordinateRightY.Grid != null)
                            {
                                Common.Grid grid = lay.Graph.CoordinateRightY.Grid;
                                this.axStockChartX.YGrid = grid.Display;
                                this.tsmiYGrid.Checked = grid.Display;
                                this.tsmiXGrid.Checked = false;
                                this.axStockChartX.Gridcolor = Color.FromArgb(DEFAULT_SCALE_HIGH, grid.LineColor);
                                first5 = false;
                            }
                            if (first1)
                            {
                                DTSTools.LOGFONT lfCoordinateYText = DTSTools.CSharpFontToLogFont(lay.Graph.CoordinateRightY.ReticleTip.TipFont);
                                byte[] yFontData = DTSTools.LogfontToByteArray(lfCoordinateYText);

                                // Same setup as the left axis, but failures go to the debug log
                                // instead of SMExceptionLog.
                                try
                                {
                                    this.axStockChartX.SetCrossHairsColor(ColorTranslator.ToOle(lay.Graph.ReticleColor),
                                                ColorTranslator.ToOle(lay.Graph.CoordinateRightY.ReticleTip.TipFont.Color),
                                                ColorTranslator.ToOle(lay.Graph.CoordinateRightY.ReticleTip.TipColor), yFontData);
                                }
                                catch (Exception ex)
                                {
                                    //记录异常
                                    log.Debug("StockChartX：initForXml" + ex.Message);
                                }
                                first1 = false;
                            }
                            if (int.MinValue == rightMargin)
                            {
                                rightMargin = lay.Graph.CoordinateRightY.AxisSpace;
                            }
                        }
                    }
                }
            }

            // An AxisSpace of 10 gives a right margin of 80 pixels, and a BottomMargin of 3 gives
            // 30. With nothing configured, the defaults 80 and 20 are used unscaled.
            if (int.MinValue == rightMargin)
            {
                rightMargin = 80;
            }
            else
            {
                rightMargin *= 8;
            }
            if (int.MinValue == bottomMargin)
            {
                bottomMargin = 20;
            }
            else
            {
                bottomMargin *= 10;
            }
            this.axStockChartX.SetChartMargin(rightMargin, bottomMargin);
            // The X and Y text colours stay white when no axis supplied a font colour.
            this.axStockChartX.SetXYTextColor(ColorTranslator.ToOle(xColor), ColorTranslator.ToOle(yColor));
            // getWorkSpace reads the final rightMargin, so this step must follow the margin
            // scaling. Example: Width 800, alignment 1 and rightMargin 80 give 720 pixels; with
            // xSpace 8 that is 90 records, and xScaleSpace stays 8. Without xSpace, 50 records are
            // shown and xScaleSpace becomes 720 / 50 = 14 by integer division.
            if (xSpace > 0)
            {
                axStockChartX.MaxDisplayRecords = getWorkSpace() / xSpace;
                xScaleSpace = xSpace;
            }
            else
            {
                axStockChartX.MaxDisplayRecords = 50;
                xScaleSpace = getWorkSpace() / 50;
            }
        }
        /// <summary>
        /// 获取工作区长度
        /// </summary>
        /// <returns></returns>
        private int getWorkSpace()
        {
            // 1、2为左对齐
            if (this.axStockChartX.Alignment == 1 || this.axStockChartX.Alignment == 2)
            {
                // Only one margin is subtracted here: Width 800 and rightMargin 80 return 720.
                return this.Width - rightMargin;
            }
            else
            {
                // All other alignments subtract the margin twice: 800 - 160 = 640.
                return this.Width - rightMargin * 2;
            }
        }
        #endregion







        #region 更新K线图上的提示信息
        /// <summary>
        /// 更新数据列表到指定记录
        /// </summary>
        /// <param name="record"></param>
        private void updateDataByRecord(int record)
        {
            double jDate = 0;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                if (symbol.AllSymbolSeries.Count > 0)
                {
                    // The record's Julian date is read from the symbol's first series, and that
                    // one date is then used to look up every series of the symbol.
                    jDate = this.axStockChartX.GetJDate(symbol.AllSymbolSeries[0].Series, record);
                    if (symbol.DicMsgShow.ContainsKey(jDate))//表示鼠标移动到数据位置
                    {
                        //记录下jDate
                        symbol.MouseOverDate = jDate;
                        // Each series whose value at this date is not the control's empty marker
                        // copies that value into the matching FieldInfoDic entry, keyed by the
                        // series field.
                        foreach (Symbol.SymbolSeries item in symbol.AllSymbolSeries)
                        {
                            // -987654321 为控件的空值
                            if (this.axStockChartX.GetValueByJDate(item.Series, jDate) != -987654321d)
                            {
                                symbol.DicMsgShow[jDate].FieldInfoDic[item.Field].FieldValue = this.axStockChartX.GetValueByJDate(item.Series, jDate);
                                // The tooltip form's TimeKey comes from the shared timeKeyField
                                // entry for the same date.
                                ChartSeriesForm.TimeKey = symbol.DicMsgShow[jDate].FieldInfoDic[timeKeyField].FieldValue.ToString();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 获取当前时间前的时间，用于订阅实时数据
        /// </summary>
        /// <param name="eventId"></param>
        /// <returns></returns>
        private string getTimeKey(string eventId)
        {
            // Records that a start key has been computed; setCycle clears this flag again.
            hasGetTimeKey = true;
            // Counting back starts from endTimeKey, so endTimeKey must be set before this call, as
            // newRegisterSS does.
            DateTime now = getDateTime(endTimeKey);
            DateTime dt;
            string month = string.Empty;
            string day = string.Empty;
            string Hour = string.Empty;
            string Minute = string.Empty;
            string result = string.Empty;
            // The span to request is the number of visible records. When the chart is empty or has
            // empty drawing space on the right, the MaxDisplayRecords set in initForXml is used
            // instead.
            int spaceRecord = axStockChartX.LastVisibleRecord - axStockChartX.FirstVisibleRecord;
            if (axStockChartX.RecordCount <= 0 || axStockChartX.RightDrawingSpacePixels > 0)
            {
                spaceRecord = axStockChartX.MaxDisplayRecords;
            }
            // Each branch steps back spaceRecord periods times interval. It then builds a
            // 20-character key: a four-digit year, zero-padded month, day, hour and minute as far
            // as the period type uses them, then zeros. Month keys fix the day at 01, and week and
            // day keys start at midnight.
            switch (currentDateType)
            {
                case (int)PERIOD_TYPE.PERIOD_TYPE_YEAR:
                    dt = now.AddYears(-spaceRecord * interval);
                    result = dt.Year + "0101000000000000";
                    break;
                case (int)PERIOD_TYPE.PERIOD_TYPE_MONTH:
                    dt = now.AddMonths(-spaceRecord * interval);
                    // Pads to two digits: 3 becomes "03", while 11 stays "11".
                    month = dt.Month.ToString().Length != 1 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                    result = dt.Year + month + "01000000000000";
                    break;
                case (int)PERIOD_TYPE.PERIOD_TYPE_WEEK:
                    dt = now.AddDays(-spaceRecord * 7 * interval);
                    month = dt.Month.ToString().Length != 1 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                    day = dt.Day.ToString().Length != 1 ? dt.Day.ToString() : "0" + dt.Day.ToString();
                    result = dt.Year + month + day + "000000000000";
                    break;
                case (int)PERIOD_TYPE.PERIOD_TYPE_DAY:
                    dt = now.AddDays(-spaceRecord * interval);
                    month = dt.Month.ToString().Length != 1 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                    day = dt.Day.ToString().Length != 1 ? dt.Day.ToString() : "0" + dt.Day.ToString();
                    result = dt.Year + month + day + "000000000000";
                    break;
                case (int)PERIOD_TYPE.PERIOD_TYPE_MIN:
                // Second-based charts share the minute logic, so they step back by the same minute
                // amounts.
                case (int)PERIOD_TYPE.PERIOD_TYPE_SEC:
                    //最少点数
                    if (spaceRecord < 100)
                    {
                        spaceRecord = 100;
                    }
                    // With more than one symbol, the floor rises to 300 records.
                    if (DicSymbol.Count > 1 && spaceRecord < 300)
                    {
                        spaceRecord = 300;
                    }
                    // The event ID text picks the step. "h" is checked first, then "15" before
                    // "5", because any ID containing "15" also contains "5". Example: 100 records
                    // and an ID containing "15" give 100 * 24 * 15 = 36000 minutes, which is 25
                    // days back.
                    if (eventId.IndexOf("h") != -1)
                    {
                        dt = now.AddMinutes(-spaceRecord * 24 * 30);
                    }
                    else if (eventId.IndexOf("15") != -1)
                    {
                        dt = now.AddMinutes(-spaceRecord * 24 * 15);
                    }
                    else if (eventId.IndexOf("5") != -1 )
                    {
                        dt = now.AddMinutes(-spaceRecord * 24 * 5);
                    }
                    else
                    {
                        // Otherwise the interval field sets the minute step.
                        dt = now.AddMinutes(-spaceRecord * 24 * interval);
                    }
                    
                    month = dt.Month.ToString().Length != 1 ? dt.Month.ToString() : "0" + dt.Month.ToString();
                    day = dt.Day.ToString().Length != 1 ? dt.Day.ToString() : "0" + dt.Day.ToString();
                    Hour = dt.Hour.ToString().Length != 1 ? dt.Hour.ToString() : "0" + dt.Hour.ToString();
                    Minute = dt.Minute.ToString().Length != 1 ? dt.Minute.ToString() : "0" + dt.Minute.ToString();
                    result = dt.Year + month + day + Hour + Minute + "00000000";
                    break;
                // An unknown or unset (-1) period type returns an empty key.
                default:
                    break;
            }
            return result;
        }
        #endregion






        #region 初始化右键菜单
        /// <summary>
        /// Appends chart items to cmsChart and assigns it as the control's context menu. Items are
        /// appended rather than replaced, so a second call would add them again. If anything
        /// throws, the exception is logged and the menu may be left unassigned.
        /// </summary>
        private void initCMS()
        {
            try
            {
                bool first = true, first1 = true;
                // The cycle items are added once if any graph has a GraphAction, and the cycle
                // item's Tag is that first lay. The indicator submenu is added once if any graph
                // has ShowIndicator.
                foreach (Lay lay in Lay.Values)
                {
                    StrategyMonitor.SMGui.Common.Graph graph = lay.Graph;

                    if (graph == null)
                        continue;
                    //可能有Graph但是没有定义Action的情况
                    if (graph.GraphAction.Count > 0)
                    {
                        //只添加一遍
                        if (first)
                        {
                            ToolStripMenuItem menuItemSelect = new ToolStripMenuItem("切换周期");
                            menuItemSelect.Tag = lay;
                            menuItemSelect.Click += new System.EventHandler(this.tsmi_Click);
                            this.cmsChart.Items.Add(menuItemSelect);
                            tsmiCustomCycle = new ToolStripMenuItem("自定义周期");
                            this.cmsChart.Items.Add(tsmiCustomCycle);
                            tsmiCustomCycle.Click += new System.EventHandler(this.tsmiCustomCycle_Click);
                            first = false;
                        }
                    }
                    if (graph.ShowIndicator)
                    {
                        //只添加一遍
                        if (first1)
                        {
                            tsmiIndicator = new ToolStripMenuItem("交易指标");
                            this.cmsChart.Items.Add(tsmiIndicator);
                            first1 = !first1;
                            // Adds one submenu entry per IndicatorType name, each carrying its
                            // name in Tag for the shared tsmiSingleIndicator_Click handler.
                            string[] indicatorName = Enum.GetNames(typeof(IndicatorType));
                            ToolStripMenuItem menuItemSigleIndicator;
                            foreach (string name in indicatorName)
                            {
                                menuItemSigleIndicator = new ToolStripMenuItem(name);
                                menuItemSigleIndicator.Tag = name;
                                menuItemSigleIndicator.Click += new System.EventHandler(this.tsmiSingleIndicator_Click);
                                tsmiIndicator.DropDownItems.Add(menuItemSigleIndicator);
                            }
                        }
                    }
                }
                // The items below are added whatever the lays contain.
                ToolStripMenuItem menuItemTable = new ToolStripMenuItem("表格显示");
                this.cmsChart.Items.Add(menuItemTable);
                menuItemTable.Click += new System.EventHandler(this.tsmiTable_Click);

                tsmiLockMenu = new ToolStripMenuItem();
                this.cmsChart.Items.Add(tsmiLockMenu);
                tsmiLockMenu.Text = "显示锁定";
                tsmiLockMenu.Click += new System.EventHandler(this.tsmiLockMenu_Click);
                ToolStripSeparator toolSeperator = new ToolStripSeparator();
                this.cmsChart.Items.Add(toolSeperator);

                ToolStripMenuItem menuItemGUI = new ToolStripMenuItem();
                menuItemGUI.Text = "位置属性";
                menuItemGUI.Click += new System.EventHandler(this.menuItemGui_Click);
                this.cmsChart.Items.Add(menuItemGUI);

                // "所有数据" (all data) appears only when the workspace part for this guid enables
                // ShowAllFlagOfGraph.
                if (BaseForm.GetSingleXmlPart(guid).WorkSpacePart.ShowAllFlagOfGraph)
                {
                    ToolStripMenuItem menuItemAll = new ToolStripMenuItem();
                    menuItemAll.Text = "所有数据";
                    menuItemAll.Click += new System.EventHandler(this.menuItemAll_Click);
                    this.cmsChart.Items.Add(menuItemAll);
                }

                this.ContextMenuStrip = cmsChart;

            }
            catch(Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "initCMS", ex);
            }
        }
        /// <summary>
        /// Opens a modeless table dialog, owned by this control, for the first symbol with a lay on
        /// the chart's current panel. The return stops after one dialog, and nothing opens when no
        /// lay matches.
        /// </summary>
        private void menuItemAll_Click(object sender, EventArgs e)
        {
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (Lay lay in symbol.DicLay.Values)
                {
                    if (lay.CurrentPanel == this.axStockChartX.CurrentPanel)
                    {
                        //根据当前点击的节点进行显示控制
                        CustomerTableViewDialog customerTableView = new CustomerTableViewDialog(this.guid, symbol);
                        customerTableView.Show(this);
                        return;

                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Binds the main form's table dialog to a symbol's DtSymbol, but only when that dialog's
        /// GroupID matches this chart. It uses the first symbol with a lay on the dialog's current
        /// panel and runs InitShowHideAndSort after the new source is set. Any exception, including
        /// one raised when the workspace form is not a MainForm, is logged.
        /// </summary>
        private void setTableSource()
        {
            try
            {
                if (BaseForm.GetDialogWorkSpace(guid) != null)
                {
                    MainForm mainForm = BaseForm.GetDialogWorkSpace(guid).FormInstance as MainForm;
                    if (mainForm.customerTableViewDialog.GroupID == this.groupID)
                    {
                        foreach (Symbol symbol in DicSymbol.Values)
                        {
                            foreach (Lay lay in symbol.DicLay.Values)
                            {
                                if (lay.CurrentPanel == mainForm.customerTableViewDialog.CurrentPanel)
                                {
                                    mainForm.customerTableViewDialog.dgvTableView.DataSource = symbol.DtSymbol;
                                    mainForm.customerTableViewDialog.InitShowHideAndSort();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SMExceptionLog.RecordExceptionLog(this.GetType().Name, "setTableSource", ex);
            }
        }

        #region 更改周期

        /// <summary>
        /// BeginInvoke needs a created, undisposed handle, which is why these checks come first. It
        /// queues setCycle on the UI thread and returns without waiting. The bool argument selects
        /// a custom cycle (true) or a menu switch (false).
        /// </summary>
        protected override void DefWndProc(ref Message m)
        {
            // 5123：切换周期，5125：自定义周期
            if (m.Msg == 5123)
            {
                if (this.IsHandleCreated == true && this.IsDisposed == false)
                {
                    this.BeginInvoke(new ChangeCycle(setCycle),false);

                }
            }
            else if (m.Msg == 5125)
            {
                if (this.IsHandleCreated == true && this.IsDisposed == false)
                {
                    this.BeginInvoke(new ChangeCycle(setCycle), true);
                }
            }

            // Every message, including these two, still reaches the base handler.
            base.DefWndProc(ref m);
        }
        /// <summary>
        /// 设置周期
        /// </summary>
        /// <param name="userDefine">是否是自定义周期，不是就是右键菜单切换周期</param>
        private void setCycle(bool userDefine)
        {
            // The timer stays stopped while series and per-cycle state are torn down, and
            // StartTimer at the end resumes it once everything is reset.
            this.StopTimer();
            this.axStockChartX.RemoveAllSeries();
            this.symbolObjectList.Clear();
            this.seriesList = new List<string>();
            //切换周期数据重置行情延时标识为，自动判断
            this.lastFirstDate = serverDateTime;
            
            this.axStockChartX.DisplayTitles = false;
            this.axStockChartX.DisplayTitleBorder = false;

            // -1 means the period type is unknown. The lay loop below fills it from the first lay
            // that succeeds, and newRegisterSS queries it from the server if it is still -1.
            this.currentDateType = -1;
            this.firstUpdateGraph = true;
            this.ChartSeriesForm.Hide();
            this.startDate = 0;
            this.formerDate = 0;

            this.hasKline = false;
            this.hasGetTimeKey = false;
            this.isNew = true;
            this.getOld = true;
            this.currentIndex = 0;
            this.hasNewMsg = false;
            this.redrawGraph = false;
            this.lastRecordCount = 0;
            this.appendTimeKey = string.Empty;
            this.canbUpdate = true;
            this.waitToUpdate = false;
            this.appendIndicator = false;
            this.appendLine = false;
            this.userZoomGraph = false;
            this.lockMenu = false;
            // The vertical pixel position resets to half the chart height.
            yPixel = this.axStockChartX.Height / 2;
            if (this.tsmiLockMenu != null)
            {
                this.tsmiLockMenu.Checked = false;
            }
            foreach (Symbol symbol in DicSymbol.Values)
            {
                // A custom cycle gives every symbol mainEventId. A menu switch takes the entry at
                // selectedEventIndex from each lay's Interval_Event_Map, so with several lays the
                // last successful one sets EventID. A lay whose lookup throws is logged and
                // skipped.
                if (userDefine)
                {
                    symbol.EventID = mainEventId;
                }
                else
                {
                    foreach (Lay lay in symbol.DicLay.Values)
                    {
                        //switch cycle
                        try
                        {
                            //当前eventid
                            symbol.EventID = lay.Interval_Event_Map[this.selectedEventIndex].EventID;
                            //当前数据类型
                            if (this.currentDateType == -1)
                            {
                                this.currentDateType = lay.Interval_Event_Map[this.selectedEventIndex].DateType;
                            }
                        }
                        catch (Exception ex)
                        {
                            SMExceptionLog.RecordExceptionLog(this.GetType().Name, "setCycle", ex);
                        }
                    }
                }
                //symbol添加请求前设置为获取用于请求历史数据的endtimekey，只能在symbol范围内使用
                symbol.ChangeCycle = true;
                symbol.HasMsg = false;
                //symbol初始化，画线，指标
                initChart(symbol);
            }
            
                
            //订阅数据
            foreach (Symbol symbol in DicSymbol.Values)
            {
                // Each symbol subscribes on its own background thread running registerSS, so
                // setCycle returns without waiting and these threads do not keep the process alive
                // on exit.
                ParameterizedThreadStart start = new ParameterizedThreadStart(registerSS);
                Thread thread = new Thread(start);
                thread.IsBackground = true;
                thread.Start(symbol);
            }

            // Panel heights are set only after every symbol has been rebuilt. Pending messages and
            // cached panes and indicators are then emptied before the timer restarts.
            this.setPanelHeight();
            //提前将剩余的消息丢弃了
            this.inHandleMsgList.Clear();
            this.allMsgList.Clear();
            this.fixedDigitPane.Clear();
            this.indicatorDic.Clear();
            this.StartTimer();
        }
        #endregion

        #region 订阅数据
        /// <summary>
        /// 弃用
        /// </summary>
        /// <param name="symbol"></param>
        private void newRegisterSS(Symbol symbol)
        {
            // The symbol's portfolio, strategy and version values are mapped through the system
            // data handler before they are used in the request.
            string portfolioID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).GetPortfolioID(symbol.PortfolioID);
            string strategyID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).GetStrategyID(symbol.StrategyID);
            string versionID = LuaFrameWork.SMGui.BaseForm.GetSystemDataHandler(this.guid).GetVersionID(symbol.VersionID);
            string eventID = symbol.EventID;
            int tmpCurrentDataType;
            //数据请求
            if (currentDateType == -1)
            {
                // If the period type is still unknown, it is fetched for this strategy, event and
                // version. A negative result ends the method without subscribing.
                if ((tmpCurrentDataType = LuaFrameWork.SystemFile.MethodFormCppDll.getEventDataType(LuaFrameWork.CallBackClass.ClientSession, strategyID, eventID, versionID)) >= 0)
                {
                    currentDateType = tmpCurrentDataType;
                }
                else
                {
                    return;
                }
            }
            //symbol changecycle
            if (symbol.ChangeCycle)
            {
                // endTimeKey is the start of the day after serverDateTime: year, month, day and
                // eight zeros, 16 characters. It must be set before getTimeKey, which counts back
                // from it. ChangeCycle is then cleared so later requests in this cycle keep these
                // keys.
                DateTime dtBegin = serverDateTime.AddDays(1);
                string month1 = dtBegin.Month.ToString().Length != 1 ? dtBegin.Month.ToString() : "0" + dtBegin.Month.ToString();
                string day1 = dtBegin.Day.ToString().Length != 1 ? dtBegin.Day.ToString() : "0" + dtBegin.Day.ToString();
                this.endTimeKey = dtBegin.Year + month1 + day1 + "00000000";
                this.startTimeKey = this.getTimeKey(this.mainEventId);

                symbol.ChangeCycle = false;
            }

            string condition = symbol.Condition;
            //获取历史数据标识，取决于timekey的存在与否，以及起始时间，截至时间
            if (symbol.KlineSeries.Count > 0 && !isTestVersion && currentDateType > 0)
            {
                // The range is appended as ";field#start:end", using the shared timeKeyField, only
                // when the symbol has K-line series, this is not a test version and
                // currentDateType is above zero. Otherwise the bare symbol condition is sent.
                condition += ";" +this.timeKeyField + "#" + this.startTimeKey + ":" + this.endTimeKey;
            }
            List<string> lsField = new List<string>();
            foreach(StrategyMonitor.SMGui.Common.Condition item in symbol.Fields)
            {
                lsField.Add(item.Name);
            }
            // requestID starts at int.MinValue and is passed by ref to the dispatcher. Whatever
            // value comes back is added to symbol.RequestID.
            int requestID = int.MinValue;
            // The server run mode picks the path. DTSServerRunSS registers with
            // OutEventDispatcher, passing the field list, then queries the SS info. Any other mode
            // registers with LuaDataDispatcher and then requests data for the returned request ID.
            if (BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == StrategyRunMode.DTSServerRunSS)
            {
                BaseForm.GetDialogWorkSpace(this.guid).OutEventDispatcher.RegistEventListener(portfolioID, strategyID, versionID, eventID, condition,
                    this.guid, ref requestID, lsField, this, false, null);
                symbol.RequestID.Add(requestID);

                StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo rssInfo = new StrategyMonitor.Server.OutEventDispatcher.RegistSSInfo();
                rssInfo.portfolioID = portfolioID;
                rssInfo.strategyID = strategyID;
                rssInfo.versionID = versionID;
                rssInfo.eventID = eventID;
                BaseForm.GetDialogWorkSpace(this.guid).OutEventDispatcher.QuerySS(rssInfo, this.guid);
            }
            else
            {
                BaseForm.GetDialogWorkSpace(this.guid).LuaDataDispatcher.RegistEventListener(eventID, condition, this.guid, ref requestID, this);
                symbol.RequestID.Add(requestID);
                BaseForm.GetDialogWorkSpace(this.guid).LuaDataDispatcher.RequestLuaData(eventID, requestID);
            }
        }
        #endregion
    }
}
