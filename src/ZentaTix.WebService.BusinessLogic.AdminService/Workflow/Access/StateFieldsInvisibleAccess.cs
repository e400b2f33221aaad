namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	using System;
	using System.Data;
	using ZentaTix.Windows.Framework.DataAccess;
	using DA = ZentaTix.WebService.Framework.DataUtility;

	/// <summary>
	/// Handles the access to the database, it sets the sql commands and parameters
	/// used to read and write the fields hidden in workflow states
	/// </summary>
	internal class StateFieldsInvisibleAccess : DA.BaseAccess
	{
		#region Interface Methods
        /// <summary>
        /// Marks one field as hidden in one state of one workflow. All four columns form the row
        /// identity that the deletes below use.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("insert into StateFieldsInvisible(ProjectID,WorkflowID,StateID,FieldID) ");
            sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@FieldID)");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID"]);
        }

        /// <summary>
        /// Removes one hidden field, read from the Original values because the row is already
        /// deleted.
        /// </summary>
        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("delete from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID and FieldID=@FieldID");

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@FieldID", DbType.Int32, dr["FieldID", DataRowVersion.Original]);
            // The workflow cache is marked expired while the command is built, before the delete
            // runs, and it stays marked even if the delete fails.
            WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID",DataRowVersion.Original],(int)dr["WorkflowID",DataRowVersion.Original],true);

        }

        /// <summary>
        /// Deletes a field associated to a state from the sql table by specifying and identifier
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="WorkflowID"></param>
        /// <param name="StateID"></param>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID, int StateID)
        {
            sqlCommand.Append("delete from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID ");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);

        }

        /// <summary>
        /// Deletes a field associated to a state from the sql table by specifying and identifier
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="WorkflowID"></param>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("delete from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
        }
        /// <summary>
        /// Deletes a field associated to a state from the sql table by specifying and identifier
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("delete from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            // Only the project is known here, so the whole project is expired.
            WorkflowCacheManager.SetWorkflowExpired(ProjectID,true);
        }
        /// <summary>
        /// Selects all the records from the workflow associated fields
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Narrows the project query to one workflow; the overload below narrows it to one state.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("select *  from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }

        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID, int StateID)
        {
            sqlCommand.Append("select *  from StateFieldsInvisible ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
        }

        /// <summary>
        /// Set the sql procedure to copy the values of the original project to a new created project
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
		public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
		{
            sqlCommand.Append("INSERT INTO StateFieldsInvisible(ProjectID,WorkflowID,StateID,FieldID) ");
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,FieldID ");
            sqlCommand.Append("FROM StateFieldsInvisible WHERE ProjectID = @templateProjectID) ");
            
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		}

        #region Overridden Properties
        /// <summary>
        /// Gets the name of the sql table 
        /// </summary>
        protected override string TableName
        {
            get
            {
                return "StateFieldsInvisible";
            }
        }
        #endregion
        #endregion
    }
}
