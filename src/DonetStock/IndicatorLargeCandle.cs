/*
 * Merges every N consecutive rows, 5 by default, into one large candle and writes the merged open,
 * high, low and close onto every row of that group. Groups are aligned to row indexes that are
 * multiples of N, so with N = 5 rows 0 to 4 form one candle and rows 5 to 9 the next. SetParam
 * must run first to create the candle series and bind the four source columns. Get builds a row's
 * values from the previous row's stored candle, so rows are expected to be set in increasing
 * order, and Set then spreads the result across the whole group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;

namespace DonetStock
{
    public class IndicatorLargeCandle : BaseIndicator
    {

        private CandleSeries csCandle;
        public IndicatorLargeCandle()
        {
            IndType = IndicatorType.LC;
            IndName = "LC";
            IndZhName = "大K线";
            IndParams.Add(new IndicatorParam(0, "N", 5));
            SourceDic["Open"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            SourceDic["Close"] = "";
            fields = new string[] { "OPEN", "HIGH", "LOW", "CLOSE" };
        }

        public CandleSeries CsCandle
        {
            get { return csCandle; }
            set { csCandle = value; }
        }

        public override double[] Get(int r)
        {
            int N = Convert.ToInt32(IndParams[0].ParamValue);
            double dOpen = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Open"]]);
            double dHigh = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double dLow = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            double dClose = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            // A row at a group start opens a new candle with its own values; r = 0 always lands
            // here, so row -1 is never read.
            if (r % N == 0)
            {
                return new double[] { dOpen, dHigh, dLow, dClose };
            }
            else
            {
                // The previous row's stored candle carries the group's first open and its running
                // high and low. Example with N = 5 and r = 7: row 6 holds the merge of rows 5 and
                // 6, row 7 widens its high and low, and row 7's own close becomes the candle
                // close.
                double tempOpen = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][csCandle.OpenField]);
                double tempHigh = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][csCandle.HighField]);
                double tempLow = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][csCandle.LowField]);
                if (dHigh > tempHigh) { tempHigh = dHigh; }
                if (dLow < tempLow) { tempLow = dLow; }
                return new double[] { tempOpen, tempHigh, tempLow, dClose };
            }
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(csCandle);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string source in SourceDic.Values)
                {
                    if (source == target || target == null)
                    {
                        foreach (string columnName in SourceDic.Values)
                        {
                            // Any empty source cell in this row stops the update and reports
                            // false.
                            if (dr[columnName] is System.DBNull) { return false; }
                        }
                        double[] result = Get(r);
                        // An N of zero makes the modulo throw, which the catch below turns into
                        // false.
                        int N = Convert.ToInt32(IndParams[0].ParamValue);

                        // Writes backwards from r to the group's first row. Example with N = 5 and
                        // r = 7: rows 7, 6 and 5 are written, stopping at 5 because 5 % 5 == 0.
                        for (int i = r; i >= 0; i--)
                        {
                            CgInstance.SetValue(csCandle.OpenField, result[0], i);
                            CgInstance.SetValue(csCandle.HighField, result[1], i);
                            CgInstance.SetValue(csCandle.LowField, result[2], i);
                            CgInstance.SetValue(csCandle.CloseField, result[3], i);
                            if (i % N == 0)
                            {
                                break;
                            }
                        }

                        // Then writes forwards to the group's last row, so later rows of the group
                        // show the candle so far until they are set themselves. With N = 5 and r =
                        // 7 this writes rows 7, 8 and 9, stopping since 10 % 5 == 0, or earlier at
                        // the end of the table.
                        for (int i = r; i < CgInstance.DataSource.Rows.Count; i++)
                        {
                            CgInstance.SetValue(csCandle.OpenField, result[0], i);
                            CgInstance.SetValue(csCandle.HighField, result[1], i);
                            CgInstance.SetValue(csCandle.LowField, result[2], i);
                            CgInstance.SetValue(csCandle.CloseField, result[3], i);
                            if ((i + 1) % N == 0)
                            {
                                break;
                            }
                        }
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
            // Reference comparison against this instance's candle series only.
            if (obj == csCandle) { return true; }
            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> result = new List<BaseSeries>();
            result.Add(csCandle);
            return result;
        }

        public override void SetParam(string[] fields, string[] source, double[] periods,int panelID)
        {
            // A fresh GUID names the candle drawing, and fields supply its four output columns in
            // open, high, low, close order.
            string drawGuid = CommonMethod.GetGuid();
            csCandle = CgInstance.AddCandle(drawGuid, fields[0], fields[1], fields[2], fields[3], panelID, true);
            CgInstance.SetCandle(drawGuid,Color.FromArgb(255,Color.Orange),Color.FromArgb(255,Color.Blue),Color.FromArgb(100,Color.Red),Color.FromArgb(100,Color.Red),0.01,2,CandleType.Large, false);
            CgInstance.SetCandleTitle(drawGuid, fields[0], fields[1], fields[2], fields[3], Color.Red, Color.White, Color.White, Color.Lime, true);
            // The group size comes from the caller's first period and replaces the default of 5.
            IndParams[0].ParamValue = periods[0];

            // Source columns are expected in the same open, high, low, close order as fields.
            SourceDic["Open"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];
            SourceDic["Close"] = source[3];
        }
    }
}
