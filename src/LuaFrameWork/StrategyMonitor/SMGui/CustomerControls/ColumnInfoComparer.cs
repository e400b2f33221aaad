/*
 * Comparer that sorts HeadName items in ascending order of ColumnIndex.
 */
using System;
using System.Collections.Generic;
using StrategyMonitor.SMGui.Common;


namespace StrategyMonitor.SMGui.CustomerControls
{
   public class ColumnInfoComparer:IComparer<HeadName>
    {
        public int Compare(HeadName x, HeadName y)
        {
            return x.ColumnIndex.CompareTo(y.ColumnIndex);
        }
    }
}
