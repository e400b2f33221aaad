/*
 * Holds one workflow's project ID, workflow ID and name, filled from the current row of a data
 * reader by the static LoadFromReader.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	using System;
	using System.Data;
	/// <summary>
	/// Gives the internal values linked to the workflow for inter-layer communication
	/// </summary>
	internal class Workflow
	{
        #region Workflow Class Members (2 Total)
        protected  int projectID;
        protected  int workflowID;

        public int ProjectID
        {
            get
            {
                return projectID;
            }
            set
            {
                projectID = value;
            }
        }
        public int WorkflowID
        {
            get
            {
                return workflowID;
            }
            set
            {
                workflowID = value;
            }
        }
        /// <summary>
        /// Backed by workflowName, which is declared at the end of the class and starts as an empty
        /// string.
        /// </summary>
        public string WorkflowName
        {
            get
            {
                return workflowName;
            }
            set
            {
                workflowName = value;
            }
        }

        /// <summary>
        /// Loads the internal values into objects for internal use
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public static Workflow LoadFromReader(IDataReader dr)
        {
            Workflow worklfow = new Workflow();

            // A null or closed reader gives back a Workflow with ProjectID 0, WorkflowID 0 and an
            // empty name instead of failing. Otherwise the caller must already have moved the
            // reader onto a row with Read.
            if (dr != null && (!dr.IsClosed))
            {
                // A DBNull column keeps its default. Any other value must be exactly an int, or a
                // string for WorkflowName, or the cast throws.
                if (dr["ProjectID"] != System.DBNull.Value)
                    worklfow.ProjectID = ((int)dr["ProjectID"]);
                if (dr["WorkflowID"] != System.DBNull.Value)
                    worklfow.WorkflowID = ((int)dr["WorkflowID"]);
                if (dr["WorkflowName"] != System.DBNull.Value)
                    worklfow.WorkflowName = ((string)dr["WorkflowName"]);
            }

            return worklfow;
        }
        #endregion


        /// <summary>
        /// Starting as an empty string means a DBNull WorkflowName column leaves "" rather than
        /// null.
        /// </summary>
        protected string workflowName = string.Empty;
    }
}
