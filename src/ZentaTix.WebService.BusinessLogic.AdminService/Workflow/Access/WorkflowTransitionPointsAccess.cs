/*
 * Builds SQL and parameters for the WorkflowTransitionPoints table, where each row stores a
 * PositionX and PositionY pair keyed by ProjectID, WorkflowID, TransitionID and PointID. Each
 * method appends one statement to the inherited sqlCommand builder and replaces sqlParameters, and
 * the caller runs it. The delete and select overloads drop key parts from the right, so the same
 * pattern serves one point, one transition, one workflow or a whole project. None of these methods
 * calls WorkflowCacheManager. The class is internal, so only code in the same assembly can use it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
	//Underlying access to the `WorkflowTransitionPoints` table that is specific to queries
	internal class WorkflowTransitionPointsAccess:BaseAccess
	{   
		/// <summary>
		/// Adding a record to table `WorkflowTransitionPoints`
		/// </summary>
		public void AddRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("insert into WorkflowTransitionPoints(ProjectID,WorkflowID,TransitionID,PointID,PositionX,PositionY) ");
			// Six placeholders, in the column order of the insert list.
			this.sqlCommand.Append(" values(@ProjectID,@WorkflowID,@TransitionID,@PointID,@PositionX,@PositionY)");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[6];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID"]);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,dr["TransitionID"]);
			this.sqlParameters[3] =	access.GetParameter("@PointID",DbType.Int32,dr["PointID"]);
			// Coordinates are bound as Int32 like the key columns, so the row's position values
			// must fit in an int.
			this.sqlParameters[4] =	access.GetParameter("@PositionX",DbType.Int32,dr["PositionX"]);
			this.sqlParameters[5] =	access.GetParameter("@PositionY",DbType.Int32,dr["PositionY"]);
		}

		/// <summary>
		/// Updating a record in table `WorkflowTransitionPoints`
		/// </summary>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("update WorkflowTransitionPoints set PositionX=@PositionX,PositionY=@PositionY ");
			// Only the two coordinates are set; the four key columns stay in the WHERE clause, so
			// an update cannot move a point to another transition or renumber it.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and PointID=@PointID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[6];
			// Coordinates take indexes 0 and 1 and the four key values take 2 to 5, in the order
			// the placeholders appear.
			this.sqlParameters[0] =	access.GetParameter("@PositionX",DbType.Int32,dr["PositionX"]);
			this.sqlParameters[1] =	access.GetParameter("@PositionY",DbType.Int32,dr["PositionY"]);
			this.sqlParameters[2] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
			this.sqlParameters[3] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID"]);
			this.sqlParameters[4] =	access.GetParameter("@TransitionID",DbType.Int32,dr["TransitionID"]);
			this.sqlParameters[5] =	access.GetParameter("@PointID",DbType.Int32,dr["PointID"]);

		}
		
		/// <summary>
		/// Deleting a record in table `WorkflowTransitionPoints`
		/// </summary>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowTransitionPoints ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and PointID=@PointID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[4];
			// Original values are needed because a DataRow in the Deleted state throws when its
			// Current version is read.
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID",DataRowVersion.Original]);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,dr["TransitionID",DataRowVersion.Original]);
			this.sqlParameters[3] =	access.GetParameter("@PointID",dr["PointID",DataRowVersion.Original]);

		}

		/// <summary>
		/// Deleting a record in table `WorkflowTransitionPoints`
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID,int TransitionID,int PointID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowTransitionPoints ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and PointID=@PointID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[4];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,TransitionID);
			this.sqlParameters[3] =	access.GetParameter("@PointID",DbType.Int32,PointID);
		}
		/// <summary>
		/// Deleting a record in table `WorkflowTransitionPoints`
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID,int TransitionID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowTransitionPoints ");
			// Removes all points of one transition whatever their PointID, for example every point
			// with TransitionID 4 in workflow 1 of the project.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,TransitionID);
		}

		/// <summary>
		/// Removes the points of every transition in one workflow.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowTransitionPoints ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
		}

		/// <summary>
		/// Removes the points of every workflow in the project.
		/// </summary>
		public void DeleteRecord(DBAccess access,int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("delete from WorkflowTransitionPoints ");
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}


		/// <summary>
		/// Retrieving a set of records in table `WorkflowTransitionPoints`
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int TransitionID,int PointID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowTransitionPoints ");
			// Matches the full four-part key, so at most one row comes back if that key is unique
			// in the table.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID and PointID=@PointID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[4];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,TransitionID);
			this.sqlParameters[3] =	access.GetParameter("@PointID",DbType.Int32,PointID);

		}

		/// <summary>
		/// Retrieving a set of records in table `WorkflowTransitionPoints`
		/// </summary>
		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID,int TransitionID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowTransitionPoints ");
			// Returns all points of one transition; no ORDER BY is given, so the order of PointID
			// values in the result is left to the database.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and TransitionID=@TransitionID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[3];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
			this.sqlParameters[2] =	access.GetParameter("@TransitionID",DbType.Int32,TransitionID);
		}

		public void SelectRecord(DBAccess access,int ProjectID,int WorkflowID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowTransitionPoints ");
			// Points of every transition in one workflow.
			this.sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
			this.sqlParameters[1] =	access.GetParameter("@WorkflowID",DbType.Int32,WorkflowID);
		}

		public void SelectRecord(DBAccess access,int ProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("Select * from WorkflowTransitionPoints ");
			// Points of every workflow in the project.
			this.sqlCommand.Append(" where ProjectID=@ProjectID ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[1];
			this.sqlParameters[0] =	access.GetParameter("@ProjectID",DbType.Int32,ProjectID);
		}


		/// <summary>
		/// Copies every point of the template project into the new project in one INSERT ... SELECT
		/// and keeps WorkflowID, TransitionID and PointID, so the points stay attached to the same
		/// transition numbers as in the template.
		/// </summary>
		public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
		{
			//sqlCommand Generation
			this.sqlCommand.Append("INSERT INTO WorkflowTransitionPoints (ProjectID,WorkflowID,TransitionID ");
			// With templateProjectID 3 and newProjectID 8, a point keyed (3, 1, 4, 2) at position
			// (120, 60) is inserted as (8, 1, 4, 2) at the same position.
			this.sqlCommand.Append(",PointID,PositionX,PositionY)(SELECT @newProjectID,WorkflowID,TransitionID ");
			this.sqlCommand.Append(",PointID,PositionX,PositionY  FROM WorkflowTransitionPoints ");
			this.sqlCommand.Append("WHERE ProjectID = @templateProjectID) ");

			//sqlParameters Generation
			this.sqlParameters = new IDataParameter[2];
			this.sqlParameters[0] =	access.GetParameter("@newProjectID",DbType.Int32,newProjectID);
			this.sqlParameters[1] =	access.GetParameter("@templateProjectID",DbType.Int32,templateProjectID);
		}

		/// <summary>
		/// Table name given to BaseAccess; the statements above write it out on their own, so a
		/// rename must change both.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "WorkflowTransitionPoints";
			}
		}
	}
}
