/*
 * Turns a loaded DataSet into two flat lists, the project's pages and the controls placed on them.
 * Each row of the GUIPage and GUIPageField tables goes to a new logic object, which fills itself
 * from that row and the whole set; the two lists are not linked to each other here.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    /// <summary>
    /// A project's pages and the fields placed on them.
    /// </summary>
    [Serializable]
    public class PageFieldLogicCollection : BaseLogic
    {
        private List<GUIPageLogic> pages = new List<GUIPageLogic>();
        private List<GUIPageControlLogic> pageFields = new List<GUIPageControlLogic>();

        public List<GUIPageLogic> Pages
        {
            get { return pages; }
            set { pages = value; }
        }

        public List<GUIPageControlLogic> PageFields
        {
            get { return pageFields; }
            set { pageFields = value; }
        }

        /// <summary>
        /// Adds one page per GUIPage row and one field per GUIPageField row.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            // Both tables must be in ds, since a missing table name yields null and the loop
            // throws. Rows are appended without clearing first, so a second call adds every entry
            // again.
            foreach (DataRow tempDr in ds.Tables["GUIPage"].Rows)
            {
                GUIPageLogic page = new GUIPageLogic();
                page.FillData(tempDr, ds);

                pages.Add(page);
            }
            foreach (DataRow tempDr in ds.Tables["GUIPageField"].Rows)
            {
                GUIPageControlLogic pageField = new GUIPageControlLogic();
                pageField.FillData(tempDr, ds);

                pageFields.Add(pageField);
            }
        }
    }
}
