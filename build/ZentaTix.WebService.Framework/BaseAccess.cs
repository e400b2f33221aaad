using System.Data;
using System.Text;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.Framework.DataUtility
{
    /// <summary>
    /// How an access class's command text is run.
    /// </summary>
    public enum AccessCommandType
    {
        Text,
        StoreProc_WithConditon_NoUpdate
    }

    /// <summary>
    /// Base of the classes that build one command on one table: the subclass appends SQL text to
    /// sqlCommand and fills sqlParameters (null entries are skipped); a BaseAccessCollection runs
    /// it. A query's result table is named after TableName.
    /// </summary>
    public abstract class BaseAccess
    {
        protected StringBuilder sqlCommand = new StringBuilder();
        protected IDataParameter[] sqlParameters;
        protected AccessCommandType m_AccessCommandType = AccessCommandType.Text;

        protected abstract string TableName { get; }

        public StringBuilder SqlCommand
        {
            get { return sqlCommand; }
        }

        public IDataParameter[] SqlParameters
        {
            get { return sqlParameters; }
            set { sqlParameters = value; }
        }

        /// <summary>
        /// Runs the query on a connection of its own and adds its result to ds.
        /// </summary>
        public void ExecuteDataSet(DBAccess access, DataSet ds)
        {
            using (IDbConnection connection = access.OpenConnection())
            {
                Fill(access, connection, ds);
            }
        }

        internal void Fill(DBAccess access, IDbConnection connection, DataSet ds)
        {
            access.CreateDataAdapter(CreateCommand(access, connection, null)).Fill(ds, TableName);
        }

        internal int ExecuteNonQuery(DBAccess access, IDbConnection connection, IDbTransaction transaction)
        {
            return CreateCommand(access, connection, transaction).ExecuteNonQuery();
        }

        private IDbCommand CreateCommand(DBAccess access, IDbConnection connection, IDbTransaction transaction)
        {
            CommandType type = m_AccessCommandType == AccessCommandType.Text ? CommandType.Text : CommandType.StoredProcedure;
            return access.CreateCommand(connection, transaction, sqlCommand.ToString(), type, sqlParameters);
        }
    }
}
