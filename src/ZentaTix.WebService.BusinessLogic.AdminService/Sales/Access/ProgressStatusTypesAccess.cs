/*
 * Builds the SQL text and parameters for statements on the ProgressStatusTypes table; nothing runs
 * here. Each method appends one statement to the inherited sqlCommand buffer and replaces the
 * inherited sqlParameters array. A caller such as SalesIncidentLogic creates an instance, calls
 * one method on it, and queues it in a BaseAccessCollection that runs the statement. Because
 * Append adds to any text already in the buffer, the callers shown use a new instance for each
 * statement. Insert and update read values from the row's current version, while delete reads the
 * ProjectID and ProgressStatusID key from the original version.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sales.Access
{
    /// <summary>
    /// Function: ProgressStatusTypes Table Operation
    /// </summary>
    #region -------------------------ProgressStatusTypesAccess-----------------------
    public class ProgressStatusTypesAccess : BaseAccess
    {
        /// <summary>
        /// Reads all sixteen columns for every status row of one project. The project ID is bound
        /// as an Int32 parameter and is not spliced into the SQL text.
        /// </summary>
        public void SelectProgressStatusTypes(DBAccess dbAccess, int projectID)
        {
            sqlCommand.Append(@"SELECT 
										ProjectID,
										ProgressStatusID,
										ProgressStatusName,
										Weight,
										CanBeInitialState,
										CanBeCloseState,
										CanBeReopenState,
										Comments,
										DefaultOwnerID,
										StatusID,
										CustomerAccess,
										IfResolved,
										IfResponded,
										DisplayOrder,
										IfSetSLAStartTime,
										IfClosed
									FROM ProgressStatusTypes
									WHERE ProjectID=@projectID");

            // The array holds one entry for the one placeholder in the text. The parameter name
            // must match @projectID exactly.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// A narrower select that returns only the two key columns and the display name, for the
        /// same project filter.
        /// </summary>
        public void SelectProgressStatusTypesList(DBAccess dbAccess, int projectID)
        {
            sqlCommand.Append(@"SELECT 
										ProjectID,
										ProgressStatusID,
										ProgressStatusName
									FROM ProgressStatusTypes
									WHERE ProjectID=@projectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

         /// <summary>
         /// Inserts one row, using the current values of every column, including both key columns.
         /// </summary>
         public void AddProgressStatusTypes(DBAccess dbAccess, DataRow dr)
         {
             sqlCommand.Append(@"INSERT INTO ProgressStatusTypes
											   (ProjectID,
											   ProgressStatusID,
											   ProgressStatusName,
											   Weight,
											   CanBeInitialState,
											   CanBeCloseState,
											   CanBeReopenState,
											   Comments,
											   DefaultOwnerID,
											   StatusID,
											   CustomerAccess,
											   IfResolved,
											   IfResponded,
											   DisplayOrder,
											   IfSetSLAStartTime,
											   IfClosed)
										 VALUES
											   (@projectID,
											   @progressStatusID,
											   @progressStatusName,
											   @weight,
											   @canBeInitialState,
											   @canBeCloseState,
											   @canBeReopenState,
											   @comments,
											   @defaultOwnerID,
											   @statusID,
											   @customerAccess,
											   @ifResolved,
											   @ifResponded,
											   @displayOrder,
											   @ifSetSLAStartTime,
											   @ifClosed)");

             // There are sixteen parameters, one for each placeholder. Each column name read from
             // dr must exist in the row's table, or the DataRow indexer throws ArgumentException.
             sqlParameters = new IDataParameter[16];
             sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
             sqlParameters[1] = dbAccess.GetParameter("@progressStatusID", DbType.Int32, dr["ProgressStatusID"]);
             // Only ProgressStatusName and Comments are bound as String. Every other column,
             // including flag-like ones such as CanBeInitialState and IfClosed, is bound as Int32.
             sqlParameters[2] = dbAccess.GetParameter("@progressStatusName", DbType.String, dr["ProgressStatusName"]);
             sqlParameters[3] = dbAccess.GetParameter("@weight", DbType.Int32, dr["Weight"]);
             sqlParameters[4] = dbAccess.GetParameter("@canBeInitialState", DbType.Int32, dr["CanBeInitialState"]);
             sqlParameters[5] = dbAccess.GetParameter("@canBeCloseState", DbType.Int32, dr["CanBeCloseState"]);
             sqlParameters[6] = dbAccess.GetParameter("@canBeReopenState", DbType.Int32, dr["CanBeReopenState"]);
             sqlParameters[7] = dbAccess.GetParameter("@comments", DbType.String, dr["Comments"]);
             sqlParameters[8] = dbAccess.GetParameter("@defaultOwnerID", DbType.Int32, dr["DefaultOwnerID"]);
             sqlParameters[9] = dbAccess.GetParameter("@statusID", DbType.Int32, dr["StatusID"]);
             sqlParameters[10] = dbAccess.GetParameter("@customerAccess", DbType.Int32, dr["CustomerAccess"]);
             sqlParameters[11] = dbAccess.GetParameter("@ifResolved", DbType.Int32, dr["IfResolved"]);
             sqlParameters[12] = dbAccess.GetParameter("@ifResponded", DbType.Int32, dr["IfResponded"]);
             sqlParameters[13] = dbAccess.GetParameter("@displayOrder", DbType.Int32, dr["DisplayOrder"]);
             sqlParameters[14] = dbAccess.GetParameter("@ifSetSLAStartTime", DbType.Int32, dr["IfSetSLAStartTime"]);
             sqlParameters[15] = dbAccess.GetParameter("@ifClosed", DbType.Int32, dr["IfClosed"]);
         }

         /// <summary>
         /// The key columns appear only in WHERE, so this statement never changes a row's key. Both
         /// key values come from the row's current version, unlike in the delete below.
         /// </summary>
         public void UpdateProgressStatusTypes(DBAccess dbAccess, DataRow dr)
         {
             sqlCommand.Append(@"UPDATE ProgressStatusTypes
								   SET 
									  ProgressStatusName = @progressStatusName,
									  Weight = @weight,
									  CanBeInitialState = @canBeInitialState,
									  CanBeCloseState = @canBeCloseState,
									  CanBeReopenState = @canBeReopenState,
									  Comments = @comments,
									  DefaultOwnerID = @defaultOwnerID,
									  StatusID = @statusID,
									  CustomerAccess = @customerAccess,
									  IfResolved = @ifResolved,
									  IfResponded = @ifResponded,
									  DisplayOrder = @displayOrder,
									  IfSetSLAStartTime = @ifSetSLAStartTime,
									  IfClosed = @ifClosed
								 WHERE ProjectID=@projectID AND ProgressStatusID=@progressStatusID");

             // These are the same sixteen bindings as the insert, so an edited row sends every
             // non-key column back, whether or not it changed.
             sqlParameters = new IDataParameter[16];
             sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
             sqlParameters[1] = dbAccess.GetParameter("@progressStatusID", DbType.Int32, dr["ProgressStatusID"]);
             sqlParameters[2] = dbAccess.GetParameter("@progressStatusName", DbType.String, dr["ProgressStatusName"]);
             sqlParameters[3] = dbAccess.GetParameter("@weight", DbType.Int32, dr["Weight"]);
             sqlParameters[4] = dbAccess.GetParameter("@canBeInitialState", DbType.Int32, dr["CanBeInitialState"]);
             sqlParameters[5] = dbAccess.GetParameter("@canBeCloseState", DbType.Int32, dr["CanBeCloseState"]);
             sqlParameters[6] = dbAccess.GetParameter("@canBeReopenState", DbType.Int32, dr["CanBeReopenState"]);
             sqlParameters[7] = dbAccess.GetParameter("@comments", DbType.String, dr["Comments"]);
             sqlParameters[8] = dbAccess.GetParameter("@defaultOwnerID", DbType.Int32, dr["DefaultOwnerID"]);
             sqlParameters[9] = dbAccess.GetParameter("@statusID", DbType.Int32, dr["StatusID"]);
             sqlParameters[10] = dbAccess.GetParameter("@customerAccess", DbType.Int32, dr["CustomerAccess"]);
             sqlParameters[11] = dbAccess.GetParameter("@ifResolved", DbType.Int32, dr["IfResolved"]);
             sqlParameters[12] = dbAccess.GetParameter("@ifResponded", DbType.Int32, dr["IfResponded"]);
             sqlParameters[13] = dbAccess.GetParameter("@displayOrder", DbType.Int32, dr["DisplayOrder"]);
             sqlParameters[14] = dbAccess.GetParameter("@ifSetSLAStartTime", DbType.Int32, dr["IfSetSLAStartTime"]);
             sqlParameters[15] = dbAccess.GetParameter("@ifClosed", DbType.Int32, dr["IfClosed"]);
         }

         /// <summary>
         /// Deletes the single row that matches the project and status key.
         /// </summary>
         public void DeleteProgressStatusTypes(DBAccess dbAccess, DataRow dr)
         {
             sqlCommand.Append(@"DELETE FROM ProgressStatusTypes
									   WHERE ProjectID=@projectID AND ProgressStatusID=@progressStatusID");

             sqlParameters = new IDataParameter[2];
             // A row in the Deleted state has no current version, and reading it without a version
             // throws. The key is therefore taken from Original. For example, a deleted row with
             // ProjectID 3 and ProgressStatusID 5 yields DELETE … WHERE ProjectID=3 AND
             // ProgressStatusID=5.
             sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
             sqlParameters[1] = dbAccess.GetParameter("@progressStatusID", DbType.Int32, dr["ProgressStatusID", DataRowVersion.Original]);
         }

        /// <summary>
        /// This is the name given to the BaseAccess base class. It matches the table that every
        /// statement above uses.
        /// </summary>
        protected override string TableName
        {
            get { 
				return "ProgressStatusTypes";
			}
        }
    }
    #endregion

}
