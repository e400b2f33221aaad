using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    /// <summary>
    /// A project's pages and the rights that roles have on them.
    /// </summary>
    [Serializable]
    public class PageRoleLogicCollection : BaseLogic
    {
        private List<GUIPageLogic> pages = new List<GUIPageLogic>();
        private List<UserColumnFunctionRight> pageRoles = new List<UserColumnFunctionRight>();

        public List<GUIPageLogic> Pages
        {
            get { return pages; }
            set { pages = value; }
        }

        public List<UserColumnFunctionRight> PageRoles
        {
            get { return pageRoles; }
            set { pageRoles = value; }
        }

        /// <summary>
        /// Adds one page per GUIPage row and one right per GUIPageRoleAccess row.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            foreach (DataRow tempDr in ds.Tables["GUIPage"].Rows)
            {
                GUIPageLogic page = new GUIPageLogic();
                page.FillData(tempDr, ds);

                pages.Add(page);
            }
            foreach (DataRow tempDr in ds.Tables["GUIPageRoleAccess"].Rows)
            {
                pageRoles.Add(new UserColumnFunctionRight(tempDr));
            }
        }
    }
}
