/*
 * Adds, clears, finds and removes technical-indicator series on the embedded StockChartX control,
 * and decides when getOldMsg should run. AddNewIndicator picks or creates a panel, then adds
 * series whose names are the indicator's Name plus fixed suffixes, and sets their source, periods
 * and colors. ClearIndicatorValue, JudgeExistsIndicator and RemoveIndicator rebuild the same
 * suffixed names, so all four must change together. AddNewIndicator, RemoveIndicator and
 * updateStockChart take msgLock and set flags shared with the rest of the class, such as
 * waitToUpdate, canbUpdate and hasNewMsg. tmrOldMsgTick reads the visible record range or the
 * earliest stored message time to decide whether to call getOldMsg.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using StrategyMonitor.SMGui;
using StrategyMonitor.SMGui.Common;
using log4net;
using StrategyMonitor.Server;
using LuaFrameWork.Server;
using AxSTOCKCHARTXLib;
using STOCKCHARTXLib;
using StrategyMonitor.SMGui.Utils;
using Object = System.Object;
using File = System.IO.File;
using LuaFrameWork.SMGui.Common;

namespace StrategyMonitor.SMGui.CustomerControls
{
    public partial class CustomStockChart : UserControl, IEventListener, IDisplayGUIData
	{
        /// <summary>
        /// Registers one indicator under msgLock, so it cannot interleave with RemoveIndicator or
        /// updateStockChart, which take the same lock. The panel is chosen first and written to
        /// indicatorInfo.PanelID before the switch adds series. A type with no case still gets a
        /// panel (a new one unless BOLL or MA) but no series.
        /// </summary>
        public void AddNewIndicator(IndicatorInfo indicatorInfo)
        {
            lock (msgLock)
            {
                // Stays 0 when a BOLL or MA indicator's IssueCode matches no symbol, so the series
                // then goes to panel 0.
                int panelId = 0;
                if (indicatorInfo.IndicatorType == IndicatorType.BOLL || indicatorInfo.IndicatorType == IndicatorType.MA)
                {
                    // BOLL and MA overlay the symbol's main panel. The loop does not break, so if
                    // several symbols share an IssueCode the last one enumerated wins.
                    foreach (Symbol s in DicSymbol.Values)
                    {
                        if (s.IssueCode == indicatorInfo.IssueCode)
                        {
                            panelId = s.MainPanelID;
                        }
                    }
                }
                else
                {
                    // Every other type gets its own new panel, titled with the indicator's Name;
                    // the title color argument is the OLE color number of the text font followed
                    // by a semicolon.
                    panelId = axStockChartX.AddChartPanel();
                    //设置新panel样式
                    axStockChartX.SetPanelTitle(panelId, indicatorInfo.Name, ColorTranslator.ToOle(indicatorInfo.Lay.DrawTxtfont.Color).ToString() + ";");
                    //设置坐标字体 (a graph saved without a left Y axis keeps the chart's font)
                    if (indicatorInfo.Lay.Graph.CoordinateLeftY != null)
                    {
                        // The left Y axis font is converted to a LOGFONT structure and then to a
                        // byte array, which is the form passed to SetPanelFont.
                        DTSTools.LOGFONT logfont = DTSTools.CSharpFontToLogFont(indicatorInfo.Lay.Graph.CoordinateLeftY.Font);
                        byte[] Lb = DTSTools.LogfontToByteArray(logfont);
                        axStockChartX.SetPanelFont(panelId, Lb);  // 设置图区字体
                    }
                }

               
                indicatorInfo.PanelID = panelId;
                // In every case property 1 is the data source: the bare IssueCode for MACD, KDJ,
                // WR, ATR, CCI, DMI and MI, and IssueCode + ".CLOSE" for BOLL, RSI, MA, ROC and
                // TRIX. Each period passes through Convert.ToInt16, which throws OverflowException
                // outside -32768..32767, after the series has already been added.
                switch (indicatorInfo.IndicatorType)
                {
                    case IndicatorType.MACD:
                        //添加
                        const string macdhstr = "MACDH";
                        // With Name "M1" the two series are "M1-MACDH" and "M1-MACD";
                        // JudgeExistsIndicator and RemoveIndicator build the same strings and also
                        // address "M1-MACD Signal".
                        string macddif = indicatorInfo.Name + "-" + macdhstr;
                        const string macdstr = "MACD";
                        string macddea = indicatorInfo.Name + "-" + macdstr;

                        // Both MACD series get identical source and period settings (LongValue,
                        // ShortValue, MValue as properties 2 to 4); they differ only in indicator
                        // kind, indMACD versus indDEAOSC, and in colors.
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indMACD, macddif, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(macddif, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(macddif, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_IndPropInt(macddif, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        axStockChartX.set_IndPropInt(macddif, 4, Convert.ToInt16(indicatorInfo.MValue));
                        // Red and Lime are passed as unsigned OLE color values for the series' up
                        // and down colors.
                        axStockChartX.SetSeriesUpDownColors(macddif, Convert.ToUInt32(ColorTranslator.ToOle(Color.Red)), Convert.ToUInt32(ColorTranslator.ToOle(Color.Lime)));

                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indDEAOSC, macddea, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(macddea, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(macddea, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_IndPropInt(macddea, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        axStockChartX.set_IndPropInt(macddea, 4, Convert.ToInt16(indicatorInfo.MValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(macddea, ColorTranslator.ToOle(Color.White));
                        // This method never adds a " Signal" series itself; it only sets a color
                        // on that name, which ClearIndicatorValue and RemoveIndicator also
                        // address.
                        axStockChartX.set_SeriesColor(macddea + " Signal", ColorTranslator.ToOle(Color.Yellow));
                        break;
                    case IndicatorType.KDJ:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indSTOCH, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 4, Convert.ToInt16(indicatorInfo.MValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.Yellow));
                        // " %K" and " %J" are likewise only colored here; the suffixes must match
                        // those used in ClearIndicatorValue, JudgeExistsIndicator and
                        // RemoveIndicator.
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " %K", ColorTranslator.ToOle(Color.White));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " %J", ColorTranslator.ToOle(Color.FromArgb(255, 0, 255)));
                        break;
                    case IndicatorType.WR:
                        //添加
                        string strwr1 = indicatorInfo.Name + " WR1";
                        // Two separate Williams %R series share one source. WR1 takes LongValue
                        // and WR2 takes ShortValue, each as property 2, so MValue is not used for
                        // WR.
                        string strwr2 = indicatorInfo.Name + " WR2";
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indWillR, strwr1, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(strwr1, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(strwr1, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indWillR, strwr2, panelId, false);
                        axStockChartX.set_IndPropStr(strwr2, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(strwr2, 2, Convert.ToInt16(indicatorInfo.ShortValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(strwr1, ColorTranslator.ToOle(Color.White));
                        axStockChartX.set_SeriesColor(strwr2, ColorTranslator.ToOle(Color.Yellow));
                        break;
                    case IndicatorType.ATR:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indATR, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode);
                        // ATR and MA are the only types colored from IndicatorColor; every other
                        // type uses fixed colors.
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor( indicatorInfo.Name, ColorTranslator.ToOle(indicatorInfo.IndicatorColor));
                        break;
                    case IndicatorType.BOLL:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indBollingerBands, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode + ".CLOSE");
                        // Property 2 gets LongValue and property 3 ShortValue; the series sits on
                        // the symbol's main panel chosen above.
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.White));
                        // " TOP" and " BOTTOM" are colored here and are cleared, matched and
                        // removed under the same suffixes by the other methods.
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " TOP", ColorTranslator.ToOle(Color.Yellow));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " BOTTOM", ColorTranslator.ToOle(Color.FromArgb(255, 0, 255)));
                        break;
                    case IndicatorType.CCI:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indCommodityChannelIndex, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name,ColorTranslator.ToOle(Color.White));
                        break;
                    case IndicatorType.DMI:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indDMI, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode);
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.White));
                        // DMI involves four names: the bare Name plus " DI+", " DI-" and " ADXR";
                        // all four must stay in step with the other three methods.
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " DI+", ColorTranslator.ToOle(Color.Yellow));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " DI-", ColorTranslator.ToOle(Color.FromArgb(255, 0, 255)));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " ADXR", ColorTranslator.ToOle(Color.Lime));
                        break;
                    case IndicatorType.RSI:
                        //添加
                        string strrsi1 = indicatorInfo.Name + " RSI1";
                        // Three RSI series share one panel, and each sets its period only through
                        // property 2: RSI1 from LongValue, RSI2 from ShortValue and RSI3 from
                        // MValue. None of them is the bare Name, so JudgeExistsIndicator never
                        // matches the plain name for RSI.
                        string strrsi2 = indicatorInfo.Name + " RSI2";
                        string strrsi3 = indicatorInfo.Name + " RSI3";
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indRSI, strrsi1, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(strrsi1, 1, indicatorInfo.IssueCode + ".CLOSE");
                        axStockChartX.set_IndPropInt(strrsi1, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_SeriesColor(strrsi1, ColorTranslator.ToOle(Color.White));
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indRSI, strrsi2, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(strrsi2, 1, indicatorInfo.IssueCode + ".CLOSE");
                        axStockChartX.set_IndPropInt(strrsi2, 2, Convert.ToInt16(indicatorInfo.ShortValue));
                        axStockChartX.set_SeriesColor(strrsi2, ColorTranslator.ToOle(Color.Yellow));
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indRSI, strrsi3, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(strrsi3, 1, indicatorInfo.IssueCode + ".CLOSE");
                        axStockChartX.set_IndPropInt(strrsi3, 2, Convert.ToInt16(indicatorInfo.MValue));
                        axStockChartX.set_SeriesColor(strrsi3, ColorTranslator.ToOle(Color.FromArgb(255, 0, 255)));
                        break;
                    case IndicatorType.MA:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indMA, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode + ".CLOSE");
                        // The moving average reads LongValue only.
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(indicatorInfo.IndicatorColor));
                        break;
                    case IndicatorType.ROC:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indROC, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode + ".CLOSE");
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        // ROC and TRIX both set two periods and color a " %MA" companion, which is
                        // why the other methods handle them as one case.
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.White));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " %MA", ColorTranslator.ToOle(Color.Yellow));
                        break;
                    case IndicatorType.TRIX:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indTRIX, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode + ".CLOSE");
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 3, Convert.ToInt16(indicatorInfo.ShortValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.White));
                        axStockChartX.set_SeriesColor(indicatorInfo.Name + " %MA", ColorTranslator.ToOle(Color.Yellow));
                        break;
                    case IndicatorType.MI:
                        //添加
                        axStockChartX.AddIndicatorSeries(STOCKCHARTXLib.Indicator.indMomentum, indicatorInfo.Name, panelId, false);
                        //设置参数
                        axStockChartX.set_IndPropStr(indicatorInfo.Name, 1, indicatorInfo.IssueCode);
                        // MI sets only property 2, from LongValue, on the bare IssueCode source.
                        axStockChartX.set_IndPropInt(indicatorInfo.Name, 2, Convert.ToInt16(indicatorInfo.LongValue));
                        //设置颜色
                        axStockChartX.set_SeriesColor(indicatorInfo.Name, ColorTranslator.ToOle(Color.White));
                        break;
                }
            }
        }
        

        /// <summary>
        /// Empties the data of each series belonging to the indicator while leaving the series on
        /// the chart. Unlike AddNewIndicator and RemoveIndicator, it does not take msgLock.
        /// </summary>
        public void ClearIndicatorValue(IndicatorInfo indicatorInfo)
        {
            switch (indicatorInfo.IndicatorType)
            {
                case IndicatorType.MACD:
                    //删除
                    const string macdhstr = "MACDH";
                    string macddif = indicatorInfo.Name + "-" + macdhstr;
                    const string macdstr = "MACD";
                    string macddea = indicatorInfo.Name + "-" + macdstr;
                    // The three MACD names match those used in AddNewIndicator. Only this case
                    // also sets canbUpdate and waitToUpdate; the other cases set no flags.
                    axStockChartX.ClearValues(macddif);
                    axStockChartX.ClearValues(macddea);
                    axStockChartX.ClearValues(macddea + " Signal");
                    canbUpdate = true;
                    waitToUpdate = true;
                    break;

                case IndicatorType.WR:
                    // WR and RSI have no series under the bare Name, so only their numbered series
                    // are cleared.
                    axStockChartX.ClearValues(indicatorInfo.Name + " WR1");
                    axStockChartX.ClearValues(indicatorInfo.Name + " WR2");
                    break;
                case IndicatorType.BOLL:
                    axStockChartX.ClearValues(indicatorInfo.Name);
                    axStockChartX.ClearValues(indicatorInfo.Name + " TOP");
                    axStockChartX.ClearValues(indicatorInfo.Name + " BOTTOM");
                    break;
                case IndicatorType.DMI:
                    axStockChartX.ClearValues(indicatorInfo.Name);
                    axStockChartX.ClearValues(indicatorInfo.Name + " DI+");
                    axStockChartX.ClearValues(indicatorInfo.Name + " DI-");
                    axStockChartX.ClearValues(indicatorInfo.Name + " ADXR");
                    break;
                case IndicatorType.RSI:
                    axStockChartX.ClearValues(indicatorInfo.Name + " RSI1");
                    axStockChartX.ClearValues(indicatorInfo.Name + " RSI2");
                    axStockChartX.ClearValues(indicatorInfo.Name + " RSI3");
                    break;
                case IndicatorType.KDJ:
                    axStockChartX.ClearValues(indicatorInfo.Name);
                    axStockChartX.ClearValues(indicatorInfo.Name + " %K");
                    axStockChartX.ClearValues(indicatorInfo.Name + " %J");
                    break;
                case IndicatorType.ROC:
                case IndicatorType.TRIX:
                    // ROC and TRIX share the base series plus the " %MA" companion.
                    axStockChartX.ClearValues(indicatorInfo.Name);
                    axStockChartX.ClearValues(indicatorInfo.Name + " %MA");
                    break;

                // Single-series types such as ATR, CCI, MA and MI have only the one series to
                // clear, which stays on the chart afterwards.
                default:
                    axStockChartX.ClearValues(indicatorInfo.Name);
                    break;
            }  
        }
        


        /// <summary>
        /// Finds the IndicatorInfo whose series names include indicatorName. The comparison ignores
        /// case because both sides are uppercased. It returns the first match in indicatorDic
        /// enumeration order, or null when nothing matches; a null indicatorName throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public IndicatorInfo JudgeExistsIndicator(string indicatorName)
        {
            string str = indicatorName.ToUpper();
            foreach (IndicatorInfo info in indicatorDic.Values)
            {
                string name = info.Name.ToUpper();
                switch (info.IndicatorType)
                {
                    case IndicatorType.MACD:
                        // These are the uppercase forms of the suffixes AddNewIndicator uses. For
                        // Name "Macd1", the query "macd1-macd signal" becomes "MACD1-MACD SIGNAL"
                        // and matches, while "macd1" alone does not.
                        if (str == name + "-MACDH" || str == name + "-MACD" || str == name + "-MACD SIGNAL")
                        {
                            return info;
                        }
                        break;

                    // As with RSI below, the bare Name does not match a WR indicator because no WR
                    // series carries it.
                    case IndicatorType.WR:
                        if (str == name + " WR1" || str == name + " WR2")
                        {
                            return info;
                        }
                        break;
                    case IndicatorType.BOLL:
                        if (str == name || str == name + " TOP" || str == name + " BOTTOM")
                        {
                            return info;
                        }
                        break;
                    case IndicatorType.DMI:
                        if (str == name || str == name + " DI+" || str == name + " DI-" || str == name + " ADXR")
                        {
                            return info;
                        }
                        break;
                    case IndicatorType.RSI:
                        if (str == name + " RSI1" || str == name + " RSI2" || str == name + " RSI3")
                        {
                            return info;
                        }
                        break;
                    case IndicatorType.KDJ:
                        if (str == name || str == name + " %K" || str == name + " %J")
                        {
                            return info;
                        }
                        break;
                    case IndicatorType.ROC:
                    case IndicatorType.TRIX:
                        if (str == name || str == name + " %MA")
                        {
                            return info;
                        }
                        break;

                    // ATR, CCI, MA, MI and any other type not listed match only the exact name.
                    default:
                        if (str == name)
                        {
                            return info;
                        }
                        break;
                }
            }
            return null;
        }
        

        /// <summary>
        /// Deletes each series of the indicator under msgLock, using the same names AddNewIndicator
        /// added or colored. Only series are removed; indicatorInfo.PanelID is left as it is.
        /// </summary>
        public void RemoveIndicator(IndicatorInfo indicatorInfo)
        {
            lock (msgLock)
            {              
                switch (indicatorInfo.IndicatorType)
                {
                    case IndicatorType.MACD:
                        // The MACD names are written inline here rather than built from the
                        // constants in AddNewIndicator, so both spellings must be kept identical.
                        string str = indicatorInfo.Name + "-MACDH";
                        axStockChartX.RemoveSeries(str);
                        str = indicatorInfo.Name + "-MACD";
                        axStockChartX.RemoveSeries(str);
                        axStockChartX.RemoveSeries(indicatorInfo.Name + "-MACD Signal");
                        canbUpdate = true;
                        waitToUpdate = true;
                        break;

                    case IndicatorType.WR:
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " WR1");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " WR2");
                        break;
                    case IndicatorType.BOLL:
                        axStockChartX.RemoveSeries(indicatorInfo.Name);
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " TOP");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " BOTTOM");
                        break;
                    case IndicatorType.DMI:
                        axStockChartX.RemoveSeries(indicatorInfo.Name);
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " DI+");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " DI-");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " ADXR");
                        break;
                    case IndicatorType.RSI:
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " RSI1");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " RSI2");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " RSI3");
                        break;
                    case IndicatorType.KDJ:
                        axStockChartX.RemoveSeries(indicatorInfo.Name);
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " %K");
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " %J");
                        break;
                    case IndicatorType.ROC:
                    case IndicatorType.TRIX:
                        axStockChartX.RemoveSeries(indicatorInfo.Name);
                        axStockChartX.RemoveSeries(indicatorInfo.Name + " %MA");
                        break;

                    default:
                        axStockChartX.RemoveSeries(indicatorInfo.Name);
                        break;
                }
                // Set for every type once its series are removed; MACD has already set canbUpdate
                // as well.
                waitToUpdate = true;
            }
        }
        
		/// <summary>
		/// Decides on each call whether getOldMsg runs. Nothing happens until hasKline and
		/// hasGetTimeKey are true, isTestVersion is false and currentDateType is positive.
		/// </summary>
		private void tmrOldMsgTick()
		{
			if (hasKline && hasGetTimeKey && !isTestVersion &&
                currentDateType > 0)
            {
                // In getOld mode an empty or null message list calls getOldMsg at once; otherwise
                // the decision depends on how close the view is to the first record.
                if (getOld)
                {
                    if (allMsgList != null && allMsgList.Count > 0)
                    {
                        // When the user has zoomed, getOldMsg runs while the first visible record
                        // index is below MaxDisplayRecords.
                        if (userZoomGraph)
                        {
                            if (axStockChartX.FirstVisibleRecord < axStockChartX.MaxDisplayRecords)
                            {
                                getOldMsg(); 
                            }
                        }
                        else
                        {
                            // Otherwise getOldMsg runs when the first visible index is no more
                            // than the width of the visible range. For example, first 40 and last
                            // 100 give a width of 60, and 40 <= 60 triggers it; first 80 and last
                            // 100 give 20 and do not. The first == last == 1 case is listed
                            // separately because its width of 0 fails the first test.
                            if (axStockChartX.FirstVisibleRecord <= (axStockChartX.LastVisibleRecord - axStockChartX.FirstVisibleRecord)
                                || (axStockChartX.FirstVisibleRecord == 1 && axStockChartX.LastVisibleRecord == 1))//如果当前最首记录小于等于显示区间个记录，往前再取
                            {
                                getOldMsg(); 
                            }
                        }
                    }
                    else
                    {
                        getOldMsg(); 
                    }
                }
                else
                {
                    // Outside getOld mode the list is sorted in place with MsgListCompare on
                    // timeKeyField before index 0 is read as the first message.
                    if (allMsgList != null && allMsgList.Count > 0)
                    {
                        allMsgList.Sort(new MsgListCompare(timeKeyField));
                        // The time parsing and the FieldInfoDic lookup sit outside the try, so an
                        // exception from them is not caught or logged here.
                        DateTime firstDateTime = getDateTime(startTimeKey);
                        DateTime localFirstDt = getDateTime(allMsgList[0].FieldInfoDic[timeKeyField].FieldValue.ToString());
                        DateTime firstDtAdd15 = firstDateTime.AddDays(15);
                        try
                        {
                            // If the earliest stored time has moved earlier since the previous
                            // call, the method switches to getOld mode and sets redrawGraph
                            // instead of calling getOldMsg.
                            if (localFirstDt < lastFirstDate)
                            {
                                getOld = true;
                                redrawGraph = true;
                            }
                            else
                            {
                                // Otherwise getOldMsg runs while the earliest stored message is
                                // less than 15 days after startTimeKey. If startTimeKey is day D,
                                // a first message on D+10 triggers it, and one on D+20 does not.
                                if (firstDtAdd15 > localFirstDt)
                                {
                                    getOldMsg();
                                }
                            }
                        } 
                        catch (Exception ex)
                        {
                            SMExceptionLog.RecordExceptionLog(this.GetType().Name, "tmrOldMsgTick", ex);
                        }
                        
                        // Updated after the try even when getOldMsg threw, so the next call
                        // compares against this call's first time.
                        lastFirstDate = localFirstDt;
                    }
                    else
                    {
                        // With no stored messages, getOldMsg is called whatever the view or time
                        // state.
                        getOldMsg();
                    }
                }
            }
		}


		/// <summary>
		/// Queues an incoming container under msgLock in both inHandleMsgList and allMsgList and
		/// raises hasNewMsg; nothing is drawn here.
		/// </summary>
		private void updateStockChart(SSMessageContainer ssMsgContainer)
		{	
		    lock (msgLock)
		    {
                inHandleMsgList.Add(ssMsgContainer);
                allMsgList.Add(ssMsgContainer);

                // Raised only after both lists hold the container.
                hasNewMsg = true;
            }
		}
	}
}
