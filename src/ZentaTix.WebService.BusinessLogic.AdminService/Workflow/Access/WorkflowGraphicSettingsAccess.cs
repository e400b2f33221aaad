/*
 * Builds the statements for WorkflowGraphicSettings, which stores a project's workflow drawing
 * settings as integer columns keyed by ProjectID. Every method fills the inherited sqlCommand and
 * sqlParameters without running anything. UpdateRecord and both DeleteRecord overloads also call
 * WorkflowCacheManager.SetWorkflowExpired for the affected project. That call happens while the
 * statement is being built, so the cache flag is set even if the command is never run or later
 * fails. AddRecord, SelectRecord and CopyRecord leave the cache flag alone.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access
{
    /// <summary>
    /// Summary description for WorkflowGraphicSettingsAccess.
    /// </summary>
    
    internal class WorkflowGraphicSettingsAccess : BaseAccess
    {		
        protected override string TableName
        {
            get
            {
                return "WorkflowGraphicSettings";
            }
        }

        public void AddRecord(DBAccess access, DataRow dr)
        {
            // ProjectID is supplied by the row, and the insert writes all twelve columns,
            // including the colour and shape codes, each bound as an Int32.
            sqlCommand.Append("INSERT INTO WorkflowGraphicSettings (ProjectID,StateNodeShape,StateDrawWidth,StateColor,StateBorderColor,StateTextColor,TransitionArrowShape,TransitionLineStyle,TransitionDrawStyle,TransitionDrawWidth,TransitionColor,TransitionTextOriented) ");
            sqlCommand.Append("  VALUES (@ProjectID,@StateNodeShape,@StateDrawWidth,@StateColor,@StateBorderColor,@StateTextColor,@TransitionArrowShape,@TransitionLineStyle,@TransitionDrawStyle,@TransitionDrawWidth,@TransitionColor,@TransitionTextOriented)");
            sqlParameters = new IDataParameter[12];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@StateNodeShape", DbType.Int32, dr["StateNodeShape"]);
            sqlParameters[2] = access.GetParameter("@StateDrawWidth", DbType.Int32, dr["StateDrawWidth"]);
            sqlParameters[3] = access.GetParameter("@StateColor", DbType.Int32, dr["StateColor"]);
            sqlParameters[4] = access.GetParameter("@StateBorderColor", DbType.Int32, dr["StateBorderColor"]);
            sqlParameters[5] = access.GetParameter("@StateTextColor", DbType.Int32, dr["StateTextColor"]);
            sqlParameters[6] = access.GetParameter("@TransitionArrowShape", DbType.Int32, dr["TransitionArrowShape"]);
            sqlParameters[7] = access.GetParameter("@TransitionLineStyle", DbType.Int32, dr["TransitionLineStyle"]);
            sqlParameters[8] = access.GetParameter("@TransitionDrawStyle", DbType.Int32, dr["TransitionDrawStyle"]);
            sqlParameters[9] = access.GetParameter("@TransitionDrawWidth", DbType.Int32, dr["TransitionDrawWidth"]);
            sqlParameters[10] = access.GetParameter("@TransitionColor", DbType.Int32, dr["TransitionColor"]);
            sqlParameters[11] = access.GetParameter("@TransitionTextOriented", DbType.Int32, dr["TransitionTextOriented"]);
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // The WHERE clause filters on ProjectID alone, so every row stored for that project
            // receives the same values.
            sqlCommand.Append("UPDATE WorkflowGraphicSettings SET StateNodeShape = @StateNodeShape,StateDrawWidth = @StateDrawWidth,StateColor = @StateColor,StateBorderColor = @StateBorderColor,StateTextColor = @StateTextColor,TransitionArrowShape = @TransitionArrowShape,TransitionLineStyle = @TransitionLineStyle,TransitionDrawStyle = @TransitionDrawStyle,TransitionDrawWidth = @TransitionDrawWidth,TransitionColor = @TransitionColor,TransitionTextOriented = @TransitionTextOriented ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            sqlParameters = new IDataParameter[12];
            sqlParameters[0] = access.GetParameter("@StateNodeShape", DbType.Int32, dr["StateNodeShape"]);
            sqlParameters[1] = access.GetParameter("@StateDrawWidth", DbType.Int32, dr["StateDrawWidth"]);
            sqlParameters[2] = access.GetParameter("@StateColor", DbType.Int32, dr["StateColor"]);
            sqlParameters[3] = access.GetParameter("@StateBorderColor", DbType.Int32, dr["StateBorderColor"]);
            sqlParameters[4] = access.GetParameter("@StateTextColor", DbType.Int32, dr["StateTextColor"]);
            sqlParameters[5] = access.GetParameter("@TransitionArrowShape", DbType.Int32, dr["TransitionArrowShape"]);
            sqlParameters[6] = access.GetParameter("@TransitionLineStyle", DbType.Int32, dr["TransitionLineStyle"]);
            sqlParameters[7] = access.GetParameter("@TransitionDrawStyle", DbType.Int32, dr["TransitionDrawStyle"]);
            sqlParameters[8] = access.GetParameter("@TransitionDrawWidth", DbType.Int32, dr["TransitionDrawWidth"]);
            sqlParameters[9] = access.GetParameter("@TransitionColor", DbType.Int32, dr["TransitionColor"]);
            sqlParameters[10] = access.GetParameter("@TransitionTextOriented", DbType.Int32, dr["TransitionTextOriented"]);
            // ProjectID is bound last because it appears only in the WHERE clause. As with the
            // other values, it is matched to its placeholder by name.
            sqlParameters[11] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            
            // The cast unboxes the cell and throws InvalidCastException if ProjectID holds DBNull
            // or a boxed type other than int. In that case the parameters are already set but the
            // cache flag is not.
            WorkflowCacheManager.SetWorkflowExpired((int) dr["ProjectID"], true);
        }

        public void DeleteRecord(DBAccess access, int ProjectID)
        {
            // Both DeleteRecord overloads produce the same statement and remove every settings row
            // of the project. They differ only in where the ProjectID comes from.
            sqlCommand.Append("delete from WorkflowGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            
            WorkflowCacheManager.SetWorkflowExpired(ProjectID, true);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("delete from WorkflowGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");

            sqlParameters = new IDataParameter[1];
            // A row marked Deleted exposes only its Original values, so the key is read from that
            // version here and again for the cache call below.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);

            WorkflowCacheManager.SetWorkflowExpired((int) dr["ProjectID", DataRowVersion.Original], true);
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            // The statement returns every settings row for the project; a project with no stored
            // settings yields an empty result.
            sqlCommand.Append("select *  from WorkflowGraphicSettings ");
            sqlCommand.Append(" where ProjectID=@ProjectID ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        // Used for project copy in project setting
        public void CopyRecord(DBAccess access,int templateProjectID,int newProjectID)
        {
            // Copies the template project's settings rows under the new ProjectID with every other
            // column unchanged. A template with no row inserts nothing, and a template with
            // several rows inserts one copy of each.
            sqlCommand.Append("INSERT INTO WorkflowGraphicSettings(ProjectID,StateNodeShape,StateDrawWidth ");
            sqlCommand.Append(",StateColor,StateBorderColor,StateTextColor,TransitionArrowShape ");
            sqlCommand.Append(",TransitionLineStyle,TransitionDrawStyle,TransitionDrawWidth ");
            sqlCommand.Append(",TransitionColor,TransitionTextOriented)(SELECT @newProjectID ");
            sqlCommand.Append(",StateNodeShape,StateDrawWidth,StateColor,StateBorderColor ");
            sqlCommand.Append(",StateTextColor,TransitionArrowShape,TransitionLineStyle ");
            sqlCommand.Append(",TransitionDrawStyle,TransitionDrawWidth,TransitionColor ");
            sqlCommand.Append(",TransitionTextOriented  FROM WorkflowGraphicSettings ");
            sqlCommand.Append("WHERE ProjectID = @templateProjectID) ");

            sqlParameters = new IDataParameter[2];
            // The new project id is bound first and the template id second. Each is tied to its
            // placeholder by name.
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
