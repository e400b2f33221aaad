using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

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
            if (isSqlite)
            {
                // The SQL names tables with SQL Server's owner prefix "dbo."; the database is
                // attached to itself under that name, so those names resolve.
                using (IDbCommand attach = connection.CreateCommand())
                {
                    attach.CommandText = "attach database @file as dbo";
                    IDataParameter file = attach.CreateParameter();
                    file.ParameterName = "@file";
                    file.Value = ((DbConnection)connection).DataSource;
                    attach.Parameters.Add(file);
                    attach.ExecuteNonQuery();
                }
            }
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
            command.CommandText = text;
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
    }
}
