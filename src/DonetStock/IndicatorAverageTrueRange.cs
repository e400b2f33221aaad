/*
 * Computes an average true range indicator over the chart's data table. SetParam binds the high
 * and low source columns and the period, creates the ATR and MATR line series, and adds a hidden
 * column for each row's true range. Set(r, target) recomputes row r only when the changed column
 * is one of the sources, or when target is null. Get chains three values: true range from the
 * row's high and low, ATR as a moving average over the true-range column, and MATR as a moving
 * average over the ATR column. Set writes all three back into those columns, and Remove drops the
 * series and the hidden column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;

namespace DonetStock
{
    /// <summary>
    /// 平均真实波幅指标 Average True Range
    /// </summary>
    public class IndicatorAverageTrueRange:BaseIndicator 
    {
        // Fields
        private string trField = "ATR.TR."+CommonMethod.GetGuid();
        private LineSeries tlsAtr;
        private LineSeries tlsMatr;
        // Methods
        public IndicatorAverageTrueRange()
        {
            IndType = IndicatorType.ATR;
            IndName = "ATR";
            IndZhName = "真实波动幅度均值";
            // N (default 14) is the window for both the ATR average and the MATR average in Get.
            IndParams.Add(new IndicatorParam(0, "N", 14));

            // The source roles start empty; SetParam fills them with real column names, and Set
            // matches its target against these values.
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            this.fields = new string[] { "ATR", "MATR" };
        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // periods[0] is N; source[0] is the high column and source[1] the low column.
            IndParams[0].ParamValue = periods[0];
            SourceDic["High"] = source[0];
            SourceDic["Low"] = source[1];
            TlsAtr=CgInstance.AddLine(fields[0], panelID);
            // Only the ATR line gets explicit white styling; the MATR line keeps whatever AddLine
            // gives it.
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            TlsMatr=CgInstance.AddLine(fields[1],panelID);
            // This column is not drawn; it only holds each row's true range so the ATR average can
            // read it. Remove takes it out again.
            CgInstance.DataSource.Columns.Add(TrField);
        }
        public LineSeries TlsAtr
        {
            get { return tlsAtr; }
            set { tlsAtr = value; }
        }
        public LineSeries TlsMatr
        {
            get { return tlsMatr; }
            set { tlsMatr = value; }
        }
        public string TrField
        {
            get { return trField; }
            set { trField = value; }
        }
        public override double[] Get(int r)
        {
            double high = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double low = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            double curTr = CommonMethod.CalculateTrueRange(r,high, low, SourceDic["High"], SourceDic["Low"], CgInstance.DataSource);
            // Row r's true range is passed in directly because Set writes the true-range column
            // only after Get returns.
            double curAtr=CommonMethod.CalcuteMovingAvg(r,(int)IndParams[0].ParamValue,tlsAtr.Name,trField, curTr, CgInstance.DataSource);
            // The same pattern runs one level up: the ATR column is averaged, with this row's ATR
            // supplied as curAtr.
            double curMatr = CommonMethod.CalcuteMovingAvg(r,(int)IndParams[0].ParamValue, tlsMatr.Name, tlsAtr.Name, curAtr, CgInstance.DataSource);
            // Set relies on this order: index 0 goes to the true-range column, index 1 to ATR and
            // index 2 to MATR.
            return new double[] { curTr,curAtr,curMatr};//依次返回真是波动幅度，平均真是波动幅度，平均真是波动幅度均值
        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsAtr);
            CgInstance.DeleteSeries(TlsMatr);
            CgInstance.DataSource.Columns.Remove(TrField);
        }
        /// <summary>
        /// Example: with sources High and Low, a target of Close matches neither, so the loop ends
        /// and Set returns false without writing. Any exception, such as r being out of range, also
        /// yields false.
        /// </summary>
        public override bool Set(int r,string target)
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
                        // Results are written only after Get has finished, so Get never reads row
                        // r's own stored values for these columns.
                        double[] vals = Get(r);
                        CgInstance.SetValue(TrField, vals[0], r);
                        CgInstance.SetValue(TlsAtr.Name, vals[1], r);
                        CgInstance.SetValue(TlsMatr.Name, vals[2], r);
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
            return false;
        }
        public override bool Contains(object obj)
        {
            // This is a reference comparison against the two owned series.
            if (obj == tlsAtr || obj == tlsMatr)
                return true;
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> Result = new List<BaseSeries>();
            Result.Add(tlsAtr );
            Result.Add(tlsMatr);
            return Result ;
        }

    }
}
