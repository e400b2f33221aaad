/*
 * Computes the volume ratio and its moving average for each data row and shows them as two line
 * series on one chart panel. SetParam must run before Get or Set, because it binds the close and
 * volume columns, stores both periods and creates the series whose names Get reads. Set is the
 * per-row entry point: it checks the source cells, calls Get and writes both results back through
 * the chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    /// <summary>
    /// 成交量变异率 VR=(AVS+CVS/2)/(BVS+CVS/2)*100，AVS、BVS、CVS为N日内上涨、下跌、平盘日的成交量之和；
    /// MAVR为VR的M日均线
    /// </summary>
    public class IndicatorVolumeRatio : BaseIndicator
    {
        /// <summary>
        /// Series for the VR values; null until SetParam creates it.
        /// </summary>
        private LineSeries tlsVr;
        /// <summary>
        /// Series for the M-bar average of VR, also created in SetParam.
        /// </summary>
        private LineSeries tlsMavr;

        public IndicatorVolumeRatio()
        {
            IndType = IndicatorType.VR;
            IndName = "VR";
            IndZhName = "成交量变异率";
            // Defaults are a 26-bar window for VR and a 6-bar average; SetParam overwrites both.
            IndParams.Add(new IndicatorParam(0, "N", 26));
            IndParams.Add(new IndicatorParam(1, "M", 6));

            // Empty column names are placeholders until SetParam binds real columns; Set iterates
            // these values, so both keys take part in the target check.
            SourceDic["Close"] = "";
            SourceDic["Volume"] = "";

            this.fields = new string[] { "VR", "MAVR" };
        }

        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // source must hold the close column first and the volume column second; periods
            // follows the order of IndParams.
            SourceDic["Close"] = source[0];
            SourceDic["Volume"] = source[1];
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            // Both series go onto the same panel, and Get looks up their columns by the names
            // taken from fields.
            TlsVr = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            TlsMavr = CgInstance.AddLine(fields[1], panelID);
            CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, DashStyle.Solid);
        }

        public LineSeries TlsVr
        {
            get { return tlsVr; }
            set { tlsVr = value; }
        }

        public LineSeries TlsMavr
        {
            get { return tlsMavr; }
            set { tlsMavr = value; }
        }

        /// <summary>
        /// On row 0 the previous close is taken as 0, as in OBV, so the first bar counts as a rise.
        /// A window without falling or flat volume gives 0. MAVR reads the VR column of earlier
        /// rows, so rows are set in ascending order.
        /// </summary>
        public override double[] Get(int r)
        {
            DataTable dt = CgInstance.DataSource;
            // The window covers the last N rows ending at r, cut short at row 0: with N 26, r 30
            // gives rows 5 to 30, and r 10 gives rows 0 to 10.
            int first = Math.Max(0, r - ((int)IndParams[0].ParamValue - 1));
            double avs = 0, bvs = 0, cvs = 0;
            for (int i = first; i <= r; i++)
            {
                double close = Convert.ToDouble(dt.Rows[i][SourceDic["Close"]]);
                double prevClose = i > 0 ? Convert.ToDouble(dt.Rows[i - 1][SourceDic["Close"]]) : 0;
                double volume = Convert.ToDouble(dt.Rows[i][SourceDic["Volume"]]);
                if (close > prevClose)
                    avs += volume;
                else if (close < prevClose)
                    bvs += volume;
                else
                    cvs += volume;
            }
            double vr = 0;
            // Half the flat-day volume goes to each side; for example, rising 300, falling 100 and
            // flat 200 give (300 + 100) / (100 + 100) * 100 = 200.
            if (bvs + cvs / 2 != 0)
            {
                vr = (avs + cvs / 2) / (bvs + cvs / 2) * 100;
            }
            // The new VR is passed in because Set has not yet written row r's VR cell.
            double mavr = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, tlsMavr.Name, tlsVr.Name, vr, dt);
            return new double[] { vr, mavr };
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsVr);
            CgInstance.DeleteSeries(TlsMavr);
        }

        /// <summary>
        /// Recomputes only for a null target or a source column, and returns false on DBNull
        /// sources or any exception.
        /// </summary>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string val in SourceDic.Values)
                {
                    if (val == target || target == null)
                    {
                        foreach (string val2 in SourceDic.Values)
                        {
                            if (dr[val2] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double[] vals = Get(r);
                        CgInstance.SetValue(TlsVr.Name, vals[0], r);
                        CgInstance.SetValue(TlsMavr.Name, vals[1], r);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            // Reached when target names neither source column, so the row is left unchanged.
            return false;
        }

        public override bool Contains(object obj)
        {
            return obj == tlsVr || obj == tlsMavr;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> result = new List<BaseSeries>();
            result.Add(tlsVr);
            result.Add(tlsMavr);
            return result;
        }
    }
}
