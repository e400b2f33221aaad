/*
 * Serves knowledge-folder reads and privilege saves for a project by building access objects,
 * batching them in a BaseAccessCollection and running the batch as a DataSet. Each read method
 * creates its own DBAccess and collection, so no state is shared between calls. GetNoteFolderID
 * runs two queries in turn and returns 0 whenever either does not yield exactly one
 * KnowledgeFolder row or anything throws. Privilege saving copies the first row of a
 * KnowledgeFolderPriviledges table into a KnowledgeFolderPriviledgesLogic object and hands it to
 * KnowledgeFolderPriviledgesDataLogic for insertion.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge
{
    public class KnowledgeFolderSaveLogic : BaseLogic
    {
        /// <summary>
        /// Returns the DataSet straight from the collection with no filtering or reshaping, so its
        /// table and column layout is whatever RetrieveKnowledgeFolders produces.
        /// </summary>
        public DataSet GetFolderTree(int projectid)
        {
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();

            DBAccess dBAccess = DBAccess.CreateInstance();

            KnowledgeFolderAccess accDetail = new KnowledgeFolderAccess();
            accDetail.RetrieveKnowledgeFolders(dBAccess, projectid);
            baseAccessCollection.Add(accDetail);

            return baseAccessCollection.ExecuteDataSet();
        }

        /// <summary>
        /// FolderID is a plain copy of folderid, and the project and parent folder ids both go into
        /// the sub-folder query.
        /// </summary>
        public DataSet GetSubFolderTree(int projectid, int folderid)
        {
            int FolderID = folderid;

            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();

            DBAccess dBAccess = DBAccess.CreateInstance();

            KnowledgeFolderAccess accDetail = new KnowledgeFolderAccess();
            accDetail.RetrieveKnowledgeSubFolders(dBAccess, projectid, FolderID);
            baseAccessCollection.Add(accDetail);

            return baseAccessCollection.ExecuteDataSet();
        }

        /// <summary>
        /// Runs a parent-folder check first and the note-folder lookup second, so the note folder
        /// is only read once its parent is found. Zero or several rows in either step, a null
        /// FolderID, or any exception all give 0, so 0 is the not-found value callers must test
        /// for.
        /// </summary>
        public int GetNoteFolderID(int projectID)
        {
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();
            DBAccess dBAccess = DBAccess.CreateInstance();
            KnowledgeFolderAccess accDetail = new KnowledgeFolderAccess();
            accDetail.GetNoteFolderParentFolder(dBAccess, projectID);
            baseAccessCollection.Add(accDetail);
            try
            {
                DataSet dsExistParentFolder = baseAccessCollection.ExecuteDataSet();
                // Rows.Count must be exactly 1, so both an empty result and a duplicate parent
                // return 0.
                if (dsExistParentFolder.Tables["KnowledgeFolder"].Rows.Count != 1)
                {
                    return 0;
                }
                dsExistParentFolder.Dispose();
                // Clear empties the batch so the second execution runs only the note-folder query,
                // not the parent check again.
                baseAccessCollection.Clear();
                accDetail = new KnowledgeFolderAccess();
                accDetail.GetNoteFolder(dBAccess, projectID);                
                baseAccessCollection.Add(accDetail);
                dsExistParentFolder = baseAccessCollection.ExecuteDataSet();
                if (dsExistParentFolder.Tables["KnowledgeFolder"].Rows.Count != 1)
                {
                    return 0;
                }
                // A DBNull FolderID maps to 0; otherwise the boxed value is unboxed as int, which
                // throws if the column holds another numeric type, and that exception is caught
                // below and also becomes 0.
                return (dsExistParentFolder.Tables["KnowledgeFolder"].Rows[0]["FolderID"].Equals(DBNull.Value) ? 0 : (int)dsExistParentFolder.Tables["KnowledgeFolder"].Rows[0]["FolderID"]);
            }
            catch
            {
                return 0;
            }              
        }

        /// <summary>
        /// Fills a fresh privilege object from the DataSet and inserts it in one step. If the
        /// DataSet has no KnowledgeFolderPriviledges table, the object keeps its default values and
        /// is still inserted.
        /// </summary>
        public void SaveFolderPriviledges(DataSet ds)
        {
            KnowledgeFolderPriviledgesLogic dataLogic = new KnowledgeFolderPriviledgesLogic();
            KnowledgeFolderPriviledgesDataLogic accLogic = new KnowledgeFolderPriviledgesDataLogic();
            
            dataLogic = FillFolderPriviledges(ds, dataLogic);       
            int insertK = accLogic.InsertFolderPriviledges(dataLogic);
        }

        /// <summary>
        /// Copies only the first row, converting each column with Convert.ToInt32. A DBNull column
        /// throws InvalidCastException, an empty table throws IndexOutOfRangeException, and any
        /// further rows are ignored.
        /// </summary>
        public KnowledgeFolderPriviledgesLogic FillFolderPriviledges(DataSet ds, KnowledgeFolderPriviledgesLogic DataLogic)
        {
            if (ds.Tables.Contains("KnowledgeFolderPriviledges"))
            {
                DataRow dr = ds.Tables["KnowledgeFolderPriviledges"].Rows[0];

                DataLogic.ProjectID = System.Convert.ToInt32(dr["ProjectID"]);
                DataLogic.WorkProjectID = System.Convert.ToInt32(dr["WorkProjectID"]);
                DataLogic.FolderID = System.Convert.ToInt32(dr["FolderID"]);
                DataLogic.OwnerID = System.Convert.ToInt32(dr["OwnerID"]);
                DataLogic.OwnerType = System.Convert.ToInt32(dr["OwnerType"]);
                DataLogic.IsFolderOwner = System.Convert.ToInt32(dr["IsFolderOwner"]);
                DataLogic.CanAddSubFolder = System.Convert.ToInt32(dr["CanAddSubFolder"]);
                DataLogic.CanAddKnowledgeItem = System.Convert.ToInt32(dr["CanAddKnowledgeItem"]);
                DataLogic.CanOpenKnowledgeItem = System.Convert.ToInt32(dr["CanOpenKnowledgeItem"]);
                DataLogic.CanListKnowledgeItem = System.Convert.ToInt32(dr["CanListKnowledgeItem"]);
                DataLogic.CanDeleteKnowledgeItem = System.Convert.ToInt32(dr["CanDeleteKnowledgeItem"]);
                DataLogic.CanCheckinCheckOutKnowledgeItem = System.Convert.ToInt32(dr["CanCheckinCheckOutKnowledgeItem"]);
                DataLogic.CanRename = System.Convert.ToInt32(dr["CanRename"]);
                DataLogic.CanDeleteFolder = System.Convert.ToInt32(dr["CanDeleteFolder"]);

            }
            // Returns the same instance it was given, modified in place.
            return DataLogic;
        }

        /// <summary>
        /// Reads the privilege rows for one folder and owner pair; the four arguments are passed
        /// unchanged to the access object.
        /// </summary>
        public DataSet GetAdminPriviledges(int projectid, int folderid, int ownerid, int ownertype)
        {
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();
            DBAccess dBAccess = DBAccess.CreateInstance();
            KnowledgeFolderPriviledgesAccess accLogic = new KnowledgeFolderPriviledgesAccess();
            accLogic.GetAdminPriviledges(dBAccess,projectid, folderid, ownerid, ownertype);
            baseAccessCollection.Add(accLogic);
            return baseAccessCollection.ExecuteDataSet();
        }
    }
}
