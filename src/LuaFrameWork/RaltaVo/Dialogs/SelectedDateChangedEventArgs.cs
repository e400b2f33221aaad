/*
 * Carries the date picked in a month calendar to SelectedDateChanged handlers, which get the
 * sender plus these args through the delegate below.
 */
using System;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// MonthCalendarControl中选中的日期发生改变引发的事件
    /// </summary>
    public class SelectedDateChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructor and exposed without a setter, so every handler reads the
        /// date the event was raised with.
        /// </summary>
        private System.DateTime pSelectedDate;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dateSelected">选中的日期</param>
        public SelectedDateChangedEventArgs(System.DateTime dateSelected)
        {
            pSelectedDate = dateSelected;
        }

        /// <summary>
        /// 选中的日期
        /// </summary>
        public System.DateTime SelectedDate
        {
            get
            {
                return pSelectedDate;
            }
        }
    }

    /// <summary>
    /// Handles MPK_Calendar's SelectedDateChanged.
    /// </summary>
    public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
}
