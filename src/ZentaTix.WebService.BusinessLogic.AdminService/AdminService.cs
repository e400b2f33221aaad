/*
 * Serves admin reads and writes for a project's custom page setup: GUI fields, page layouts,
 * pages, page role access, page fields and knowledge fields. Each read queues two select
 * statements on one DBAccess into a BaseAccessCollection and runs them into a single DataSet. It
 * then passes the master table's first row, plus that DataSet, to a logic collection's FillData.
 * Each write takes the DataSet held in a logic object's DataSource and hands it to
 * MultiConnectionTransaction.MultiExecuteNonQuery. Most writes also mark CustomPagesCacheManager
 * entries expired for the projects and pages their rows name, so later reads rebuild that cached
 * data.
 */
using System;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic.Access;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    public partial class AdminService : BaseAdminServiceAgent
    {
        #region ICustomPageLogic Members
        /// <summary>
        /// 查询GUI Field
        /// </summary>
        public AdminServiceResult GetGUIFields(int projectID)
        {
            // The result wrapper is created first and is returned even when no rows are found.
            AdminServiceResult serviceResult = new AdminServiceResult();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // The field query is queued first and its select item query second. Nothing runs until
            // ExecuteDataSet, which returns both results in one DataSet.
            BaseAccess access = new GUIFieldAccess();
            (access as GUIFieldAccess).SelectRecords(dbAccess,projectID);
            accessCollection.Add(access);

            access = new GUIFieldSelectItemAccess();
            (access as GUIFieldSelectItemAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            // The tables are then looked up by name, so the string "GUIField" below must match the
            // name this query's result table is given.
            DataSet  ds = accessCollection.ExecuteDataSet();

            GUIFieldLogicCollection guiFieldLogicCollection = new GUIFieldLogicCollection();
            // Fills only when there is a GUIField row; a project with none gets an empty
            // collection. A missing GUIField table gives a NullReferenceException.
            if (ds.Tables["GUIField"].Rows.Count > 0)
                guiFieldLogicCollection.FillData(ds.Tables["GUIField"].Rows[0],ds);

            serviceResult.ServiceResult = guiFieldLogicCollection;
             
            return serviceResult;
        }

        /// <summary>
        /// 查询GUI Layout
        /// </summary>
        public AdminServiceResult GetGUIPageLayouts(int projectID)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // This follows the same two-step pattern as GetGUIFields. The layouts form the master
            // table and the layout field rows are the detail, both filtered by projectID.
            BaseAccess access = new GUIPageLayoutAccess();
            (access as GUIPageLayoutAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            access = new GUIPageLayoutFieldAccess();
            (access as GUIPageLayoutFieldAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            // FillData receives the whole DataSet, so the layout field rows can be reached from it
            // as well as the first layout row.
            DataSet ds = accessCollection.ExecuteDataSet();

            GUIPageLayoutLogicCollection guiPageLayoutLogicCollection = new GUIPageLayoutLogicCollection();
            // Fills only when there is a GUIPageLayout row; a project with none gets an empty
            // collection.
            if (ds.Tables["GUIPageLayout"].Rows.Count > 0)
                guiPageLayoutLogicCollection.FillData(ds.Tables["GUIPageLayout"].Rows[0],ds);

            serviceResult.ServiceResult = guiPageLayoutLogicCollection;

            return serviceResult;
        }

        /// <summary>
        /// 查询Page Role
        /// </summary>
        public AdminServiceResult GetPageRoles(int projectID)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // GUIPage is the master table here and in GetPageFields. The two reads differ only in
            // the detail query: role access here, page fields there.
            BaseAccess access = new GUIPageAccess();
            (access as GUIPageAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            access = new GUIPageRoleAccessAccess();
            (access as GUIPageRoleAccessAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            DataSet ds = accessCollection.ExecuteDataSet();

            PageRoleLogicCollection pageRoleLogicCollection = new PageRoleLogicCollection();
            // Fills only when there is a GUIPage row; a project with none gets an empty collection.
            if (ds.Tables["GUIPage"].Rows.Count > 0)
                pageRoleLogicCollection.FillData(ds.Tables["GUIPage"].Rows[0], ds);

            serviceResult.ServiceResult = pageRoleLogicCollection;

            return serviceResult;
        }
        /// <summary>
        /// 查询PageFields
        /// </summary>
        public AdminServiceResult GetPageFields(int projectID)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // This selects the same GUIPage rows as GetPageRoles but pairs them with GUIPageField
            // rows for a PageFieldLogicCollection.
            BaseAccess access = new GUIPageAccess();
            (access as GUIPageAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            access = new GUIPageFieldAccess();
            (access as GUIPageFieldAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            DataSet ds = accessCollection.ExecuteDataSet();

            PageFieldLogicCollection pageFieldLogicCollection = new PageFieldLogicCollection();
            // Fills only when there is a GUIPage row; a project with none gets an empty collection.
            if (ds.Tables["GUIPage"].Rows.Count > 0)
                pageFieldLogicCollection.FillData(ds.Tables["GUIPage"].Rows[0], ds);

            serviceResult.ServiceResult = pageFieldLogicCollection;

            return serviceResult;
        }

        /// <summary>
        /// 添加GUIField
        /// </summary>
        public AdminServiceResult AddGUIField(GUIFieldLogic guiFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            // The cast yields null if DataSource holds anything other than a DataSet, and the loop
            // below would then throw. Callers must pass a logic object whose DataSource is a
            // DataSet with a GUIField table.
            DataSet ds = guiFieldLogic.DataSource as DataSet;
            // Expiry happens before the write, once per row, so a project named by three rows is
            // flagged three times with the same result.
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIField].Rows)
            {
                // Add and Update read ProjectID from the current row version; the Delete methods
                // switch to DataRowVersion.Original.
                int projectID = System.Convert.ToInt32(dr["ProjectID"]);
                // The two-argument overload flags the project as a whole rather than one page. The
                // page field access cache of that project is cleared on the next line.
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            // GUIPages is expired with project 0, once after the loop, whatever projects the rows
            // named.
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);
            // If the write throws, the cache flags set above stay set, so the next read reloads
            // from the database either way.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 添加GUIPageLayout
        /// </summary>
        public AdminServiceResult AddGUIPageLayout(GUIPageLayoutLogic guiPageLayoutLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLayoutLogic.DataSource as DataSet;
            // Layout changes expire only the custom page entry for each row's project and page.
            // The GUIPages and page field access caches are left alone.
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPageLayout].Rows)
            {
                // Convert.ToInt32 accepts any numeric column type here, unlike the (int) unboxing
                // in the page field methods.
                CustomPagesCacheManager.SetCustomPageExpired(System.Convert.ToInt32(dr["ProjectID"]),System.Convert.ToInt32(dr["PageID"]), true);
            }
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            
            return serviceResult;
        }

        /// <summary>
        /// 添加GUIPage
        /// </summary>
        public AdminServiceResult AddGUIPage(GUIPageLogic guiPageLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLogic.DataSource as DataSet;
            // Adding a page expires the caches of each row's project, and the GUIPages cache.
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPage].Rows)
            {
                int projectID = System.Convert.ToInt32(dr["ProjectID"]);
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);

            // Pages use the same project-wide expiry as GUI fields, so adding one page invalidates
            // every cached custom page of its project.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 添加Page Role
        /// </summary>
        public AdminServiceResult AddPageRole(GUIPageRoleAccessLogic guiPageRoleAccessLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageRoleAccessLogic.DataSource as DataSet;

            // Role access rows are written without touching any cache.
            serviceResult.ServiceResult= MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 修改GUIField
        /// </summary>
        public AdminServiceResult UpdateGUIField(GUIFieldLogic guiFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            
            // Update follows AddGUIField step for step: expire per row, expire GUIPages for
            // project 0, then write the DataSet.
            DataSet ds = guiFieldLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIField].Rows)
            {
                int projectID = System.Convert.ToInt32(dr["ProjectID"]);
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);
            // The value MultiExecuteNonQuery returns reaches the caller unchanged as
            // ServiceResult.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 修改GUIPageLayout
        /// </summary>
        public AdminServiceResult UpdateGUIPageLayout(GUIPageLayoutLogic guiPageLayoutLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLayoutLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPageLayout].Rows)
            {
                // A DBNull ProjectID or PageID makes Convert.ToInt32 throw before any write
                // happens.
                CustomPagesCacheManager.SetCustomPageExpired(System.Convert.ToInt32(dr["ProjectID"]), System.Convert.ToInt32(dr["PageID"]), true);
            }
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 修改GUIPage
        /// </summary>
        public AdminServiceResult UpdateGUIPage(GUIPageLogic guiPageLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPage].Rows)
            {
                int projectID = System.Convert.ToInt32(dr["ProjectID"]);
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 修改Page Role
        /// </summary>
        public AdminServiceResult UpdatePageRole(GUIPageRoleAccessLogic guiPageRoleAccessLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageRoleAccessLogic.DataSource as DataSet;
            // As with AddPageRole, no cache is expired.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 删除GUIField
        /// </summary>
        public AdminServiceResult DeleteGUIField(GUIFieldLogic guiFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            DataSet ds = guiFieldLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIField].Rows)
            {
                // Reading current values from a row marked Deleted throws. ProjectID therefore
                // comes from DataRowVersion.Original, the value loaded before deletion.
                int projectID = System.Convert.ToInt32(dr[WebServiceConstant.ProjectID, DataRowVersion.Original]);
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);
            // Caches are cleared before the rows leave the database, so a failed delete only costs
            // a reload.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 删除GUIPageLayout
        /// </summary>
        public AdminServiceResult DeleteGUIPageLayout(GUIPageLayoutLogic guiPageLayoutLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLayoutLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPageLayout].Rows)
            {
                // Both keys are read from DataRowVersion.Original. A row loaded with ProjectID 4
                // and PageID 12 expires the entry for page 12 of project 4.
                CustomPagesCacheManager.SetCustomPageExpired(System.Convert.ToInt32(dr[WebServiceConstant.ProjectID, DataRowVersion.Original]), System.Convert.ToInt32(dr[WebServiceConstant.PageID, DataRowVersion.Original]), true);
            }

            // The layout rows are deleted in one call after every affected page entry has been
            // flagged.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 删除GUIPage
        /// </summary>
        public AdminServiceResult DeleteGUIPage(GUIPageLogic guiPageLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageLogic.DataSource as DataSet;
            foreach (DataRow dr in ds.Tables[WebServiceConstant.GUIPage].Rows)
            {
                int projectID = System.Convert.ToInt32(dr[WebServiceConstant.ProjectID, DataRowVersion.Original]);
                CustomPagesCacheManager.SetCustomPageExpired(projectID, true);
                CustomPagesCacheManager.SetPageFieldAccessExpired(projectID);
            }
            CustomPagesCacheManager.SetGUIPagesExpired(0, true);
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            return serviceResult;
        }

        /// <summary>
        /// 删除PageRole
        /// </summary>
        public AdminServiceResult DeletePageRole(GUIPageRoleAccessLogic guiPageRoleAccessLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageRoleAccessLogic.DataSource as DataSet;
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 添加PageField
        /// </summary>
        public AdminServiceResult AddPageField(GUIPageFieldLogic guiPageFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageFieldLogic.DataSource as DataSet;

            // Here the write runs first and the cache entry is expired afterwards, the reverse of
            // the GUI field methods. If the write throws, no entry is expired.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            // Only the first row of the first table picks the entry, so rows for pages 3 and 5 of
            // project 2 expire only page 3's entry. An empty table throws, and the (int) unboxing
            // needs columns holding exactly Int32.
            CustomPagesCacheManager.SetCustomPageExpired((int)ds.Tables[0].Rows[0]["ProjectID"],(int)ds.Tables[0].Rows[0]["PageID"], true);

            return serviceResult;
        }

        /// <summary>
        /// 修改PageField
        /// </summary>
        public AdminServiceResult UpdatePageField(GUIPageFieldLogic guiPageFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageFieldLogic.DataSource as DataSet;

            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            // The same first-row rule as AddPageField applies here.
            CustomPagesCacheManager.SetCustomPageExpired((int)ds.Tables[0].Rows[0]["ProjectID"],(int)ds.Tables[0].Rows[0]["PageID"], true);

            return serviceResult;
        }

        /// <summary>
        /// 删除PageField
        /// </summary>
        public AdminServiceResult DeletePageField(GUIPageFieldLogic guiPageFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();

            DataSet ds = guiPageFieldLogic.DataSource as DataSet;

            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);

            // The first row is expected to be marked Deleted, so both keys come from its
            // DataRowVersion.Original values.
            CustomPagesCacheManager.SetCustomPageExpired((int)ds.Tables[0].Rows[0][WebServiceConstant.ProjectID, DataRowVersion.Original],(int)ds.Tables[0].Rows[0][WebServiceConstant.PageID, DataRowVersion.Original], true); 

            return serviceResult;
        }

        /// <summary>
        /// 添加GUIKnowledgeField
        /// </summary>
        public AdminServiceResult AddGUIKnowledgeField(GUIKnowledgeFieldLogic guiKnowledgeFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            DataSet ds = guiKnowledgeFieldLogic.DataSource as DataSet;
            // Knowledge field writes pass the DataSet through without expiring any cache; the
            // update and delete methods below do the same.
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 修改GUIKnowledgeField
        /// </summary>
        public AdminServiceResult UpdateGUIKnowledgeField(GUIKnowledgeFieldLogic guiKnowledgeFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            DataSet ds = guiKnowledgeFieldLogic.DataSource as DataSet;
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 删除GUIKnowledgeField
        /// </summary>
        public AdminServiceResult DeleteGUIKnowledgeFields(GUIKnowledgeFieldLogic guiKnowledgeFieldLogic)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            DataSet ds = guiKnowledgeFieldLogic.DataSource as DataSet;
            serviceResult.ServiceResult = MultiConnectionTransaction.MultiExecuteNonQuery(ds);
            return serviceResult;
        }

        /// <summary>
        /// 查询GUI KnowledgeField
        /// </summary>
        public AdminServiceResult GetGUIKnowledgeField(int projectID)
        {
            AdminServiceResult serviceResult = new AdminServiceResult();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess dbAccess = DBAccess.CreateInstance();

            // Knowledge fields follow the GUI field pattern: the field rows are the master table
            // and their select items are the detail.
            BaseAccess access = new GUIKnowledgeFieldAccess();
            (access as GUIKnowledgeFieldAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            access = new GUIKnowledgeFieldSelectItemAccess();
            (access as GUIKnowledgeFieldSelectItemAccess).SelectRecords(dbAccess, projectID);
            accessCollection.Add(access);

            DataSet ds = accessCollection.ExecuteDataSet();

            GUIKnowledgeFieldLogicCollection guiKnowledgeFieldLogicCollection = new GUIKnowledgeFieldLogicCollection();
            // Fills only when there is a GUIKnowledgeField row; a project with none gets an empty
            // collection.
            if (ds.Tables["GUIKnowledgeField"].Rows.Count > 0)
                guiKnowledgeFieldLogicCollection.FillData(ds.Tables["GUIKnowledgeField"].Rows[0], ds);

            serviceResult.ServiceResult = guiKnowledgeFieldLogicCollection;

            return serviceResult;
        }
        #endregion
    }
}
