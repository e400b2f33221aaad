/*
 * Draws a six-week, seven-day month grid and turns mouse clicks into day selections. The month and
 * the header come from m_selectedDate. FirstShownDay, HeaderHeight and DayRectangle give the
 * layout that OnPaint draws with, and OnMouseDown repeats the same arithmetic, so painting and
 * hit-testing agree on which cell holds which day. m_selectedDateList holds the highlighted days
 * and m_boldedDates the filled ones. A click updates m_selectedDate and the list, asks for a
 * repaint and then raises SelectedDateChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RaltaVo.Dialogs
{
    /// <summary>
    /// Stand-in for the MPK calendar control the holiday dialog was built with (not served): a month grid of the trading calendar: the month of SelectedDate, six weeks of seven days.
    /// Bolded dates (the holidays) are filled, weekends darker, the selected dates coloured; a
    /// click selects a day, Ctrl+click adds it to SelectedDateList.
    /// </summary>
    public class MPK_Calendar : Control
    {
        /// <summary>
        /// Starts at today with no time part, so it compares equal to the date-only entries in the
        /// lists.
        /// </summary>
        private DateTime m_selectedDate = DateTime.Today;
        /// <summary>
        /// An empty array rather than null, so IsBolded can always search it; the BoldedDates
        /// setter keeps this true.
        /// </summary>
        private DateTime[] m_boldedDates = new DateTime[0];
        /// <summary>
        /// Never replaced: the getter hands out this same list, so callers edit it in place.
        /// Entries are stored without a time part because Contains and Remove compare whole
        /// DateTime values.
        /// </summary>
        private readonly List<DateTime> m_selectedDateList = new List<DateTime>();

        public MPK_Calendar()
        {
            // OnPaint draws everything, background included, with double buffering. ResizeRedraw
            // repaints on every resize because cell sizes are worked out from Width and Height.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            ActiveMonthColor = Color.White;
            InactiveMonthColor = Color.White;
            BackgroundColor = Color.LightSteelBlue;
            BoldedDateBackgroundColor = Color.LightGray;
            BoldedDateFontColor = Color.Black;
            GridColor = Color.Black;
            HeaderColor = Color.LightSteelBlue;
            HeaderFont = new Font("Microsoft Sans Serif", 9F);
            ApptFont = new Font("Microsoft Sans Serif", 10F);
            NoApptFont = new Font("Microsoft Sans Serif", 10F);
            NonselectedDayFontColor = Color.Black;
            SelectedDayColor = Color.LightSteelBlue;
            SelectedDayFontColor = Color.White;
            ShowGrid = true;
            // Today is highlighted before the first click.
            m_selectedDateList.Add(m_selectedDate.Date);
        }

        /// <summary>
        /// Raised only from OnMouseDown; setting SelectedDate, intDay, intMonth or intYear does not
        /// raise it.
        /// </summary>
        public event SelectedDateChangedEventHandler SelectedDateChanged;

        public bool AbbreviateWeekDayHeader { get; set; }
        public Color ActiveMonthColor { get; set; }
        public Color InactiveMonthColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Color BoldedDateBackgroundColor { get; set; }
        public Color BoldedDateFontColor { get; set; }
        public Color GridColor { get; set; }
        public Color HeaderColor { get; set; }
        public Font HeaderFont { get; set; }
        /// <summary>The font of bolded days.</summary>
        public Font ApptFont { get; set; }
        /// <summary>The font of the other days.</summary>
        public Font NoApptFont { get; set; }
        public Color NonselectedDayFontColor { get; set; }
        public Color SelectedDayColor { get; set; }
        public Color SelectedDayFontColor { get; set; }
        public bool DisplayWeekendsDarker { get; set; }
        public bool ShowGrid { get; set; }
        public bool ShowCurrentMonthInDay { get; set; }
        public bool ShowPrevNextButton { get; set; }

        /// <summary>
        /// The setter goes through SetDate, which clamps the day to the month's length: 31 in April
        /// becomes 30.
        /// </summary>
        public int intDay
        {
            get { return m_selectedDate.Day; }
            set { SetDate(m_selectedDate.Year, m_selectedDate.Month, value); }
        }

        public int intMonth
        {
            get { return m_selectedDate.Month; }
            // Keeps the current day and lets SetDate clamp it. For example, Jan 31 2023 with month
            // 2 becomes Feb 28, and month 13 becomes 12.
            set { SetDate(m_selectedDate.Year, value, m_selectedDate.Day); }
        }

        public int intYear
        {
            get { return m_selectedDate.Year; }
            set { SetDate(value, m_selectedDate.Month, m_selectedDate.Day); }
        }

        /// <summary>
        /// The day the grid shows the month of.
        /// </summary>
        public DateTime SelectedDate
        {
            get { return m_selectedDate; }
            // Only repaints; SelectedDateList is left as it is, so the highlighted days need not
            // lie in the month shown.
            set { m_selectedDate = value; Invalidate(); }
        }

        /// <summary>
        /// The days selected for the calendar's menu commands.
        /// </summary>
        public List<DateTime> SelectedDateList
        {
            get { return m_selectedDateList; }
        }

        public DateTime[] BoldedDates
        {
            get { return m_boldedDates; }
            // Null becomes an empty array.
            set { m_boldedDates = value ?? new DateTime[0]; Invalidate(); }
        }

        /// <summary>
        /// Clamps month to 1..12 first, because DaysInMonth needs a valid month, then clamps day to
        /// 1..DaysInMonth. The year is passed through unchanged.
        /// </summary>
        private void SetDate(int year, int month, int day)
        {
            month = Math.Max(1, Math.Min(12, month));
            SelectedDate = new DateTime(year, month, Math.Max(1, Math.Min(DateTime.DaysInMonth(year, month), day)));
        }

        private DateTime FirstShownDay
        {
            get
            {
                DateTime first = new DateTime(m_selectedDate.Year, m_selectedDate.Month, 1);
                // Steps back to the Sunday on or before the 1st, since DayOfWeek numbers Sunday as
                // 0. If the 1st is a Wednesday (3), the grid starts 3 days earlier. The largest
                // offset is 6 + 31 = 37 cells, which fits in 42.
                return first.AddDays(-(int)first.DayOfWeek);
            }
        }

        private int HeaderHeight
        {
            // Room for two text lines, the month title and the weekday names, plus 8 px of
            // padding.
            get { return HeaderFont.Height * 2 + 8; }
        }

        private Rectangle DayRectangle(int index)
        {
            // Integer division, so leftover pixels at the right and bottom show only the
            // background. Cell index 9 is column 9 % 7 = 2 and row 9 / 7 = 1.
            int width = Width / 7;
            int height = (Height - HeaderHeight) / 6;
            return new Rectangle(index % 7 * width, HeaderHeight + index / 7 * height, width, height);
        }

        private bool IsBolded(DateTime day)
        {
            // Matches exact stored values against day.Date, so a bolded entry that has a time part
            // never matches.
            return Array.IndexOf(m_boldedDates, day.Date) >= 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackgroundColor);
            using (Brush header = new SolidBrush(HeaderColor))
            using (Brush text = new SolidBrush(NonselectedDayFontColor))
            {
                g.FillRectangle(header, 0, 0, Width, HeaderHeight);
                g.DrawString(m_selectedDate.ToString("yyyy-MM"), HeaderFont, text, 4, 2);
                // Sunday comes first, to match FirstShownDay. The names are either one character
                // or the full name.
                string[] names = AbbreviateWeekDayHeader ? new string[] { "日", "一", "二", "三", "四", "五", "六" }
                    : new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
                for (int i = 0; i < 7; i++)
                {
                    g.DrawString(names[i], HeaderFont, text, i * (Width / 7) + 4, HeaderFont.Height + 6);
                }
            }
            DateTime day = FirstShownDay;
            for (int i = 0; i < 42; i++, day = day.AddDays(1))
            {
                Rectangle r = DayRectangle(i);
                bool selected = m_selectedDateList.Contains(day.Date);
                bool bolded = IsBolded(day);
                // Days from the neighbouring months use InactiveMonthColor.
                Color back = day.Month == m_selectedDate.Month ? ActiveMonthColor : InactiveMonthColor;
                if (DisplayWeekendsDarker && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday))
                {
                    back = ControlPaint.Dark(back, 0.05f);
                }
                // Later assignments win, so the order of precedence is selected, then bolded, then
                // weekend or month colour.
                if (bolded)
                {
                    back = BoldedDateBackgroundColor;
                }
                if (selected)
                {
                    back = SelectedDayColor;
                }
                using (Brush brush = new SolidBrush(back))
                using (Brush text = new SolidBrush(selected ? SelectedDayFontColor : bolded ? BoldedDateFontColor : NonselectedDayFontColor))
                {
                    g.FillRectangle(brush, r);
                    g.DrawString(day.Day.ToString(), bolded ? ApptFont : NoApptFont, text, r.X + 3, r.Y + 3);
                }
                if (ShowGrid)
                {
                    using (Pen pen = new Pen(GridColor))
                    {
                        g.DrawRectangle(pen, r);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The base call comes first so MouseDown handlers still run. Clicks on the header, or
            // while the control is disabled, change nothing.
            if (!Enabled || e.Y < HeaderHeight)
            {
                return;
            }
            // Math.Max(1, …) avoids dividing by zero on a control narrower than 7 px or too short
            // for 6 rows. Math.Min sends clicks in the leftover strip to the last column or row.
            // With Width 300 each cell is 42 wide, and X 299 gives 7, which is clamped to 6.
            int column = Math.Min(6, e.X / Math.Max(1, Width / 7));
            int row = Math.Min(5, (e.Y - HeaderHeight) / Math.Max(1, (Height - HeaderHeight) / 6));
            DateTime day = FirstShownDay.AddDays(row * 7 + column).Date;
            // Ctrl toggles the day: Remove returns false when the day is absent, and then it is
            // added.
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (!m_selectedDateList.Remove(day))
                {
                    m_selectedDateList.Add(day);
                }
            }
            else if (e.Button == MouseButtons.Left || !m_selectedDateList.Contains(day))
            {
                m_selectedDateList.Clear();
                m_selectedDateList.Add(day);
            }
            // Set on the field, not through SelectedDate; clicking a day of a neighbouring month
            // moves the grid to that month on the next repaint.
            m_selectedDate = day;
            Invalidate();
            if (SelectedDateChanged != null)
            {
                SelectedDateChanged(this, new SelectedDateChangedEventArgs(day));
            }
        }
    }
}
