/*
 * Computes on-balance volume as a running total. Each row adds its volume when the close rises
 * above the previous close and subtracts it when the close falls; an equal close leaves the total
 * unchanged. The total is kept only in the OBV line's own column, and Get reads row r-1's total
 * back from it. Rows therefore have to be Set in ascending order, or the read hits an empty cell
 * and Set fails. SetParam binds the close and volume columns and creates the line; no hidden
 * columns are added.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;

namespace DonetStock
{
    /// <summary>
    /// 平衡交易量指标
    /// </summary>
    public class IndicatorOnBalanceVolume:BaseIndicator
    {
        private LineSeries tlsObv;
        public IndicatorOnBalanceVolume()
        {
            IndType = IndicatorType.OBV;
            IndName = "OBV";
            IndZhName = "平衡交易量";

            SourceDic["Close"] = "";
            SourceDic["Volume"] = "";

            this.fields = new string[] { "OBV" };

        }
        public override void SetParam(string[] fields, string[] source, double[] periods, int panelID)
        {
            TlsObv = CgInstance.AddLine(fields[0], panelID);

            // source[0] is the close column and source[1] the volume column.
            SourceDic["Close"]=source[0];
            SourceDic["Volume"] = source[1];
        }
        
        public LineSeries TlsObv
        {
            set { tlsObv = value; }
            get { return tlsObv; }
        }
        public override double[] Get(int r)
        {
            
            // Row 0 starts from a total of zero.
            double Result=0d;
            double curClose = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Close"]]);
            double curVolume = Convert.ToDouble(CgInstance.DataSource.Rows[r][SourceDic["Volume"]]);
            
            // For row 0, the previous close stays 0, so any positive first close counts as a rise.
            // For example, close 10 with volume 500 gives OBV 500.
            double perClose = 0d;
            
            if(r>0)
            {
                perClose = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][SourceDic["Close"]]);
                // The previous total is read from the OBV series column. If that row was never
                // set, the DBNull makes Convert throw, and Set returns false.
                Result = Convert.ToDouble(CgInstance.DataSource.Rows[r - 1][tlsObv.Name]);
            }
            // A close exactly equal to the previous close falls through both tests and carries the
            // total forward.
            if (curClose > perClose)
                Result = Result + curVolume;
            else if(curClose<perClose)
                Result = Result - curVolume;
            return new double[] { Result };

        }
        public override void Remove()
        {
            CgInstance.DeleteSeries(TlsObv);
        }
        /// <summary>
        /// Set recomputes row r only if target is one of the close or volume column names, or null.
        /// It returns false on a DBNull source cell, on no match, or on any exception.
        /// </summary>
        public override bool Set(int r,string target)
        {
            try
            {
                DataRow dr=CgInstance.DataSource.Rows[r];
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
                        double result = Get(r)[0];
                        CgInstance.SetValue(TlsObv.Name,result,r);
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
            if (obj == tlsObv)
                return true;
            return false;
        }
        public override List<BaseSeries> GetSeriesList()
        {
            List<BaseSeries> Result = new List<BaseSeries>();
            Result.Add(tlsObv);
            return Result;
        }
    }
}
