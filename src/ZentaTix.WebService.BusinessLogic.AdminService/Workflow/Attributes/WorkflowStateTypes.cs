/*
 * Carries one workflow state's data between layers: its project, workflow and state IDs, name,
 * type, begin and end state IDs, comments, default owner, default transition and status.
 * LoadFromReader builds an instance from the current row of a data reader. It copies each column
 * that is not DBNull and leaves the defaults for the rest, which are 0 for numbers and an empty
 * string for the two text fields.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
	using System;
	using System.Data;
	/// <summary>
	///  To carry workflow state types data, Level of visibility as 'Internal' 
	/// </summary>
	internal class WorkflowStateTypes
	{
		#region WorkflowStateTypes Class Members
        protected  int projectID;
        protected  int workflowID;
        protected  int stateID;
        protected  int stateType;
        /// <summary>
        /// Hold state IDs read from the BeginStateID and EndStateID columns. 0 is also what remains
        /// when the column is DBNull or the reader was unusable, so a stored 0 cannot be told apart
        /// from a missing value.
        /// </summary>
        protected  int beginStateID;
        protected  int endStateID;
        protected  int defaultOwnerID;
        protected  int defaultTransitionID;
        protected  int stateStatus;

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
        public int StateID
        {
            get
            {
                return stateID;
            }
            set
            {
                stateID = value;
            }
        }
        public string StateName
        {
            get
            {
                return stateName;
            }
            set
            {
                stateName = value;
            }
        }
        /// <summary>
        /// Spelled Statetype with a lower-case t; this property is filled from the StateType
        /// column.
        /// </summary>
        public int Statetype
        {
            get
            {
                return stateType; 
            }
            set
            {
                stateType = value; 
            }
        }
        public int BeginStateID
        {
            get
            {
                return beginStateID;
            }
            set
            {
                beginStateID = value;
            }
        }
        public int EndStateID
        {
            get
            {
                return endStateID; 
            }
            set
            {
                 endStateID= value; 
            }
        }
        public string StateComments
        {
            get
            {
                return stateComments;
            }
            set
            {
                stateComments = value;
            }
        }
        public int DefaultOwnerID
        {
            get
            {
                return defaultOwnerID; 
            }
            set
            {
                defaultOwnerID = value; 
            }
        }
         public int DefaultTransitionID
        {
             get 
             {
                 return defaultTransitionID;
             }
             set
             {
                 defaultTransitionID = value;
             }
        }

        public int StateStatus
         {
             get 
             {
                 return stateStatus; 
             }
             set
             {
                 stateStatus = value;
             }
         }

        /// <summary>
        /// Needs a reader already positioned on a row by Read that carries all eleven named
        /// columns. A null or closed reader returns an object with every number 0 and both strings
        /// empty.
        /// </summary>
        public static WorkflowStateTypes LoadFromReader(IDataReader dr)
        {
            WorkflowStateTypes stateTypes = new WorkflowStateTypes();

            if (dr != null && (!dr.IsClosed))
            {
                // Each numeric cast unboxes, so it throws unless the column value is exactly an
                // int. A column returned as another integer type, such as Int16 from a smallint,
                // would fail here.
                if (dr["ProjectID"] != System.DBNull.Value)
                    stateTypes.ProjectID = ((int)dr["ProjectID"]);
                if (dr["WorkflowID"] != System.DBNull.Value)
                    stateTypes.WorkflowID = ((int)dr["WorkflowID"]);
                if (dr["StateID"] != System.DBNull.Value)
                    stateTypes.StateID = ((int)dr["StateID"]);
                if (dr["StateName"] != System.DBNull.Value)
                    stateTypes.StateName = ((string)dr["StateName"]);
                if (dr["StateType"] != System.DBNull.Value)
                    stateTypes.Statetype = ((int)dr["StateType"]);
                if (dr["BeginStateID"] != System.DBNull.Value)
                    stateTypes.BeginStateID = ((int)dr["BeginStateID"]);
                if (dr["EndStateID"] != System.DBNull.Value)
                    stateTypes.EndStateID = ((int)dr["EndStateID"]);
                if (dr["StateComments"] != System.DBNull.Value)
                    stateTypes.StateComments = ((string)dr["StateComments"]);
                if (dr["DefaultOwnerID"] != System.DBNull.Value)
                    stateTypes.DefaultOwnerID = ((int)dr["DefaultOwnerID"]);
                if (dr["DefaultTransitionID"] != System.DBNull.Value)
                    stateTypes.DefaultTransitionID = ((int)dr["DefaultTransitionID"]);
                
                if (dr["StateStatus"] != System.DBNull.Value)
                    stateTypes.StateStatus = ((int)dr["StateStatus"]);

            }

            return stateTypes;
        }
        #endregion


        /// <summary>
        /// Both strings start empty, so a DBNull StateName or StateComments column leaves "" rather
        /// than null.
        /// </summary>
        protected string stateName=string.Empty;
        protected string stateComments = string.Empty;
	}

}
