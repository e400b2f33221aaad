/*
 * Computes Williams %R over two look-back periods, 14 and 28 by default, from the close, high and
 * low columns. SetParam binds the three source columns, stores the periods, and creates and styles
 * one chart line per period. Set then calls Get for a row and writes both results into those
 * lines' columns. Each value comes from a scan of the window of rows that ends at the current row.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;

namespace DonetStock
{
    public class IndicatorWilliamsAndRate : BaseIndicator
    {
        public IndicatorWilliamsAndRate()
        {
            IndType = IndicatorType.WR;
            IndName = "W&R";
            IndZhName = "威廉指标";
            IndParams.Add(new IndicatorParam(0, "N14", 14));
            IndParams.Add(new IndicatorParam(1, "N28", 28));
            SourceDic["Close"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            fields = new string[] { "WR1", "WR2" };
        }

        /// <summary>
        /// source must hold the close, high and low column names in that order.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            SourceDic["Close"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];

            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            TlsWRShort = CgInstance.AddLine(fields[0], panelID);
            TlsWRLong = CgInstance.AddLine(fields[1], panelID);

            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid, (int)periods[0]);
            CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, DashStyle.Solid, (int)periods[1]);
        }

        private LineSeries tlsWRShort;
        public LineSeries TlsWRShort
        {
            get { return tlsWRShort; }
            set { tlsWRShort = value; }
        }

        private LineSeries tlsWRLong;
        public LineSeries TlsWRLong
        {
            get { return tlsWRLong; }
            set { tlsWRLong = value; }
        }

        public override double[] Get(int r)
        {
            double[] theResult = new double[2];
            theResult[0] = Get(r, (int)IndParams[0].ParamValue);
            theResult[1] = Get(r, (int)IndParams[1].ParamValue);
            return theResult;
        }

        /// <summary>
        /// The window covers period rows ending at r and is clamped at row 0, so early rows use a
        /// shorter window: period 14 at r = 5 scans rows 5 down to 0, which is six rows.
        /// </summary>
        public double Get(int r, int period)
        {
            int start = r - (period - 1);
            if (start < 0)
                start = 0;
            List<double> highList = new List<double>();
            List<double> lowList = new List<double>();
            double theCloseValue = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            for (int i = r; i >= start; i--)
            {
                double highVal = Convert.ToDouble(CgInstance.DataSource.Rows[i][SourceDic["High"]]);
                double lowVal = Convert.ToDouble(CgInstance.DataSource.Rows[i][SourceDic["Low"]]);
                highList.Add(highVal);
                lowList.Add(lowVal);
            }
            // The result is 100 * (high - close) / (high - low), using the values
            // CommonMethod.GetHighValue and GetLowValue return for the window. For example, high
            // 12, low 8 and close 11 give 25. When the two values are equal the method returns 0
            // instead of dividing by zero.
            double theMax = CommonMethod.GetHighValue(highList);
            double theLow = CommonMethod.GetLowValue(lowList);

            if (theMax != theLow)
                return 100 * (theMax - theCloseValue) / (theMax - theLow);
            else
                return 0;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(tlsWRShort);
            CgInstance.DeleteSeries(tlsWRLong);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow curRow = CgInstance.DataSource.Rows[r];
                foreach (string rowField in this.SourceDic.Values)
                {
                    // Recomputes when target is null or names any of the three source columns. A
                    // DBNull in any of those columns returns false, and so does any exception.
                    if (rowField == target || target == null)
                    {
                        foreach (string field in this.SourceDic.Values)
                        {
                            if (curRow[field] is System.DBNull)
                                return false;
                        }
                        double[] vList = this.Get(r);
                        CgInstance.SetValue(this.tlsWRShort.Name, vList[0], r);
                        CgInstance.SetValue(this.tlsWRLong.Name, vList[1], r);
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

        /// <summary>
        /// Matches by reference against the two line series.
        /// </summary>
        public override bool Contains(object obj)
        {
            foreach (BaseSeries item in GetSeriesList())
            {
                if (item == obj)
                    return true;
            }
            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> theSeriesList = new List<BaseSeries>();
            theSeriesList.Add(this.TlsWRShort);
            theSeriesList.Add(this.TlsWRLong);
            return theSeriesList;
        }
    }
}
