using System;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// Fields of pages to write: DataSource is a DataSet whose first table (GUIPageControl) holds the changed rows.
    /// </summary>
    [Serializable]
    public class GUIPageFieldLogic : BaseLogic
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
