/*
 * Plots six moving averages of one close column as six lines on a panel. SetParam binds the close
 * column, copies six periods into IndParams by list position, creates the lines and styles each
 * with its own colour and period. Get asks CommonMethod.CalcuteMovingAvg for each average, naming
 * the close column as source and the line's own column as target. Set writes the six results into
 * those line columns for one row. No helper columns are added, so Remove only deletes the series.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System;
namespace DonetStock
{
    //移动平均线
    public class IndicatorMovingAverage : BaseIndicator
    {
        /// <summary>
        /// One series per average, in the same order as IndParams and fields; Get, Set and
        /// GetSeriesList all rely on that order.
        /// </summary>
        private LineSeries tlsMa1;
        private LineSeries tlsMa2;
        private LineSeries tlsMa3;
        private LineSeries tlsMa4;
        private LineSeries tlsMa5;
        private LineSeries tlsMa6;



        /// <summary>
        /// Defaults are 5, 10, 20, 60, 120 and 250 bars. SetParam and Get address the parameters by
        /// their position in IndParams, not by the number passed to IndicatorParam.
        /// </summary>
        public IndicatorMovingAverage()
        {
            IndType = IndicatorType.MA;
            IndName = "MA";
            IndZhName = "移动平均线";
            IndParams.Add(new IndicatorParam(0, "P1", 5));
            IndParams.Add(new IndicatorParam(1, "P2", 10));
            IndParams.Add(new IndicatorParam(2, "P3", 20));
            IndParams.Add(new IndicatorParam(4, "P4", 60));
            IndParams.Add(new IndicatorParam(5, "P5", 120));
            IndParams.Add(new IndicatorParam(6, "P6", 250));

            SourceDic["Close"] = "";

            this.fields = new string[] { "MA1", "MA2", "MA3", "MA4", "MA5","MA6" };

        }

        /// <summary>
        /// fields and periods need at least six entries and source at least one, or the indexing
        /// throws.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            SourceDic["Close"] = source[0];

            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            IndParams[2].ParamValue = periods[2];
            IndParams[3].ParamValue = periods[3];
            IndParams[4].ParamValue = periods[4];
            IndParams[5].ParamValue = periods[5];

            TlsMa1 = CgInstance.AddLine(fields[0], panelID);
            TlsMa2 = CgInstance.AddLine(fields[1], panelID);
            TlsMa3 = CgInstance.AddLine(fields[2], panelID);
            TlsMa4 = CgInstance.AddLine(fields[3], panelID);
            TlsMa5 = CgInstance.AddLine(fields[4], panelID);
            TlsMa6 = CgInstance.AddLine(fields[5], panelID);
            //设置主线，副线，黄色，ma5
            CgInstance.SetLine(fields[0], fields[0], Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[0]);
            //设置温线，ma10，紫色
            CgInstance.SetLine(fields[1], fields[1], Color.FromArgb(255, 255, 0, 255), 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[1]);
            //设置温线，ma20，绿色
            CgInstance.SetLine(fields[2], fields[2], Color.Lime, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[2]);
            //设置温线，ma60，白色
            CgInstance.SetLine(fields[3], fields[3], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[3]);
            //设置温线，ma120，天蓝
            CgInstance.SetLine(fields[4], fields[4], Color.SkyBlue, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[4]);
            //设置温线，ma250，红色
            CgInstance.SetLine(fields[5], fields[5], Color.Red, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid, (int)periods[5]);


        }

        public LineSeries TlsMa1
        {
            get { return tlsMa1; }
            set { tlsMa1 = value; }
        }

        public LineSeries TlsMa2
        {
            get { return tlsMa2; }
            set { tlsMa2 = value; }
        }
        public LineSeries TlsMa3
        {
            get { return tlsMa3; }
            set { tlsMa3 = value; }
        }

        public LineSeries TlsMa4
        {
            get { return tlsMa4; }
            set { tlsMa4 = value; }
        }

        public LineSeries TlsMa5
        {
            get { return tlsMa5; }
            set { tlsMa5 = value; }
        }

        public LineSeries TlsMa6
        {
            get { return tlsMa6; }
            set { tlsMa6 = value; }
        }



        public override double[] Get(int r)
        {

            DataRow row = CgInstance.DataSource.Rows[r];
            double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            // All six calls share the same close value and source column and differ only in period
            // and target column.
            double ma1 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, tlsMa1.Name, SourceDic["Close"], close, CgInstance.DataSource);
            double ma2 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, tlsMa2.Name, SourceDic["Close"], close, CgInstance.DataSource);
            double ma3 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[2].ParamValue, tlsMa3.Name, SourceDic["Close"], close, CgInstance.DataSource);
            double ma4 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[3].ParamValue, tlsMa4.Name, SourceDic["Close"], close, CgInstance.DataSource);
            double ma5 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[4].ParamValue, tlsMa5.Name, SourceDic["Close"], close, CgInstance.DataSource);
            double ma6 = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[5].ParamValue, tlsMa6.Name, SourceDic["Close"], close, CgInstance.DataSource);
            // Order matches TlsMa1 to TlsMa6, which Set maps back by index.
            return new double[] { ma1, ma2, ma3, ma4, ma5, ma6 };
        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(tlsMa1);
            CgInstance.DeleteSeries(tlsMa2);
            CgInstance.DeleteSeries(tlsMa3);
            CgInstance.DeleteSeries(tlsMa4);
            CgInstance.DeleteSeries(tlsMa5);
            CgInstance.DeleteSeries(tlsMa6);
        }


        /// <summary>
        /// Recomputes row r only when target is null or is the close column. A DBNull close, any
        /// other target or any exception yields false. True means all six line columns were
        /// written.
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
                        double[] v = Get(r);
                        CgInstance.SetValue(TlsMa1.Name, v[0], r);
                        CgInstance.SetValue(TlsMa2.Name, v[1], r);
                        CgInstance.SetValue(TlsMa3.Name, v[2], r);
                        CgInstance.SetValue(TlsMa4.Name, v[3], r);
                        CgInstance.SetValue(TlsMa5.Name, v[4], r);
                        CgInstance.SetValue(TlsMa6.Name, v[5], r);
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
        /// Matches by reference against each series in GetSeriesList, so before SetParam a null obj
        /// matches the unset series.
        /// </summary>
        public override bool Contains(object obj)
        {
            foreach (BaseSeries li in GetSeriesList())
            {
                if (li == obj)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Builds a new list on every call, so a caller can change it without touching the
        /// indicator's fields.
        /// </summary>
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> li = new List<BaseSeries>();
            li.Add(tlsMa1);
            li.Add(tlsMa2);
            li.Add(tlsMa3);
            li.Add(tlsMa4);
            li.Add(tlsMa5);
            li.Add(tlsMa6);
            return  li;
        }
        #endregion
    }
}
