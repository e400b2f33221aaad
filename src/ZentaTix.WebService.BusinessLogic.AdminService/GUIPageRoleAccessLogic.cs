using System;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// Page rights of roles to write: DataSource is a DataSet whose PageFieldAccess table holds the changed rows.
    /// </summary>
    [Serializable]
    public class GUIPageRoleAccessLogic : BaseLogic
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
