/*
 * Builds parameterized SQL for the EmailNotificationTriggerTransitions table, whose rows carry
 * ProjectID, TriggerID, WorkFlowID and TransitionID. Each method appends statement text to the
 * inherited sqlCommand and fills sqlParameters through the DBAccess it is given, but runs nothing
 * itself. The delete matches on all four columns, so together they pick a single row. Text is
 * appended while sqlParameters is replaced, so an instance should prepare only one statement; a
 * second call would leave both texts with only the second call's parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access
{
    /// <summary>
    /// Email触发条件状态转换
    /// </summary>
    internal class EmailNotificationTriggerTransitionsAccess : BaseAccess { 

        /// <summary>
        /// Same table name that the SQL strings below spell out literally; changing one does not
        /// change the other.
        /// </summary>
        protected override string TableName {
            get {
                return "EmailNotificationTriggerTransitions";
            }
        }

        /// <summary>
        /// 获得Email触发条件状态转换记录
        /// </summary>
        /// <param name="access"></param>
        public void SelectRecord(DBAccess access) {
            // There is no WHERE clause and no parameters, so every project's rows are returned and
            // the access argument is not used.
            sqlCommand.Append("SELECT * FROM EmailNotificationTriggerTransitions");
        }


        /// <summary>
        /// 获得Email触发条件状态转换记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        public void SelectRecord(DBAccess access, int ProjectID) {
            sqlCommand.Append("SELECT * FROM EmailNotificationTriggerTransitions");
            // The leading space keeps WHERE apart from the table name once the two fragments are
            // joined.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
           
        }

        /// <summary>
        /// 获得Email触发条件状态转换记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="ProjectID"></param>
        /// <param name="ActionID"></param>
        public void SelectRecord(DBAccess access, int ProjectID, int ActionID) {
            sqlCommand.Append("SELECT * FROM EmailNotificationTriggerTransitions");
            // The ActionID argument is bound to @TriggerID, so this overload filters on the
            // TriggerID column; for example, ProjectID 5 with ActionID 12 selects rows where
            // ProjectID = 5 and TriggerID = 12.
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, ActionID);
        }

       /// <summary>
        /// 添加Email触发条件状态转换记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void AddRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("INSERT INTO EmailNotificationTriggerTransitions (ProjectID,TriggerID,WorkFlowID,TransitionID)");
            sqlCommand.Append(" VALUES (@ProjectID,@TriggerID,@WorkFlowID,@TransitionID)");
            sqlParameters = new IDataParameter[4];
            // Values come from the row's current version, and a column name missing from the row
            // makes the DataRow indexer throw.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID"]);
            sqlParameters[2] = access.GetParameter("@WorkFlowID", DbType.Int32, dr["WorkFlowID"]);
            sqlParameters[3] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID"]);
        }  

        /// <summary>
        /// 删除Email触发条件状态转换记录
        /// </summary>
        /// <param name="access"></param>
        /// <param name="dr"></param>
        public void DeleteRecord(DBAccess access, DataRow dr) {
            sqlCommand.Append("DELETE FROM EmailNotificationTriggerTransitions");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND TriggerID = @TriggerID AND WorkFlowID = @WorkFlowID AND TransitionID = @TransitionID");
            sqlParameters = new IDataParameter[4];
            // Original values are read because a row marked Deleted has no current version, and
            // reading one would throw; all four columns must match, so only that exact combination
            // is removed.
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
            sqlParameters[1] = access.GetParameter("@TriggerID", DbType.Int32, dr["TriggerID", DataRowVersion.Original]);
            sqlParameters[2] = access.GetParameter("@WorkFlowID", DbType.Int32, dr["WorkFlowID", DataRowVersion.Original]);
            sqlParameters[3] = access.GetParameter("@TransitionID", DbType.Int32, dr["TransitionID", DataRowVersion.Original]);
        }

        /// <summary>
        /// 复制项目指定项目的Email触发条件状态转换
        /// </summary>
        /// <param name="access"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID) {
            // INSERT ... SELECT copies every template row with only ProjectID swapped; a template
            // with 3 rows and newProjectID 7 yields 3 new rows under project 7, and an empty
            // template inserts nothing.
            sqlCommand.Append("INSERT INTO EmailNotificationTriggerTransitions(ProjectID,TriggerID ");
            sqlCommand.Append(",WorkFlowID,TransitionID)(SELECT @newProjectID,TriggerID,WorkFlowID,TransitionID ");
            sqlCommand.Append("  FROM EmailNotificationTriggerTransitions WHERE ProjectID = @templateProjectID) ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }
    }
}
