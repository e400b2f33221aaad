/*
 * Computes the Commodity Channel Index for each data row. The typical price (high + low + close) /
 * 3 is averaged over N rows, its average deviation is taken, and CCI = (typical − average) /
 * (0.015 × deviation). Typical price and its average live in two hidden table columns that
 * SetParam adds and Remove deletes, because later rows' windows read earlier rows from them; only
 * CCI is plotted. Set checks a row's source cells, calls Get and writes all three results.
 */
using System;
using System.Collections.Generic;

namespace DonetStock
{
    public class IndicatorCommodityChannelIndex : BaseIndicator
    {
        private LineSeries tlsCci;
        /// <summary>
        /// The GUID suffix gives each instance its own hidden column names, so two CCI indicators
        /// on one table do not collide.
        /// </summary>
        private string typField = "CCI.TYPFIELD." + CommonMethod.GetGuid();        
        private string typMAField = "CCI.TYPMAFIELD." + CommonMethod.GetGuid();

        public IndicatorCommodityChannelIndex()
        {
            this.IndType = IndicatorType.CCI;
            this.IndName = "CCI";
            this.IndZhName = "顺势指标";
            this.IndParams.Add(new IndicatorParam(0, "N", 14));

            this.SourceDic["Close"] = "";
            this.SourceDic["High"] = "";
            this.SourceDic["Low"] = "";
            this.fields = new string[] { "CCI" };
        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.TlsCci = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], System.Drawing.Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.SourceDic["Close"] = source[0];
            this.SourceDic["High"] = source[1];
            this.SourceDic["Low"] = source[2];
            this.IndParams[0].ParamValue = periods[0];
            // The hidden columns are created here, so SetParam must run before any Set or Get that
            // writes or reads them.
            CgInstance.DataSource.Columns.Add(this.TypField);
            CgInstance.DataSource.Columns.Add(this.TypMAField);
        }

        public LineSeries TlsCci
        {
            get
            {
                return tlsCci;
            }
            set
            {
                tlsCci = value;
            }
        }
        public string TypField
        {
            get { return this.typField; }
            set { this.typField = value; }
        }
        public string TypMAField
        {
            get
            {
                return this.typMAField;
            }
            set
            {
                this.typMAField = value;
            }
        }
        public override double[] Get(int r)
        {
            double ma = 0.0f;
            double high = Convert.ToDouble(CgInstance.DataSource.Rows[r][this.SourceDic["High"]]);
            double low = Convert.ToDouble(CgInstance.DataSource.Rows[r][this.SourceDic["Low"]]);
            double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);
            // Example: high 12, low 9 and close 9 give a typical price of 30 / 3 = 10.
            double typ = (high + low + close) / 3;
            // The current typical price goes in as an argument because Set writes it to TypField
            // only after Get returns; earlier rows in the window come from that column.
            ma = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[0].ParamValue, this.TypMAField, this.typField, typ, CgInstance.DataSource);
            double avedev = CommonMethod.CalculateAvedev(this.typField, (int)this.IndParams[0].ParamValue, typ, ma, CgInstance.DataSource, r);
            double cci = 0;
            // A zero deviation leaves CCI at 0 instead of dividing by zero; otherwise typ 105, ma
            // 100 and avedev 5 give 5 / 0.075 ≈ 66.67.
            if (avedev != 0)
            {
                cci = (typ - ma) / (0.015 * avedev);
            }
            // Set relies on this order: index 0 is plotted, indexes 1 and 2 fill the hidden
            // typical and average columns.
            return new double[] { cci, typ, ma };
        }

        public override void Remove()
        {
            this.CgInstance.DeleteSeries(this.TlsCci);
            // Drops the hidden columns added in SetParam, pairing each Remove with one SetParam.
            CgInstance.DataSource.Columns.Remove(this.TypField);
            CgInstance.DataSource.Columns.Remove(this.TypMAField);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow row = CgInstance.DataSource.Rows[r];
                foreach (string f in this.SourceDic.Values)
                {
                    // Target null forces the update; otherwise target must be one of the High, Low
                    // or Close columns bound in SetParam.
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
                        CgInstance.SetValue(this.TlsCci.Name, d[0], r);
                        CgInstance.SetValue(this.TypField, d[1], r);
                        CgInstance.SetValue(this.TypMAField, d[2], r);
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
            // Reference comparison against the single plotted series.
            if (obj == this.tlsCci)
                return true;
            return false;
        }

        public override System.Collections.Generic.List<BaseSeries> GetSeriesList()
        {
            System.Collections.Generic.List<BaseSeries> list = new System.Collections.Generic.List<BaseSeries>();
            list.Add(this.TlsCci);
            return list;
        }
    }
}
