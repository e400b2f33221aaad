/*
 * Computes an accumulation swing index and its moving average for one row at a time from four
 * price columns of the chart's data table, and writes both into their own columns. SetParam must
 * run first: it creates the two line series, maps the Open, Close, High and Low roles to columns
 * and stores the period. Get reads the previous row's stored ASI, so rows must be set in ascending
 * order for the running total to hold.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    public class IndicatorAccumulationSwingIndex : BaseIndicator
    {
        private LineSeries tlsAsi;
        private LineSeries tlsMAsi;
        public IndicatorAccumulationSwingIndex()
        {
            this.IndType = IndicatorType.ASI;
            this.IndName = "ASI";
            this.IndZhName = "振动升降指标";
            this.IndParams.Add(new IndicatorParam(0, "N", 6));
            // Each role starts with an empty column name until SetParam fills it; Set and Get find
            // their columns through these values.
            this.SourceDic = new Dictionary<string, string>();
            this.SourceDic["Open"] = "";
            this.SourceDic["Close"] = "";
            this.SourceDic["High"] = "";
            this.SourceDic["Low"] = "";
            fields = new string[] { "ASI", "MASI" };
        }
        /// <summary>
        /// Expects source columns in the order Open, Close, High, Low and one period; only the ASI
        /// line gets an explicit white, solid style.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsAsi = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            this.TlsMAsi = CgInstance.AddLine(fields[1], panelID);
            this.SourceDic["Open"] = source[0];
            this.SourceDic["Close"] = source[1];
            this.SourceDic["High"] = source[2];
            this.SourceDic["Low"] = source[3];
            this.IndParams[0].ParamValue = periods[0];
        }

        public LineSeries TlsAsi
        {
            get { return tlsAsi; }
            set { tlsAsi = value; }
        }

        public LineSeries TlsMAsi
        {
            get { return tlsMAsi; }
            set { tlsMAsi = value; }
        }

        /// <summary>
        /// Row 0 returns zeros for both values because there is no previous bar; any later row adds
        /// a swing term L to the previous row's ASI.
        /// </summary>
        public override double[] Get(int i)
        {
            double dASI = 0;
            double high = Convert.ToDouble(CgInstance.DataSource.Rows[i][this.SourceDic["High"]]);
            double low = Convert.ToDouble(CgInstance.DataSource.Rows[i][this.SourceDic["Low"]]);
            double close = Convert.ToDouble(CgInstance.DataSource.Rows[i][this.SourceDic["Close"]]);
            double open = Convert.ToDouble(CgInstance.DataSource.Rows[i][this.SourceDic["Open"]]);
            double preAsiClose = 0;
            double preAsiLow = 0;
            double preAsiOpen = 0;
            double R;
            if (i > 0)
            {
                dASI = Convert.ToDouble(CgInstance.DataSource.Rows[i - 1][this.tlsAsi.Name]);
                preAsiClose = Convert.ToDouble(CgInstance.DataSource.Rows[i - 1][this.SourceDic["Close"]]);
                preAsiLow = Convert.ToDouble(CgInstance.DataSource.Rows[i - 1][this.SourceDic["Low"]]);
                preAsiOpen = Convert.ToDouble(CgInstance.DataSource.Rows[i - 1][this.SourceDic["Open"]]);
            }
            else
                return (new double[] { 0, 0 });

            double A = Math.Abs(high - preAsiClose);
            double B = Math.Abs(low - preAsiClose);
            double C = Math.Abs(high - preAsiLow);
            double D = Math.Abs(preAsiClose - preAsiOpen);
            double E = close - preAsiClose;
            double F = close - open;
            double G = preAsiClose - preAsiOpen;
            double X = E + F / 2 + G;
            // K is the larger of the gaps from the previous close to today's high and to today's
            // low.
            double K = A >= B ? A : B;

            // One branch always matches because one of A, B and C is the largest; ties go to the
            // earliest branch. Example: previous close 10, open 9, low 8.5 and today high 11, low
            // 9.5, close 10.5, open 10 give A=1, B=0.5, C=2.5, D=1, so R1 = 2.5 + 0.25 = 2.75.
            double R1 = 0;
            if (A >= B && A >= C)
            {
                R1 = A + (B / 2) + (D / 4);
            }
            else if (B >= A && B >= C)
            {
                R1 = B + (A / 2) + (D / 4);
            }
            else if (C >= A && C >= B)
            {
                R1 = C + D / 4;
            }

            // In that example X = 0.5 + 0.25 + 1 = 1.75 and K = 1, so L = 16 × 1.75 / 2.75 ≈
            // 10.18. A zero R1 leaves L at 0 rather than dividing by zero.
            double L = 0;
            if (R1 != 0)
            {
                L = 16*(X/R1) * K;
            }
            R = dASI + L;

            // The period is truncated to int. R is passed in because Set writes this row's ASI
            // only after Get returns.
            double masi = CommonMethod.CalcuteMovingAvg(i, (int)this.IndParams[0].ParamValue, tlsMAsi.Name, tlsAsi.Name, R, CgInstance.DataSource);
            return (new double[] { R, masi });
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsAsi);
            CgInstance.DeleteSeries(this.TlsMAsi);
        }

        /// <summary>
        /// target is the changed column, or null to recompute regardless. A DBNull in any source
        /// column, a target that is not a source column, or any exception returns false.
        /// </summary>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string t in this.SourceDic.Values)
                {
                    if (t == target || target == null)
                    {
                        //判断依赖数值是否有效
                        foreach (string t2 in this.SourceDic.Values)
                        {
                            if (dr[t2] is DBNull)
                                return false;
                        }
                        double[] vs = Get(r);
                        CgInstance.SetValue(this.TlsAsi.Name, vs[0], r);
                        CgInstance.SetValue(this.tlsMAsi.Name, vs[1], r);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        public override bool Contains(object obj)
        {
            if (obj == this.tlsAsi || obj == this.tlsMAsi)
                return true;
            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> list = new List<BaseSeries>();
            list.Add(this.TlsAsi);
            list.Add(this.TlsMAsi);
            return list;
        }
    }
}
