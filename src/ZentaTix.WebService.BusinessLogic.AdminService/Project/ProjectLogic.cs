/*
 * Reads and writes project records for an administration service: project overviews and settings,
 * project lists, creating projects from a template, and backing up, deleting and restoring a
 * project. Each method builds typed access objects, prepares one query or command on each, queues
 * them in a BaseAccessCollection and runs the whole queue with a single ExecuteDataSet or
 * ExecuteNonQuery call. The save helpers turn DataRow states into insert, update or delete
 * commands in the caller's collection. The Copy methods fill a shared List<BaseAccess> so that
 * several copy options can be combined, and ExcuteCopy then runs that list. Backup, delete and
 * restore are all driven by the system table list from LoadZentaTixSystemTables.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;
using System.Text;
using ZentaTix.WebService.BusinessLogic.ClientAccess.Knowledge.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Project
{
    /// <summary>
    /// Apart from the projectID field, no state outlives a call: every public method creates its
    /// own DBAccess and BaseAccessCollection.
    /// </summary>
    public class ProjectLogic : BaseLogic
    {
        /// <summary>
        /// Written by LoadProjectOverview, LoadSettingTree and the one-argument
        /// LoadProjectSettings, and read back only within that same call. No method here relies on
        /// a value left by an earlier call.
        /// </summary>
        private int projectID = 0;
        /// <summary>
        /// 加载项目配置显示项目概览内容
        /// </summary>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public DataSet LoadProjectOverview(int projectid)
        {
            projectID = projectid;
            // The project query and the setting list query go into one collection, so a single
            // ExecuteDataSet call returns both results in one DataSet.
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).SelectRecord(db, projectID);
            accessCollection.Add(access);

            access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).SelectRecord(db, projectID);
            accessCollection.Add(access);
            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 加载所有项目
        /// </summary>
        /// <returns></returns>
        public DataSet LoadProject()
        {
            // This uses the SelectRecord overload that takes no project ID, unlike
            // LoadProjectOverview, so no single project is selected.
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).SelectRecord(db);
            accessCollection.Add(access);
            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 根据出入参数，获取不同项目列表
        /// </summary>
        /// <param name="userid"></param>
        /// <param name="isAdministrator"></param>
        /// <returns></returns>
        public DataSet LoadProjectAndFilter(int userid, int isAdministrator)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // userid and isAdministrator are passed to SelectProjectFilter unchanged.
            // isAdministrator is an int flag, and its range is not checked here.
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).SelectProjectFilter(db, userid, isAdministrator);
            accessCollection.Add(access);
            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 用于显示项目维护界面，加载项目和项目管理员
        /// </summary>
        /// <returns></returns>
        public DataSet LoadProjectAndProjectAdministrator()
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).SelectRecord(db);
            accessCollection.Add(access);

            // SelectProjectAdministrator is called without the DBAccess instance or a project ID.
            // Its result set is returned in the same DataSet as the full project list.
            access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).SelectProjectAdministrator();
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }

        /// <summary>
        /// 加载项目设置普通树结构
        /// </summary>
        /// <param name="projectID"></param>
        /// <returns></returns>
        public DataSet LoadSettingTree(int projectID)
        {
            // The parameter has the same name as the field, so "this." is needed to store the
            // value in the field.
            this.projectID = projectID;
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new WorkflowAccess();
            (access as WorkflowAccess).SelectRecord(db, projectID);
            accessCollection.Add(access);

            // The GUIPagesAccess query is added to the collection, so both the workflow and the
            // page results are returned.
            access = new GUIPagesAccess();
            (access as GUIPagesAccess).SelectRecord(db, projectID);
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 根据项目ID加载项目设置
        /// </summary>
        /// <param name="projectid"></param>
        /// <returns></returns>
        public DataSet LoadProjectSettings(int projectid)
        {
            projectID = projectid;
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            // The one-argument overload selects the whole setting list of the project. The
            // two-argument overload below narrows it to one setting item.
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).SelectRecord(db, projectID);
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 加载项目修改详情
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="settingItemID"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataSet LoadProjectChangedSettings(int projectID, int settingItemID, int value)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // settingItemID and value go straight to SelectEmailSettingRecord. Unlike the
            // one-argument LoadProjectSettings, this method does not store the project ID in the
            // field.
            BaseAccess access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).SelectEmailSettingRecord(db, projectID, settingItemID, value);
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }

        /// <summary>
        /// 首次选择项目时，加载该项目的设置
        /// </summary>
        /// <param name="projectID"></param>
        /// <param name="settingItemID"></param>
        /// <returns></returns>
        public DataSet LoadProjectSettings(int projectID,int settingItemID)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // This overload differs from LoadProjectSettings(int) only by the settingItemID
            // argument, which is passed through to SelectRecord.
            BaseAccess access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).SelectRecord(db, projectID, settingItemID);
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }

        /// <summary>
        /// 获取未在使用的项目,用于删除项目选择列表
        /// </summary>
        /// <returns></returns>
        public DataSet LoadInactiveProject(int projectID)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // Three queries share one DataSet: the inactive project selection, the system table
            // list and the issues selected for deletion, all for the same projectID.
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).SelectInactiveProject(db,projectID);
            accessCollection.Add(access);
            access = new ZentaTixSystemTableAccess();
            (access as ZentaTixSystemTableAccess).SelectRecord(db);
            accessCollection.Add(access);

            access = new IssueAccess();
            (access as IssueAccess).SelectToDelete(db, projectID);
            accessCollection.Add(access);

            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }

        /// <summary>
        /// 此方法外部访问数据不一致访问
        /// </summary>
        /// <param name="ProjectID"></param>
        /// <returns></returns>
        public DataSet SelectBackupProject(int ProjectID)
        {
            DataSet tempDataSet = new DataSet();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            ProjectAccess access = new ProjectAccess();
            access.SelectBackupProject(db, ProjectID);
            accessCollection.Add(access);
            // Any exception from ExecuteDataSet turns into a null result, so callers must test for
            // null rather than catch.
            try
            {
                return tempDataSet=accessCollection.ExecuteDataSet();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 加载项目的备份数据
        /// </summary>
        /// <returns></returns>
        public DataSet LoadBackupProject(int ProjectID)
        {
            // Collects one table for each system table that returned rows. It starts empty, so if
            // no table has rows for the project, an empty DataSet is returned.
            DataSet resultDataSet = new DataSet();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // A single ProjectAccess instance is reused for every system table, and
            // SelectBackupData is called on it again on each pass.
            BaseAccess access=new ProjectAccess();
            DataSet tempDataSet = LoadZentaTixSystemTables();
            int index = 0;
            // Throws if the list has no table named "ZentaTixSystemTables", because the indexer
            // then returns null.
            foreach (DataRow tableRow in tempDataSet.Tables["ZentaTixSystemTables"].Rows)
            {
                index++;
                (access as ProjectAccess).SelectBackupData(db, tableRow, ProjectID);
                // Clearing the collection before adding the access object makes each
                // ExecuteDataSet run only the current table's query, not the earlier ones again.
                accessCollection.Clear();
                accessCollection.Add(access);
                try
                {
                    DataSet backupDataSet = accessCollection.ExecuteDataSet();
                    // Result sets with no tables, or with an empty first table, are skipped. Only
                    // Tables[0] of each result is taken.
                    if (!(backupDataSet.Tables.Count < 1))
                    {
                        DataTable tempDataTable = backupDataSet.Tables[0];
                        if (tempDataTable.Rows.Count > 0)
                        {
                            // DataSet.Merge(DataTable) adds the table, or merges its rows into an
                            // existing table of the same name. Example: with three system tables
                            // where the second returns no rows, the result holds two tables.
                            resultDataSet.Merge(tempDataTable);
                        }
                    }
                }
                catch (Exception)
                {
                    // A failure on any system table throws away all tables merged so far and
                    // returns null.
                    return null;
                }

            }
            return resultDataSet;
        }
        /// <summary>
        /// Returns the list of system tables that drives both backup and delete. Its DataSet must
        /// contain a table named "ZentaTixSystemTables", because LoadBackupProject reads it by that
        /// name.
        /// </summary>
        private DataSet LoadZentaTixSystemTables()
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            BaseAccess access = new ZentaTixSystemTableAccess();
            DBAccess db = DBAccess.CreateInstance();

            (access as ZentaTixSystemTableAccess).SelectRecordForBackup(db);
            accessCollection.Add(access);
            DataSet dataSet = accessCollection.ExecuteDataSet();
            return dataSet;
        }
        /// <summary>
        /// 保存项目描述和项目的相关设置
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool SaveProjectOverview(DataSet ds)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // The Project table is required. Without it the method returns false before anything
            // is queued or run.
            if (ds.Tables.Contains("Project"))
            {
                SaveProjectTable(accessCollection, db,  ds.Tables["Project"]);
            }
            else
            {
                return false;
            }
            // If ProjectSettingList is missing, false is returned and the project commands already
            // queued are discarded with the local collection, because nothing has been executed
            // yet.
            if (ds.Tables.Contains("ProjectSettingList"))
            {
                SaveProjectSettingListTable(accessCollection, db, ds.Tables["ProjectSettingList"]);
            }
            else
            {
                return false;
            }
            try
            {
                // Project commands and setting commands run in one ExecuteNonQuery call. Any
                // exception is reported as false.
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            } 
        }

        /// <summary>
        /// The Project and ProjectAdministrators tables are both required. oldProjectID is the
        /// template whose page, control and field setup is copied to newProjectID.
        /// </summary>
        public bool SaveProjectAndProjectAdministrators(DataSet ds, int newProjectID, int oldProjectID)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("Project"))
            {
                // oldProjectID is passed to AddRecord for Added rows. Modified and Deleted rows
                // ignore it.
                SaveProject(accessCollection, db, ds.Tables["Project"], oldProjectID);
            }
            else
            {
                return false;
            }
            if (ds.Tables.Contains("ProjectAdministrators"))
            {
                SaveProjectAdministrators(accessCollection, db, ds.Tables["ProjectAdministrators"]);
            }
            else
            {
                return false;
            }

            // Queued after the project and administrator commands, so in the single
            // ExecuteNonQuery these copies run after the project rows are written.
            CopyDefaultProjectSettings(accessCollection, oldProjectID, newProjectID);

            try
            {
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// The one-argument overload handles only the Project table, and sends Modified rows to
        /// CloseProject instead of UpdateRecord.
        /// </summary>
        public bool SaveProjectAndProjectAdministrators(DataSet ds)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            if (ds.Tables.Contains("Project"))
            {
                // Added and Deleted rows are handled as in SaveProjectTable. Only Modified rows
                // behave differently.
                SaveCloseProjectTable(accessCollection, db, ds.Tables["Project"]);
            }
            else
            {
                return false;
            }

            try
            {
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }


        /// <summary>
        /// Each row gets its own ProjectAccess, so every change is a separate entry in the
        /// collection and runs in table row order.
        /// </summary>
        private void SaveCloseProjectTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            foreach (DataRow row in dt.Rows)
            {
                ProjectAccess access = new ProjectAccess();
                // Only Added, Modified and Deleted rows are queued. Unchanged and Detached rows
                // are skipped, so a DataSet that has had AcceptChanges called queues nothing.
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        access.AddRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        // A modified project row is treated as a request to close the project, not
                        // as a general update.
                        access.CloseProject(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteRecord(db, row);
                        collection.Add(access);
                        break;
                }
            }
        }


        /// <summary>
        /// Same RowState mapping as SaveProjectTable, except that Added rows also pass the template
        /// project ID to AddRecord.
        /// </summary>
        private void SaveProject(BaseAccessCollection collection, DBAccess db, DataTable dt,int oldProjectID)
        {

            foreach (DataRow row in dt.Rows)
            {
                ProjectAccess access = new ProjectAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        access.AddRecord(db, row,oldProjectID);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteRecord(db, row);
                        collection.Add(access);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each changed Project row to one ProjectAccess command: insert for Added, update for
        /// Modified, delete for Deleted.
        /// </summary>
        private void SaveProjectTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                ProjectAccess access = new ProjectAccess();
                switch (row.RowState)
                {

                    case DataRowState.Added:
                        access.AddRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        access.UpdateRecord(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        access.DeleteRecord(db, row);
                        collection.Add(access);
                        break;
                }
            }
        }
        /// <summary>
        /// Each changed administrator row gets its own ProjectAdministratorAccess added to the
        /// caller's collection.
        /// </summary>
        private void SaveProjectAdministrators(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            foreach (DataRow row in dt.Rows)
            {
                ProjectAdministratorAccess access = new ProjectAdministratorAccess();
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        // Here the DataRow itself is passed to InsertProjectAdministrator. The
                        // copy methods below use the overload that takes a project ID and a user
                        // ID.
                        access.InsertProjectAdministrator(db, row);
                        collection.Add(access);
                        break;
                    case DataRowState.Modified:
                        collection.Add(access);
                        break;
                    case DataRowState.Deleted:
                        collection.Add(access);
                        break;
                }
            }
        }





        /// <summary>
        /// 新建一个项目设置如下的信息：该项目下所有页面、页面上的所有控件、页面上所有字段及字段选择项
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        private void CopyDefaultProjectSettings(BaseAccessCollection collection, int templateProjectID, int newProjectID)
        {

            // Takes the caller's collection but creates its own DBAccess. Copies run in the order
            // controls, pages, field select items, then fields, all from templateProjectID to
            // newProjectID.
            DBAccess db = DBAccess.CreateInstance();

            BaseAccess access = new GUIPageControlAccess();
            (access as GUIPageControlAccess).CopyRecord(db, templateProjectID, newProjectID);
            collection.Add(access);

            access = new GUIPagesAccess();
            (access as GUIPagesAccess).CopyRecord(db, templateProjectID, newProjectID);
            collection.Add(access);

            access = new GUIFieldSelectItemsAccess();
            (access as GUIFieldSelectItemsAccess).CopyRecord(db, templateProjectID, newProjectID);
            collection.Add(access);

            access = new GUIFieldsAccess();
            (access as GUIFieldsAccess).CopyRecord(db, templateProjectID, newProjectID);
            collection.Add(access);
        }
        /// <summary>
        /// 保存项目设置列表
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="db"></param>
        /// <param name="dt"></param>
        public void SaveProjectSettingListTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Public, so other code can queue setting list changes into its own collection. Row
            // states are handled as in the other save helpers, with one access object per changed
            // row.
            foreach (DataRow row in dt.Rows)
            {
                ProjectSettingListAccess access = new ProjectSettingListAccess();
                switch (row.RowState)
                {
                    case DataRowState.Modified:
                        access.UpdateRecord(db, row);
                        collection.Add(access);
                        break;

                    case DataRowState.Deleted:
                        access.DeleteRecord(db, row);
                        collection.Add(access);
                        break;

                    case DataRowState.Added:
                        access.AddRecord(db, row);
                        collection.Add(access);
                        break;
                }
            }
        }


        /// <summary>
        /// 根据选择的不同，如果该选择的行复制新建项目所需的所有配置
        /// </summary>
        /// <param name="accessCollecion"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        /// <param name="newProjectName"></param>
        /// <param name="userID"></param>
        public void CopyNewProject(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID, string newProjectName, int userID)
        {

            // Queues the full template copy: project row, creator as administrator, fields, pages,
            // controls, select items, setting list, email triggers, link types and reports. Each
            // step is skipped if the list already holds an access object of the same type.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).CopyRecord(db, templateProjectID, newProjectID, newProjectName);
            // check blocks a second access object of the same type. Calling several Copy methods
            // on one list therefore keeps only the first request of each type.
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).InsertProjectAdministrator(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIFieldsAccess();
            (access as GUIFieldsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIPagesAccess();
            (access as GUIPagesAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIPageControlAccess();
            (access as GUIPageControlAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIFieldSelectItemsAccess();
            (access as GUIFieldSelectItemsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);



            access = new EmailNotificationTriggerAccess();
            (access as EmailNotificationTriggerAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new IssueLinkTypeAccess();
            (access as IssueLinkTypeAccess).CopyRecord(db, newProjectID, templateProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            // A ProjectAccess is always already in the list from the first step, so check would
            // always reject it. The report copy is therefore added without the check.
            access = new ProjectAccess();
            (access as ProjectAccess).CopyReportRecord(db, templateProjectID, newProjectID);
            accessCollecion.Add(access);
        }

        /// <summary>
        /// 根据选择的不同，如果该选择的行复制新建项目所需的所有配置,根据项目类型进行判断
        /// </summary>
        /// <param name="accessCollecion"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        /// <param name="newProjectName"></param>
        /// <param name="userID"></param>
        /// <param name="newProjectTypeID"></param>
        public void CopyNewProjectTypeID(List<BaseAccess> accessCollecion, int templateProjectID,
            int newProjectID, string newProjectName, int userID,int newProjectTypeID,string BaseProjectID)
        {
            // Same sequence as CopyNewProject up to the email triggers. It has no link type or
            // report copy, and the project row copy also receives the project type ID and
            // BaseProjectID.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).CopyRecord(db, templateProjectID, newProjectID, newProjectName, newProjectTypeID,BaseProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).InsertProjectAdministrator(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIFieldsAccess();
            (access as GUIFieldsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIPagesAccess();
            (access as GUIPagesAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIPageControlAccess();
            (access as GUIPageControlAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new GUIFieldSelectItemsAccess();
            (access as GUIFieldSelectItemsAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);


            access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);


            access = new EmailNotificationTriggerAccess();
            (access as EmailNotificationTriggerAccess).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }
        /// <summary>
        /// 检查项目是否重复
        /// </summary>
        /// <param name="accessCollection"></param>
        /// <param name="access"></param>
        /// <returns></returns>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            // Returns true as soon as any element has the same runtime type as access. An empty
            // list always gives false.
            foreach (BaseAccess base2 in accessCollection)
            {
                // The runtime types are compared exactly, so a subclass instance does not count as
                // a duplicate of its base type, and the reverse also holds.
                if (base2.GetType() == access.GetType())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据选择的不同，如果该选择的行复制新建项目含用户界面所需的所有配置
        /// </summary>
        /// <param name="accessCollecion"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        /// <param name="newProjectName"></param>
        /// <param name="userID"></param>
        public void CopyUserInterface(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID, string newProjectName, int userID)
        {

            // Example: after CopyNewProject on the same list, the project, administrator and
            // setting list steps here are all rejected by check, so only the two knowledge item
            // copies get added.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).CopyRecord(db, templateProjectID, newProjectID, newProjectName);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).InsertProjectAdministrator(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            // This CopyRecord overload receives newProjectID and userID, not the template ID. The
            // same holds for both knowledge item calls below.
            access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).CopyRecord(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new KnowledgeItemAccess();
            (access as KnowledgeItemAccess).CopyRecord(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new KnowledgeItemHistoryAccess();
            (access as KnowledgeItemHistoryAccess).CopyRecord(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }

        /// <summary>
        /// 根据选择的不同，如果该选择的行复制新建项目含报表通用设置部分所需的所有配置
        /// </summary>
        /// <param name="accessCollecion"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        /// <param name="newProjectName"></param>
        /// <param name="userID"></param>
        public void CopyGeneralSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID, string newProjectName, int userID)
        {
            // Queues only the project row, the creator as administrator and the setting list. Each
            // is skipped if an earlier Copy call already queued that type.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).CopyRecord(db, templateProjectID, newProjectID, newProjectName);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).InsertProjectAdministrator(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ProjectSettingListAccess();
            (access as ProjectSettingListAccess).CopyRecord(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }

        /// <summary>
        /// 根据选择且项目不存在的情况下，复制项目管理员
        /// </summary>
        /// <param name="accessCollecion"></param>
        /// <param name="templateProjectID"></param>
        /// <param name="newProjectID"></param>
        /// <param name="newProjectName"></param>
        /// <param name="userID"></param>
        public void InsertProjectAdministration(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID, string newProjectName, int userID)
        {
            // Queues only the administrator insert for newProjectID and userID. It is dropped if
            // the list already holds a ProjectAdministratorAccess.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAdministratorAccess();
            (access as ProjectAdministratorAccess).InsertProjectAdministrator(db, newProjectID, userID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }


        /// <summary>
        /// 删除项目，加载相关联的项目
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public bool DeleteProject(DataSet ds,int ProjectID)
        {
            // The system table list is loaded first, because ProjectAccess.DeleteProject needs it
            // along with the caller's DataSet and the project ID.
            DataSet tempDataSet = LoadZentaTixSystemTables();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).DeleteProject(db, ds, tempDataSet, ProjectID);
            accessCollection.Add(access);

            try
            {
                // The delete runs immediately. Any exception is reported as false.
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {

                return false;
            }

        }
        /// <summary>
        /// This overload uses DeleteAll and only queues it into the caller's collection without
        /// running it. RestoreProject relies on this to put the delete ahead of its inserts.
        /// </summary>
        public void DeleteProject(DataSet ds, int ProjectID,BaseAccessCollection collection)
        {
            DataSet tempDataSet = LoadZentaTixSystemTables();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAccess();
            (access as ProjectAccess).DeleteAll(db, ds, tempDataSet, ProjectID);
            collection.Add(access);
        }

        /// <summary>
        /// 执行复制及删除操作定义的基础访问集合
        /// </summary>
        /// <param name="accessCollections"></param>
        /// <returns></returns>
        public bool ExcuteCopy(List<BaseAccess> accessCollections)
        {
            // Copies the list into a BaseAccessCollection in list order. The order built by the
            // Copy methods is therefore the order in which the commands run.
            BaseAccessCollection collection = new BaseAccessCollection();
            foreach (BaseAccess access in accessCollections)
            {
                collection.Add(access);
            }
            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces a project with the contents of a backup DataSet. The project's existing data is
        /// queued for deletion, then every row of every table is inserted again, all in one
        /// ExecuteNonQuery.
        /// </summary>
        public bool RestoreProject(DataSet ds, string newProjectName)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            int projectID;
            
            // A null DataSet, or one without a Project table, returns false before anything is
            // queued.
            if (ds == null||!ds.Tables.Contains("Project"))
            {
                return false;
            }
            else
            {
                // The project ID is taken from the first Project row. An empty table throws
                // IndexOutOfRangeException, and a ProjectID value that is not a boxed int throws
                // InvalidCastException.
                projectID= (int)ds.Tables["Project"].Rows[0]["ProjectID"];
                // The delete is queued first, so it runs before any of the inserts added below.
                DeleteProject(ds, projectID, accessCollection);
            }
            DBAccess db = DBAccess.CreateInstance();
            
            foreach (DataTable table in ds.Tables)
            {
                // Table and column names are placed directly into the SQL text, so they must pass
                // IsPlainIdentifier. A single bad name makes the whole restore return false with
                // nothing run, even if earlier tables were valid.
                if (!IsPlainIdentifier(table.TableName, true))
                {
                    return false;
                }
                foreach (DataColumn column in table.Columns)
                {
                    if (!IsPlainIdentifier(column.ColumnName, false))
                    {
                        return false;
                    }
                }
                for (int rowIndex = 0; rowIndex < table.Rows.Count; rowIndex++)
                {
                    // One ParentAccess per row, so every row becomes its own INSERT with its own
                    // parameter array.
                    BaseAccess access = new ParentAccess();
                    IDataParameter[] parameters = new IDataParameter[table.Columns.Count];
                    StringBuilder sqlCommand = new StringBuilder();

                    // Example: for a Project table with columns ProjectID and ProjectName, the
                    // text becomes " Insert into Project( ProjectID ,ProjectName  ) Values (
                    // @ProjectID ,@ProjectName );", with each trailing comma removed before the
                    // closing part.
                    sqlCommand.Append(" Insert into ");
                    sqlCommand.Append(table.TableName + "( ");
                    foreach (DataColumn coulmn in table.Columns)
                    {
                        sqlCommand.Append(coulmn.ColumnName + " ,");
                    }
                    sqlCommand.Remove(sqlCommand.Length - 1, 1);
                    sqlCommand.Append(" ) Values ( ");
                    for (int index = 0; index < table.Columns.Count; index++)
                    {
                        sqlCommand.Append("@" + table.Columns[index].ColumnName + " ,");
                        db = DBAccess.CreateInstance();
                        // For the Project table, the column at index 1 gets newProjectName under
                        // the fixed parameter name "@ProjectName", so that column's name must be
                        // ProjectName for the SQL text to match. An empty newProjectName keeps the
                        // backed-up value.
                        if (table.TableName=="Project"&&index==1&&newProjectName!="")
                            parameters[index] = db.GetParameter("@ProjectName", newProjectName);
                        else
                            if (table.TableName == "GUIPageControl" && index == 19)
                                parameters[index] = db.GetParameter("@" + table.Columns[index].ColumnName, DbType.Binary , table.Rows[rowIndex][index]);
                            else
                                parameters[index] = db.GetParameter("@" + table.Columns[index].ColumnName, table.Rows[rowIndex][index]);
                    }
                    sqlCommand.Remove(sqlCommand.Length - 1, 1);
                    sqlCommand.Append(");");

                    (access as ParentAccess).SqlCommand.Append(sqlCommand);
                    (access as ParentAccess).SqlParameters = parameters;
                    accessCollection.Add(access);
                }
            }
            try
            {
                // All deletes and inserts run in one call. Unlike the other save methods, a
                // failure here is thrown again to the caller instead of turning into false.
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Accepts names made of letters, digits and underscores that do not start with a digit.
        /// When allowQualified is true, dot-separated parts such as a schema prefix are also
        /// allowed.
        /// </summary>
        private static bool IsPlainIdentifier(string name, bool allowQualified)
        {
            if (string.IsNullOrEmpty(name))
                return false;
            string[] parts = allowQualified ? name.Split('.') : new string[] { name };
            foreach (string part in parts)
            {
                // Examples: "dbo.Project" with allowQualified passes. "a..b" fails on the empty
                // part, "1Col" fails on its leading digit, and "Project Name" fails on the space.
                // char.IsLetterOrDigit also accepts non-Latin letters.
                if (part.Length == 0 || char.IsDigit(part[0]) || !part.All(c => char.IsLetterOrDigit(c) || c == '_'))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Maps a boxed value to a DbType by checking its exact type in order. For example, a long
        /// or a double falls through to DbType.Object, because only int and float are checked among
        /// numbers.
        /// </summary>
        private DbType GetDbType(object obj)
        {
            if (obj is int)
                return DbType.Int32;
            if (obj is float)
                return DbType.Single;
            if (obj is DateTime)
                return DbType.DateTime;
            if (obj is bool)
                return DbType.Boolean;
            if (obj is string)
                return DbType.String;
            // DBNull is mapped to DbType.String.
            if (obj is DBNull)
                return DbType.String;
            return DbType.Object;
        }
    }
}
