/*
 * Holds one row of the schedule table that HtmlGeneratorImpl repeats in the div4tr section, as a
 * start and an end time kept as plain strings.
 */
namespace DataAccess.HtmlHelper
{
    public class CalendarBean
    {
        private string startTime;
        private string endTime;

        public string StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                this.startTime = value;
            }
        }

        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                this.endTime = value;
            }
        }
    }
}
