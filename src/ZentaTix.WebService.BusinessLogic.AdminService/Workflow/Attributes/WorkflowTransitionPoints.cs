/*
 * Holds one point of a workflow transition: the project, workflow, transition and point IDs it
 * belongs to, plus X and Y position values. LoadFromReader fills one from the current row of a
 * data reader, and the properties simply read and write the protected fields.
 */
using System;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using System.Data;
using System.Xml.Serialization;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
    [Serializable]
    internal class WorkflowTransitionPoints 
    {
        #region members

        /// <summary>
        /// These fields are protected, so a derived class can set them directly without going
        /// through the properties.
        /// </summary>
        protected int projectID;
        protected int workflowID;
        protected int transitionID;
        protected int pointID;
        protected int positionX;
        protected int positionY;

        #endregion

        #region public property

        public int ProjectID { get { return this.projectID; } set { this.projectID = value; } }
        public int WorkflowID { get { return this.workflowID; } set { this.workflowID = value; } }
        public int TransitionID { get { return this.transitionID; } set { this.transitionID = value; } }
        public int PointID { get { return this.pointID; } set { this.pointID = value; } }
        public int PositionX { get { return this.positionX; } set { this.positionX = value; } }
        public int PositionY { get { return this.positionY; } set { this.positionY = value; } }

        #endregion

        /// <summary>
        /// The reader must already be positioned on a row. A closed or null reader returns an
        /// object with every value 0. A DBNull column also leaves its value at 0, so 0 cannot be
        /// told apart from a missing value. The casts require Int32 columns.
        /// </summary>
        public static WorkflowTransitionPoints LoadFromReader(IDataReader dr)
        {
            WorkflowTransitionPoints wtp = new WorkflowTransitionPoints();

            if (dr != null && !dr.IsClosed)
            {
                // Each column is looked up by name, so a row missing any of these six columns
                // throws instead of leaving that value at 0.
                if (dr["ProjectID"] != System.DBNull.Value)
                    wtp.ProjectID = (int)dr["ProjectID"];
                if (dr["WorkflowID"] != System.DBNull.Value)
                    wtp.WorkflowID = (int)dr["WorkflowID"];
                if (dr["TransitionID"] != System.DBNull.Value)
                    wtp.TransitionID = (int)dr["TransitionID"];
                if (dr["PointID"] != System.DBNull.Value)
                    wtp.PointID = (int)dr["PointID"];
                if (dr["PositionX"] != System.DBNull.Value)
                    wtp.PositionX = (int)dr["PositionX"];
                if (dr["PositionY"] != System.DBNull.Value)
                    wtp.PositionY = (int)dr["PositionY"];              
            }

            // The object is returned even when nothing was read, so this method never returns
            // null.
            return wtp;
        }
    }
}
