/*
 * Computes the KDJ stochastic oscillator per data row from the high, low and close columns. An
 * N-row raw stochastic value is smoothed with window M1 into K, K is smoothed with window M2 into
 * D, and J = 3K − 2D. K, D and J are plotted as three series whose columns also serve as inputs
 * for later rows' smoothing, while the raw value sits in one hidden column named by a GUID.
 * SetParam must run before Set or Get: it binds sources and parameters, adds the hidden column and
 * creates the series.
 */
using System;
using System.Collections.Generic;

namespace DonetStock
{
    public class IndicatorStochasticOscillator : BaseIndicator
    {
        private LineSeries tlsK;
        private LineSeries tlsD;
        private LineSeries tlsJ;
        /// <summary>
        /// A bare GUID names the hidden raw-value column, unique per instance.
        /// </summary>
        private string rsvField = CommonMethod.GetGuid();
        public IndicatorStochasticOscillator()
        {
            this.IndType = IndicatorType.KDJ;
            this.IndName = "KDJ";
            this.IndZhName = "随机指标";
            this.IndParams.Add(new IndicatorParam(0, "N", 9));
            // Get reads N, M1 and M2 by index 0, 1 and 2.
            this.IndParams.Add(new IndicatorParam(1, "M1", 3));
            this.IndParams.Add(new IndicatorParam(2, "M2", 3));
            this.SourceDic["Close"] = "";
            this.SourceDic["High"] = "";
            this.SourceDic["Low"] = "";
            this.fields = new string[] { "K", "D", "J" };
        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.SourceDic["Close"] = source[0];
            this.SourceDic["High"] = source[1];
            this.SourceDic["Low"] = source[2];
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.IndParams[2].ParamValue = periods[2];
            // The raw-value column is added before the series so Set can write rsv for each row it
            // updates.
            CgInstance.DataSource.Columns.Add(this.RsvField);
            this.TlsK = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsD = this.CgInstance.AddLine(fields[1], panelID);
            this.CgInstance.SetLine(fields[1], fields[1], System.Drawing.Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsJ = this.CgInstance.AddLine(fields[2], panelID);
            this.CgInstance.SetLine(fields[2], fields[2], System.Drawing.Color.FromArgb(255, 0, 255), 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
        }

        public LineSeries TlsK
        {
            get
            {
                return tlsK;
            }
            set
            {
                tlsK = value;
            }
        }
        public LineSeries TlsD
        {
            get
            {
                return tlsD;
            }
            set
            {
                tlsD = value;
            }
        }
        public LineSeries TlsJ
        {
            get
            {
                return tlsJ;
            }
            set
            {
                tlsJ = value;
            }
        }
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
        public override double[] Get(int r)
        {
            // Raw stochastic value of row r over the last N rows.
            double rsv =  CommonMethod.CalculateRawStochasticValue(r,(int)this.IndParams[0].ParamValue,SourceDic["Close"],SourceDic["High"],SourceDic["Low"], CgInstance.DataSource);        
            // K is smoothed into the K series' column from the raw-value column; the current rsv
            // is passed directly since Set stores it only after Get returns.
            double k = CommonMethod.CalcuteSimpleMovingAvg(r,(int)this.IndParams[1].ParamValue,1,this.tlsK.Name,this.rsvField,rsv, CgInstance.DataSource);
            // D reads earlier K values from the K series' own column, so the plotted K line
            // doubles as D's input, with the current k passed in directly.
            double d = CommonMethod.CalcuteSimpleMovingAvg(r,(int)this.IndParams[2].ParamValue,1,this.tlsD.Name,this.tlsK.Name,k, CgInstance.DataSource);
            // Example: K 60 and D 50 give J = 180 − 100 = 80, so J can lie outside the range of K
            // and D.
            double j = 3 * k - 2 * d;
            // Set relies on this order: K, D and J go to the series, rsv to the hidden column.
            return new double[] { k, d, j,rsv };
        }



        public override void Remove()
        {
            CgInstance.DeleteSeries(this.tlsK);
            CgInstance.DeleteSeries(this.tlsD);
            CgInstance.DeleteSeries(this.tlsJ);            
            // Removes the hidden raw-value column that SetParam added.
            CgInstance.DataSource.Columns.Remove(this.rsvField);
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
                        CgInstance.SetValue(this.TlsK.Name, d[0], r);
                        CgInstance.SetValue(this.TlsD.Name, d[1], r);
                        CgInstance.SetValue(this.TlsJ.Name, d[2], r);
                        CgInstance.SetValue(this.RsvField, d[3], r);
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
            // Reference comparison against the three plotted series.
            if (obj == this.tlsK || obj == this.tlsD || obj == this.tlsJ)
                return true;
            return false;
        }

        public override System.Collections.Generic.List<BaseSeries> GetSeriesList()
        {
            System.Collections.Generic.List<BaseSeries> list = new System.Collections.Generic.List<BaseSeries>();
            list.Add(this.TlsK);
            list.Add(this.TlsD);
            list.Add(this.TlsJ);
            return list;
        }
    }
}
