/*
 * Reads and writes knowledge-folder permission rows by project, folder and owner, and pushes one
 * permission down through a folder's subfolders. Every read builds a fresh DBAccess and
 * BaseAccessCollection, lets a KnowledgeFolderPriviledgesAccess queue its query, and runs it with
 * ExecuteDataSet. The two writers first look up the owner's existing row with GetOtherPriviledges
 * to choose insert or update, run that one statement, then walk the subfolders and make the same
 * choice for each, recursing down the folder tree. The permission object passed in is shared by
 * the whole walk, and its FolderID is rewritten at every folder visited.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using FolderAccess = ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge;
using ZentaTix.WebService.BusinessLogic.AdminService.Knowledge.Folderclass;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Knowledge
{
    /// <summary>
    /// 项目指定文件夹
    /// </summary>
    [Serializable]
    public class KnowledgeFolderPriviledgesDataLogic
    {

        /// <summary>
        /// Set by each read method from its arguments just before those are passed on, so they hold
        /// the values of the latest read.
        /// </summary>
        int ProjectID;
        int FolderID;
        int OwnerId;
        /// <summary>
        /// 获取知识文件的设置权限
        /// </summary>
        /// <param name="projectid"></param>
        /// <param name="folderid"></param>
        /// <returns></returns>
        public DataSet GetFolderPriviledges(int projectid, int folderid)
        {
            ProjectID = projectid;
            FolderID = folderid;
            
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();
            FolderAccess.KnowledgeFolderPriviledgesAccess folderAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
            folderAccess.GetFolderPriviledges(access, ProjectID, FolderID);
            accessCollection.Add(folderAccess);
            // Reads hand the DataSet back unchanged, and the writers below look in it for a table
            // named KnowledgeFolderPriviledges.
            DataSet ds = accessCollection.ExecuteDataSet();
            return ds;
        }
        public DataSet GetSelfPriviledges(int projectid, int folderid,int ownerid)
        {
            ProjectID = projectid;
            FolderID = folderid;
            OwnerId = ownerid;
    
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();
            FolderAccess.KnowledgeFolderPriviledgesAccess folderAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
            folderAccess.GetSelfPriviledges(access, ProjectID, FolderID, ownerid);
            accessCollection.Add(folderAccess);
            DataSet ds = accessCollection.ExecuteDataSet();
            return ds;
        }
        /// <summary>
        /// Used by the writers below to decide between insert and update for this owner, of this
        /// owner type, on this folder.
        /// </summary>
        public DataSet GetOtherPriviledges(int projectid, int folderid,int ownerid,int ownertype)
        {
            ProjectID = projectid;
            FolderID = folderid;
            OwnerId = ownerid;

            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();
            FolderAccess.KnowledgeFolderPriviledgesAccess folderAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
            // Filters by owner type as well as owner, so the same owner ID under a different owner
            // type counts as a separate permission row.
            folderAccess.GetAdminPriviledges(access, ProjectID, FolderID, ownerid, ownertype);
            accessCollection.Add(folderAccess);
            DataSet ds = accessCollection.ExecuteDataSet();
            return ds;

        }
        /// <summary>
        /// Writes DataLogic's permission on its folder and then on every subfolder below it. The
        /// return value comes from the subfolder pass, not from the write on this folder: a folder
        /// with no subfolders gives 1, otherwise the result of the last subfolder processed, and 0
        /// if that pass throws. After it returns, DataLogic.FolderID holds the last folder visited
        /// rather than the one the caller set.
        /// </summary>
        public int InsertFolderPriviledges(KnowledgeFolderPriviledgesLogic DataLogic)
        {
          
            int rt=0;
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();
            DataSet otherDs = GetOtherPriviledges(DataLogic.ProjectID, DataLogic.FolderID, DataLogic.OwnerID, DataLogic.OwnerType);
            // A null result, or one without the expected table, is handled the same as an empty
            // table and leads to an insert.
            if (otherDs != null && otherDs.Tables.Contains("KnowledgeFolderPriviledges")) //有权限数据
            {
                    if (otherDs.Tables["KnowledgeFolderPriviledges"].Rows.Count==0)//没有记录，插入数据
                    {
                        FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                        folderPriviledgesAccess.InsertFolderPriviledges(access, DataLogic);
                        accessCollection.Add(folderPriviledgesAccess);
                        // The row count from this write is overwritten by the subfolder result
                        // below, so it never reaches the caller.
                        rt = accessCollection.ExecuteNonQuery();
                    }
                    else//有记录，修改数据
                    {
                        FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                        folderPriviledgesAccess.UpdateFolderPriviledgesUser(access, DataLogic);
                        accessCollection.Add(folderPriviledgesAccess);
                        rt = accessCollection.ExecuteNonQuery();
                    }
            }
            else//插入数据
            {
                FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                folderPriviledgesAccess.InsertFolderPriviledges(access, DataLogic);
                accessCollection.Add(folderPriviledgesAccess);
                rt = accessCollection.ExecuteNonQuery();
            }
            rt = InsertSubFolderPriviledges(DataLogic, DataLogic.ProjectID, DataLogic.FolderID);
            return rt;
        }
        /// <summary>
        /// Loads the direct subfolders of folderID and calls InsertFolderPriviledges or
        /// UpdateFolderPriviledgesUser for each, and that call repeats this pass one level down, so
        /// the tree under the start folder is covered depth first. Example: a folder with children
        /// A and B writes A, then A's subtree, then B and B's subtree, and returns what B's call
        /// returned.
        /// </summary>
        public int InsertSubFolderPriviledges(KnowledgeFolderPriviledgesLogic DataLogic,int projectID, int folderID)
        {
            int i = 1;
           int jg = 0;
            try
            {
                KnowledgeDataLogic FolderLogic = new KnowledgeDataLogic();
                DataSet ds = FolderLogic.GetKnowledgeSubFolders(i, folderID);
                KnowledgeFolderCollectionLogic FolderCollectionLogic = new KnowledgeFolderCollectionLogic();
                FolderCollectionLogic.FillData(null, ds);
                // FillData has turned the subfolder rows into KnowledgeFolders; an empty list ends
                // the walk at this level with result 1.
                if (FolderCollectionLogic.KnowledgeFolders.Count > 0)
                {// 选择了子文件夹
                    foreach (KnowledgeFolderLogic kfl in FolderCollectionLogic.KnowledgeFolders)
                    {
                        // Reuses the caller's object for the child folder; the nested call changes
                        // FolderID again as it descends, which is why it is reassigned from kfl on
                        // every iteration.
                        DataLogic.FolderID = kfl.FolderID;
                        DataSet otherDs = GetOtherPriviledges(DataLogic.ProjectID, DataLogic.FolderID, DataLogic.OwnerID, DataLogic.OwnerType);
                        if (otherDs != null)
                        {// 有权限数据

                            // Any exception thrown while handling a subfolder, at this level or
                            // deeper, is caught below and makes this method return 0; subfolders
                            // handled before it were already written by their own calls.
                            if (otherDs.Tables["KnowledgeFolderPriviledges"].Rows.Count == 0)
                            {// 没有数据,插入
                                jg = InsertFolderPriviledges(DataLogic);
                            }
                            else
                            { // 有, 修改
                                // Only the result of the last subfolder survives in jg, since each
                                // iteration overwrites it.
                                jg = UpdateFolderPriviledgesUser(DataLogic);
                            }
                        }
                        else
                        {// 插入
                            jg = InsertFolderPriviledges(DataLogic);
                        }
                        

                    }
                }
                else
                {
                    jg = 1;
                }
                return jg;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Makes the same lookup and the same insert-or-update choice as InsertFolderPriviledges,
        /// then walks the subfolders through UpdateSubFolderPriviledgesUser, so both entry points
        /// write the same rows for a given DataLogic and return in the same way.
        /// </summary>
        public int UpdateFolderPriviledgesUser(KnowledgeFolderPriviledgesLogic DataLogic)
        {
            int rt = 0;
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();
            DataSet otherDs = GetOtherPriviledges(DataLogic.ProjectID, DataLogic.FolderID, DataLogic.OwnerID, DataLogic.OwnerType);
           
            if (otherDs != null && otherDs.Tables.Contains("KnowledgeFolderPriviledges"))
            {
                    if (otherDs.Tables["KnowledgeFolderPriviledges"].Rows.Count == 0)//没有记录，插入数据
                    {
                        FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                        folderPriviledgesAccess.InsertFolderPriviledges(access, DataLogic);
                        accessCollection.Add(folderPriviledgesAccess);
                        rt = accessCollection.ExecuteNonQuery();
                    }
                    else//有记录，修改数据
                    {
                        FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                        folderPriviledgesAccess.UpdateFolderPriviledgesUser(access, DataLogic);
                        accessCollection.Add(folderPriviledgesAccess);
                        rt = accessCollection.ExecuteNonQuery();
                    }
            }
            else//插入数据
            {
                FolderAccess.KnowledgeFolderPriviledgesAccess folderPriviledgesAccess = new FolderAccess.KnowledgeFolderPriviledgesAccess();
                folderPriviledgesAccess.InsertFolderPriviledges(access, DataLogic);
                accessCollection.Add(folderPriviledgesAccess);
                rt = accessCollection.ExecuteNonQuery();
            }
            rt = UpdateSubFolderPriviledgesUser(DataLogic, DataLogic.ProjectID, DataLogic.FolderID);
            return rt;
        }

        public int UpdateSubFolderPriviledgesUser(KnowledgeFolderPriviledgesLogic DataLogic, int projectID, int folderID)
        {
            int i = 1;
            int jg = 0;
            try
            {
                KnowledgeDataLogic FolderLogic = new KnowledgeDataLogic();
                DataSet ds = FolderLogic.GetKnowledgeSubFolders(i, folderID);
                KnowledgeFolderCollectionLogic FolderCollectionLogic = new KnowledgeFolderCollectionLogic();
                FolderCollectionLogic.FillData(null, ds);
                if (FolderCollectionLogic.KnowledgeFolders.Count > 0)
                {// 选择了子文件夹
                    foreach (KnowledgeFolderLogic kfl in FolderCollectionLogic.KnowledgeFolders)
                    {
                        DataLogic.FolderID = kfl.FolderID;
                        DataSet otherDs = GetOtherPriviledges(DataLogic.ProjectID, DataLogic.FolderID, DataLogic.OwnerID, DataLogic.OwnerType);
                        if (otherDs != null)
                        {// 有权限数据

                            // Here a non-null result without the table skips the subfolder
                            // entirely: nothing is written for it, its own subfolders are not
                            // visited, and jg keeps its previous value.
                            if (otherDs.Tables.Contains("KnowledgeFolderPriviledges"))
                            {
                                if (otherDs.Tables["KnowledgeFolderPriviledges"].Rows.Count == 0)
                                {//没有数据，插入
                                    jg = InsertFolderPriviledges(DataLogic);
                                }
                                else
                                {  // 有记录，修改
                                    jg = UpdateFolderPriviledgesUser(DataLogic);
                                }
                            }

                        }
                        else
                        {// 没有数据，插入
                            jg = InsertFolderPriviledges(DataLogic);
                        }
                    }
                }
                else
                {
                    jg = 1;
                }
                return jg;
            }
            catch
            {
                return 0;
            }
        }
    }

}
