/*
 * Computes an oscillator for each row: the close minus its N-period moving average, plus an
 * M-period moving average of that difference. SetParam binds the close column, stores N and M,
 * creates the two chart lines and adds the CloseMA column to the shared DataSource. Get and Set
 * must only run after that, because they read the line names and that column. Set writes Get's
 * three values back into the DataSource row by row, and Remove deletes the lines and the extra
 * column.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Data;

namespace DonetStock
{
    public class IndicatorOscillator : BaseIndicator
    {
        public IndicatorOscillator()
        {
            IndType = IndicatorType.OSC;
            IndName = "OSC";
            IndZhName = "摆动量";
            IndParams.Add(new IndicatorParam(0, "N", 10));
            IndParams.Add(new IndicatorParam(1, "M", 6));
            SourceDic["Close"] = "";
            fields = new string[] { "OSC", "MAOSC" };
        }

        /// <summary>
        /// The fields parameter hides the member set in the constructor; fields[0] names the OSC
        /// line and fields[1] the MAOSC line. Only the OSC line gets explicit styling here.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            SourceDic["Close"] = source[0];

            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];

            TlsOsc = CgInstance.AddLine(fields[0], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, DashStyle.Solid);

            TlsMaOsc = CgInstance.AddLine(fields[1], panelID);

            CgInstance.DataSource.Columns.Add(CloseMA);
        }

        private LineSeries tlsOsc;
        public LineSeries TlsOsc
        {
            get { return tlsOsc; }
            set { tlsOsc = value; }
        }

        private LineSeries tlsMaOsc;
        public LineSeries TlsMaOsc
        {
            get { return tlsMaOsc; }
            set { tlsMaOsc = value; }
        }

        /// <summary>
        /// Column name built from a fixed prefix and CommonMethod.GetGuid. SetParam adds this
        /// column to the DataSource, Get passes it to the averaging helper and Remove deletes it,
        /// so all three rely on this one value.
        /// </summary>
        private string closeMA = "OSC.CloseMA" + CommonMethod.GetGuid();
        public string CloseMA
        {
            get { return closeMA; }
            set { closeMA = value; }
        }

        public override double[] Get(int r)
        {
            double theClose = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double clsMA = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[0].ParamValue, closeMA, SourceDic["Close"], theClose, CgInstance.DataSource);
            // Example: a close of 12.5 with an N-period average of 12 gives 0.5. That value is
            // then averaged over M rows through the OSC and MAOSC line columns.
            double osc = theClose - clsMA;
            double oscMa = CommonMethod.CalcuteMovingAvg(r, (int)IndParams[1].ParamValue, tlsMaOsc.Name, tlsOsc.Name, osc, CgInstance.DataSource);
            // Set relies on this order (clsMA, osc, oscMa) when it writes the three columns.
            double[] theResult = new double[] { clsMA, osc, oscMa };
            return theResult;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsOsc);
            CgInstance.DeleteSeries(TlsMaOsc);
            CgInstance.DataSource.Columns.Remove(CloseMA);
        }

        public override bool Set(int r, string target)
        {
            try
            {
                DataRow curRow = CgInstance.DataSource.Rows[r];
                foreach (string rowField in this.SourceDic.Values)
                {
                    // A null target forces a recompute; otherwise only a change to the close
                    // source column does. A missing source value leaves the row unchanged and
                    // returns false, and any exception, such as a bad row index or an
                    // unconvertible value, is also reported as false.
                    if (rowField == target || target == null)
                    {
                        foreach (string field in this.SourceDic.Values)
                        {
                            if (curRow[field] is System.DBNull)
                                return false;
                        }
                        double[] vList = this.Get(r);
                        CgInstance.SetValue(this.CloseMA, vList[0], r);
                        CgInstance.SetValue(this.TlsOsc.Name, vList[1], r);
                        CgInstance.SetValue(this.TlsMaOsc.Name, vList[2], r);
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
            if (obj == this.tlsOsc || obj == this.tlsMaOsc)
                return true;
            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> theSeriesList = new List<BaseSeries>();
            theSeriesList.Add(this.tlsOsc);
            theSeriesList.Add(this.tlsMaOsc);
            return theSeriesList;
        }
    }
}
