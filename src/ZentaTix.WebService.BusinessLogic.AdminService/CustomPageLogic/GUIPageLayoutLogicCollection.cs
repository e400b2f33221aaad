using System;
using System.Data;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.CustomPageLogic
{
    /// <summary>
    /// The controls laid out on a project's pages, each with the field it shows.
    /// </summary>
    [Serializable]
    public class GUIPageLayoutLogicCollection : BaseLogic
    {
        private List<GUIPageControlLogic> pageLayouts = new List<GUIPageControlLogic>();

        public List<GUIPageControlLogic> PageLayouts
        {
            get { return pageLayouts; }
            set { pageLayouts = value; }
        }

        /// <summary>
        /// Adds one control per GUIPageLayout row; each links its field from the GUIFields table.
        /// </summary>
        public void FillData(DataRow dr, DataSet ds)
        {
            foreach (DataRow tempDr in ds.Tables["GUIPageLayout"].Rows)
            {
                GUIPageControlLogic pageLayout = new GUIPageControlLogic();
                pageLayout.FillData(tempDr, ds);

                pageLayouts.Add(pageLayout);
            }
        }
    }
}
