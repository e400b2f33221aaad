/*
 * Loads issue data into a DataSet. LoadIssues opens a DBAccess and has an IssueAccess prepare its
 * select against it. It then places that access object in a BaseAccessCollection and returns the
 * DataSet produced by the collection's ExecuteDataSet.
 */
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService {
    public class EmailServiceLogic : BaseLogic {

		/// <summary>
        /// 载入全部的Issue数据
		/// </summary>
        public DataSet LoadIssues() {
            DataSet ds = new DataSet();
            BaseAccessCollection accessCollection = new BaseAccessCollection();
			DBAccess access = DBAccess.CreateInstance();
            BaseAccess issueAccess = new IssueAccess();
			((IssueAccess)issueAccess).SelectRecord(access);
			accessCollection.Add(issueAccess);
            ds = accessCollection.ExecuteDataSet();
            return ds;
        }
    }
}
