/*
 * Builds parameterized SQL for TransitionFieldsMandatory rows, each keyed by project, workflow,
 * transition and field, but never runs it. Each method appends statement text to the inherited
 * sqlCommand and replaces the inherited sqlParameters with Int32 parameters made by the supplied
 * access object. Because text is appended rather than assigned, a second call on the same instance
 * adds its statement after the first unless the builder is reset in between. Delete overloads
 * narrow the match from a whole project down to one full key and then mark the affected workflow
 * or project as expired in WorkflowCacheManager. Add, select and copy leave that cache alone.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	/// <summary>
	/// Data Access class for table: TransitionFieldsMandatory
	/// </summary>
	internal class TransitionFieldsMandatoryAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region Table Access Methods

		/// <summary>
		/// Reads the key values from the row's default version, which suits a row newly added to a
		/// DataTable; each value is declared as DbType.Int32.
		/// </summary>
		public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{			
			sqlCommand.Append("insert into TransitionFieldsMandatory(ProjectID,WorkflowID,TransitionID,FieldID) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@FieldID)");

			// One parameter per placeholder in the values list. A new array replaces any earlier
			// one, while the SQL text above is added to whatever sqlCommand already holds.
			sqlParameters= new System.Data.IDataParameter[4];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID"]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID"]);
			sqlParameters[3] = access.GetParameter("@FieldID", System.Data.DbType.Int32, dr["FieldID"]);
		}


		/// <summary>
		/// Deletes exactly one mapping by matching all four key columns. The values come from
		/// DataRowVersion.Original because a row marked Deleted in a DataTable has no current
		/// version to read, and the original values identify the row as it was stored even if its
		/// keys were edited before deletion.
		/// </summary>
		public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{
			sqlCommand.Append("delete from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and FieldID=@FieldID");

			sqlParameters= new System.Data.IDataParameter[4];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID", System.Data.DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID", System.Data.DataRowVersion.Original]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID", System.Data.DataRowVersion.Original]);
			sqlParameters[3] = access.GetParameter("@FieldID", System.Data.DbType.Int32, dr["FieldID", System.Data.DataRowVersion.Original]);

            // Expires the cache for the row's project and workflow after the parameters are built;
            // either (int) cast throws if its original value is DBNull, and by then the SQL text
            // has already been appended.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", System.Data.DataRowVersion.Original],
                                                    (int)dr["WorkflowID", System.Data.DataRowVersion.Original], true); 
		}


		/// <summary>
		/// Removes the entries for all fields of one transition. For example, ProjectID 3,
		/// WorkflowID 2, TransitionID 8 deletes every row with those three values, whatever its
		/// FieldID.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("delete from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			sqlParameters= new System.Data.IDataParameter[3];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}

			
		/// <summary>
		/// Covers all transitions of one workflow, yet expires the same project and workflow pair
		/// as the narrower overloads.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{			
			sqlCommand.Append("delete from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			sqlParameters= new System.Data.IDataParameter[2];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);

		}

			
		/// <summary>
		/// Widest delete, over every workflow in the project, so it calls the SetWorkflowExpired
		/// overload that takes only the project ID.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{
			sqlCommand.Append("delete from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
		}

		/// <summary>
		/// The select overloads use the same key prefixes as the deletes: project; project and
		/// workflow; project, workflow and transition. They return all columns and do not touch the
		/// workflow cache.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{
			sqlCommand.Append("select * from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
		}
			

		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{		
			sqlCommand.Append("select *  from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			
			sqlParameters= new System.Data.IDataParameter[2];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
		}
			

		/// <summary>
		/// Narrowest select in this class; no overload filters on FieldID, so a single row has to
		/// be picked from these results.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("select *  from TransitionFieldsMandatory ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");

			sqlParameters= new System.Data.IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);
		}

        /// <summary>
        /// Copies every row of templateProjectID under newProjectID and keeps the workflow,
        /// transition and field IDs. For example, template row (1, 5, 3, 9) becomes (7, 5, 3, 9)
        /// when newProjectID is 7. A template with no rows inserts nothing.
        /// </summary>
        public void CopyRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TransitionFieldsMandatory(ProjectID,WorkflowID,TransitionID,FieldID) ");
            // @newProjectID is selected as a constant column, so it takes the place of ProjectID
            // in each copied row.
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,TransitionID,FieldID ");
            sqlCommand.Append("FROM TransitionFieldsMandatory WHERE ProjectID= @templateProjectID) ");

            // The array lists the new ID first even though the method takes the template ID first,
            // so keep each value paired with its own parameter name.
            sqlParameters= new System.Data.IDataParameter[2];			
            sqlParameters[0] = access.GetParameter("@newProjectID", System.Data.DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", System.Data.DbType.Int32, templateProjectID);
		}

		#endregion


        /// <summary>
        /// Must name the same table as the SQL strings above, or the two will refer to different
        /// tables.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "TransitionFieldsMandatory";
            }
        }
	}
}
