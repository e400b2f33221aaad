/*
 * Builds the SQL that reads, inserts, renames and deletes SAPaymentMethod rows. Each row is
 * identified by ProjectID and PaymentMethodID and carries a Name. Methods append to the inherited
 * sqlCommand and set sqlParameters from a project ID or a DataRow; running the statement is left
 * to the caller.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ServiceAgreement.Access
{
    internal class SAPaymentMethodAccess : BaseAccess
    {
        protected override string TableName
        {
            get { return "SAPaymentMethod"; }
        }

        public void SelectSAPaymentMethod(DBAccess dbAccess,int projectID)
        {
            // Returns the three columns of every payment method in one project.
            sqlCommand.Append(@"Select
                                ProjectID,
                                PaymentMethodID,
                                Name
                                From SAPaymentMethod
                                Where ProjectID=@projectID");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, projectID);
        }

        /// <summary>
        /// Keys and Name come from the row's current values. Name is bound as a string and the keys
        /// as Int32.
        /// </summary>
        public void AddSApaymentMethod(DBAccess dbAccess,DataRow dr)
        {
            sqlCommand.Append(@"Insert into SAPaymentMethod
                                (ProjectID,
                                PaymentMethodID,
                                Name)
                                Values
                                (@projectID,
                                @paymentMethodID,
                                @name)");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@paymentMethodID", DbType.Int32, dr["PaymentMethodID"]);
            sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);
        }

        /// <summary>
        /// Only Name is updated; the key pair, read from the current version, picks the record to
        /// rename.
        /// </summary>
        public void UpdateSApaymentMethod(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"Update SAPaymentMethod 
                                Set
                                Name=@name
                                Where ProjectID=@projectID AND PaymentMethodID=@paymentMethodID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID"]);
            sqlParameters[1] = dbAccess.GetParameter("@paymentMethodID", DbType.Int32, dr["PaymentMethodID"]);
            sqlParameters[2] = dbAccess.GetParameter("@name", DbType.String, dr["Name"]);
        }

        /// <summary>
        /// The key pair comes from DataRowVersion.Original, which a row marked Deleted still
        /// provides.
        /// </summary>
        public void DeleteSApaymentMethod(DBAccess dbAccess, DataRow dr)
        {
            sqlCommand.Append(@"Delete From SAPaymentMethod
                                Where ProjectID=@projectID AND PaymentMethodID=@paymentMethodID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = dbAccess.GetParameter("@projectID", DbType.Int32, dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] = dbAccess.GetParameter("@paymentMethodID", DbType.Int32, dr["PaymentMethodID",DataRowVersion.Original]);
        }
    }
}
