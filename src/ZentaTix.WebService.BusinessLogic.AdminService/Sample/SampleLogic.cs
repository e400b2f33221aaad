/*
 * Replaces the sample data in one batch. A delete statement from SampleAccess and an insert of the
 * value "Sample" are queued in that order, and then the collection's ExecuteNonQuery runs them.
 */
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.Sample.Access;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Sample
{
    public class SampleLogic : BaseLogic
    {
        public SampleLogic()
        {

        }

        public void InsertSample()
        {
            BaseAccessCollection col = new BaseAccessCollection();
            DBAccess db = DBAccess.CreateInstance();

            // The delete is queued first so that it comes before the insert.
            col.Add(SampleAccess.DeleteRecord(db));

            SampleAccess sa = new SampleAccess();
            sa.AddRecord(db, "Sample");
            col.Add(sa);

            col.ExecuteNonQuery();
        }  
    }
}
