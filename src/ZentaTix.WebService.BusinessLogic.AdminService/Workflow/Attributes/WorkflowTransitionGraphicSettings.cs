/*
 * Holds one transition's graphic settings as integer properties and fills them from the current
 * row of a data reader. LoadFromReader reads the nine columns that
 * WorkflowTransitionGraphicSettingsAccess writes. A column holding DBNull leaves its value at
 * zero, and a reader that is null or closed leaves every value at zero.
 */
using System;
using System.Data;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	/// <summary>
	/// Summary description for WorkflowTransitionGraphicSettings.
	/// </summary>
	internal class WorkflowTransitionGraphicSettings
	{
		/// <summary>
		/// Each field backs the like-named property below with no checks, so any integer, including
		/// a negative one, is accepted.
		/// </summary>
		protected int 		projectID;
		protected int 		workflowID;
		protected int 		transitionID;
		protected int		transitionArrowShape;
		protected int		transitionLineStyle;
		protected int		transitionDrawStyle;
		protected int		transitionDrawWidth;
		protected int		transitionColor;
		protected int 		transitionTextOriented;
		

		public int ProjectID
		{
			get {return projectID;}
			set {projectID = value;}
		}

		public int WorkflowID
		{
			get {return workflowID;}
			set {workflowID = value;}
		}

		public int TransitionID
		{
			get {return transitionID;}
			set {transitionID = value;}
		}

		public int TransitionArrowShape
		{
			get {return transitionArrowShape;}
			set {transitionArrowShape = value;}
		}

		public int TransitionLineStyle
		{
			get {return transitionLineStyle;}
			set {transitionLineStyle = value;}
		}

		public int TransitionDrawStyle
		{
			get {return transitionDrawStyle;}
			set {transitionDrawStyle = value;}
		}

		public int TransitionDrawWidth
		{
			get {return transitionDrawWidth;}
			set {transitionDrawWidth = value;}
		}

		public int TransitionColor
		{
			get {return transitionColor;}
			set {transitionColor = value;}
		}

		public int TransitionTextOriented
		{
			get {return transitionTextOriented;}
			set {transitionTextOriented = value;}
		}
		

		/// <summary>
		/// Reads only the reader's current row and never calls Read, so the caller must already
		/// have moved the reader onto a row.
		/// </summary>
		public static WorkflowTransitionGraphicSettings LoadFromReader(IDataReader dr)
		{
			WorkflowTransitionGraphicSettings attribute = new WorkflowTransitionGraphicSettings();
			// A null or closed reader returns an object with every property at zero rather than
			// throwing.
			if (dr!=null && !dr.IsClosed)
			{
				// Each (int) cast unboxes the column value, so a column returned as another
				// numeric type, such as smallint or bigint, throws InvalidCastException.
				if (dr["ProjectID"] != DBNull.Value)
					attribute.ProjectID = (int)dr["ProjectID"];
				if (dr["WorkflowID"] != DBNull.Value)
					attribute.WorkflowID = (int)dr["WorkflowID"];
				if (dr["TransitionID"] != DBNull.Value)
					attribute.TransitionID = (int)dr["TransitionID"];
				if (dr["TransitionArrowShape"] != DBNull.Value)
					attribute.TransitionArrowShape = (int)dr["TransitionArrowShape"];
				if (dr["TransitionLineStyle"] != DBNull.Value)
					attribute.TransitionLineStyle = (int)dr["TransitionLineStyle"];
				if (dr["TransitionDrawStyle"] != DBNull.Value)
					attribute.TransitionDrawStyle = (int)dr["TransitionDrawStyle"];
				if (dr["TransitionDrawWidth"] != DBNull.Value)
					attribute.TransitionDrawWidth = (int)dr["TransitionDrawWidth"];
				if (dr["TransitionColor"] != DBNull.Value)
					attribute.TransitionColor = (int)dr["TransitionColor"];
				if (dr["TransitionTextOriented"] != DBNull.Value)
					attribute.TransitionTextOriented = (int)dr["TransitionTextOriented"];
			}
			// In the returned object, a null column cannot be told apart from a stored zero.
			return attribute;
		}
	}
}
