/*
 * Computes the Chaikin oscillator for a chart's data table and writes the results back into
 * columns of that table. SetParam must run first. It maps the source columns, creates the
 * oscillator, signal and zero line series, and adds three hidden work columns named by GUIDs. Set
 * then fills one row by calling Get. Get adds to the previous row's running total, so rows must be
 * filled in ascending order. Remove deletes the series and the work columns again.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    /// <summary>
    /// 佳庆指标(CHAIKIN) 
    /// </summary>
    public class IndicatorChaikinOscillator : BaseIndicator
    {
        /// <summary>
        /// Line series for the oscillator, which is the N1 average minus the N2 average. Its Name
        /// is also the column that Set writes and that the M-period average reads.
        /// </summary>
        private LineSeries tlsChaiKin;

        public LineSeries TlsChaiKin
        {
            get { return tlsChaiKin; }
            set { tlsChaiKin = value; }
        }
        /// <summary>
        /// Line series for the M-period average of the oscillator, stored in the column named by
        /// its Name.
        /// </summary>
        private LineSeries tlsMach;

        public LineSeries TlsMach
        {
            get { return tlsMach; }
            set { tlsMach = value; }
        }
        private LineSeries tlsZero;

        public LineSeries TlsZero
        {
            get { return tlsZero; }
            set { tlsZero = value; }
        }

        /// <summary>
        /// Work column holding the running volume-weighted total per row. A fresh GUID per instance
        /// keeps the column names distinct when several indicators share one table.
        /// </summary>
        private string midField = CommonMethod.GetGuid();

        public string MidField
        {
            get { return midField; }
            set { midField = value; }
        }
        /// <summary>
        /// Work columns for the N1 and N2 averages of the running total, passed by name to the
        /// moving-average helper.
        /// </summary>
        private string midMa1Field = CommonMethod.GetGuid();

        public string MidMa1Field
        {
            get { return midMa1Field; }
            set { midMa1Field = value; }
        }
        private string midMa2Field = CommonMethod.GetGuid();

        public string MidMa2Field
        {
            get { return midMa2Field; }
            set { midMa2Field = value; }
        }

        /// <summary>
        /// Defaults give N1 10, N2 20 and M 6. The source columns stay empty strings until SetParam
        /// maps them.
        /// </summary>
        public IndicatorChaikinOscillator()
        {
            this.IndType = IndicatorType.CHAIKIN;
            this.IndName = "CHAIKIN";
            this.IndZhName = "佳庆指标";
            this.IndParams.Add(new IndicatorParam(0, "N1", 10));
            this.IndParams.Add(new IndicatorParam(1, "N2", 20));
            this.IndParams.Add(new IndicatorParam(2, "M", 6));
            this.SourceDic["High"] = "";
            this.SourceDic["Close"] = "";
            this.SourceDic["Low"] = "";
            this.SourceDic["Volume"] = "";

            this.fields = new string[] { "CHAIKIN", "MACH","ZERO" };
        }

        //当前柱的指标值
        public override double[] Get(int r)
        {
            // Volume-weighted close-location value, accumulated across bars into a running total.
            double dVol = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Volume"]]);
            double dClose = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);
            double dMax = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["High"]]);
            double dMin = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Low"]]);

            // (2C-H-L)/(H-L) is the close-location value; a bar with H equal to L adds 0.
            double dResult = (dMax == dMin) ? 0 : dVol * (2 * dClose - dMax - dMin) / (dMax - dMin);

            // Worked example: H 12, L 10, C 11.5 and volume 1000 give 1000 × (23 − 12 − 10) / 2 =
            // 500 before the previous total is added. Row 0 starts from 0.
            double dPrevRowValue = 0;
            // The running total reads the previous row's hidden column, so row r-1 must be set
            // before row r.
            if (r > 0)
                dPrevRowValue = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.midField]);
            dResult += dPrevRowValue;

            // Both the fast N1 and slow N2 averages are taken over the same accumulated column.
            double dMa1Result = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[0].ParamValue, this.midMa1Field, this.midField, dResult, this.CgInstance.DataSource);
            double dMa2Result = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[1].ParamValue, this.midMa2Field, this.midField, dResult, this.CgInstance.DataSource);

            double dDiff = dMa1Result - dMa2Result;

            // The signal line averages the oscillator column over M rows, so earlier rows'
            // oscillator values must already be written.
            double dMaResult = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[2].ParamValue, this.tlsMach.Name, this.tlsChaiKin.Name, dDiff, this.CgInstance.DataSource);

            // The element order is relied on by Set, which stores indexes 0 to 4 into the three
            // work columns, the oscillator and its average.
            return new double[] { dResult, dMa1Result, dMa2Result, dDiff, dMaResult };
        }

        //移除指标
        public override void Remove()
        {
            // Undoes what SetParam added, so it pairs with one earlier SetParam call on this
            // instance.
            this.CgInstance.DeleteSeries(this.tlsChaiKin);
            this.CgInstance.DeleteSeries(this.tlsMach);
            this.CgInstance.DeleteSeries(this.tlsZero);
            this.CgInstance.DataSource.Columns.Remove(midField);
            this.CgInstance.DataSource.Columns.Remove(midMa1Field);
            this.CgInstance.DataSource.Columns.Remove(midMa2Field);
        }

        //重绘指定柱的指标
        public override bool Set(int r, string target)
        {
            try
            {
                // Recomputes only when target is null or names one of the four source columns.
                // Otherwise the row is left unchanged and false is returned.
                System.Data.DataRow curRow = CgInstance.DataSource.Rows[r];
                foreach (string s in this.SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        // Any empty source cell in the row stops the update with false, so Get
                        // never converts a DBNull.
                        foreach (string f in this.SourceDic.Values)
                            if (curRow[f] is DBNull)
                            {
                                return false;
                            }
                        double[] tmp = Get(r);
                        CgInstance.SetValue(midField, tmp[0], r);
                        CgInstance.SetValue(midMa1Field, tmp[1], r);
                        CgInstance.SetValue(midMa2Field, tmp[2], r);
                        CgInstance.SetValue(this.tlsChaiKin.Name, tmp[3], r);
                        CgInstance.SetValue(this.tlsMach.Name, tmp[4], r);
                        // The zero series is written as 0 on every row to draw a baseline.
                        CgInstance.SetValue(this.tlsZero.Name, 0, r);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, such as a missing work column or an out-of-range row, yields
                // false instead of propagating.
                return false;
            }
        }

        public override bool Contains(object obj)
        {
            // Compares by reference against the three series owned by this indicator.
            if (obj == this.tlsChaiKin || obj == this.tlsMach || obj == this.tlsZero)
                return true;
            return false;
        }

        //返回序列列表
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> blist = new List<BaseSeries>();
            blist.Add(this.tlsChaiKin);
            blist.Add(this.tlsMach);
            blist.Add(this.tlsZero);
            return blist;
        }

        //需要绘制的域,数据源,参数,指标所要绘制的Panel编号
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // All three arrays are read by position. periods holds N1, N2 and M. fields holds the
            // oscillator name then the signal line name. source holds High, Close, Low and Volume.
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.IndParams[2].ParamValue = periods[2];
            // Only the oscillator and zero lines get explicit styling here. The signal line keeps
            // whatever AddLine gives it.
            this.TlsChaiKin = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            this.TlsMach = this.CgInstance.AddLine(fields[1], panelID);
            // The zero line gets a unique column name so several instances do not collide.
            string tmpField=CommonMethod.GetGuid()+"ZERO";
            this.TlsZero = this.CgInstance.AddLine(tmpField, panelID);
            this.CgInstance.SetLine(tmpField, "", Color.FromArgb(100,Color.Lime), 1, 0.01, 2, DashStyle.Dash);
             
            this.SourceDic["High"] = source[0];
            this.SourceDic["Close"] = source[1];
            this.SourceDic["Low"] = source[2];
            this.SourceDic["Volume"] = source[3];
            // The work columns are added after the series, and Get fails inside Set's catch until
            // they exist.
            this.CgInstance.DataSource.Columns.Add(this.midField);
            this.CgInstance.DataSource.Columns.Add(midMa1Field);
            this.CgInstance.DataSource.Columns.Add(midMa2Field);
        }
    }
}
