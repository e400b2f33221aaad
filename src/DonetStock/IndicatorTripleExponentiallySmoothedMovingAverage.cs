/*
 * Computes TRIX for each data row. The close is smoothed by three chained N-period exponential
 * averages, TRIX is the percent change of the third average from the previous row, and TRMA is the
 * M-period moving average of TRIX. SetParam creates two lines and three GUID-suffixed EMA columns
 * in the shared DataSource, and Set validates the input, calls Get and writes the three EMAs and
 * both line values back. Each EMA call is given the column holding its own earlier values and the
 * column of its input, and TRIX reads the previous row's third EMA, so rows must be filled in
 * ascending order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System;

namespace DonetStock
{
    ///<summary>
    ///指标类-TRIX.STR
    ///</summary>  

    //指标类
    //作用:完成三重指数平滑移动平均指标的特定方法
    public class IndicatorTripleExponentiallySmoothedMovingAverage : BaseIndicator
    {        
        //线型
        private LineSeries tlsTrix;
        private LineSeries tlsTrma;

        //指标所用到的数据集的列名
        private string firstEmaField = "TRIX.FirstEmaField." + CommonMethod.GetGuid();
        /// <summary>
        /// Per-instance suffixes keep two TRIX indicators' EMA columns from colliding in one
        /// DataSource.
        /// </summary>
        private string secondEmaField = "TRIX.SecondEmaField" + CommonMethod.GetGuid();
        private string thirdEmaField = "TRIX.ThirdEmaField" + CommonMethod.GetGuid();

        #region 构造函数

        public IndicatorTripleExponentiallySmoothedMovingAverage()
            : base()
        {
            IndType = IndicatorType.TRIX;
            IndName = "TRIX";
            IndZhName = "三重指数平滑移动平均";
            //初始化参数
            IndParams.Add(new IndicatorParam(0, "N", 12));//EMA周期
            // M averages the TRIX values into TRMA. N, added just above, is the single period
            // shared by all three EMA stages.
            IndParams.Add(new IndicatorParam(1, "M", 12));              //TRMA周期
            SourceDic["Close"] = "";    //指标的数据源默认为Close

            //初始化指标线名称
            fields = new string[2] { "TRIX", "TRMA" };
        }
        #endregion

        #region 其他方法

        /// <summary>
        /// Expects two line names, one source column and two periods, N then M.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsTrix = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TlsTrma = this.CgInstance.AddLine(fields[1], panelID);

            //设置数据源
            SourceDic["Close"] = source[0];

            //设置参数
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            //给数据集增加计算指标所需要的列
            CgInstance.DataSource.Columns.Add(FirstEmaField);
            // All three EMA columns must exist before the first Set call, since Get reads them by
            // name and Set writes them.
            CgInstance.DataSource.Columns.Add(SecondEmaField);
            CgInstance.DataSource.Columns.Add(ThirdEmaField);
        }

        //TRIX、TRMA线
        public LineSeries TlsTrix
        {
            get { return tlsTrix; }
            set { tlsTrix = value; }
        }

        public LineSeries TlsTrma
        {
            get { return tlsTrma; }
            set { tlsTrma = value; }
        }

        //计算TRIX.STR指标所在的第一个EMA数据列的名称
        public string FirstEmaField
        {
            get { return firstEmaField; }
            set { firstEmaField = value; }
        }

        //计算TRIX.STR指标所在的第二个EMA的数据列的名称
        public string SecondEmaField
        {
            get { return secondEmaField; }
            set { secondEmaField = value; }
        }

        //计算TRIX.STR指标所在的第三个EMA
        public string ThirdEmaField
        {
            get { return thirdEmaField; }
            set { thirdEmaField = value; }
        }

        /// <summary>
        /// 设置TRIX.STR指标中的TRIX和TRMA线在数据集某一行的数据，此方法用于数据发生变化时
        /// </summary>
        public override double[] Get(int r)
        {
            //当前收盘价
            double close = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            //第一条EMA指标值
            double emaFirst = CommonMethod.CalculateExponentialMovingAvg(firstEmaField, SourceDic["Close"], (int)IndParams[0].ParamValue, close, CgInstance.DataSource, r);
            //第二条EMA指标值
            double emaSecond = CommonMethod.CalculateExponentialMovingAvg(secondEmaField, firstEmaField, (int)IndParams[0].ParamValue, emaFirst, CgInstance.DataSource, r);
            //第三条EMA指标值
            double emaThird = CommonMethod.CalculateExponentialMovingAvg(thirdEmaField, secondEmaField, (int)IndParams[0].ParamValue, emaSecond, CgInstance.DataSource, r);
            //增长率
            double trixAvg = 0;                                                   
            // On row 0, or when the previous third EMA is 0, TRIX stays 0 rather than dividing by
            // zero. Example: a previous third EMA of 50 and a current one of 50.5 give (0.5 / 50)
            // × 100 = 1.
            if (r > 0)
            {
                double emaThirdLast = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][thirdEmaField]);
                if (emaThirdLast != 0)
                {
                    trixAvg = ((emaThird - emaThirdLast) / emaThirdLast) * 100;
                }
            }
            //计算TRIX的M日移动平均线
            double trixMovingAvg = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, tlsTrma.Name, (tlsTrix.Name), trixAvg, CgInstance.DataSource);
            //返回指标值
            //0.emaFirst  1.emaSecond  2.emaThird  
            //3.trixAvg   4.trixMovingAvg  
            double[] values = new double[5] { emaFirst, emaSecond, emaThird, trixAvg, trixMovingAvg };
            // The layout is 0–2 for the EMAs, 3 for TRIX and 4 for TRMA; Set writes by these
            // indices.
            return values;
        }

        /// <summary>
        /// 删除指标
        /// </summary> 
        public override void Remove()
        {
            //从当前图表面板中删除线
            CgInstance.DeleteSeries(this.TlsTrix);
            // The line series go first, then the three EMA columns that SetParam added.
            CgInstance.DeleteSeries(this.TlsTrma);
            //释放内存资源
            CgInstance.DataSource.Columns.Remove(FirstEmaField);
            CgInstance.DataSource.Columns.Remove(SecondEmaField);
            CgInstance.DataSource.Columns.Remove(ThirdEmaField);
        }

        /// <summary>
        /// 当数据集中某一行的数据发生变化时，此方法用于为数据集中指定的一行设置指标值
        /// </summary>
        public override bool Set(int r, string target)
        {
            // Exceptions, such as a missing EMA column or a bad row, are turned into a false
            // return.
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                //r行的数据行发生变化时
                foreach (string changeItem in SourceDic.Values)//检测指标源中的字段是否变化
                {
                    // A null target forces a recompute; otherwise only a change to the close
                    // source column does.
                    if (changeItem == target || target == null)
                    {
                        //确认数据源中的字段在数据不为空
                        foreach (string s in SourceDic.Values)
                        {
                            if (row[s] is DBNull)
                            {
                                return false;
                            }
                        }

                        //设置指标值
                        double[] values = Get(r);
                        // All five values must be stored for row r, because Get on row r+1 reads
                        // this row's EMA columns and TRIX line column.
                        CgInstance.SetValue(this.FirstEmaField, values[0], r);
                        CgInstance.SetValue(this.SecondEmaField, values[1], r);
                        CgInstance.SetValue(this.ThirdEmaField, values[2], r);
                        CgInstance.SetValue(this.TlsTrix.Name, values[3], r);
                        CgInstance.SetValue(this.TlsTrma.Name, values[4], r);

                        return true;
                    }
                }

                return false;//无匹配项或者数据源字段值为空
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// 检测某一条线是否属于这个指标,主要用于线的编辑
        /// </summary>      
        public override bool Contains(object obj)
        {
            // Reference comparison against the two series created in SetParam.
            if (obj == tlsTrix || obj == tlsTrma)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 获得指标线集合中的所有线，用于平移，压缩等图表操作
        /// </summary>     
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> seriesList = new List<BaseSeries>();
            seriesList.Add(tlsTrix);
            seriesList.Add(tlsTrma);
            return seriesList;
        }
        #endregion
    }
}
