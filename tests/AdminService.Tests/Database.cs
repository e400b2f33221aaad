using System;
using System.Data;
using System.IO;
using Xunit;
using ZentaTix.Windows.Framework.DataAccess;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdminService.Tests
{
    /// <summary>
    /// Each test gets a fresh database in a folder of its own, made from the shipped ZentaTix.sql;
    /// the shipped connection string finds it through |DataDirectory|.
    /// </summary>
    public abstract class Database : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "zentatix-" + Guid.NewGuid().ToString("N"));

        protected Database()
        {
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder + Path.DirectorySeparatorChar);
            string schema = File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Database).Assembly.Location), "ZentaTix.sql"));
            Execute(schema);
        }

        /// <summary>
        /// Runs SQL (statements separated by ;) with @p0, @p1... bound to values.
        /// </summary>
        protected static void Execute(string sql, params object[] values)
        {
            DBAccess db = DBAccess.CreateInstance();
            using (IDbConnection connection = db.OpenConnection())
                Command(db, connection, sql, values).ExecuteNonQuery();
        }

        protected static DataTable Query(string sql, params object[] values)
        {
            DBAccess db = DBAccess.CreateInstance();
            DataTable table = new DataTable();
            using (IDbConnection connection = db.OpenConnection())
                table.Load(Command(db, connection, sql, values).ExecuteReader());
            return table;
        }

        private static IDbCommand Command(DBAccess db, IDbConnection connection, string sql, object[] values)
        {
            IDataParameter[] parameters = new IDataParameter[values.Length];
            for (int i = 0; i < values.Length; i++)
                parameters[i] = db.GetParameter("@p" + i, values[i]);
            return db.CreateCommand(connection, null, sql, CommandType.Text, parameters);
        }

        /// <summary>
        /// Adds a row to table with the given column, value pairs; other columns stay null.
        /// </summary>
        protected static DataRow AddRow(DataTable table, params object[] namesAndValues)
        {
            DataRow row = table.NewRow();
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row[(string)namesAndValues[i]] = namesAndValues[i + 1];
            table.Rows.Add(row);
            return row;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }
    }
}
