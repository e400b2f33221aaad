/*
 * Builds parameterized SQL for TransitionFieldsReadOnly rows, whose key is project, workflow,
 * transition and field, and leaves running it to others. Every method appends its statement to the
 * inherited sqlCommand and assigns a fresh sqlParameters array of Int32 values from the given
 * access object. Since the text accumulates, the builder has to be emptied between calls or the
 * statements run together. Deletes range from one exact row up to a whole project, and each then
 * flags the matching workflow, or the whole project, as expired through WorkflowCacheManager.
 * Inserts, selects and the project copy do not touch that cache.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	/// <summary>
	/// Data Access class for table: TransitionFieldsReadOnly
	/// </summary>
	internal class TransitionFieldsReadOnlyAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region Table Access Methods

		/// <summary>
		/// Uses the row's default version, so a newly added DataTable row supplies its current key
		/// values; all four are sent as DbType.Int32.
		/// </summary>
		public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{			
			sqlCommand.Append("insert into TransitionFieldsReadOnly(ProjectID,WorkflowID,TransitionID,FieldID) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@FieldID)");

			// Sized to the four placeholders in the values list. Assigning a new array discards
			// earlier parameters, whereas the command text keeps growing.
			sqlParameters= new System.Data.IDataParameter[4];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID"]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID"]);
			sqlParameters[3] = access.GetParameter("@FieldID", System.Data.DbType.Int32, dr["FieldID"]);
		}


		/// <summary>
		/// Matches all four key columns, so at most one stored row goes. It reads
		/// DataRowVersion.Original because a Deleted row exposes no current values, and the
		/// originals still identify the stored row when its keys were changed before deletion.
		/// </summary>
		public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{
			sqlCommand.Append("delete from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and FieldID=@FieldID");

			sqlParameters= new System.Data.IDataParameter[4];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID", System.Data.DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID", System.Data.DataRowVersion.Original]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID", System.Data.DataRowVersion.Original]);
			sqlParameters[3] = access.GetParameter("@FieldID", System.Data.DbType.Int32, dr["FieldID", System.Data.DataRowVersion.Original]);

            // Cache expiry runs only after the parameters are built. Casting a DBNull original to
            // int throws, with the delete text already appended.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", System.Data.DataRowVersion.Original],
                                                    (int)dr["WorkflowID", System.Data.DataRowVersion.Original], true);
		}


		/// <summary>
		/// Clears the read-only markings for all fields of one transition. With ProjectID 4,
		/// WorkflowID 1, TransitionID 6, every row holding those values is removed regardless of
		/// FieldID.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("delete from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			sqlParameters= new System.Data.IDataParameter[3];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}

			
		/// <summary>
		/// Removes the rows for every transition of the workflow; the cache is expired for the same
		/// project and workflow as in the narrower deletes.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{	

			sqlCommand.Append("delete from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			sqlParameters= new System.Data.IDataParameter[2];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}

			
		/// <summary>
		/// Deletes across all workflows of the project and therefore expires by project ID alone,
		/// using the two-argument SetWorkflowExpired.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{		

			sqlCommand.Append("delete from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
		}

		/// <summary>
		/// Selects follow the delete key prefixes (project; project and workflow; project, workflow
		/// and transition), return every column and never expire the cache.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{			
			sqlCommand.Append("select * from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
		}
			

		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{			
				
			sqlCommand.Append("select *  from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			
			sqlParameters= new System.Data.IDataParameter[2];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
		}
			

		/// <summary>
		/// The narrowest read here stops at transition; to reach one field, filter the returned
		/// rows on FieldID.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("select *  from TransitionFieldsReadOnly ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			sqlParameters= new System.Data.IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);
		}

        /// <summary>
        /// Duplicates every template-project row under the new project and keeps WorkflowID,
        /// TransitionID and FieldID. A row (2, 4, 1, 8) copied to project 9 becomes (9, 4, 1, 8).
        /// An empty template adds no rows.
        /// </summary>
        public void CopyRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TransitionFieldsReadOnly(ProjectID,WorkflowID,TransitionID,FieldID) ");
            // The constant @newProjectID in the select list becomes ProjectID for each inserted
            // row.
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,TransitionID,FieldID ");
            sqlCommand.Append("FROM TransitionFieldsReadOnly WHERE ProjectID = @templateProjectID) ");

            // The parameter order here is the reverse of the method's arguments, so keep each
            // value tied to its own name.
            sqlParameters= new System.Data.IDataParameter[2];			
            sqlParameters[0] = access.GetParameter("@newProjectID", System.Data.DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", System.Data.DbType.Int32, templateProjectID);
		}

		#endregion

        /// <summary>
        /// Has to match the table named in the SQL strings above; renaming only one leaves them
        /// inconsistent.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "TransitionFieldsReadOnly";
            }
        }
	}
}
