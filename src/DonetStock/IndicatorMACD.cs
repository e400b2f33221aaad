/*
 * Computes the MACD indicator for the chart's shared data table. SetParam creates a bar series for
 * MACD, line series for DIFF and DEA, and two auxiliary columns for the long and short exponential
 * averages, all addressed by name in CgInstance.DataSource. Set is called per row: it checks the
 * close column, calls Get, and writes the five results into the series and auxiliary columns.
 * SetParam must run before Set or Get, because both rely on the names it sets up. Remove takes
 * away what SetParam added.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    public class IndicatorMACD : BaseIndicator
    {
        private BarSeries hsMACD;
        private LineSeries tlsDiff;
        private LineSeries tlsDea;
        /// <summary>
        /// Names of the two auxiliary columns holding the long- and short-period averages; the
        /// appended guid keeps the names distinct when several MACD instances share one table.
        /// </summary>
        private string longCycleEMA = "MACD.LongCycleEMA." + CommonMethod.GetGuid();
        private string shortCycleEMA = "MACD.ShortCycleEMA" + CommonMethod.GetGuid();

        public IndicatorMACD()
        {
            IndType = IndicatorType.MACD;
            IndName = "MACD";
            IndZhName = " 指数平滑异同移动平均线";
            // Get reads these by position: IndParams[0] is the short period, [1] the long period
            // and [2] the DEA smoothing period.
            IndParams.Add(new IndicatorParam(0, "SHORT", 12));
            IndParams.Add(new IndicatorParam(1, "LONG", 26));
            IndParams.Add(new IndicatorParam(2, "M", 9));
            // The close column name stays empty until SetParam fills it from source[0].
            SourceDic["Close"] = "";
            fields = new string[3] { "MACD", "DIFF", "DEA" };
        }

        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // periods must hold at least three values in SHORT, LONG, M order. fields must name
            // the bar first, then DIFF, then DEA.
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            IndParams[2].ParamValue = periods[2];

            string guid = CommonMethod.GetGuid();

            this.HsMACD = CgInstance.AddBar(fields[0], panelID);
            CgInstance.SetBar(fields[0], fields[0], System.Drawing.Color.Red, System.Drawing.Color.SkyBlue, 1, 0.01, 2, BarType.Line);

            this.TlsDiff = CgInstance.AddLine(fields[1], panelID);
            CgInstance.SetLine(fields[1], fields[1], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            this.TlsDea = CgInstance.AddLine(fields[2], panelID);
            CgInstance.SetLine(fields[2], fields[2], System.Drawing.Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            // Set and Get read the close price through this entry. The auxiliary columns added
            // next must exist before Set stores the averages into them.
            SourceDic["Close"] = source[0];

            //辅助字段
            CgInstance.DataSource.Columns.Add(this.LongCycleEMA);
            CgInstance.DataSource.Columns.Add(this.ShortCycleEMA);
        }

        public BarSeries HsMACD
        {
            get { return hsMACD; }
            set { hsMACD = value; }
        }

        public LineSeries TlsDiff
        {
            get { return tlsDiff; }
            set { tlsDiff = value; }
        }

        public LineSeries TlsDea
        {
            get { return tlsDea; }
            set { tlsDea = value; }
        }

        public string LongCycleEMA
        {
            get { return longCycleEMA; }
            set { longCycleEMA = value; }
        }

        public string ShortCycleEMA
        {
            get { return shortCycleEMA; }
            set { shortCycleEMA = value; }
        }

        public override double[] Get(int r)
        {
            // Row 0 skips the calculation and returns five zeros, because the DEA step below reads
            // row r - 1.
            double macd = 0;
            double diff = 0;
            double dea = 0;
            double longCycleEMAValue = 0;
            double shortCycleEMAValue = 0;

            if (r > 0)
            {
                DataRow row = CgInstance.DataSource.Rows[r];
                double close = Convert.ToDouble(row[SourceDic["Close"]]);

                // Each average gets its own auxiliary column name, the close column, its period
                // and the current close.
                longCycleEMAValue = CommonMethod.CalculateExponentialMovingAvg(LongCycleEMA, SourceDic["Close"], (int)IndParams[1].ParamValue, close, CgInstance.DataSource, r);
                shortCycleEMAValue = CommonMethod.CalculateExponentialMovingAvg(ShortCycleEMA, SourceDic["Close"], (int)IndParams[0].ParamValue, close, CgInstance.DataSource, r);

                // DIFF is the short average minus the long one, e.g. 10.6 - 10.2 = 0.4, positive
                // while the short average is above the long.
                diff = shortCycleEMAValue - longCycleEMAValue;

                // If the previous row's DEA cell holds DBNull, Convert throws here and Set reports
                // the row as not set.
                double preDea = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][tlsDea.Name]);

                // DEA smooths the DIFF series with period M, using the DEA and DIFF series names
                // as target and source columns and the fresh diff as the current value.
                dea = CommonMethod.CalculateExponentialMovingAvg(tlsDea.Name, tlsDiff.Name, (int)IndParams[2].ParamValue, diff, CgInstance.DataSource, r);

                // The bar is twice the gap between DIFF and DEA: diff 0.4 and dea 0.25 give 0.3.
                macd = 2 * (diff - dea);
            }

            // Set depends on this order: index 0 goes to the bar, 1 to DIFF, 2 to DEA, 3 to the
            // long and 4 to the short auxiliary column.
            double[] result = { macd, diff, dea, longCycleEMAValue, shortCycleEMAValue };
            return result;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(HsMACD);
            CgInstance.DeleteSeries(TlsDea);
            CgInstance.DeleteSeries(TlsDiff);
            CgInstance.DataSource.Columns.Remove(LongCycleEMA);
            CgInstance.DataSource.Columns.Remove(ShortCycleEMA);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                // Recalculation runs only when target is null or names a source column; any other
                // target leaves the row untouched and returns false.
                foreach (string fieldName in SourceDic.Values)
                {
                    if (fieldName == target || target == null)
                    {
                        foreach (string name in SourceDic.Values)
                        {
                            // A DBNull source cell means the row has no data yet, so nothing is
                            // written.
                            if (row[name] is DBNull)
                                return false;
                        }

                        double[] values = Get(r);
                        CgInstance.SetValue(HsMACD.Name, values[0], r);
                        CgInstance.SetValue(TlsDiff.Name, values[1], r);
                        CgInstance.SetValue(TlsDea.Name, values[2], r);
                        CgInstance.SetValue(this.LongCycleEMA, values[3], r);
                        CgInstance.SetValue(this.ShortCycleEMA, values[4], r);

                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, such as a row index out of range, becomes a false return instead
                // of propagating.
                return false;
            }
        }

        public override bool Contains(object obj)
        {
            // Compares by reference, so only these exact series objects count as belonging to this
            // indicator.
            if (obj == hsMACD || obj == tlsDea || obj == tlsDiff)
                return true;

            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> series = new List<BaseSeries>();
            series.Add(this.HsMACD);
            series.Add(this.TlsDiff);
            series.Add(this.TlsDea);

            return series;
        }
    }
}
