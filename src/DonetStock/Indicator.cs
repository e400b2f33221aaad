/*
 * Computes two chart indicators over the shared chart data table. PBX is the mean of an N-period
 * exponential average and 2N- and 4N-period moving averages of the close. BIAS is the percent gap
 * between the close and its N-period moving average. Each constructor only registers names, one
 * period parameter and an empty Close source slot. SetParam must run next: it binds the source
 * column, adds a line series and adds helper columns to CgInstance.DataSource. Set is then called
 * per row to check the source values, call Get and write the results back into those columns, and
 * Remove undoes SetParam.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DonetStock
{
    /// <summary>
    /// PBX指标
    /// </summary>
    public class IndicatorPBX : BaseIndicator
    {
        /// <summary>
        /// PBX指标曲线
        /// </summary>
        private LineSeries tlsPbx;
        /// <summary>
        /// PBX加权平均列名
        /// </summary>
        private string pbxEmaField = "PBX.PbxEmaField" + CommonMethod.GetGuid();
        /// <summary>
        /// PBX短周期移动平均列名
        /// </summary>
        private string pbxShortMaField = "PBX.PbxShortMaField" + CommonMethod.GetGuid();
        /// <summary>
        /// PBX长周期移动平均列名
        /// </summary>
        private string pbxLongMaField = "PBX.PbxLongMaField" + CommonMethod.GetGuid();

        /// <summary>
        /// IndicatorPBX构造函数
        /// </summary>
        public IndicatorPBX()
            : base()
        {
            //PBX公式:PBX=(EMA+2n_MA+4n_MA)/3，其中，EMA:N周期加权算术平均收盘价;2n_MA：2*N周期移动平均收盘价;4n_MA:4*N周期移动平均收盘价
            //参数:
            //N:4

            IndType = IndicatorType.PBX;
            IndName = "PBX";
            IndZhName = "瀑布线";
            // N defaults to 4 and is replaced by periods[0] in SetParam; Get casts it to int, so a
            // value such as 4.7 becomes 4.
            IndParams.Add(new IndicatorParam(0, "N", 4));
            // Set looks up every SourceDic value as a column of the row, so until SetParam stores
            // source[0] here the lookup of the empty name throws and Set returns false through its
            // catch.
            SourceDic["Close"] = "";
            this.fields = new string[] { "PBX" };
        }
        /// <summary>
        /// 设置指标参数
        /// </summary>
        /// <param name="fields">列名数组</param>
        /// <param name="source">原始数据列名数组</param>
        /// <param name="periods">参数数组</param>
        /// <param name="panelID">面板ID</param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // Only the first element of fields, source and periods is read, so each array needs at
            // least one; Set later writes the PBX value into the column named by this series'
            // Name.
            TlsPbx = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);

            IndParams[0].ParamValue = periods[0];
            // These columns keep each row's EMA and both averages. Get passes their names to the
            // CommonMethod helpers, Set fills them, and Remove drops them.
            CgInstance.DataSource.Columns.Add(PbxEmaField);
            CgInstance.DataSource.Columns.Add(PbxShortMaField);
            CgInstance.DataSource.Columns.Add(PbxLongMaField);

            SourceDic["Close"] = source[0];
        }
        /// <summary>
        /// 指标曲线对象
        /// </summary>
        public LineSeries TlsPbx
        {
            get { return tlsPbx; }
            set { tlsPbx = value; }
        }
        /// <summary>
        /// EMA
        /// </summary>
        public string PbxEmaField
        {
            get { return pbxEmaField; }
            set { pbxEmaField = value; }
        }
        /// <summary>
        /// 2*N
        /// </summary>
        public string PbxShortMaField
        {
            get { return pbxShortMaField; }
            set { pbxShortMaField = value; }
        }
        /// <summary>
        /// 4*N
        /// </summary>
        public string PbxLongMaField
        {
            get { return pbxLongMaField; }
            set { pbxLongMaField = value; }
        }
        /// <summary>
        /// 计算PBX指标值
        /// </summary>
        /// <param name="r">数据记录索引</param>
        public override double[] Get(int r)
        {
            // With N = 4 the EMA uses period 4 and the averages 8 and 16 rows; if they come out as
            // 10, 11 and 12, PBX is (10 + 11 + 12) / 3 = 11.
            double c0 = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double ema = CommonMethod.CalculateExponentialMovingAvg(PbxEmaField, SourceDic["Close"], (int)IndParams[0].ParamValue, c0, CgInstance.DataSource, r);
            double shortma = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue * 2, PbxShortMaField, SourceDic["Close"], c0, CgInstance.DataSource);
            double longma = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue * 4, PbxLongMaField, SourceDic["Close"], c0, CgInstance.DataSource);
            double pbx = (ema + shortma + longma) / 3;
            // The order EMA, short average, long average, PBX is what Set relies on when it writes
            // v[0] to v[3].
            double[] v = new double[4];
            v[0] = ema;
            v[1] = shortma;
            v[2] = longma;
            v[3] = pbx;
            return v;
        }
        /// <summary>
        /// 从图表上移除PBX指标
        /// </summary>
        public override void Remove()
        {
            // Columns.Remove throws ArgumentException for a name not in the table, so this must
            // follow SetParam.
            CgInstance.DeleteSeries(TlsPbx);
            CgInstance.DataSource.Columns.Remove(PbxEmaField);
            CgInstance.DataSource.Columns.Remove(PbxLongMaField);
            CgInstance.DataSource.Columns.Remove(PbxShortMaField);
        }
        /// <summary>
        /// 设置指标值
        /// </summary>
        /// <param name="r">数据记录索引</param>
        /// <param name="target">需要计算的原始数据列名</param>
        /// <returns>计算成功返回TRUE，否则返回FALSE</returns>
        public override bool Set(int r, string target)
        {
            bool result;
            try
            {
                DataRow Row = CgInstance.DataSource.Rows[r];
                // A non-null target recalculates only when it equals a bound source column, and
                // null forces recalculation; the first match returns, so the work runs at most
                // once per call.
                foreach (string s in SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        // Every source column, not just the matching one, must hold a value at row
                        // r; a DBNull in any of them returns false with nothing written.
                        foreach (string t in SourceDic.Values)
                        {
                            if (Row[t] is DBNull)
                            {
                                return false;
                            }
                        }
                        double[] v = Get(r);
                        CgInstance.SetValue(PbxEmaField, v[0], r);
                        CgInstance.SetValue(PbxShortMaField, v[1], r);
                        CgInstance.SetValue(PbxLongMaField, v[2], r);
                        CgInstance.SetValue(TlsPbx.Name, v[3], r);
                        return true;
                    }
                }
                result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// 判断指标是否包含指定的绘图对象
        /// </summary>
        /// <param name="obj">指定对象</param>
        /// <returns>包含返回TRUE</returns>
        public override bool Contains(object obj)
        {
            // Reference comparison: true only for the LineSeries stored in SetParam.
            if (obj == tlsPbx)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 取得所有绘图对象的列表
        /// </summary>
        /// <returns>绘图对象列表</returns>
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> tlsList = new List<BaseSeries>();
            tlsList.Add(tlsPbx);
            return tlsList;
        }
    }

    /// <summary>
    /// BIAS指标
    /// </summary>
    public class IndicatorBIAS : BaseIndicator
    {
        /// <summary>
        /// BIAS指标曲线
        /// </summary>
        private LineSeries tlsBias;
        /// <summary>
        /// N周期收盘平均列名
        /// </summary>
        private string closeSMA = "BIAS.CloseMA." + CommonMethod.GetGuid();

        /// <summary>
        /// IndicatorBIAS构造函数
        /// </summary>
        public IndicatorBIAS()
            : base()
        {
            //BIAS,乖离率公式:BIAS=[(C-MA(C,N))/MA(C N)]*100，其中，C:BIAS当日的收盘价;MA(C,N):C的N周期移动平均
            //参数:
            //N:6

            IndType = IndicatorType.BIAS;
            IndName = "BIAS";
            IndZhName = "乖离率";
            // The period defaults to 6, is replaced by periods[0] in SetParam and is truncated to
            // int by Get.
            IndParams.Add(new IndicatorParam(0, "L", 6));         
            SourceDic["Close"] = "";
            this.fields = new string[] { "BIAS" };
        }
        /// <summary>
        /// 设置指标参数
        /// </summary>
        /// <param name="fields">列名数组</param>
        /// <param name="source">原始数据列名数组</param>
        /// <param name="periods">参数数组</param>
        /// <param name="panelID">面板ID</param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // source[0] becomes the close column read by Get and checked for DBNull by Set.
            SourceDic["Close"] = source[0];
            IndParams[0].ParamValue = periods[0];
            CgInstance.DataSource.Columns.Add(CloseSMA);
            TlsBias = CgInstance.AddLine(fields[0], panelID);
        }
        /// <summary>
        /// 指标曲线对象
        /// </summary>
        public LineSeries TlsBias
        {
            get { return tlsBias; }
            set { tlsBias = value; }
        }
        /// <summary>
        /// 收盘价移动平均列名
        /// </summary>
        public string CloseSMA
        {
            get { return closeSMA; }
            set { closeSMA = value; }
        }
        /// <summary>
        /// 计算BIAS指标值
        /// </summary>
        /// <param name="r">数据记录索引</param>
        public override double[] Get(int r)
        {
            // Example: a close of 10.5 against an average of 10 gives (10.5 - 10) / 10 * 100 = 5.
            double c = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double CloseMA = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, CloseSMA, SourceDic["Close"], c, CgInstance.DataSource);
            // A zero average would make the division yield Infinity or NaN, so that case returns a
            // zero-filled pair and Set writes 0 to both the line and the average column.
            if (CloseMA != 0)
            {
                double[] bias = new double[2];
                bias[0] = (c - CloseMA) / CloseMA * 100;
                bias[1] = CloseMA;
                return bias;
            }
            else
            {
                double[] bias = new double[2];
                return bias;
            }
        }
        /// <summary>
        /// 从图表上移除BIAS指标
        /// </summary>
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsBias);
            CgInstance.DataSource.Columns.Remove(CloseSMA);
        }
        /// <summary>
        /// 设置指标值
        /// </summary>
        /// <param name="r">数据记录索引</param>
        /// <param name="target">需要计算的原始数据列名</param>
        /// <returns>计算成功返回TRUE，否则返回FALSE</returns>
        public override bool Set(int r, string target)
        {
            bool result;
            try
            {
                DataRow Row = CgInstance.DataSource.Rows[r];
                // Same gating as PBX: null target or a matching source column, all sources
                // non-null, then one Get and two writes.
                foreach (string s in SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        foreach (string t in SourceDic.Values)
                        {
                            if (Row[t] is DBNull)
                            {
                                return false;
                            }
                        }
                        double[] v = Get(r);
                        // v[0] is the percentage drawn by the line, v[1] the average kept in
                        // CloseSMA.
                        CgInstance.SetValue(TlsBias.Name, v[0], r);
                        CgInstance.SetValue(CloseSMA, v[1], r);
                        return true;
                    }
                }
                result = false;
            }
            catch
            {
                result = false;
            }

            return result;
        }
        /// <summary>
        /// 判断指标是否包含指定的绘图对象
        /// </summary>
        /// <param name="obj">指定对象</param>
        /// <returns>包含返回TRUE</returns>
        public override bool Contains(object obj)
        {
            if (obj == tlsBias)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 取得所有绘图对象的列表
        /// </summary>
        /// <returns>绘图对象列表</returns>
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> tlsList = new List<BaseSeries>();
            tlsList.Add(tlsBias);
            return tlsList;
        }
    }
}
