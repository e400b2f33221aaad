/*
 * Pairs a row-filter expression with an arbitrary object, set either through the two-argument
 * constructor or through the properties.
 */
namespace StrategyMonitor.SMGui.Common
{
    public class FilterInfo
    {
        public FilterInfo()
        {
        }
        /// <summary>
        /// Both arguments are stored exactly as given, with no null checks.
        /// </summary>
        public FilterInfo(string rowFilter, object op)
        {
            this.rowFilter = rowFilter;
            component = op;
        }
        /// <summary>
        /// The filter starts as an empty string, so a default-constructed instance reports an empty
        /// filter rather than null.
        /// </summary>
        private string rowFilter = string.Empty;
        public string RowFilter
        {
            get { return rowFilter; }
            set { rowFilter = value; }
        }
        private object component;
        public object Component
        {
            get { return component; }
            set { component = value; }
        }
    }
}
