/*
 * Keeps the chart control's vertical scales, panel titles and visible record window in step with
 * the monitored symbols' series and indicators, driven by two timer handlers. When new messages
 * are waiting and the chart is free, tmrSymbolTick feeds them through updateGraph, either all
 * stored messages after a redraw request or only the pending ones, then moves the visible window
 * and calls setYScale. setYScale fits each panel's Y range, rebuilds each panel's title from one
 * chosen record, turns spare right-hand space into earlier records, repeats itself while the
 * window keeps moving, and finishes with DrawIndicatorTitle. DrawIndicatorTitle appends MA and
 * BOLL readings to the main panel title that setYScale saved on the symbol, so it must run after
 * setYScale. msgLock guards the message lists and the indicator title drawing.
 */
namespace StrategyMonitor.SMGui.CustomerControls
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Utils;

    public partial class CustomStockChart : System.Windows.Forms.UserControl, StrategyMonitor.Server.IEventListener, LuaFrameWork.Server.IDisplayGUIData
    {
        /// <summary>
        /// Values equal to this constant are treated as absent: they are left out of the extreme
        /// lists in setYScale, skipped when reading title values, and shown as empty text by
        /// GetStrValue.
        /// </summary>
        private const double NoChartValue = -987654321d;

        /// <summary>
        /// Returns true if any auto-scaled panel got a new range in this pass or in any nested
        /// pass. Each symbol's panels are scaled either from visible data or from a fixed layout
        /// range, then titled. After that the horizontal layout is adjusted, and the method calls
        /// itself again if the visible window moved.
        /// </summary>
        private bool setYScale()
        {
            bool result = false;
            // The window on entry is kept so the end of the method can tell whether the layout
            // changes below moved the view.
            int libFirst = axStockChartX.FirstVisibleRecord;
            int libLast = axStockChartX.LastVisibleRecord;
            double lastValueDate = -1.0;
            int eventLast = 0;
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (int panelID in symbol.DicAllSeries.Keys)
                {
                    List<Symbol.SymbolSeries> seriesList = symbol.DicAllSeries[panelID].SeriesList;
                    // Panels listed in fixedDigitPane keep the user-defined range from their
                    // layout; every other panel is fitted to its visible data.
                    if (!fixedDigitPane.Contains(panelID))
                    {
                        double HighValue = 0;
                        double LowValue = 0;
                        List<double> MaxValueList = new List<double>();
                        List<double> MinValueList = new List<double>();
                        // Each series adds its visible maximum and minimum unless the value is
                        // absent, so a panel with nothing in view leaves both lists empty. The
                        // combined extremes then come from getHighValue and getLowValue.
                        for (int i = 0; i < seriesList.Count; i++)
                        {
                            double MaxValue = axStockChartX.GetVisibleMaxValue(seriesList[i].Series);
                            double MinValue = axStockChartX.GetVisibleMinValue(seriesList[i].Series);
                            if (MaxValue != NoChartValue)
                            {
                                MaxValueList.Add(MaxValue);
                            }
                            if (MinValue != NoChartValue)
                            {
                                MinValueList.Add(MinValue);
                            }
                        }
                        HighValue = getHighValue(MaxValueList);
                        LowValue = getLowValue(MinValueList);
                        // The scale is set only when the range changed or is flat, and a 0 to 0
                        // result is skipped while the stored range is nonzero. For example, a
                        // first empty pass gives 0 and 0 against a stored 0 and 0, so it scales to
                        // 100 and 0 and stores those; a later 0 and 0 then leaves that stored
                        // range alone.
                        if ((HighValue != symbol.DicAllSeries[panelID].HighValue || LowValue != symbol.DicAllSeries[panelID].LowValue || HighValue == LowValue)
                            && (HighValue != 0 || LowValue != 0 || (symbol.DicAllSeries[panelID].HighValue == 0 && symbol.DicAllSeries[panelID].LowValue == 0)))
                        {
                            result = true;
                            // The padding is a tenth of the span on each side. For example, a low
                            // of 20 and a high of 120 give a spread of 10, and the scale becomes
                            // 130 to 10 before the zero rules below.
                            double Spread = (HighValue - LowValue) / 10.0;
                            // A flat range has no span, so the padding comes from the value
                            // itself. For example, 50 and 50 give a spread of 5 and a scale of 55
                            // to 45. For a negative flat value the spread uses its magnitude.
                            if (HighValue == LowValue)
                            {
                                Spread = Math.Abs(HighValue) / 10.0;
                            }
                            // A zero top becomes 100. A negative top is padded upward but never
                            // past zero. For example, a high of -3 and a low of -40 give a spread
                            // of 3.7, and because -3 + 3.7 is at least 0 the top is set to 0.
                            if (HighValue >= 0)
                            {
                                if (HighValue == 0)
                                    HighValue = 100.0;
                                else
                                    HighValue += Spread;
                            }
                            else
                            {
                                if (HighValue + Spread >= 0)
                                {
                                    HighValue = 0;
                                }
                                else
                                {
                                    HighValue += Spread;
                                }
                            }
                            // A non-negative bottom is padded downward but floored at zero, so a
                            // low of 2 with a spread of 5 becomes 0. A negative bottom always gets
                            // the full padding.
                            if (LowValue >= 0)
                            {
                                if (LowValue - Spread >= 0)
                                {
                                    LowValue -= Spread;
                                }
                                else
                                {
                                    LowValue = 0;
                                }
                            }
                            else
                            {
                                LowValue -= Spread;
                            }

                            // The stored range is what the next pass compares against to decide
                            // whether to rescale.
                            axStockChartX.SetYScale(panelID, HighValue, LowValue);
                            symbol.DicAllSeries[panelID].HighValue = HighValue;
                            symbol.DicAllSeries[panelID].LowValue = LowValue;
                        }

                    }
                    else
                    {
                        // The fixed range comes from the layout of the panel's first series. The
                        // left Y coordinate is used before the right one, and if neither is set
                        // the panel's scale is not touched.
                        if (seriesList.Count > 0)
                        {
                            int idLay = seriesList[0].LayID;
                            StrategyMonitor.SMGui.Common.Lay lay = symbol.DicLay[idLay];
                            if (lay.Graph.CoordinateLeftY != null)
                            {
                                axStockChartX.SetYScale(panelID, System.Convert.ToDouble(lay.Graph.CoordinateLeftY.UserDefineMax), System.Convert.ToDouble(lay.Graph.CoordinateLeftY.UserDefineMin));
                            }
                            else if (lay.Graph.CoordinateRightY != null)
                            {
                                axStockChartX.SetYScale(panelID, System.Convert.ToDouble(lay.Graph.CoordinateRightY.UserDefineMax), System.Convert.ToDouble(lay.Graph.CoordinateRightY.UserDefineMin));
                            }
                        }
                    }
                    // Titles are rebuilt for every panel that has series, whether it is fixed or
                    // auto-scaled.
                    if (seriesList.Count > 0)
                    {
                        try
                        {
                            eventLast = 0;
                            // With crosshairs on, the title shows the record under the crosshair;
                            // otherwise it shows the last visible record.
                            if (this.axStockChartX.CrossHairs)
                            {
                                eventLast = this.currentRecord;
                            }
                            else
                            {
                                eventLast = this.axStockChartX.LastVisibleRecord;
                            }
                            lastValueDate = axStockChartX.GetJDate(seriesList[0].Series, eventLast);
                            // The date is clamped to the symbol's LastValueDate, so the title
                            // never looks up a date later than that.
                            if (lastValueDate > symbol.LastValueDate)
                            {
                                lastValueDate = symbol.LastValueDate;
                            }
                            // The text and colour strings are built in step as semicolon-separated
                            // lists. The first entry holds the prefix and the panel font colour,
                            // then there is one entry per TitleIndex field, so the nth colour
                            // lines up with the nth text piece.
                            StringBuilder TitleStr = new StringBuilder();
                            StringBuilder TitleColor = new StringBuilder();
                            TitleStr.Append(symbol.DicAllSeries[panelID].Prefix + " ;");
                            TitleColor.Append(System.Drawing.ColorTranslator.ToOle(symbol.DicAllSeries[panelID].PanelLay.DrawTxtfont.Color).ToString() + ";");
                            foreach (int index in symbol.DicAllSeries[panelID].TitleIndex.Keys)
                            {
                                string strField = symbol.DicAllSeries[panelID].TitleIndex[index];
                                // When no message is stored for this date, the field is shown with
                                // an empty value.
                                if (symbol.DicMsgShow.ContainsKey(lastValueDate))
                                {
                                    string Value = string.Empty;
                                    // The first series with this field and a present value at the
                                    // date supplies the text. If there is none, the stored
                                    // message's field value is used instead. Any exception in this
                                    // block is logged by the catch below; that panel's title is
                                    // left as it was for this pass, and later panels still run.
                                    foreach (Symbol.SymbolSeries seriesS in symbol.DicAllSeries[panelID].SeriesList)
                                    {
                                        if (seriesS.Field == strField)
                                        {
                                            if (this.axStockChartX.GetValueByJDate(seriesS.Series, lastValueDate) != NoChartValue)
                                            {
                                                Value = axStockChartX.GetValueByJDate(seriesS.Series, lastValueDate).ToString();
                                                break;
                                            }
                                        }
                                    }
                                    if (Value == null || Value == "")
                                        Value = symbol.DicMsgShow[lastValueDate].FieldInfoDic[strField].FieldValue.ToString();
                                    TitleStr.Append(strField + " = " + Value + " ;");
                                }
                                else
                                {
                                    TitleStr.Append(strField + " = ;");
                                }
                                // A per-field colour keyed by title index overrides the panel font
                                // colour.
                                if (symbol.DicAllSeries[panelID].PanelLay.Graph.TitleTextFieldColor.ContainsKey(index))
                                {
                                    TitleColor.Append(System.Drawing.ColorTranslator.ToOle(symbol.DicAllSeries[panelID].PanelLay.Graph.TitleTextFieldColor[index].TitleColor).ToString() + ";");
                                }
                                else
                                {
                                    TitleColor.Append(System.Drawing.ColorTranslator.ToOle(symbol.DicAllSeries[panelID].PanelLay.DrawTxtfont.Color).ToString() + ";");
                                }
                            }
                            this.axStockChartX.SetPanelTitle(panelID, TitleStr.ToString(), TitleColor.ToString());
                            // The main panel's title is saved on the symbol so DrawIndicatorTitle
                            // can append MA and BOLL readings to it.
                            if (panelID == symbol.MainPanelID)
                            {
                                symbol.StrTitle = TitleStr.ToString();
                                symbol.StrColor = TitleColor.ToString();

                            }
                        }
                        catch (Exception largeE)
                        {
                            LuaFrameWork.SMGui.Common.SMExceptionLog.RecordExceptionLog(this.GetType().Name, "setYScale", largeE);
                        }
                    }
                }
            }
            // Unless the user has zoomed, a chart with fewer records than the display maximum is
            // pinned to record 1, and the leftover width becomes right-hand blank space. This is
            // recomputed only when the record count changes. For example, a workspace of 800, 50
            // records and an xScaleSpace of 10 give 300 pixels of space and a spaceRate of 0.375.
            if (!userZoomGraph)
            {
                if (axStockChartX.RecordCount < axStockChartX.MaxDisplayRecords)
                {
                    if (axStockChartX.RecordCount != lastRecordCount)
                    {
                        axStockChartX.FirstVisibleRecord = 1;
                        axStockChartX.RightDrawingSpacePixels = getWorkSpace() - axStockChartX.RecordCount * xScaleSpace;
                        spaceRate = (double)axStockChartX.RightDrawingSpacePixels / (double)getWorkSpace();
                    }
                    lastRecordCount = axStockChartX.RecordCount;
                }
                else
                {
                    // Once records fill the display there is no blank space on the right.
                    spaceRate = 0;
                    axStockChartX.RightDrawingSpacePixels = 0;
                }
            }
            // When there is blank space on the right while earlier records are hidden, the blank
            // pixels are turned back into records. For example, with a workspace of 800, space of
            // 200, first record 21 and 81 records, the column width is 600/60 = 10 and the shift
            // is 20, which covers all 20 hidden records. The space then drops to 0 and the view
            // starts at 1.
            if (axStockChartX.RightDrawingSpacePixels > 0 && axStockChartX.FirstVisibleRecord > 1
                && axStockChartX.RecordCount > axStockChartX.FirstVisibleRecord
                && getWorkSpace() - axStockChartX.RightDrawingSpacePixels >= axStockChartX.RecordCount - axStockChartX.FirstVisibleRecord)
            {
                // This counts the records hidden to the left of the view.
                int emptyRecord = axStockChartX.FirstVisibleRecord - 1;
                // The condition above skips this when the first visible record equals the record
                // count, or when the columns are narrower than one pixel.
                int colWidthPixels = (getWorkSpace() - axStockChartX.RightDrawingSpacePixels) / (axStockChartX.RecordCount - axStockChartX.FirstVisibleRecord);
                // Integer division rounds the shift down. For example, with space 100 and first
                // record 21, the column width is 700/60 = 11 and the shift is 100/11 = 9. That is
                // fewer than 20, so the view starts at 12 and the space is dropped.
                int changeLength = axStockChartX.RightDrawingSpacePixels / colWidthPixels;
                if (changeLength >= emptyRecord)
                {
                    axStockChartX.RightDrawingSpacePixels = axStockChartX.RightDrawingSpacePixels - emptyRecord * colWidthPixels;
                    axStockChartX.FirstVisibleRecord = 1;
                    spaceRate = (double)axStockChartX.RightDrawingSpacePixels / (double)getWorkSpace();
                }
                else
                {
                    axStockChartX.RightDrawingSpacePixels = 0;
                    axStockChartX.FirstVisibleRecord = axStockChartX.FirstVisibleRecord - changeLength;
                    spaceRate = 0;
                }
            }
            // Pinning or pulling back the view shows other records than those just scaled, so the
            // scale is taken again over the records now in view.
            if (libFirst != axStockChartX.FirstVisibleRecord || libLast != axStockChartX.LastVisibleRecord)
            {
                // Recursion stops at the first pass that leaves the window unchanged. Only that
                // pass reaches DrawIndicatorTitle, and the outer passes return straight after it.
                return setYScale() || result;
            }
            // Indicator titles run last, so MA and BOLL text is appended to the main titles saved
            // in this pass.
            DrawIndicatorTitle();
            return result;
        }

        /// <summary>
        /// Formats to two decimals with the current culture, so 3.14159 becomes "3.14"; an absent
        /// value gives an empty string.
        /// </summary>
        public string GetStrValue(double value)
        {
            if (value == NoChartValue)
            {
                return string.Empty;
            }
            else
            {
                return value.ToString("0.00");
            }
        }

        /// <summary>
        /// Under msgLock, reads each indicator's values at the crosshair record or the last visible
        /// record, using series names made from the indicator name plus fixed suffixes. Most
        /// indicator types replace their panel's title. MA and BOLL readings are collected per
        /// panel and appended to the main panel title that setYScale saved.
        /// </summary>
        public void DrawIndicatorTitle()
        {
            lock (this.msgLock)
            {
                int evetLast = 0;
                if (this.axStockChartX.CrossHairs)
                {
                    evetLast = this.currentRecord;
                }
                else
                {
                    evetLast = this.axStockChartX.LastVisibleRecord;
                }
                // Both maps are keyed by panel ID and collect MA as well as BOLL text.
                Dictionary<int, string> bollInfo = new Dictionary<int, string>();
                Dictionary<int, string> bollStrColor = new Dictionary<int, string>();
                // In every case the colour string has one entry for each semicolon-separated piece
                // of the text. For example, ATR's "name; ATR=x;" has two pieces and two colours.
                foreach (IndicatorInfo info in indicatorDic.Values)
                {
                    string strInfo = string.Empty;
                    string strColor = string.Empty;
                    switch (info.IndicatorType)
                    {
                        // DIFF comes from the MACD series, DEA from the signal series and the MACD
                        // value from the histogram series.
                        case IndicatorType.MACD:
                            double macdh = axStockChartX.GetValue(info.Name + "-MACDH", evetLast);
                            double macdI = axStockChartX.GetValue(info.Name + "-MACD", evetLast);
                            double macdS = axStockChartX.GetValue(info.Name + "-MACD Signal", evetLast);
                            string strMacdh = GetStrValue(macdh);
                            string strMacdI = GetStrValue(macdI);
                            string strMacdS = GetStrValue(macdS);
                            strInfo = info.Name + " DIFF=" + strMacdI + "; DEA=" + strMacdS + "; MACD=" + strMacdh + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Lime).ToString() + ";";
                            break;
                        case IndicatorType.KDJ:
                            double kdjk = axStockChartX.GetValue(info.Name + " %K", evetLast);
                            // The D value is read from the series named exactly after the
                            // indicator.
                            double kdjd = axStockChartX.GetValue(info.Name, evetLast);
                            double kdjj = axStockChartX.GetValue(info.Name + " %J", evetLast);
                            string strK = GetStrValue(kdjk);
                            string strD = GetStrValue(kdjd);
                            string strJ = GetStrValue(kdjj);
                            strInfo = info.Name + " K=" + strK + "; D=" + strD + "; J=" + strJ + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + "; " + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)).ToString() + ";";
                            break;
                        case IndicatorType.WR:
                            double wr1 = axStockChartX.GetValue(info.Name + " WR1", evetLast);
                            double wr2 = axStockChartX.GetValue(info.Name + " WR2", evetLast);
                            string strWr1 = GetStrValue(wr1);
                            string strWr2 = GetStrValue(wr2);
                            strInfo = info.Name + " WR1=" + strWr1 + "; WR2=" + strWr2 + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";";
                            break;
                        case IndicatorType.BOLL:
                            double mid = axStockChartX.GetValue(info.Name, evetLast);
                            double upp = axStockChartX.GetValue(info.Name + " TOP", evetLast);
                            double low = axStockChartX.GetValue(info.Name + " BOTTOM", evetLast);
                            // The leading space keeps the appended text apart from the title it
                            // follows.
                            strInfo = " " + info.Name + " MID=" + GetStrValue(mid) + "; UPPER=" + GetStrValue(upp) + "; LOWER=" + GetStrValue(low) + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + "; " + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)).ToString() + ";";
                            // Several BOLL or MA indicators on one panel are appended in the order
                            // indicatorDic enumerates them.
                            if (bollInfo.ContainsKey(info.PanelID))
                            {
                                bollInfo[info.PanelID] += strInfo;
                            }
                            else
                            {
                                bollInfo[info.PanelID] = strInfo;
                            }
                            if (bollStrColor.ContainsKey(info.PanelID))
                            {
                                bollStrColor[info.PanelID] += strColor;
                            }
                            else
                            {
                                bollStrColor[info.PanelID] = strColor;
                            }
                            break;
                        case IndicatorType.CCI:
                            double cci = axStockChartX.GetValue(info.Name, evetLast);
                            string strCCI = GetStrValue(cci);
                            strInfo = info.Name + " CCI=" + strCCI + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";";
                            break;
                        case IndicatorType.DMI:
                            double adx = axStockChartX.GetValue(info.Name, evetLast);
                            double pdi = axStockChartX.GetValue(info.Name + " DI+", evetLast);
                            double mdi = axStockChartX.GetValue(info.Name + " DI-", evetLast);
                            double adxr = axStockChartX.GetValue(info.Name + " ADXR", evetLast);
                            string strAdx = GetStrValue(adx);
                            string strPdi = GetStrValue(pdi);
                            string strMdi = GetStrValue(mdi);
                            string strAdxr = GetStrValue(adxr);
                            strInfo = info.Name + " PDI=" + strPdi + "; MDI=" + strMdi + "; ADX=" + strAdx + "; ADXR=" + strAdxr + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Lime).ToString() + ";";
                            break;
                        case IndicatorType.RSI:
                            double rsi1 = axStockChartX.GetValue(info.Name + " RSI1", evetLast);
                            double rsi2 = axStockChartX.GetValue(info.Name + " RSI2", evetLast);
                            double rsi3 = axStockChartX.GetValue(info.Name + " RSI3", evetLast);
                            string strRsi1 = GetStrValue(rsi1);
                            string strRsi2 = GetStrValue(rsi2);
                            string strRsi3 = GetStrValue(rsi3);
                            strInfo = info.Name + " RSI1=" + strRsi1 + "; RSI2=" + strRsi2 + "; RSI3=" + strRsi3 + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(255, 0, 255)).ToString() + ";";
                            break;
                        case IndicatorType.MA:
                            double ma = axStockChartX.GetValue(info.Name, evetLast);
                            string strMa = GetStrValue(ma);
                            // The label uses the period with no decimals, so a LongValue of 20
                            // gives " MA20=12.34;", coloured with the indicator's own colour.
                            strInfo = " MA" + info.LongValue.ToString("0") + "=" + strMa + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(info.IndicatorColor).ToString() + ";";
                            if (bollInfo.ContainsKey(info.PanelID))
                            {
                                bollInfo[info.PanelID] += strInfo;
                            }
                            else
                            {
                                bollInfo[info.PanelID] = strInfo;
                            }
                            if (bollStrColor.ContainsKey(info.PanelID))
                            {
                                bollStrColor[info.PanelID] += strColor;
                            }
                            else
                            {
                                bollStrColor[info.PanelID] = strColor;
                            }
                            break;
                        case IndicatorType.ATR:
                            double atr = axStockChartX.GetValue(info.Name, evetLast);
                            string strAtr = GetStrValue(atr);
                            // The name is its own piece, coloured white, and the value is coloured
                            // with the indicator's colour.
                            strInfo = info.Name + "; ATR=" + strAtr + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(info.IndicatorColor).ToString() + ";";
                            break;
                        case IndicatorType.ROC:
                            double roc = axStockChartX.GetValue(info.Name, evetLast);
                            double rocma = axStockChartX.GetValue(info.Name + " %MA", evetLast);
                            string strRoc = GetStrValue(roc);
                            string strRocMa = GetStrValue(rocma);
                            strInfo = info.Name + " ROC=" + strRoc + "; ROCMA=" + strRocMa + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";";
                            break;
                        case IndicatorType.TRIX:
                            double trix = axStockChartX.GetValue(info.Name, evetLast);
                            double trMa = axStockChartX.GetValue(info.Name + " %MA", evetLast);
                            string strTrix = GetStrValue(trix);
                            string strTrMa = GetStrValue(trMa);
                            strInfo = info.Name + " TRIX=" + strTrix + "; TRMA=" + strTrMa + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";" + System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow).ToString() + ";";
                            break;
                        case IndicatorType.MI:
                            double mi = axStockChartX.GetValue(info.Name, evetLast);
                            string strMi = GetStrValue(mi);
                            strInfo = info.Name + " A=" + strMi + ";";
                            strColor = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White).ToString() + ";";
                            break;
                    }
                    // MA and BOLL are written later through the main panel title. Any type not
                    // handled above reaches this call with empty text and colour.
                    if (info.IndicatorType != IndicatorType.MA && info.IndicatorType != IndicatorType.BOLL)
                        axStockChartX.SetPanelTitle(info.PanelID, strInfo, strColor);
                }
                // Collected text is written only to panels that are some symbol's main panel. If
                // several symbols share that panel, each writes in turn and the last one's title
                // stays.
                foreach (int type in bollInfo.Keys)
                {
                    foreach (Symbol symbol in DicSymbol.Values)
                    {
                        if (symbol.MainPanelID == type)
                        {
                            axStockChartX.SetPanelTitle(type, symbol.StrTitle + bollInfo[type], symbol.StrColor + bollStrColor[type]);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns the interval label of the first layout whose EventID matches, or whose
        /// Interval_Event_Map has a matching element; otherwise it returns null. When interval is
        /// not 1, the label's digits are removed and interval is put in front, so "15x" with
        /// interval 3 gives "3x".
        /// </summary>
        private string getCycleName(string eventID)
        {
            foreach (Symbol symbol in DicSymbol.Values)
            {
                foreach (StrategyMonitor.SMGui.Common.Lay lay in symbol.DicLay.Values)
                {
                    if (lay.EventID == eventID)
                    {
                        if (this.interval == 1)
                        {
                            return lay.CurrentInterval;
                        }
                        string sCircle = string.Empty;
                        // With an interval other than 1, an empty or null label is not returned
                        // and the search goes on.
                        if (lay.CurrentInterval != null && "" != lay.CurrentInterval)
                        {
                            foreach (char c in lay.CurrentInterval)
                            {
                                if (!Char.IsDigit(c))
                                {
                                    sCircle += c;
                                }
                            }
                            return this.interval + sCircle;
                        }
                        // This skips the matching layout's own Interval_Event_Map and moves to the
                        // next layout.
                        continue;
                    }
                    if (lay.Interval_Event_Map != null && lay.Interval_Event_Map.Count > 0)
                    {
                        foreach (StrategyMonitor.SMGui.Common.IntervalElement element in lay.Interval_Event_Map)
                        {
                            if (element.EventID == eventID)
                            {
                                if (this.interval == 1)
                                {
                                    return element.Interval;
                                }
                                string sCircle = string.Empty;
                                if (element.Interval != null && "" != element.Interval)
                                {
                                    foreach (char c in element.Interval)
                                    {
                                        if (!Char.IsDigit(c))
                                        {
                                            sCircle += c;
                                        }
                                    }
                                    return this.interval + sCircle;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        private void setXScale()
        {
            // A non-negative currentDateType is a format already fetched, and it is reused without
            // querying again.
            if (currentDateType >= 0)
            {
                axStockChartX.SetCalendarPanelDateFormat((short)currentDateType);
            }
            else
            {
                bool set = false;
                foreach (Symbol symbol in DicSymbol.Values)
                {
                    try
                    {
                        // Every symbol is queried, and a call that throws leaves currentDateType
                        // as it was. The first non-negative result sets the format; later ones
                        // only overwrite the field.
                        currentDateType = LuaFrameWork.SystemFile.MethodFormCppDll.getEventDataType(LuaFrameWork.CallBackClass.ClientSession, symbol.StrategyID, symbol.EventID, symbol.VersionID);
                    }
                    catch
                    { }
                    if (currentDateType >= 0 && !set)
                    {
                        axStockChartX.SetCalendarPanelDateFormat((short)currentDateType);
                        set = true;
                    }
                }
            }
        }

        private void tmrDrawTitleTick()
        {
            // This runs once per request: it clears the flag, rescales and sets waitToUpdate so
            // the next tmrSymbolTick redraws the titles and refreshes the chart.
            if (waitToDrawTitle)
            {
                waitToDrawTitle = !waitToDrawTitle;
                setYScale();
                waitToUpdate = true;
            }
        }

        /// <summary>
        /// Nothing happens while appendLine is set. A set appendIndicator is cleared with a single
        /// refresh. Otherwise, when SelectedType is "0" and new messages are waiting, the messages
        /// are fed to the chart, the window is moved, and titles are redrawn when pending.
        /// </summary>
        private void tmrSymbolTick()
        {
            if (this.appendLine)
            {
                return;
            }
            if (!this.appendIndicator)
            {
                if (this.axStockChartX.SelectedType.ToString() != "0")
                    return;
                if (this.canbUpdate && this.hasNewMsg)
                {
                    this.hasNewMsg = false;
                    // The window and record count from before feeding are used to move the view
                    // afterwards.
                    int firstVisible = this.axStockChartX.FirstVisibleRecord;
                    int lastVisible = this.axStockChartX.LastVisibleRecord;
                    int recordCount = this.axStockChartX.RecordCount;
                    bool redrawn = false;
                    // A redraw request clears every series, message store and indicator, then
                    // replays all stored messages sorted by timeKeyField.
                    if (this.redrawGraph)
                    {
                        this.redrawGraph = false;
                        redrawn = true;
                        this.startDate = 0.0;
                        this.formerDate = 0.0;
                        foreach (Symbol symbol in this.DicSymbol.Values)
                        {
                            this.isNew = true;
                            this.currentIndex = 0;
                            foreach (Symbol.SymbolSeries symbolSeries in symbol.AllSymbolSeries)
                            {
                                symbol.LastValueDate = 0.0;
                                this.axStockChartX.ClearValues(symbolSeries.Series);
                            }
                            symbol.DicMsgShow.Clear();
                            symbol.DtSymbol.Clear();
                        }
                        foreach (IndicatorInfo indi in indicatorDic.Values)
                        {
                            this.ClearIndicatorValue(indi);
                        }
                        lock (this.msgLock)
                        {
                            this.allMsgList.Sort(new MsgListCompare(this.timeKeyField));
                            // The chart is called with 0 before feeding and with 1 once the view
                            // is set, so the updates are bracketed by the pair.
                            this.axStockChartX.SetContrlUpdate(1, 0);
                            foreach (StrategyMonitor.Server.SSMessageContainer msg in this.allMsgList)
                            {
                                this.updateGraph(msg);
                            }
                        }
                    }
                    else
                    {
                        lock (this.msgLock)
                        {
                            this.inHandleMsgList.Sort(new MsgListCompare(this.timeKeyField));
                            this.axStockChartX.SetContrlUpdate(1, 0);
                            foreach (StrategyMonitor.Server.SSMessageContainer msg in this.inHandleMsgList)
                            {
                                this.updateGraph(msg);
                            }
                        }
                    }
                    // The pending list is cleared on both paths, so the next tick does not feed
                    // the same messages again.
                    lock (this.msgLock)
                    {
                        this.inHandleMsgList.Clear();
                    }
                    if (this.axStockChartX.RecordCount > 0)
                    {
                        int newRecordCount = this.axStockChartX.RecordCount;
                        // The crosshair's offset from the first visible record is kept so it can
                        // be placed again once the window moves.
                        int crossOffset = this.currentRecord - firstVisible;
                        // After a redraw, the window shifts by the number of records added; for
                        // example, 10 to 60 with a count going from 100 to 103 becomes 13 to 63.
                        // With the menu locked, the window stays put. Otherwise a grown count
                        // slides the window to the end and keeps its width, so with last 60, first
                        // 10 and 105 records it becomes 55 to 105.
                        if (redrawn)
                        {
                            this.axStockChartX.FirstVisibleRecord = firstVisible + (newRecordCount - recordCount);
                            this.axStockChartX.LastVisibleRecord = lastVisible + (newRecordCount - recordCount);
                        }
                        else if (this.lockMenu)
                        {
                            this.axStockChartX.FirstVisibleRecord = firstVisible;
                            this.axStockChartX.LastVisibleRecord = lastVisible;
                        }
                        else if (newRecordCount != recordCount)
                        {
                            this.axStockChartX.LastVisibleRecord = this.axStockChartX.RecordCount;
                            this.axStockChartX.FirstVisibleRecord = this.axStockChartX.LastVisibleRecord - (lastVisible - firstVisible);
                        }
                        if (this.axStockChartX.CrossHairs)
                        {
                            this.currentRecord = this.axStockChartX.FirstVisibleRecord + crossOffset;
                        }
                        // The first time a K-line chart holds more records than the display
                        // maximum, the view is cut to the last MaxDisplayRecords records.
                        if (this.hasKline && this.axStockChartX.RecordCount > this.axStockChartX.MaxDisplayRecords && this.firstUpdateGraph)
                        {
                            this.firstUpdateGraph = !this.firstUpdateGraph;
                            this.axStockChartX.FirstVisibleRecord = this.axStockChartX.LastVisibleRecord - this.axStockChartX.MaxDisplayRecords;
                        }
                        if (!this.axStockChartX.DisplayTitles)
                        {
                            this.axStockChartX.DisplayTitles = true;
                            this.axStockChartX.DisplayTitleBorder = true;
                        }
                        // When no scale changed, waitToUpdate is set so the titles are still
                        // redrawn below.
                        if (!this.setYScale())
                        {
                            this.waitToUpdate = true;
                        }
                        this.axStockChartX.SetContrlUpdate(1, 1);
                    }
                }
                // Titles are redrawn only when updates are allowed and one is pending, and the
                // flag is cleared afterwards.
                if (!this.canbUpdate || !this.waitToUpdate)
                    return;
                this.DrawIndicatorTitle();
                this.axStockChartX.SetContrlUpdate(1, 1);
                this.waitToUpdate = !this.waitToUpdate;
                this.axStockChartX.Update();
            }
            else
            {
                this.appendIndicator = !this.appendIndicator;
                this.axStockChartX.Update();
            }
        }
    }
}
