/*
 * Builds parameterized SQL for TransitionWhoCanPerform rows, each keyed by project, workflow,
 * transition, member ID and member type, without executing it. Each method appends text to the
 * inherited sqlCommand and sets a new inherited sqlParameters array of Int32 values built through
 * the supplied access object. The text accumulates across calls, so a reset is needed between
 * statements. Delete overloads range from one exact five-column row up to a whole project, and
 * each then marks the workflow or project as expired in WorkflowCacheManager. The insert, select
 * and copy methods leave that cache untouched.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	/// <summary>
	/// Data Access class for table: TransitionWhoCanPerform
	/// </summary>
	internal class TransitionWhoCanPerformAccess:ZentaTix.WebService.Framework.DataUtility.BaseAccess
	{
		#region Table Access Methods

		/// <summary>
		/// Takes the five values from the row's default version, which is the current data for a
		/// newly added DataTable row; each is declared DbType.Int32, MemberType included.
		/// </summary>
		public void AddRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{			
			sqlCommand.Append("insert into TransitionWhoCanPerform(ProjectID,WorkflowID,TransitionID,MemberID,MemberType) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@MemberID,@MemberType)");

			// Five parameters, one per placeholder. A new array replaces older ones, while the SQL
			// text keeps accumulating.
			sqlParameters= new System.Data.IDataParameter[5];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID"]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID"]);
			sqlParameters[3] = access.GetParameter("@MemberID", System.Data.DbType.Int32, dr["MemberID"]);
			sqlParameters[4] = access.GetParameter("@MemberType", System.Data.DbType.Int32, dr["MemberType"]);
		}


		/// <summary>
		/// Both MemberID and MemberType take part in the match, so two rows with the same MemberID
		/// but different MemberType are separate and only one is deleted. Original versions are
		/// read because a Deleted row has no current values and the originals identify the stored
		/// row even after its keys were edited.
		/// </summary>
		public void DeleteRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, System.Data.DataRow dr)
		{
			sqlCommand.Append("delete from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and MemberID=@MemberID and MemberType=@MemberType");

			sqlParameters= new System.Data.IDataParameter[5];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, dr["ProjectID", System.Data.DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, dr["WorkflowID", System.Data.DataRowVersion.Original]);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, dr["TransitionID", System.Data.DataRowVersion.Original]);
			sqlParameters[3] = access.GetParameter("@MemberID", System.Data.DbType.Int32, dr["MemberID", System.Data.DataRowVersion.Original]);
			sqlParameters[4] = access.GetParameter("@MemberType", System.Data.DbType.Int32, dr["MemberType", System.Data.DataRowVersion.Original]);

            // The cache is expired after the parameters are built; the (int) casts throw on a
            // DBNull original, after the SQL has been appended.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID", System.Data.DataRowVersion.Original],
                                                    (int)dr["WorkflowID", System.Data.DataRowVersion.Original], true);
		}


		/// <summary>
		/// Removes every member entry, of any member type, for one transition. For example,
		/// ProjectID 5, WorkflowID 2, TransitionID 7 deletes all rows with those values regardless
		/// of MemberID or MemberType.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("delete from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			sqlParameters= new System.Data.IDataParameter[3];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}

			
		/// <summary>
		/// Covers every transition of the workflow and expires the same project and workflow pair
		/// as the narrower overloads.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{	

			sqlCommand.Append("delete from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			sqlParameters= new System.Data.IDataParameter[2];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}

			
		/// <summary>
		/// Project-wide delete, so only the project ID is passed to SetWorkflowExpired.
		/// </summary>
		public void DeleteRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{		

			sqlCommand.Append("delete from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];		
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);

            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
		}

		/// <summary>
		/// The selects mirror the delete prefixes of project, workflow and transition, return all
		/// columns and do not change the cache.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID)
		{			
			sqlCommand.Append("select * from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters= new System.Data.IDataParameter[1];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
		}
			

		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID)
		{			
				
			sqlCommand.Append("select *  from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			
			sqlParameters= new System.Data.IDataParameter[2];			
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
		}
			

		/// <summary>
		/// No select here filters on member, so deciding whether a given member ID and type is
		/// listed for the transition means scanning these rows.
		/// </summary>
		public void SelectRecord
			(ZentaTix.Windows.Framework.DataAccess.DBAccess access, 
			int ProjectID, 
			int WorkflowID, 
			int TransitionID)
		{
			sqlCommand.Append("select *  from TransitionWhoCanPerform ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			sqlParameters= new System.Data.IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", System.Data.DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", System.Data.DbType.Int32, WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", System.Data.DbType.Int32, TransitionID);
		}

        /// <summary>
        /// Clones all member rows of the template project into the new project and keeps
        /// WorkflowID, TransitionID, MemberID and MemberType. A row (1, 3, 2, 40, 1) copied to
        /// project 6 becomes (6, 3, 2, 40, 1). An empty template inserts nothing.
        /// </summary>
        public void CopyRecord(ZentaTix.Windows.Framework.DataAccess.DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO TransitionWhoCanPerform(ProjectID,WorkflowID,TransitionID,MemberID,MemberType) ");
            // @newProjectID is a constant select column that takes the place of ProjectID on every
            // copied row.
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,TransitionID,MemberID,MemberType ");
            sqlCommand.Append("FROM TransitionWhoCanPerform WHERE ProjectID = @templateProjectID) ");

            // The new ID is listed first, the reverse of the method's arguments, so keep each
            // value with its matching name.
            sqlParameters = new System.Data.IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", System.Data.DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", System.Data.DbType.Int32, templateProjectID);
        }

        #endregion

        /// <summary>
        /// Must match the table named in the SQL strings above, or the two will refer to different
        /// tables.
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "TransitionWhoCanPerform";
            }
        }
	}
}
