/*
 * Holds one project's workflow drawing settings as plain integers: shapes, widths, colours, and
 * line and arrow styles for states and transitions. It also builds an instance from the current
 * record of a data reader. LoadFromReader is the only code here that fills the object from data;
 * the properties just read and write their backing fields without checks.
 */
using System;
using System.Data;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	/// <summary>
	/// Internal, since it has no access modifier, so only code in the same assembly can use it.
	/// Every setting is 0 until it is set.
	/// </summary>
	class WorkFlowSettings
	{

		#region member veriable
		protected int projectID;
		protected int stateNodeShape;
		protected int stateDrawWidth;
		protected int stateColor;
		protected int stateBorderColor;
		protected int stateTextColor;
		protected int transitionArrowShape;
		protected int transitionLineStyle;
		protected int transitionDrawStyle;
		protected int transitionDrawWidth;
		protected int transitionColor;
		protected int transitionTextOriented;
		#endregion

		public int ProjectID
		{
			get { return projectID; }
			set { projectID = value; }
		}

		public int StateNodeShape
		{
			get{return this.stateNodeShape;}
			set{this.stateNodeShape=value;}
		}

		public int StateDrawWidth
		{
			get{return this.stateDrawWidth;}
			set{this.stateDrawWidth=value;}
		}

		public int StateColor
		{
			get{return this.stateColor;}
			set{this.stateColor=value;}
		}

		public int StateBorderColor
		{
			get{return this.stateBorderColor;}
			set{this.stateBorderColor=value;}
		}

		public int StateTextColor
		{
			get{return this.stateTextColor;}
			set{this.stateTextColor=value;}
		}

		public int TransitionArrowShape
		{
			get{return this.transitionArrowShape;}
			set{this.transitionArrowShape=value;}
		}

		public int TransitionLineStyle
		{
			get{return this.transitionLineStyle;}
			set{this.transitionLineStyle=value;}
		}

		public int TransitionDrawStyle
		{
			get{return this.transitionDrawStyle;}
			set{this.transitionDrawStyle=value;}
		}

		public int TransitionDrawWidth
		{
			get{return this.transitionDrawWidth;}
			set{this.transitionDrawWidth=value;}
		}

		public int TransitionColor
		{
			get{return this.transitionColor;}
			set{this.transitionColor=value;}
		}
		public int TransitionTextOriented 
		{ 
			get{return this.transitionTextOriented;}
			set{this.transitionTextOriented=value;}
		}

		/// <summary>
		/// Copies each named column of the reader's current record into a new instance. The caller
		/// must already have called Read, because this method neither advances nor closes the
		/// reader. A null or closed reader gives an instance with every value 0, and a DBNull
		/// column leaves its property at 0, so a 0 can mean a stored zero or no data. Every column
		/// named here must exist in the result set.
		/// </summary>
		public static WorkFlowSettings LoadFromReader(IDataReader dr)
		{
			WorkFlowSettings workFlowSettings = new WorkFlowSettings();
			if(dr!=null && !dr.IsClosed)
			{
				// The (int) cast unboxes, so the column must arrive as a 32-bit integer. A
				// smallint or bigint column throws InvalidCastException instead of converting.
				if (dr["ProjectID"] != System.DBNull.Value)
					workFlowSettings.ProjectID = (int)dr["ProjectID"];
				if (dr["StateNodeShape"] != System.DBNull.Value)
					workFlowSettings.StateNodeShape = (int)dr["StateNodeShape"];
				if (dr["StateDrawWidth"] != System.DBNull.Value)
					workFlowSettings.StateDrawWidth = (int)dr["StateDrawWidth"];
				if (dr["StateColor"] != System.DBNull.Value)
					workFlowSettings.StateColor = (int)dr["StateColor"];
				if (dr["StateBorderColor"] != System.DBNull.Value)
					workFlowSettings.StateBorderColor = (int)dr["StateBorderColor"];
				if (dr["StateTextColor"] != System.DBNull.Value)
					workFlowSettings.StateTextColor = (int)dr["StateTextColor"];
				if (dr["TransitionArrowShape"] != System.DBNull.Value)
					workFlowSettings.TransitionArrowShape = (int)dr["TransitionArrowShape"];
				if (dr["TransitionLineStyle"] != System.DBNull.Value)
					workFlowSettings.TransitionLineStyle = (int)dr["TransitionLineStyle"];
				if (dr["TransitionDrawStyle"] != System.DBNull.Value)
					workFlowSettings.TransitionDrawStyle = (int)dr["TransitionDrawStyle"];
				if (dr["TransitionDrawWidth"] != System.DBNull.Value)
					workFlowSettings.TransitionDrawWidth = (int)dr["TransitionDrawWidth"];
				if (dr["TransitionColor"] != System.DBNull.Value)
					workFlowSettings.TransitionColor = (int)dr["TransitionColor"];
				if (dr["TransitionTextOriented"] != System.DBNull.Value)
					workFlowSettings.TransitionTextOriented = (int)dr["TransitionTextOriented"];
			}
			// Always returns an instance, never null, even when nothing could be read.
			return workFlowSettings;
		}
	}

}
