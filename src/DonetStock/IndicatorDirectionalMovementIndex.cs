/*
 * Computes DMI for each data row from high, low and close columns: directional movement up and
 * down, true range, their N-period averages, the PDI and MDI lines, DX, its M-period average ADX,
 * and ADXR. SetParam creates four lines and seven GUID-suffixed helper columns in the shared
 * DataSource. Set validates the changed column and the source cells, calls Get, and stores all
 * eleven results in those columns and the line columns. Get reads row r-1 of the source columns
 * and of the ADX line column, so rows need to be filled from row 0 upward. Remove deletes
 * everything SetParam added.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System;

namespace DonetStock
{
    ///<summary>
    ///指标类-DMI.STR
    ///</summary>
    //指标类
    public class IndicatorDirectionalMovementIndex : BaseIndicator
    {        
        //线型
        private LineSeries tlsPdi;
        private LineSeries tlsMdi;
        private LineSeries tlsAdx;
        private LineSeries tlsAdxr;

        //指标所用到的数据集的列名
        private string trField = "DMI.TrField." + CommonMethod.GetGuid();
        /// <summary>
        /// The per-instance suffixes keep each DMI indicator's scratch columns distinct within one
        /// DataSource.
        /// </summary>
        private string trMaField = "DMI.TrMaField" + CommonMethod.GetGuid();
        private string dmUpField = "DMI.DmUpField." + CommonMethod.GetGuid();
        private string dmDownField = "DMI.DmDownField" + CommonMethod.GetGuid();
        private string dmUpMaField = "DMI.DmUpMaField" + CommonMethod.GetGuid();
        private string dmDownMaField = "DMI.DmDownMaField" + CommonMethod.GetGuid();
        private string dxField = "DMI.DxField." + CommonMethod.GetGuid();

        #region 构造函数

        public IndicatorDirectionalMovementIndex()
            : base()
        {
            IndType = IndicatorType.DMI;
            IndName = "DMI";
            IndZhName = "趋向指标";
            //初始化参数
            IndParams.Add(new IndicatorParam(0, "N", 14));
            // M is the period for averaging DX into ADX. N, added just above, is the period for TR
            // and for both DM averages.
            IndParams.Add(new IndicatorParam(1, "M", 6));
            // Only the keys are fixed here; SetParam fills in the real column names in the order
            // High, Low, Close from its source array.
            SourceDic["High"] = "";//指标的数据源默认为High
            SourceDic["Low"] = "";//指标的数据源默认为Low
            SourceDic["Close"] = "";//指标的数据源默认为Close  

            //初始化指标线名称
            fields = new string[4] { "PDI", "MDI", "ADX", "ADXR" };
        }
        #endregion

        #region 其他方法
        /// <summary>
        /// Expects four line names, three source columns and two periods. The line names double as
        /// DataSource column names; for example, Get reads the previous row's ADX from the ADX
        /// line's column.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsPdi = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TlsMdi = this.CgInstance.AddLine(fields[1], panelID);
            TlsAdx = this.CgInstance.AddLine(fields[2], panelID);
            this.CgInstance.SetLine(fields[2], fields[2], Color.FromArgb(255, 0, 255), 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            TlsAdxr = this.CgInstance.AddLine(fields[3], panelID);
            this.CgInstance.SetLine(fields[3], fields[3], Color.Lime, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            //设置数据源
            SourceDic["High"] = source[0];
            SourceDic["Low"] = source[1];
            SourceDic["Close"] = source[2];

            //设置参数
            IndParams[0].ParamValue = periods[0];//N日DI动态均线

            // These seven columns must exist before the first Set call. Get passes their names to
            // the averaging helpers and Set writes them, so a missing column makes Set return
            // false.
            CgInstance.DataSource.Columns.Add(TrField);
            CgInstance.DataSource.Columns.Add(TrMaField);
            CgInstance.DataSource.Columns.Add(DmDownField);
            CgInstance.DataSource.Columns.Add(DmDownMaField);
            CgInstance.DataSource.Columns.Add(DmUpField);
            CgInstance.DataSource.Columns.Add(DmUpMaField);
            CgInstance.DataSource.Columns.Add(DxField);

            IndParams[1].ParamValue = periods[1];//M日ADX动态均线
        }

        public LineSeries TlsPdi
        {
            get { return tlsPdi; }
            set { tlsPdi = value; }
        }

        public LineSeries TlsMdi
        {
            get { return tlsMdi; }
            set { tlsMdi = value; }
        }

        public LineSeries TlsAdx
        {
            get { return tlsAdx; }
            set { tlsAdx = value; }
        }

        public LineSeries TlsAdxr
        {
            get { return tlsAdxr; }
            set { tlsAdxr = value; }
        }

        /// <summary>
        /// Holds each row's true range as returned by CalculateTrueRange, and its name is passed as
        /// the source column when averaging TR.
        /// </summary>
        public string TrField
        {
            get { return trField; }
            set { trField = value; }
        }

        public string TrMaField
        {
            get { return trMaField; }
            set { trMaField = value; }
        }

        //记录当日上涨交易幅度
        public string DmUpField
        {
            get { return dmUpField; }
            set { dmUpField = value; }
        }

        //记录当日下跌交易幅度
        public string DmDownField
        {
            get { return dmDownField; }
            set { dmDownField = value; }
        }

        //上涨交易幅度的N日均线
        public string DmUpMaField
        {
            get { return dmUpMaField; }
            set { dmUpMaField = value; }
        }

        //下跌交易幅度的N日均线
        public string DmDownMaField
        {
            get { return dmDownMaField; }
            set { dmDownMaField = value; }
        }

        //记录DX值
        public string DxField
        {
            get { return dxField; }
            set { dxField = value; }
        }

        /// <summary>
        /// 设置DMI.STR指标中的PDI和MDI线在数据集某一行的数据，此方法用于数据发生变化时
        /// </summary>
        public override double[] Get(int r)
        {
            // All three source cells are converted up front; Set has already rejected DBNull in
            // any of them.
            double close = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double high = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double low = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Low"]]);

            // On row 0 there is no previous high, so dmUp is 0 and dmDown equals
            // -low, which is clamped to 0.
            double dmUp = r > 0 ? high : 0;

            //当日计算DM指标
            if (r > 0)
            {
                //计算当日DM上涨幅度
                dmUp -= Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][SourceDic["High"]]);
            }

            //上涨幅度不为负
            if (dmUp < 0) dmUp = 0;

            //昨日的最低价-今日的最低价
            double dmDown = -low;
            // Adding yesterday's low to -low gives yesterday's low minus today's low. Example:
            // highs 9 then 10 give dmUp 1, and lows 8.5 then 8 give dmDown 0.5. Because dmUp is
            // larger, dmDown is then zeroed, so only the dominant direction counts; equal values
            // keep both.
            if (r > 0)
            {
                dmDown += Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][SourceDic["Low"]]);
            }

            //下跌幅度不为负
            if (dmDown < 0) dmDown = 0;

            //上涨幅度大于下跌幅度时，下跌幅度记为0
            if (dmUp > dmDown) dmDown = 0;
            //下跌幅度大于上涨幅度时，上涨幅度记为0
            else if (dmUp < dmDown) dmUp = 0;

            //求第i日的TR
            double tr = CommonMethod.CalculateTrueRange(r, high, low, SourceDic["High"], SourceDic["Low"], CgInstance.DataSource);

            //求Trma（N均线）
            double trm = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, trMaField, trField, tr, CgInstance.DataSource);

            //读取上涨、下跌幅度的N均值
            double dmUpM = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, dmUpMaField, dmUpField, dmUp, CgInstance.DataSource);
            // All three averages use period N. Each call gets the column for its own average and
            // the column holding the raw series, matching the pairs that Set writes.
            double dmDownM = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, dmDownMaField, dmDownField, dmDown, CgInstance.DataSource);

            //计算Pdi 和 Mdi线
            double pdi = 0;
            double mdi = 0;

            // A zero average true range, as with flat prices, leaves both PDI and MDI at 0 instead
            // of dividing by zero. Example: dmUpM 2, dmDownM 1 and trm 4 give PDI 50 and MDI 25.
            if (trm != 0)
            {
                pdi = dmUpM / trm * 100;
                mdi = dmDownM / trm * 100;
            }

            //求Pdi 和 Mdi的差的绝对值
            double pdiSubMdi = Math.Abs(pdi - mdi);

            //求Pdi 和 Mdi的和
            double pdiAndMdi = pdi + mdi;

            //记录涨跌幅度
            double dx = 0;
            // With PDI 50 and MDI 25, DX = 25 / 75 × 100 ≈ 33.33. When both are 0, DX stays 0.
            if (pdiAndMdi != 0)
            {
                dx = pdiSubMdi / pdiAndMdi * 100;
            }

            //求平均涨跌幅度
            double adx = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, tlsAdx.Name, dxField, dx, CgInstance.DataSource);

            //求当前日及前一日ADX的均值
            double adxr = adx;
            // ADXR averages this row's ADX with the ADX already stored for the previous row, so
            // row r-1 must have been set first. Example: ADX 30 now and 26 before gives ADXR 28.
            // On row 0, ADXR is half of ADX.
            if (r > 0)
            {
                adxr += Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.tlsAdx.Name]);
            }
            adxr = adxr / 2;

            //返回指标值
            //0.pdi  1.mdi  2.dmUp  3.dmDown 
            //4.dmUpMa  5.dmDownMa  6.tr  7.trMa 
            //8.dx  9.adx   10.adxr  		
            return new double[11] { pdi, mdi, dmUp, dmDown, dmUpM, dmDownM, tr, trm, dx, adx, adxr };
        }

        /// <summary>
        /// 删除指标
        /// </summary> 
        public override void Remove()
        {
            // Removes the four series and then the seven helper columns, matching what SetParam
            // created.
            CgInstance.DeleteSeries(this.TlsPdi);
            CgInstance.DeleteSeries(this.TlsMdi);
            CgInstance.DeleteSeries(this.TlsAdx);
            CgInstance.DeleteSeries(this.TlsAdxr);

            CgInstance.DataSource.Columns.Remove(this.TrField);
            CgInstance.DataSource.Columns.Remove(this.TrMaField);
            CgInstance.DataSource.Columns.Remove(this.DmDownField);
            CgInstance.DataSource.Columns.Remove(this.DmDownMaField);
            CgInstance.DataSource.Columns.Remove(this.DmUpField);
            CgInstance.DataSource.Columns.Remove(this.DmUpMaField);
            CgInstance.DataSource.Columns.Remove(this.DxField);
        }

        /// <summary>
        /// 当数据集中某一行的数据发生变化时，此方法用于为数据集中指定的一行设置指标值
        /// </summary>
        public override bool Set(int r, string target)
        {
            // Any exception, such as a bad row index or a missing column, is swallowed and
            // reported as false.
            try
            {
                DataRow row = CgInstance.DataSource.Rows[r];

                //r行的数据行发生变化时
                foreach (string changeItem in SourceDic.Values)//检测指标源中的字段是否变化
                {
                    // A null target forces a recompute. Otherwise the row is recomputed only when
                    // the changed column is one of the high, low or close sources.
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
                        // The indices follow Get's return layout. The intermediate values go to
                        // helper columns so that averages on later rows can read them.
                        CgInstance.SetValue(TlsPdi.Name, values[0], r);
                        CgInstance.SetValue(TlsMdi.Name, values[1], r);
                        CgInstance.SetValue(DmUpField, values[2], r);
                        CgInstance.SetValue(DmDownField, values[3], r);
                        CgInstance.SetValue(DmUpMaField, values[4], r);
                        CgInstance.SetValue(DmDownMaField, values[5], r);
                        CgInstance.SetValue(TrField, values[6], r);
                        CgInstance.SetValue(TrMaField, values[7], r);
                        CgInstance.SetValue(DxField, values[8], r);
                        CgInstance.SetValue(TlsAdx.Name, values[9], r);
                        CgInstance.SetValue(TlsAdxr.Name, values[10], r);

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
            // Reference comparison against the four series created in SetParam.
            if (obj == tlsPdi || obj == tlsMdi || obj == tlsAdx || obj == tlsAdxr)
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
            // The order is PDI, MDI, ADX, ADXR. Helper columns are not series and are not
            // included.
            List<BaseSeries> seriesList = new List<BaseSeries>();
            seriesList.Add(tlsPdi);
            seriesList.Add(tlsMdi);
            seriesList.Add(tlsAdx);
            seriesList.Add(tlsAdxr);
            return seriesList;
        }
        #endregion
    }
}
