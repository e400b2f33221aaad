using System.Collections.Generic;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.Framework.DataUtility
{
    /// <summary>
    /// A queue of access commands run together on one connection, in the order they were added.
    /// </summary>
    public class BaseAccessCollection
    {
        private readonly List<BaseAccess> accesses = new List<BaseAccess>();

        public void Add(BaseAccess access)
        {
            accesses.Add(access);
        }

        public void Clear()
        {
            accesses.Clear();
        }

        /// <summary>
        /// Runs every queued query and returns their results in one DataSet, each table named
        /// after its access's TableName (a query of several results gives TableName, TableName1...).
        /// </summary>
        public DataSet ExecuteDataSet()
        {
            DBAccess access = DBAccess.CreateInstance();
            DataSet ds = new DataSet();
            using (IDbConnection connection = access.OpenConnection())
            {
                foreach (BaseAccess item in accesses)
                    item.Fill(access, connection, ds);
            }
            return ds;
        }

        /// <summary>
        /// Runs every queued command in one transaction and returns the rows affected; if one
        /// fails, none takes effect and the exception is passed on.
        /// </summary>
        public int ExecuteNonQuery()
        {
            DBAccess access = DBAccess.CreateInstance();
            int count = 0;
            using (IDbConnection connection = access.OpenConnection())
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                foreach (BaseAccess item in accesses)
                    count += item.ExecuteNonQuery(access, connection, transaction);
                transaction.Commit();
            }
            return count;
        }
    }
}
