/*
 * Computes the psychological line, the percentage of rising closes over the last N bars, into one
 * line series of the chart's shared data table. SetParam creates the line and records the close
 * column and N. Set checks the row's close value, calls Get and stores the result in the line's
 * column. Get reads only close values, so rows can be set in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    public class IndicatorPsychologicalLine : BaseIndicator
    {
        private LineSeries tlsPsy;

        public IndicatorPsychologicalLine()
        {
            IndType = IndicatorType.PSY;
            IndName = "PSY";
            IndZhName = "心理线";
            // N defaults to 12 and serves both as the window length and as the divisor in Get.
            IndParams.Add(new IndicatorParam(0, "N", 12));
            SourceDic["Close"] = "";
            fields = new string[] { "PSY" };
        }

        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.TlsPsy = CgInstance.AddLine(fields[0], panelID);

            SourceDic["Close"] = source[0];
            IndParams[0].ParamValue = periods[0];
        }

        public LineSeries TlsPsy
        {
            get { return tlsPsy; }
            set { tlsPsy = value; }
        }

        public override double[] Get(int r)
        {
            // N is the first row of the window. With period 12 and r = 20 it is 9, covering rows 9
            // through 20. Near the start of the data it is clamped to 0, which makes the window
            // shorter.
            int N = r - ((int)IndParams[0].ParamValue - 1);
            if (N < 0)
            {
                N = 0;
            }

            int count = 0;
            for (int i = r; i >= N; i--)
            {
                double c0 = Convert.ToDouble(CgInstance.DataSource.Rows[i][SourceDic["Close"]]);
                // Row 0 has no predecessor and is compared with 0, so any positive close there
                // counts as a rise.
                double c1 = 0;
                if (i > 0)
                {
                    c1 = Convert.ToDouble(CgInstance.DataSource.Rows[i - 1][SourceDic["Close"]]);
                }

                // Only a strictly higher close counts; an unchanged close does not.
                if (c0 > c1)
                {
                    count++;
                }
            }

            // The divisor stays the full period even when the window was clamped short. For
            // example, 7 rises over period 12 give 7 / 12 * 100 ≈ 58.33, while 3 rises within the
            // first 5 rows still give 3 / 12 * 100 = 25.
            double psy = count / (double)IndParams[0].ParamValue * 100;

            double[] result = { psy };
            return result;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsPsy);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                foreach (string fieldName in SourceDic.Values)
                {
                    // A null target forces a recompute; otherwise target must name the close
                    // source column.
                    if (fieldName == target || target == null)
                    {
                        foreach (string name in SourceDic.Values)
                        {
                            // A DBNull close cell means the row is not ready, so false is returned
                            // without writing.
                            if (row[name] is DBNull)
                                return false;
                        }

                        double val = Get(r)[0];
                        CgInstance.SetValue(TlsPsy.Name,val,r);
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                // Exceptions, for example from a close value Convert cannot read, become false.
                return false;
            }
        }

        public override bool Contains(object obj)
        {
            if (obj == tlsPsy)
                return true;

            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> series = new List<BaseSeries>();
            series.Add(tlsPsy);
            return series;
        }
    }
}
