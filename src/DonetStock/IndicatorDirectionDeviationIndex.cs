/*
 * Computes a direction indicator per bar from the high and low columns. Each bar's true range
 * counts as an up move or a down move, depending on whether high plus low rose or fell against the
 * previous bar. Both are summed over N bars, and the difference of their shares becomes the DDI
 * bar, which is then smoothed into the ADDI and AD lines. SetParam must run first, because it
 * creates the three series and adds four helper columns to the chart's shared DataSource table.
 * Set checks a row, calls Get and writes all seven results back into that row; Remove deletes the
 * series and the helper columns.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Data;


namespace DonetStock
{
    public class IndicatorDirectionDeviationIndex : BaseIndicator
    {
        /// <summary>
        /// Name of the helper column that holds each row's up move (true range or 0). The GetGuid
        /// suffix is part of the name, and SetParam adds, Get passes on and Remove drops the column
        /// by exactly this string.
        /// </summary>
        private string dmzField = "DDI.DmzField" + CommonMethod.GetGuid();

        public string DmzField
        {
            get { return dmzField; }
            set { dmzField = value; }
        }
        private string dmfField = "DDI.DmfField" + CommonMethod.GetGuid();

        public string DmfField
        {
            get { return dmfField; }
            set { dmfField = value; }
        }
        private string dmzSumField = "DDI.DmzSumField" + CommonMethod.GetGuid();

        public string DmzSumField
        {
            get { return dmzSumField; }
            set { dmzSumField = value; }
        }
        private string dmfSumField = "DDI.DmfSumField" + CommonMethod.GetGuid();

        public string DmfSumField
        {
            get { return dmfSumField; }
            set { dmfSumField = value; }
        }
        private BarSeries bsDdi;

        public BarSeries BsDdi
        {
            get { return bsDdi; }
            set { bsDdi = value; }
        }
        private LineSeries tlsAddi;

        public LineSeries TlsAddi
        {
            get { return tlsAddi; }
            set { tlsAddi = value; }
        }
        private LineSeries tlsAd;
        

        public LineSeries TlsAd
        {
            get { return tlsAd; }
            set { tlsAd = value; }
        }

        /// <summary>
        /// Defaults are N 13 (sum length), N1 30 and M 10 (ADDI smoothing) and M1 5 (AD average).
        /// The High and Low source columns stay empty until SetParam supplies them.
        /// </summary>
        public IndicatorDirectionDeviationIndex()
        {
            this.IndType = IndicatorType.DDI;
            this.IndName = "DDI";
            this.IndZhName = "方向标准离差指数";
            this.IndParams.Add(new IndicatorParam(0, "N", 13));
            this.IndParams.Add(new IndicatorParam(1, "N1", 30));
            this.IndParams.Add(new IndicatorParam(2, "M", 10));
            this.IndParams.Add(new IndicatorParam(3, "M1", 5));
            this.SourceDic["High"] = "";
            this.SourceDic["Low"] = "";

            this.fields = new string[] { "DDI", "ADDI","AD" };
        }

        //需要绘制的域,数据源,参数,指标所要绘制的Panel编号
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            // Needs at least three fields, two sources (high, then low) and four periods, or an
            // IndexOutOfRangeException is thrown. The AD line is added but gets no SetLine styling
            // here.
            this.BsDdi = this.CgInstance.AddBar(fields[0], panelID);
            this.CgInstance.SetBar(fields[0], fields[0], Color.Red, Color.SkyBlue, 1, 0.01, 2, BarType.Line);
            this.TlsAddi = this.CgInstance.AddLine(fields[1], panelID);
            this.CgInstance.SetLine(fields[1], fields[1], Color.White, 1, 0.01, 2, DashStyle.Solid);
            this.TlsAd = this.CgInstance.AddLine(fields[2], panelID);

            this.IndParams[0].ParamValue = periods[0];
            this.IndParams[1].ParamValue = periods[1];
            this.IndParams[2].ParamValue = periods[2];
            this.IndParams[3].ParamValue = periods[3];
            this.SourceDic["High"] = source[0];
            this.SourceDic["Low"] = source[1];
            // DataTable rejects a second column with the same name, so a second SetParam call on
            // the same instance would throw DuplicateNameException.
            this.CgInstance.DataSource.Columns.Add(this.DmfField);
            this.CgInstance.DataSource.Columns.Add(this.DmzField);
            this.CgInstance.DataSource.Columns.Add(this.DmfSumField);
            this.CgInstance.DataSource.Columns.Add(this.DmzSumField);
        }

        public override bool Contains(object obj)
        {
            if (obj == this.bsDdi || obj == tlsAddi || obj == tlsAd)
                return true;
            return false;
        }

        //当前柱的指标值
        public override double[] Get(int r)
        {
            double dCurValue = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["High"]]);
            double dCurValue2 = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r][this.SourceDic["Low"]]);

            // On the first row the previous high and low stay 0, so with positive prices row 0
            // counts its true range as an up move.
            double dPrevValue = 0;
            if (r > 0)
                dPrevValue = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.SourceDic["High"]]);
            double dPrevValue2 = 0;
            if (r > 0)
                dPrevValue2 = System.Convert.ToDouble(this.CgInstance.DataSource.Rows[r - 1][this.SourceDic["Low"]]);
            double trVal = CommonMethod.CalculateTrueRange(r, dCurValue, dCurValue2, this.SourceDic["High"], this.SourceDic["Low"], this.CgInstance.DataSource);

            // Direction is judged on high plus low. For example, previous 10 and 8 (18) and
            // current 11 and 9 (20) give dDmz = TR and dDmf = 0; a fall gives the reverse, and an
            // equal sum leaves both at 0.
            double dDmz = 0;
            if (dCurValue + dCurValue2 <= dPrevValue + dPrevValue2)
                dDmz = 0;
            else
                dDmz = trVal;
            double dDmf = 0;
            if (dCurValue + dCurValue2 >= dPrevValue + dPrevValue2)
                dDmf = 0;
            else
                dDmf = trVal;

            // The running sums over N bars (IndParams[0]) come from CommonMethod, given this row's
            // new value and the names of the helper columns for earlier values and sums.
            double dDmzSum = CommonMethod.CalcutaSumilationValue(r, dmzSumField, (int)IndParams[0].ParamValue, dmzField, dDmz, this.CgInstance.DataSource);
            double dDmfSum = CommonMethod.CalcutaSumilationValue(r, dmfSumField, (int)IndParams[0].ParamValue, dmfField, dDmf, this.CgInstance.DataSource);


            // Shares are guarded against a zero total. Sums 6 and 2 give 0.75 and 0.25, so DDI =
            // 0.5; with both sums 0, DDI is 0.
            double dDpz = dDmzSum + dDmfSum != 0 ? dDmzSum / (dDmzSum + dDmfSum) : 0;
            double dDpf = dDmzSum + dDmfSum != 0 ? dDmfSum / (dDmzSum + dDmfSum) : 0;

            double ddi = dDpz - dDpf;

            // ADDI smooths DDI using N1 and M, reading earlier values from the ADDI and DDI series
            // columns; AD is the M1-bar average of ADDI. Both dereference series created in
            // SetParam.
            double dAddi = CommonMethod.CalcuteSimpleMovingAvg(r, (int)this.IndParams[1].ParamValue, (int)IndParams[2].ParamValue, this.tlsAddi.Name, this.bsDdi.Name, ddi, this.CgInstance.DataSource);

            double dAd = CommonMethod.CalcuteMovingAvg(r, (int)this.IndParams[3].ParamValue, this.tlsAd.Name, this.tlsAddi.Name, dAddi, this.CgInstance.DataSource);

            // Set stores indexes 0–3 in the helper columns and 4–6 in the DDI, ADDI and AD series
            // columns, so the order matters.
            return new double[] { dDmz, dDmf, dDmzSum, dDmfSum, ddi, dAddi, dAd };
        }

        //返回序列列表
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> blist = new List<BaseSeries>();
            blist.Add(this.BsDdi);
            blist.Add(this.tlsAddi);
            blist.Add(this.tlsAd);
            return blist;
        } 

        //移除指标
        public override void Remove()
        {
            // Columns.Remove throws ArgumentException for a column that is not present, so Remove
            // expects SetParam to have run.
            this.CgInstance.DeleteSeries(this.BsDdi);
            this.CgInstance.DeleteSeries(this.tlsAddi);
            this.CgInstance.DeleteSeries(this.tlsAd);
            this.CgInstance.DataSource.Columns.Remove(this.dmfField);
            this.CgInstance.DataSource.Columns.Remove(this.dmzField);
            this.CgInstance.DataSource.Columns.Remove(this.dmzSumField);
            this.CgInstance.DataSource.Columns.Remove(this.dmfSumField);
        }

        //重绘指定柱的指标
        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow curRow = CgInstance.DataSource.Rows[r];
                // The row is recomputed only when target names a source column (High or Low), or
                // when target is null.
                foreach (string s in this.SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        // A DBNull high or low returns false without writing anything.
                        foreach (string f in this.SourceDic.Values)
                            if (curRow[f] is DBNull)
                            {
                                return false;
                            }
                        double[] tmp = Get(r);
                        CgInstance.SetValue(this.dmzField , tmp[0], r);
                        CgInstance.SetValue(this.dmfField, tmp[1], r);
                        CgInstance.SetValue(this.dmzSumField, tmp[2], r);
                        CgInstance.SetValue(this.dmfSumField, tmp[3], r);
                        CgInstance.SetValue(this.bsDdi.Name, tmp[4], r);
                        CgInstance.SetValue(this.tlsAddi.Name, tmp[5], r);
                        CgInstance.SetValue(this.tlsAd.Name, tmp[6], r);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Any exception, such as a row index outside the table or a non-numeric source
                // value, makes Set return false.
                return false;
            }
        }
    }
}
