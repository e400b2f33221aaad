// The SOAP stand-in's database (see WebServices4SLSM.asmx.cs): the SQLite file it shares with the
// EventServer stand-in (Web.config's, or the one WebServiceHost is given), made from the install's
// server/schema.sql, data.sql and svstore.sql (the version store's shipped files) on first use and
// attached a second time as "dbo", with the SQL Server functions the suite's SQL uses registered;
// SQL runs as given.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace WebService
{
    [SqliteFunction(Name = "getdate", Arguments = 0, FuncType = FunctionType.Scalar)]
    public class GetDate : SqliteFunction
    {
        /// <summary>
        /// getdate here gives local time as text in the form yyyy-MM-dd HH:mm:ss, with no fractions
        /// of a second, unlike SQL Server, whose GETDATE returns a datetime value with
        /// milliseconds.
        /// </summary>
        public override object Invoke(object[] args) { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
    }

    [SqliteFunction(Name = "isnull", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class IsNull : SqliteFunction
    {
        public override object Invoke(object[] args) { return args[0] == null || args[0] is DBNull ? args[1] : args[0]; }
    }

    [SqliteFunction(Name = "substring", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class Substring : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            string s = Convert.ToString(args[0]);
            // A start below 1 is moved to the first character while the length stays the same, so
            // substring('abc', 0, 2) gives 'ab' here, while SQL Server's SUBSTRING counts the
            // length from the given start and gives 'a'.
            int start = Math.Max(Convert.ToInt32(args[1]) - 1, 0), length = Convert.ToInt32(args[2]);
            return start >= s.Length ? "" : s.Substring(start, Math.Min(length, s.Length - start));
        }
    }

    [SqliteFunction(Name = "year", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class Year : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime d;
            // Text that does not parse as a date gives NULL here, where SQL Server's YEAR raises a
            // conversion error.
            return DateTime.TryParse(Convert.ToString(args[0]), out d) ? (object)d.Year : null;
        }
    }

    public class Database
    {
        private static readonly object sync = new object();
        private static string path;

        /// <summary>Opens a connection to the shared database, made on first use.</summary>
        public static SqliteConnection Open()
        {
            lock (sync)
            {
                bool first = path == null;
                if (first)
                {
                    foreach (Type f in new[] { typeof(GetDate), typeof(IsNull), typeof(Substring), typeof(Year) })
                        SqliteFunction.RegisterFunction(f);
                    string setting = AppDomain.CurrentDomain.GetData("Database") as string ?? System.Configuration.ConfigurationManager.AppSettings["Database"] ?? "../server/TradingServer.db";
                    path = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting));
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                }
                SqliteConnection connection = new SqliteConnection("Data Source=" + path);
                connection.Open();
                if (first)
                    foreach (string file in new[] { "schema.sql", "data.sql", "svstore.sql" })
                        using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "server", file)), connection))
                            command.ExecuteNonQuery();
                using (SqliteCommand command = new SqliteCommand("ATTACH DATABASE '" + path.Replace("'", "''") + "' AS dbo", connection))
                    command.ExecuteNonQuery();
                return connection;
            }
        }

        private static SqliteCommand Command(SqliteConnection connection, string sql, object[] args)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < args.Length; i++) command.Parameters.AddWithValue("@" + i, args[i] ?? DBNull.Value);
            return command;
        }

        /// <summary>Rows of a query as a named table; args are its @0, @1 ... parameters.</summary>
        public static DataTable Table(string name, string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, args))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                DataTable loaded = new DataTable(name);
                loaded.Load(reader);
                // SQLite's integers come as Int64; the server's int columns reach the client as int
                DataTable table = loaded.Clone();
                foreach (DataColumn column in table.Columns)
                    if (column.DataType == typeof(long)) column.DataType = typeof(int);
                foreach (DataRow row in loaded.Rows) table.ImportRow(row);
                return table;
            }
        }

        public static int Execute(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, args))
                return command.ExecuteNonQuery();
        }

        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection connection = Open())
            using (SqliteCommand command = Command(connection, sql, args))
            {
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        /// <summary>Inserts an item's properties as a row (key left out when 0), or updates the row of its key.</summary>
        public static bool Save(string table, string key, object item)
        {
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            object keyValue = null;
            foreach (var p in item.GetType().GetProperties())
            {
                object v = p.GetValue(item, null);
                if (p.Name == key) { keyValue = v; continue; }
                names.Add(p.Name);
                values.Add(v is char ? v.ToString() : v is DateTime && (DateTime)v == DateTime.MinValue ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : v);
            }
            if (Convert.ToInt32(keyValue) == 0)
            {
                string[] marks = new string[names.Count];
                for (int i = 0; i < marks.Length; i++) marks[i] = "@" + i;
                return Execute("insert into " + table + " (" + string.Join(",", names) + ") values (" + string.Join(",", marks) + ")", values.ToArray()) > 0;
            }
            string[] sets = new string[names.Count];
            for (int i = 0; i < sets.Length; i++) sets[i] = names[i] + " = @" + i;
            values.Add(keyValue);
            return Execute("update " + table + " set " + string.Join(",", sets) + " where " + key + " = @" + names.Count, values.ToArray()) > 0;
        }
    }
}
