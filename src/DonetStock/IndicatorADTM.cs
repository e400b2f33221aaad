/*
 * Computes a two-line oscillator from open, high and low prices, row by row, over the chart's
 * shared DataTable. SetParam must run first. It creates the MA1 and MA2 series, records which
 * columns hold open, high and low, stores the periods N and M, and adds five helper columns. For
 * one row, Get derives an up move and a down move from this row's open and the previous row's
 * open, sums each over N rows, turns the two sums into a ratio and averages that ratio twice over
 * M rows. Set writes every intermediate into its helper column and the two averages into the line
 * columns, and Remove deletes the series and the helper columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace DonetStock
{
    public class IndicatorADTM : BaseIndicator
    {
        #region
        private LineSeries tlsMa1;
        private LineSeries tlsMa2;
        /// <summary>
        /// Receives the ratio of the two sums; Get hands this column to the averaging helper as the
        /// source of MA1.
        /// </summary>
        private string adtmField = CommonMethod.GetGuid();
        /// <summary>
        /// Helper column names, each completed with CommonMethod.GetGuid() when the instance is
        /// built. SetParam adds them and Remove drops them, so reassigning one in between leaves
        /// Remove looking for a column that was never added.
        /// </summary>
        private string dtmField = "ADTM.DTM." + CommonMethod.GetGuid();
        private string dbmField = "ADTM.DBM." + CommonMethod.GetGuid();
        private string dtmSumField = "ADTM.DTMSUM." + CommonMethod.GetGuid();
        private string dbmSumField = "ADTM.DBMSUM." + CommonMethod.GetGuid();

        /// <summary>
        /// Defaults are N = 23 for the summing window and M = 8 for both averages. The three source
        /// entries stay empty until SetParam fills them.
        /// </summary>
        public IndicatorADTM()
        {
            IndType = IndicatorType.ADTM;
            IndName = "ADTM";
            IndZhName = "动态买卖气指标";
            IndParams.Add(new IndicatorParam(0, "N", 23));
            IndParams.Add(new IndicatorParam(1, "M", 8));
            SourceDic = new Dictionary<string, string>();
            SourceDic["Open"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            this.fields = new string[] { "MA1", "MA2" };
        }

        public string AdtmField
        {
            get { return adtmField; }
            set { adtmField = value; }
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



        public string DtmField
        {
            get { return dtmField; }
            set { dtmField = value; }
        }

        public string DbmField
        {
            get { return dbmField; }
            set { dbmField = value; }
        }




        public string DtmSumField
        {
            get { return dtmSumField; }
            set { dtmSumField = value; }
        }

        public string DbmSumField
        {
            get { return dbmSumField; }
            set { dbmSumField = value; }
        }


        public override double[] Get(int r)
        {
            // openx stays 0 on the first row because there is no previous row.
            double open = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Open"]]);
            double openx = 0;
            double high = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double low = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            if (r > 0)
            {
                openx = Convert.ToDouble(CgInstance.DataSource.Rows[r-1][SourceDic["Open"]]);
            }
            double dtm = 0;
            double dbm = 0;
            // DTM is set only when the open rises: it is the larger of the high above the open and
            // the rise itself. Example: open 10, previous open 9 and high 10.5 give max(0.5, 1) =
            // 1. On row 0 openx is 0, so the rise is the whole open.
            if (open > openx)
            {
                dtm = (high - open) >= (open - openx) ? (high - open) : (open - openx);

            }
            // DBM is set only when the open falls: it is the larger of the open above the low and
            // the size of the fall. Example: open 9, previous open 10 and low 8.7 give max(0.3, 1)
            // = 1. Equal opens leave both DTM and DBM at 0.
            if (open < openx)
            {
                dbm = (open - low) >= (Math.Abs(open - openx)) ? (open - low) : Math.Abs(open - openx);
            }

            // Both sums use window N, and each passes the column that receives the sum and the
            // column that holds the per-row value, the same columns Set fills.
            double sumdtm = CommonMethod.CalcutaSumilationValue(r, dtmSumField, (int)IndParams[0].ParamValue, dtmField, dtm, CgInstance.DataSource);
            double sumdbm = CommonMethod.CalcutaSumilationValue(r, dbmSumField, (int)IndParams[0].ParamValue, dbmField, dbm, CgInstance.DataSource);
            // The difference is divided by the larger sum. Sums 6 and 2 give (6-2)/6 ≈ 0.667, and
            // sums 2 and 6 give ≈ -0.667. Equal sums, including both zero, skip the division and
            // leave 0.
            double sumtm = 0;
            if (sumdtm > sumdbm)
            {
                sumtm = (sumdtm - sumdbm) / sumdtm;
            }
            else if (sumdtm < sumdbm)
            {
                sumtm = (sumdtm - sumdbm) / sumdbm;
            }

            // MA1 averages the ratio column over M rows, and MA2 averages MA1 over M rows, so MA2
            // smooths the ratio twice.
            double adtm = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, TlsMa1.Name, adtmField, sumtm, CgInstance.DataSource);
            double madtm = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, TlsMa2.Name, TlsMa1.Name, adtm, CgInstance.DataSource);

            // Fixed order that Set relies on: DTM, DBM, the two sums, the ratio, MA1, MA2.
            return new double[] { dtm, dbm, sumdtm, sumdbm, sumtm, adtm, madtm };
        }

        /// <summary>
        /// DataColumnCollection.Remove throws for a column that is not in the table, so calling
        /// this before SetParam, or twice, raises an exception.
        /// </summary>
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsMa1);
            CgInstance.DeleteSeries(tlsMa2);
            CgInstance.DataSource.Columns.Remove(dtmField);
            CgInstance.DataSource.Columns.Remove(DbmField);
            CgInstance.DataSource.Columns.Remove(dtmSumField);
            CgInstance.DataSource.Columns.Remove(DbmSumField);
            CgInstance.DataSource.Columns.Remove(AdtmField);
        }


        /// <summary>
        /// Recomputes row r only when target is null or equals one of the three source column
        /// names; any other target returns false without work. A DBNull in any source column
        /// returns false. Any exception is swallowed and reported as false, for example a null
        /// series before SetParam.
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
                        CgInstance.SetValue(DtmField, v[0], r);
                        CgInstance.SetValue(DbmField, v[1], r);
                        CgInstance.SetValue(DtmSumField, v[2], r);
                        CgInstance.SetValue(DbmSumField, v[3], r);
                        // The ratio v[4] goes to AdtmField, the column MA1 is averaged from.
                        CgInstance.SetValue(AdtmField, v[4], r);
                        CgInstance.SetValue(TlsMa1.Name, v[5], r);
                        CgInstance.SetValue(TlsMa2.Name, v[6], r);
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
        /// Compares by reference with the two line series.
        /// </summary>
        public override bool Contains(object obj)
        {
            if (obj == tlsMa1 || obj == tlsMa2)
            {
                return true;
            }
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> li = new List<BaseSeries>();
            li.Add(TlsMa1);
            li.Add(tlsMa2);
            return li;
        }
        #endregion
        #endregion

        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // Only MA1 gets a SetLine call here (white, width 1); MA2 is added without one.
            this.TlsMa1 = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.tlsMa2 = CgInstance.AddLine(fields[1], panelID);
            // source is read as open, high, low, and periods as N then M. The helper columns must
            // exist before Set writes to them.
            SourceDic["Open"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            CgInstance.DataSource.Columns.Add(DtmField);
            CgInstance.DataSource.Columns.Add(DbmField);
            CgInstance.DataSource.Columns.Add(DtmSumField);
            CgInstance.DataSource.Columns.Add(DbmSumField);
            CgInstance.DataSource.Columns.Add(AdtmField);
        }
    }
}
