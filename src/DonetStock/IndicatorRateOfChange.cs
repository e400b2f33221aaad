/*
 * Computes the rate of change of a close column, which is 100 times the change from the close N
 * bars earlier divided by that earlier close, together with ROCMA, its M-bar moving average.
 * SetParam creates both line series and binds the close column. Set checks the row, calls Get and
 * writes both values into the series columns. No helper columns are added, so Remove only deletes
 * the two series.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;


namespace DonetStock
{
    public class IndicatorRateOfChange:BaseIndicator
    {
        private LineSeries tlsRoc;

        public LineSeries TlsRoc
        {
            get { return tlsRoc; }
            set { tlsRoc = value; }
        }
        private LineSeries tlsRocMA;

        public LineSeries TlsRocMA
        {
            get { return tlsRocMA; }
            set { tlsRocMA = value; }
        }

        public IndicatorRateOfChange()
        {
            this.IndType = IndicatorType.ROC;
            this.IndName = "ROC";
            this.IndZhName = "变动速率指标";
            this.IndParams.Add(new IndicatorParam(0, "N", 12));
            this.IndParams.Add(new IndicatorParam(1, "M", 6));
            this.SourceDic["Close"] = "";
            this.fields = new string[] { "ROC","ROCMA"};
        }

        //需要绘制的域,数据源,参数,指标所要绘制的Panel编号
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            this.TlsRoc = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            this.TlsRocMA = this.CgInstance.AddLine(fields[1], panelID);
            this.CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, DashStyle.Solid);

            this.SourceDic["Close"] = source[0];
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
        }

        //当前柱的指标值
        public override double[] Get(int r)
        {
            double dResult = 0;
            // Rows before the Nth compare against row 0. With N 12, row 5 uses row 0, and row 0
            // compares with itself, giving 0.
            int targetIndex = r - (int)this.IndParams[0].ParamValue;
            if (targetIndex < 0)
                targetIndex = 0;
            double curClose = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);
            double prevClose = System.Convert.ToDouble(CgInstance.DataSource.Rows[targetIndex][this.SourceDic["Close"]]);
            // A zero earlier close leaves ROC at 0; otherwise closes of 110 and 100 give 10.
            if (prevClose != 0)
            {
                dResult = 100 * (curClose - prevClose) / prevClose;
            }

            // ROCMA is averaged over M bars using the series column names, so SetParam must have
            // created both series before Get runs.
            double rocma = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[1].ParamValue, this.tlsRocMA.Name, this.tlsRoc.Name, dResult, this.CgInstance.DataSource);

            return new double[] { dResult,rocma};
        }

        //移除指标
        public override void Remove()
        {
            this.CgInstance.DeleteSeries(this.TlsRoc);
            this.CgInstance.DeleteSeries(this.TlsRocMA);
        }

        //重绘指定柱的指标
        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow curRow = CgInstance.DataSource.Rows[r];
                foreach (string s in this.SourceDic.Values)
                {
                    // The row is recomputed only when target is the close column or null. A DBNull
                    // close, or any exception such as a bad row index, returns false without
                    // writing anything.
                    if (s == target || target == null)
                    {
                        foreach (string f in this.SourceDic.Values)
                            if (curRow[f] is DBNull)
                            {
                                return false;
                            }
                        double[] tmp=Get(r);
                        CgInstance.SetValue(this.TlsRoc.Name, tmp[0], r);
                        CgInstance.SetValue(this.TlsRocMA.Name, tmp[1], r);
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
            if (obj == this.tlsRoc || obj == this.tlsRocMA)
                return true;
            return false;
        }

        //返回序列列表
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> blist = new List<BaseSeries>();
            blist.Add(this.TlsRoc );
            blist.Add(this.tlsRocMA );
            return blist;
        } 
    }
}
