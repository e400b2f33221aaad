/*
 * Admin entry points for custom display pages: loading reads a DataSet through MainViewLogic and
 * fills a PageControlCollection, while saving first expires every page-field cache and then hands
 * the page to MainViewLogic.
 */
using System;
using ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic;
using System.Data;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;



namespace ZentaTix.WebService.BusinessLogic.AdminService.MainView
{
    public class CustomPageService
    {
        /// <summary>
        /// 获取自定义页面
        /// </summary>
        /// <param name="projectid">项目id</param>
        /// <param name="pageid">自定义显示页面id,为0时，返回基础表页面</param>
        /// <returns></returns>
        public static PageControlCollection GetAdminCustomPage(int projectid, int pageid)
        {
            PageControlCollection page = new PageControlCollection();
            MainViewLogic access = new MainViewLogic();
            DataSet ds = access.LoadCustomPagePage(projectid, 0, pageid);
            if (ds != null)
            {
                try
                {
                    // Any exception while filling is caught and dropped, so callers get a page
                    // object, possibly empty, instead of an error from this step.
                    page.FillData(null, ds);
                }
                catch (Exception ) { }
            }
            return page;
        }


        /// <summary>
        /// 保存自定义页面
        /// </summary>
        /// <param name="page">自定义页面信息</param>
        /// <returns></returns>
        public static int SaveAdminCustomPage(PageControlCollection page)
        {
            MainViewLogic access = new MainViewLogic();
            // The caches are expired before the save runs, so they stay expired even if
            // SaveCustomPage throws.
            UserCacheManager.SetAllPageFieldExpired();
            return access.SaveCustomPage(page);
        }
    }
}
