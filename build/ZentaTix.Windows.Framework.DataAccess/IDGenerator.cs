/*
 * Hands out increasing integer IDs per key name. It bumps a counter row and reads it back within
 * one transaction, so the increment and the read see the same value.
 */
using System;
using System.Data;

namespace ZentaTix.Windows.Framework.DataAccess
{
    /// <summary>
    /// Hands out the next ID of a key from table IDGenerator(KeyName, CurrentID), in its own
    /// transaction. A key met for the first time starts at 1.
    /// </summary>
    public static class IDGenerator
    {
        private static readonly object sync = new object();

        public static int GetID(string key)
        {
            // This lock only orders callers inside this process; callers in other processes rely
            // on the database transaction alone.
            lock (sync)
            {
                DBAccess db = DBAccess.CreateInstance();
                using (IDbConnection connection = db.OpenConnection())
                using (IDbTransaction transaction = connection.BeginTransaction())
                {
                    IDataParameter[] parameters = { db.GetParameter("@KeyName", DbType.String, key) };
                    int updated = db.CreateCommand(connection, transaction,
                        "UPDATE IDGenerator SET CurrentID = CurrentID + 1 WHERE KeyName = @KeyName",
                        CommandType.Text, parameters).ExecuteNonQuery();
                    // No updated row means the key is new, so a row starting at 1 is inserted and
                    // 1 is returned. A key standing at 7 instead becomes 8, and 8 is returned.
                    if (updated == 0)
                    {
                        db.CreateCommand(connection, transaction,
                            "INSERT INTO IDGenerator(KeyName, CurrentID) VALUES(@KeyName, 1)",
                            CommandType.Text, new[] { db.GetParameter("@KeyName", DbType.String, key) }).ExecuteNonQuery();
                    }
                    object id = db.CreateCommand(connection, transaction,
                        "SELECT CurrentID FROM IDGenerator WHERE KeyName = @KeyName",
                        CommandType.Text, new[] { db.GetParameter("@KeyName", DbType.String, key) }).ExecuteScalar();
                    // If any earlier step throws, disposing the uncommitted transaction leaves the
                    // counter as it was.
                    transaction.Commit();
                    return Convert.ToInt32(id);
                }
            }
        }
    }
}
