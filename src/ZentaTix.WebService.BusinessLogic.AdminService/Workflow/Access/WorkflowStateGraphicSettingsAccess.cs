/*
 * Builds parameterized SQL for the per-state drawing settings in WorkflowStateGraphicSettings,
 * keyed by project, workflow and state. Every method appends statement text to the inherited
 * sqlCommand and replaces sqlParameters, and the code that reads both fields afterwards runs the
 * command. The DeleteRecord and SelectRecord overloads set their scope by how many keys they take:
 * all three for one state, project and workflow for a whole workflow, or the project alone for
 * everything in it. CopyRecord duplicates a template project's settings under a new project ID.
 */
#region usings
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
#endregion
namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    // Class for WorkflowStateGraphicSettings Access
    internal class WorkflowStateGraphicSettingsAccess : BaseAccess
    {
        #region Base Abstract Property
        /// <summary>
        /// Base Abstract Property
        /// </summary>
        protected override string TableName
        {
            get { return "WorkflowStateGraphicSettings"; }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// All thirteen values, keys included, come from the row's current version. Every column,
        /// including the colour columns, is bound as DbType.Int32.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("insert into WorkflowStateGraphicSettings(ProjectID,WorkflowID,StateID,PositionX,PositionY,Width,Height,StateNodeShape,StateDrawStyle,StateDrawWidth,StateColor,StateBorderColor,StateTextColor) ");
            sqlCommand.Append(" values(@ProjectID,@WorkflowID,@StateID,@PositionX,@PositionY,@Width,@Height,@StateNodeShape,@StateDrawStyle,@StateDrawWidth,@StateColor,@StateBorderColor,@StateTextColor)");
            sqlParameters = new IDataParameter[13];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
            sqlParameters[3] = access.GetParameter("@PositionX", DbType.Int32, dr["PositionX"]);
            sqlParameters[4] = access.GetParameter("@PositionY", DbType.Int32, dr["PositionY"]);
            sqlParameters[5] = access.GetParameter("@Width", DbType.Int32, dr["Width"]);
            sqlParameters[6] = access.GetParameter("@Height", DbType.Int32, dr["Height"]);
            sqlParameters[7] = access.GetParameter("@StateNodeShape", DbType.Int32, dr["StateNodeShape"]);
            sqlParameters[8] = access.GetParameter("@StateDrawStyle", DbType.Int32, dr["StateDrawStyle"]);
            sqlParameters[9] = access.GetParameter("@StateDrawWidth", DbType.Int32, dr["StateDrawWidth"]);
            sqlParameters[10] = access.GetParameter("@StateColor", DbType.Int32, dr["StateColor"]);
            sqlParameters[11] = access.GetParameter("@StateBorderColor", DbType.Int32, dr["StateBorderColor"]);
            sqlParameters[12] = access.GetParameter("@StateTextColor", DbType.Int32, dr["StateTextColor"]);
        }
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only the ten drawing columns are in SET, and the keys appear only in WHERE. This
            // call can therefore move, resize or restyle a state's node but cannot reassign it to
            // another project, workflow or state.
            sqlCommand.Append("update WorkflowStateGraphicSettings set PositionX=@PositionX,PositionY=@PositionY,Width=@Width,Height=@Height,StateNodeShape=@StateNodeShape,StateDrawStyle=@StateDrawStyle,StateDrawWidth=@StateDrawWidth,StateColor=@StateColor,StateBorderColor=@StateBorderColor,StateTextColor=@StateTextColor ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            sqlParameters = new IDataParameter[13];
            // The parameters follow the order in which their placeholders appear in the text, with
            // the SET columns first and the keys last. Positional and named binding therefore line
            // up the same way.
            sqlParameters[0] = access.GetParameter("@PositionX", DbType.Int32, dr["PositionX"]);
            sqlParameters[1] = access.GetParameter("@PositionY", DbType.Int32, dr["PositionY"]);
            sqlParameters[2] = access.GetParameter("@Width", DbType.Int32, dr["Width"]);
            sqlParameters[3] = access.GetParameter("@Height", DbType.Int32, dr["Height"]);
            sqlParameters[4] = access.GetParameter("@StateNodeShape", DbType.Int32, dr["StateNodeShape"]);
            sqlParameters[5] = access.GetParameter("@StateDrawStyle", DbType.Int32, dr["StateDrawStyle"]);
            sqlParameters[6] = access.GetParameter("@StateDrawWidth", DbType.Int32, dr["StateDrawWidth"]);
            sqlParameters[7] = access.GetParameter("@StateColor", DbType.Int32, dr["StateColor"]);
            sqlParameters[8] = access.GetParameter("@StateBorderColor", DbType.Int32, dr["StateBorderColor"]);
            sqlParameters[9] = access.GetParameter("@StateTextColor", DbType.Int32, dr["StateTextColor"]);
            // The keys are read from the current values, unlike DeleteRecord(DataRow). If a key
            // column was edited in the row, the WHERE matches the new key and the stored row under
            // the old key is not updated.
            sqlParameters[10] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[11] = access.GetParameter("@WorkflowID", DbType.Int32, dr["WorkflowID"]);
            sqlParameters[12] = access.GetParameter("@StateID", DbType.Int32, dr["StateID"]);
        }
        public void DeleteRecord(DBAccess access,DataRow dr)
        {
            sqlCommand.Append("delete from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            sqlParameters = new IDataParameter[3];
            // Original values are used because a DataRow in the Deleted state throws when its
            // current values are read.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,dr["WorkflowID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, dr["StateID", DataRowVersion.Original]);
        }
        /// <summary>
        /// Deletes at most one row, the settings of a single state, matched on all three keys.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID,int WorkflowID,int StateID)
        {
            sqlCommand.Append("delete from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32,WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
        }
        /// <summary>
        /// Clears the settings of every state in one workflow. For example, ProjectID 3 with
        /// WorkflowID 7 removes all rows holding those two values, whatever their StateID.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("delete from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
        }
        /// <summary>
        /// The widest delete: every row of the project, across all of its workflows.
        /// </summary>
        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("delete from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }
        /// <summary>
        /// Uses the same key scoping as the DeleteRecord overloads. It returns every column of the
        /// matching row, or no rows when nothing matches.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int WorkflowID, int StateID)
        {
            sqlCommand.Append("Select * from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID and StateID=@StateID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
            sqlParameters[2] = access.GetParameter("@StateID", DbType.Int32, StateID);
        }
        /// <summary>
        /// Returns one row for each state of the workflow that has stored settings.
        /// </summary>
        public void SelectRecord (DBAccess access, int ProjectID, int WorkflowID)
        {
            sqlCommand.Append("Select * from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID and WorkflowID=@WorkflowID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@WorkflowID", DbType.Int32, WorkflowID);
         }
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("Select * from WorkflowStateGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Copies every row of the template project in one INSERT ... SELECT, replacing only
        /// ProjectID with the new ID. The copies therefore refer to the same WorkflowID and StateID
        /// numbers as the template rows.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            //insert stategraphic from template to newProjectID
            sqlCommand.Append("INSERT INTO WorkflowStateGraphicSettings (ProjectID,WorkflowID,StateID ");
            sqlCommand.Append(",PositionX,PositionY,Width,Height,StateNodeShape,StateDrawStyle,StateDrawWidth ");
            sqlCommand.Append(",StateColor,StateBorderColor,StateTextColor)");
            sqlCommand.Append("(SELECT @newProjectID,WorkflowID,StateID,PositionX,PositionY,Width,Height ");
            sqlCommand.Append(",StateNodeShape,StateDrawStyle,StateDrawWidth,StateColor,StateBorderColor ");
            sqlCommand.Append(",StateTextColor FROM WorkflowStateGraphicSettings WHERE ProjectID = @templateProjectID) ");

            // Two parameters are enough because every other value is read from the template rows
            // by the SELECT. A template project with no rows inserts nothing.
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
        #endregion
    }
}
