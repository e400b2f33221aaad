/*
 * Builds the SQL text and parameter arrays for reading, adding, changing and removing user rows,
 * without running any statement itself. Each method appends statement text to the inherited
 * sqlCommand buffer and, where the text has placeholders, replaces the inherited sqlParameters
 * array with values made by access.GetParameter, so the method is called before the command is
 * run. The insert and delete statements also write or remove the matching UserLogin row in the
 * same batch, keyed by the same @UserID value. The add and update builders each pick one of two
 * column lists, depending on whether the DataRow's table has a Photo column.
 */
using System;
using System.Data;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.User.Access
{
	/// <summary>
	/// Summary description for ZentaTixUsersAccess.
	/// </summary>
	public class ZentaTixUsersAccess : BaseAccess
	{
		/// <summary>
		///	Get all records from the zentaTixUsers table. 
		/// </summary>
		/// <param name="access"></param>
		public void SelectRecord(DBAccess access)
		{
			// Selects every column of every row, active or not, with no filter and no
			// placeholders; this method never assigns sqlParameters.
			sqlCommand.Append("select * from zentaTixUsers ");					
        }

        /// <summary>
        ///	Get all the active user 
        /// </summary>
        /// <param name="access"></param>
        public void SelectActiveUsers(DBAccess access)
        {
            // The filter keeps only rows whose IsActivePerson equals exactly 1, so rows holding 0,
            // any other number or NULL are left out; the flag is written as an Int32 by AddRecord
            // and UpdateRecord.
            sqlCommand.Append("select * from zentaTixUsers where IsActivePerson=1");
        }



        /// <summary>
        /// Select Manager Users without Project Administrators
        /// </summary>
        /// <param name="access"></param>
        /// <param name="projectID"></param>
        public void SelectManagerUsers(DBAccess access, int projectID)
        {
            // Returns only the id and the two name columns, so a caller reading other columns from
            // this result gets no such column.
            sqlCommand.Append("SELECT UserID,FName,LName FROM zentaTixUsers ");
            sqlCommand.Append(" WHERE (IsManager = 1)");
            // The subquery drops any manager who is already an administrator of the given project;
            // for example, with managers 1, 2 and 3 and project 7 listing user 2, the result holds
            // users 1 and 3, while managers of other projects stay in.
            sqlCommand.Append(" AND (UserID NOT IN(SELECT UserID FROM ProjectAdministrators WHERE (ProjectID = @ProjectID)))");

            // One placeholder, so a one-element array; the name here must match the @ProjectID
            // text in the subquery or the statement will fail when run.
            sqlParameters = new IDataParameter[1];
            sqlParameters[0]=access.GetParameter("@ProjectID",DbType.Int32,projectID) ;
        }

		/// <summary>
		/// Method to select particular user
		/// </summary>
		/// <param name="access"></param>
		/// <param name="loginName"></param>
		public void SelectRecord(DBAccess access,string loginName)
		{
			// Returns the login columns together with the two role flags, but no name or contact
			// columns; an unknown login name yields zero rows rather than an error.
			sqlCommand.Append("select UserID,LoginName,Password,IsManager,IsAdministrator from zentaTixUsers ");
			sqlCommand.Append(" WHERE  LoginName = @LoginName");

			sqlParameters = new IDataParameter[1];
			// The login name is bound as a parameter, not pasted into the text, so quotes or other
			// SQL characters in it stay part of the value.
			sqlParameters[0]=access.GetParameter("@LoginName",DbType.String,loginName) ;
		}

		/// <summary>
		/// This method selects a Record from the ZentaTixUsers Table based on UserID
		/// </summary>
		/// <param name="access"></param>
		/// <param name="userID"></param>
		public void SelectRecordByUserID(DBAccess access,int userID)
		{
			// Returns the same columns as the login-name lookup plus FName and LName; UserID is
			// the filter, so the result holds at most the rows sharing that id.
			sqlCommand.Append("select UserID,LoginName,Password,FName,LName,IsManager,IsAdministrator from zentaTixUsers ");
			sqlCommand.Append(" WHERE  UserID = @UserID");

			sqlParameters = new IDataParameter[1];
			sqlParameters[0]=access.GetParameter("@UserID",DbType.Int32,userID) ;
		}

		/// <summary>
		/// Method to add a new user
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void AddRecord(DBAccess access,DataRow dr)
		{
            // DataColumnCollection's name indexer returns null when no column has that name, so
            // this tests whether the row's table has a Photo column at all, not whether the value
            // is empty; reading dr["Photo"] without the column would throw, which is why a second
            // statement form exists.
            if (dr.Table.Columns["Photo"] == null)
            {
                // The column list, the VALUES list and the parameter array below must stay in
                // step; a name added to one but not the others leaves a placeholder unbound or a
                // value unused.
                sqlCommand.Append("INSERT INTO zentaTixUsers (UserID,FName,LName,Address,Phone,HomePhone,LoginName,Password,Memo,EmailAddress,DateAccountCreated,DateAccountClosed,IsManager,IsActivePerson,");
                sqlCommand.Append("IsAdministrator,IsInSampleProject,ShortName,Pager,PagerType,PagerServiceProvider,PagerEmailAddress,MobilePhone,MobileServiceProvider,");
                sqlCommand.Append("MobileEmailAddress,IfPalmByPassLogin,PalmID,NumPerPalmPage,NTLoginName,TimeZoneID,EmailSignature,CompanyName,BaseProjectID,CompanyDivisionID,City,");
                sqlCommand.Append("State,Zip,Country,FaxNumber,LicenseType,PagerUserID,MobileUserID,IsiPracTrackUser,IsActiveiPracPlanUser)");
                sqlCommand.Append(" VALUES (@UserID,@FName,@LName,@Address,@Phone,@HomePhone,@LoginName,@Password,@Memo,@EmailAddress,@DateAccountCreated,@DateAccountClosed,@IsManager,@IsActivePerson,");
                sqlCommand.Append("@IsAdministrator,@IsInSampleProject,@ShortName,@Pager,@PagerType,@PagerServiceProvider,@PagerEmailAddress,@MobilePhone,@MobileServiceProvider,");
                sqlCommand.Append("@MobileEmailAddress,@IfPalmByPassLogin,@PalmID,@NumPerPalmPage,@NTLoginName,@TimeZoneID,@EmailSignature,@CompanyName,@BaseProjectID,@CompanyDivisionID,@City,");
                sqlCommand.Append("@State,@Zip,@Country,@FaxNumber,@LicenseType,@PagerUserID,@MobileUserID,@IsiPracTrackUser,@IsActiveiPracPlanUser)");
                // A second statement in the same batch creates the login-state row for the new
                // user, reusing the @UserID value and fixing IsLogin at 0, so one parameter serves
                // both inserts.
                sqlCommand.Append(" ;INSERT INTO UserLogin (UserID,IsLogin) VALUES (@UserID,0)");
                // 43 placeholders appear in this form, one per column above, so the array holds
                // exactly 43 entries, index 0 through 42.
                sqlParameters = new IDataParameter[43];

                // Each dr[...] read throws if the row's table lacks a column of that name, so
                // every column listed here must exist in the table the caller passes in; the
                // value, including DBNull, is handed on as the parameter value.
                sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
                sqlParameters[1] = access.GetParameter("@FName", DbType.String, dr["FName"]);
                sqlParameters[2] = access.GetParameter("@LName", DbType.String, dr["LName"]);
                sqlParameters[3] = access.GetParameter("@Address", DbType.String, dr["Address"]);
                sqlParameters[4] = access.GetParameter("@Phone", DbType.String, dr["Phone"]);
                sqlParameters[5] = access.GetParameter("@HomePhone", DbType.String, dr["HomePhone"]);
                sqlParameters[6] = access.GetParameter("@LoginName", DbType.String, dr["LoginName"]);
                sqlParameters[7] = access.GetParameter("@Password", DbType.String, dr["Password"]);
                sqlParameters[8] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
                sqlParameters[9] = access.GetParameter("@EmailAddress", DbType.String, dr["EmailAddress"]);
                // Both account dates are bound as DateTime, so the row must hold date values or
                // DBNull in these columns.
                sqlParameters[10] = access.GetParameter("@DateAccountCreated", DbType.DateTime, dr["DateAccountCreated"]);
                sqlParameters[11] = access.GetParameter("@DateAccountClosed", DbType.DateTime, dr["DateAccountClosed"]);
                // The yes/no flags are sent as Int32, matching the integer comparisons such as
                // IsManager = 1 used by the select methods.
                sqlParameters[12] = access.GetParameter("@IsManager", DbType.Int32, dr["IsManager"]);
                sqlParameters[13] = access.GetParameter("@IsActivePerson", DbType.Int32, dr["IsActivePerson"]);
                sqlParameters[14] = access.GetParameter("@IsAdministrator", DbType.Int32, dr["IsAdministrator"]);
                sqlParameters[15] = access.GetParameter("@IsInSampleProject", DbType.Int32, dr["IsInSampleProject"]);
                sqlParameters[16] = access.GetParameter("@ShortName", DbType.String, dr["ShortName"]);
                sqlParameters[17] = access.GetParameter("@Pager", DbType.String, dr["Pager"]);
                sqlParameters[18] = access.GetParameter("@PagerType", DbType.Int32, dr["PagerType"]);
                sqlParameters[19] = access.GetParameter("@PagerServiceProvider", DbType.String, dr["PagerServiceProvider"]);
                sqlParameters[20] = access.GetParameter("@PagerEmailAddress", DbType.String, dr["PagerEmailAddress"]);
                sqlParameters[21] = access.GetParameter("@MobilePhone", DbType.String, dr["MobilePhone"]);
                sqlParameters[22] = access.GetParameter("@MobileServiceProvider", DbType.String, dr["MobileServiceProvider"]);
                sqlParameters[23] = access.GetParameter("@MobileEmailAddress", DbType.String, dr["MobileEmailAddress"]);
                sqlParameters[24] = access.GetParameter("@IfPalmByPassLogin", DbType.Int32, dr["IfPalmByPassLogin"]);
                sqlParameters[25] = access.GetParameter("@PalmID", DbType.String, dr["PalmID"]);
                sqlParameters[26] = access.GetParameter("@NumPerPalmPage", DbType.Int32, dr["NumPerPalmPage"]);
                sqlParameters[27] = access.GetParameter("@NTLoginName", DbType.String, dr["NTLoginName"]);
                sqlParameters[28] = access.GetParameter("@TimeZoneID", DbType.Int32, dr["TimeZoneID"]);
                sqlParameters[29] = access.GetParameter("@EmailSignature", DbType.String, dr["EmailSignature"]);
                sqlParameters[30] = access.GetParameter("@CompanyName", DbType.String, dr["CompanyName"]);
                sqlParameters[31] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
                sqlParameters[32] = access.GetParameter("@CompanyDivisionID", DbType.Int32, dr["CompanyDivisionID"]);
                sqlParameters[33] = access.GetParameter("@City", DbType.String, dr["City"]);
                sqlParameters[34] = access.GetParameter("@State", DbType.String, dr["State"]);
                sqlParameters[35] = access.GetParameter("@Zip", DbType.String, dr["Zip"]);
                sqlParameters[36] = access.GetParameter("@Country", DbType.String, dr["Country"]);
                sqlParameters[37] = access.GetParameter("@FaxNumber", DbType.String, dr["FaxNumber"]);
                sqlParameters[38] = access.GetParameter("@LicenseType", DbType.Int32, dr["LicenseType"]);
                sqlParameters[39] = access.GetParameter("@PagerUserID", DbType.String, dr["PagerUserID"]);
                sqlParameters[40] = access.GetParameter("@MobileUserID", DbType.String, dr["MobileUserID"]);
                sqlParameters[41] = access.GetParameter("@IsiPracTrackUser", DbType.Int32, dr["IsiPracTrackUser"]);
                sqlParameters[42] = access.GetParameter("@IsActiveiPracPlanUser", DbType.Int32, dr["IsActiveiPracPlanUser"]);
            }
            else
            {
                // Same column list as the form above with Photo added at the end, both in the
                // column list and in the VALUES list.
                sqlCommand.Append("INSERT INTO zentaTixUsers (UserID,FName,LName,Address,Phone,HomePhone,LoginName,Password,Memo,EmailAddress,DateAccountCreated,DateAccountClosed,IsManager,IsActivePerson,");
                sqlCommand.Append("IsAdministrator,IsInSampleProject,ShortName,Pager,PagerType,PagerServiceProvider,PagerEmailAddress,MobilePhone,MobileServiceProvider,");
                sqlCommand.Append("MobileEmailAddress,IfPalmByPassLogin,PalmID,NumPerPalmPage,NTLoginName,TimeZoneID,EmailSignature,CompanyName,BaseProjectID,CompanyDivisionID,City,");
                sqlCommand.Append("State,Zip,Country,FaxNumber,LicenseType,PagerUserID,MobileUserID,IsiPracTrackUser,IsActiveiPracPlanUser,Photo)");
                sqlCommand.Append(" VALUES (@UserID,@FName,@LName,@Address,@Phone,@HomePhone,@LoginName,@Password,@Memo,@EmailAddress,@DateAccountCreated,@DateAccountClosed,@IsManager,@IsActivePerson,");
                sqlCommand.Append("@IsAdministrator,@IsInSampleProject,@ShortName,@Pager,@PagerType,@PagerServiceProvider,@PagerEmailAddress,@MobilePhone,@MobileServiceProvider,");
                sqlCommand.Append("@MobileEmailAddress,@IfPalmByPassLogin,@PalmID,@NumPerPalmPage,@NTLoginName,@TimeZoneID,@EmailSignature,@CompanyName,@BaseProjectID,@CompanyDivisionID,@City,");
                sqlCommand.Append("@State,@Zip,@Country,@FaxNumber,@LicenseType,@PagerUserID,@MobileUserID,@IsiPracTrackUser,@IsActiveiPracPlanUser,@Photo)");
                // As in the form without a photo, the UserLogin row is inserted in the same batch
                // with IsLogin set to 0.
                sqlCommand.Append(" ;INSERT INTO UserLogin (UserID,IsLogin) VALUES (@UserID,0)");
                // 44 entries: the 43 shared ones in the same order plus @Photo at index 43;
                // changing either form means changing the other to keep the two matching.
                sqlParameters = new IDataParameter[44];
                sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
                sqlParameters[1] = access.GetParameter("@FName", DbType.String, dr["FName"]);
                sqlParameters[2] = access.GetParameter("@LName", DbType.String, dr["LName"]);
                sqlParameters[3] = access.GetParameter("@Address", DbType.String, dr["Address"]);
                sqlParameters[4] = access.GetParameter("@Phone", DbType.String, dr["Phone"]);
                sqlParameters[5] = access.GetParameter("@HomePhone", DbType.String, dr["HomePhone"]);
                sqlParameters[6] = access.GetParameter("@LoginName", DbType.String, dr["LoginName"]);
                sqlParameters[7] = access.GetParameter("@Password", DbType.String, dr["Password"]);
                sqlParameters[8] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
                sqlParameters[9] = access.GetParameter("@EmailAddress", DbType.String, dr["EmailAddress"]);
                sqlParameters[10] = access.GetParameter("@DateAccountCreated", DbType.DateTime, dr["DateAccountCreated"]);
                sqlParameters[11] = access.GetParameter("@DateAccountClosed", DbType.DateTime, dr["DateAccountClosed"]);
                sqlParameters[12] = access.GetParameter("@IsManager", DbType.Int32, dr["IsManager"]);
                sqlParameters[13] = access.GetParameter("@IsActivePerson", DbType.Int32, dr["IsActivePerson"]);
                sqlParameters[14] = access.GetParameter("@IsAdministrator", DbType.Int32, dr["IsAdministrator"]);
                sqlParameters[15] = access.GetParameter("@IsInSampleProject", DbType.Int32, dr["IsInSampleProject"]);
                sqlParameters[16] = access.GetParameter("@ShortName", DbType.String, dr["ShortName"]);
                sqlParameters[17] = access.GetParameter("@Pager", DbType.String, dr["Pager"]);
                sqlParameters[18] = access.GetParameter("@PagerType", DbType.Int32, dr["PagerType"]);
                sqlParameters[19] = access.GetParameter("@PagerServiceProvider", DbType.String, dr["PagerServiceProvider"]);
                sqlParameters[20] = access.GetParameter("@PagerEmailAddress", DbType.String, dr["PagerEmailAddress"]);
                sqlParameters[21] = access.GetParameter("@MobilePhone", DbType.String, dr["MobilePhone"]);
                sqlParameters[22] = access.GetParameter("@MobileServiceProvider", DbType.String, dr["MobileServiceProvider"]);
                sqlParameters[23] = access.GetParameter("@MobileEmailAddress", DbType.String, dr["MobileEmailAddress"]);
                sqlParameters[24] = access.GetParameter("@IfPalmByPassLogin", DbType.Int32, dr["IfPalmByPassLogin"]);
                sqlParameters[25] = access.GetParameter("@PalmID", DbType.String, dr["PalmID"]);
                sqlParameters[26] = access.GetParameter("@NumPerPalmPage", DbType.Int32, dr["NumPerPalmPage"]);
                sqlParameters[27] = access.GetParameter("@NTLoginName", DbType.String, dr["NTLoginName"]);
                sqlParameters[28] = access.GetParameter("@TimeZoneID", DbType.Int32, dr["TimeZoneID"]);
                sqlParameters[29] = access.GetParameter("@EmailSignature", DbType.String, dr["EmailSignature"]);
                sqlParameters[30] = access.GetParameter("@CompanyName", DbType.String, dr["CompanyName"]);
                sqlParameters[31] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
                sqlParameters[32] = access.GetParameter("@CompanyDivisionID", DbType.Int32, dr["CompanyDivisionID"]);
                sqlParameters[33] = access.GetParameter("@City", DbType.String, dr["City"]);
                sqlParameters[34] = access.GetParameter("@State", DbType.String, dr["State"]);
                sqlParameters[35] = access.GetParameter("@Zip", DbType.String, dr["Zip"]);
                sqlParameters[36] = access.GetParameter("@Country", DbType.String, dr["Country"]);
                sqlParameters[37] = access.GetParameter("@FaxNumber", DbType.String, dr["FaxNumber"]);
                sqlParameters[38] = access.GetParameter("@LicenseType", DbType.Int32, dr["LicenseType"]);
                sqlParameters[39] = access.GetParameter("@PagerUserID", DbType.String, dr["PagerUserID"]);
                sqlParameters[40] = access.GetParameter("@MobileUserID", DbType.String, dr["MobileUserID"]);
                sqlParameters[41] = access.GetParameter("@IsiPracTrackUser", DbType.Int32, dr["IsiPracTrackUser"]);
                sqlParameters[42] = access.GetParameter("@IsActiveiPracPlanUser", DbType.Int32, dr["IsActiveiPracPlanUser"]);
                // Photo is bound as a String value, read from the row's Photo column as it stands.
                sqlParameters[43] = access.GetParameter("@Photo", DbType.String, dr["Photo"]);
            }
		}

		/// <summary>
		/// Method to update the details of a User
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void UpdateRecord(DBAccess access,DataRow dr)
		{
            // Same column test as in AddRecord: a table without a Photo column gets a statement
            // that leaves the stored Photo value unchanged, since Photo is not in its SET list.
            if (dr.Table.Columns["Photo"] == null)
            {
                // Every other column is overwritten from the row, so a column holding DBNull in
                // the row sets the stored value to NULL rather than keeping the old one.
                sqlCommand.Append("UPDATE zentaTixUsers SET FName = @FName,LName = @LName,Address = @Address,Phone = @Phone,HomePhone = @HomePhone,LoginName = @LoginName,Password = @Password,Memo = @Memo,");
                sqlCommand.Append("EmailAddress = @EmailAddress,DateAccountCreated = @DateAccountCreated,DateAccountClosed = @DateAccountClosed,IsManager = @IsManager,IsActivePerson = @IsActivePerson,");
                sqlCommand.Append("IsAdministrator = @IsAdministrator,IsInSampleProject = @IsInSampleProject,ShortName = @ShortName,Pager = @Pager,PagerType = @PagerType,PagerServiceProvider = @PagerServiceProvider,");
                sqlCommand.Append("PagerEmailAddress = @PagerEmailAddress,MobilePhone = @MobilePhone,MobileServiceProvider = @MobileServiceProvider,MobileEmailAddress = @MobileEmailAddress,IfPalmByPassLogin = @IfPalmByPassLogin,");
                sqlCommand.Append("PalmID = @PalmID,NumPerPalmPage = @NumPerPalmPage,NTLoginName = @NTLoginName,TimeZoneID = @TimeZoneID,EmailSignature = @EmailSignature,");
                sqlCommand.Append("CompanyName = @CompanyName,BaseProjectID = @BaseProjectID,CompanyDivisionID = @CompanyDivisionID,City = @City,State = @State,Zip = @Zip,Country = @Country,");
                sqlCommand.Append("FaxNumber = @FaxNumber,LicenseType = @LicenseType,PagerUserID = @PagerUserID,MobileUserID = @MobileUserID,IsiPracTrackUser = @IsiPracTrackUser,IsActiveiPracPlanUser = @IsActiveiPracPlanUser");
                // The row is matched by UserID, which is not in the SET list; the id itself is
                // never changed by this statement, and an id with no stored row updates nothing
                // without an error.
                sqlCommand.Append(" WHERE UserID = @UserID");
                // 43 placeholders: 42 in the SET list plus @UserID in the WHERE clause.
                sqlParameters = new IDataParameter[43];

                // dr["UserID"] reads the row's current value; a row already marked deleted would
                // throw here, so only live rows can be passed in.
                sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
                sqlParameters[1] = access.GetParameter("@FName", DbType.String, dr["FName"]);
                sqlParameters[2] = access.GetParameter("@LName", DbType.String, dr["LName"]);
                sqlParameters[3] = access.GetParameter("@Address", DbType.String, dr["Address"]);
                sqlParameters[4] = access.GetParameter("@Phone", DbType.String, dr["Phone"]);
                sqlParameters[5] = access.GetParameter("@HomePhone", DbType.String, dr["HomePhone"]);
                sqlParameters[6] = access.GetParameter("@LoginName", DbType.String, dr["LoginName"]);
                sqlParameters[7] = access.GetParameter("@Password", DbType.String, dr["Password"]);
                sqlParameters[8] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
                sqlParameters[9] = access.GetParameter("@EmailAddress", DbType.String, dr["EmailAddress"]);
                sqlParameters[10] = access.GetParameter("@DateAccountCreated", DbType.DateTime, dr["DateAccountCreated"]);
                sqlParameters[11] = access.GetParameter("@DateAccountClosed", DbType.DateTime, dr["DateAccountClosed"]);
                sqlParameters[12] = access.GetParameter("@IsManager", DbType.Int32, dr["IsManager"]);
                sqlParameters[13] = access.GetParameter("@IsActivePerson", DbType.Int32, dr["IsActivePerson"]);
                sqlParameters[14] = access.GetParameter("@IsAdministrator", DbType.Int32, dr["IsAdministrator"]);
                sqlParameters[15] = access.GetParameter("@IsInSampleProject", DbType.Int32, dr["IsInSampleProject"]);
                sqlParameters[16] = access.GetParameter("@ShortName", DbType.String, dr["ShortName"]);
                sqlParameters[17] = access.GetParameter("@Pager", DbType.String, dr["Pager"]);
                sqlParameters[18] = access.GetParameter("@PagerType", DbType.Int32, dr["PagerType"]);
                sqlParameters[19] = access.GetParameter("@PagerServiceProvider", DbType.String, dr["PagerServiceProvider"]);
                sqlParameters[20] = access.GetParameter("@PagerEmailAddress", DbType.String, dr["PagerEmailAddress"]);
                sqlParameters[21] = access.GetParameter("@MobilePhone", DbType.String, dr["MobilePhone"]);
                sqlParameters[22] = access.GetParameter("@MobileServiceProvider", DbType.String, dr["MobileServiceProvider"]);
                sqlParameters[23] = access.GetParameter("@MobileEmailAddress", DbType.String, dr["MobileEmailAddress"]);
                sqlParameters[24] = access.GetParameter("@IfPalmByPassLogin", DbType.Int32, dr["IfPalmByPassLogin"]);
                sqlParameters[25] = access.GetParameter("@PalmID", DbType.String, dr["PalmID"]);
                sqlParameters[26] = access.GetParameter("@NumPerPalmPage", DbType.Int32, dr["NumPerPalmPage"]);
                sqlParameters[27] = access.GetParameter("@NTLoginName", DbType.String, dr["NTLoginName"]);
                sqlParameters[28] = access.GetParameter("@TimeZoneID", DbType.Int32, dr["TimeZoneID"]);
                sqlParameters[29] = access.GetParameter("@EmailSignature", DbType.String, dr["EmailSignature"]);
                sqlParameters[30] = access.GetParameter("@CompanyName", DbType.String, dr["CompanyName"]);
                sqlParameters[31] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
                sqlParameters[32] = access.GetParameter("@CompanyDivisionID", DbType.Int32, dr["CompanyDivisionID"]);
                sqlParameters[33] = access.GetParameter("@City", DbType.String, dr["City"]);
                sqlParameters[34] = access.GetParameter("@State", DbType.String, dr["State"]);
                sqlParameters[35] = access.GetParameter("@Zip", DbType.String, dr["Zip"]);
                sqlParameters[36] = access.GetParameter("@Country", DbType.String, dr["Country"]);
                sqlParameters[37] = access.GetParameter("@FaxNumber", DbType.String, dr["FaxNumber"]);
                sqlParameters[38] = access.GetParameter("@LicenseType", DbType.Int32, dr["LicenseType"]);
                sqlParameters[39] = access.GetParameter("@PagerUserID", DbType.String, dr["PagerUserID"]);
                sqlParameters[40] = access.GetParameter("@MobileUserID", DbType.String, dr["MobileUserID"]);
                sqlParameters[41] = access.GetParameter("@IsiPracTrackUser", DbType.Int32, dr["IsiPracTrackUser"]);
                sqlParameters[42] = access.GetParameter("@IsActiveiPracPlanUser", DbType.Int32, dr["IsActiveiPracPlanUser"]);
            }
            else
            {
                // This form differs only by the trailing Photo assignment; unlike inserts, no
                // update form touches the UserLogin row.
                sqlCommand.Append("UPDATE zentaTixUsers SET FName = @FName,LName = @LName,Address = @Address,Phone = @Phone,HomePhone = @HomePhone,LoginName = @LoginName,Password = @Password,Memo = @Memo,");
                sqlCommand.Append("EmailAddress = @EmailAddress,DateAccountCreated = @DateAccountCreated,DateAccountClosed = @DateAccountClosed,IsManager = @IsManager,IsActivePerson = @IsActivePerson,");
                sqlCommand.Append("IsAdministrator = @IsAdministrator,IsInSampleProject = @IsInSampleProject,ShortName = @ShortName,Pager = @Pager,PagerType = @PagerType,PagerServiceProvider = @PagerServiceProvider,");
                sqlCommand.Append("PagerEmailAddress = @PagerEmailAddress,MobilePhone = @MobilePhone,MobileServiceProvider = @MobileServiceProvider,MobileEmailAddress = @MobileEmailAddress,IfPalmByPassLogin = @IfPalmByPassLogin,");
                sqlCommand.Append("PalmID = @PalmID,NumPerPalmPage = @NumPerPalmPage,NTLoginName = @NTLoginName,TimeZoneID = @TimeZoneID,EmailSignature = @EmailSignature,");
                sqlCommand.Append("CompanyName = @CompanyName,BaseProjectID = @BaseProjectID,CompanyDivisionID = @CompanyDivisionID,City = @City,State = @State,Zip = @Zip,Country = @Country,");
                // Photo is the last assignment in this SET list, so the text ends with Photo =
                // @Photo and the WHERE clause follows it.
                sqlCommand.Append("FaxNumber = @FaxNumber,LicenseType = @LicenseType,PagerUserID = @PagerUserID,MobileUserID = @MobileUserID,IsiPracTrackUser = @IsiPracTrackUser,IsActiveiPracPlanUser = @IsActiveiPracPlanUser,Photo = @Photo");
                sqlCommand.Append(" WHERE UserID = @UserID");
                // 44 entries: the same 43 as the form without a photo, in the same order, plus
                // @Photo at index 43.
                sqlParameters = new IDataParameter[44];

                sqlParameters[0] = access.GetParameter("@UserID", DbType.Int32, dr["UserID"]);
                sqlParameters[1] = access.GetParameter("@FName", DbType.String, dr["FName"]);
                sqlParameters[2] = access.GetParameter("@LName", DbType.String, dr["LName"]);
                sqlParameters[3] = access.GetParameter("@Address", DbType.String, dr["Address"]);
                sqlParameters[4] = access.GetParameter("@Phone", DbType.String, dr["Phone"]);
                sqlParameters[5] = access.GetParameter("@HomePhone", DbType.String, dr["HomePhone"]);
                sqlParameters[6] = access.GetParameter("@LoginName", DbType.String, dr["LoginName"]);
                sqlParameters[7] = access.GetParameter("@Password", DbType.String, dr["Password"]);
                sqlParameters[8] = access.GetParameter("@Memo", DbType.String, dr["Memo"]);
                sqlParameters[9] = access.GetParameter("@EmailAddress", DbType.String, dr["EmailAddress"]);
                sqlParameters[10] = access.GetParameter("@DateAccountCreated", DbType.DateTime, dr["DateAccountCreated"]);
                sqlParameters[11] = access.GetParameter("@DateAccountClosed", DbType.DateTime, dr["DateAccountClosed"]);
                sqlParameters[12] = access.GetParameter("@IsManager", DbType.Int32, dr["IsManager"]);
                sqlParameters[13] = access.GetParameter("@IsActivePerson", DbType.Int32, dr["IsActivePerson"]);
                sqlParameters[14] = access.GetParameter("@IsAdministrator", DbType.Int32, dr["IsAdministrator"]);
                sqlParameters[15] = access.GetParameter("@IsInSampleProject", DbType.Int32, dr["IsInSampleProject"]);
                sqlParameters[16] = access.GetParameter("@ShortName", DbType.String, dr["ShortName"]);
                sqlParameters[17] = access.GetParameter("@Pager", DbType.String, dr["Pager"]);
                sqlParameters[18] = access.GetParameter("@PagerType", DbType.Int32, dr["PagerType"]);
                sqlParameters[19] = access.GetParameter("@PagerServiceProvider", DbType.String, dr["PagerServiceProvider"]);
                sqlParameters[20] = access.GetParameter("@PagerEmailAddress", DbType.String, dr["PagerEmailAddress"]);
                sqlParameters[21] = access.GetParameter("@MobilePhone", DbType.String, dr["MobilePhone"]);
                sqlParameters[22] = access.GetParameter("@MobileServiceProvider", DbType.String, dr["MobileServiceProvider"]);
                sqlParameters[23] = access.GetParameter("@MobileEmailAddress", DbType.String, dr["MobileEmailAddress"]);
                sqlParameters[24] = access.GetParameter("@IfPalmByPassLogin", DbType.Int32, dr["IfPalmByPassLogin"]);
                sqlParameters[25] = access.GetParameter("@PalmID", DbType.String, dr["PalmID"]);
                sqlParameters[26] = access.GetParameter("@NumPerPalmPage", DbType.Int32, dr["NumPerPalmPage"]);
                sqlParameters[27] = access.GetParameter("@NTLoginName", DbType.String, dr["NTLoginName"]);
                sqlParameters[28] = access.GetParameter("@TimeZoneID", DbType.Int32, dr["TimeZoneID"]);
                sqlParameters[29] = access.GetParameter("@EmailSignature", DbType.String, dr["EmailSignature"]);
                sqlParameters[30] = access.GetParameter("@CompanyName", DbType.String, dr["CompanyName"]);
                sqlParameters[31] = access.GetParameter("@BaseProjectID", DbType.Int32, dr["BaseProjectID"]);
                sqlParameters[32] = access.GetParameter("@CompanyDivisionID", DbType.Int32, dr["CompanyDivisionID"]);
                sqlParameters[33] = access.GetParameter("@City", DbType.String, dr["City"]);
                sqlParameters[34] = access.GetParameter("@State", DbType.String, dr["State"]);
                sqlParameters[35] = access.GetParameter("@Zip", DbType.String, dr["Zip"]);
                sqlParameters[36] = access.GetParameter("@Country", DbType.String, dr["Country"]);
                sqlParameters[37] = access.GetParameter("@FaxNumber", DbType.String, dr["FaxNumber"]);
                sqlParameters[38] = access.GetParameter("@LicenseType", DbType.Int32, dr["LicenseType"]);
                sqlParameters[39] = access.GetParameter("@PagerUserID", DbType.String, dr["PagerUserID"]);
                sqlParameters[40] = access.GetParameter("@MobileUserID", DbType.String, dr["MobileUserID"]);
                sqlParameters[41] = access.GetParameter("@IsiPracTrackUser", DbType.Int32, dr["IsiPracTrackUser"]);
                sqlParameters[42] = access.GetParameter("@IsActiveiPracPlanUser", DbType.Int32, dr["IsActiveiPracPlanUser"]);
                // Photo is bound as a String, matching the insert form.
                sqlParameters[43] = access.GetParameter("@Photo", DbType.String, dr["Photo"]);
            }
		}

		/// <summary>
		/// Method to delete all records pertaining to a particluar user
		/// </summary>
		/// <param name="access"></param>
		/// <param name="dr"></param>
		public void DeleteRecord(DBAccess access,DataRow dr)
		{
			// Removes the user row and then, in the same batch, the matching UserLogin row; both
			// statements share the single @UserID parameter.
			sqlCommand.Append("DELETE FROM zentaTixUsers");
			sqlCommand.Append(" WHERE UserID = @UserID ");
            // The leading semicolon separates the two statements inside one command text, so both
            // run as one batch.
            sqlCommand.Append(" ;DELETE FROM UserLogin ");
            sqlCommand.Append(" WHERE UserID = @UserID ");

			sqlParameters = new IDataParameter[1];
			// DataRowVersion.Original is read because a row marked deleted has no current version,
			// so a plain dr["UserID"] would throw; the reverse also holds, since a row added and
			// never accepted has no original version and throws here.
			sqlParameters[0]=access.GetParameter("@UserID",DbType.Int32,dr["UserID",DataRowVersion.Original]);
		}

		/// <summary>
		/// Gives the name of the table that every statement in this class reads or writes, returned
		/// as a fixed string.
		/// </summary>
		protected override string TableName
		{
			get
			{
				return "zentaTixUsers";
			}
		}

		/// <summary>
		/// Method to delete all records pertaining to a particular user
		/// </summary>
		/// <param name="access"></param>
		/// <param name="userID"></param>
        public void DeleteRecord(DBAccess access, int userID)
		{			
			// Builds the same two deletes as the DataRow overload, but takes the id directly, so
			// no row version is involved.
			sqlCommand.Append("DELETE FROM zentaTixUsers");
			sqlCommand.Append(" WHERE UserID = @UserID ");
            sqlCommand.Append(" ;DELETE FROM UserLogin");
            sqlCommand.Append(" WHERE UserID = @UserID ");

			sqlParameters = new IDataParameter[1];
			// The id is bound as Int32; an id with no stored rows leaves both deletes matching
			// nothing, without an error.
			sqlParameters[0]=access.GetParameter("@UserID",DbType.Int32,userID);

            // This call runs while the command is only being built, before any delete takes place,
            // so the cache is marked expired even if the command is later never run or fails; the
            // DataRow overload makes no such call.
            UserCacheManager.SetAllCacheExpired();
		}
    }
}
