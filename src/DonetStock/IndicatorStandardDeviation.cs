/*
 * Computes a standard-deviation line over one chosen price column of a chart's data table, one row
 * per call. SetParam binds the source column and the P and D parameters, adds the line series and
 * a hidden moving-average column, so it must run before Set or Get. Set checks the row, calls Get,
 * and writes the deviation to the line and the average to the hidden column; Remove drops both
 * again.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    public class IndicatorStandardDeviation : BaseIndicator
    {
        LineSeries tlsSD;
        /// <summary>
        /// Name of the hidden moving-average column, taken from CommonMethod.GetGuid when the
        /// indicator is built, so each instance adds its own column.
        /// </summary>
        string targetMA = CommonMethod.GetGuid();

        public IndicatorStandardDeviation()
        {
            IndType = IndicatorType.SD;
            IndName = "SD";
            IndZhName = "标准差";
            // Get reads index 0 as the period, cast to int so 14.9 becomes 14, and passes index 1
            // unchanged to the deviation calculation.
            IndParams.Add(new IndicatorParam(0, "P", 14));
            IndParams.Add(new IndicatorParam(1, "D", 2));

            // Empty until SetParam stores the real column name; Set treats every value here as a
            // column name.
            SourceDic["Close"] = "";
            fields = new string[] { "SD" };
        }

        /// <summary>
        /// 设置技术指标值
        /// </summary>
        /// <param name="fields"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {

            SourceDic["Close"] = source[0];
            
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            TlsSD = this.CgInstance.AddLine(fields[0], panelID);

            // DataTable rejects a column name it already holds, so calling SetParam twice on one
            // instance throws here.
            CgInstance.DataSource.Columns.Add(TargetMA);
        }

        public string TargetMA
        {
            get { return targetMA; }
            set { targetMA = value; }
        }
        public LineSeries TlsSD
        {
            get { return tlsSD; }
            set { tlsSD = value; }
        }

        /// <summary>
        /// 计算方法
        /// </summary>
        public override double[] Get(int r)
        {
            double currV = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            double mAVal = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, TargetMA, SourceDic["Close"], currV, CgInstance.DataSource);

            // Today's close and today's average are passed in as values because Set writes this
            // row's cells only after Get returns.
            double CV = CommonMethod.CalculateStandardDeviation(SourceDic["Close"], (int)IndParams[0].ParamValue, IndParams[1].ParamValue, currV, mAVal, CgInstance.DataSource, r);

            // Set depends on this order: index 0 is the deviation, index 1 the moving average.
            double[] rs = new double[2];

            rs[0] = CV;
            rs[1] = mAVal;

            return rs;
        }

        /// <summary>
        /// 从图表移除技术指标产生的字段和Series
        /// </summary>
        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsSD);

            CgInstance.DataSource.Columns.Remove(TargetMA);
        }

        /// <summary>
        /// 设置每一行的Series值
        /// </summary>
        /// <param name="r"></param>
        public override bool Set(int r, string target)
        {
            // Runs when target is null or equals one of the source column names, and the first
            // match does the work and returns; any other target returns false without computing. A
            // null source cell or any exception also returns false.
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string s in this.SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        foreach (string s2 in this.SourceDic.Values)
                        {
                            if (dr[s2] is DBNull)
                            {
                                return false;
                            }
                        }

                        double[] vls = this.Get(r);
                        CgInstance.SetValue(this.TlsSD.Name, vls[0], r);
                        CgInstance.SetValue(this.TargetMA, vls[1], r);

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
            if (obj == tlsSD)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsl = new List<BaseSeries>();
            bsl.Add(this.tlsSD);
            return bsl;
        }
    }
}
