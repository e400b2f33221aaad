/*
 * Builds parameterized SQL for the Workflow table, keyed by ProjectID and WorkflowID and carrying
 * a WorkflowName. Whenever an update or delete is prepared, it also marks the cached workflows
 * expired through WorkflowCacheManager. As in AccountPrivilegeAccess, each method only fills
 * sqlCommand and sqlParameters for the caller to execute later.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.WebService.Framework;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	public class WorkflowAccess:Framework.DataUtility.BaseAccess
	{
		public void AddRecord(DBAccess access,DataRow dr)
		{				
			sqlCommand.Append("insert into Workflow(ProjectID,WorkflowID,WorkflowName) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@WorkflowName)");
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
			sqlParameters[2] = access.GetParameter("@WorkflowName",DbType.String, dr["WorkflowName"]);
		}
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("update Workflow set WorkflowName=@WorkflowName ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			sqlParameters = new IDataParameter[3];
			sqlParameters[0] = access.GetParameter("@WorkflowName", DbType.String, dr["WorkflowName"]);
			sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[2] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
			
			// The cache is marked expired while the command is only being built, so this happens
			// even if the statement is never run or fails. The casts unbox the row values and
			// throw InvalidCastException if a column holds DBNull or anything other than an Int32.
			WorkflowCacheManager.SetWorkflowExpired((int)dr["ProjectID"],(int)dr["WorkflowID"],true);
		}
		public void DeleteRecord(DBAccess access, int ProjectID,int WorkflowID)
		{
			sqlCommand.Append("delete from Workflow ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
			
			WorkflowCacheManager.SetWorkflowExpired(ProjectID,WorkflowID,true);
		}
		/// <summary>
		/// Removes every workflow of a project at once and expires the cache through the
		/// project-wide overload rather than once per workflow.
		/// </summary>
		public void DeleteRecord(DBAccess access, int ProjectID)
		{
			sqlCommand.Append("delete from Workflow ");
			sqlCommand.Append(" where ProjectID=@ProjectID");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);

			WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
		}
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("select * from Workflow ");
			sqlCommand.Append(" where ProjectID=@ProjectID");
			sqlParameters = new IDataParameter[1];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
		}
		public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID)
		{
			sqlCommand.Append("select *  from Workflow ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID",DbType.Int32, WorkflowID);
		}
		/// <summary>
		/// Copies each workflow of the template project to the new project in a single
		/// insert-select, keeping WorkflowID and WorkflowName. With three template workflows, three
		/// rows are added under newProjectID; a template with none adds nothing. Unlike the update
		/// and the deletes, this method expires no cache entry.
		/// </summary>
		public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
		{
			sqlCommand.Append("INSERT INTO Workflow (ProjectID,WorkflowID,WorkflowName)");
			sqlCommand.Append("(SELECT @newProjectID,WorkflowID,WorkflowName ");
			sqlCommand.Append("FROM Workflow WHERE ProjectID = @templateProjectID)");		
			
			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
			sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		}
		protected override string TableName
		{
			get{return "Workflow";}
		}
	}
}
