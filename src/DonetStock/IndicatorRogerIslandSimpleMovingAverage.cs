/*
 * Computes a smoothed moving average of one source column over a window of N rows ending at the
 * current row, and stores it in one chart line. Get rebuilds the whole window from the table on
 * every call and does not read earlier results. Set checks the row for nulls and writes the value.
 * SetParam must run first to name the source column, set N and M and create the line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace DonetStock
{
    /// <summary>
    /// 罗杰岛移动平均线,比较平滑的SMA均线
    /// </summary>
    public class IndicatorRogerIslandSimpleMovingAverage : BaseIndicator
    {

        private LineSeries tlsSma = null;//指标K线组件

        /// <summary>
        /// 构造函数
        /// </summary>
        public IndicatorRogerIslandSimpleMovingAverage()
            : base()
        {
            this.IndType = IndicatorType.LJDSMA;
            this.IndName = "LJDSMA";
            this.IndZhName = "罗杰岛平滑移动平均线";

            IndicatorParam ip_one = new IndicatorParam(0, "N", 5);//指标参数一的默认值
            this.IndParams.Add(ip_one);
            IndicatorParam ip_two = new IndicatorParam(1, "M", 2);//指标参数二的默认值
            this.IndParams.Add(ip_two);

            this.fields = new string[] { "LJDSMA" };
            this.SourceDic["Close"] = "";//计算指标依赖的数据信息
        }

        /// <summary>
        /// 获得指标随指定参数的变化值
        /// </summary>
        /// <returns></returns>
        public override double[] Get(int r)
        {
            DataRow cur = CgInstance.DataSource.Rows[r];
            // Both parameters are truncated to int before use.
            int n = (int)IndParams[0].ParamValue;
            int m = (int)IndParams[1].ParamValue;
            double curC = Convert.ToDouble(cur[SourceDic["Close"]]);
            double v = 0;
            // The window starts N-1 rows back. Positions before the start of the table are padded
            // with row 0's value, so early rows still get a full-length window.
            for (int i = 0; i < n; i++)
            {
                int j = i + 1;
                int index = r - (n - 1) + i;
                double curV = 0;
                if (index < 0)
                {
                    curV = Convert.ToDouble(CgInstance.DataSource.Rows[0][SourceDic["Close"]]);
                }
                else
                {
                    curV = Convert.ToDouble(CgInstance.DataSource.Rows[index][SourceDic["Close"]]);
                }
                if (i == 0)
                {
                    v = curV;
                }
                else
                {
                    // Each step weights the new close by M and the running value by j-M, then
                    // divides by j. For example, with N=3, M=2 and closes 10, 12, 14: v=10, then
                    // (12*2+0*10)/2 = 12, then (14*2+1*12)/3 ≈ 13.33. When j is smaller than M the
                    // running value gets a negative weight. If N is 0 or less the loop is skipped
                    // and 0 is returned.
                    v = (curV * m + (j - m) * v) / (j);
                }
            }

            double[] values = new double[] { v };
            return values;
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow cur = CgInstance.DataSource.Rows[r];
                foreach (String tmp in SourceDic.Values)
                {
                    // A null target means recompute whichever column changed; otherwise only a
                    // change in the source column triggers work.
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
                        double v = Get(r)[0];
                        CgInstance.SetValue(TlsSma.Name, v, r);

                        return true;
                    }
                }
                return false;

            }
            catch
            {
                // Exceptions such as a bad row index or a non-numeric cell become false.
                return false;
            }
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.tlsSma);
        }

        public override bool Contains(Object obj)
        {
            if (obj == this.tlsSma)
            {
                return true;
            }
            return false;
        }

        public override List<DonetStock.BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsList = new List<BaseSeries>();
            bsList.Add(this.tlsSma);

            return bsList;
        }

        /// <summary>
        /// 设置指标参数
        /// </summary>
        /// <param name="periods"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int divID)
        {
            // divID is the panel that receives the new line.
            this.SourceDic["Close"] = source[0];
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.TlsSma = CgInstance.AddLine(fields[0], divID);
            
        }

        public LineSeries TlsSma
        {
            set { this.tlsSma = value; }
            get { return this.tlsSma; }
        }
    }
}
