/*
 * Plots one smoothed average of a close column as a single line. SetParam binds the close column,
 * stores N and M and creates the line. Get passes the row's close, both parameters and the source
 * and target column names to CommonMethod.CalcuteSimpleMovingAvg, and Set writes that result into
 * the line's column. No helper columns are added, so Remove only deletes the series.
 */
using System.Collections.Generic;
using System.Data;
using System;
namespace DonetStock
{
    //平滑移动平均线
    public class IndicatorSimpleMovingAverage : BaseIndicator
    {
        #region
        private LineSeries tlsSma;


        /// <summary>
        /// Defaults are N = 5 and M = 1. Get casts both to int, so fractional values are truncated.
        /// </summary>
        public IndicatorSimpleMovingAverage()
        {
            IndType = IndicatorType.SMA;
            IndName = "SMA";
            IndZhName = "平滑移动平均线";
            IndParams.Add(new IndicatorParam(0, "N", 5));
            IndParams.Add(new IndicatorParam(1, "M", 1));
            SourceDic["Close"] = "";
            this.fields = new string[] { "SMA" };
        }
        #endregion

        /// <summary>
        /// source needs at least one entry and periods at least two.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            SourceDic["Close"] = source[0];
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            TlsSma = CgInstance.AddLine(fields[0], panelID);
        }

        public LineSeries TlsSma
        {
            get { return tlsSma; }
            set { tlsSma = value; }
        }




        public override double[] Get(int r)
        {

            DataRow row = CgInstance.DataSource.Rows[r];
            double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            double sma = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[0].ParamValue, (int)IndParams[1].ParamValue, TlsSma.Name, SourceDic["Close"], close, CgInstance.DataSource);
            return new double[] { sma };

        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsSma);
        }


        /// <summary>
        /// Only a null target or the close column triggers a recompute. A DBNull close, any other
        /// target or any exception returns false.
        /// </summary>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];

                foreach (string src in SourceDic.Values)
                {
                    if (src == target || target == null)
                    {
                        foreach (string sour in SourceDic.Values)
                        {
                            if (dr[sour] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        // Get returns a single value, so index 0 is the whole result.
                        double v = Get(r)[0];
                        CgInstance.SetValue(TlsSma.Name, v, r);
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




        #region IIndicator 成员
        /// <summary>
        /// Reference comparison with the single series.
        /// </summary>
        public override bool Contains(object obj)
        {
            if (obj == TlsSma)
            {
                return true;
            }
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> li = new List<BaseSeries>();
            li.Add(TlsSma);
            return li;
        }
        #endregion


    }
}
