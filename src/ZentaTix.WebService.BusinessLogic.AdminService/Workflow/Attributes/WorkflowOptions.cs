/*
 * Holds nine integer switches for one project and workflow. Five cover states: owner, who can
 * change, and mandatory, invisible and read-only fields. Four cover transitions: who can perform,
 * and mandatory, invisible and read-only fields. It builds an instance from a data reader record,
 * and LoadFromReader is the one place that maps column names to the plain accessor properties.
 */
using System;
using System.Data;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	/// <summary>
	/// Internal by default. All values start at 0, which is also what a null reader, a closed
	/// reader or a DBNull column leaves behind.
	/// </summary>
	class WorkflowOptions
	{

		#region member veriable
		protected int projectID;
		protected int workflowID;
		protected int enableStateOwner;
		protected int enableStateWhoCanChange;
		protected int enableStateMandatoryField;
		protected int enableStateInvisibleFields;
		protected int enableStateReadOnlyFields;
		protected int enableTransitionWhoCanPerform;
		protected int enableTransitionMandatoryFields;
		protected int enableTransitionInvisibleFields;
		protected int enableTransitionReadOnlyFields;
		#endregion

		public int ProjectID
		{
			get { return projectID; }
			set { projectID = value; }
		}

		public int WorkflowID
		{
			get{return this.workflowID;}
			set{this.workflowID=value;}
		}

		public int EnableStateOwner
		{
			get{return this.enableStateOwner;}
			set{this.enableStateOwner=value;}
		}

		public int EnableStateWhoCanChange
		{
			get{return this.enableStateWhoCanChange;}
			set{this.enableStateWhoCanChange=value;}
		}

		public int EnableStateMandatoryField
		{
			get{return this.enableStateMandatoryField;}
			set{this.enableStateMandatoryField=value;}
		}

		public int EnableStateInvisibleFields
		{
			get{return this.enableStateInvisibleFields;}
			set{this.enableStateInvisibleFields=value;}
		}

		public int EnableStateReadOnlyFields
		{
			get{return this.enableStateReadOnlyFields;}
			set{this.enableStateReadOnlyFields=value;}
		}

		public int EnableTransitionWhoCanPerform
		{
			get{return this.enableTransitionWhoCanPerform;}
			set{this.enableTransitionWhoCanPerform=value;}
		}

		public int EnableTransitionMandatoryFields
		{
			get{return this.enableTransitionMandatoryFields;}
			set{this.enableTransitionMandatoryFields=value;}
		}

		public int EnableTransitionInvisibleFields
		{
			get{return this.enableTransitionInvisibleFields;}
			set{this.enableTransitionInvisibleFields=value;}
		}

		public int EnableTransitionReadOnlyFields
		{
			get{return this.enableTransitionReadOnlyFields;}
			set{this.enableTransitionReadOnlyFields=value;}
		}

		/// <summary>
		/// Reads the reader's current record into a new instance without advancing or closing the
		/// reader, so the caller must position it with Read first. A null or closed reader returns
		/// all zeros, both IDs included, so a caller that must tell "not loaded" apart from stored
		/// zeros has to check the reader itself. Each of the eleven column names must exist in the
		/// result set.
		/// </summary>
		public static WorkflowOptions LoadFromReader(IDataReader dr)
		{
			WorkflowOptions workflowOptions = new WorkflowOptions();
			if(dr!=null && !dr.IsClosed)
			{
				// Each column is skipped when it is DBNull and otherwise unboxed with (int), which
				// accepts only a 32-bit integer. A column of another numeric type throws
				// InvalidCastException.
				if (dr["ProjectID"] != System.DBNull.Value)
					workflowOptions.ProjectID = (int)dr["ProjectID"];
				if (dr["WorkflowID"] != System.DBNull.Value)
					workflowOptions.WorkflowID = (int)dr["WorkflowID"];
				if (dr["EnableStateOwner"] != System.DBNull.Value)
					workflowOptions.EnableStateOwner = (int)dr["EnableStateOwner"];
				if (dr["EnableStateWhoCanChange"] != System.DBNull.Value)
					workflowOptions.EnableStateWhoCanChange = (int)dr["EnableStateWhoCanChange"];
				if (dr["EnableStateMandatoryField"] != System.DBNull.Value)
					workflowOptions.EnableStateMandatoryField = (int)dr["EnableStateMandatoryField"];
				if (dr["EnableStateInvisibleFields"] != System.DBNull.Value)
					workflowOptions.EnableStateInvisibleFields = (int)dr["EnableStateInvisibleFields"];
				if (dr["EnableStateReadOnlyFields"] != System.DBNull.Value)
					workflowOptions.EnableStateReadOnlyFields = (int)dr["EnableStateReadOnlyFields"];
				if (dr["EnableTransitionWhoCanPerform"] != System.DBNull.Value)
					workflowOptions.EnableTransitionWhoCanPerform = (int)dr["EnableTransitionWhoCanPerform"];
				if (dr["EnableTransitionMandatoryFields"] != System.DBNull.Value)
					workflowOptions.EnableTransitionMandatoryFields = (int)dr["EnableTransitionMandatoryFields"];
				if (dr["EnableTransitionInvisibleFields"] != System.DBNull.Value)
					workflowOptions.EnableTransitionInvisibleFields = (int)dr["EnableTransitionInvisibleFields"];
				if (dr["EnableTransitionReadOnlyFields"] != System.DBNull.Value)
					workflowOptions.EnableTransitionReadOnlyFields = (int)dr["EnableTransitionReadOnlyFields"];
			}
			// The instance is returned even when no column was copied, so callers never receive
			// null from this method.
			return workflowOptions;
		}
	}

}
