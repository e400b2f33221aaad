/*
 * Loads and saves user, project membership, administrator, group, role, department and privilege
 * data by queuing access objects in a BaseAccessCollection and running them together against a
 * DBAccess instance. Load methods return the DataSet produced by ExecuteDataSet. Save methods turn
 * the rows of named tables into adds, updates or deletes by their RowState, run them all with one
 * ExecuteNonQuery, and report failure as false. The userHt and deptHt fields carry generated user
 * and department IDs from earlier tables into later rows, so tables are queued in dependency
 * order. The Copy methods only append template-copy statements to a list owned by the caller.
 */
namespace ZentaTix.WebService.BusinessLogic.AdminService.User
{
  

    using System;
    using System.Data;
    using ZentaTix.WebService.Framework.DataUtility;
    using ZentaTix.Windows.Framework.DataAccess;
    using ZentaTix.Windows.Framework.Utility;
    using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
    using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;
    using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;

    using ZentaTix.WebService.BusinessLogic.AdminService.Project;

    // <summary>
    //      zentatix User module business logic class,inherit from BaseLogic
    // </summary>
    public class UserLogic : BaseLogic
    {

        #region Constructor

        /// <summary>
        /// Public construtor for UserLogic
        /// </summary>
        public UserLogic()
        {
        }
        
        #endregion

        #region Method
        /// <summary>
        /// Queues one select through the SelectRecord(db) overload of the users access, which takes
        /// no filter argument, and returns whatever DataSet the collection produces.
        /// </summary>
        public DataSet LoadAdminLogin()
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            // A new DBAccess comes from the factory on every call, so no database handle is kept
            // between method calls on this instance.
            DBAccess db = DBAccess.CreateInstance();
            ZentaTixUsersAccess users = new ZentaTixUsersAccess();
            // SelectRecord is called before the access is added, so the collection receives an
            // object that already carries its query.
            users.SelectRecord(db);
            collection.Add(users);
            // ExecuteDataSet runs every access in the collection. Here there is only the users
            // select.
            DataSet ds = collection.ExecuteDataSet();

            return ds;

        }

        /// <summary>
        /// Same pattern as LoadAdminLogin, but it uses the SelectRecord overload that takes
        /// loginname. The method does not inspect the rows itself; it returns them as queried.
        /// </summary>
        public DataSet ValidateUser(string loginname)
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            ZentaTixUsersAccess users = new ZentaTixUsersAccess();
            // The login name is handed to the access unchanged. Any trimming or case handling
            // would happen inside ZentaTixUsersAccess, if anywhere.
            users.SelectRecord(db,loginname);
            collection.Add(users);
            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Fails with false when the dataset has no zentaTixUsers table; added users also get fresh
        /// IDs through the same save path.
        /// </summary>
        public bool SaveChangePassWord(DataSet ds)
        {
            // The collection is local to this call, so returning false before ExecuteNonQuery
            // means nothing queued here is ever executed.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // Only the zentaTixUsers table is read. Any other tables in ds are ignored by this
            // method.
            if (ds.Tables.Contains("zentaTixUsers"))
                SaveiPracUsersTable(collection, db, ds.Tables["zentaTixUsers"]);
            else
                return false;

            // Any exception from ExecuteNonQuery is swallowed and becomes false. A caller cannot
            // tell a database failure from the missing-table case above.
            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            } 
        }
        //Load ProjectMember
        public DataSet LoadProjectMember(int projectid)
        {
            // Stores the project in the projectID field. LoadUsers receives the parameter
            // directly, so the field does not scope this load.
            projectID = projectid;
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // LoadUsers queues thirteen selects. Only ProjectSettingListAccess is given the
            // project ID; the other twelve use SelectRecord(db), which takes no project argument.
            LoadUsers(collection, db, projectid);

            // One ExecuteDataSet call runs all thirteen queued selects and returns a single
            // DataSet.
            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Delegates to LoadUsersProject, which queues one UserProject select for the given user
        /// ID.
        /// </summary>
        public DataSet LoadUserProject(int userid)
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            LoadUsersProject(collection, db, userid);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Builds a view around one user. The user's own row and their project memberships are
        /// selected by userID, while roles, group members and project settings come from
        /// SelectRecord(db), which takes no user argument.
        /// </summary>
        public DataSet LoadProjectMemberforCRM(int userID)
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            // One BaseAccess variable is reused for each step. Every object is added to the
            // collection before the variable is reassigned, so the reuse loses nothing.
            BaseAccess access;

            // The cast is needed because SelectRecordByUserID belongs to the concrete access type,
            // not to BaseAccess.
            access = new ZentaTixUsersAccess();
            ((ZentaTixUsersAccess)access).SelectRecordByUserID(db,userID);
            collection.Add(access);

            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).SelectRecordByUserID(db,userID);
            collection.Add(access);

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)access).SelectRecord(db);
            collection.Add(access);

            // The five selects run in one call, in the order they were added.
            DataSet ds = collection.ExecuteDataSet();
            return ds;
        }

        //Save ProjectMember
        public bool SaveProjectMember(DataSet ds, int projectid)
        {
            // Save methods build a fresh collection on each call, so nothing queued by an earlier
            // call on this instance carries over. Only userHt and deptHt do.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // SaveUsers either queues every required table or returns false. A false return skips
            // both the cache expiry and the execution below.
            if (!SaveUsers(collection, db, ds))
            {
                return false;
            }
            // The project's user cache is marked expired before ExecuteNonQuery runs, so it stays
            // expired even when the save then fails and false is returned.
            UserCacheManager.SetCacheExpired(projectid, true);

            try
            {
                // All queued user, membership, department and preference changes go to the
                // database in this single call.
                collection.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {

                return false;
            } 
        }

        //Load Project's admin
        public DataSet LoadProjectAdmin(int projectid)
        {
            // Unlike LoadProjectMember, this method reads the field right back: the administrators
            // select receives projectID, which holds projectid at this point.
            projectID = projectid;
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access = new ProjectAdministratorsAccess();
            ((ProjectAdministratorsAccess)access).SelectRecord(db, projectID);
            // The administrators select is queued ahead of the thirteen from LoadUsers, and one
            // ExecuteDataSet runs them all.
            collection.Add(access);

            LoadUsers(collection, db, projectid);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        //Save ProjectAdmin
        public bool SaveProjectAdmin(DataSet ds, int projectid)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // SaveUsers has to run before the administrators table. It fills userHt, which
            // SaveProjectAdministratorsTable uses to replace the UserIDs of added admin rows.
            if (!SaveUsers(collection, db, ds))
            {
                return false;
            }

            // The cache is expired before the ProjectAdministrators check, so a DataSet without
            // that table still expires the cache and then returns false.
            UserCacheManager.SetCacheExpired(projectid, true);

            // Administrator rows are queued after all user and membership rows, so they follow
            // them in the collection.
            if (ds.Tables.Contains("ProjectAdministrators"))
                SaveProjectAdministratorsTable(collection, db, ds.Tables["ProjectAdministrators"]);
            else
                return false;
            try
            {
                // Users, memberships and administrators are all sent through this one
                // ExecuteNonQuery.
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private void LoadUsersProject(BaseAccessCollection collection, DBAccess db, int userID)
        {
            // Queues one UserProject select for the user. The caller executes the collection.
            BaseAccess access = new UserProject();
            ((UserProject)access).SelectRecord(db,userID);
            collection.Add(access);
        }
        //Load UserTable
        private void LoadUsers(BaseAccessCollection collection, DBAccess db, int projectID)
        {
            // Shared by LoadProjectMember and LoadProjectAdmin. It only queues selects into the
            // caller's collection and never executes them.
            BaseAccess access;

            // This is the only select in LoadUsers that receives projectID.
            access = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)access).SelectRecord(db);
            collection.Add(access);

            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ProjectAccess();
            ((ProjectAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).SelectRecord(db);
            collection.Add(access);

            // The users select sits between memberships and departments in the queue. Its table is
            // the one SaveUsers later expects as zentaTixUsers.
            access = new ZentaTixUsersAccess();
            ((ZentaTixUsersAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new DepartmentHierarchyAccess();
            ((DepartmentHierarchyAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new DepartmentHierarchyUsersAccess();
            ((DepartmentHierarchyUsersAccess)access).SelectRecord(db);
            collection.Add(access);

            // IssueCustomizeColumns, IssueSortColumns, GridPageSize and UserPrefList are loaded
            // here so their rows can come back through SaveUsers.
            access = new IssueCustomizeColumnsAccess();
            ((IssueCustomizeColumnsAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new IssueSortColumnsAccess();
            ((IssueSortColumnsAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new GridPageSizeAcces();
            ((GridPageSizeAcces)access).SelectRecord(db);
            collection.Add(access);

            access = new UserPrefListAccess();
            ((UserPrefListAccess)access).SelectRecord(db);
            collection.Add(access);
        }

        //Save UserTable
        private bool SaveUsers(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // Order matters. The users table is processed first, so userHt holds the old-to-new
            // user IDs before the membership, department-user and preference rows are rewritten.
            // DepartmentHierarchy likewise comes before DepartmentHierarchyUsers, so deptHt is
            // filled first.
            if (ds.Tables.Contains("zentaTixUsers"))
                SaveiPracUsersTable(collection, db, ds.Tables["zentaTixUsers"]);
            else
                return false;

            // A false return partway through leaves the rows of earlier tables already rewritten
            // with new IDs, and their entries already in userHt and deptHt, because those methods
            // change the DataSet while they queue.
            if (ds.Tables.Contains("ProjectMembers"))
                SaveProjectMembersTable(collection, db, ds.Tables["ProjectMembers"]);
            else
                return false;

            // Group membership rows get their UserID remapped through userHt, which the users
            // table above has just filled.
            if (ds.Tables.Contains("GroupMembers"))
                SaveGroupMembersTable(collection, db, ds.Tables["GroupMembers"]);
            else
                return false;

            // Departments must be queued before department users, because added department-user
            // rows take their new DepartmentID from deptHt.
            if (ds.Tables.Contains("DepartmentHierarchy"))
                SaveDepartmentHierarchyTable(collection, db, ds.Tables["DepartmentHierarchy"]);
            else
                return false;

            if (ds.Tables.Contains("DepartmentHierarchyUsers"))
                SaveDepartmentHierarchyUsersTable(collection, db, ds.Tables["DepartmentHierarchyUsers"]);
            else
                return false;

            // IssueCustomizeColumns and UserPrefList are optional here. When either is absent the
            // method carries on, unlike every other table in this method.
            if (ds.Tables.Contains("IssueCustomizeColumns"))
            {

                foreach (DataRow dr in ds.Tables["IssueCustomizeColumns"].Rows)
                {
                    // Only added rows are remapped, and the lookup has no Contains check. Example:
                    // an added user with userID 7 that received 120 makes a new row with UserID 7
                    // become 120. An existing user listed in zentaTixUsers maps to itself.
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["UserID"] = userHt[dr["UserID"]];
                    }
                }
                // Rows are rewritten in place before SaveIssueCustomizeColumns sees them, so that
                // method needs no remapping of its own.
                SaveIssueCustomizeColumns(collection, db, ds.Tables["IssueCustomizeColumns"]);

            }

            if (ds.Tables.Contains("UserPrefList"))
            {
                // Same unconditional userHt lookup as for IssueCustomizeColumns, applied to added
                // preference rows.
                foreach (DataRow dr in ds.Tables["UserPrefList"].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        dr["UserID"] = userHt[dr["UserID"]];
                    }
                }
                SaveUserPrefList(collection, db, ds.Tables["UserPrefList"]);

            }

            // IssueSortColumns and GridPageSize are required again, but their rows get no UserID
            // remapping before being queued.
            if (ds.Tables.Contains("IssueSortColumns"))
                SaveIssueSortColumns(collection, db, ds.Tables["IssueSortColumns"]);
            else
                return false;

            if (ds.Tables.Contains("GridPageSize"))
                SaveGridPageSize(collection, db, ds.Tables["GridPageSize"]);
            else
                return false;

            // Reaching here means every required table was found and queued. Nothing has been
            // executed yet.
            return true;

        }

        //Save ProjectMember
        private void SaveProjectMembersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                // Each row gets its own access object, because each one is added to the collection
                // as a separate queued statement. Rows that are Unchanged or Detached match no
                // case and are skipped.
                ProjectMembersAccess ProjectMemberstrack = new ProjectMembersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            // With the Contains check, a UserID that is not in userHt is written
                            // as it came. One that SaveiPracUsersTable replaced is swapped for its
                            // generated ID.
                            if (userHt.Contains(dr["UserID"]))
                                dr["UserID"] = userHt[dr["UserID"]];
                            ProjectMemberstrack.AddRecord(db, dr);
                            collection.Add(ProjectMemberstrack);
                        }
                        break;
                    // Modified and deleted membership rows keep their UserID. Remapping applies
                    // only to new rows.
                    case DataRowState.Modified:
                        ProjectMemberstrack.UpdateRecord(db, dr);
                        collection.Add(ProjectMemberstrack);
                        break;
                    case DataRowState.Deleted:
                        ProjectMemberstrack.DeleteRecord(db, dr);
                        collection.Add(ProjectMemberstrack);
                        break;
                }
            }
        }

        //Save ProjectMember
        private static void SaveProjectMemberTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                // Static copy of the loop above, used by the static SaveProjectMembers. Because it
                // is static it cannot reach userHt, so added rows keep the UserID they carry.
                ProjectMembersAccess ProjectMemberstrack = new ProjectMembersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            ProjectMemberstrack.AddRecord(db, dr);
                            collection.Add(ProjectMemberstrack);
                        }
                        break;
                    case DataRowState.Modified:
                        ProjectMemberstrack.UpdateRecord(db, dr);
                        collection.Add(ProjectMemberstrack);
                        break;
                    case DataRowState.Deleted:
                        ProjectMemberstrack.DeleteRecord(db, dr);
                        collection.Add(ProjectMemberstrack);
                        break;
                }
            }
        }


        /// <summary>
        /// Applies IssueCustomizeColumns row changes with no ID remapping of its own. SaveUsers
        /// rewrites the UserID of added rows before calling it.
        /// </summary>
        private void SaveIssueCustomizeColumns(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {

            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                IssueCustomizeColumnsAccess column = new IssueCustomizeColumnsAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            column.AddRecord(db, dr);
                            collection.Add(column);
                        }
                        break;
                    case DataRowState.Modified:
                        column.UpdateRecord(db, dr);
                        collection.Add(column);
                        break;
                    case DataRowState.Deleted:
                        column.DeleteRecord(db, dr);
                        collection.Add(column);
                        break;
                }
            }
        }

        /// <summary>
        /// Same per-row dispatch, but added preference rows go through InsertRecord instead of
        /// AddRecord on UserPrefListAccess.
        /// </summary>
        private void SaveUserPrefList(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                UserPrefListAccess list = new UserPrefListAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            list.InsertRecord(db, dr);
                            collection.Add(list);
                        }
                        break;
                    case DataRowState.Modified:
                        list.UpdateRecord(db, dr);
                        collection.Add(list);
                        break;
                    case DataRowState.Deleted:
                        list.DeleteRecord(db, dr);
                        collection.Add(list);
                        break;
                }
            }
        }

        /// <summary>
        /// Plain per-row dispatch. Added sort-column rows are written with the UserID they carry,
        /// even when userHt holds a replacement for it.
        /// </summary>
        private void SaveIssueSortColumns(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                IssueSortColumnsAccess column = new IssueSortColumnsAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            column.AddRecord(db, dr);
                            collection.Add(column);
                        }
                        break;
                    case DataRowState.Modified:
                        column.UpdateRecord(db, dr);
                        collection.Add(column);
                        break;
                    case DataRowState.Deleted:
                        column.DeleteRecord(db, dr);
                        collection.Add(column);
                        break;
                }
            }
        }

        /// <summary>
        /// Same dispatch for grid page size rows, also without UserID remapping.
        /// </summary>
        private void SaveGridPageSize(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                GridPageSizeAcces size = new GridPageSizeAcces();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            size.AddRecord(db, dr);
                            collection.Add(size);
                        }
                        break;
                    case DataRowState.Modified:
                        size.UpdateRecord(db, dr);
                        collection.Add(size);
                        break;
                    case DataRowState.Deleted:
                        size.DeleteRecord(db, dr);
                        collection.Add(size);
                        break;
                }
            }
        }


        /// <summary>
        /// The hub of the user ID mapping. For each non-deleted row, it records in userHt the ID
        /// that later tables should use in place of that row's userID.
        /// </summary>
        private void SaveiPracUsersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {

                // Deleted rows are excluded because reading a column of a deleted DataRow without
                // asking for the Original version throws. The RowState test comes first, so &&
                // stops before dr["userID"] is read. Existing users map to themselves, so later
                // Contains checks keep their IDs.
                if (dr.RowState != DataRowState.Deleted && !userHt.Contains(dr["userID"]))
                {
                    userHt[dr["userID"]] = dr["userID"];

                }

                ZentaTixUsersAccess user = new ZentaTixUsersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            // Example: an added row with userID 7 gets, say, 120 from IDGenerator.
                            // userHt[7] becomes 120, overwriting the 7-to-7 entry set just above,
                            // and the row holds 120 before AddRecord reads it.
                            int id = IDGenerator.GetID("zentaTixUsers");
                            userHt[dr["userID"]] = id;
                            dr["userID"] = id;
                            user.AddRecord(db, dr);
                            collection.Add(user);
                        }
                        break;
                    // Modified users keep their ID. Their userHt entry is the identity mapping set
                    // above.
                    case DataRowState.Modified:
                        user.UpdateRecord(db, dr);
                        collection.Add(user);
                        break;
                    // Deleted users are queued for deletion without touching userHt, because their
                    // column values are not read here.
                    case DataRowState.Deleted:
                        user.DeleteRecord(db, dr);
                        collection.Add(user);
                        break;
                }
            }
        }


        /// <summary>
        /// Only added and deleted administrator rows are acted on. A modified row matches no case
        /// and is not saved.
        /// </summary>
        private void SaveProjectAdministratorsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                ProjectAdministratorsAccess projectAdmin = new ProjectAdministratorsAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            // An added admin row for a user created in the same save takes that
                            // user's generated ID. Other IDs pass through unchanged.
                            if (userHt.Contains(dr["UserID"]))
                                dr["UserID"] = userHt[dr["UserID"]];
                            projectAdmin.AddRecord(db, dr);
                            collection.Add(projectAdmin);
                        }
                        break;
                    case DataRowState.Deleted:
                        projectAdmin.DeleteRecord(db, dr);
                        collection.Add(projectAdmin);
                        break;
                }
            }
        }

        /// <summary>
        /// Row order matters for new sub-departments: a child's ParentID is remapped only if its
        /// parent's added row was visited earlier in this table.
        /// </summary>
        private void SaveDepartmentHierarchyTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                DepartmentHierarchyAccess deptAccess = new DepartmentHierarchyAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            // Example: added rows A (DepartmentID 3, ParentID 1) then B
                            // (DepartmentID 4, ParentID 3). A gets, say, 50 and deptHt[3] becomes
                            // 50. B gets 51 and its ParentID 3 becomes 50. In the reverse order,
                            // B's ParentID would stay 3.
                            int id = IDGenerator.GetID("DepartmentHierarchy");
                            deptHt[dr["DepartmentID"]] = id;
                            dr["DepartmentID"] = id;

                            // ParentID is looked up only after this row's own mapping is stored. A
                            // parent ID not in deptHt is left as it came.
                            if (deptHt.Contains(dr["ParentID"]))
                                dr["ParentID"] = deptHt[dr["ParentID"]];
                            deptAccess.AddRecord(db, dr);
                            collection.Add(deptAccess);
                        }
                        break;
                    case DataRowState.Modified:
                        // A modified department can be moved under one added earlier in this call,
                        // so ParentID is remapped here too. Its own DepartmentID is left alone.
                        if (deptHt.Contains(dr["ParentID"]))
                            dr["ParentID"] = deptHt[dr["ParentID"]];
                        deptAccess.UpdateRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                    case DataRowState.Deleted:
                        deptAccess.DeleteRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Added rows get both UserID and DepartmentID remapped, so this must run after both the
        /// users table and the department table. Modified rows are written unchanged.
        /// </summary>
        private void SaveDepartmentHierarchyUsersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                DepartmentHierarchyUsersAccess deptAccess = new DepartmentHierarchyUsersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            if (userHt.Contains(dr["UserID"]))
                                dr["UserID"] = userHt[dr["UserID"]];

                            // Only department IDs generated by SaveDepartmentHierarchyTable are in
                            // deptHt. Existing departments keep their ID.
                            if (deptHt.Contains(dr["DepartmentID"]))
                                dr["DepartmentID"] = deptHt[dr["DepartmentID"]];
                            deptAccess.AddRecord(db, dr);
                            collection.Add(deptAccess);
                        }
                        break;
                    case DataRowState.Modified:
                        deptAccess.UpdateRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                    case DataRowState.Deleted:
                        deptAccess.DeleteRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Only added and deleted membership rows are saved. Added rows use the three-argument
        /// AddRecord with 0, unlike SaveUserGroupMembers.
        /// </summary>
        private void SaveGroupMembersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                GroupMembersAccess groupmmber = new GroupMembersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // A new membership for a user created in the same save takes the user's
                        // generated ID from userHt.
                        if (userHt.Contains(dr["UserID"]))
                            dr["UserID"] = userHt[dr["UserID"]];
                        groupmmber.AddRecord(db, dr, 0);
                        collection.Add(groupmmber);
                        break;
                    case DataRowState.Deleted:
                        groupmmber.DeleteRecord(db, dr);
                        collection.Add(groupmmber);
                        break;
                }
            }
        }

        /// <summary>
        /// Takes two round trips. The first is a probe select whose first cell, read as an int,
        /// decides the name order for Username. The second loads the project's groups, its members
        /// selected with that value, and the checked members.
        /// </summary>
        public DataSet LoadGroups(int projectid, int GroupID)
        {
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;
            DataSet newds = null;

            // Stays 0 when the probe returns no GroupMembers table, no rows, or DBNull in the
            // first cell. Any cell value that is not a boxed int makes the cast below throw.
            int id=0;
            //Fist only select GroupMembers Account Structure
            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).CheckProjectSettingList(db, projectid);
            collection.Add(access);

            // This first ExecuteDataSet runs only the probe select.
            newds = collection.ExecuteDataSet();

            if(newds.Tables.Contains("GroupMembers")&&newds.Tables["GroupMembers"].Rows.Count>0)
            {
                object o = newds.Tables["GroupMembers"].Rows[0][0];
                id = (Convert.IsDBNull(o) ? 0 : (int)o);
            }
            // The probe DataSet is disposed and the same collection cleared, so the probe is not
            // run again with the second batch.
            access = null;
            newds.Dispose();
            collection.Clear();

            access = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)access).SelectRecord(db, projectid);
            collection.Add(access);

            // The probe value goes to SelectRecordByGroupMember as well as deciding the name order
            // below.
            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).SelectRecordByGroupMember(db, projectid, id);
            collection.Add(access);

            access = new CheckGroupMembersAccess();
            ((CheckGroupMembersAccess)access).SelectRecord(db, projectid);
            collection.Add(access);

            // The three selects of the second batch run together here.
            ds = collection.ExecuteDataSet();

            if(ds!=null&&ds.Tables.Contains("GroupMembers"))
            {
                DataRow dr=null;
                for(int i = 0;i<ds.Tables["GroupMembers"].Rows.Count;i++)
                {
                    dr = ds.Tables["GroupMembers"].Rows[i];
                    // Username is built in memory: with probe value 1 it is LName then FName,
                    // otherwise FName then LName. For FName "A" and LName "B" that gives "B A" or
                    // "A B".
                    if(id==1)
                    {
                        dr["Username"] = dr["LName"].ToString()+" "+dr["FName"].ToString();
                        // AcceptChanges marks the row Unchanged again, so the computed Username
                        // does not make the row count as Modified if this DataSet is later sent
                        // back for saving.
                        dr.AcceptChanges();

                    }else{
                        dr["Username"] = dr["FName"].ToString()+" "+dr["LName"].ToString();
                        dr.AcceptChanges();
                    }   

                }
            
            }
            return ds;
        }

        /// <summary>
        /// Same probe and Username building as LoadGroups, but the second batch holds only the
        /// SelectGroupMember query.
        /// </summary>
        public DataSet LoadGroup(int projectid)
        {
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;
            DataSet newds = null;

            int id=0;
            //Fist only select GroupMembers Account Structure
            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).CheckProjectSettingList(db, projectid);
            collection.Add(access);

            newds = collection.ExecuteDataSet();

            if(newds.Tables.Contains("GroupMembers")&&newds.Tables["GroupMembers"].Rows.Count>0)
            {
                object o = newds.Tables["GroupMembers"].Rows[0][0];
                id = (Convert.IsDBNull(o) ? 0 : (int)o);
            }
            // The collection is cleared so only the member query runs in the next ExecuteDataSet.
            newds.Dispose();
            collection.Clear();

            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).SelectGroupMember(db, projectid,id);
            collection.Add(access);

            ds = collection.ExecuteDataSet();

            if(ds!=null&&ds.Tables.Contains("GroupMembers"))
            {
                DataRow dr=null;
                for(int i = 0;i<ds.Tables["GroupMembers"].Rows.Count;i++)
                {
                    dr = ds.Tables["GroupMembers"].Rows[i];
                    if(id==1)
                    {
                        dr["Username"] = dr["LName"].ToString()+" "+dr["FName"].ToString();
                        dr.AcceptChanges();

                    }else{
                        dr["Username"] = dr["FName"].ToString()+" "+dr["LName"].ToString();
                        dr.AcceptChanges();
                    }   

                }
            
            }
            return ds;
        }

   
        //Save Group
        public bool SaveGroups(DataSet ds,int GroupID)
        {
            // SaveGroup queues both tables or returns false. Only then does ExecuteNonQuery run,
            // with any exception turned into false.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if(!SaveGroup(collection,db,ds,GroupID))
                return false;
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

                    //Save Group
        private bool SaveGroup(BaseAccessCollection collection, DBAccess db,DataSet ds,int GroupID)
        {
            // Both the groups table and CheckGroupMembers are required, and membership rows are
            // queued after the group rows.
            if(ds.Tables.Contains("zentaTixGroups"))
            {
                // This call resolves to the private DataTable overload of SaveGroups, not the
                // public method that called SaveGroup.
                SaveGroups(collection,db,ds.Tables["zentaTixGroups"]);
            }
            else
            {
                 return false;
            }

            if (ds.Tables.Contains("CheckGroupMembers"))
                SaveUserGroupMembers(collection, db, ds.Tables["CheckGroupMembers"],GroupID);
            else
                return false;


            return true;
     
        }

        /// <summary>
        /// Adds and deletes group memberships from the given table. Modified rows are not saved.
        /// </summary>
        private void SaveUserGroupMembers(BaseAccessCollection collection, DBAccess db, DataTable dt,int GroupID)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                GroupMembersAccess groupmmber = new GroupMembersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        groupmmber.AddRecord(db, dr);
                        collection.Add(groupmmber);
                        break;
                    case DataRowState.Deleted:
                        groupmmber.DeleteRecord(db, dr);
                        collection.Add(groupmmber);
                        break;
                }
            }
        }
        /// <summary>
        /// New groups get an ID from IDGenerator, written into the groupid column before AddRecord.
        /// No map from old to new group IDs is kept, unlike users and departments.
        /// </summary>
        private void SaveGroups(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                ZentaTixGroupsAcess groups = new ZentaTixGroupsAcess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        dr["groupid"]= Windows.Framework.DataAccess.IDGenerator.GetID("ZentaTixGroups");
 
                        groups.AddRecord(db, dr);
                        collection.Add(groups);
                        break;
                    case DataRowState.Modified:
                        groups.UpdateRecord(db, dr);
                        collection.Add(groups);
                        break;
                    case DataRowState.Deleted:
                        groups.DeleteRecord(db, dr);
                        collection.Add(groups);
                        break;
                }
            }
        }

        //LoadRoles Datas
        public DataSet LoadRoles(int projectid,int RolesID)
        {
            // Loads the roles and members of the project, plus privileges through
            // SelectRecord(db), which takes no project or role argument.
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;
            
            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).SelectRecord(db, projectid);
            collection.Add(access);

            access = new RolePrivilegesAccess();
            ((RolePrivilegesAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).SelectRecord(db,projectid);
            collection.Add(access);

            ds = collection.ExecuteDataSet();

            return ds;
        }

        //Save IRoles
        private void SaveRoles(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                // New roles get a generated roleid. Modified and deleted roles are queued with the
                // ID they carry.
                ZentaTixRolesAccess roles = new ZentaTixRolesAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        dr["roleid"]= Windows.Framework.DataAccess.IDGenerator.GetID("ZentaTixRoles");
                        roles.AddRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Modified:
                        roles.UpdateRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Deleted:
                        roles.DeleteRecord(db, dr);
                        collection.Add(roles);
                        break;
                }
            }
        }

        //Save IRoles
        private static void SaveRolesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                ZentaTixRolesAccess roles = new ZentaTixRolesAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        dr["roleid"]= Windows.Framework.DataAccess.IDGenerator.GetID("ZentaTixRoles");
                        roles.AddRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Modified:
                        roles.UpdateRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Deleted:
                        roles.DeleteRecord(db, dr);
                        collection.Add(roles);
                        break;
                }
            }
        }        

        /// <summary>
        /// The public entry point. The three-argument SaveRoles overload decides which tables are
        /// queued before anything executes.
        /// </summary>
        public bool SaveRoles(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if(!SaveRoles(collection,db,ds))
                return false;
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

        //Save Roles
        private bool SaveRoles(BaseAccessCollection collection, DBAccess db,DataSet ds)
        {
            // zentaTixRoles is optional here, but RolePrivileges is required. Roles are queued
            // before privileges.
            if (ds.Tables.Contains("zentaTixRoles"))
            {
                // Overload resolution picks the DataTable version, because ds.Tables[...] is a
                // DataTable.
                SaveRoles(collection,db,ds.Tables["zentaTixRoles"]);
            }
            
            if(ds.Tables.Contains("RolePrivileges"))
            {
                // this. calls the private three-argument instance method, not the public static
                // SaveRolePrivileges(DataSet).
                this.SaveRolePrivileges(collection,db,ds.Tables["RolePrivileges"]);
            }
            else
            {
                return false;
            }

            return true;
     
        }

        /// <summary>
        /// Privileges for one role in one project, from the three-argument SelectRecord.
        /// </summary>
        public DataSet LoadRolePrivileges(int projectid, int roleID)
        {
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new RolePrivilegesAccess();
            ((RolePrivilegesAccess)access).SelectRecord(db, projectid, roleID);
            collection.Add(access);

            ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Only added and modified privilege rows are saved. Deleted ones fall through the switch.
        /// </summary>
        private void SaveRolePrivileges(BaseAccessCollection collection, DBAccess db,DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                RolePrivilegesAccess roles = new RolePrivilegesAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        roles.AddRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Modified:
    
                        roles.UpdateRecord(db, dr);
                        collection.Add(roles);
                        break;
                }
            }
        }

        /// <summary>
        /// Static counterpart used by the static SaveRolePrivileges. It differs from the instance
        /// version by calling UpdateRolePrivileges for modified rows instead of UpdateRecord.
        /// </summary>
        private static void SaveRolePrivilegesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                RolePrivilegesAccess roles = new RolePrivilegesAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        roles.AddRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Modified:

                        roles.UpdateRolePrivileges(db, dr);
                        collection.Add(roles);
                        break;
                }
            }
        }

        /// <summary>
        /// Full add, update and delete dispatch for PageFieldAccess rows, used only by the static
        /// SaveRolePrivileges.
        /// </summary>
        private static void SavePageFieldAccessTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                PageFieldAccessAccess roles = new PageFieldAccessAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        roles.AddRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Modified:

                        roles.UpdateRecord(db, dr);
                        collection.Add(roles);
                        break;
                    case DataRowState.Deleted:
                        roles.DeleteRecord(db, dr);
                        collection.Add(roles);
                        break;
                }
            }
        }

        /// <summary>
        /// Appends statements that copy data from the template project to the new project onto the
        /// caller's list, without executing anything. An access is added only if no access of the
        /// same runtime type is already in the list.
        /// </summary>
        public void CopyAccountType(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            //CopyGUIPages
            access = new GUIPagesAccess();
            ((GUIPagesAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            // CopyRecord is called even when check then finds the type present. In that case the
            // prepared access is simply not added.
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyGUIPageControl
            access = new GUIPageControlAccess();
            ((GUIPageControlAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyGUIFields
            access = new GUIFieldsAccess();
            ((GUIFieldsAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            // Roles are also copied by CopyTeamGroups and CopyMembers. With a shared list, the
            // ZentaTixRolesAccess from whichever Copy method runs first is kept, and later ones
            // are dropped.
            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyRolePrivileges
            access = new RolePrivilegesAccess();
            ((RolePrivilegesAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }
        /// <summary>
        /// Compares exact runtime types with GetType, so a subclass counts as a different type.
        /// With an empty list it returns false and the access is added.
        /// </summary>
        private bool check(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollection, BaseAccess access)
        {
            foreach (BaseAccess ac in accessCollection)
            {
                if (ac.GetType() == access.GetType())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Queues copies of groups, project members, roles and group members. Run after CopyMembers
        /// on the same list, all four types are already present and nothing new is added.
        /// </summary>
        public void CopyTeamGroups(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;
            //CopyiPracGroups
            access = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyProjectMember
            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
            //GroupMembersAccess
            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

        }

        /// <summary>
        /// The only Copy method that uses newProjectName, which it passes to the ProjectAccess
        /// copy. It queues up to nine copy statements in the order shown, each subject to the same
        /// per-type check.
        /// </summary>
        public void CopyMembers(System.Collections.Generic.List<ZentaTix.WebService.Framework.DataUtility.BaseAccess> accessCollecion, int templateProjectID, int newProjectID, string newProjectName)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            //CopyProjectSettingList
            access = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyiPracGroups
            access = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //GroupMembersAccess
            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyProjectAccess
            access = new ProjectAccess();
            ((ProjectAccess)access).CopyRecord(db, templateProjectID, newProjectID,newProjectName);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyProjectMember
            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);

            //CopyIssueCustomizeColumn
            access = new IssueCustomizeColumnsAccess();
            ((IssueCustomizeColumnsAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
            //CopyIssueSortColumn
            access = new IssueSortColumnsAccess();
            ((IssueSortColumnsAccess)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
            //CopyGridPageSize
            access = new GridPageSizeAcces();
            ((GridPageSizeAcces)access).CopyRecord(db, templateProjectID, newProjectID);
            if (!check(accessCollecion, access))
                accessCollecion.Add(access);
        }

        /// <summary>
        /// Static, so no instance or userHt is involved. Loads the project's administrator rows and
        /// manager users in one ExecuteDataSet.
        /// </summary>
        public static DataSet GetPojectAdminstrator(int projectID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;


            access = new ProjectAdministratorsAccess();
            ((ProjectAdministratorsAccess)access).SelectAdminRecord(db, projectID);
            collection.Add(access);

            //manager user;
            access = new ZentaTixUsersAccess();
            ((ZentaTixUsersAccess)access).SelectManagerUsers(db, projectID);
            collection.Add(access);

            return collection.ExecuteDataSet();
        }

        /// <summary>
        /// LoadWebUsers queues five selects. None of them takes a project or user argument.
        /// </summary>
        public DataSet LoadWebProjectMember()
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            LoadWebUsers(collection, db);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        //Load UserTable
        private void LoadWebUsers(BaseAccessCollection collection, DBAccess db)
        {
            // Users, main user info, departments, department members and project administrators
            // are queued in that order.
            BaseAccess access;

            access = new ZentaTixUsersAccess();
            ((ZentaTixUsersAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ZentaTixUsersMainInfo();
            ((ZentaTixUsersMainInfo)access).SelectMainRecord(db);
            collection.Add(access);

            access = new DepartmentHierarchyAccess();
            ((DepartmentHierarchyAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new DepartmentHierarchyUsersAccess();
            ((DepartmentHierarchyUsersAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new ProjectAdministratorsAccess();
            ((ProjectAdministratorsAccess)access).SelectRecord(db);
            collection.Add(access);
        }

        /// <summary>
        /// One main-info select for the given user ID.
        /// </summary>
        public DataSet LoadLoginName(int UserID)
        {
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

           
            access = new ZentaTixUsersMainInfo();
            ((ZentaTixUsersMainInfo)access).SelectMainRecord(db, UserID);
            collection.Add(access);

            ds = collection.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// All three selects receive projectID: groups, project groups and group members.
        /// </summary>
        public DataSet LoadWebGroupMember(int projectID)
        {
            DataSet ds = null;
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new ProjectGroupAccess();
            ((ProjectGroupAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new GroupMembersAccess();
            ((GroupMembersAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            ds = collection.ExecuteDataSet();
            return ds;
        }


        //Save Group
        public bool SaveWebGroups(DataSet ds, int GroupID)
        {
            // Same flow as SaveGroups, but SaveWebGroup reads memberships from the GroupMembers
            // table instead of CheckGroupMembers.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (!SaveWebGroup(collection, db, ds, GroupID))
                return false;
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
        //Save ProjectAdmin
        public bool SaveWebProjectAdmin(DataSet ds)
        {
            // No users table is processed here, so remapping of added admin rows relies only on
            // entries left in userHt by earlier saves on this same instance. Otherwise UserIDs
            // pass through unchanged.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("ProjectAdministrators"))
                SaveProjectAdministratorsTable(collection, db, ds.Tables["ProjectAdministrators"]);
            else
                return false;
            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

                    //Save Group
        private bool SaveWebGroup(BaseAccessCollection collection, DBAccess db,DataSet ds,int GroupID)
        {
            // Groups are queued before memberships, and both tables are required.
            if(ds.Tables.Contains("zentaTixGroups"))
            {
                SaveGroups(collection,db,ds.Tables["zentaTixGroups"]);
            }
            else
            {
                 return false;
            }

            if (ds.Tables.Contains("GroupMembers"))
                SaveUserGroupMembers(collection, db, ds.Tables["GroupMembers"],GroupID);
            else
                return false;


            return true;
     
        }

        //Save ProjectMember
        public bool SaveWebProjectMember(DataSet ds)
        {
            // SaveWebUsers queues users and then departments. A false return skips execution
            // entirely.
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (!SaveWebUsers(collection, db, ds))
            {
                return false;
            }

            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            } 
        }

        //Save UserTable
        private bool SaveWebUsers(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // The users table goes first so userHt is filled, followed by departments. Department
            // membership rows are not part of this save.
            if (ds.Tables.Contains("zentaTixUsers"))
                SaveiPracUsersTable(collection, db, ds.Tables["zentaTixUsers"]);
            else
                return false;

            if (ds.Tables.Contains("DepartmentHierarchy"))
                SaveDepartmentHierarchyTable(collection, db, ds.Tables["DepartmentHierarchy"]);
            else
                return false;

            return true;

        }

        /// <summary>
        /// Departments are queued before department users here, as in SaveUsers, so a user row
        /// pointing at a department added in this same call takes its new DepartmentID from deptHt.
        /// </summary>
        public bool SaveWebDepartment(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("DepartmentHierarchy"))
                SaveDepartmentHierarchyTable(collection, db, ds.Tables["DepartmentHierarchy"]);
            else
                return false;

            if (ds.Tables.Contains("DepartmentHierarchyUsers"))
                SaveWebDepartmentHierarchyUsersTable(collection, db, ds.Tables["DepartmentHierarchyUsers"]);
            else
                return false;
            // Any exception from the combined department save is reported only as false.
            try
            {
                collection.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same as SaveDepartmentHierarchyUsersTable, except that modified rows go through
        /// UpdateWebRecord.
        /// </summary>
        private void SaveWebDepartmentHierarchyUsersTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            //Insert or update or delete
            foreach (DataRow dr in dt.Rows)
            {
                DepartmentHierarchyUsersAccess deptAccess = new DepartmentHierarchyUsersAccess();

                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        {
                            // SaveWebDepartment processes no users table, so this lookup only
                            // finds entries that earlier saves on this instance left in userHt.
                            if (userHt.Contains(dr["UserID"]))
                                dr["UserID"] = userHt[dr["UserID"]];

                            if (deptHt.Contains(dr["DepartmentID"]))
                                dr["DepartmentID"] = deptHt[dr["DepartmentID"]];
                            deptAccess.AddRecord(db, dr);
                            collection.Add(deptAccess);
                        }
                        break;
                    case DataRowState.Modified:
                        deptAccess.UpdateWebRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                    case DataRowState.Deleted:
                        deptAccess.DeleteRecord(db, dr);
                        collection.Add(deptAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Static load of all privilege items through SelectRecord(db).
        /// </summary>
        public static DataSet GetRolePrivilegeItem()
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new PrivilegeItemsAccess();
            ((PrivilegeItemsAccess)access).SelectRecord(db);
            collection.Add(access);

            return collection.ExecuteDataSet();
        }

        /// <summary>
        /// Static load of one project's roles.
        /// </summary>
        public static DataSet GetProjectRoles(int projectID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            return collection.ExecuteDataSet();
        }

        /// <summary>
        /// Privileges and page field access for one role in one project, loaded together in a
        /// single ExecuteDataSet.
        /// </summary>
        public static DataSet GetRolePriviledges(int projectID, int roleID)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new RolePrivilegesAccess();
            ((RolePrivilegesAccess)access).SelectRolePriviledges(db, projectID, roleID);
            collection.Add(access);

            access = new PageFieldAccessAccess();
            ((PageFieldAccessAccess)access).SelectRecord(db, projectID, roleID);
            collection.Add(access);

            return collection.ExecuteDataSet();
        }

        /// <summary>
        /// Every table is optional. Roles, then privileges, then page field access are queued if
        /// present. With none present, ExecuteNonQuery still runs and the method returns true
        /// unless it throws.
        /// </summary>
        public static bool SaveRolePrivileges(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("zentaTixRoles"))
                SaveRolesTable(collection, db, ds.Tables["zentaTixRoles"]);

            if (ds.Tables.Contains("RolePrivileges"))
                SaveRolePrivilegesTable(collection, db,ds.Tables["RolePrivileges"]);

            if (ds.Tables.Contains("PageFieldAccess"))
                SavePageFieldAccessTable(collection, db, ds.Tables["PageFieldAccess"]);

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
        /// Loads active users, the project's members and roles, and both column preference tables
        /// through SelectRecord(db).
        /// </summary>
        public static DataSet GetProjectMembers(int projectID)
        {
            //assemble access
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess access;

            access = new ZentaTixUsersAccess();
            ((ZentaTixUsersAccess)access).SelectActiveUsers(db);
            collection.Add(access);

            access = new ProjectMembersAccess();
            ((ProjectMembersAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)access).SelectRecord(db, projectID);
            collection.Add(access);

            access = new IssueCustomizeColumnsAccess();
            ((IssueCustomizeColumnsAccess)access).SelectRecord(db);
            collection.Add(access);

            access = new IssueSortColumnsAccess();
            ((IssueSortColumnsAccess)access).SelectRecord(db);
            collection.Add(access);

            DataSet ds = collection.ExecuteDataSet();

            return ds;
        }

        /// <summary>
        /// Both tables are required. Because this method is static, it uses SaveProjectMemberTable
        /// and SaveIssueCustomizeColumn, so no UserID remapping through userHt takes place.
        /// </summary>
        public static bool SaveProjectMembers(DataSet ds)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            if (ds.Tables.Contains("ProjectMembers"))
                SaveProjectMemberTable(collection, db, ds.Tables["ProjectMembers"]);
            else
                return false;
            if (ds.Tables.Contains("IssueCustomizeColumns"))
                SaveIssueCustomizeColumn(collection, db, ds.Tables["IssueCustomizeColumns"]);
            else
                return false;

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
        /// Static version of SaveIssueCustomizeColumns, with the same three-way dispatch and no
        /// remapping.
        /// </summary>
        private static void SaveIssueCustomizeColumn(BaseAccessCollection collection, DBAccess db,DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                IssueCustomizeColumnsAccess columns = new IssueCustomizeColumnsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        columns.AddRecord(db, dr);
                        collection.Add(columns);
                        break;
                    case DataRowState.Modified:
                        columns.UpdateRecord(db, dr);
                        collection.Add(columns);
                        break;
                    case DataRowState.Deleted:
                        columns.DeleteRecord(db, dr);
                        collection.Add(columns);
                        break;
                }                

            }        
        }

        /// <summary>
        /// Returns 1 when the IssueTracking table has any row and 0 when it is empty.
        /// </summary>
        public int IsIssuePrevousOrCurrentOwner(int projectID, int userID)
        {
            try
            {
                BaseAccessCollection accessCollection = new BaseAccessCollection();
                IssueTrackingAccess access = new IssueTrackingAccess();
                // This select takes no DBAccess, unlike the others in this class.
                access.SelectIssuePrevousOrCurrentOwner(projectID, userID);
                accessCollection.Add(access);

                System.Data.DataSet ds = accessCollection.ExecuteDataSet();
                // If the result has no IssueTracking table, the name indexer yields null, and
                // reading Rows throws NullReferenceException.
                if (ds.Tables["IssueTracking"].Rows.Count > 0)
                {
                    return 1;
                }
                return 0;
            }
            catch
            {
                // A bare throw rethrows with the original stack trace, so this try/catch does not
                // change what callers see.
                throw;
            }
        }
        #endregion

        #region Member
        #region Private
        /// <summary>
        /// Written by LoadProjectMember and LoadProjectAdmin. Only LoadProjectAdmin reads it, right
        /// after setting it.
        /// </summary>
        private int projectID;

        /// <summary>
        /// Maps an added department's incoming DepartmentID to its generated ID.
        /// SaveDepartmentHierarchyTable fills it, and the ParentID and department-user remapping
        /// read it. Nothing in this class clears it, so entries last as long as the instance.
        /// </summary>
        private System.Collections.Hashtable deptHt = new System.Collections.Hashtable();
        /// <summary>
        /// Maps each incoming user ID to the ID to write: itself for existing users, the generated
        /// ID for added ones. Keys are boxed column values, so 7 as int and 7 as long are different
        /// keys. It is never cleared and accumulates across saves on one instance.
        /// </summary>
        private System.Collections.Hashtable userHt = new System.Collections.Hashtable();

        #endregion
        #endregion
    }
}
