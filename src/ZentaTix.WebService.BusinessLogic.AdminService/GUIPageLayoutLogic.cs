using System;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// Page layouts (the controls placed on pages) to write: DataSource is a DataSet whose WebServiceConstant.GUIPageLayout table holds the changed rows.
    /// </summary>
    [Serializable]
    public class GUIPageLayoutLogic : BaseLogic
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
