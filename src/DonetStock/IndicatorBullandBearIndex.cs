/*
 * Computes the bull-and-bear index for each row as the plain mean of four moving averages of the
 * close column, with periods 3, 6, 12 and 24 by default. SetParam must run first: it creates the
 * output line, binds the close column and adds one working column per period, named with a
 * per-instance GUID prefix so that several instances can share one table. Set checks the row's
 * inputs, calls Get, then writes the mean to the line and each average to its working column.
 * Remove drops both the line and those columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DonetStock
{
    public class IndicatorBullandBearIndex : BaseIndicator
    {

        private LineSeries tlsBbi;
        /// <summary>
        /// Generated once per instance; every working column name is this prefix plus a parameter
        /// name such as N1, so it must stay the same between SetParam and Remove.
        /// </summary>
        private string paramPreFix = CommonMethod.GetGuid();
        public IndicatorBullandBearIndex()
        {
            IndType = IndicatorType.BBI;
            IndName = "BBI";
            IndZhName = "多空指数";

            IndParams.Add(new IndicatorParam(0, "N1", 3));
            IndParams.Add(new IndicatorParam(1, "N2", 6));
            IndParams.Add(new IndicatorParam(2, "N3", 12));
            IndParams.Add(new IndicatorParam(3, "N4", 24));

            // Stays empty until SetParam binds the real close column name.
            SourceDic["Close"] = "";
            fields = new string[] { "BBI" };
        }

        public override void  SetParam(string[] fields, string[] source, double[] periods,int panelID)
        {
            TlsBbi = CgInstance.AddLine(fields[0],panelID);
            CgInstance.SetLine(fields[0], fields[0], Color.White, 1, 0.01, 2, System.Drawing.Drawing2D.DashStyle.Solid);

            SourceDic["Close"] = source[0];
            foreach (IndicatorParam ip in IndParams)
            {
                // Each column receives that period's average in Set, and its name is passed to the
                // moving-average helper in Get.
                CgInstance.DataSource.Columns.Add(paramPreFix + ip.ParamName);
            }
        }

        public LineSeries TlsBbi
        {
            get { return tlsBbi; }
            set { tlsBbi = value; }
        }

        public string ParamPreFix
        {
            get { return paramPreFix; }
            set { paramPreFix = value; }
        }


        public override double[] Get(int r)
        {
            double dResult = 0d;
            List<double> tempResult = new List<double>();
            double dClose = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);

            // Slot 0 holds the index and slots 1 to 4 hold each period's average in parameter
            // order, the layout Set reads back.
            double[] lReturn = new double[1 + IndParams.Count];
            for(int i=0; i<IndParams.Count; i++)
            {
                IndicatorParam ip = IndParams[i];
                int N = Convert.ToInt32(ip.ParamValue);
                string tableColumn = paramPreFix + ip.ParamName;
                
                double dMean = CommonMethod.CalcuteMovingAvg(r,N,tableColumn, SourceDic["Close"],dClose,CgInstance.DataSource);
                lReturn[i + 1] = dMean;
                tempResult.Add(dMean);
                dResult += dMean;
            }
            // Example: averages 10, 11, 12 and 13 sum to 46, and dividing by the 4 parameters
            // gives 11.5.
            dResult = dResult / IndParams.Count;

            lReturn[0] = dResult;
            return lReturn;
        }

        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsBbi);
            for (int i = 0; i < IndParams.Count; i++)
            {
                IndicatorParam ip = IndParams[i];
                CgInstance.DataSource.Columns.Remove(paramPreFix + ip.ParamName);
            }
        }

        public override bool Set(int r, string target)
        {
            try
            {
                System.Data.DataRow dr = CgInstance.DataSource.Rows[r];
                foreach (string source in SourceDic.Values)
                {
                    // A null target forces recomputation; otherwise only a change to the bound
                    // close column does.
                    if (source == target || target == null)
                    {
                        foreach (string columnName in SourceDic.Values)
                        {
                            // An empty source cell leaves the row unwritten and reports false.
                            if (dr[columnName] is System.DBNull) { return false; }
                        }
                        double[] result = Get(r);

                        CgInstance.SetValue(TlsBbi.Name, result[0], r);

                        for (int i = 0; i < IndParams.Count; i++)
                        {
                            IndicatorParam ip = IndParams[i];
                            CgInstance.SetValue(paramPreFix + ip.ParamName, result[i + 1], r);
                        }
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                // Exceptions from reading or converting the row also end as false instead of
                // propagating.
                return false;
            }
        }

        public override bool Contains(object obj)
        {
            // Reference comparison: only this instance's own line series matches.
            if (obj == tlsBbi)
            {
                return true;
            }
            return false;
        }

        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> result = new List<BaseSeries>();
            result.Add(tlsBbi);
            return result;
        }
	}
}
