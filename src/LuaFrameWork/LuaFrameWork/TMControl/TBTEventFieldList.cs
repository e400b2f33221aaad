/*
 * Holds one TBT record's fields as strings for use in BTBean's event descriptor. Date, time and
 * the combined date-time are stored separately; none is derived from the others.
 */
namespace LuaFrameWork.TMControl
{
    /// <summary>
    /// TBT时间的类型[成交价格、成交数量、成交时间]
    /// </summary>
    public class TBTEventFieldList
    {
        /// <summary>
        /// 最新价
        /// </summary>
        private string lastPrice = "";

        /// <summary>
        /// 成交量
        /// </summary>
        private string lastVolume = "";

        /// <summary>
        /// TBT日期
        /// </summary>
        private string tbtDate = "";

        /// <summary>
        /// TBT时间
        /// </summary>
        private string tbtTime = "";

        /// <summary>
        /// TBT时间(日期+时间)
        /// </summary>
        private string tbtDateTime = "";
        public string LastPrice
        {
            get
            {
                return lastPrice;
            }
            set
            {
                lastPrice = value;
            }
        }

        public string LastVolume
        {
            get
            {
                return lastVolume;
            }
            set
            {
                lastVolume = value;
            }
        }

        public string TbtDate
        {
            get
            {
                return tbtDate;
            }
            set
            {
                tbtDate = value;
            }
        }

        public string TbtTime
        {
            get
            {
                return tbtTime;
            }
            set
            {
                tbtTime = value;
            }
        }

        public string TbtDateTime
        {
            get
            {
                return tbtDateTime;
            }
            set
            {
                tbtDateTime = value;
            }
        }

        /// <summary>
        /// Each field is labelled and followed by a comma, the last one included. With all fields
        /// empty the result is "date:,dateTime:,time:,lasstPrice:,lastVolume:,", and BTBean places
        /// this text inside square brackets.
        /// </summary>
        public override string ToString()
        {
            string str = "date:" + tbtDate + ",dateTime:" + tbtDateTime + ",time:" + tbtTime + ",lasstPrice:" + lastPrice + ",lastVolume:" + lastVolume + ",";
            return str;
        }


    }
}
