/*
 * Computes the LWR indicator per data row from the high, low and close columns. An N-row raw
 * stochastic value is smoothed with window M1 into a K value, K is smoothed again with window M2
 * into a D value, and the plotted LK and LD lines show 100 minus those values. The raw value and
 * both smoothed values live in three hidden table columns named with a GUID, because each
 * smoothing step reads earlier rows from them. SetParam binds sources and parameters, creates the
 * series and adds the columns; Set checks a row, calls Get and writes all five results; Remove
 * deletes series and columns.
 */
using System;
using System.Collections.Generic;

namespace DonetStock
{
    public class IndicatorLWR : BaseIndicator
    {
        private LineSeries tlsLK;
        private LineSeries tlsLD;
        /// <summary>
        /// The GUID suffix keeps these hidden column names unique per instance on a shared table.
        /// </summary>
        private string kField = "LWR.KField." + CommonMethod.GetGuid();
        public string KField
        {
            get
            {
                return kField;
            }
            set
            {
                kField = value;
            }
        }
        private string dField = "LWR.DField" + CommonMethod.GetGuid();
        public string DField
        {
            get
            {
                return dField;
            }
            set
            {
                dField = value;
            }
        }

        public LineSeries TlsLK
        {
            get
            {
                return tlsLK;
            }
            set
            {
                tlsLK = value;
            }
        }

        public LineSeries TlsLD
        {
            get
            {
                return tlsLD;
            }
            set
            {
                tlsLD = value;
            }
        }
        private string rsvField = "LWR.RSV." + CommonMethod.GetGuid();
        public string RsvField
        {
            get
            {
                return this.rsvField;
            }
            set
            {
                this.rsvField = value;
            }
        }
        public IndicatorLWR()
        {
            this.IndType = IndicatorType.LWR;
            this.IndName = "LWR";
            this.IndZhName = "LWR威廉指标";
            // Get reads N, M1 and M2 by position 0, 1 and 2, so the order these are added sets
            // their meaning.
            this.IndParams.Add(new IndicatorParam(0, "N", 9));
            this.IndParams.Add(new IndicatorParam(0, "M1", 3));
            this.IndParams.Add(new IndicatorParam(0, "M2", 3));
            this.SourceDic["Close"] = "";
            this.SourceDic["High"] = "";
            this.SourceDic["Low"] = "";
            this.fields = new string[] { "LK", "LD" };
        }

        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.SourceDic["Close"] = source[0];
            this.SourceDic["High"] = source[1];
            this.SourceDic["Low"] = source[2];
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.IndParams[2].ParamValue = periods[2];
            // fields supplies the LK and LD series names in that order; those names are also the
            // columns Set writes the plotted values to.
            this.TlsLK = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsLD = this.CgInstance.AddLine(fields[1], panelID);
            // All three hidden columns must exist before Set runs, since Set writes into each of
            // them.
            CgInstance.DataSource.Columns.Add(this.DField);
            CgInstance.DataSource.Columns.Add(this.KField);
            CgInstance.DataSource.Columns.Add(this.RsvField);
        }
        public override double[] Get(int r)
        {
            // Raw stochastic value for row r over the last N rows of the bound close, high and low
            // columns.
            double rsv = CommonMethod.CalculateRawStochasticValue(r, (int)this.IndParams[0].ParamValue, SourceDic["Close"], SourceDic["High"], SourceDic["Low"], CgInstance.DataSource);
            // K step: window M1, weight 1, result kept in KField with RsvField as input; the
            // current rsv is passed directly because Set stores it only after Get returns.
            double lk = CommonMethod.CalcuteSimpleMovingAvg(r, (int)this.IndParams[1].ParamValue, 1, this.KField, this.RsvField, rsv, CgInstance.DataSource);
            // The third argument after the window is the column that the KDJ version
            // passes as the target series. Here each smoothing step passes its own unplotted column.
            double ld = CommonMethod.CalcuteSimpleMovingAvg(r, (int)this.IndParams[2].ParamValue, 1, this.DField, this.KField, lk, CgInstance.DataSource);
            // The plotted values are mirrored, so a smoothed K of 30 is drawn as 70 on the LK
            // line.
            double rz1 = 100 - lk;
            double rz2 = 100 - ld;
            // Set relies on this order: rsv, lk and ld go to the hidden columns, the two mirrored
            // values to the LK and LD series.
            return new double[] { rsv, lk, ld, rz1, rz2 };
        }

        public override void Remove()
        {            
            this.CgInstance.DeleteSeries(this.TlsLK);
            this.CgInstance.DeleteSeries(this.TlsLD);
            // Drops the three hidden columns that SetParam added, matching its column names.
            CgInstance.DataSource.Columns.Remove(this.rsvField);
            CgInstance.DataSource.Columns.Remove(this.KField);
            CgInstance.DataSource.Columns.Remove(this.dField);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow row = CgInstance.DataSource.Rows[r];
                foreach (string f in this.SourceDic.Values)
                {
                    // Target null forces the update; otherwise target must be one of the bound
                    // source columns, and any DBNull source cell in the row aborts with false.
                    if (f == target || target == null)
                    {
                        foreach (string fi in this.SourceDic.Values)
                        {
                            if (row[fi] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double[] d = this.Get(r);
                        CgInstance.SetValue(this.RsvField, d[0], r);
                        CgInstance.SetValue(this.kField, d[1], r);
                        CgInstance.SetValue(this.DField, d[2], r);
                        CgInstance.SetValue(this.TlsLK.Name, d[3], r);
                        CgInstance.SetValue(this.TlsLD.Name, d[4], r);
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
            // Reference comparison against the two plotted series.
            if (obj == this.TlsLD || obj == this.TlsLK)
                return true;
            return false;
        }

        public override System.Collections.Generic.List<BaseSeries> GetSeriesList()
        {
            System.Collections.Generic.List<BaseSeries> list = new System.Collections.Generic.List<BaseSeries>();
            list.Add(this.TlsLK);
            list.Add(this.TlsLD);
            return list;
        }
    }
}
