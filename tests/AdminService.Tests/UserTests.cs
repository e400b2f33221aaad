/*
 * Exercise user admin logic against users seeded with SQL. The tests cover a login lookup and a
 * password change, a department and its member saved in one DataSet, and groups and role
 * privileges saved and reloaded.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.User;

namespace AdminService.Tests
{
    public class UserTests : Database
    {
        [Fact]
        public void LogInLookupFindsTheUserAndAChangedPasswordIsKept()
        {
            Execute("insert into zentaTixUsers(UserID,FName,LName,LoginName,Password,IsManager,IsAdministrator,IsActivePerson) values(5,'Ann','Lee','ann','old',0,1,1)");
            UserLogic logic = new UserLogic();

            // ValidateUser looks the user up by login name and returns the stored password with
            // the row.
            DataSet ds = logic.ValidateUser("ann");
            DataRow user = ds.Tables["zentaTixUsers"].Rows[0];
            Assert.Equal(5, user["UserID"]);
            Assert.Equal("old", user["Password"]);
            // An unknown login gives an empty users table rather than none.
            Assert.Equal(0, logic.ValidateUser("bob").Tables["zentaTixUsers"].Rows.Count);

            ds = logic.LoadAdminLogin();
            // Ann is the only seeded user, so row 0 of the admin login set is hers.
            ds.Tables["zentaTixUsers"].Rows[0]["Password"] = "new";
            Assert.True(logic.SaveChangePassWord(ds));
            Assert.Equal("new", logic.ValidateUser("ann").Tables["zentaTixUsers"].Rows[0]["Password"]);
        }

        [Fact]
        public void AUserPutInADepartmentAddedInTheSameSaveIsLinkedToIt()
        {
            Execute("insert into zentaTixUsers(UserID,FName,LName,LoginName,IsActivePerson) values(5,'Ann','Lee','ann',1)");
            UserLogic logic = new UserLogic();

            DataSet ds = logic.LoadWebProjectMember();
            // DepartmentID -1 only ties the new department to its member row inside this DataSet;
            // after the save, both tables must hold the same stored ID.
            AddRow(ds.Tables["DepartmentHierarchy"], "DepartmentID", -1, "ParentID", 0, "DepartmentName", "Sales");
            AddRow(ds.Tables["DepartmentHierarchyUsers"], "DepartmentID", -1, "UserID", 5, "UserOption", 0);
            Assert.True(logic.SaveWebDepartment(ds));

            DataTable departments = Query("select DepartmentID from DepartmentHierarchy");
            DataTable members = Query("select DepartmentID from DepartmentHierarchyUsers where UserID=5");
            Assert.Equal(departments.Rows[0][0], members.Rows[0][0]);
        }

        [Fact]
        public void GroupsAndRoleRightsAreSaved()
        {
            Execute("insert into zentaTixUsers(UserID,FName,LName,LoginName,IsActivePerson) values(5,'Ann','Lee','ann',1);" +
                    "insert into ProjectMembers(ProjectID,UserID,RoleID) values(3,5,0)");
            UserLogic logic = new UserLogic();

            DataSet groups = logic.LoadGroups(3, 0);
            // GroupID is 0 for the new group; the reload expects 1.
            groups.Tables["zentaTixGroups"].Rows.Add(3, 0, "Support", "first line", 0, 1);
            Assert.True(logic.SaveGroups(groups, 0));
            DataTable saved = logic.LoadGroups(3, 0).Tables["zentaTixGroups"];
            Assert.Equal("Support", saved.Rows[0]["GroupName"]);
            Assert.Equal(1, saved.Rows[0]["GroupID"]);

            // A new role is seeded with "insert RolePrivileges select ...", which SQLite can't run,
            // so the role is made here.
            Execute("insert into zentaTixRoles(ProjectID,RoleID,RoleName) values(3,1,'Tester')");
            // RoleID is read back from the loaded roles rather than assumed, and is used for the
            // privilege rows.
            int roleID = (int)UserLogic.GetProjectRoles(3).Tables["zentaTixRoles"].Rows[0]["RoleID"];

            DataSet rights = UserLogic.GetRolePriviledges(3, roleID);
            // The values are ProjectID, RoleID, privilege item 12 and value 1, which the reload
            // reads back by name.
            rights.Tables["RolePrivileges"].Rows.Add(3, roleID, 12, 1);
            Assert.True(UserLogic.SaveRolePrivileges(rights));
            DataRow right = UserLogic.GetRolePriviledges(3, roleID).Tables["RolePrivileges"].Rows[0];
            Assert.Equal(12, right["PrivilegeItemID"]);
            Assert.Equal(1, right["PrivilegeItemValue"]);
        }
    }
}
