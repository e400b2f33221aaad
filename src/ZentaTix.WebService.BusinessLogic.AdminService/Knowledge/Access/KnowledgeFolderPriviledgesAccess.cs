/*
 * Builds parameterized SQL for the KnowledgeFolderPriviledges table. Each method appends one
 * statement to the inherited sqlCommand and replaces the inherited sqlParameters with a new array
 * holding one entry per distinct placeholder name. None of them runs the statement; the caller
 * supplies the DBAccess used to create the parameters and then runs what was built. The selects
 * narrow rows step by step: by project, then folder, then owner, then owner type. The insert and
 * update take every column from a KnowledgeFolderPriviledgesLogic object.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge;


namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Access
{
    /// <summary>
    /// A simple wrapper over a KnowledgeFolderPriviledges table
    /// </summary>
    public class KnowledgeFolderPriviledgesAccess : ZentaTix.WebService.Framework.DataUtility.BaseAccess
    {
        #region BaseAccess members

        /// <summary>
        /// Table name reported to BaseAccess. The query below also reads from zentaTixRoles, which
        /// is a different table.
        /// </summary>
        protected override string TableName { get { return "KnowledgeFolderPriviledges"; } }

        #endregion

        /// <summary>
        /// Despite its name, this lists the roles of a project from zentaTixRoles and does not
        /// touch the privileges table.
        /// </summary>
        public void GetAllUserPriviledges(DBAccess access, int ProjectID)
        {
            // Only ProjectID filters the rows, so FolderID plays no part, and a project with no
            // roles yields an empty result rather than an error.
            sqlCommand.Append("select ProjectID,RoleID,RoleName from zentaTixRoles where ProjectID = @ProjectID ");
            // One entry matches the single @ProjectID placeholder; each method here sizes its
            // array to the number of distinct placeholder names in its own text.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Builds a query for every privilege row of one folder, whatever its owner or owner type,
        /// so rows for users and roles on that folder come back together.
        /// </summary>
        public void GetFolderPriviledges(DBAccess access, int ProjectID,int FolderID)
        {
            sqlCommand.Append("select * from KnowledgeFolderPriviledges where ProjectID = @ProjectID and FolderID = @FolderID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FolderID", DbType.Int32, FolderID);
        }

        /// <summary>
        /// Narrows the folder's rows to one OwnerID but not to an OwnerType, so if a user and a
        /// role share that ID, both rows are returned.
        /// </summary>
        public void GetSelfPriviledges(DBAccess access, int ProjectID, int FolderID,int OwnerID)
        {
            sqlCommand.Append("select * from KnowledgeFolderPriviledges where ProjectID = @ProjectID and FolderID = @FolderID and OwnerID=@OwnerID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FolderID", DbType.Int32, FolderID);
            sqlParameters[2] = access.GetParameter("@OwnerID", DbType.Int32, OwnerID);
       }

        /// <summary>
        /// Builds the same text and parameters as GetSelfPriviledges, so for the same arguments a
        /// caller gets the same rows from either method.
        /// </summary>
        public void GetOtherPriviledges(DBAccess access, int ProjectID, int FolderID,int OwnerID)
        {
            sqlCommand.Append("select * from KnowledgeFolderPriviledges where ProjectID = @ProjectID and FolderID = @FolderID and OwnerID=@OwnerID ");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FolderID", DbType.Int32, FolderID);
            sqlParameters[2] = access.GetParameter("@OwnerID", DbType.Int32, OwnerID);
        }

        /// <summary>
        /// Filters on the same four columns that UpdateFolderPriviledgesUser uses to find its row,
        /// so this reads back the row that update would change.
        /// </summary>
        public void GetAdminPriviledges(DBAccess access, int ProjectID, int FolderID, int OwnerID, int Ownertype)
        {
            sqlCommand.Append("select * from KnowledgeFolderPriviledges where ProjectID = @ProjectID and FolderID = @FolderID and OwnerID=@OwnerID and Ownertype=@Ownertype ");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@FolderID", DbType.Int32, FolderID);
            sqlParameters[2] = access.GetParameter("@OwnerID", DbType.Int32, OwnerID);
            sqlParameters[3] = access.GetParameter("@Ownertype", DbType.Int32, Ownertype);
        }

        /*************************update**************************/ 
        public void InsertFolderPriviledges(DBAccess dbaccess, KnowledgeFolderPriviledgesLogic DataLogic)
        {
            // Column names and VALUES placeholders are listed in the same order, fourteen of each;
            // adding a column means adding it to both lists and adding a parameter below.
            sqlCommand.Append(" INSERT INTO KnowledgeFolderPriviledges (");
            sqlCommand.Append(" ProjectID,");
            sqlCommand.Append(" FolderID,");
            sqlCommand.Append(" WorkProjectID,");
            sqlCommand.Append(" OwnerID,");
            sqlCommand.Append(" OwnerType,");
            sqlCommand.Append(" IsFolderOwner,");
            sqlCommand.Append(" CanAddSubFolder,");
            sqlCommand.Append(" CanAddKnowledgeItem,");
            sqlCommand.Append(" CanListKnowledgeItem,");
            sqlCommand.Append(" CanDeleteKnowledgeItem,");
            sqlCommand.Append(" CanOpenKnowledgeItem,");
            sqlCommand.Append(" CanDeleteFolder,");
            // This fragment has no leading space, which works only because the fragment before it
            // ends with a comma; if that one ended in a name, the two would run together.
            sqlCommand.Append("CanCheckinCheckOutKnowledgeItem ,");
            sqlCommand.Append("CanRename	)");
            sqlCommand.Append(" VALUES (");
            sqlCommand.Append(" @ProjectID,");
            sqlCommand.Append(" @FolderID,");
            sqlCommand.Append(" @WorkProjectID,");
            sqlCommand.Append(" @OwnerID,");
            sqlCommand.Append(" @OwnerType,");
            sqlCommand.Append(" @IsFolderOwner,");
            sqlCommand.Append(" @CanAddSubFolder,");
            sqlCommand.Append(" @CanAddKnowledgeItem,");
            sqlCommand.Append(" @CanListKnowledgeItem,");
            sqlCommand.Append(" @CanDeleteKnowledgeItem,");
            sqlCommand.Append(" @CanOpenKnowledgeItem,");
            sqlCommand.Append(" @CanDeleteFolder,");
            sqlCommand.Append(" @CanCheckinCheckOutKnowledgeItem,");
            sqlCommand.Append(" @CanRename)");

            // The array order differs from the column list: CanDeleteFolder comes last here but
            // before CanCheckinCheckOutKnowledgeItem in the columns. Each entry carries its
            // placeholder name, so keep those names matching the text when reordering either list.
            sqlParameters = new IDataParameter[14];
            sqlParameters[0] = dbaccess.GetParameter("@ProjectID", DbType.Int32, DataLogic.ProjectID);
            sqlParameters[1] = dbaccess.GetParameter("@FolderID", DbType.Int32, DataLogic.FolderID);
            sqlParameters[2] = dbaccess.GetParameter("@WorkProjectID", DbType.Int32, DataLogic.WorkProjectID);
            sqlParameters[3] = dbaccess.GetParameter("@OwnerID", DbType.Int32, DataLogic.OwnerID);
            sqlParameters[4] = dbaccess.GetParameter("@OwnerType", DbType.Int32, DataLogic.OwnerType);
            sqlParameters[5] = dbaccess.GetParameter("@IsFolderOwner", DbType.Int32, DataLogic.IsFolderOwner);
            sqlParameters[6] = dbaccess.GetParameter("@CanAddSubFolder", DbType.Int32, DataLogic.CanAddSubFolder);
            sqlParameters[7] = dbaccess.GetParameter("@CanAddKnowledgeItem", DbType.Int32, DataLogic.CanAddKnowledgeItem);
            sqlParameters[8] = dbaccess.GetParameter("@CanListKnowledgeItem", DbType.String, DataLogic.CanListKnowledgeItem);
            sqlParameters[9] = dbaccess.GetParameter("@CanDeleteKnowledgeItem", DbType.String, DataLogic.CanDeleteKnowledgeItem);
            sqlParameters[10] = dbaccess.GetParameter("@CanOpenKnowledgeItem", DbType.Int32, DataLogic.CanOpenKnowledgeItem);
            sqlParameters[11] = dbaccess.GetParameter("@CanCheckinCheckOutKnowledgeItem", DbType.Int32, DataLogic.CanCheckinCheckOutKnowledgeItem);
            sqlParameters[12] = dbaccess.GetParameter("@CanRename", DbType.Int32, DataLogic.CanRename);
            sqlParameters[13] = dbaccess.GetParameter("@CanDeleteFolder", DbType.Int32, DataLogic.CanDeleteFolder);
        }

        /// <summary>
        /// Overwrites every column of the row matched by ProjectID, FolderID, OwnerID and
        /// OwnerType. The SET list reuses those same four parameters, so the key columns are
        /// written back with the values they already hold, and only WorkProjectID and the flags
        /// change. For OwnerID 7 and OwnerType 1, a row with OwnerID 7 and another OwnerType is
        /// left alone. If no row matches, nothing is updated and no row is inserted.
        /// </summary>
        public void UpdateFolderPriviledgesUser(DBAccess dbaccess, KnowledgeFolderPriviledgesLogic DataLogic)
        {
            sqlCommand.Append(" update KnowledgeFolderPriviledges set ");
            sqlCommand.Append(" ProjectID=@ProjectID,FolderID=@FolderID,WorkProjectID=@WorkProjectID,OwnerID=@OwnerID,OwnerType=@OwnerType,IsFolderOwner=@IsFolderOwner,CanAddSubFolder=@CanAddSubFolder,CanAddKnowledgeItem=@CanAddKnowledgeItem ,CanListKnowledgeItem = @CanListKnowledgeItem ");
            sqlCommand.Append(" ,CanDeleteKnowledgeItem=@CanDeleteKnowledgeItem,CanOpenKnowledgeItem=@CanOpenKnowledgeItem,CanCheckinCheckOutKnowledgeItem=@CanCheckinCheckOutKnowledgeItem,CanRename=@CanRename,CanDeleteFolder=@CanDeleteFolder");
            // The filter names the row by its full key, so a user and a role that share the same ID
            // keep separate rows.
            sqlCommand.Append(" where ProjectID = @ProjectID and FolderID = @FolderID and OwnerID = @OwnerID and OwnerType = @OwnerType");

            // Fourteen entries cover the fourteen distinct names; each of the four key parameters
            // appears twice in the text, once in SET and once in WHERE, yet needs only one entry.
            sqlParameters = new IDataParameter[14];
            sqlParameters[0] = dbaccess.GetParameter("@ProjectID", DbType.Int32, DataLogic.ProjectID);
            sqlParameters[1] = dbaccess.GetParameter("@FolderID", DbType.Int32, DataLogic.FolderID);
            sqlParameters[2] = dbaccess.GetParameter("@WorkProjectID", DbType.Int32, DataLogic.WorkProjectID);
            sqlParameters[3] = dbaccess.GetParameter("@OwnerID", DbType.Int32, DataLogic.OwnerID);
            sqlParameters[4] = dbaccess.GetParameter("@OwnerType", DbType.Int32, DataLogic.OwnerType);
            sqlParameters[5] = dbaccess.GetParameter("@IsFolderOwner", DbType.Int32, DataLogic.IsFolderOwner);
            sqlParameters[6] = dbaccess.GetParameter("@CanAddSubFolder", DbType.Int32, DataLogic.CanAddSubFolder);
            sqlParameters[7] = dbaccess.GetParameter("@CanAddKnowledgeItem", DbType.Int32, DataLogic.CanAddKnowledgeItem);
            sqlParameters[8] = dbaccess.GetParameter("@CanListKnowledgeItem", DbType.String, DataLogic.CanListKnowledgeItem);
            sqlParameters[9] = dbaccess.GetParameter("@CanDeleteKnowledgeItem", DbType.String, DataLogic.CanDeleteKnowledgeItem);
            sqlParameters[10] = dbaccess.GetParameter("@CanOpenKnowledgeItem", DbType.Int32, DataLogic.CanOpenKnowledgeItem);
            sqlParameters[11] = dbaccess.GetParameter("@CanCheckinCheckOutKnowledgeItem", DbType.Int32, DataLogic.CanCheckinCheckOutKnowledgeItem);
            sqlParameters[12] = dbaccess.GetParameter("@CanRename", DbType.Int32, DataLogic.CanRename);
            sqlParameters[13] = dbaccess.GetParameter("@CanDeleteFolder", DbType.Int32, DataLogic.CanDeleteFolder);
        }

    }
}
