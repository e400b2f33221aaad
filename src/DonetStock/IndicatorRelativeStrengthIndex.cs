/*
 * Computes a relative strength index over N rows (default 6) from a close column. It uses four
 * hidden DataTable columns, named with a CommonMethod.GetGuid suffix, to keep the intermediate
 * values. SetParam adds those columns and the RSI line; Remove deletes them again. Set validates
 * the row, including its date key, then writes all five values that Get returns. Each row's
 * smoothed averages come from CommonMethod.CalcuteSimpleMovingAvg over the max and abs columns.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    /// <summary>
    /// 相对强弱指标
    /// </summary>
    public class IndicatorRelativeStrengthIndex : BaseIndicator
    {
        #region 字段

        //相对强弱指标线条
        private LineSeries tlsRsi;

        //samx(1,MAX(CLOSE-ref(CLOSE,1),0),N);
        private string maxField = "RSI.MAX." + CommonMethod.GetGuid();
        
        //samx(1,abs(CLOSE-ref(CLOSE,1)),N);
        private string absField = "RSI.ABS." + CommonMethod.GetGuid();
        
        //samx(1,MAX(CLOSE-ref(CLOSE,1),0),N);
        private string maxSmaField = "RSI.MAXSMA." + CommonMethod.GetGuid();
        
        //samx(1,abs(CLOSE-ref(CLOSE,1)),N);
        private string absSmaField = "RSI.ABSSMA." + CommonMethod.GetGuid();

        #endregion

        /// <summary>
        /// The close source key stays empty until SetParam maps it, so Set should not be called
        /// before SetParam.
        /// </summary>
        public IndicatorRelativeStrengthIndex()
            : base()
        {
            this.IndType = IndicatorType.RSI;
            this.IndName = "RSI";
            this.IndZhName = "相对强弱指标";
            //参数
            this.IndParams.Add(new IndicatorParam(0, "N", 6));
            //数据源
            this.SourceDic["Close"] = "";
            this.fields = new string[] { "RSI" };
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="fields">字段集合</param>
        /// <param name="source">数据源集合</param>
        /// <param name="periods">周期集合</param>
        /// <param name="panelID">面板ID</param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            //设置数据源
            this.SourceDic["Close"] = source[0];
            //设置参数
            this.IndParams[0].ParamValue = periods[0];
            //增加公式所需列
            this.CgInstance.DataSource.Columns.Add(this.MaxField);
            // These columns must exist before Set writes into them. Remove drops them by the same
            // names, and DataColumnCollection.Remove throws if a name is not present.
            this.CgInstance.DataSource.Columns.Add(this.MaxSmaField);
            this.CgInstance.DataSource.Columns.Add(this.AbsField);
            this.CgInstance.DataSource.Columns.Add(this.AbsSmaField);
            //创建线条
            this.TlsRsi = this.CgInstance.AddLine(fields[0], panelID);
        }

        #region 属性

        /// <summary>
        /// samx(1,MAX(CLOSE-ref(CLOSE,1),0),N);
        /// </summary>
        public string MaxField
        {
            // Changing a column name through a setter after SetParam leaves the added column under
            // its old name, while Set and Remove use the new one.
            get { return maxField; }
            set { maxField = value; }
        }

        /// <summary>
        /// samx(1,abs(CLOSE-ref(CLOSE,1)),N);
        /// </summary>
        public string AbsField
        {
            get { return absField; }
            set { absField = value; }
        }

        /// <summary>
        /// samx(1,MAX(CLOSE-ref(CLOSE,1),0),N);
        /// </summary>
        public string MaxSmaField
        {
            get { return maxSmaField; }
            set { maxSmaField = value; }
        }

        /// <summary>
        /// samx(1,abs(CLOSE-ref(CLOSE,1)),N);
        /// </summary>
        public string AbsSmaField
        {
            get { return absSmaField; }
            set { absSmaField = value; }
        }

        /// <summary>
        /// 相对强弱指标线条
        /// </summary>
        public LineSeries TlsRsi
        {
            get { return tlsRsi; }
            set { tlsRsi = value; }
        }

        #endregion

        #region 公式方法

        /// <summary>
        /// 根据数据索引返回计算后的数值
        /// </summary>
        /// <param name="r">数据索引</param>
        /// <returns>计算后的数值</returns>
        public override double[] Get(int r)
        {
            // For example, with a previous close of 10 and a close of 12: max = 2 and abs = 2. If
            // the averages then come to maxSma 1.5 and absSma 3, RSI = 1.5/3×100 = 50.
            double max;
            double abs;
            //保存上一个收盘价
            double price0 = 0;
            //收盘格和上一收盘价格
            double close0 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            //获取之前一笔数据
            price0 = close0;
            if (r > 0)
            {
                // On the first row price0 equals the close, so the first change is 0.
                price0 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][SourceDic["Close"]]);
            }
            //max
            max = (close0 - price0) >= 0 ? (close0 - price0) : 0;
            //abs
            abs = Math.Abs(close0 - price0);

            //获取SMA中间数值 -- maxSma , absSma
            double maxSma = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[0].ParamValue, 1, this.maxSmaField, this.maxField, max, this.CgInstance.DataSource);
            // The weight 1 and period N are passed together with the target and source column
            // names and the current value, because the current row has not been written yet.
            double absSma = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[0].ParamValue, 1, this.absSmaField, this.absField, abs, this.CgInstance.DataSource);

            //返回值
            if (absSma != 0)
            {
                // The array order is fixed: max, abs, maxSma, absSma, RSI. Set writes these
                // indices to their columns in that same order.
                return new double[] { max, abs, maxSma, absSma, maxSma / absSma*100 };
            }
            else
            {
                // When absSma is 0, for example after N flat closes, the division is skipped and
                // RSI is reported as 100.
                return new double[] { max, abs, maxSma, absSma, 100 };
            }
            
        }

        #endregion

        /// <summary>
        /// 删除指标
        /// </summary>
        public override void Remove()
        {
            //删除指标所占线条和列
            this.CgInstance.DeleteSeries(this.TlsRsi);
            // All four columns that SetParam added are removed, along with the line.
            this.CgInstance.DataSource.Columns.Remove(maxField);
            this.CgInstance.DataSource.Columns.Remove(maxSmaField);
            this.CgInstance.DataSource.Columns.Remove(absField);
            this.CgInstance.DataSource.Columns.Remove(absSmaField);
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="r">数据索引</param>
        /// <param name="target">指定数据源</param>
        /// <returns>布尔类型，成功为真，否则为假</returns>
        public override bool Set(int r, string target)
        {
            try
            {
                //数据行
                DataRow row = this.CgInstance.DataSource.Rows[r];
                // Any source matching target, or a null target, starts the computation. DBNull in
                // any source, an invalid date key or any exception makes Set return false, and
                // then no column is written.
                foreach (string t in this.SourceDic.Values)
                {
                    if (t == target || target == null)
                    {
                        foreach (string s in this.SourceDic.Values)
                        {
                            if (row[s] is DBNull)
                            {
                                //如果数据源值不存在，则一组都不计算
                                return false;
                            }
                        }
                        //日期，用于检查日期格式，如果格式不合法，抛出异常
                        DateTime d = CommonMethod.GetDateTimeByTimeKey(row[this.CgInstance.XScaleField].ToString());
                        //获取数值
                        double[] vals = Get(r);
                        //设置数值
                        this.CgInstance.SetValue(maxField, vals[0], r);
                        // Each value goes to its own column so that later rows' moving averages
                        // can read it.
                        this.CgInstance.SetValue(absField, vals[1], r);
                        this.CgInstance.SetValue(maxSmaField, vals[2], r);
                        this.CgInstance.SetValue(absSmaField, vals[3], r);
                        this.CgInstance.SetValue(TlsRsi.Name, vals[4], r);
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

        /// <summary>
        /// 判断当前指标是否包含指定的系列
        /// </summary>
        /// <param name="obj">实例</param>
        /// <returns>布尔类型，包含为真，否则为假</returns>
        public override bool Contains(object obj)
        {
            if (obj == this.tlsRsi)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取当前指标系列集
        /// </summary>
        /// <returns>当前指标系列集</returns>
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> list = new List<BaseSeries>();
            list.Add(this.tlsRsi);
            return list;
        }

    }
}
