/*
 * Computes two smoothed lines, K and D, from a raw value taken over close, high and low columns.
 * SetParam creates both lines, stores N and M1 to M3, binds the close, high and low columns in
 * that order, and adds two helper columns for the raw value and the fast line. Get builds a chain
 * through CommonMethod.CalcuteSimpleMovingAvg with weight 1, where each stage passes its
 * predecessor's column and current value: raw to fast with M1, fast to K with M2, then K to D with
 * M3. Set stores all four values for a row, and Remove deletes the series and both helper columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace DonetStock
{
    //慢速随机指标
    public class IndicatorSlowStochasticOscillator : BaseIndicator
    {

        #region
        private LineSeries tlsK;
        private LineSeries tlsD;
        /// <summary>
        /// Helper column names suffixed with CommonMethod.GetGuid(). SetParam adds them and Remove
        /// drops them, so changing one in between leaves Remove looking for a column that was never
        /// added.
        /// </summary>
        private string rsvField = "SLOWKD.RsvField" + CommonMethod.GetGuid();
        private string fastkField = "SLOWKD.FastkField" + CommonMethod.GetGuid();

        /// <summary>
        /// Defaults are N = 9 for the raw value and 3 for each of the three smoothing stages.
        /// </summary>
        public IndicatorSlowStochasticOscillator()
        {
            IndType = IndicatorType.SLOWKD;
            IndName = "SLOWKD";
            IndZhName = "慢速随机指标";
            IndParams.Add(new IndicatorParam(0, "N", 9));
            IndParams.Add(new IndicatorParam(1, "M1", 3));
            IndParams.Add(new IndicatorParam(2, "M2", 3));
            IndParams.Add(new IndicatorParam(3, "M3", 3));
            SourceDic["Close"] = "";
            SourceDic["High"] = "";
            SourceDic["Low"] = "";
            this.fields = new string[] { "K", "D" };
        }
        #endregion
        /// <summary>
        /// source is read as close, high, low, and periods as N, M1, M2, M3; K is styled white and
        /// D yellow.
        /// </summary>
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsK = CgInstance.AddLine(fields[0], panelID);
            TlsD = CgInstance.AddLine(fields[1], panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            CgInstance.SetLine(fields[1], fields[1], Color.Yellow, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);
            IndParams[0].ParamValue = periods[0];
            IndParams[1].ParamValue = periods[1];
            IndParams[2].ParamValue = periods[2];
            IndParams[3].ParamValue = periods[3];
            SourceDic["Close"] = source[0];
            SourceDic["High"] = source[1];
            SourceDic["Low"] = source[2];
            CgInstance.DataSource.Columns.Add(RsvField);
            CgInstance.DataSource.Columns.Add(FastkField);

        }
        public LineSeries TlsK
        {
            get { return tlsK; }
            set { tlsK = value; }
        }

        public LineSeries TlsD
        {
            get { return tlsD; }
            set { tlsD = value; }
        }

        public string RsvField
        {
            get { return rsvField; }
            set { rsvField = value; }
        }

        public string FastkField
        {
            get { return fastkField; }
            set { fastkField = value; }
        }


        public override double[] Get(int r)
        {

            // The raw value uses window N over the three price columns named in SourceDic.
            double rsv = CommonMethod.CalculateRawStochasticValue(r, (int)IndParams[0].ParamValue, SourceDic["Close"], SourceDic["High"], SourceDic["Low"], CgInstance.DataSource);
            // Each stage names its own output column as target and the previous stage's column as
            // source. The order raw, fast, K, D must stay intact because each result is the input
            // value of the next stage.
            double fastk = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[1].ParamValue, 1, fastkField, rsvField, rsv, CgInstance.DataSource);
            double slowk = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[2].ParamValue, 1, TlsK.Name, fastkField, fastk, CgInstance.DataSource);
            double slowd = CommonMethod.CalcuteSimpleMovingAvg(r, (int)IndParams[3].ParamValue, 1, TlsD.Name, TlsK.Name, slowk, CgInstance.DataSource);
            // Order Set relies on: raw value, fast line, K, D.
            return new double[] { rsv, fastk, slowk, slowd };

        }
        public override void Remove()
        {
            //先删除生成的新列
            CgInstance.DeleteSeries(TlsK);
            CgInstance.DeleteSeries(TlsD);
            CgInstance.DataSource.Columns.Remove(RsvField);
            CgInstance.DataSource.Columns.Remove(FastkField);
        }


        /// <summary>
        /// Recomputes only for a null target or one of the three price columns. Any DBNull among
        /// close, high and low, or any exception, returns false.
        /// </summary>
        public override bool Set(int r, string target)
        {
            try
            {
                DataRow dr = CgInstance.DataSource.Rows[r];

                foreach (string src in SourceDic.Values)
                {
                    if (src == target || target == null)
                    {
                        foreach (string sour in SourceDic.Values)
                        {
                            if (dr[sour] is System.DBNull)
                            {
                                return false;
                            }
                        }
                        double[] v = Get(r);
                        CgInstance.SetValue(RsvField, v[0], r);
                        CgInstance.SetValue(FastkField, v[1], r);
                        CgInstance.SetValue(TlsK.Name, v[2], r);
                        CgInstance.SetValue(TlsD.Name, v[3], r);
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



        #region IIndicator 成员
        /// <summary>
        /// Matches by reference against K or D.
        /// </summary>
        public override bool Contains(object obj)
        {
            if (obj == TlsK || obj == TlsD)
            {
                return true;
            }
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> li = new List<BaseSeries>();
            li.Add(TlsK);
            li.Add(TlsD);
            return li;
        }
        #endregion
    }








}
