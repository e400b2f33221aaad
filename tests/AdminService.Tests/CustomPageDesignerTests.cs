/*
 * Tests the custom-page designer's service calls against the per-test database set up by Database.
 * Each test builds a DataSet holding one empty table with a database table's columns, adds rows
 * with AddRow, and sets it as a logic object's DataSource. It passes that object to a Service
 * method, then reads the result back through a Get call whose ServiceResult is a logic collection.
 * The page test calls AcceptChanges between steps, so a later call finds the rows modified or
 * deleted rather than still added.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using ZentaTix.WebService.Framework.DataUtility;
using Service = ZentaTix.WebService.BusinessLogic.AdminService.AdminService;

namespace AdminService.Tests
{
    /// <summary>
    /// The custom-page designer's server operations: the designer sends DataSets whose tables are
    /// named as the database tables, accepts their changes after each call, and reads back logic
    /// collections.
    /// </summary>
    public class CustomPageDesignerTests : Database
    {
        /// <summary>
        /// The condition 0 = 1 matches no row, so the table gets the database table's columns and
        /// no data. Rows added to it afterwards are in the Added state. It is renamed to the
        /// database table name because the DataSet's table name is what the designer sends.
        /// </summary>
        private static DataSet Changes(string table)
        {
            DataTable rows = Query("select * from " + table + " where 0 = 1");
            rows.TableName = table;
            DataSet ds = new DataSet();
            ds.Tables.Add(rows);
            return ds;
        }

        [Fact]
        public void AnAddedFieldIsReadBackWithItsSelectItems()
        {
            // Seeds select item 1 for field 8 of project 3 directly in SQL, so the read-back can
            // show it attached to the field added below with FieldHasSelectItem 1.
            Execute("insert into GUIFieldSelectItems(ProjectID,FieldID,ItemID,ItemValue,ItemText,Isvalid) values(3,8,1,1,'High',1)");
            DataSet ds = Changes(WebServiceConstant.GUIField);
            AddRow(ds.Tables[0], "ProjectID", 3, "FieldID", 8, "TableName", "Issue", "LabelName", "Priority", "FieldName", "CrntPriorityID", "FieldType", 1, "FieldHasSelectItem", 1);
            GUIFieldLogic fields = new GUIFieldLogic();
            fields.DataSource = ds;
            // The test expects a ServiceResult of 1 when the add succeeds.
            Assert.Equal(1, new Service().AddGUIField(fields).ServiceResult);

            // The first entry of the collection should be field 8, carrying its label and the
            // select item seeded above.
            GUIFieldsLogic field = ((GUIFieldLogicCollection)new Service().GetGUIFields(3).ServiceResult).GUIFields[0];
            Assert.Equal("Priority", field.LabelName);
            Assert.Equal("High", field.FieldSelectItems[0].ItemText);
        }

        [Fact]
        public void APageAndItsRoleAreAddedUpdatedAndDeleted()
        {
            // One Service instance serves every step, while the pages and roles DataSets are
            // reused for the add, update and delete.
            Service service = new Service();
            DataSet pages = Changes(WebServiceConstant.GUIPage);
            AddRow(pages.Tables[0], "ProjectID", 3, "PageID", 6, "PageType", 1, "TabText", "Details", "TabOrder", 1, "IsVisible", 1, "PageWidth", 800, "PageHeight", 500);
            GUIPageLogic page = new GUIPageLogic();
            page.DataSource = pages;
            service.AddGUIPage(page);
            // This table name is written out as a literal rather than taken from
            // WebServiceConstant.
            DataSet roles = Changes("PageFieldAccess");
            AddRow(roles.Tables[0], "ProjectID", 3, "PageID", 6, "FieldId", 8, "RoleID", 2, "AccessControl", 1);
            GUIPageRoleAccessLogic role = new GUIPageRoleAccessLogic();
            role.DataSource = roles;
            service.AddPageRole(role);
            // Accepting turns both rows from Added into Unchanged. Without this, the edit below
            // would leave the page row Added rather than Modified.
            pages.AcceptChanges();
            roles.AcceptChanges();

            pages.Tables[0].Rows[0]["TabText"] = "Summary";
            service.UpdateGUIPage(page);
            pages.AcceptChanges();
            PageRoleLogicCollection loaded = (PageRoleLogicCollection)service.GetPageRoles(3).ServiceResult;
            Assert.Equal("Summary", loaded.Pages[0].TabText);
            Assert.Equal(2, loaded.PageRoles[0].RoleID);

            // Delete only marks the row Deleted; it stays in the table, so the same logic object
            // carries the deletion. The role goes before the page it belongs to.
            roles.Tables[0].Rows[0].Delete();
            service.DeletePageRole(role);
            pages.Tables[0].Rows[0].Delete();
            service.DeleteGUIPage(page);
            // Both tables must be empty, so the sum of their row counts is 0.
            Assert.Equal(0, Query("select * from GUIPages").Rows.Count + Query("select * from PageFieldAccess").Rows.Count);
        }

        [Fact]
        public void AProjectWithoutFieldsGetsAnEmptyFieldList()
        {
            // Nothing is seeded for project 3, so GetGUIFields must return an empty list rather
            // than null or an error.
            Assert.Empty(((GUIFieldLogicCollection)new Service().GetGUIFields(3).ServiceResult).GUIFields);
        }
    }
}
