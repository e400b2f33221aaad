/*
 * Computes WVAD from open, high, low, close and volume. Each row's raw value, (close − open) /
 * (high − low) × volume, goes into a hidden column; the WVAD line is the sum of that value over
 * the last P1 rows, and MWVAD is a P2-row moving average of WVAD from
 * CommonMethod.CalcuteMovingAvg. Because the sum reads earlier rows' hidden cells, rows must be
 * set in ascending order after SetParam has added the lines and the column.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    public class IndicatorWVAD : BaseIndicator
    {
        LineSeries tlsWVAD;
        LineSeries tlsMWVAD;
        string vdField = "WVAD.VdField." + CommonMethod.GetGuid();

        public IndicatorWVAD()
        {
            IndType = IndicatorType.WVAD;
            IndName = "WVAD";
            IndZhName = "威廉变异离散量";
            IndParams.Add(new IndicatorParam(0, "P1", 24));
            IndParams.Add(new IndicatorParam(1, "P2", 6));

            SourceDic["Volume"] = "";
            SourceDic["Close"] = "";
            SourceDic["Open"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";

            fields = new string[] { "WVAD", "MWVAD" };
        }

        /// <summary>
        /// 设置技术指标值
        /// </summary>
        /// <param name="fields"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {

            TlsWvad = this.CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);


            TlsMWvad = this.CgInstance.AddLine(fields[1], panelID);

            // Source order is Close, Open, High, Low, Volume, which differs from the order the
            // keys were declared in the constructor.
            SourceDic["Close"] = source[0];
            SourceDic["Open"] = source[1];
            SourceDic["High"] = source[2];
            SourceDic["Low"] = source[3];
            SourceDic["Volume"] = source[4];

            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            CgInstance.DataSource.Columns.Add(VdField);
        }

        public LineSeries TlsWvad
        {
            get { return tlsWVAD; }
            set { tlsWVAD = value; }
        }
        public LineSeries TlsMWvad
        {
            get { return tlsMWVAD; }
            set { tlsMWVAD = value; }
        }
        public string VdField
        {
            get { return vdField; }
            set { vdField = value; }
        }

        /// <summary>
        /// 计算方法
        /// </summary>
        public override double[] Get(int r)
        {
            double cp = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double tp = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Open"]]);
            double hp = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double lp = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            double vol = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Volume"]]);

            double v1 = cp - tp;
            double v2 = hp - lp;
            double v = 0;
            // A bar with high equal to low adds 0 instead of dividing by zero. Close 10.5, open
            // 10, high 11, low 9.5, volume 3000 gives 0.5 / 1.5 × 3000 = 1000.
            if (v2 != 0)
            {
                v = (v1 / v2) * vol;
            }

            double wvad2 = v;
            // The window is today plus the P1 − 1 earlier rows, clamped at row 0: with P1 24, row
            // 30 sums rows 7 to 30 and row 5 sums rows 0 to 5.
            int i1 = r - ((int)IndParams[0].ParamValue - 1);
            if (i1 < 0) { i1 = 0; }
            for (int i = r - 1; i >= i1; i--)
            {
                wvad2 = wvad2 + Convert.ToDouble(CgInstance.DataSource.Rows[i][this.vdField]);
            }

            // Set writes this row's WVAD only after Get returns, so the current sum is passed in
            // as a value alongside the MWVAD and WVAD column names.
            double mWvad = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, this.tlsMWVAD.Name, this.tlsWVAD.Name, wvad2, CgInstance.DataSource);

            // Set writes index 0 to the hidden column, 1 to the WVAD line and 2 to the MWVAD line.
            double[] rs = new double[3];
            rs[0] = v;
            rs[1] = wvad2;
            rs[2] = mWvad;

            return rs;
        }

        /// <summary>
        /// 从图表中移除技术指标产生的字段和Series
        /// </summary>
        public override void Remove()
        {
            this.CgInstance.DeleteSeries(this.TlsWvad);
            this.CgInstance.DeleteSeries(this.TlsMWvad);

            CgInstance.DataSource.Columns.Remove(this.VdField);
        }

        /// <summary>
        /// 设置每一行的Series值
        /// </summary>
        /// <param name="r"></param>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string s in this.SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        foreach (string s2 in this.SourceDic.Values)
                        {
                            if (dr[s2] is DBNull)
                            {
                                return false;
                            }
                        }

                        double[] vls = this.Get(r);

                        CgInstance.SetValue(this.VdField, vls[0], r);
                        CgInstance.SetValue(this.TlsWvad.Name, vls[1], r);
                        CgInstance.SetValue(this.TlsMWvad.Name, vls[2], r);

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
            if (obj == this.tlsWVAD || obj == this.tlsMWVAD)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsl = new List<BaseSeries>();
            bsl.Add(this.tlsWVAD);
            bsl.Add(this.tlsMWVAD);
            return bsl;
        }

    }
}
