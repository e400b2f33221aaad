/*
 * A Windows Forms dialog for marking trading days off, showing a four-month MonthCalendar beside
 * an MPK_Calendar whose selected dates are kept in step. Days off are loaded from the calendar
 * table one year at a time on the thread pool, gathered in m_BorderDateTime and shown as bolded
 * dates, while m_dt records which years are already loaded. When a year's stored row count differs
 * from its number of days, the user may have default rows rebuilt for it. Edits collect in
 * m_dtUpdateList as yyyyMMdd/flag pairs and are written on save by a worker thread. Worker results
 * return to the UI thread through BeginInvoke, and a busy indicator disables both calendars while
 * work runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using log4net;
using DataAccess.Data;
using LuaFrameWork;
using StrategyMonitor.SMGui.CustomerControls;

namespace RaltaVo.Dialogs
{
    public class CalendarManagerDialog : BaseDialog
    {
        protected readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// One marker row per fully loaded year, holding the first Date returned for that year, so
        /// GetCalendarDatabyMounth can skip years already read.
        /// </summary>
        private DataTable m_dt = new DataTable();
        private CalendarTableAccess m_dbAccess = new CalendarTableAccess();
        private int m_lastYear;
        /// <summary>
        /// Set while monthCalendar1_DateChanged pushes its selection into mpK_Calendar1, so the
        /// SelectedDateChanged this raises does not push it back.
        /// </summary>
        private bool m_Calendarflag;
        /// <summary>
        /// Date-only values of every day off read or marked so far; both calendars bold exactly
        /// these dates.
        /// </summary>
        private List<DateTime> m_BorderDateTime = new List<DateTime>();

        /// <summary>
        /// Pending edits with columns Date (yyyyMMdd) and DayOffFlag, holding at most one row per
        /// date, the latest choice.
        /// </summary>
        private DataTable m_dtUpdateList = new DataTable();

        /// <summary>
        /// Set by the last save when at least one update failed.
        /// </summary>
        private bool m_saveFailed;

        private IContainer components;
        private MonthCalendar monthCalendar1;
        private MPK_Calendar mpK_Calendar1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItemSetHiliday;
        private ToolStripMenuItem toolStripMenuItemSetWorkDay;
        private Panel panel1;
        private Panel panel2;
        private Button buttonCancel;
        private Button buttonOK;
        private LoadingCircle loadingCircle1;

        public CalendarManagerDialog()
        {
            InitializeComponent();
            CommonClass.SetFormIcon(this);
        }

        private void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Setting monthCalendar1 from mpK_Calendar1_SelectedDateChanged raises this event
            // again; the equal date ends that round trip here.
            if (mpK_Calendar1.SelectedDate == monthCalendar1.SelectionStart)
            {
                return;
            }
            m_Calendarflag = true;

            mpK_Calendar1.SelectedDate = monthCalendar1.SelectionStart;
            mpK_Calendar1.SelectedDateList.Clear();
            mpK_Calendar1.SelectedDateList.Add(monthCalendar1.SelectionStart);
            mpK_Calendar1.Hide();
            mpK_Calendar1.Show();
            // Loads the year of the new date, asking to create it if its rows are incomplete.
            CheckGetCalendarDate(monthCalendar1.SelectionStart);
            m_Calendarflag = false;
        }

        private void mpK_Calendar1_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e)
        {
            // Skips the echo of a change that monthCalendar1_DateChanged made itself.
            if (m_Calendarflag)
            {
                return;
            }
            monthCalendar1.SelectionStart = e.SelectedDate;
            monthCalendar1.SelectionEnd = e.SelectedDate;
            // Drops the time of day so Contains can match the date-only values in
            // m_BorderDateTime.
            DateTime tmp = new DateTime(e.SelectedDate.Year, e.SelectedDate.Month,e.SelectedDate.Day );
            // Weekends are always off and cannot be changed, so both context menu items are
            // hidden.
            if (
                tmp.DayOfWeek == DayOfWeek.Saturday ||
                tmp.DayOfWeek == DayOfWeek.Sunday)
                {
                    toolStripMenuItemSetHiliday.Visible=false;
                    toolStripMenuItemSetWorkDay.Visible = false;
                    
                    return;
                }
            
            // A bolded date is already a day off, so only "set as work day" is offered; any other
            // weekday offers only "set as holiday".
            if (m_BorderDateTime.Contains(tmp))
            {
                toolStripMenuItemSetHiliday.Visible = false;
                toolStripMenuItemSetWorkDay.Visible = true;            
            }
            else
            {
                toolStripMenuItemSetHiliday.Visible = true;
                toolStripMenuItemSetWorkDay.Visible = false;            
            }
            
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The Date column must exist before InitData, because GetCalendarDatabyMounth filters
            // m_dt on it.
            m_dt.Columns.Add("Date", typeof(string));
            SetStateBarCursorStyle();            
            InitData();
            mpK_Calendar1.SelectedDate = monthCalendar1.SelectionStart;
            monthCalendar1.MouseWheel += new MouseEventHandler(monthCalendar1_MouseWheel);
        }

        private void monthCalendar1_MouseWheel(object sender, MouseEventArgs e)
        {
            string cString = Convert.ToString(monthCalendar1.HitTest(this.PointToClient(Control.MousePosition)).HitArea);
            DateTime tmp = mpK_Calendar1.SelectedDate;
            // Wheeling up moves back four months and down moves ahead four, matching the four
            // months shown; only the year load is checked, the selection is not moved.
            if (e.Delta >0)
            {
                tmp = mpK_Calendar1.SelectedDate.AddMonths(-4);
            }
            else 
            {
                tmp = mpK_Calendar1.SelectedDate.AddMonths(4);
            }
            CheckGetCalendarDate(tmp);
        }

        private void CheckGetCalendarDate(DateTime tmp)
        {
            // Counts the year's stored rows synchronously on the UI thread on every call. For 2024
            // the count must be 366, for 2023 it must be 365.
            int dbCount = GetCalendarDataFromDB(tmp.Year);

            int dayCount = GetDaysOfMounth(tmp.Year);
            if (dbCount != dayCount)
            {
                if (MessageBox.Show(string.Format("{0}年的初始数据没有，要插入初始数据吗?", tmp.Year)
                    , CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo
                    , MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    SetStateBarCursorActive(false);
                    return;
                }
                // Rebuilds the year on a worker, which then reloads it through
                // GetCalendarDatabyMounth.
                SubThreadInsertDefautDataAndRefresh(tmp);
                
            }
            else
            {
                // The year is complete, so it is loaded or, if cached, only the busy indicator is
                // cleared.
                GetCalendarDatabyMounth(tmp);
            }
        }

        private void InitData()
        {
            m_lastYear = DateTime.Now.Year;
            DateTime tmp = DateTime.Now.AddMonths(3);
            DateTime date = DateTime.Now;
            // Starts the first load for the current year before the update list columns exist; the
            // worker does not touch m_dtUpdateList.
            GetCalendarDatabyMounth(date);
            // SetHiliday, SetWorkDay and SubTreadSave2DB read and write these two columns.
            m_dtUpdateList.Columns.Add("Date", typeof(string));
            m_dtUpdateList.Columns.Add("DayOffFlag", typeof(string));
        }

        private int GetCalendarDataFromDB(int year)
        {
            string strSql = string.Format(CalendarTableAccess.QUERY_CALEDAR_BYYEAR(), year);
            DataTable dt = m_dbAccess.GetDataByYear(CallBackClass.ClientSession, strSql);
            return dt.Rows.Count;
        }
        
        private void GetCalendarDatabyMounth(DateTime date)
        {
                       
            lock (m_dt)
            {
                // Matches marker rows whose Date starts with the year, e.g. "2024%".
                int localcount = m_dt.Select(string.Format("Date like '{0}%'", date.Year)).Length;
                log.InfoFormat("GetCalendarDatabyMounth:date {0} localcount:{1} localyearsCount:{2}"
                    ,date, localcount,m_dt.Rows.Count);
                // Exactly one marker means this year was read already, so no query runs.
                if (localcount == 1)
                {
                    SetStateBarCursorActive(false);                
                    return;
                }
            }
            SetStateBarCursorActive(true);                              
            // The busy indicator stays on until BindBoldedDates clears it on the UI thread.
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubThreadGetDate),date);
        
        }

        private void SubThreadGetDate(object obj)
        {
            // Holding the m_dt lock for the whole load lets only one year load run at a time and
            // keeps the cache check in GetCalendarDatabyMounth from reading m_dt mid-update.
            lock (m_dt)
            {
                
                DateTime date = DateTime.Parse(obj.ToString());
                int year = date.Year;
                
                log.InfoFormat("正在取得{0}年的数据...",year);
                int daycount = GetDaysOfMounth(year);
                string queryString = string.Format(CalendarTableAccess.QUERY_CALEDAR_BYYEAR(), year);
                DataTable dt = m_dbAccess.GetDataByYear(CallBackClass.ClientSession, queryString);

                log.InfoFormat("dt.Rows.Count:{0} daycount:{1}", dt.Rows.Count,daycount);
                // An incomplete year is rebuilt with InsertDefautData and queried again.
                if (dt.Rows.Count != daycount)
                {
                    InsertDefautData(year);
                    queryString = string.Format(CalendarTableAccess.QUERY_CALEDAR_BYYEAR(), year);
                    dt = m_dbAccess.GetDataByYear(CallBackClass.ClientSession, queryString);
                }

                // The year is marked loaded only when its row count now matches; otherwise the
                // next navigation reads it again.
                if (dt.Rows.Count == daycount)
                {
                    m_dt.Rows.Add(new object[] { dt.Rows[0]["Date"] });              
                }

                DataTable dtSeperate = null;

                // The four visible months can cross a year boundary, so the next year is also read
                // from October and the previous year up to March; e.g. November 2024 also reads
                // 2025, February 2024 also reads 2023.
                if (date.Month >= 10)
                {
                    queryString = string.Format(CalendarTableAccess.QUERY_CALEDAR_BYYEAR(), year + 1);
                    dtSeperate = m_dbAccess.GetDataByYear(CallBackClass.ClientSession, queryString);
                }
                else if (date.Month <= 3)
                {
                    queryString = string.Format(CalendarTableAccess.QUERY_CALEDAR_BYYEAR(), year - 1);
                    dtSeperate = m_dbAccess.GetDataByYear(CallBackClass.ClientSession, queryString);
                }
      

                if (dtSeperate != null)
                {
                    foreach (DataRow row in dtSeperate.Rows)
                    {
                        dt.Rows.Add(row.ItemArray);
                    }
                }
                

                DataView dv = dt.DefaultView;
                // Only rows flagged as days off are turned into bolded dates.
                dv.RowFilter = "DayOffFlag='1'";                

                string stmp = "";                
                lock (dv)
                {
                if (dv.Count > 0)
                {
                        for (int i = 0; i < dv.Count; i++)
                        {
                             stmp = dv[i]["Date"].ToString().Trim();

                            // Dates are expected as yyyyMMdd; the first value of another length
                            // shows a message and stops reading the remaining rows.
                            if (stmp.Length != 8)
                            {
                                MessageBox.Show(string.Format("{0}日期格式不正确！", stmp), CommonClass.DtsMsgTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Asterisk);
                                break; 
                            }
                            
                            // "20240501" splits into year 2024, month 05, day 01.
                            DateTime tmpdate = new DateTime(int.Parse(stmp.Substring(0, 4)), int.Parse(stmp.Substring(4, 2)), int.Parse(stmp.Substring(6, 2)));
                            if (!m_BorderDateTime.Contains(tmpdate))
                            {
                               m_BorderDateTime.Add(tmpdate);
                            }
                        }
                        
                    
                }

                }
                
                // Bolding is done on the UI thread; if the form was closed meanwhile, it is
                // skipped.
                if (!this.IsDisposed && this.IsHandleCreated)
                {
                    this.BeginInvoke(new RefershUIHandler(BindBoldedDates), date);                
                }
              
            }

        }

        private int GetYearDaysCount(int startyear, int startmounth, int endyear, int endmounth)
        {
            DateTime start = new DateTime(startyear, startmounth, 1);
            DateTime end = new DateTime(endyear, endmounth, 1);
            TimeSpan span = new TimeSpan(end.Ticks - start.Ticks);
            double dDays = span.TotalDays;
            return (int)dDays;

        }

        /// <summary>
        /// Returns the number of days in the year from the span between its January 1 and the next
        /// one: 366 for 2024, 365 for 2023.
        /// </summary>
        private int GetDaysOfMounth(int year)
        {
            DateTime startYear = new DateTime(year, 1, 1);
            DateTime endYear = new DateTime(year + 1, 1, 1);
            TimeSpan span = new TimeSpan(endYear.Ticks - startYear.Ticks);
            double dDays = span.TotalDays;
            return (int)dDays;
            
        }

        /// <summary>
        /// Runs inside SubThreadGetDate's lock and replaces all rows of the year with one row per
        /// day.
        /// </summary>
        private void InsertDefautData(int year)
        {   
            log.InfoFormat("正在初始化{0}年的数据...",year);
            // All rows of the year are deleted first; if the delete fails, nothing is inserted and
            // the failure is only logged.
            string sql = string.Format(CalendarTableAccess.DELETE_CALEDAR_BYYEAR(), year);
            bool success = m_dbAccess.ModifyTableSyncDBLib(
                CallBackClass.ClientSession,
                sql, "3");
            log.InfoFormat("delete {0} year calendar data result :{1}", year, success);
            if (success)
            {
                int daysOfmouth = 0;

                DayOfWeek dayweek;
                int dayOff = 0;   
                for (int mouth = 1; mouth <= 12; mouth++)
                {
                    daysOfmouth = DateTime.DaysInMonth(year, mouth);
                    for (int date = 1; date <= daysOfmouth; date++)
                    {
                        dayweek = new DateTime(year, mouth, date).DayOfWeek;
                        // Weekends plus January 1, May 1 and October 1 are flagged as days off;
                        // every other day gets 0.
                        if (dayweek == DayOfWeek.Saturday ||
                            dayweek == DayOfWeek.Sunday||
                            (mouth == 1&&date==1 )||
                            (mouth == 5 && date == 1 ) ||
                            (mouth == 10 && date == 1)
                            )
                        {
                            dayOff = 1;
                        }
                        else
                        {
                            dayOff = 0;
                        }
                        // Month and day are padded to two digits, so 2024, 5, 1 gives "20240501".
                        string Date = string.Concat(year, mouth.ToString().PadLeft(2, '0'), date.ToString().PadLeft(2, '0'));
                        sql = string.Format(CalendarTableAccess.INSERT(), Date, dayOff, 0);
                        success = m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,sql, "1");
                    }
                }
             log.InfoFormat("{0}年的数据初始化完成...", year);   
            }
            else
            {
                log.InfoFormat("删除{0}年的数据失败...", year);   
            }
            
                    
        
        }

        /// <summary>
        /// The indicator is switched on here and is cleared by the load that
        /// InsertDefautDataAndRefresh starts when it finishes.
        /// </summary>
        private void SubThreadInsertDefautDataAndRefresh(DateTime datetmp)
        {
            SetStateBarCursorActive(true);
            ThreadPool.QueueUserWorkItem(new WaitCallback(InsertDefautDataAndRefresh),datetmp );
        }
        /// <summary>
        /// Same delete and insert as InsertDefautData, but only weekends are flagged, so January 1,
        /// 2024, a Monday, is stored as 0 here.
        /// </summary>
        private void InsertDefautDataAndRefresh(object obj)
        {
            DateTime datetmp = DateTime.Parse(obj.ToString());
            int year = datetmp.Year;
            log.InfoFormat("正在初始化{0}年的数据...",year);
            string sql = string.Format(CalendarTableAccess.DELETE_CALEDAR_BYYEAR(), year);
            bool success = m_dbAccess.ModifyTableSyncDBLib(
                CallBackClass.ClientSession,
                sql, "3");

            log.InfoFormat("delete {0} year calendar data result :{1}", year, success);
            if (success)
            {
                int daysOfmouth = 0;

                DayOfWeek dayweek;
                int dayOff = 0;   
                for (int mouth = 1; mouth <= 12; mouth++)
                {
                    daysOfmouth = DateTime.DaysInMonth(year, mouth);
                    for (int date = 1; date <= daysOfmouth; date++)
                    {
                        dayweek = new DateTime(year, mouth, date).DayOfWeek;
                        if (dayweek == DayOfWeek.Saturday ||
                            dayweek == DayOfWeek.Sunday)
                        {
                            dayOff = 1;
                        }
                        else
                        {
                            dayOff = 0;
                        }
                        string Date = string.Concat(year, mouth.ToString().PadLeft(2, '0'), date.ToString().PadLeft(2, '0'));
                        sql = string.Format(CalendarTableAccess.INSERT(), Date, dayOff, 0);
                        success = m_dbAccess.ModifyTableSyncDBLib(CallBackClass.ClientSession,sql, "1");
                    }
                }
            }
            
            // The reload is requested even when the delete failed, and runs on the UI thread
            // because GetCalendarDatabyMounth touches controls.
            if (!this.IsDisposed && this.IsHandleCreated)
            {
                this.BeginInvoke(new RefershUIHandler(GetCalendarDatabyMounth), datetmp);
            }
            
        }

        private void toolStripMenuItemSetHiliday_Click(object sender, EventArgs e)
        {
            foreach (DateTime item in mpK_Calendar1.SelectedDateList)
                {
                    SetHiliday(item);
                }
        }

        /// <summary>
        /// Marks a run of consecutive days starting at the selected date; weekends in it are
        /// skipped by SetHiliday, so seven days from a Monday mark five.
        /// </summary>
        private void toolStripMenuItemSetSamHiliday_Click(object sender, EventArgs e)
        {
            SetCaledarHilidaysDialog setDailog = new SetCaledarHilidaysDialog();
            if (setDailog.ShowDialog()== DialogResult.OK)
            {
                int hilidaysCount = setDailog.Days;
                DateTime beginDate =  mpK_Calendar1.SelectedDate;
                for (int i = 0; i < hilidaysCount; i++)
                {
                    SetHiliday(beginDate.AddDays(i));
                }
            }
            
        }

        /// <summary>
        /// Queues the date as a day off, flag 1, and bolds it at once; nothing is written until a
        /// save.
        /// </summary>
        private void SetHiliday(DateTime datetime)
        {
            DayOfWeek tmp = datetime.DayOfWeek;
            if (
                tmp == DayOfWeek.Saturday ||
                tmp == DayOfWeek.Sunday)
            {
                return;
            }

            string stmp = datetime.ToString("yyyyMMdd");
            DateTime date = new DateTime(datetime.Year, datetime.Month, datetime.Day);
            // A row already queued for the date is replaced, so the last choice for a date wins.
            DataRow[] rows = m_dtUpdateList.Select(string.Format("Date ='{0}'", stmp));
            if (rows.Length > 0)
            {
                m_dtUpdateList.Rows.Remove(rows[0]);
            }
            m_dtUpdateList.Rows.Add(new object[] { stmp, 1 });
            // Bolding is refreshed only when the date was not already a day off.
            if (!m_BorderDateTime.Contains(date))
            {
                m_BorderDateTime.Add(date);
                BindBoldedDates(date);  
            }
        }
        
        private void toolStripMenuItemSetWorkDay_Click(object sender, EventArgs e)
        {
            foreach (DateTime item in mpK_Calendar1.SelectedDateList)
            {
                SetWorkDay(item);
            }
        }

        /// <summary>
        /// Queues the date as a working day, flag 0, and removes its bolding; weekends are ignored
        /// as in SetHiliday.
        /// </summary>
        private void SetWorkDay(DateTime workDay)
        {
            DayOfWeek tmp = workDay.DayOfWeek;
            if (
                tmp == DayOfWeek.Saturday ||
                tmp == DayOfWeek.Sunday)
            {
                return;
            }

            string stmp = workDay.ToString("yyyyMMdd");
            DateTime date = new DateTime(workDay.Year, workDay.Month, workDay.Day);
            DataRow[] rows = m_dtUpdateList.Select(string.Format("Date ='{0}'", stmp));
            if (rows.Length > 0)
            {
                m_dtUpdateList.Rows.Remove(rows[0]);
            }
            m_dtUpdateList.Rows.Add(new object[] { stmp, 0 });
           
            

            // Only a date that was bolded needs its bolding removed and the calendars refreshed.
            if (m_BorderDateTime.Contains(date))
            {
                m_BorderDateTime.Remove(date);
                BindBoldedDates(date);        
            }
 
        }

        /// <summary>
        /// Gives both calendars a new array of the days off and ends the busy state, which makes it
        /// the last step of every load; the date only goes to the log.
        /// </summary>
        private void BindBoldedDates(DateTime date)
        {
            monthCalendar1.BoldedDates = m_BorderDateTime.ToArray();
            mpK_Calendar1.BoldedDates = m_BorderDateTime.ToArray();
            log.InfoFormat("BindBoldedDates {0}", date); 
            SetStateBarCursorActive(false);

        }

        /// <summary>
        /// Lets worker threads pass a DateTime to BeginInvoke.
        /// </summary>
        private delegate void RefershUIHandler(DateTime date);


        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Offers to save only when edits are pending.
            if (m_dtUpdateList.Rows.Count > 0)
            {
                if ( MessageBox.Show("要保存当前的修改吗?", CommonClass.DtsMsgTitle, MessageBoxButtons.YesNo
                , MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    Save2DB();
                }
            }
            // The form closes without waiting for the save worker, so its result message is not
            // shown once the form is disposed.
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Save2DB();
        }
        private void Save2DB()
        {
            // With nothing queued, a message is shown and no worker starts.
            if (m_dtUpdateList.Rows.Count == 0)
            {
                MessageBox.Show("请选择要保存的交易假日！");
                return;
            }
            // Both buttons stay disabled until ShowSaveResult runs, so a second save cannot start
            // over the same list.
            buttonOK.Enabled = false;
            buttonCancel.Enabled = false;
            ThreadPool.QueueUserWorkItem(new WaitCallback(SubTreadSave2DB));
        }

        /// <summary>
        /// Each row is written on its own; rows whose update fails are put back into the list so
        /// they can be saved again.
        /// </summary>
        private void SubTreadSave2DB(object obj)
        {
            string sql = "";
            bool success;
            List<object[]> failedRows = new List<object[]>();

            foreach (DataRow row in m_dtUpdateList.Rows)
            {
                sql = string.Format(CalendarTableAccess.UPDATE_CALEDAR_DAYOFFFLAG(), row["DayOffFlag"], row["Date"]);
                success = m_dbAccess.ModifyTableSyncDBLib(
                    CallBackClass.ClientSession,
                    sql, "2");
                log.InfoFormat("update CalendarTable date:{0},flag:{1} result:{2}",
                    row["Date"], row["DayOffFlag"], success);
                if (!success)
                {
                    failedRows.Add(row.ItemArray);
                }

            }
             // The list is cleared only after the loop, because changing the rows while
             // enumerating them would throw.
             m_dtUpdateList.Rows.Clear(); 
             foreach (object[] failed in failedRows)
             {
                 m_dtUpdateList.Rows.Add(failed);
             }
             // Written on the worker before BeginInvoke and read by ShowSaveResult on the UI
             // thread.
             m_saveFailed = failedRows.Count > 0;
             if (!this.IsDisposed && this.IsHandleCreated)
             {
                 this.BeginInvoke(new VoidHandler(ShowSaveResult));
             }
        }

        private delegate void VoidHandler();

        /// <summary>
        /// Reports the outcome of the last save and enables both buttons again.
        /// </summary>
        private void ShowSaveResult()
        {            
            if (m_saveFailed)
            {
                MessageBox.Show("保存节假日数据失败！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MessageBox.Show("保存节假日数据完成！", CommonClass.DtsMsgTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            buttonOK.Enabled = true;
            buttonCancel.Enabled = true;
        
        }

        private void monthCalendar1_MouseDown(object sender, MouseEventArgs e)
        {
            string cString = Convert.ToString(monthCalendar1.HitTest(this.PointToClient(Control.MousePosition)).HitArea);            
            DateTime tmp = mpK_Calendar1.SelectedDate;
            log.InfoFormat("monthCalendar1_MouseDown:{0} ,mpK_Calendar1.SelectedDate:{1}",cString, mpK_Calendar1.SelectedDate); 
            // Hit areas are compared by their enum names; the previous-month button loads four
            // months back, the next-month button and the title load four months ahead.
            if (cString == "PrevMonthButton" || cString == "NextMonthButton" || cString == "TitleBackground" )
            {  
                if (cString == "PrevMonthButton")
                {              
                    tmp = mpK_Calendar1.SelectedDate.AddMonths(-4);
                }
                else if (cString == "NextMonthButton" || cString == "TitleBackground")
                {
                    tmp = mpK_Calendar1.SelectedDate.AddMonths(4);
                }
                CheckGetCalendarDate(tmp);
            }         
        }

        private void monthCalendar1_KeyDown(object sender, KeyEventArgs e)
        {
            // A bare Shift or Control press does nothing.
            if (e.Modifiers == Keys.Shift || e.Modifiers == Keys.Control)
                return;
          
            // The busy state is set here; CheckGetCalendarDate clears it when the insert is declined,
            // and if the year is already cached, GetCalendarDatabyMounth clears it.
            SetStateBarCursorActive(true);          
            DateTime date= monthCalendar1.SelectionStart;                 
            // Up and Down load four months back or ahead; any other key checks the year of the
            // current selection.
            if (e.KeyCode == Keys.Up)
            {
                date = mpK_Calendar1.SelectedDate.AddMonths(-4);
            }
            else if (e.KeyCode == Keys.Down)
            {
                date = mpK_Calendar1.SelectedDate.AddMonths(4);
            }
            
           
            CheckGetCalendarDate(date);
        }

        /// <summary>
        /// Sets the indicator's shape and speed, replacing the values from InitializeComponent, and
        /// keeps it hidden until a load starts.
        /// </summary>
        private void SetStateBarCursorStyle()
        {
            loadingCircle1.NumberSpoke = 36;
            loadingCircle1.SpokeThickness = 4;
            loadingCircle1.InnerCircleRadius = 8;
            loadingCircle1.OuterCircleRadius = 9;
            loadingCircle1.RotationSpeed = 20;
            loadingCircle1.Visible = false; 
        }

        /// <summary>
        /// While busy, both calendars are disabled so no new navigation or edit starts before the
        /// current work ends.
        /// </summary>
        private void SetStateBarCursorActive(bool isActive)
        {
            loadingCircle1.Visible = isActive;  
            loadingCircle1.Active = isActive;
            monthCalendar1.Enabled = !isActive;
            mpK_Calendar1.Enabled = !isActive;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls; monthCalendar1 shows four months stacked in one column, which
        /// matches the four-month steps used when navigating, and mpK_Calendar1 carries the context
        /// menu used to set days off or working days.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.monthCalendar1 = new MonthCalendar();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripMenuItemSetHiliday = new ToolStripMenuItem();
            this.toolStripMenuItemSetWorkDay = new ToolStripMenuItem();
            this.panel1 = new Panel();
            this.loadingCircle1 = new LoadingCircle();
            this.buttonCancel = new Button();
            this.buttonOK = new Button();
            this.panel2 = new Panel();
            this.mpK_Calendar1 = new MPK_Calendar();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // monthCalendar1
            // 
            this.monthCalendar1.CalendarDimensions = new Size(1, 4);
            this.monthCalendar1.Location = new Point(9, 8);
            this.monthCalendar1.Name = "monthCalendar1";
            this.monthCalendar1.ShowToday = false;
            this.monthCalendar1.TabIndex = 2;
            this.monthCalendar1.MouseDown += new MouseEventHandler(this.monthCalendar1_MouseDown);
            this.monthCalendar1.DateChanged += new DateRangeEventHandler(this.monthCalendar1_DateChanged);
            this.monthCalendar1.KeyDown += new KeyEventHandler(this.monthCalendar1_KeyDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemSetHiliday,
                this.toolStripMenuItemSetWorkDay});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(153, 70);
            // 
            // toolStripMenuItemSetHiliday
            // 
            this.toolStripMenuItemSetHiliday.Name = "toolStripMenuItemSetHiliday";
            this.toolStripMenuItemSetHiliday.Size = new Size(152, 22);
            this.toolStripMenuItemSetHiliday.Text = "设为假期";
            this.toolStripMenuItemSetHiliday.Click += new EventHandler(this.toolStripMenuItemSetHiliday_Click);
            // 
            // toolStripMenuItemSetWorkDay
            // 
            this.toolStripMenuItemSetWorkDay.Name = "toolStripMenuItemSetWorkDay";
            this.toolStripMenuItemSetWorkDay.Size = new Size(152, 22);
            this.toolStripMenuItemSetWorkDay.Text = "设为工作日";
            this.toolStripMenuItemSetWorkDay.Click += new EventHandler(this.toolStripMenuItemSetWorkDay_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.loadingCircle1);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 563);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(866, 51);
            this.panel1.TabIndex = 4;
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.Color = Color.DarkGray;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new Point(13, 12);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new Size(53, 23);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 1;
            this.loadingCircle1.Text = "loadingCircle1";
            this.loadingCircle1.Visible = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(779, 12);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "关闭";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new Point(685, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "保存";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.monthCalendar1);
            this.panel2.Controls.Add(this.mpK_Calendar1);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(866, 563);
            this.panel2.TabIndex = 4;
            // 
            // mpK_Calendar1
            // 
            this.mpK_Calendar1.AbbreviateWeekDayHeader = true;
            this.mpK_Calendar1.ActiveMonthColor = Color.White;
            this.mpK_Calendar1.ApptFont = new Font("Microsoft Sans Serif", 10F);
            this.mpK_Calendar1.BackColor = Color.LightSteelBlue;
            this.mpK_Calendar1.BackgroundColor = Color.LightSteelBlue;
            this.mpK_Calendar1.BoldedDateBackgroundColor = Color.LightGray;
            this.mpK_Calendar1.BoldedDateFontColor = Color.Black;
            this.mpK_Calendar1.BoldedDates = new DateTime[0];
            this.mpK_Calendar1.ContextMenuStrip = this.contextMenuStrip1;
            this.mpK_Calendar1.DisplayWeekendsDarker = true;
            this.mpK_Calendar1.GridColor = Color.Black;
            this.mpK_Calendar1.HeaderColor = Color.LightSteelBlue;
            this.mpK_Calendar1.HeaderFont = new Font("Microsoft Sans Serif", 9F);
            this.mpK_Calendar1.InactiveMonthColor = Color.White;
            this.mpK_Calendar1.intDay = 3;
            this.mpK_Calendar1.intMonth = 8;
            this.mpK_Calendar1.intYear = 2010;
            this.mpK_Calendar1.Location = new Point(290, 11);
            this.mpK_Calendar1.Name = "mpK_Calendar1";
            this.mpK_Calendar1.NoApptFont = new Font("Microsoft Sans Serif", 10F);
            this.mpK_Calendar1.NonselectedDayFontColor = Color.Black;
            this.mpK_Calendar1.SelectedDate = new DateTime(2010, 8, 3, 14, 4, 32, 328);
            this.mpK_Calendar1.SelectedDayColor = Color.LightSteelBlue;
            this.mpK_Calendar1.SelectedDayFontColor = Color.White;
            this.mpK_Calendar1.ShowCurrentMonthInDay = false;
            this.mpK_Calendar1.ShowGrid = true;
            this.mpK_Calendar1.ShowPrevNextButton = false;
            this.mpK_Calendar1.Size = new Size(564, 544);
            this.mpK_Calendar1.TabIndex = 3;
            this.mpK_Calendar1.SelectedDateChanged += new SelectedDateChangedEventHandler(this.mpK_Calendar1_SelectedDateChanged);
            // 
            // CalendarManagerDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(866, 614);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "CalendarManagerDialog";
            this.Text = "交易假日设置";
            this.Load += new EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
