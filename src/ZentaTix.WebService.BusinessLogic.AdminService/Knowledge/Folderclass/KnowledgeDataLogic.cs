/*
 * Reads knowledge folder data for a project through KnowledgeFolderAccess. Each method creates a
 * DBAccess, has a new access object append its query, queues it in a BaseAccessCollection, and
 * runs it with ExecuteDataSet. GetNoteFolderID chains two such queries through one collection and
 * turns any unexpected result or exception into 0.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Folderclass
{
    public class KnowledgeDataLogic : BaseLogic
    {
        public DataSet GetKnowledgeFolders(int projectid)
        {
             BaseAccessCollection sqlCollection;

             DBAccess dbAccess;
             sqlCollection = new BaseAccessCollection();

             dbAccess = DBAccess.CreateInstance();
              KnowledgeFolderAccess folder = new KnowledgeFolderAccess();

              folder.RetrieveKnowledgeFolders(dbAccess, projectid);

              sqlCollection.Add(folder);

            return sqlCollection.ExecuteDataSet();
        }

        public DataSet GetKnowledgeSubFolders(int projectid, int folderid)
        {
            int parentfolder = folderid;
            BaseAccessCollection sqlCollection;

            DBAccess dbAccess;
            sqlCollection = new BaseAccessCollection();

            dbAccess = DBAccess.CreateInstance();
            KnowledgeFolderAccess folder = new KnowledgeFolderAccess();

            folder.RetrieveKnowledgeSubFolders(dbAccess, projectid, parentfolder);

            sqlCollection.Add(folder);

            return sqlCollection.ExecuteDataSet();
        }

        /// <summary>
        /// Returns 0 as the "no note folder" value on every failure path. These are: a first lookup
        /// that does not return exactly one row, a second lookup that does not return exactly one
        /// row, a null FolderID, or any exception thrown while either query runs.
        /// </summary>
        public int GetNoteFolderID(int projectID)
        {
            BaseAccessCollection sqlCollection;

            DBAccess dbAccess;
            sqlCollection = new BaseAccessCollection();

            dbAccess = DBAccess.CreateInstance();
            KnowledgeFolderAccess RetrieveKnowledgeFolder_ObjKwFolder = new KnowledgeFolderAccess();

            RetrieveKnowledgeFolder_ObjKwFolder.GetNoteFolderParentFolder(dbAccess, projectID);

            sqlCollection.Add(RetrieveKnowledgeFolder_ObjKwFolder);

            try
            {
                DataSet ds = sqlCollection.ExecuteDataSet();

                // The first query acts as a gate. If it returns zero rows or several rows, the
                // lookup stops before the second query is ever run.
                if (ds.Tables["KnowledgeFolder"].Rows.Count != 1)
                    return 0;

                ds.Dispose();
                // Clearing the collection keeps the first access object out of the second
                // ExecuteDataSet. A new access object is created next because the builder methods
                // append to sqlCommand, so reusing the first one would carry its query text into
                // the second.
                sqlCollection.Clear();

                RetrieveKnowledgeFolder_ObjKwFolder = new KnowledgeFolderAccess();
                RetrieveKnowledgeFolder_ObjKwFolder.GetNoteFolder(dbAccess, projectID);
                sqlCollection.Add(RetrieveKnowledgeFolder_ObjKwFolder);

                ds = sqlCollection.ExecuteDataSet();

                if (ds.Tables["KnowledgeFolder"].Rows.Count != 1)
                    return 0;

                // The int cast requires FolderID to come back as a 32-bit integer. Any other type
                // throws InvalidCastException, which the catch below turns into 0.
                return ds.Tables["KnowledgeFolder"].Rows[0]["FolderID"] == DBNull.Value ? 0 : (int)ds.Tables["KnowledgeFolder"].Rows[0]["FolderID"];
            }
            catch 
            {
                return 0;
            }
        }
    }
}
