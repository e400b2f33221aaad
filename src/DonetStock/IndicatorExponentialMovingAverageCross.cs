/*
 * Builds a buy/sell crossover signal from two chained exponential averages. For each row, Get
 * averages close, high and low into a typical value and smooths it with period N into BUY. It then
 * smooths BUY again with period M into SELL. Set writes the three results and compares them with
 * the previous row to place an up or down arrow on the mark series. SetParam must run first: it
 * creates the two lines and the mark series, adds the Target column to the data table and finds
 * the candle series whose price columns feed the calculation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace DonetStock
{
    public class IndicatorExponentialMovingAverageCross : BaseIndicator
    {
        private CandleSeries cs = null;//指标K线组件
        private LineSeries tlsBuy = null;
        private LineSeries tlsSell = null;
        /// <summary>
        /// Each instance gets its own column name, so two crossover indicators on the same table do
        /// not share a Target column.
        /// </summary>
        string target = "EMA.Target." + CommonMethod.GetGuid();//分线
        /// <summary>
        /// Only 0 has a calculation in Get; any other value makes Get return three zeros.
        /// </summary>
        private int type = 0;//指标类型
        private MarkSeries smsBs;

        //构造函数，给出指标名称，指标中文参数，计算参数，指标参数，计算指标的字段的指定参数是多少条比较好
        public IndicatorExponentialMovingAverageCross()
        {
            this.IndType = IndicatorType.BS;
            this.IndName = "BS";   
            this.IndZhName = " 指数移动平均交叉线";

            IndicatorParam ip_one = new IndicatorParam(0, "N", 6);//指标参数一的默认值
            this.IndParams.Add(ip_one);
            IndicatorParam ip_two = new IndicatorParam(1, "M", 5);//指标参数二的默认值
            this.IndParams.Add(ip_two);

            this.fields = new string[] { "BUY", "SELL", "SMA" };//生成图像的一组字段，这组字段是固定的，依照这里给的字段来建立图表
        }

        /// <summary>
        /// 设置指标参数
        /// </summary>
        /// <param name="periods"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            this.TlsBuy = CgInstance.AddLine(fields[0], panelID);
            // fields[2] names the mark series, so fields must hold at least three entries.
            this.SmsBs = CgInstance.AddMark(panelID, CommonMethod.GetGuid(), fields[2], 0.01, 2);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            this.TlsSell = CgInstance.AddLine(fields[1], panelID);
            CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            // Adds the column that holds the typical value. Get reads it through the averaging
            // routine, and Set fills it.
            CgInstance.DataSource.Columns.Add(Target);
            // Searches every panel for a series named source[0], and the last match wins. If
            // nothing matches or the match is not a CandleSeries, Cs stays null and Set later
            // returns false through its catch.
            foreach (ChartPanel cpI in CgInstance.DicChartPanel.Values)
            {
                foreach (BaseSeries bsI in cpI.SeriesDic.Values)
                {
                    if (bsI.Name == source[0])
                    {
                        this.Cs = bsI as CandleSeries;
                    }
                }
            }
        }

        //我们用CS的收盘价进行指标计算
        public CandleSeries Cs
        {
            set { this.cs = value; }
            get { return this.cs; }
        }

        public LineSeries TlsBuy
        {
            set { this.tlsBuy = value; }
            get { return this.tlsBuy; }
        }

        public LineSeries TlsSell
        {
            get { return tlsSell; }
            set { tlsSell = value; }
        }

        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        public MarkSeries SmsBs
        {
            get { return smsBs; }
            set { smsBs = value; }
        }

        /// <summary>
        /// 返回长度为3的指标序列,返回当前为止的指标值
        /// </summary>
        /// <returns></returns>
        public override double[] Get(int r)
        {
            double preV_Buy = 0;
            double preV_Sell = 0;
            double preTarget=0;

            if (type == 0)
            {
                double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][cs.CloseField]);
                double high = Convert.ToDouble(CgInstance.DataSource.Rows[r][cs.HighField]);
                double low = Convert.ToDouble(CgInstance.DataSource.Rows[r][cs.LowField]);

                // Typical price: close 10, high 12 and low 8 give (10+12+8)/3 = 10.
                preTarget = (close + high + low) / 3;
                preV_Buy = CommonMethod.CalculateExponentialMovingAvg( tlsBuy.Name ,target, (int)this.IndParams[0].ParamValue, preTarget, CgInstance.DataSource, r);
                // SELL smooths the BUY column rather than the typical value, so it follows BUY
                // with further delay. The freshly computed BUY is passed in as the current value.
                preV_Sell = CommonMethod.CalculateExponentialMovingAvg( tlsSell.Name ,tlsBuy.Name, (int)this.IndParams[1].ParamValue, preV_Buy, CgInstance.DataSource, r);
            }

            double[] rArray = new double[] { preV_Buy, preV_Sell, preTarget };
            return rArray;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(this.TlsBuy);
            CgInstance.DeleteSeries(this.TlsSell);
            CgInstance.DeleteSeries(this.SmsBs);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow cur = CgInstance.DataSource.Rows[r];
                // A recompute happens only when the change is in the candle's close, high or low
                // column, or when the target is null.
                if (target == Cs.CloseField || target == Cs.HighField || target == Cs.LowField || target == null)
                {
                    //数据完整性判断
                    if (cur[Cs.CloseField] != DBNull.Value && cur[Cs.HighField] != DBNull.Value && cur[Cs.LowField] != DBNull.Value)
                    {
                        double[] values = this.Get(r);
                        CgInstance.SetValue(tlsBuy.Name, values[0], r);
                        CgInstance.SetValue(tlsSell.Name, values[1], r);
                        CgInstance.SetValue(Target, values[2], r);


                        //买卖点信号
                        int dataRowIndex = r - 1;
                        if (dataRowIndex < 0)
                        {
                            dataRowIndex = 0;
                        }
                        // Signals compare this row's BUY and SELL with the previous row's stored
                        // ones. At row 0 the clamp makes the "previous" row the row itself, whose
                        // values were just written and cannot meet both conditions, so no arrow
                        // appears there.
                        double preBuy = Convert.ToDouble(CgInstance.DataSource.Rows[dataRowIndex][tlsBuy.Name]);
                        double preSell = Convert.ToDouble(CgInstance.DataSource.Rows[dataRowIndex][tlsSell.Name]);
                        DateTime rdt = CommonMethod.GetDateTimeByTimeKey(CgInstance.DataSource.Rows[dataRowIndex][CgInstance.XScaleField].ToString());
                        // An upward cross: previous BUY 9.8 and SELL 10.0, then current BUY 10.1
                        // and SELL 10.0, puts an up arrow at the previous row's low.
                        if (values[0] >= values[1])
                        {//买入
                            if (preBuy < preSell)
                            {
                                double curY = Convert.ToDouble(CgInstance.DataSource.Rows[dataRowIndex][Cs.LowField]);
                                CgInstance.SetMarkValue(SmsBs.Name, curY, MarkType.UpArrow, "买入", dataRowIndex);
                            }

                        }
                        else
                        {//卖出
                            // A downward cross: BUY is now below SELL but was not below it on the
                            // previous row. The arrow goes at the previous row's high.
                            if (preBuy >= preSell)
                            {
                                double curY = Convert.ToDouble(CgInstance.DataSource.Rows[dataRowIndex][Cs.HighField]);
                                CgInstance.SetMarkValue(SmsBs.Name, curY, MarkType.DownArrow, "卖出", dataRowIndex);

                            }

                        }
                        // True is returned whether or not an arrow was placed, because the three
                        // values were written either way.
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

        public override bool Contains(Object obj)
        {
            // Covers all three series this indicator created, so the chart can map any of them
            // back to it.
            if (obj == this.tlsBuy || obj == this.tlsSell||obj==this.smsBs)
            {
                return true;
            }
            return false;
        }

        public override List<DonetStock.BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsList = new List<BaseSeries>();
            bsList.Add(this.tlsBuy);
            bsList.Add(this.tlsSell);
            bsList.Add(this.smsBs);

            return bsList;
        }
    }
}
