/*
 * Builds SQL text and parameter arrays for the Project table and for copying or removing project
 * data in other tables. Nothing here executes SQL: each method appends to the inherited sqlCommand
 * builder and usually replaces the inherited sqlParameters array. SelectBackupData clears the
 * builder first, but the other methods never reset sqlCommand, so each expects to start from an
 * empty builder. Methods that assign no parameters leave the previous array in place.
 * SelectBackupData also changes m_TableName, which the TableName override reports.
 */
using System;
using System.Data;
using System.Collections.Generic;

using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project.Access
{
    public class ProjectAccess : BaseAccess
    {
        /// <summary>
        /// Unfiltered read of every Project row; no parameters are assigned.
        /// </summary>
        public void SelectRecord(DBAccess access)
        {
            sqlCommand.Append("select * from Project ");
        }

        /// <summary>
        /// Returns only the projects that the given user is listed for in ProjectAdministrators,
        /// joined on ProjectID; select * brings back the columns of both tables.
        /// </summary>
        public void SelectProject(DBAccess access, int userID)
        {
            sqlCommand.Append("select * from Project,ProjectAdministrators where ");
            sqlCommand.Append("ProjectAdministrators.ProjectID = Project.ProjectID and UserID = @UserID");

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@userID", DbType.Int32, userID);
        }

        /// <summary>
        /// An isAdministrator of 1 returns every project, and any other value, such as 0 or 2,
        /// falls back to the per-user join used by SelectProject. The user parameter is built in
        /// both branches even though the administrator query does not reference it.
        /// </summary>
        public void SelectProjectFilter(DBAccess access, int userID, int isAdministrator)
        {
            if (isAdministrator == 1)
                sqlCommand.Append("select * from  Project ");
            else
            {
                sqlCommand.Append("select * from Project,ProjectAdministrators where ");
                sqlCommand.Append("ProjectAdministrators.ProjectID = Project.ProjectID and UserID = @UserID");
            }

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@userID", DbType.Int32, userID);
        }

        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("select * from Project ");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID  ");

            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Active means IsActiveProject equals 1; this query assigns no parameters.
        /// </summary>
        public void SelectActiveProject(DBAccess access)
        {
            sqlCommand.Append("select * from Project where IsActiveProject = 1 ");
        }

        /// <summary>
        /// A projectID of 0 selects every inactive project and assigns no parameters. Any other
        /// value narrows the query to that one project, which returns no row if that project is
        /// active.
        /// </summary>
        public void SelectInactiveProject(DBAccess access, int projectID)
        {
            if (projectID == 0)
                sqlCommand.Append("select * from Project where IsActiveProject = 0 ");
            else
            {
                sqlCommand.Append("select * from Project where IsActiveProject = 0 and ProjectID = @projectID");
                this.sqlParameters = new IDataParameter[1];
                this.sqlParameters[0] = access.GetParameter("@projectID", DbType.Int32, projectID);
            }
        }


        public void SelectBackupProject(DBAccess access, int ProjectID)
        {
            if (ProjectID == 0)
            {
                // ProjectID 為 0 時，備份整個資料庫。
                sqlCommand.Append(" select * from Project ");
            }
            else
            {
                // 否則依照 ProjectID 備份指定的資料！
                sqlCommand.Append(" select * from Project where ProjectID = @ProjectID ");
            }

            // The parameter is created in both branches, including ProjectID 0, where the
            // whole-table query does not use it.
            this.sqlParameters = new IDataParameter[1];
            this.sqlParameters[0] = access.GetParameter("ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Prepares the read of one table named by a table-description row during backup. Unlike
        /// the other methods it clears sqlCommand first, so it can be called repeatedly on one
        /// instance. It stores the table name in m_TableName so the TableName property reports the
        /// table being read. It sets no parameters.
        /// </summary>
        public void SelectBackupData(DBAccess access, DataRow dr, int ProjectID)
        {
            m_TableName = dr["TableName"].ToString();
            this.sqlCommand.Remove(0, this.sqlCommand.Length);

            // When the row's third column is 1, the table is filtered by project, with ProjectID
            // written into the text as a number; for table Tasks and ProjectID 5 the text is "
            // select * from  Tasks where ProjectID = 5 ; ". Any other value reads the whole table,
            // and the (int) cast throws if that column is not Int32.
            if ((int)dr[2] == 1)
            {
                this.sqlCommand.Append(" select * from  " + m_TableName + " where ProjectID = " + ProjectID + " ; ");
            }
            else
            {
                this.sqlCommand.Append(" select * from  " + m_TableName + " ");
            }
        }

        /// <summary>
        /// Inserts a project from the row's current values for all seven columns, with the
        /// parameter array in the same order as the column list.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr)
        {
            this.sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,Memo");
            this.sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate)");
            this.sqlCommand.Append(" VALUES ( @ProjectID,@ProjectName,@ProjectTypeID,@Memo,@IsActiveProject");
            this.sqlCommand.Append(",@PlanedStartDate,@PlanedEndDate)");


            this.sqlParameters = new IDataParameter[7];
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            this.sqlParameters[1] = access.GetParameter("@ProjectName", DbType.String, dr["ProjectName"]);
            this.sqlParameters[2] = access.GetParameter("@ProjectTypeID", DbType.Int32, dr["ProjectTypeID"]);
            this.sqlParameters[3] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
            this.sqlParameters[4] = access.GetParameter("@IsActiveProject", DbType.Int32, dr["IsActiveProject"]);
            this.sqlParameters[5] = access.GetParameter("@PlanedStartDate", DbType.DateTime, dr["PlanedStartDate"]);
            this.sqlParameters[6] = access.GetParameter("@PlanedEndDate", DbType.DateTime, dr["PlanedEndDate"]);
        }

        /// <summary>
        /// Same insert as the two-argument overload, except that a non-empty newProjectName
        /// replaces the row's ProjectName; an empty string keeps the row's own name.
        /// </summary>
        public void AddRecord(DBAccess access, DataRow dr, string newProjectName)
        {
            sqlCommand.Append("INSERT INTO Project(ProjectID,ProjectName,ProjectTypeID,Memo ");
            sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate) VALUES ");
            sqlCommand.Append("(@ProjectID,@ProjectName,@ProjectTypeID,@Memo,@IsActiveProject ");
            sqlCommand.Append(",@PlanedStartDate,@PlanedEndDate) ");

            sqlParameters = new IDataParameter[7];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
            if (newProjectName == "")
                sqlParameters[1] = access.GetParameter("@ProjectName", DbType.String, dr["ProjectName"]);
            else
                sqlParameters[1] = access.GetParameter("@ProjectName", DbType.String, newProjectName);
            sqlParameters[2] = access.GetParameter("@ProjectTypeID", DbType.Int32, dr["ProjectTypeID"]);
            sqlParameters[3] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
            sqlParameters[4] = access.GetParameter("@IsActiveProject", DbType.Int32, dr["IsActiveProject"]);
            sqlParameters[5] = access.GetParameter("@PlanedStartDate", DbType.DateTime, dr["PlanedStartDate"]);
            sqlParameters[6] = access.GetParameter("@PlanedEndDate", DbType.DateTime, dr["PlanedEndDate"]);
        }

        public void AddRecord(DBAccess access, DataRow dr, int templateProjectID)
        {
            // An ID of 0 inserts directly with fixed values: ProjectTypeID, KnowledgeProjectID and
            // IsActiveProject set to '1', an empty Memo, and both planned dates set to the current
            // time. Any other ID uses INSERT ... SELECT against the template row, so it inserts
            // one row when that project exists and nothing when it does not.
            if (templateProjectID == 0)
            {
                sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate) ");
                sqlCommand.Append("values (@newProjectID,@ProjectName,'1','1','','1',@Now,@Now) ");
            }
            else
            {
                sqlCommand.Append(" INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate) ");
                sqlCommand.Append("(SELECT @newProjectID,@ProjectName,'1','1','','1',@Now,@Now  ");
                sqlCommand.Append("FROM Project WHERE ProjectID = @templateProjectID) ");
            }

            // All four parameters are supplied in both branches, although the direct insert does
            // not use @templateProjectID.
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            sqlParameters[1] = access.GetParameter("@newProjectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[2] = access.GetParameter("@ProjectName", DbType.String, dr["ProjectName"]);
            sqlParameters[3] = access.GetParameter("@Now", DbType.DateTime, DateTime.Now);
        }

        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID, string newProjectName)
        {
            // strToday holds only the current date, formatted with the current culture, and is
            // bound as the DateTime start value.
            string strToday = DateTime.Now.ToShortDateString();

            // -1 and -2 insert directly without a source row; any other ID inserts only when the
            // template project exists, and otherwise no row is written.
            if (templateProjectID == -1 || templateProjectID == -2)
            {
                // quicktour 跟 空白工程
                sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo  ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate)  ");
                sqlCommand.Append("values (@newProjectID,@newProjectName,'1','1','','1',@StartTime,@StartTime) ");
            }
            else
            {
                // 一般複製
                sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo  ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate)  ");
                sqlCommand.Append("(SELECT @newProjectID,@newProjectName,'1','1','','1',@StartTime,''  ");
                sqlCommand.Append("FROM Project WHERE ProjectID = @templateProjectID)  ");
            }

            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            sqlParameters[2] = access.GetParameter("@newProjectName", DbType.String, newProjectName);
            sqlParameters[3] = access.GetParameter("@StartTime", DbType.DateTime, strToday);
        }

        /// <summary>
        /// Copies every ReportSetting row of the template to the new project and changes only
        /// ProjectID. A template with three report rows yields three new rows with the same
        /// ReportIDs, and a template with none yields none.
        /// </summary>
        public void CopyReportRecord(DBAccess access, int templateProjectID, int newProjectID)
        {
            sqlCommand.Append("INSERT INTO ReportSetting(ProjectID,ReportID,ReportTitle,ReportCategoryID");
            sqlCommand.Append(",FormatID,ReportSubTitle,PageFooter,PageForNewGroup,SortBy,SelectedFieldsOnDetail");
            sqlCommand.Append(",SelectedFieldsOnBrief,GroupBy)");
            sqlCommand.Append("SELECT @newProjectID,ReportID,ReportTitle,ReportCategoryID,FormatID");
            sqlCommand.Append(",ReportSubTitle,PageFooter,PageForNewGroup,SortBy,SelectedFieldsOnDetail");
            sqlCommand.Append(",SelectedFieldsOnBrief,GroupBy  FROM ReportSetting WHERE ProjectID = @templateProjectID");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
        }

        /// <summary>
        /// Same branching as the four-argument CopyRecord, but the caller supplies ProjectTypeID
        /// instead of the fixed '1', plus a BaseProjectID that is bound as a string.
        /// </summary>
        public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID, string newProjectName, int newProjectTypeID, string BaseProjectID)
        {
            string strToday = DateTime.Now.ToShortDateString();

            if (templateProjectID == -1 || templateProjectID == -2)
            {
                // quicktour 跟 空白工程
                sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo  ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate,BaseProjectID)  ");
                sqlCommand.Append("values (@newProjectID,@newProjectName,@newProjectTypeID,'1','','1',@StartTime,@StartTime,@BaseProjectID) ");
            }
            else
            {
                // 一般複製
                sqlCommand.Append("INSERT INTO Project (ProjectID,ProjectName,ProjectTypeID,KnowledgeProjectID,Memo  ");
                sqlCommand.Append(",IsActiveProject,PlanedStartDate,PlanedEndDate,BaseProjectID)  ");
                sqlCommand.Append("(SELECT @newProjectID,@newProjectName,@newProjectTypeID,'1','','1',@StartTime,'',@BaseProjectID  ");
                sqlCommand.Append("FROM Project WHERE ProjectID = @templateProjectID)  ");
            }

            sqlParameters = new IDataParameter[6];
            sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
            sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            sqlParameters[2] = access.GetParameter("@newProjectName", DbType.String, newProjectName);
            sqlParameters[3] = access.GetParameter("@newProjectTypeID", DbType.Int32, newProjectTypeID);
            sqlParameters[4] = access.GetParameter("@StartTime", DbType.DateTime, strToday);
            sqlParameters[5] = access.GetParameter("@BaseProjectID", DbType.String, BaseProjectID);
        }

        /// <summary>
        /// Overwrites every editable Project column for the row's current ProjectID; because the
        /// key comes from the current version, an edited ProjectID targets the new value rather
        /// than the stored one.
        /// </summary>
        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE Project SET ProjectName = @ProjectName,ProjectTypeID = @ProjectTypeID,Memo = @Memo,IsActiveProject = @IsActiveProject,PlanedStartDate = @PlanedStartDate,PlanedEndDate = @PlanedEndDate");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

            this.sqlParameters = new IDataParameter[7];
            this.sqlParameters[0] = access.GetParameter("@ProjectName", DbType.String, dr["ProjectName"]);
            this.sqlParameters[1] = access.GetParameter("@ProjectTypeID", DbType.Int32, dr["ProjectTypeID"]);
            this.sqlParameters[2] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
            this.sqlParameters[3] = access.GetParameter("@IsActiveProject", DbType.Int32, dr["IsActiveProject"]);
            this.sqlParameters[4] = access.GetParameter("@PlanedStartDate", DbType.DateTime, dr["PlanedStartDate"]);
            this.sqlParameters[5] = access.GetParameter("@PlanedEndDate", DbType.DateTime, dr["PlanedEndDate"]);
            this.sqlParameters[6] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
        }

        /// <summary>
        /// Changes only IsClosed and leaves the rest of the Project row as it is.
        /// </summary>
        public void CloseProject(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("UPDATE Project SET IsClosed = @IsClosed");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

            this.sqlParameters = new IDataParameter[2];
            this.sqlParameters[0] = access.GetParameter("@IsClosed", DbType.Int32, dr["IsClosed"]);
            this.sqlParameters[1] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append(@"DELETE FROM Project");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            this.sqlParameters = new IDataParameter[1];
            // The key is read from the Original version because a DataRow marked Deleted throws
            // when its current values are read.
            this.sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
        }

        /// <summary>
        /// Builds one batch of DELETE statements, separated by semicolons, from the
        /// ZentaTixSystemTables list in dsTemp, in that table's row order. Rows whose third column
        /// is 1 delete only this project's rows, and every other row empties its whole table. With
        /// rows A (1) and B (0) and ProjectID 5, the batch reads DELETE FROM A WHERE ProjectID = 5;
        /// DELETE FROM B ;.
        /// </summary>
        public void DeleteAll(DBAccess access, DataSet ds, DataSet dsTemp, int ProjectID)
        {
            foreach (DataRow dr in dsTemp.Tables["ZentaTixSystemTables"].Rows)
            {
                if ((int)dr[2] == 1)
                {
                    sqlCommand.Append(" DELETE FROM " + dr["TableName"]);
                    sqlCommand.Append(" WHERE ProjectID =  " + ProjectID + ";   ");
                }
                else
                {
                    sqlCommand.Append(" DELETE FROM " + dr["TableName"] + " ; ");
                }
            }
        }

        /// <summary>
        /// Like DeleteAll, but tables whose third column is not 1 are skipped, so only the given
        /// project's rows are removed and no table is emptied entirely.
        /// </summary>
        public void DeleteProject(DBAccess access, DataSet ds, DataSet dsTemp, int ProjectID)
        {
            foreach (DataRow dr in dsTemp.Tables["ZentaTixSystemTables"].Rows)
            {
                if ((int)dr[2] == 1)
                {
                    sqlCommand.Append(" DELETE FROM " + dr["TableName"]);
                    sqlCommand.Append(" WHERE ProjectID =  " + ProjectID + ";   ");
                }
            }
        }


        /// <summary>
        /// Starts as Project. SelectBackupData overwrites it and nothing here resets it, so after a
        /// backup read TableName keeps reporting the last table read.
        /// </summary>
        private string m_TableName = "Project";

        protected override string TableName
        {
            get
            {
                return this.m_TableName;
            }
        }
    }
}
