/*
 * Computes a detrended price oscillator on the chart's data table: each row's close is compared
 * with a moving average stored N2 rows earlier, and that difference is averaged again over N3
 * rows. SetParam binds the close column and the three periods, creates the two line series and
 * adds an extra average column; Set then calls Get for one row and writes the average, DPO and
 * MDPO values back into the table; Remove deletes the series and the extra column. Rows need
 * setting in ascending order, because Get reads averages that earlier Set calls stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DonetStock
{
	/// <summary>
	/// 区间震荡线
	/// </summary>
    public class IndicatorDetrendedPriceOscillator : BaseIndicator
    {
        public IndicatorDetrendedPriceOscillator()
        {
            this.IndType = IndicatorType.DPO;
            this.IndName = "DPO";
            this.IndZhName = "区间震荡线";

            // Defaults are N1 = 20, N2 = 11, N3 = 6; positions 0 to 2 are how Get and SetParam
            // reach them.
            this.IndParams.Add(new IndicatorParam(0, "N1", 20));
            this.IndParams.Add(new IndicatorParam(1, "N2", 11));
            this.IndParams.Add(new IndicatorParam(2, "N3", 6));

            this.SourceDic["Close"] = string.Empty;
            this.fields = new string[] { "DPO", "MDPO" };
        }

        #region 基本数据
        private LineSeries tlsDpo;
        /// <summary>
        /// DPO数据源线条(一条)
        /// </summary>
        public LineSeries TlsDpo
        {
            get { return this.tlsDpo; }
            set { this.tlsDpo = value; }
        }

        private LineSeries tlsMDpo;
        /// <summary>
        /// DPO数据源线条(二条)
        /// </summary>
        public LineSeries TlsMDpo
        {
            get { return this.tlsMDpo; }
            set { this.tlsMDpo = value; }
        }

        /// <summary>
        /// Name of the extra DataSource column holding each row's N1 average, built from a fixed
        /// prefix plus CommonMethod.GetGuid() when the instance is created.
        /// </summary>
        private string maField = "DPO.MAFIELD." + CommonMethod.GetGuid();
        /// <summary>
        /// 移动平均值的数据列
        /// </summary>
        public string MaField
        {
            get { return this.maField; }
            set { this.maField = value; }
        }
        #endregion

        #region 设置参数
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // Needs CgInstance set beforehand, at least one source entry, three periods and two
            // field names; shorter arrays throw IndexOutOfRangeException.
            this.SourceDic["Close"] = source[0];
            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.IndParams[2].ParamValue = periods[2];

            this.TlsDpo = CgInstance.AddLine(fields[0], panelID);
            // Only the DPO line gets an explicit style here; the MDPO line keeps whatever AddLine
            // gives it.
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);
            this.TlsMDpo = CgInstance.AddLine(fields[1], panelID);
            // Added once per SetParam call; a second call on the same instance adds the same name
            // again, which DataColumnCollection rejects with DuplicateNameException.
            this.CgInstance.DataSource.Columns.Add(this.MaField);
        }
        #endregion

        #region 计算指标
        public override double[] Get(int r)
        {
            double closeValue = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Close"]]);

            //收盘值的均值(平滑后的均值)
            double valueMean = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[0].ParamValue, this.maField, this.SourceDic["Close"], closeValue, this.CgInstance.DataSource);

            //查询N2周期前的均值
            double lastValueMean = 0.0;
            // With N2 = 11, row 15 reads the stored average of row 4, while rows 0 to 10 keep 0
            // here, so their DPO equals the close itself.
            if (r >= (int)this.IndParams[1].ParamValue)
            {
                // Get writes nothing itself, so this value exists only if Set already ran for that
                // earlier row; a DBNull here makes the conversion throw, which Set turns into
                // false.
                lastValueMean = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - (int)this.IndParams[1].ParamValue][this.maField]);
            }

            //收盘值与N2周期前均值之差
            double dpo = closeValue - lastValueMean;

            //收盘间隔均值值
            double mdpo = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[2].ParamValue, this.TlsMDpo.Name, this.TlsDpo.Name, dpo, this.CgInstance.DataSource);

            //处理结果
            double[] ret = new double[3];
            // dpo is passed to the MDPO average directly because the DPO column for row r is
            // written by Set only after Get returns. The array order, average then DPO then MDPO,
            // is the order Set writes into MaField, the DPO line and the MDPO line.
            ret[0] = valueMean;
            ret[1] = dpo;
            ret[2] = mdpo;

            //返回计算结果
            return ret;
        }
        #endregion


        #region 删除指标
        public override void Remove()
        {
            //移除增加的数据源
            this.CgInstance.DeleteSeries(this.TlsDpo);
            this.CgInstance.DeleteSeries(this.TlsMDpo);
            // Calling Remove again after the column is gone makes Columns.Remove throw
            // ArgumentException.
            this.CgInstance.DataSource.Columns.Remove(this.MaField);
        }
        #endregion

        #region Set at refreshing
        /// <summary>
        /// 传入原始数据更新特点行的数据
        /// </summary>
        /// <param name="r">行数</param>
        /// <param name="target">更改的字段值</param>
        /// <returns>所有的源数据都存在返回true</returns>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = this.CgInstance.DataSource.Rows[r];
                foreach (string t in this.SourceDic.Values)
                {
                    // A null target means a full refresh; otherwise only a change in one of the
                    // source columns triggers a recompute. Example: with SourceDic["Close"] =
                    // "Close", target "Close" recomputes and target "Volume" returns false.
                    if (t == target || target == null)
                    {
                        foreach (string s in this.SourceDic.Values)
                        {
                            // Any DBNull source value at this row stops before Get, leaving the
                            // row's three outputs unwritten.
                            if (dr[s] is DBNull)
                            {
                                return false;
                            }
                        }
                        double[] tmp = Get(r);
                        this.CgInstance.SetValue(this.MaField, tmp[0], r);
                        this.CgInstance.SetValue(this.TlsDpo.Name, tmp[1], r);
                        this.CgInstance.SetValue(this.TlsMDpo.Name, tmp[2], r);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, such as r outside the table or an unknown column, is reported as
                // false instead of propagating.
                return false;
            }
        }
        #endregion

        #region 判断是否属于指标
        public override bool Contains(object obj)
        {
            // Reference comparison: true only for the exact series objects this indicator created.
            if (obj == this.tlsDpo || obj == this.tlsMDpo)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 获取指标序列
        public override List<BaseSeries> GetSeriesList()
        {
            // A new list each call; before SetParam both entries are null.
            List<BaseSeries> bsList = new List<BaseSeries>();
            bsList.Add(this.TlsDpo);
            bsList.Add(this.TlsMDpo);
            return bsList;
        }
        #endregion
    }
}
