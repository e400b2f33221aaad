/*
 * Builds the SQL for adding, reading, deleting and copying StatePossibleOwner rows, keyed by
 * project, workflow, state and owner. Each method appends its text to sqlCommand and replaces
 * sqlParameters without executing anything. The delete builders also mark the affected workflow
 * cache as expired through WorkflowCacheManager. They do this while building the command, before
 * the delete itself runs. Add, select and copy leave the cache alone.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	internal class StatePossibleOwnerAccess : BaseAccess
	{
		protected override string TableName
		{
			get
			{
				return "StatePossibleOwner";
			}
		}
		public void AddRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("insert into StatePossibleOwner(ProjectID,WorkflowID,StateID,OwnerID,OwnerType) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@OwnerID,@OwnerType)");

			sqlParameters = new IDataParameter[5];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
            sqlParameters[3] = access.GetParameter("@OwnerID", DbType.Int32, dr["OwnerID"]);
            sqlParameters[4] = access.GetParameter("@OwnerType", DbType.Int32, dr["OwnerType"]);
		}
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("delete from StatePossibleOwner ");
			// All five columns are matched, so only the single owner entry the DataRow was loaded
			// from is removed; other owners of the same state stay.
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID and OwnerID=@OwnerID and OwnerType=@OwnerType");

			sqlParameters = new IDataParameter[5];
            // Original values are read because a row marked Deleted has no current version to
            // read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@OwnerID", DbType.Int32, dr["OwnerID", DataRowVersion.Original]);
            sqlParameters[4] = access.GetParameter("@OwnerType", DbType.Int32, dr["OwnerType", DataRowVersion.Original]);
			
			//设置Cache过期
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID",DataRowVersion.Original],(int)dr["WorkflowID",DataRowVersion.Original],true);
		}
		/// <summary>
		/// Removes every owner of one state, for example all owners of state 3 in workflow 7 of
		/// project 2, and passes only that workflow to the cache expiry.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID,int StateID)
		{
			sqlCommand.Append("delete from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
			
			//设置Cache过期
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}
		/// <summary>
		/// Widens the delete to all states of the workflow; the cache expiry is the same as for a
		/// single state, since both cases are limited to one workflow.
		/// </summary>
		public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
		{
			sqlCommand.Append("delete from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);

            //设置Cache过期
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, WorkflowID, true);
		}
        public void DeleteRecord(DBAccess access,int ProjectID)
        {
			sqlCommand.Append("delete from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			
			//设置Cache过期
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("select * from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID");

			sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			sqlCommand.Append("select *  from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
		}
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int StateID)
		{
			sqlCommand.Append("select *  from StatePossibleOwner ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");

			sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
		}
		//复制State相关内容
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
			// Copies all owner rows of the template project in one INSERT ... SELECT, keeping
			// WorkflowID, StateID, OwnerID and OwnerType and replacing only ProjectID; no cache
			// entry is expired here.
			sqlCommand.Append("INSERT INTO StatePossibleOwner(ProjectID,WorkflowID,StateID,OwnerID,OwnerType) ");
			sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,OwnerID,OwnerType ");
			sqlCommand.Append(" FROM StatePossibleOwner WHERE ProjectID = @templateProjectID) ");

			sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		}
	}
}
