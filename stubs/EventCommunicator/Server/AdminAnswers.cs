// Part of the EventServer stand-in (see EventServer.cs): the Oracle functions that the control bar's
// admin and reference-data SQL uses, for the stand-in's SQLite (the stand-in's global settings name
// its database type, stubs/server/data.sql), registered before Main opens the database. Dates come
// back as sortable text.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace EventServer
{
    public partial class Server
    {
        static Server()
        {
            SqliteFunction.RegisterFunction(typeof(ToTimestamp));
            SqliteFunction.RegisterFunction(typeof(ToDate));
        }
    }

    /// <summary>to_timestamp(text, format) and to_date(text, format): the text as a time, in one sortable form.</summary>
    [SqliteFunction(Name = "to_timestamp", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class ToTimestamp : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string text = Convert.ToString(args[0], CultureInfo.InvariantCulture).Trim();
            // Sybase's and the cache's "hh:mi:ss:fff" end in a colon before the milliseconds.
            if (text.Length > 20 && text[19] == ':') text = text.Substring(0, 19) + "." + text.Substring(20);
            DateTime time;
            return DateTime.TryParse(text.Replace('/', '-'), CultureInfo.InvariantCulture, DateTimeStyles.None, out time)
                ? time.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) : null;
        }
    }

    [SqliteFunction(Name = "to_date", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class ToDate : ToTimestamp { }
}
