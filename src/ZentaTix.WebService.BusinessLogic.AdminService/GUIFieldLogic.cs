using System;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// GUI fields to write: DataSource is a DataSet whose WebServiceConstant.GUIField table holds the changed rows.
    /// </summary>
    [Serializable]
    public class GUIFieldLogic : BaseLogic
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
