/*
 * Computes a stop-and-reverse value as a row-by-row state machine and draws it as a circle mark
 * series. Each row's state lives in five GUID-named hidden columns: the SAR, the extreme point,
 * the acceleration factor, a counter of AF increments and a reversal type code. Get for row r
 * reads row r-1's state from those columns, so rows must be Set in ascending order starting at 0.
 * Codes 1 and 3 follow the highs and codes 2 and 4 follow the lows; 3 and 4 mark a freshly started
 * run. A reversal restarts the state from the close offset by M.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
namespace DonetStock
{
    public class IndicatorRogerIslandStopAndReveres : BaseIndicator
    {
        private MarkSeries msSar;
        /// <summary>
        /// The bare GUIDs serve as column names. SetParam creates the five columns and Remove drops
        /// them.
        /// </summary>
        private string epField = CommonMethod.GetGuid();
        private string afField = CommonMethod.GetGuid();
        private string qField = CommonMethod.GetGuid();
        private string sarField = CommonMethod.GetGuid();
        private string reveresField = CommonMethod.GetGuid();
        public IndicatorRogerIslandStopAndReveres()
        {
            IndType = IndicatorType.LJDSAR;
            IndName = "LJDSAR";
            IndZhName = "罗杰岛抛物线转向";

            // N sets the lookback window; the peak and valley helpers are called with N + 1.
            IndParams.Add(new IndicatorParam(0, "N", 5));
            // M is the distance from the close at which a freshly started run places its SAR.
            IndParams.Add(new IndicatorParam(1, "M", 1000));
            // AF is the starting acceleration factor and the base unit of each increase.
            IndParams.Add(new IndicatorParam(2, "AF", 0.02));
            // P multiplies each AF increase: a new extreme adds AF × P.
            IndParams.Add(new IndicatorParam(3, "P", 3));
            // Q caps how many AF increases a run can take.
            IndParams.Add(new IndicatorParam(4, "Q", 4));

            SourceDic["Open"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            SourceDic["Close"] = "";

            this.fields = new string[] { "LJDSAR" };

        }

        public MarkSeries MsSar
        {
            get { return msSar; }
            set { msSar = value; }
        }

        public string EpField
        {
            get { return epField; }
            set { epField = value; }
        }
        public string AfField
        {
            get { return afField; }
            set { afField = value; }
        }
        public string QField
        {
            get { return qField; }
            set { qField = value; }
        }
        public string SarField
        {
            get { return sarField; }
            set { sarField = value; }
        }
        public string ReveresField
        {
            get { return reveresField; }
            set { reveresField = value; }
        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(msSar);
            CgInstance.DataSource.Columns.Remove(epField);
            CgInstance.DataSource.Columns.Remove(afField);
            CgInstance.DataSource.Columns.Remove(reveresField);
            CgInstance.DataSource.Columns.Remove(qField);
            CgInstance.DataSource.Columns.Remove(sarField);

        }
        public override double[] Get(int r)
        {
            DataRow cur = CgInstance.DataSource.Rows[r];
            double curOpen = Convert.ToDouble(cur[SourceDic["Open"]]);
            double curClose = Convert.ToDouble(cur[SourceDic["Close"]]);

            int n = Convert.ToInt32(IndParams[0].ParamValue);
            double m = IndParams[1].ParamValue;
            double baseAf = IndParams[2].ParamValue;
            int afStepCount = Convert.ToInt32(IndParams[3].ParamValue);
            int afStop = Convert.ToInt32(IndParams[4].ParamValue);//当af运行这么多次后就算作罗杰岛了

            // The default of 3 is overwritten on every path that returns it.
            int reveresType = 3;
            // Row 0 has no previous state, so it seeds one. With open 10, close 12 and M = 1000,
            // the SAR is -988 with code 3, following the highs. A close below the open gives close
            // + M with code 4 instead.
            if (r == 0)
            {
                double initValue = 0d;
                if (curClose >= curOpen)
                {
                    initValue = curClose - m;
                    reveresType = 3;
                }
                else
                {
                    initValue = curClose + m;
                    reveresType = 4;
                }
                double curAf = IndParams[2].ParamValue;
                double curEp = initValue;
                int curQ =0;//进行了罗杰岛多久了
                return new double[] { initValue, curEp, curAf, curQ, reveresType };//0:现在的sar   //1：现在的ep   //2：现在的af   //3:罗杰岛进行了多久了   //4:转向类型
            }
            else
            {
                double curHigh = Convert.ToDouble(cur[SourceDic["High"]]);
                double curLow = Convert.ToDouble(cur[SourceDic["Low"]]);
                //根据前一根k线的指标来判断
                int lastP = Convert.ToInt32(CgInstance.DataSource.Rows[r - 1][qField]);
                double lastAf = Convert.ToDouble(CgInstance.DataSource.Rows[r-1][afField]);
                double lastEp = Convert.ToDouble(CgInstance.DataSource.Rows[r-1][epField]);
                double lastSar = Convert.ToDouble(CgInstance.DataSource.Rows[r-1][sarField]);
                int lastReveres = Convert.ToInt32(CgInstance.DataSource.Rows[r-1][reveresField]);

                if (lastReveres == 1 || lastReveres == 3)//是最高值
                {
                    // The new extreme point is the High peak from the helper over an N + 1 window,
                    // not the previous extreme point.
                    double curEpVal=CommonMethod.PeakValue(r,SourceDic["High"],n+1,0,CgInstance.DataSource);
                    double curAf = lastAf;
                    // AF grows only in an established up run (code 1), not on the row right after
                    // a start (code 3).
                    if(lastReveres==1) //如果是上升趋势
                    {
                        // Example: with AF 0.02, P 3 and a previous AF of 0.02, a new high gives
                        // 0.08. Once the counter reaches Q, AF stops changing.
                        if (curHigh > lastEp && lastP < afStop)//取得新的高点，af增加一次
                        {
                            lastP = lastP + 1;
                            curAf = lastAf + baseAf * afStepCount;
                        }
                    }
                    int curP = lastP;
                    // The SAR moves toward the previous extreme point by the AF fraction. With SAR
                    // 100, EP 110 and AF 0.08, the new SAR is 100.8.
                    double curSar = lastSar + curAf * (lastEp - lastSar);
                    // A reversal from the highs needs both the SAR at or above the close and a
                    // falling bar.
                    if (curSar>=curClose&&curClose<curOpen)
                    {
                        //如果转向
                        double initValue = 0d;
                        if (curClose >= curOpen)
                        {
                            initValue = curClose - m;
                            reveresType = 3;
                        }
                        else
                        {
                            initValue = curClose + m;
                            reveresType = 4;
                        }
                        double curAf2 = IndParams[2].ParamValue;
                        double curEp2 = initValue;
                        int curQ = 0;//进行了罗杰岛多久了
                        // Reversal results carry a sixth element: the SAR computed before
                        // reversing. Set draws that as the mark, while the state columns get the
                        // restarted value.
                        return new double[] { initValue, curEp2, curAf2, curQ, reveresType ,curSar};
                    }
                    else//不转向
                    {
                        reveresType = 1;
                        // The stored extreme point is the window peak, which the next row uses as
                        // lastEp.
                        return new double[] {curSar, curEpVal, curAf, curP, reveresType };
                    }
                }
                else if (lastReveres == 2 || lastReveres == 4)//是最低值
                {
                    // On the low side, the extreme point is the Low valley over the same N + 1
                    // window.
                    double curEp = CommonMethod.ValleyValue(r, SourceDic["Low"], n + 1, 0, CgInstance.DataSource);
                    double curAf = lastAf;
                    if (lastReveres == 2)
                    {
                        // The AF grows only in an established down run (code 2), by the same AF ×
                        // P step, under the same Q cap.
                        if (curLow < lastEp && lastP < afStop)//取得新的低点，af增加一次
                        {
                            lastP = lastP + 1;
                            curAf = lastAf + baseAf * afStepCount;
                        }
                    }
                    int curP = lastP;
                    double curSar = lastSar + curAf * (lastEp - lastSar);
                    // A reversal from the lows needs the SAR below the close and a rising bar. It
                    // restarts following the highs at close − M.
                    if (curSar < curClose && curClose >= curOpen)
                    {
                        //如果转向
                        double initValue = 0d;
                        if (curClose >= curOpen)
                        {
                            initValue = curClose - m;
                            reveresType = 3;
                        }
                        else
                        {
                            initValue = curClose + m;
                            reveresType = 4;
                        }
                        double curAf2 = IndParams[2].ParamValue;
                        double curEp2 = initValue;
                        int curQ = 0;//进行了罗杰岛多久了
                        return new double[] { initValue, curEp2, curAf2, curQ, reveresType ,curSar};
                    }
                    else//不转向
                    {
                        reveresType = 2;
                        return new double[] { curSar, curEp, curAf, curP, reveresType };
                    }

                }
                else//缺省情况
                {
                    // Any other stored code gives null. Set then throws on vals.Length inside its
                    // try and returns false.
                    return null;
                }
            }
        }
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string val in SourceDic.Values)
                {
                    if (val == target || target == null)
                    {
                        foreach (string val2 in SourceDic.Values)
                        {
                            if (dr[val2] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double[] vals = Get(r);
                        // A length of 6 identifies a reversal row, whose mark shows the
                        // pre-reversal SAR.
                        if (vals.Length == 6)
                        {
                            CgInstance.SetMarkValue(msSar.Name, vals[5], MarkType.Cycle, vals[4].ToString(), r);
                            CgInstance.SetValue(sarField, vals[0], r);
                        }
                        else
                        {
                            CgInstance.SetMarkValue(msSar.Name, vals[0], MarkType.Cycle, vals[4].ToString(), r);
                            CgInstance.SetValue(sarField, vals[0], r);
                        }

                        CgInstance.SetValue(epField, vals[1], r);
                        CgInstance.SetValue(afField, vals[2], r);
                        CgInstance.SetValue(qField, vals[3], r);
                        // The code is stored as a double, and the next row reads it back with
                        // Convert.ToInt32.
                        CgInstance.SetValue(reveresField, vals[4], r);
                        // Row 0's seeded value is only the close ± M, so its mark is hidden
                        // through the display field.
                        if (r == 0)
                        {
                            CgInstance.SetValue(msSar.MarkDisplayField, "Hide", r);
                        }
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
            if (obj == msSar)
                return true;
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> Result = new List<BaseSeries>();
            Result.Add(msSar);
            return Result;
        }
        /// <summary>
        /// The source order is open, high, low, close. The periods map one-to-one onto N, M, AF, P
        /// and Q.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int divID)
        {
            SourceDic["Open"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];
            SourceDic["Close"] = source[3];
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            IndParams[2].ParamValue = periods[2];
            IndParams[3].ParamValue = periods[3];
            IndParams[4].ParamValue = periods[4];
            CgInstance.DataSource.Columns.Add(afField);
            CgInstance.DataSource.Columns.Add(epField);
            CgInstance.DataSource.Columns.Add(reveresField);
            CgInstance.DataSource.Columns.Add(qField);
            CgInstance.DataSource.Columns.Add(sarField);
            // The mark series is created after the hidden columns and is styled as white circles
            // on the next line.
            msSar=CgInstance.AddMark(divID, fields[0], "SAR",0.01,2);
            CgInstance.SetMark(fields[0], MarkType.Cycle, Color.White);
        }

    }

}
