/*
 * Holds a parameter's name, its current value and a default value as three separate string
 * properties, with no checks or links between them.
 */
namespace DataAccess.HtmlHelper
{
    public class ParamBean
    {
        private string defaultValue;
        private string paramName;
        private string paramValue;

        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }

        public string ParamName
        {
            get
            {
                return this.paramName;
            }
            set
            {
                this.paramName = value;
            }
        }

        /// <summary>
        /// Getting ParamValue does not fall back to DefaultValue when it is null; callers must
        /// choose between the two themselves.
        /// </summary>
        public string ParamValue
        {
            get
            {
                return this.paramValue;
            }
            set
            {
                this.paramValue = value;
            }
        }
    }
}
