/*
 * Computes a mass index line from high and low prices. For each row, the high-low range is
 * smoothed by an exponential moving average. That result is smoothed again, and the ratio of the
 * single to the double smoothed value is summed over the last N rows. Four GUID-named hidden
 * columns hold the range, the first EMA, the second EMA and the ratio; each EMA call is handed the
 * column it smooths, and the window sum reads the stored ratios of earlier rows. SetParam must run
 * first to bind the sources and create the columns, Set writes Get's results into them, and Remove
 * drops the columns with the series.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace DonetStock
{
    public class IndicatorMassIndex:BaseIndicator
    {
        private LineSeries tlsMass;
        /// <summary>
        /// The GUID suffixes keep the column names distinct when several MASS instances share one
        /// table.
        /// </summary>
        private string ahlField="MASS.AhlField."+CommonMethod.GetGuid();
        private string bhlField="MASS.BhlField."+CommonMethod.GetGuid();
        private string diffField="MASS.DiffField"+CommonMethod.GetGuid();
        private string ahlDevideBhlField="MASS.AhlDevideBhlField"+CommonMethod.GetGuid();
        public IndicatorMassIndex()
        {
            IndType = IndicatorType.MASS;
            IndName = "MASS";
            IndZhName = "梅斯线";
            // N (default 25) is the summing window in Get.
            IndParams.Add(new IndicatorParam(0, "N", 25));
            // N2 (default 9) is the period for both exponential smoothing passes.
            IndParams.Add(new IndicatorParam(1, "N2", 9));
            SourceDic["High"] = "";
            SourceDic["Low"] = "";

            this.fields = new string[] { "MASS" };
        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            SourceDic["High"] = source[0];
            SourceDic["Low"] = source[1];
            // The periods array is mapped crosswise: periods[0] becomes N2 and periods[1] becomes
            // N. A caller wanting EMA 9 and window 25 passes {9, 25}.
            IndParams[1].ParamValue = periods[0];
            IndParams[0].ParamValue = periods[1];
            TlsMass = CgInstance.AddLine(fields[0], panelID);
            CgInstance.DataSource.Columns.Add(AhlField);
            CgInstance.DataSource.Columns.Add(BhlField);
            CgInstance.DataSource.Columns.Add(DiffField);
            CgInstance.DataSource.Columns.Add(AhlDevideBhlField);
        }
        public string AhlField
        {
            set { ahlField = value; }
            get { return ahlField; }
        }
        public string BhlField
        {
            set { bhlField = value; }
            get { return bhlField; }
        }
        public string DiffField
        {
            set { diffField = value; }
            get { return diffField; }
        }
        public string AhlDevideBhlField
        {
            set { ahlDevideBhlField = value; }
            get { return ahlDevideBhlField; }
        }
        public LineSeries TlsMass
        {
            set { tlsMass = value; }
            get { return tlsMass; }
        }
        public override double[] Get(int r)
        {
            double curHigh = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double curLow = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            double currange = curHigh - curLow;
            // The first EMA is given the range column's name and this row's range directly,
            // because Set stores row r's range only after Get returns.
            double ahl = CommonMethod.CalculateExponentialMovingAvg(ahlField, diffField, (int)IndParams[1].ParamValue, currange, CgInstance.DataSource, r);
            // The second pass smooths the first-EMA column, with this row's value supplied as ahl.
            double bhl = CommonMethod.CalculateExponentialMovingAvg(bhlField,ahlField, (int)IndParams[1].ParamValue, ahl, CgInstance.DataSource,r);
            // When the double-smoothed value is zero, the ratio is set to 0 so no division
            // happens.
            double curAhlDevideBhl=bhl!=0?ahl / bhl:0.0;
            // This is the window start. With N = 25 and r = 30, firstL is 6, so rows 6 to 30 (25
            // ratios) are summed. For r below 24 it clamps to 0 and fewer rows are summed.
            int firstL = r - ((int)IndParams[0].ParamValue- 1);
            if (firstL < 0)
            {
                firstL = 0;
            }
            // The current row's ratio is taken from the local value, since its column cell is not
            // written yet.
            double mass = curAhlDevideBhl;
            for (int i = r - 1; i >= firstL; i--)
            {
                // Earlier rows must already have been Set. A DBNull ratio here throws, and Set
                // turns that into false.
                mass = mass + Convert.ToDouble(CgInstance.DataSource.Rows[i][ahlDevideBhlField]);
            }
            // Set writes these in order into the range, first-EMA, second-EMA, ratio and MASS
            // columns.
            return new double[] {currange, ahl, bhl, curAhlDevideBhl, mass };//依次为最高价-最低价，单指数平滑值，双指数平滑值，AhlBhl,MassIndex
        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsMass);
            CgInstance.DataSource.Columns.Remove(AhlField);
            CgInstance.DataSource.Columns.Remove(BhlField);
            CgInstance.DataSource.Columns.Remove(DiffField);
            CgInstance.DataSource.Columns.Remove(AhlDevideBhlField);
        }
        public override bool Set(int r, string target)
        {
            try
            {
                // An out-of-range r throws here and is caught below, giving false.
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
                        double[] vals = Get(r);
                        CgInstance.SetValue(DiffField, vals[0], r);
                        CgInstance.SetValue(AhlField, vals[1], r);
                        CgInstance.SetValue(BhlField, vals[2], r);
                        CgInstance.SetValue(AhlDevideBhlField, vals[3], r);
                        CgInstance.SetValue(TlsMass.Name, vals[4], r);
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
            if (obj == tlsMass)
                return true;
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> Result = new List<BaseSeries>();
            Result.Add(tlsMass);
            return Result;
        }
    }
}
