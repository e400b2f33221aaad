using System.Data;
using System.Data.Common;

namespace ZentaTix.Windows.Framework.DataAccess
{
    /// <summary>
    /// Writes the changed rows of every table of a DataSet to the database table of the same
    /// name, all in one transaction. The statements are built from the table's primary key.
    /// </summary>
    public static class MultiConnectionTransaction
    {
        /// <summary>
        /// Returns the number of rows written; on failure nothing is written and the exception is
        /// passed on. The DataSet keeps its row states, so callers can still read the original
        /// values of the rows they deleted.
        /// </summary>
        public static object MultiExecuteNonQuery(DataSet ds)
        {
            DBAccess db = DBAccess.CreateInstance();
            int count = 0;
            using (IDbConnection connection = db.OpenConnection())
            using (IDbTransaction transaction = connection.BeginTransaction())
            {
                foreach (DataTable table in ds.Tables)
                {
                    if (table.GetChanges() == null)
                        continue;
                    DbDataAdapter adapter = db.CreateDataAdapter(db.CreateCommand(connection, transaction,
                        "select * from " + table.TableName, CommandType.Text, null));
                    using (var builder = db.CreateCommandBuilder(adapter))
                    {
                        adapter.InsertCommand = builder.GetInsertCommand();
                        adapter.UpdateCommand = builder.GetUpdateCommand();
                        adapter.DeleteCommand = builder.GetDeleteCommand();
                        adapter.InsertCommand.Transaction = adapter.UpdateCommand.Transaction =
                            adapter.DeleteCommand.Transaction = (DbTransaction)transaction;
                        count += adapter.Update(table.Copy());
                    }
                }
                transaction.Commit();
            }
            return count;
        }
    }
}
