/*
 * Builds parameterized SQL for the CustomerTypers table, one project at a time. Each public method
 * appends its statement to the inherited sqlCommand and assigns a new sqlParameters array; running
 * them is left to the caller. Select needs only a project ID, while Add, Update and Delete read
 * their values from a DataRow, so that row must have the column names indexed here. A record is
 * identified by ProjectID together with CustomerTypeID.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.Customer.Access
{
    internal class CustomerTypeAccess : BaseAccess
    {
        /// <summary>
        /// Table name given to the base class; it is the same name as the literal written into each
        /// statement below.
        /// </summary>
        protected override string TableName
        {
            get { return "CustomerTypers"; }
        }

        public void SelectRecord(DBAccess access, int projectID)
        {         
          sqlCommand.Append("SELECT CustomerTypeName,ProjectID,CustomerTypeID,LifecycleStatusID,CompanyTypeID");
          sqlCommand.Append(" FROM CustomerTypers where ProjectID=@ProjectID ");
          sqlParameters = new IDataParameter[]
                {
                    access.GetParameter("@ProjectID",DbType.Int32,projectID)
                };
        }

        public void AddRecord(DBAccess access, DataRow dr)
        {
            // The insert supplies CustomerTypeID itself, so the row must already carry that ID
            // when this statement is built.
            sqlCommand.Append("INSERT INTO CustomerTypers (ProjectID,CustomerTypeName,CustomerTypeID,LifecycleStatusID,CompanyTypeID)");
            sqlCommand.Append(" VALUES ( @ProjectID,@CustomerTypeName,@CustomerTypeID,@LifecycleStatusID,@CompanyTypeID)");

            sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
                                    access.GetParameter("@CustomerTypeID",DbType.Int32,dr["CustomerTypeID"]),
                                    access.GetParameter("@CustomerTypeName",DbType.String,dr["CustomerTypeName"]),
                                    access.GetParameter("@LifecycleStatusID",DbType.Int32,dr["LifecycleStatusID"]),
                                    access.GetParameter("@CompanyTypeID",DbType.Int32,dr["CompanyTypeID"])
                                };
        }

        public void UpdateRecord(DBAccess access, DataRow dr)
        {
            // Only the name, lifecycle status and company type are set. ProjectID and
            // CustomerTypeID act as the key and are read from the row's current values.
            sqlCommand.Append("UPDATE CustomerTypers SET CustomerTypeName = @CustomerTypeName,LifecycleStatusID=@LifecycleStatusID,CompanyTypeID=@CompanyTypeID");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and CustomerTypeID=@CustomerTypeID");

            sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@CustomerTypeName",DbType.String,dr["CustomerTypeName"]),
                                    access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]),
                                    access.GetParameter("@CustomerTypeID",DbType.Int32,dr["CustomerTypeID"]),
                                    access.GetParameter("@LifecycleStatusID",DbType.Int32,dr["LifecycleStatusID"]),
                                    access.GetParameter("@CompanyTypeID",DbType.Int32,dr["CompanyTypeID"])
                                };
        }

        public void DeleteRecord(DBAccess access, DataRow dr)
        {
            sqlCommand.Append("DELETE FROM CustomerTypers");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID and CustomerTypeID=@CustomerTypeID");

            // Key values are read with DataRowVersion.Original because a DataRow in the Deleted
            // state has no current version, and reading it without a version throws.
            sqlParameters = new IDataParameter[]
                                {
                                    access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]),
                                    access.GetParameter("@CustomerTypeID",DbType.Int32,dr["CustomerTypeID",DataRowVersion.Original])
                                };
        }
    }
}
