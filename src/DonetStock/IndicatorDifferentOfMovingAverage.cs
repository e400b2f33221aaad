/*
 * Computes the DMA indicator for each data row: the difference between a short and a long moving
 * average of the chosen close column, plus an M-period average of that difference, drawn as the
 * AMA line. SetParam creates the two chart lines and adds two GUID-suffixed helper columns to the
 * shared chart DataSource. Set checks that the changed column is one of the sources and that no
 * source cell is DBNull, then calls Get and writes its four results back into the DataSource. Get
 * is handed column names whose earlier rows Set has already filled, so rows are expected to be set
 * in ascending order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System;

namespace DonetStock
{
    ///<summary>
    ///指标类-DMA.STR
    ///</summary>
    //指标类
    public class IndicatorDifferentOfMovingAverage : BaseIndicator
    {        
        //线型
        private LineSeries tlsDma;
        private LineSeries tlsAma;

        //指标所用到的数据集的列名
        private string firstMaField = "DMA.FirstMaField" + CommonMethod.GetGuid();
        /// <summary>
        /// Each instance gets its own GUID suffix, so two DMA indicators on one chart add distinct
        /// helper columns to the same DataSource instead of colliding.
        /// </summary>
        private string secondMaField = "DMA.SecondMaField" + CommonMethod.GetGuid();

        #region 构造函数

        public IndicatorDifferentOfMovingAverage()
            : base()
        {
            IndType = IndicatorType.DMA;
            IndName = "DMA";
            IndZhName = "平行线差指标";
            //初始化参数
            IndParams.Add(new IndicatorParam(0, "SHORT", 10));
            IndParams.Add(new IndicatorParam(1, "LONG", 50));
            IndParams.Add(new IndicatorParam(2, "M", 10));
            // Only the key is fixed here; SetParam replaces the empty value with the name of the
            // column actually read.
            SourceDic["Close"] = "";//指标的数据源默认为Close

            //初始化指标线名称
            fields = new string[2] { "DMA", "AMA" };
        }
        #endregion


        #region 其他方法
        /// <summary>
        /// Expects at least two line names, one source column and three periods; periods map in
        /// order to SHORT, LONG and M. The DMA and AMA line names are also used as DataSource
        /// column names by Get and Set.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsDma = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TlsAma = this.CgInstance.AddLine(fields[1], panelID);
            this.CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            CgInstance.DataSource.Columns.Add(FirstMaField);
            CgInstance.DataSource.Columns.Add(SecondMaField);

            //设置数据源
            SourceDic["Close"] = source[0];

            //设置参数
            IndParams[0].ParamValue = periods[0];//短期均线
            IndParams[1].ParamValue = periods[1];//长期均线
            IndParams[2].ParamValue = periods[2];//m日DIF均线
        }

        //短期均线
        public string FirstMaField
        {
            get { return firstMaField; }
            set { firstMaField = value; }
        }

        //长期均线
        public string SecondMaField
        {
            get { return secondMaField; }
            set { secondMaField = value; }
        }

        //DMA、AMA线
        public LineSeries TlsDma
        {
            get { return tlsDma; }
            set { tlsDma = value; }
        }
        public LineSeries TlsAma
        {
            get { return tlsAma; }
            set { tlsAma = value; }
        }

        /// <summary>
        /// 设置DMA.STR指标中的DMA和AMA线在数据集某一行的数据，此方法用于数据发生变化时
        /// </summary>
        public override double[] Get(int r)
        {
            // Set has already rejected DBNull in this cell; a value that can't be converted
            // throws, which Set catches and turns into false.
            double close = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            //计算N1日内动态移动均线
            double firstMa = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, firstMaField, SourceDic["Close"], close, CgInstance.DataSource);

            //计算N2日内动态移动均线
            double secondMa = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, secondMaField, SourceDic["Close"], close, CgInstance.DataSource);

            //计算Dif值
            double dma = firstMa - secondMa;

            //计算M日内Dif值的动态平均线Ma
            double ma = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[2].ParamValue, tlsAma.Name, tlsDma.Name, dma, CgInstance.DataSource);

            //返回指标值
            //0.dma  1.firstMa  2.secondMa  3.ma
            return new double[4] { dma, firstMa, secondMa, ma };
        }

        /// <summary>
        /// 删除指标
        /// </summary> 
        public override void Remove()
        {
            // Undoes SetParam by removing the two series and the two helper columns it added.
            CgInstance.DeleteSeries(this.TlsDma);
            CgInstance.DeleteSeries(this.TlsAma);
            CgInstance.DataSource.Columns.Remove(this.FirstMaField);
            CgInstance.DataSource.Columns.Remove(this.SecondMaField);
        }

        /// <summary>
        /// 当数据集中某一行的数据发生变化时，此方法用于为数据集中指定的一行设置指标值
        /// </summary>
        public override bool Set(int r, string target)
        {
            // Any exception, such as a row index out of range or a missing column, makes Set
            // return false instead of propagating.
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                //r行的数据行发生变化时
                foreach (string changeItem in SourceDic.Values)//检测指标源中的字段是否变化
                {
                    // A null target forces a recompute; otherwise only a change to a configured
                    // source column triggers work. Example: with Close mapped to column "Close",
                    // Set(5, "Volume") returns false.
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
                        // The writes follow Get's array layout: 0 DMA, 1 short MA, 2 long MA, 3
                        // AMA. Row r's DMA goes into the DMA line's column, which Get on later
                        // rows passes as the source for the AMA average.
                        CgInstance.SetValue(TlsDma.Name, values[0], r);
                        CgInstance.SetValue(FirstMaField, values[1], r);
                        CgInstance.SetValue(SecondMaField, values[2], r);
                        CgInstance.SetValue(TlsAma.Name, values[3], r);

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
            // Compares references, so only the series objects created in SetParam match.
            if (obj == tlsDma || obj == tlsAma)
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
            // The list holds DMA then AMA. Neither helper column is a series, so neither appears
            // here.
            List<BaseSeries> seriesList = new List<BaseSeries>();
            seriesList.Add(tlsDma);
            seriesList.Add(tlsAma);
            return seriesList;
        }
        #endregion

    }
}
