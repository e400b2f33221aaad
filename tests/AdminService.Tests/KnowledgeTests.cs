/*
 * Tests listing knowledge folders, folder rights and how they apply to subfolders, and removing
 * portal items and portals deleted in the knowledge-portal DataSet. The logic classes are called
 * directly, and results are checked through their Get methods or with SQL.
 */
using System.Data;
using System.Linq;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomerWebProtal;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Folderclass;

namespace AdminService.Tests
{
    public class KnowledgeTests : Database
    {
        // Folders live in the knowledge project, 1, which the subfolder walk reads.
        [Fact]
        public void FoldersAreListedAndARightReachesTheSubfolders()
        {
            // Folder 2, 'Printers', has ParentFolderID 1, so it is a subfolder of 'Manuals'.
            Execute("insert into KnowledgeFolder(ProjectID,TypeID,FolderID,FolderTitle,ParentFolderID,DisplayOrder,CreatedByPersonID,ModifiedByPersonID) values(1,0,1,'Manuals',0,1,5,5),(1,0,2,'Printers',1,1,5,5)");
            DataTable folders = new KnowledgeDataLogic().GetKnowledgeFolders(1).Tables["KnowledgeFolder"];
            Assert.Equal(2, folders.Rows.Count);
            Assert.Equal("Printers", folders.Select("FolderID=2")[0]["FolderTitle"]);

            KnowledgeFolderPriviledgesDataLogic rights = new KnowledgeFolderPriviledgesDataLogic();
            KnowledgeFolderPriviledgesLogic right = new KnowledgeFolderPriviledgesLogic();
            right.ProjectID = 1;
            right.FolderID = 1;
            right.OwnerID = 5;
            right.OwnerType = 1;
            right.CanListKnowledgeItem = 1;
            // The right is inserted on folder 1 only, for owner 5 with OwnerType 1.
            rights.InsertFolderPriviledges(right);

            // Asking for folder 2 returns owner 5's right, although it was only set on parent
            // folder 1. Folder 1 itself should hold exactly one rights row.
            DataTable saved = rights.GetFolderPriviledges(1, 2).Tables["KnowledgeFolderPriviledges"];
            Assert.Equal(5, saved.Rows[0]["OwnerID"]);
            Assert.Equal(1, saved.Rows[0]["CanListKnowledgeItem"]);
            Assert.Equal(1, rights.GetFolderPriviledges(1, 1).Tables["KnowledgeFolderPriviledges"].Rows.Count);
        }

        [Fact]
        public void UpdatingAUsersRightLeavesTheRoleWithTheSameIDAlone()
        {
            // Two rows share OwnerID 5 and differ only in Ownertype, 1 and 2.
            Execute("insert into KnowledgeFolderPriviledges(ProjectID,FolderID,OwnerID,Ownertype,CanListKnowledgeItem) values(1,1,5,1,0),(1,1,5,2,0)");
            KnowledgeFolderPriviledgesLogic right = new KnowledgeFolderPriviledgesLogic();
            right.ProjectID = 1;
            right.FolderID = 1;
            right.OwnerID = 5;
            right.OwnerType = 1;
            right.CanListKnowledgeItem = 1;
            // The update uses OwnerType 1, so only the Ownertype 1 row may change, from 0 to 1.
            // The Ownertype 2 row stays 0.
            new KnowledgeFolderPriviledgesDataLogic().UpdateFolderPriviledgesUser(right);

            Assert.Equal(1, Query("select CanListKnowledgeItem from KnowledgeFolderPriviledges where Ownertype=1").Rows[0][0]);
            Assert.Equal(0, Query("select CanListKnowledgeItem from KnowledgeFolderPriviledges where Ownertype=2").Rows[0][0]);

            right.OwnerID = 6;   // only the role 6 has a row: the user 6 gets one of his own
            Execute("insert into KnowledgeFolderPriviledges(ProjectID,FolderID,OwnerID,Ownertype,CanListKnowledgeItem) values(1,1,6,2,0)");
            new KnowledgeFolderPriviledgesDataLogic().UpdateFolderPriviledgesUser(right);
            // Ordered by Ownertype, this reads "1,0": the user row (type 1) added with 1, then the
            // role row (type 2) left at 0.
            Assert.Equal("1,0", string.Join(",", Query("select CanListKnowledgeItem from KnowledgeFolderPriviledges where OwnerID=6 order by Ownertype").Rows.Cast<DataRow>().Select(r => r[0].ToString())));
        }

        [Fact]
        public void PortalItemsAndPortalsDeletedOnTheKnowledgePortalAreRemoved()
        {
            // Seeds one portal item and one portal, both under base project 1, which
            // LoadKnowledgeProtal(1) reads.
            Execute("insert into KBPortalItemsInCWP(ProjectID,KBItemTypeID,KBItemID,DisplayOrder,ItemDisplayName) values(1,2,3,1,'Printers');" +
                    "insert into ProjectKBPortal(BaseProjectID,KBPortalID,KBPortalName) values(1,4,'Support')");
            CustomerWebProtalLogic logic = new CustomerWebProtalLogic();
            DataSet ds = logic.LoadKnowledgeProtal(1);
            // Delete only marks the rows Deleted, and the save is expected to remove them from
            // both tables.
            ds.Tables["KBPortalItemsInCWP"].Rows[0].Delete();
            ds.Tables["ProjectKBPortal"].Rows[0].Delete();

            Assert.True(logic.SaveKnowledgeProtal(ds));
            // Both tables must end empty.
            Assert.Equal(0, Query("select * from KBPortalItemsInCWP").Rows.Count + Query("select * from ProjectKBPortal").Rows.Count);
        }
    }
}
