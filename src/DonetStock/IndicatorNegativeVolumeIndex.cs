/*
 * Computes the negative volume index and its moving average, row by row, into two line series on a
 * chart panel. The constructor registers the period N (default 72) and two source keys. SetParam
 * must run next: it maps the keys to volume and close columns and creates the NVI and MNVI lines.
 * Set(r) checks the row's sources and calls Get(r), which reads the previous row's NVI, so rows
 * must be filled in ascending order. Remove deletes both lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace DonetStock
{
    /// <summary>
    /// 负成交量指标
    /// </summary>
    public class IndicatorNegativeVolumeIndex : BaseIndicator
    {

        #region 字段

        //负成交量指标
        private LineSeries tlsNvi;

        //时间线
        private LineSeries tlsMNvi;

        #endregion

        /// <summary>
        /// The source column names stay empty until SetParam supplies them, so Set and Get are only
        /// usable after SetParam.
        /// </summary>
        public IndicatorNegativeVolumeIndex()
            : base()
        {
            this.IndType = IndicatorType.NVI;
            this.IndName = "NVI";
            this.IndZhName = "负成交量指标";
            //参数
            this.IndParams.Add(new IndicatorParam(0, "N", 72));
            //数据源
            this.SourceDic["Volume"] = "";
            this.SourceDic["Close"] = "";
            this.fields = new string[] { "NVI", "MNVI" };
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
            this.SourceDic["Volume"] = source[0];
            // The order of source is fixed: source[0] is the volume column and source[1] is the
            // close column.
            this.SourceDic["Close"] = source[1];
            //设置参数
            this.IndParams[0].ParamValue = periods[0];
            //创建线条
            this.TlsNvi = this.CgInstance.AddLine(fields[0], panelID);
            this.CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid); //负成交量指标
            // Only the NVI line gets an explicit SetLine style; the moving-average line keeps
            // whatever AddLine gives it.
            this.TlsMNvi = this.CgInstance.AddLine(fields[1], panelID);
        }

        #region 属性

        /// <summary>
        /// 负成交量指标
        /// </summary>
        public LineSeries TlsNvi
        {
            get { return tlsNvi; }
            set { tlsNvi = value; }
        }

        /// <summary>
        /// 时间线
        /// </summary>
        public LineSeries TlsMNvi
        {
            get { return tlsMNvi; }
            set { tlsMNvi = value; }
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
            // The first row seeds NVI at 1. With the default N = 72, the second value is 1/72,
            // about 0.0139.
            if (r == 0)
            {
                return new double [] { 1, 1 / IndParams[0].ParamValue };

            }
            double volume0 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Volume"]]);
            double volume1 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][SourceDic["Volume"]]);
            double vValue1 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.tlsNvi.Name]);
            double nv = 0;
            // NVI moves only on falling volume. For example, with previous NVI 1, a close going
            // from 10 to 11 and volume dropping, nv = 1 + (11−10)/10×1 = 1.1. When volume is equal
            // or higher, NVI carries over unchanged.
            if (volume0 < volume1)
            {
                double close0 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
                double close1 = Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][SourceDic["Close"]]);
                nv = vValue1 + (close0 - close1) / close1 * vValue1;   //NV:  if(volume<refV(volume,1),nv+(close-refV(close,1))/refV(close,1)*nv,nv),cols=0.1;
            }
            else
            {
                nv = vValue1; //NV:  if(volume<refV(volume,1),nv+(close-refV(close,1))/refV(close,1)*nv,nv),cols=0.1;
            }
            // The current nv is passed in along with the column names, because it has not been
            // written to the row yet.
            double mnv = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, this.tlsMNvi.Name, this.tlsNvi.Name, nv, this.CgInstance.DataSource);//MNVI: MA(NV,N),cols=0.6;
            return new double []{nv,mnv};
        }

        #endregion

        /// <summary>
        /// 删除指标
        /// </summary>
        public override void Remove()
        {
            //删除指标所占线条
            this.CgInstance.DeleteSeries(tlsNvi);
            this.CgInstance.DeleteSeries(tlsMNvi);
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
                // Any source column matching target, or a null target, triggers one computation
                // for the whole row. Every source must be non-DBNull first. Any exception, such as
                // a bad index or an empty previous value, yields false.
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
                        //获取数值
                        double[] vals = Get(r);
                        //设置数值
                        this.CgInstance.SetValue(this.tlsNvi.Name, vals[0], r);
                        this.CgInstance.SetValue(this.tlsMNvi.Name, vals[1], r);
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
            if (obj == this.tlsNvi)
            {
                return true;
            }
            else if (obj == this.tlsMNvi)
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
            list.Add(this.tlsNvi );
            list.Add(this.tlsMNvi);
            return list;
        }

    }
}
