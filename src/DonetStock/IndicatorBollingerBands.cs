/*
 * Computes Bollinger Bands for each row of the chart's data table and stores them in three plotted
 * line series. The middle band is an N-row moving average of the bound close column, and the upper
 * and lower bands sit one deviation term above and below it. SetParam must run first: it creates
 * the series on a panel and binds the close column and the N and P values that Get reads. Set is
 * the per-row entry point, and Remove, Contains and GetSeriesList all work on the same three
 * series.
 */
using System;
using System.Collections.Generic;

namespace DonetStock
{
    public class IndicatorBollingerBands : BaseIndicator
    {
        private LineSeries tlsM;
        private LineSeries tlsU;
        private LineSeries tlsD;
        public IndicatorBollingerBands()
        {
            this.IndType = IndicatorType.BOLL;
            this.IndName = "BOLL";
            this.IndZhName = "布林线";
            // N is the averaging window and P is passed to the deviation calculation; SetParam
            // overwrites both from periods[0] and periods[1].
            this.IndParams.Add(new IndicatorParam(0, "N", 20));
            this.IndParams.Add(new IndicatorParam(1, "P", 2));            
            // The empty name is a placeholder until SetParam binds the real close column; Set
            // treats this dictionary's values as the source columns it depends on.
            this.SourceDic["Close"] = "";            
            this.fields = new string[] { "M", "U", "D" };
        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // fields needs at least three names, taken in order for middle, upper and lower; each
            // name is both the series name and the column Set writes into.
            this.TlsM = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsU = this.CgInstance.AddLine(fields[1], panelID);
            this.CgInstance.SetLine(fields[1], fields[1], System.Drawing.Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsD = this.CgInstance.AddLine(fields[2], panelID);
            this.CgInstance.SetLine(fields[2], fields[2], System.Drawing.Color.FromArgb(255, 0, 255), 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.SourceDic["Close"] = source[0];
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
        }

        public LineSeries TlsM
        {
            get
            {
                return tlsM;
            }
            set
            {
                tlsM = value;
            }
        }

        public LineSeries TlsU
        {
            get
            {
                return tlsU;
            }
            set
            {
                tlsU = value;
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

        public override double[] Get(int r)
        {

            double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);
            // The average is kept in the middle series' own column, and the current close is
            // passed in directly because Set writes row r's middle value only after Get returns.
            double ma = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[0].ParamValue, this.TlsM.Name, this.SourceDic["Close"], close, CgInstance.DataSource);
            // The deviation helper receives N, P, the current close and the fresh average; its
            // result is added and subtracted with no further scaling here, so ma 100 and a
            // returned 4 give bands 104 and 96.
            double std = CommonMethod.CalculateStandardDeviation(this.SourceDic["Close"], (int)this.IndParams[0].ParamValue, this.IndParams[1].ParamValue, close, ma, CgInstance.DataSource, r);
            double up = ma + std;
            double down = ma - std;
            return new double[] { ma, up, down };
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsD);
            CgInstance.DeleteSeries(this.TlsM);
            CgInstance.DeleteSeries(this.TlsU);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow row = CgInstance.DataSource.Rows[r];
                // The row is recomputed only when target is null or names one of the bound source
                // columns; any other column returns false without touching the series.
                foreach (string f in this.SourceDic.Values)
                {
                    if (f == target || target == null)
                    {
                        // A DBNull in any source cell of this row stops the update before Get
                        // runs, so no band values are written for that row.
                        foreach (string fi in this.SourceDic.Values)
                        {
                            if (row[fi] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double[] d = this.Get(r);
                        CgInstance.SetValue(this.TlsM.Name, d[0], r);
                        CgInstance.SetValue(this.TlsU.Name, d[1], r);
                        CgInstance.SetValue(this.TlsD.Name, d[2], r);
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
            // Compares references, so only the series objects created in SetParam match.
            if (obj == this.TlsM || obj == this.TlsU || obj == this.TlsD)
                return true;
            return false;
        }

        public override System.Collections.Generic.List<BaseSeries> GetSeriesList()
        {
            System.Collections.Generic.List<BaseSeries> list = new System.Collections.Generic.List<BaseSeries>();
            list.Add(this.TlsM);
            list.Add(this.TlsU);
            list.Add(this.TlsD);
            return list;
        }

    }
}
