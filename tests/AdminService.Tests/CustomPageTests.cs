/*
 * Tests saving a custom page through CustomPageService.SaveAdminCustomPage, which takes a
 * PageControlCollection, and reading it back through MainViewLogic. It also tests saving field
 * rights for a page with LoadPageFieldAccess and SavePageFieldAccess. Each test seeds rows in SQL
 * first and checks the stored values afterwards.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView;

namespace AdminService.Tests
{
    public class CustomPageTests : Database
    {
        [Fact]
        public void APageIsSavedWithItsFieldsAndPageRights()
        {
            // Seeds page 6 with old values ('Old', 600 by 400) and field 8. The save then has to
            // overwrite an existing row, and the load can return the field.
            Execute("insert into GUIPages(ProjectID,PageID,PageType,TabText,TabOrder,IsVisible,PageWidth,PageHeight) values(3,6,1,'Old',2,1,600,400);" +
                    "insert into GUIFields(ProjectID,FieldID,TableName,LabelName,FieldName,FieldType) values(3,8,'Issue','Title','IssueTitle',1)");
            MainViewLogic logic = new MainViewLogic();
            PageControlCollection page = new PageControlCollection();
            page.ProjectID = 3;
            page.PageID = 6;
            page.PageType = 1;
            page.TabText = "Details";
            page.IsVisible = true;
            page.PageWidth = 800;
            page.PageHeight = 500;
            // A return of 1 means the save succeeded.
            Assert.Equal(1, CustomPageService.SaveAdminCustomPage(page));

            // LoadCustomPagePage returns a DataSet with GUIPages and GUIFields tables. The page
            // should now show the new values ("Details", width 800) and the seeded field.
            DataSet ds = logic.LoadCustomPagePage(3, 6);
            Assert.Equal("Details", ds.Tables["GUIPages"].Rows[0]["TabText"]);
            Assert.Equal(800, ds.Tables["GUIPages"].Rows[0]["PageWidth"]);
            Assert.Equal("IssueTitle", ds.Tables["GUIFields"].Rows[0]["FieldName"]);

            DataSet rights = logic.LoadPageFieldAccess(3, 2);
            DataTable access = rights.Tables[0];
            // The row gives role 2 access to field 8 on page 6, and the same
            // LoadPageFieldAccess(3, 2) call reads it back below.
            AddRow(access, "ProjectID", 3, "PageID", 6, "FieldID", 8, "RoleID", 2, "AccessControl", 1);
            // The table is renamed after the row is added; renaming does not change the row's
            // Added state.
            access.TableName = "PAGEFIELDACCESS";
            Assert.True(logic.SavePageFieldAccess(rights));
            Assert.Equal(1, logic.LoadPageFieldAccess(3, 2).Tables[0].Rows[0]["AccessControl"]);
        }

        [Fact]
        public void ANewControlOnACustomPageHasItsFieldSaved()
        {
            // Seeds page 1001 and an IssueColumns row that maps FieldID 1101 to column Custom1_1.
            // The new control's field is expected to take 1101 as its ID rather than a number of
            // its own.
            Execute("insert into GUIPages(ProjectID,PageID,PageType,TabText,TabOrder,IsVisible,PageWidth,PageHeight) values(3,1001,1,'Custom',2,1,600,400);" +
                    "insert into IssueColumns(FieldID,ColumnName) values(1101,'Custom1_1')");
            PageControlCollection page = new PageControlCollection();
            page.ProjectID = 3;
            page.PageID = 1001;
            page.PageType = 1;
            page.TabText = "Custom";
            page.IsVisible = true;
            page.PageWidth = 600;
            page.PageHeight = 400;
            GUIPageControlLogic control = new GUIPageControlLogic();
            control.ProjectID = 3;
            control.PageID = 1001;
            control.ControlType = (int)ControlType.TextEditor;
            // Marks the control as new. Together with Fields being set, the save is expected to
            // create a GUIFields row for it.
            control.RowState = DataRowState.Added;
            control.Fields = new GUIFieldsLogic();
            control.Fields.ProjectID = 3;
            control.Fields.TableName = "Issue";
            control.Fields.LabelName = "Batch";
            control.Fields.FieldName = "Batch";
            control.Fields.FieldType = 1;
            page.ControlList.Add(control);
            Assert.Equal(1, CustomPageService.SaveAdminCustomPage(page));

            // Exactly one field should exist for project 3, with FieldID 1101 from IssueColumns.
            // The control row saved for page 1001 should refer to that same ID.
            DataTable fields = Query("select FieldID,LabelName from GUIFields where ProjectID=3");
            Assert.Equal(1, fields.Rows.Count);
            Assert.Equal(1101, fields.Rows[0]["FieldID"]);
            Assert.Equal(1101, Query("select FieldID from GUIPageControl where ProjectID=3 and PageID=1001").Rows[0][0]);
        }
    }
}
