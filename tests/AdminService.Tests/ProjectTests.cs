/*
 * Exercise the project admin logic against a database seeded for each test. One test backs up a
 * project, deletes it and restores it under a new name. Another loads the project's setting tree,
 * and a third saves a notify without editing it. In the first test the backup DataSet is loaded
 * before the delete, then passed to DeleteProject and later to RestoreProject, so it must outlive
 * the rows it copied.
 */
using System.Collections.Generic;
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Project;
using ZentaTix.WebService.Framework.DataUtility;

namespace AdminService.Tests
{
    public class ProjectTests : Database
    {
        /// <summary>
        /// Seeds project 1 with one page (width 600) and one field, plus system-table rows naming
        /// Project, GUIPages and GUIFields under TableIDs 1 to 3, the same order the backup test
        /// expects of its tables.
        /// </summary>
        private const string Template =
            "insert into Project(ProjectID,ProjectName,ProjectTypeID,IsActiveProject) values(1,'Template',1,1);" +
            "insert into GUIPages(ProjectID,PageID,PageType,TabText,TabOrder,IsVisible,PageWidth,PageHeight) values(1,4,0,'Main',1,1,600,400);" +
            "insert into GUIFields(ProjectID,FieldID,TableName,LabelName,FieldName,FieldType) values(1,8,'Issue','Title','IssueTitle',1);" +
            "insert into zentaTixSystemTables(TableID,TableName,TypeID) values(1,'Project',1),(2,'GUIPages',1),(3,'GUIFields',1)";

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

        [Fact]
        public void TheSettingTreeHoldsTheProjectsPages()
        {
            Execute(Template);
            DataSet tree = new ProjectLogic().LoadSettingTree(1);
            Assert.Equal("Main", tree.Tables["GUIPages"].Rows[0]["TabText"]);
        }

        [Fact]
        public void AnUnchangedNotifyIsSavedInPlace()
        {
            Execute("insert into TaskTopNotifyType(ProjectID,NotifyTypeID,NotifyTypeTitle) values(1,2,'News');" +
                    "insert into TaskTopNotify(ProjectID,NotifyID,NotifyTypeID,Title) values(1,3,2,'Outage')");
            DataRow row = NotifyLogic.GetNotify(1, 3).Tables[0].Rows[0];
            // UpdateNotify returns 3 here, the row's NotifyID, and the single row left afterwards
            // shows the save updated in place rather than inserting.
            Assert.Equal(3, NotifyLogic.UpdateNotify(row));
            Assert.Equal(1, Query("select * from TaskTopNotify").Rows.Count);
        }
    }
}
