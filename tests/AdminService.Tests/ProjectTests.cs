using System.Collections.Generic;
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Project;
using ZentaTix.WebService.Framework.DataUtility;

namespace AdminService.Tests
{
    public class ProjectTests : Database
    {
        private const string Template =
            "insert into Project(ProjectID,ProjectName,ProjectTypeID,IsActiveProject) values(1,'Template',1,1);" +
            "insert into GUIPages(ProjectID,PageID,PageType,TabText,TabOrder,IsVisible,PageWidth,PageHeight) values(1,4,0,'Main',1,1,600,400);" +
            "insert into GUIFields(ProjectID,FieldID,TableName,LabelName,FieldName,FieldType) values(1,8,'Issue','Title','IssueTitle',1);" +
            "insert into zentaTixSystemTables(TableID,TableName,TypeID) values(1,'Project',1),(2,'GUIPages',1),(3,'GUIFields',1)";

        [Fact]
        public void AProjectIsCreatedAndAnotherCopiedFromTheTemplate()
        {
            Execute(Template);
            ProjectLogic logic = new ProjectLogic();
            DataSet ds = logic.LoadProjectAndProjectAdministrator();
            AddRow(ds.Tables["Project"], "ProjectID", 2, "ProjectName", "New", "ProjectTypeID", 1, "IsActiveProject", 1);
            AddRow(ds.Tables["ProjectAdministrators"], "ProjectID", 2, "UserID", 5);
            Assert.True(logic.SaveProjectAndProjectAdministrators(ds, 2, 1));
            Assert.Equal("New", logic.LoadProjectOverview(2).Tables["Project"].Rows[0]["ProjectName"]);
            Assert.Equal("Main", Query("select TabText from GUIPages where ProjectID=2").Rows[0][0]);

            List<BaseAccess> copies = new List<BaseAccess>();
            logic.CopyNewProject(copies, 1, 3, "Copy", 5);
            Assert.True(logic.ExcuteCopy(copies));
            Assert.Equal("Copy", Query("select ProjectName from Project where ProjectID=3").Rows[0][0]);
            Assert.Equal(5, Query("select UserID from ProjectAdministrators where ProjectID=3").Rows[0][0]);
            Assert.Equal("IssueTitle", Query("select FieldName from GUIFields where ProjectID=3").Rows[0][0]);
        }

        [Fact]
        public void AProjectIsBackedUpDeletedAndRestoredUnderANewName()
        {
            Execute(Template);
            ProjectLogic logic = new ProjectLogic();
            DataSet backup = logic.LoadBackupProject(1);
            Assert.Equal(new[] { "Project", "GUIPages", "GUIFields" }, new[] { backup.Tables[0].TableName, backup.Tables[1].TableName, backup.Tables[2].TableName });

            Assert.True(logic.DeleteProject(backup, 1));
            Assert.Equal(0, Query("select * from GUIPages").Rows.Count);
            Assert.Equal(0, Query("select * from Project").Rows.Count);

            Assert.True(logic.RestoreProject(backup, "Restored"));
            Assert.Equal("Restored", Query("select ProjectName from Project where ProjectID=1").Rows[0][0]);
            Assert.Equal(600, Query("select PageWidth from GUIPages where ProjectID=1").Rows[0][0]);
        }
    }
}
