/*
 * Computes a parabolic stop-and-reverse value for each row from the high and low columns and shows
 * it as a mark series. The acceleration factor, highest high and lowest low of each row go into
 * three hidden columns, and Get reads those plus the previous row's SAR, so rows must be set in
 * ascending order starting at row 0. STEP and MAXP act as percentages, since af is divided by 100
 * before use. SetParam adds the mark series and columns before any Set; Remove deletes them.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace DonetStock
{
    public class IndicatorStopAndReveres : BaseIndicator
    {
        MarkSeries smsSAR;
        string sar = String.Empty;
        /// <summary>
        /// Hidden column names are built from CommonMethod.GetGuid per instance, so two SAR
        /// indicators on one table keep separate state.
        /// </summary>
        string afField = "SAR.AfField" + CommonMethod.GetGuid();
        string hhField = CommonMethod.GetGuid();
        string llField = CommonMethod.GetGuid();

        public IndicatorStopAndReveres()
        {
            IndType = IndicatorType.SAR;
            IndName = "SAR";
            IndZhName = "抛物线指标";

            IndParams.Add(new IndicatorParam(0, "N", 10));
            IndParams.Add(new IndicatorParam(1, "STEP", 2));
            IndParams.Add(new IndicatorParam(2, "MAXP", 20));
            SourceDic["Close"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            fields = new string[] { "SMS" };
        }

        /// <summary>
        /// 设置技术指标值
        /// </summary>
        /// <param name="fields"></param>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            IndParams[2].ParamValue = periods[2];

            // Get reads the previous SAR from the data column named after this mark series, the
            // same name Set writes through SetMarkValue.
            SmsSAR = this.CgInstance.AddMark(panelID, fields[0], fields[0], 0.01, 2);
            CgInstance.SetMark(fields[0], MarkType.Cycle, System.Drawing.Color.White);

            CgInstance.DataSource.Columns.Add(AfField);
            CgInstance.DataSource.Columns.Add(HhField);
            CgInstance.DataSource.Columns.Add(LlField);

            // Source order is Close, High, Low; Set requires all three cells, including Close, to
            // be non-null.
            SourceDic["Close"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];
        }

        public string Sar
        {
            get { return sar; }
            set { sar = value; }
        }
        public MarkSeries SmsSAR
        {
            get { return smsSAR; }
            set { smsSAR = value; }
        }
        public string AfField
        {
            get { return afField; }
            set { afField = value; }
        }
        public string HhField
        {
            get { return hhField; }
            set { hhField = value; }
        }
        public string LlField
        {
            get { return llField; }
            set { llField = value; }
        }

        /// <summary>
        /// 计算方法
        /// </summary>
        public override double[] Get(int r)
        {
            double af = 0;
            double hhV = 0, llV = 0;
            double sarV = 0;
            double hP = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["High"]]);
            double lP = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Low"]]);
            // The first row seeds the state: af = STEP, HH and LL from its own bar, SAR from the
            // low toward the high, then capped at the low. With high 10, low 8, STEP 2: 8 + 0.02 ×
            // 2 = 8.04, capped to 8.
            if (r == 0)   //  第一天
            {
                af = IndParams[1].ParamValue;
                hhV = hP;
                llV = lP;
                double v = llV;
                sarV = v + af / 100 * (hhV - v);
                if (sarV > lP)
                {
                    sarV = lP;
                }
            }
            else
            {
                af = 0;
                double v2 = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][afField]); //  前一天的af
                double hP2 = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][SourceDic["High"]]);  //  前一天的最高价
                double lP2 = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][SourceDic["Low"]]);  //  前一天的最低价
                double hhP = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][hhField]);   //  前一天的HH
                double llV2 = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][llField]); //  前一天的LL
                double preSarV = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][smsSAR.Name]);   //  前一天的sar

                hhV = 0;
                llV = 0;

                // HH becomes the larger of today's high and the previous HH, LL the smaller of
                // today's low and the previous LL; the branches below may reset them.
                if (hP > hhP)
                {
                    hhV = hP;
                }
                else
                {
                    hhV = hhP;
                }

                if (lP < llV2)
                {
                    llV = lP;
                }
                else
                {
                    llV = llV2;
                }

                if (r == 1)      //  第二天
                {
                    //  强制第二天按前一天为多空趋势来判断，前一天空头趋势
                    if (lP <= preSarV)
                    {
                        // Price reaching the previous SAR flips to a falling phase: af resets to
                        // STEP, HH and LL restart at today's bar, and the SAR starts from HH
                        // (including today's high) toward today's low, then is raised to at least
                        // today's and yesterday's highs. With HH 10, low 9, STEP 2: 10 + 0.02 × (9
                        // − 10) = 9.98, raised to 10.2 if today's high is 10.2.
                        double hV2 = hhV;
                        hhV = hP;
                        llV = lP;
                        af = IndParams[1].ParamValue;
                        sarV = hV2 + af / 100 * (llV - hV2);
                        if (sarV < hP)
                        {
                            sarV = hP;
                        }
                        if (sarV < hP2)
                        {
                            sarV = hP2;
                        }
                    }
                    else
                    {
                        // Otherwise the rise continues from the previous SAR. af grows by STEP
                        // only on a new highest high while the previous af is below MAXP, and is
                        // capped at MAXP: with STEP 2 and MAXP 20, a previous af of 19 gives 21,
                        // cut to 20.
                        double lV2 = preSarV;
                        if (hhV > hhP && v2 < IndParams[2].ParamValue)
                        {
                            if (v2 + IndParams[1].ParamValue > IndParams[2].ParamValue)
                            {
                                af = IndParams[2].ParamValue;
                            }
                            else
                            {
                                af = v2 + IndParams[1].ParamValue;
                            }
                        }
                        else
                        {
                            af = v2;
                        }
                        // The SAR closes the gap to HH by af percent and may not rise above
                        // today's or yesterday's low.
                        sarV = lV2 + af / 100 * (hhV - lV2);

                        if (sarV > lP)
                        {
                            sarV = lP;
                        }

                        if (sarV > lP2)
                        {
                            sarV = lP2;
                        }

                    }
                }
                else
                {
                    // From the third bar on, a high at or above the previous SAR after a falling
                    // bar resets af to STEP. The SAR then restarts from the lowest low and is
                    // capped at today's and yesterday's lows.
                    if (hP >= preSarV && preSarV > lP2)        //  今天是多头
                    {
                        // lV2 holds LL before HH and LL are reset to today's bar; with LL 8,
                        // today's high 10 and STEP 2 the SAR is 8 + 0.02 × (10 − 8) = 8.04 before
                        // the caps.
                        double lV2 = llV;
                        hhV = hP;
                        llV = lP;
                        af = IndParams[1].ParamValue;
                        sarV = lV2 + af / 100 * (hhV - lV2);
                        if (sarV > lP)
                        {
                            sarV = lP;
                        }

                        if (sarV > lP2)
                        {
                            sarV = lP2;
                        }
                    }
                    else if (hP >= preSarV)
                    {
                        // A rising phase that continues: af grows by STEP on a new highest high,
                        // capped at MAXP.
                        double lV2 = preSarV;
                        if (hhV > hhP && v2 < IndParams[2].ParamValue)
                        {
                            if (v2 + IndParams[1].ParamValue > IndParams[2].ParamValue)
                            {
                                af = IndParams[2].ParamValue;
                            }
                            else
                            {
                                af = v2 + IndParams[1].ParamValue;
                            }
                        }
                        else
                        {
                            af = v2;
                        }
                        // Same step as on row 1: the SAR moves af percent of the way to HH;
                        // previous SAR 9, HH 11, af 4 gives 9 + 0.04 × 2 = 9.08 before the caps.
                        sarV = lV2 + af / 100 * (hhV - lV2);

                        if (sarV > lP)
                        {
                            sarV = lP;
                        }

                        if (sarV > lP2)
                        {
                            sarV = lP2;
                        }
                    }
                    else      //  今天是空头
                    {
                        // Falling phase, also reached when the previous bar was rising but today's
                        // high is below its SAR; the floors below then lift the SAR to at least
                        // today's and yesterday's highs. af grows by STEP, capped at MAXP, only
                        // when today's low is below the previous LL.
                        double lV2 = preSarV;

                        if (lP < llV2 && v2 < IndParams[2].ParamValue)
                        {
                            if (v2 + IndParams[1].ParamValue > IndParams[2].ParamValue)
                            {
                                af = IndParams[2].ParamValue;
                            }
                            else
                            {
                                af = v2 + IndParams[1].ParamValue;
                            }
                        }
                        else
                        {
                            af = v2;
                        }
                        // The SAR moves af percent toward today's low: previous SAR 12, low 10, af
                        // 4 gives 12 − 0.08 = 11.92, raised to 12.1 if today's high is 12.1.
                        sarV = lV2 + af / 100 * (lP - lV2);

                        if (sarV < hP)
                        {
                            sarV = hP;
                        }

                        if (sarV < hP2)
                        {
                            sarV = hP2;
                        }
                    }
                }
            }

            // Set writes these by position: af, HH and LL to the hidden columns and the SAR to the
            // mark.
            double[] rs = new double[4];
            rs[0] = af;
            rs[1] = hhV;
            rs[2] = llV;
            rs[3] = sarV;
            return rs;
        }

        /// <summary>
        /// 从图表移除技术指标产生的字段和Series
        /// </summary>
        public override void Remove()
        {
            CgInstance.DeleteSeries(this.SmsSAR);

            CgInstance.DataSource.Columns.Remove(AfField);
            CgInstance.DataSource.Columns.Remove(HhField);
            CgInstance.DataSource.Columns.Remove(LlField);
        }

        /// <summary>
        /// 设置每一行的Series值
        /// </summary>
        /// <param name="r"></param>
        public override bool Set(int r, string target)
        {
            // Runs for a null target or one of the three source columns; returns false on a null
            // source cell or any exception.
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string s in this.SourceDic.Values)
                {
                    if (s == target || target == null)
                    {
                        foreach (string s2 in this.SourceDic.Values)
                        {
                            if (dr[s2] is DBNull)
                            {
                                return false;
                            }
                        }

                        DateTime dt = CommonMethod.GetDateTimeByTimeKey(dr[CgInstance.XScaleField].ToString());
                        double[] vls = this.Get(r);

                        CgInstance.SetValue(this.afField, vls[0], r);
                        CgInstance.SetValue(this.hhField, vls[1], r);
                        CgInstance.SetValue(this.llField, vls[2], r);
                        // The mark's label is the series name, a colon and the SAR in default
                        // double formatting.
                        CgInstance.SetMarkValue(this.SmsSAR.Name, vls[3], MarkType.Cycle, this.SmsSAR.Name + ":" + vls[3].ToString(), r);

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

        public override bool Contains(object obj)
        {
            if (obj == this.smsSAR)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> bsl = new List<BaseSeries>();
            bsl.Add(this.SmsSAR);
            return bsl;
        }
    }

}
