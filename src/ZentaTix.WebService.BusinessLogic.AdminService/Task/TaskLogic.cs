/*
 * Saves task settings from a DataSet by writing the last row of its TaskSettings table through
 * TaskSettingsAccess. A missing table returns false without touching the database, and a failed
 * execution is caught and also gives false.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using ZentaTix.WebService.BusinessLogic.AdminService.Task.Access;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Task
{
    [Serializable]
    public class TaskLogic : BaseLogic
    {
        #region 不是属性的成员
        int ProjectID;
        #endregion

        public bool InsertTaskSettings(DataSet ds)
        {
            BaseAccessCollection accessCollection = new BaseAccessCollection();
            DBAccess access = DBAccess.CreateInstance();

            if (ds.Tables.Contains("TaskSettings"))
                InsertSettingsToDB(accessCollection, access, ds.Tables["TaskSettings"]);
            else
                return false;

            
            try
            {
                accessCollection.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
		}
		
		private void InsertSettingsToDB(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Only the final row is written and earlier rows are ignored; an empty table gives
            // index -1 and throws here, outside the try block, so the caller receives the
            // exception.
            DataRow dr = dt.Rows[dt.Rows.Count - 1];

            TaskSettingsAccess Access = new TaskSettingsAccess();
            Access.AddRecord(db, dr);
            collection.Add(Access);
        }
    }
}
