/*
 * Builds the data for the advanced project settings screen: a ProjectAccess is told to select the
 * active project on a fresh DBAccess, queued in a BaseAccessCollection, and the collection's
 * ExecuteDataSet result is returned unchanged.
 */
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;

using ZentaTix.Windows.Framework;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.AdvancedProjectSetting
{
    public class AdvancedProjectSettingLogic : BaseLogic
    {
        public DataSet LoadAdvancedProjectSetting(int projectID)
        {
            BaseAccessCollection baseAccessCollection = new BaseAccessCollection();
            DBAccess dBAccess = DBAccess.CreateInstance();
            ProjectAccess projectAccess = new ProjectAccess();
            projectAccess.SelectActiveProject(dBAccess);
            baseAccessCollection.Add(projectAccess);
            DataSet dataSet = baseAccessCollection.ExecuteDataSet();

            return dataSet;
        }

    }
}
