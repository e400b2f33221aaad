using System;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService
{
    /// <summary>
    /// Knowledge item fields to write: DataSource is a DataSet whose GUIKnowledgeField and GUIKnowledgeFieldSelectItem tables hold the changed rows.
    /// </summary>
    [Serializable]
    public class GUIKnowledgeFieldLogic : BaseLogic
    {
        private object dataSource;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; }
        }
    }
}
