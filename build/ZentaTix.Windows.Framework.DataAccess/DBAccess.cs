using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;

namespace ZentaTix.Windows.Framework.DataAccess
{
    /// <summary>
    /// Reaches the database named by the "ZentaTix" connection string through the ADO.NET provider
    /// that its providerName names. The host's config is read first, then this assembly's own
    /// .dll.config. Access classes only build parameters with it; the access collections open the
    /// connection and run the commands.
    /// </summary>
    public class DBAccess
    {
        private const string SettingName = "ZentaTix";

        private readonly DbProviderFactory factory;
        private readonly string connectionString;
        private readonly bool isSqlite;

        private DBAccess(ConnectionStringSettings setting)
        {
            factory = DbProviderFactories.GetFactory(setting.ProviderName);
            connectionString = setting.ConnectionString;
            isSqlite = setting.ProviderName.IndexOf("Sqlite", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static DBAccess CreateInstance()
        {
            ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[SettingName]
                ?? OwnConfiguration.ConnectionStrings.ConnectionStrings[SettingName];
            if (setting == null)
                throw new ConfigurationErrorsException("No connection string named " + SettingName);
            return new DBAccess(setting);
        }

        /// <summary>
        /// The config file beside this assembly, read where the host's config lacks a setting.
        /// </summary>
        internal static Configuration OwnConfiguration
        {
            get { return ConfigurationManager.OpenExeConfiguration(typeof(DBAccess).Assembly.Location); }
        }

        public IDataParameter GetParameter(string name, DbType type, object value)
        {
            IDataParameter parameter = GetParameter(name, value);
            parameter.DbType = type;
            return parameter;
        }

        /// <summary>
        /// A name without the leading @ gets one, so it matches the @name in the SQL text.
        /// </summary>
        public IDataParameter GetParameter(string name, object value)
        {
            DbParameter parameter = factory.CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Value = value ?? DBNull.Value;
            return parameter;
        }

        public IDbConnection OpenConnection()
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command on the connection and transaction with the given text and parameters; null
        /// entries of the parameter array are skipped.
        /// </summary>
        public IDbCommand CreateCommand(IDbConnection connection, IDbTransaction transaction, string text,
            CommandType type, IDataParameter[] parameters)
        {
            IDbCommand command = connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandType = type;
            command.CommandText = isSqlite ? ToSqlite(text) : text;
            if (parameters != null)
            {
                foreach (IDataParameter parameter in parameters)
                {
                    if (parameter != null)
                        command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        public DbDataAdapter CreateDataAdapter(IDbCommand selectCommand)
        {
            DbDataAdapter adapter = factory.CreateDataAdapter();
            adapter.SelectCommand = (DbCommand)selectCommand;
            return adapter;
        }

        public DbCommandBuilder CreateCommandBuilder(DbDataAdapter adapter)
        {
            DbCommandBuilder builder = factory.CreateCommandBuilder();
            builder.DataAdapter = adapter;
            return builder;
        }

        private static readonly Regex SelectIntoTemp = new Regex(@"\bselect\b(.*?)\binto\s+#(\w+)\s+from\b",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex InsertSelect = new Regex(@"\)\s*(\()\s*select\b", RegexOptions.IgnoreCase);

        /// <summary>
        /// The SQL text is written for SQL Server. SQLite reads it as it stands except for four
        /// forms, which are turned into their SQLite equivalents here: "select ... into #t from"
        /// (a temporary table, later named #t), "insert t" without "into", "insert into t(...)
        /// (select ...)", and the "dbo." owner prefix. Stored procedures and the SQL Server catalog (sysobjects, syscolumns)
        /// have no equivalent and fail.
        /// </summary>
        private static string ToSqlite(string text)
        {
            text = SelectIntoTemp.Replace(text, "create temp table $2 as select$1 from");
            text = Regex.Replace(text, @"#(\w+)", "$1");
            text = Regex.Replace(text, @"\bdbo\.", "", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"\binsert\s+(?!into\b)", "insert into ", RegexOptions.IgnoreCase);
            Match match;
            while ((match = InsertSelect.Match(text)).Success)
            {
                int open = match.Groups[1].Index, depth = 0, close = open;
                for (; close < text.Length; close++)
                {
                    if (text[close] == '(') depth++;
                    else if (text[close] == ')' && --depth == 0) break;
                }
                if (close == text.Length)
                    break;
                text = text.Substring(0, open) + " " + text.Substring(open + 1, close - open - 1) + " " + text.Substring(close + 1);
            }
            return text;
        }
    }
}
