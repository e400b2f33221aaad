/*
 * Holds the drawing settings of one workflow state node: its keys, position, size, shape, drawing
 * style and three colours, all as integers. LoadFromReader fills a new instance from the current
 * row of an IDataReader. It copies each of thirteen named columns into the matching property, and
 * a column that is DBNull keeps the property at zero. The caller must move the reader to a row
 * before the call, because the method never calls Read itself.
 */
using System;
using System.Data;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Attributes
{
    ///<summary>
    // Summary Description of GraphicSettings.cs
    ///</summary>
    internal class WorkflowStateGraphicSettings
    {
        #region Member Variables
        /// <summary>
        /// Every field starts at 0, and LoadFromReader leaves it there for a null column, so 0 also
        /// stands for "no value".
        /// </summary>
        protected int projectID;
        protected int workflowID;
        protected int stateID;
        protected int positionX;
        protected int positionY;
        protected int width;
        protected int height;
        protected int stateNodeShape;
        protected int stateDrawStyle;
        protected int stateDrawWidth;
        protected int stateColor;
        protected int stateBorderColor;
        protected int stateTextColor;
        #endregion

        #region Public Properties
        /// <summary>
        /// Each property reads or writes its field with no check, so any int, negatives included,
        /// is accepted.
        /// </summary>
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
        public int StateID
        {
            get { return stateID; }
            set { stateID = value; }
        }
        public int PositionX
        {
            get { return positionX; }
            set { positionX = value; }
        }
        public int PositionY
        {
            get { return positionY; }
            set { positionY = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public int StateNodeShape
        {
            get { return stateNodeShape; }
            set { stateNodeShape = value; }
        }
        public int StateDrawStyle
        {
            get { return stateDrawStyle; }
            set { stateDrawStyle = value; }
        }
        public int StateDrawWidth
        {
            get { return stateDrawWidth; }
            set { stateDrawWidth = value; }
        }
        public int StateColor
        {
            get { return stateColor; }
            set { stateColor = value; }
        }
        public int StateBorderColor
        {
            get { return stateBorderColor; }
            set { stateBorderColor = value; }
        }
        public int StateTextColor
        {
            get { return stateTextColor; }
            set { stateTextColor = value; }
        }
        #endregion

        #region Static Public Methods
        /// <summary>
        /// Copies the reader's current row into a new object, which it returns even when nothing
        /// could be read.
        /// </summary>
        static public WorkflowStateGraphicSettings LoadFromReader(IDataReader dr)
        {
            WorkflowStateGraphicSettings result = new WorkflowStateGraphicSettings();
            // A null or closed reader skips all reading, so the result has every property at 0.
            if (!(dr == null || dr.IsClosed))
            {
                // The comparison works on references because DBNull.Value is the single DBNull
                // instance; for example, a row with StateID 7 and PositionX null gives StateID 7
                // and PositionX 0.
                if (!(dr["ProjectID"] == DBNull.Value))
                    result.ProjectID = (int)dr["ProjectID"];
                if (!(dr["WorkflowID"] == DBNull.Value))
                    result.WorkflowID = (int)dr["WorkflowID"];
                if (!(dr["StateID"] == DBNull.Value))
                    result.StateID = (int)dr["StateID"];
                if (!(dr["PositionX"] == DBNull.Value))
                    result.PositionX = (int)dr["PositionX"];
                if (!(dr["PositionY"] == DBNull.Value))
                    result.PositionY = (int)dr["PositionY"];
                if (!(dr["Width"] == DBNull.Value))
                    result.Width = (int)dr["Width"];
                if (!(dr["Height"] == DBNull.Value))
                    result.Height = (int)dr["Height"];
                if (!(dr["StateNodeShape"] == DBNull.Value))
                    result.StateNodeShape = (int)dr["StateNodeShape"];
                if (!(dr["StateDrawStyle"] == DBNull.Value))
                    result.StateDrawStyle = (int)dr["StateDrawStyle"];
                if (!(dr["StateDrawWidth"] == DBNull.Value))
                    result.StateDrawWidth = (int)dr["StateDrawWidth"];
                if (!(dr["StateColor"] == DBNull.Value))
                    result.StateColor = (int)dr["StateColor"];
                if (!(dr["StateBorderColor"] == DBNull.Value))
                    result.StateBorderColor = (int)dr["StateBorderColor"];
                // All thirteen columns are looked up by name, so a result without any one of them
                // fails here and not with a default.
                if (!(dr["StateTextColor"] == DBNull.Value))
                    result.StateTextColor = (int)dr["StateTextColor"];
            }

            // The caller owns the reader, which this method neither advances nor closes.
            return result;
        }
        #endregion
    }
}
