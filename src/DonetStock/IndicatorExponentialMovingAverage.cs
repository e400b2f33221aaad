/*
 * Computes an exponential moving average of one source column, row by row, and writes it into a
 * single chart line. The constructor sets the default period N and an empty Close mapping.
 * SetParam must run before Get or Set, because it sets the period, names the source column and
 * creates the line whose name Get passes to the averaging routine. Set is the per-row entry point:
 * it checks the row for nulls, calls Get and stores the result through the chart. Remove, Contains
 * and GetSeriesList expose that one line to the chart.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DonetStock
{
    public class IndicatorExponentialMovingAverage : BaseIndicator
    {
        private LineSeries tlsEma = null;//指标K线组件

        //构造函数，给出指标名称，指标中文参数，计算参数，指标参数，计算指标的字段的指定参数是多少条比较好
        public IndicatorExponentialMovingAverage()
        {
            this.IndType = IndicatorType.EMA;
            this.IndName = "EMA";
            this.IndZhName = "指数移动平均线";

            IndicatorParam ip_one = new IndicatorParam(0, "N", 5);//指标参数一的默认值

            this.IndParams.Add(ip_one);

            this.fields = new string[] { "EMA" };//生成图像的一组字段，这组字段是固定的，依照这里给的字段来建立图表
            // The empty mapping is replaced by SetParam with the column that Get and Set read.
            this.SourceDic["Close"] = "";//计算指标依赖的数据信息
        }

        /// <summary>
        /// 设置指标参数
        /// </summary>
        /// <param name="periods"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // Only the first entry of each array is read, so extra entries are ignored.
            IndParams[0].ParamValue = periods[0];
            SourceDic["Close"] = source[0];
            this.TlsEma = CgInstance.AddLine(fields[0], panelID);

        }

        public LineSeries TlsEma
        {
            get { return tlsEma; }
            set { tlsEma = value; }
        }

        /// <summary>
        /// 返回长度为1的指标序列,返回当前为止的指标值
        /// </summary>
        /// <returns></returns>
        public override double[] Get(int r)
        {

            double curC = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            // The period is truncated to int, so 5.9 becomes 5. The line name and source column
            // are passed along with the table and row, and the current close is handed in
            // directly.
            double v = CommonMethod.CalculateExponentialMovingAvg(tlsEma.Name, SourceDic["Close"], (int)IndParams[0].ParamValue, curC, CgInstance.DataSource, r);

            double[] values = new double[] { v };
            return values;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.tlsEma);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow cur = CgInstance.DataSource.Rows[r];
                foreach (String tmp in SourceDic.Values)
                {
                    // A null target means recompute whichever column changed; otherwise only a
                    // change in a source column triggers work.
                    if (tmp == target || target == null)
                    {
                        //数据完整性判断
                        foreach (String tmpField in SourceDic.Values)
                        {
                            //数据库空判断
                            if (cur[tmpField] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double viS = Get(r)[0];
                        CgInstance.SetValue(TlsEma.Name, viS, r);

                        return true;
                    }
                }
                return false;

            }
            catch
            {
                // Any exception, such as a row index out of range or a non-numeric cell, is
                // reported as false instead of propagating.
                return false;
            }
        }

        public override bool Contains(Object obj)
        {
            if (obj == this.tlsEma)
            {
                return true;
            }
            return false;
        }

        public override List<DonetStock.BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsList = new List<BaseSeries>();
            bsList.Add(this.tlsEma);

            return bsList;
        }
    }
}
