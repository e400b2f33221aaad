/*
 * Holds one workflow transition row: project, workflow, transition ID and name, and the current
 * and next state IDs. LoadFromReader copies the reader's current record into a new instance. It
 * does not advance the reader, so the caller must call Read first.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	internal class WorkflowTransitionTypes
	{
		#region Fields
		protected int projectID;
		protected int workflowID;
		protected int transitionID;
		protected int currentStateID;
		protected int nextStateID;
		/// <summary>
		/// TransitionName starts empty rather than null, and LoadFromReader keeps that value when
		/// the column is DBNull.
		/// </summary>
		protected string transitionName = string.Empty;
		#endregion

		#region Properties
		public int ProjectID
		{
			get { return projectID; }
			set { projectID = value; }
		}
		public int WorkflowID
		{
			get { return workflowID; }
			set { workflowID = value; }
		}
		public int TransitionID
		{
			get { return transitionID; }
			set { transitionID = value; }
		}
		public string TransitionName
		{
			get { return transitionName; }
			set { transitionName = value; }
		}
		public int CurrentStateID
		{
			get { return currentStateID; }
			set { currentStateID = value; }
		}
		public int NextStateID
		{
			get { return nextStateID; }
			set { nextStateID = value; }
		}
		#endregion

		#region Public methods
		public static WorkflowTransitionTypes LoadFromReader(IDataReader dr)
		{
			WorkflowTransitionTypes transitionType = new WorkflowTransitionTypes();

			// A null or closed reader yields an instance with zero IDs and an empty name rather
			// than an error.
			if (dr != null && !dr.IsClosed)
			{
				// Each column must exist, and when it is not DBNull it must hold exactly an Int32,
				// or a string for the name. The unboxing casts throw on any other type.
				if (dr["ProjectID"] != System.DBNull.Value)
					transitionType.ProjectID = (int) dr["ProjectID"];
				if (dr["WorkflowID"] != System.DBNull.Value)
					transitionType.WorkflowID = (int) dr["WorkflowID"];
				if (dr["TransitionID"] != System.DBNull.Value)
					transitionType.TransitionID = (int) dr["TransitionID"];
				if (dr["TransitionName"] != System.DBNull.Value)
					transitionType.TransitionName = (string) dr["TransitionName"];
				if (dr["CurrentStateID"] != System.DBNull.Value)
					transitionType.CurrentStateID = (int) dr["CurrentStateID"];
				if (dr["NextStateID"] != System.DBNull.Value)
					transitionType.NextStateID = (int) dr["NextStateID"];
			}

			return transitionType;
		}
		#endregion		
	}
}
