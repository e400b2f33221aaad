/*
 * Computes the PVI line and its N-period average for each data row from volume and close columns.
 * PVI starts at 1 on row 0 and changes only on rows whose volume exceeds the previous row's, by
 * the close's fractional change times the previous PVI; otherwise it carries over. Set validates
 * the changed column and the source cells, calls Get, and writes both values into the two line
 * columns. Get reads those same columns for earlier rows, so rows are filled from row 0 upward.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System;

namespace DonetStock
{
    ///<summary>
    ///指标类-PVI.STR
    ///</summary>
    //指标类
    public class IndicatorPositiveVolumeIndex : BaseIndicator
    {       
        //线型
        private LineSeries tlsPvi;
        private LineSeries tlsMPvi;

        #region 构造函数

        public IndicatorPositiveVolumeIndex()
            : base()
        {
            IndType = IndicatorType.PVI;
            IndName = "PVI";
            IndZhName = "正成交量指标";
            //初始化参数
            IndParams.Add(new IndicatorParam(0, "N", 72));          //参数初始值设为72
            // Only the keys are fixed here; SetParam fills them from source[0] (volume) and
            // source[1] (close).
            SourceDic["Volume"] = "";          //指标的数据源默认为Volume
            SourceDic["Close"] = "";    //指标的数据源默认为Close

            //初始化指标线名称
            fields = new string[1] { "PVI" };
        }
        #endregion

        #region 其他方法
        /// <summary>
        /// Reads fields[1] for the MPVI line, so the caller must pass two line names even though
        /// the constructor's default list names only PVI. No helper columns are added here.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            //设置数据源
            SourceDic["Volume"] = source[0];
            SourceDic["Close"] = source[1];

            //设置参数
            IndParams[0].ParamValue = periods[0];//72日PVI均线

            TlsPvi = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TlsMPvi = this.CgInstance.AddLine(fields[1], panelID);
        }

        public LineSeries TlsPvi
        {
            get { return tlsPvi; }
            set { tlsPvi = value; }
        }
        public LineSeries TlsMPvi
        {
            get { return tlsMPvi; }
            set { tlsMPvi = value; }
        }

        /// <summary>
        /// 设置PVI.STR指标中的PVI和MPVI线在数据集某一行的数据，此方法用于数据发生变化时
        /// </summary>
        public override double[] Get(int r)
        {
            // Row 0 has no previous row, so PVI is seeded at 1 and MPVI at 1/N, which is about
            // 0.0139 with the default N of 72. The averaging helper is not called on this row.
            if (r == 0)
            {
                return new double[2] { 1, 1 / IndParams[0].ParamValue };
            }

            //读取当日和前一日的成交量
            double todayVolume = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Volume"]]);
            double yesterdayVolume = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][SourceDic["Volume"]]);

            //读取前一日的PVI的值
            double yesterdayPvi = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.tlsPvi.Name]);

            double todayPvi = 0;

            // Equal volume counts as not rising and keeps the previous PVI. Example: previous PVI
            // 1.0, higher volume, and close going from 10 to 11 give 1.0 + 0.1 × 1.0 = 1.1.
            if (todayVolume > yesterdayVolume)
            {
                //读取当日和前一日的收盘价
                double todayClose = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
                double yesterdayClose = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][SourceDic["Close"]]);

                todayPvi = yesterdayPvi + (todayClose - yesterdayClose) / yesterdayClose * yesterdayPvi;

            }
            //当日成交量<=昨日成交量
            else
            {
                todayPvi = yesterdayPvi;
            }

            //PVI的N日移动平均
            double todayMPvi = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, tlsMPvi.Name, tlsPvi.Name, todayPvi, CgInstance.DataSource);

            //返回指标值
            //0.todayPvi  1.todayMPvi
            return new double[2] { todayPvi, todayMPvi };
        }

        /// <summary>
        /// 删除指标
        /// </summary> 
        public override void Remove()
        {
            // Only the two series are removed, because SetParam added no extra DataSource columns.
            CgInstance.DeleteSeries(this.tlsMPvi);
            CgInstance.DeleteSeries(this.tlsPvi);
        }

        /// <summary>
        /// 当数据集中某一行的数据发生变化时，此方法用于为数据集中指定的一行设置指标值
        /// </summary>
        public override bool Set(int r, string target)
        {
            // Any exception inside, including a failed conversion in Get, becomes a false return.
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                //r行的数据行发生变化时
                foreach (string changeItem in SourceDic.Values)//检测指标源中的字段是否变化
                {
                    // A null target forces a recompute; otherwise only a change to the volume or
                    // close column does.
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
                        // Both values are stored for row r so that Get on row r+1 can read this
                        // row's PVI.
                        CgInstance.SetValue(tlsPvi.Name, values[0], r);
                        CgInstance.SetValue(tlsMPvi.Name, values[1], r);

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
            // Reference comparison against the two series from SetParam.
            if (obj == tlsPvi || obj == tlsMPvi)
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
            seriesList.Add(tlsPvi);
            seriesList.Add(tlsMPvi);
            return seriesList;
        }
        #endregion
    }
}
