using DonetStock;
using LuaFrameWork;
using LuaFrameWork.SMGui;
using StrategyMonitor.SMGui.Common;
using LuaFrameWork.Server;
using LuaFrameWork.SMGui.CustomerControls.NewGraph;
using StrategyMonitor.Server;
using StrategyMonitor.SMGui.CustomerControls;
using IndicatorType = DonetStock.IndicatorType;
using StrategyMonitor.SMGui.Utils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace StockMonitor.Controls
{
    /// <summary>
    /// The chart's menus (menu bar, right-click menu and their handlers), the properties the
    /// workspace sets before InitEvent, the start of data receipt and the user's own indicators.
    /// </summary>
    public partial class ChartGraphObj : ChartGraph, IEventListener, IDisplayGUIData
    {
        private ToolStrip menuBar;
        private bool hideDropDownMenu;
        private ToolStripItem fullScreenMenu = null;
        private ToolStripMenuItem tsmiTable, tsmiTableInMenu, tsmiUpdate, tsmiDelete, tsmiLineStudy, tsmiDeletePaintLine, MenuItemFillOrRevert;
        private bool hasKLine;
        private bool isTestVersion;
        private bool m_HasNewData;
        private BufferedGraphics m_myBuffer;
        private Form indForm;
        private Form changeSizeForm = new Form();
        private Form stvd = new Form();
        private Sub relateSub;
        private int groupID;
        private System.Windows.Forms.Timer refreshTimer;
        /// <summary>The user's own indicators by lay ID, kept over a rebuild of the panels.</summary>
        private List<KeyValuePair<int, BaseIndicator>> savedIndicators = new List<KeyValuePair<int, BaseIndicator>>();

        private static StrategyStudio.Common.CommonSQLiteHandler SQLiteHandler
        {
            get { return LuaFrameWork.SystemFile.SQLLiteHelper.GetInstance().GetCommonSQLiteHandler(LuaFrameWork.SystemFile.SQLiteDBType.SMHandle); }
        }

        public ToolStrip MenuBar { get { return menuBar; } set { menuBar = value; } }
        public bool HideDropDownMenu { get { return hideDropDownMenu; } set { hideDropDownMenu = value; } }
        public ContextMenuStrip Cms { get { return cms; } }
        public string Guid { get { return guid; } set { guid = value; } }
        public bool UseCache { get { return useCache; } set { useCache = value; } }
        public string WorkSpaceID { get { return workSpaceID; } set { workSpaceID = value; } }
        public Sub RelateSub { get { return relateSub; } set { relateSub = value; } }
        public Dictionary<int, string> Pararmeter { get { return pararmeter; } set { pararmeter = value; } }
        public int GroupID { get { return groupID; } set { groupID = value; } }
        /// <summary>Where the right-click menu was last opened; new lines start there.</summary>
        public Point LastClickMp { get; set; }
        /// <summary>
        /// The pen PaintLineForm (线条设置) chose for lines drawn from the menu: type name, line colour,
        /// selected colour, width, dash array or null for a solid line; null keeps a line's own.
        /// </summary>
        public object[] PaintLineParam { get; set; }

        private ChartPanel currentChartPanel
        {
            get
            {
                int id = GetPanelIDByPoint(LastClickMp);
                return dicChartPanel.ContainsKey(id) ? dicChartPanel[id] : dicChartPanel.Values.FirstOrDefault();
            }
        }

        private Stock CurrentStock
        {
            get
            {
                ChartPanel cp = currentChartPanel;
                return cp != null && dicStock.ContainsKey(cp.PanelID) ? dicStock[cp.PanelID] : dicStock.Values.FirstOrDefault();
            }
        }

        /// <summary>
        /// Mouse handling for the menus, and the loops that move received data into the chart.
        /// </summary>
        public void InitEvent()
        {
            this.MouseUp += new MouseEventHandler(ChartGraphObj_MouseUp);
            refreshTimer = new System.Windows.Forms.Timer();
            refreshTimer.Interval = 200;
            refreshTimer.Tick += delegate { RefreshMsg(); RefreshGraphInterval(); };
            refreshTimer.Start();
            new Thread(SetValueByLuaLoop) { IsBackground = true }.Start();
            this.Disposed += delegate { m_Run4RefreshMsgLoop = false; refreshTimer.Stop(); };
        }

        private void ChartGraphObj_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            LastClickMp = e.Location;
            if (cpPrecinct != null && isPrecinctMouseUp && dragCMSs.ContainsKey(cpPrecinct.PanelID))
            {
                ProcessDragCMSFilter();
                dragCMSs[cpPrecinct.PanelID].Show(this, e.Location);
                return;
            }
            ProcessCMSFilter(e);
            cms.Show(this, e.Location);
        }

        /// <summary>
        /// Each stock asks the strategy for its data on its own thread (the answer is waited for),
        /// and so do the chips of a lay that has them.
        /// </summary>
        public void StartReceiveGraphData()
        {
            FixLoadLocalCache();
            foreach (Stock stock in dicStock.Values.ToList())
            {
                new Thread(RegisterSS) { IsBackground = true }.Start(stock);
                if (stock.Lay.Graph.CustomChips != null)
                {
                    new Thread(RegisterChipsSS) { IsBackground = true }.Start(stock);
                }
            }
        }

        /// <summary>
        /// A second candle of the same event under another condition, drawn on the panel of the
        /// lay at layIndex, for comparison.
        /// </summary>
        public void AddContrastCandle(int panelId, string condition)
        {
            if (!dicStock.ContainsKey(panelId))
            {
                return;
            }
            Stock stock = dicStock[panelId];
            CandleSeries main = dicChartPanel[panelId].SeriesDic.Values.OfType<CandleSeries>().FirstOrDefault();
            if (main == null)
            {
                return;
            }
            string eventKey = CommonMethod.GetGuid();
            string prefix = stock.Lay.LayID + "-";
            Func<string, string> field = f => eventKey + "-" + (f.StartsWith(prefix) ? f.Substring(prefix.Length) : f);
            AddCandle(eventKey, field(main.OpenField), field(main.HighField), field(main.LowField), field(main.CloseField), panelId, true);
            SetCandle(eventKey, Color.Orange, Color.DeepSkyBlue, Color.Orange, Color.DeepSkyBlue, 0.01, 2, CandleType.American, false);
            new Thread(RegiserContrastSS) { IsBackground = true }.Start(new object[] { stock, condition, eventKey });
        }

        /// <summary>A version ID whose second '_' segment is "2" is a test version.</summary>
        private void JudgeTestVersion(string versionID)
        {
            string[] vs = (versionID ?? "").Split('_');
            isTestVersion = vs.Length > 1 && vs[1] == "2";
        }

        private void ClearLeaveCache()
        {
            dicChartPanel.Clear();
        }

        private void DrawChartSeries()
        {
            if (chartSeriesForm.Visible)
            {
                chartSeriesForm.Refresh();
            }
        }

        /// <summary>The name of the period the panel's stock shows.</summary>
        public string GetCycleName(int panelID)
        {
            if (!dicStock.ContainsKey(panelID))
            {
                return string.Empty;
            }
            Stock stock = dicStock[panelID];
            IntervalElement ie = stock.Lay.Interval_Event_Map.FirstOrDefault(i => i.EventID == stock.CurEventID);
            return ie != null ? ie.Interval : stock.Lay.CurrentInterval;
        }

        private static string GetSMTimeKeyByDate(DateTime date)
        {
            return CommonMethod.GetTimeKey(date);
        }

        #region 菜单事件

        private void tsddView_DropDownOpening(object sender, EventArgs e)
        {
            if (tsmiTableInMenu != null && tsmiTable != null)
            {
                tsmiTableInMenu.Checked = tsmiTable.Checked;
            }
        }

        private void tsddFormula_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownItem dd = sender as ToolStripDropDownItem;
            bool hasIndicator = IndList.Count > 0;
            foreach (ToolStripItem item in dd.DropDownItems)
            {
                if (item.Name == "tsmiUpdateInMenu" || item.Name == "tsmiDeleteInMenu")
                {
                    item.Enabled = hasIndicator;
                }
            }
        }

        private void tsddTool_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripDropDownItem dd = sender as ToolStripDropDownItem;
            bool hasLine = dicChartPanel.Values.Any(cp => cp.PaintLineList.Count > 0);
            foreach (ToolStripItem item in dd.DropDownItems)
            {
                if (item.Name == "tsmiDeleteAllPaintLineInMenu" || item.Name == "tsmiDeletePaintLineInMenu")
                {
                    item.Enabled = hasLine;
                }
            }
        }

        private void cms_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (tsmiUpdate != null)
            {
                tsmiUpdate.Enabled = tsmiDelete.Enabled = IndList.Count > 0;
            }
            if (tsmiDeletePaintLine != null)
            {
                tsmiDeletePaintLine.Enabled = dicChartPanel.Values.Any(cp => cp.PaintLineList.Any(pl => pl.Selected));
            }
        }

        /// <summary>
        /// Lists the lay's periods (its Interval_Event_Map); the chosen one becomes the stock's
        /// event, and the data of that event is asked for.
        /// </summary>
        private void tsiChangeInterval_Click(object sender, EventArgs e)
        {
            Stock stock = CurrentStock;
            if (stock == null || stock.Lay.Interval_Event_Map.Count == 0)
            {
                return;
            }
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (IntervalElement ie in stock.Lay.Interval_Event_Map)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(ie.Interval);
                item.Checked = ie.EventID == stock.CurEventID;
                IntervalElement chosen = ie;
                item.Click += delegate
                {
                    stock.CurEventID = chosen.EventID;
                    stock.CurDataType = chosen.DateType;
                    stock.Lay.CurrentInterval = chosen.Interval;
                    stock.MsgDic.Clear();
                    ClearGraph();
                    SetIntervalType(stock);
                    new Thread(BaseForm.GetSystemDataHandler(guid).MainFormInstance.TheServerRunMode == LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS
                        ? new ParameterizedThreadStart(RegisterSS) : delegate { RegisterSS4PureLua(); }) { IsBackground = true }.Start(stock);
                };
                menu.Items.Add(item);
            }
            menu.Show(this, LastClickMp);
        }

        /// <summary>"InEvent.&lt;event&gt;": the in-event's dialog, filled from the clicked record's fields.</summary>
        private void tsiNormal_Click(object sender, EventArgs e)
        {
            CommonAction action = (sender as ToolStripItem).Tag as CommonAction;
            Stock stock = CurrentStock;
            Dictionary<string, StrategyMonitor.Server.SSMessageContainer.FieldInfo> data = stock == null ? null : GetGraphData(GetIndexByPoint(LastClickMp), stock.Lay.LayID);
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (FieldMapField fmf in action.ActionReceiver.FieldMap.Values)
            {
                string name = fmf.Param.Substring(fmf.Param.IndexOf('.') + 1);
                values[fmf.Field] = data != null && data.ContainsKey(name) && data[name].FieldValue != null ? data[name].FieldValue.ToString() : fmf.Param;
            }
            EventDialog dialog = new EventDialog(action.ActionReceiver.ReceiverObject, values, guid);
            BaseForm.GetDialogWorkSpace(guid).AddLuaDealWithForm(action.ActionReceiver.ReceiverObject, dialog);
            DTSTools.ShowFormByTopMost(dialog, action.ActionReceiver.TopMostType, guid);
        }

        private void tsmiImportStatements_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                new Thread(ImportStatements) { IsBackground = true }.Start();
            }
        }

        /// <summary>An action without a receiver runs its Lua script.</summary>
        private void tsiRightMenu_Click(object sender, EventArgs e)
        {
            CommonAction action = (sender as ToolStripItem).Tag as CommonAction;
            if (action == null)
            {
                return;
            }
            ProcessLuaScript(!string.IsNullOrEmpty(action.RightMenuItem.OnClick) ? action.RightMenuItem.OnClick : action.OnClick);
        }

        /// <summary>表格显示: the current panel's data as a table.</summary>
        private void tsmiTable_Click(object sender, EventArgs e)
        {
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = DataSource.Copy() };
            Form form = new Form { Text = Name, Size = new Size(600, 400) };
            form.Controls.Add(grid);
            form.Show(this);
        }

        private void menuItemGui_Click(object sender, EventArgs e)
        {
            new ChangePositionOrSize(this).Show(this);
        }

        private void MenuItemFillOrRevert_Click(object sender, EventArgs e)
        {
            fullScreenMenu.PerformClick();
            MenuItemFillOrRevert.Text = fullScreenMenu.Text;
        }

        /// <summary>添加交易指标: the indicator types to choose from; the chosen one is drawn on the panel.</summary>
        private void tsmiIndicator_Click(object sender, EventArgs e)
        {
            ChartPanel cp = currentChartPanel;
            if (cp == null)
            {
                return;
            }
            indForm = new Form { Text = "添加交易指标", Size = new Size(220, 360), StartPosition = FormStartPosition.CenterParent };
            ListBox list = new ListBox { Dock = DockStyle.Fill };
            list.Items.AddRange(Enum.GetNames(typeof(IndicatorType)));
            list.DoubleClick += delegate
            {
                if (list.SelectedItem != null && dicStock.ContainsKey(cp.PanelID))
                {
                    AddUserIndicator(dicStock[cp.PanelID].Lay.LayID, (IndicatorType)Enum.Parse(typeof(IndicatorType), list.SelectedItem.ToString()), null);
                    indForm.Close();
                }
            };
            indForm.Controls.Add(list);
            indForm.Show(this);
        }

        /// <summary>编辑交易指标: the periods of the last indicator, edited in a property grid.</summary>
        private void tsmiUpdate_Click(object sender, EventArgs e)
        {
            if (savedIndicators.Count == 0)
            {
                return;
            }
            KeyValuePair<int, BaseIndicator> last = savedIndicators[savedIndicators.Count - 1];
            Form form = new Form { Text = last.Value.IndZhName, Size = new Size(300, 300), StartPosition = FormStartPosition.CenterParent };
            PropertyGrid grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObjects = last.Value.IndParams.ToArray() };
            form.Controls.Add(grid);
            form.FormClosed += delegate
            {
                double[] periods = last.Value.IndParams.Select(p => p.ParamValue).ToArray();
                RemoveUserIndicator(last);
                AddUserIndicator(last.Key, last.Value.IndType, periods);
            };
            form.Show(this);
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            if (savedIndicators.Count > 0)
            {
                RemoveUserIndicator(savedIndicators[savedIndicators.Count - 1]);
                RefreshGraph();
            }
        }

        /// <summary>
        /// A line of the chosen type, started where the right-click menu was opened; the tool bar's
        /// 工具 menu has no such point (before any right-click it is the chart's corner, above the
        /// panel's plot, where the line is not seen), so its lines start in the middle of the panel.
        /// </summary>
        private void tsmiL_Click(object sender, EventArgs e)
        {
            ChartPanel cp = currentChartPanel;
            PaintLineBase line = CreatePaintLine((PaintLineType)(sender as ToolStripItem).Tag);
            if (cp == null || line == null)
            {
                return;
            }
            line.CgInstance = this;
            if (PaintLineParam != null)
            {
                line.LineColor = (Color)PaintLineParam[1];
                line.SelectedColor = (Color)PaintLineParam[2];
                line.LineWidth = (int)PaintLineParam[3];
                line.LineStyle = (float[])PaintLineParam[4];
            }
            line.OwnedPanelID = cp.PanelID;
            line.ZOrder = CommonMethod.GetNewNumber();
            Point at = (sender as ToolStripItem).OwnerItem == tsmiLineStudy ? LastClickMp : new Point(cp.Rect.X + cp.Rect.Width / 2, cp.Rect.Y + cp.Rect.Height / 2);
            if (line.Init(at))
            {
                cp.PaintLineList.Add(line);
                RefreshGraph();
            }
        }

        /// <summary>线条设置: PaintLineForm sets PaintLineParam, the pen of the lines drawn from the menu.</summary>
        private void tsmiSet_Click(object sender, EventArgs e)
        {
            using (PaintLineForm form = new PaintLineForm { CgInstance = this })
            {
                form.ShowDialog(this);
            }
        }

        private void tsmiDeleteAllPaintLine_Click(object sender, EventArgs e)
        {
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                cp.PaintLineList.Clear();
            }
            RefreshGraph();
        }

        private void tsmiDeletePaintLine_Click(object sender, EventArgs e)
        {
            foreach (ChartPanel cp in dicChartPanel.Values)
            {
                cp.PaintLineList.RemoveAll(pl => pl.Selected);
            }
            RefreshGraph();
        }

        /// <summary>放大: zooms to the dragged range (as a left-button drag does).</summary>
        private void tsiEnlarge_Click(object sender, EventArgs e)
        {
            int from = Math.Min(GetMouseDownIndex(), GetMouseUpIndex());
            int to = Math.Max(GetMouseDownIndex(), GetMouseUpIndex());
            if (from >= 0 && to > from)
            {
                FirstVisibleRecord = from;
                LastVisibleRecord = to;
                RefreshGraph();
            }
        }

        /// <summary>复制数据: the dragged range's rows, tab-separated, to the clipboard.</summary>
        private void tsiCopyData_Click(object sender, EventArgs e)
        {
            int from = Math.Max(0, Math.Min(GetMouseDownIndex(), GetMouseUpIndex()));
            int to = Math.Min(DataSource.Rows.Count - 1, Math.Max(GetMouseDownIndex(), GetMouseUpIndex()));
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Join("\t", DataSource.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName)));
            for (int i = from; i <= to; i++)
            {
                sb.AppendLine(string.Join("\t", DataSource.Rows[i].ItemArray));
            }
            Clipboard.SetText(sb.ToString());
        }

        #endregion

        #region 用户指标

        /// <summary>
        /// Adds an indicator on the panel of the lay, fed by the lay's candle (its close, open,
        /// high and low fields); periods null keeps the indicator's defaults.
        /// </summary>
        private void AddUserIndicator(int layID, IndicatorType type, double[] periods)
        {
            Stock stock = dicStock.Values.FirstOrDefault(s => s.Lay.LayID == layID);
            CandleSeries candle = stock == null ? null : dicChartPanel[stock.PanelID].SeriesDic.Values.OfType<CandleSeries>().FirstOrDefault();
            BaseIndicator ind = candle == null ? null : AddIndicator(type);
            if (ind == null)
            {
                return;
            }
            string id = CommonMethod.GetGuid();
            string[] source = ind.SourceDic.Keys.Select(k => k.StartsWith("Open") ? candle.OpenField : k.StartsWith("High") ? candle.HighField
                : k.StartsWith("Low") ? candle.LowField : candle.CloseField).ToArray();
            ind.SetParam(ind.Fields.Select(f => id + "-" + f).ToArray(), source, periods ?? ind.IndParams.Select(p => p.ParamValue).ToArray(), stock.PanelID);
            // The bars already drawn get their values; new bars get theirs as they are set.
            for (int r = 0; r < DataSource.Rows.Count; r++)
            {
                ind.Set(r, null);
            }
            savedIndicators.Add(new KeyValuePair<int, BaseIndicator>(layID, ind));
            RefreshGraph();
        }

        private void RemoveUserIndicator(KeyValuePair<int, BaseIndicator> entry)
        {
            savedIndicators.Remove(entry);
            DeleteIndicator(entry.Value);
        }

        /// <summary>Keeps the user's indicators (type and periods) before the panels are rebuilt.</summary>
        public void SaveLocalSavedIndicator()
        {
            savedIndicators = savedIndicators.ToList();
        }

        /// <summary>Draws the kept indicators again on the rebuilt panels of their lays.</summary>
        public void AddLocalSavedIndicator()
        {
            List<KeyValuePair<int, BaseIndicator>> saved = savedIndicators;
            savedIndicators = new List<KeyValuePair<int, BaseIndicator>>();
            foreach (KeyValuePair<int, BaseIndicator> kv in saved)
            {
                AddUserIndicator(kv.Key, kv.Value.IndType, kv.Value.IndParams.Select(p => p.ParamValue).ToArray());
            }
        }

        #endregion
    }
}
