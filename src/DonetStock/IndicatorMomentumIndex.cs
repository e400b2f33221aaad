/*
 * Computes momentum, the change in close over N bars, and its N1-bar moving average for one row,
 * storing both in columns of the chart's data table. SetParam maps the close column, sets both
 * periods and creates the two line series; Set then checks the row and writes what Get returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
    public class IndicatorMomentumIndex : BaseIndicator
    {
        private LineSeries tlsMtm;
        private LineSeries tlsMtmMa;
        public IndicatorMomentumIndex()
        {
            this.IndType = IndicatorType.MTM;
            this.IndName = "MTM";
            this.IndZhName = "动量指标";
            // Defaults: N = 12 bars for the lookback, N1 = 6 for the average.
            this.IndParams.Add(new IndicatorParam(0, "N", 12));
            this.IndParams.Add(new IndicatorParam(1, "N1", 6));
            this.SourceDic["Close"] = "";
            this.fields = new string[] { "MTM", "MTMMA" };
        }
        /// <summary>
        /// Reads source[0] as the close column and periods[0], periods[1] as N and N1; Get needs
        /// the series created here for their column names.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.SourceDic["Close"] = source[0];
            //设置指标参数
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];

            TlsMtm = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            TlsMtmMa = CgInstance.AddLine(fields[1], panelID);
        }

        public LineSeries TlsMtm
        {
            get { return tlsMtm; }
            set { tlsMtm = value; }
        }

        public LineSeries TlsMtmMa
        {
            get { return tlsMtmMa; }
            set { tlsMtmMa = value; }
        }

        public override double[] Get(int r)
        {
            double curClose = Convert.ToDouble(CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);
            double cu = 0;
            // Example with N = 12: row 20 subtracts the close of row 8. Rows before N leave cu at
            // 0, so their momentum equals the close itself.
            if (r - this.IndParams[0].ParamValue >= 0)
            {
                cu = Convert.ToDouble(CgInstance.DataSource.Rows[r - (int)this.IndParams[0].ParamValue][this.SourceDic["Close"]]);
            }
            double curMtm = curClose - cu;
            // N1 is truncated to int; curMtm is passed in because this row's MTM is written only
            // after Get returns.
            double mtmMa = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[1].ParamValue, tlsMtmMa.Name, tlsMtm.Name, curMtm, CgInstance.DataSource);
            return (new double[] { curMtm, mtmMa });
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsMtm);
            CgInstance.DeleteSeries(this.TlsMtmMa);
        }

        /// <summary>
        /// Recomputes when target names the close column or is null; a DBNull close, any other
        /// target or any exception returns false.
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
                        CgInstance.SetValue(this.TlsMtm.Name, vs[0], r);
                        CgInstance.SetValue(this.TlsMtmMa.Name, vs[1], r);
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
            if (obj == this.tlsMtm || obj == this.tlsMtmMa)
                return true;
            return false;
        }

        /// <summary>
        /// Same order as Get's result: momentum first, then its average.
        /// </summary>
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> list = new List<BaseSeries>();
            list.Add(this.tlsMtm);
            list.Add(this.tlsMtmMa);
            return list;
        }
    }
}
