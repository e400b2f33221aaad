/*
 * Builds SQL text for a calendar table in the dialect of the current server, and runs queries that
 * fill DataTables through the base class helpers. Each static builder reads
 * CommonClass.ServerDBType on every call. Oracle and SqlServer share one form that uses a Date
 * column, Sybase uses DTSDate, and any other server type gets an empty string. The returned
 * templates hold {0}/{1} placeholders that callers fill with string.Format before passing the SQL
 * to the query methods. GetDataByYear fills a new table on each call, while the sync/async query
 * pair reuses one lazily created table.
 */
namespace DataAccess.Data
{
    using LuaFrameWork;
    using System;
    using System.Data;

    public class CalendarTableAccess : BaseDataAccess
    {
        /// <summary>
        /// Created on first use by either query method and then reused, so every later call fills
        /// and returns this same instance; a caller still holding an earlier result sees it change.
        /// </summary>
        private DataTable m_calendarTable;

        /// <summary>
        /// {0} is wrapped in wildcards on both sides, so formatting with "2020" gives like '%2020%'
        /// and deletes every row whose date text contains 2020 anywhere.
        /// </summary>
        public static string DELETE_CALEDAR_BYYEAR()
        {
            string str = "";
            // Checked on each call, so the template follows the server type at that moment; an
            // unlisted type skips both branches and gets "".
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return "delete from CalendarTable where Date like '%{0}%'";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = "delete from CalendarTable where DTSDate like '%{0}%'";
            }
            return str;
        }

        /// <summary>
        /// Placeholders are {0} date, {1} day-off flag and {2} type; the comment and reserve
        /// columns are inserted empty, and the create and timestamp columns take the server clock
        /// via getdate().
        /// </summary>
        public static string INSERT()
        {
            string str = "";
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return "insert into CalendarTable (Date,DayOffFlag,Type,Comment,ReserveString,CreateTime,TimeStamp) values ('{0}','{1}','{2}','','',getdate(),getdate()) ";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = "insert into CalendarTable (DTSDate,DayOffFlag,Type,DTSComment,ReserveString,CreateTime,TimeStamp, timestamp) values ('{0}','{1}','{2}','','',getdate(),getdate(),null) ";
            }
            return str;
        }

        /// <summary>
        /// Prefix match: "2020" matches every date text that starts with 2020. The Sybase form
        /// aliases DTSDate as Date, so callers see the same column name as with the other dialects.
        /// </summary>
        public static string QUERY_CALEDAR_BYYEAR()
        {
            string str = "";
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return " Select Date,DayOffFlag,Type from CalendarTable where Date like '{0}%'";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = " Select DTSDate as Date,DayOffFlag,Type from CalendarTable where DTSDate like '{0}%'";
            }
            return str;
        }

        /// <summary>
        /// Same prefix match as QUERY_CALEDAR_BYYEAR but for two prefixes at once, combined with
        /// OR.
        /// </summary>
        public static string QUERY_CALEDAR_BYYEAR1()
        {
            string str = "";
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return " Select Date,DayOffFlag,Type from CalendarTable where Date like '{0}%' or Date like '{1}%' ";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = " Select DTSDate,DayOffFlag,Type from CalendarTable where DTSDate like '{0}%' or DTSDate like '{1}%' ";
            }
            return str;
        }

        /// <summary>
        /// Both bounds are exclusive and are compared as text, so a row whose date equals {0} or
        /// {1} is not returned.
        /// </summary>
        public static string QUERY_CALEDAR_BYYEAR_MOUNTH()
        {
            string str = "";
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return " Select Date,DayOffFlag,Type from CalendarTable where Date > '{0}' and Date < '{1}'";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = " Select DTSDate,DayOffFlag,Type from CalendarTable where DTSDate > '{0}' and DTSDate < '{1}'";
            }
            return str;
        }

        /// <summary>
        /// Fills a new calendar-schema table on each call, so the result is independent of
        /// m_calendarTable. The event name depends on the dialect, and the base call's result is
        /// not checked. For an unlisted server type no query runs and the empty table is returned.
        /// </summary>
        public System.Data.DataTable GetDataByYear(nint client, string sqlStr)
        {
            System.Data.DataTable dt = GetDataTable.GetCalendarTable();
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                base.QueryCommonTableSyncDBLib(client, sqlStr, "_CalendarTable", dt);
            }
            else if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                base.QueryCommonTableSyncDBLib(client, sqlStr, "_CalendarTable1", dt);
            }
            return dt;
        }

        /// <summary>
        /// Returns the shared table when the base helper reports success, and null otherwise.
        /// </summary>
        public System.Data.DataTable QueryTableAsyncData(nint client, string sqlStr, string clientMessageID)
        {
            if (this.m_calendarTable == null)
            {
                this.m_calendarTable = GetDataTable.GetCalendarTable();
            }
            if (base.QueryTableAsyncDBLib(client, sqlStr, clientMessageID, this.m_calendarTable))
            {
                return this.m_calendarTable;
            }
            return null;
        }

        /// <summary>
        /// Returns the shared table whatever the outcome of the base query.
        /// </summary>
        public System.Data.DataTable QueryTableSyncDBData(nint client, string sqlStr)
        {
            if (this.m_calendarTable == null)
            {
                this.m_calendarTable = GetDataTable.GetCalendarTable();
            }
            base.QueryTableSyncDBLib(client, sqlStr, this.m_calendarTable);
            return this.m_calendarTable;
        }

        /// <summary>
        /// {0} is the new flag and {1} the exact date to match.
        /// </summary>
        public static string UPDATE_CALEDAR_DAYOFFFLAG()
        {
            string str = "";
            if ((CommonClass.ServerDBType == ServerDataBaseType.Oracle) || (CommonClass.ServerDBType == ServerDataBaseType.SqlServer))
            {
                return "update CalendarTable set DayOffFlag='{0}' where Date ='{1}'";
            }
            if (CommonClass.ServerDBType == ServerDataBaseType.Sybase)
            {
                str = "update CalendarTable set DayOffFlag='{0}' where DTSDate ='{1}'";
            }
            return str;
        }

        /// <summary>
        /// Matches the event name GetDataByYear passes for Oracle and SqlServer.
        /// </summary>
        public override string GetResultEventName()
        {
            return "_CalendarTable";
        }

        public override string TableName()
        {
            return "CalendarTable";
        }
    }
}
