/*
 * Builds parameterized SQL for WorkflowTransitionGraphicSettings rows, which store the drawing
 * style of one workflow transition as integers and are keyed by ProjectID, WorkflowID and
 * TransitionID together. Each method appends one statement to the inherited sqlCommand and assigns
 * a new sqlParameters array, and none executes anything. The delete and select overloads narrow
 * the key from all three parts down to ProjectID alone. CopyRecord duplicates one project's rows
 * under another ProjectID in a single INSERT ... SELECT. The column names match those that
 * WorkflowTransitionGraphicSettings.LoadFromReader reads.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	/// <summary>
	/// Summary description for WorkflowTransitionGraphicSettingsAccess.
	/// </summary>
	internal class WorkflowTransitionGraphicSettingsAccess : BaseAccess
	{
		/// <summary>
		/// Inserts one full row, with all three key parts taken from the DataRow. The column list,
		/// placeholders and parameter slots share one order.
		/// </summary>
		public void AddRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("insert into WorkflowTransitionGraphicSettings(ProjectID,WorkflowID,TransitionID,TransitionArrowShape,TransitionLineStyle,TransitionDrawStyle,TransitionDrawWidth,TransitionColor,TransitionTextOriented) ");
			sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@TransitionArrowShape,@TransitionLineStyle,@TransitionDrawStyle,@TransitionDrawWidth,@TransitionColor,@TransitionTextOriented)");

			sqlParameters = new IDataParameter[9];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
			sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);
			sqlParameters[3] = access.GetParameter("@TransitionArrowShape", DbType.Int32, dr["TransitionArrowShape"]);
			sqlParameters[4] = access.GetParameter("@TransitionLineStyle", DbType.Int32, dr["TransitionLineStyle"]);
			sqlParameters[5] = access.GetParameter("@TransitionDrawStyle", DbType.Int32, dr["TransitionDrawStyle"]);
			sqlParameters[6] = access.GetParameter("@TransitionDrawWidth", DbType.Int32, dr["TransitionDrawWidth"]);
			sqlParameters[7] = access.GetParameter("@TransitionColor", DbType.Int32, dr["TransitionColor"]);
			sqlParameters[8] = access.GetParameter("@TransitionTextOriented", DbType.Int32, dr["TransitionTextOriented"]);

		}
		
		/// <summary>
		/// Rewrites the six style values of the row matched by all three key parts. The key columns
		/// are not in SET, so they never change, and a key with no row updates nothing.
		/// </summary>
		public void UpdateRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("update WorkflowTransitionGraphicSettings set TransitionArrowShape=@TransitionArrowShape,TransitionLineStyle=@TransitionLineStyle,TransitionDrawStyle=@TransitionDrawStyle,TransitionDrawWidth=@TransitionDrawWidth,TransitionColor=@TransitionColor,TransitionTextOriented=@TransitionTextOriented ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");

			// Slots 0–5 hold the SET values and slots 6–8 the key, the opposite of AddRecord,
			// which puts the key first. Values come from the row's default version, so an edited
			// key would target the new key.
			sqlParameters = new IDataParameter[9];

			sqlParameters[0] = access.GetParameter("@TransitionArrowShape", DbType.Int32, dr["TransitionArrowShape"]);
			sqlParameters[1] = access.GetParameter("@TransitionLineStyle", DbType.Int32, dr["TransitionLineStyle"]);
			sqlParameters[2] = access.GetParameter("@TransitionDrawStyle", DbType.Int32, dr["TransitionDrawStyle"]);
			sqlParameters[3] = access.GetParameter("@TransitionDrawWidth", DbType.Int32, dr["TransitionDrawWidth"]);
			sqlParameters[4] = access.GetParameter("@TransitionColor", DbType.Int32, dr["TransitionColor"]);
			sqlParameters[5] = access.GetParameter("@TransitionTextOriented", DbType.Int32, dr["TransitionTextOriented"]);
			sqlParameters[6] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
			sqlParameters[7] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
			sqlParameters[8] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);
		}

		/// <summary>
		/// Removes one transition's settings using the key the DataRow originally held. This works
		/// for a row already marked Deleted, whose current values can no longer be read.
		/// </summary>
		public void DeleteRecord(DBAccess access, DataRow dr)
		{
			sqlCommand.Append("delete from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");
			sqlParameters = new IDataParameter[3];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,dr["WorkflowID",DataRowVersion.Original]);
			sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32,dr["TransitionID",DataRowVersion.Original]);
		}

		/// <summary>
		/// The same single-transition delete, with the key passed as plain ints instead of a
		/// DataRow.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID, int WorkflowID, int TransitionID)
		{
			sqlCommand.Append("delete from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");
			sqlParameters = new IDataParameter[3];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32,TransitionID);
		}

		/// <summary>
		/// Drops the settings of every transition in one workflow: for ProjectID 5 and WorkflowID 2
		/// it removes (5,2,1), (5,2,7) and any other row whose first two key parts match.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID, int WorkflowID)
		{
			sqlCommand.Append("delete from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			sqlParameters = new IDataParameter[2];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,WorkflowID);
		}

		/// <summary>
		/// The widest delete: every row of the project, whatever its workflow or transition.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("delete from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID ");
			sqlParameters = new IDataParameter[1];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
		}

		
		/// <summary>
		/// Returns the rows matching all three key parts. SELECT * yields whatever columns the
		/// table defines.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID, int WorkflowID, int TransitionID)
		{
			sqlCommand.Append("Select * from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID");
			sqlParameters = new IDataParameter[3];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,WorkflowID);
			sqlParameters[2] = access.GetParameter("@TransitionID", DbType.Int32,TransitionID);
		}

		/// <summary>
		/// Returns every transition's settings for one workflow of the project.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID, int WorkflowID)
		{
			sqlCommand.Append("Select * from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");
			sqlParameters = new IDataParameter[2];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
			sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,WorkflowID);
		}

		/// <summary>
		/// Returns every row of the project.
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID)
		{
			sqlCommand.Append("Select * from WorkflowTransitionGraphicSettings ");
			sqlCommand.Append(" where ProjectID=@ProjectID ");
			sqlParameters = new IDataParameter[1];

			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32,ProjectID);
		}

		
		/// <summary>
		/// Copy Project workflow into a specified project
		/// </summary>
		/// <param name="access"></param>
		/// <param name="templateProjectID"></param>
		/// <param name="newProjectID"></param>
		public void CopyRecord(DBAccess access,int templateProjectID, int newProjectID)
		{
			// Copies every row of templateProjectID to newProjectID, keeping each WorkflowID,
			// TransitionID and style value. With template 1 holding (1,3,7) and (1,3,8) and
			// newProjectID 9, it adds (9,3,7) and (9,3,8). A template with no rows adds nothing,
			// and rows already under newProjectID are not removed first.
			sqlCommand.Append("INSERT INTO WorkflowTransitionGraphicSettings (ProjectID,WorkflowID,TransitionID ");
			sqlCommand.Append(",TransitionArrowShape,TransitionLineStyle,TransitionDrawStyle,TransitionDrawWidth ");
			sqlCommand.Append(",TransitionColor,TransitionTextOriented)(SELECT @newProjectID,WorkflowID,TransitionID ");
			sqlCommand.Append(",TransitionArrowShape,TransitionLineStyle,TransitionDrawStyle,TransitionDrawWidth ");
			sqlCommand.Append(",TransitionColor,TransitionTextOriented FROM WorkflowTransitionGraphicSettings ");
			sqlCommand.Append("WHERE ProjectID = @templateProjectID ) ");
		
			sqlParameters = new IDataParameter[2];

			sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
			sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
		
			
		}

		
		/// <summary>
		/// Overrides the BaseAccess table name with the table that every statement in this class
		/// targets.
		/// </summary>
		override protected string TableName
		{
			get 	
			{ 
				return "WorkflowTransitionGraphicSettings"; 
			}
		}
	}
}
