/*
 * Builds a single INSERT for the zentaTixUsers table that copies 43 columns from one DataRow.
 * These run from identity and contact details through login data, pager and mobile settings, time
 * zone, company and address fields to licence and product flags. The statement text goes into the
 * inherited sqlCommand and the parameters into sqlParameters, and nothing is executed here.
 * SelectRecord appends no text and sets no parameters, so AddRecord is the only method that
 * produces a statement.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.ProjectManagement.Access
{
    /// <summary>
    /// Builds SQL for the zentaTixUsers table, which has no ProjectID column in this insert. Users
    /// are keyed by UserID.
    /// </summary>
    public class zentaTixUsersAccess: BaseAccess
    {

		// -- "Select" Statements ---------------------------------------

		// "Get" SQLs for one project 
		public void SelectRecord(DBAccess access, int ProjectID, int userid)
		{
		}


		// INSERT zentaTixUser
		public void AddRecord(DBAccess access, DataRow dr)
		{
			//Remark: Call this with minimal parameters. Clientaccess handles the server side
			sqlCommand.Append(" INSERT INTO zentaTixUsers ");
			// Every fragment begins with a space because StringBuilder joins appends with no
			// separator. Commas sit at the start of some fragments and at the end of others, so
			// check both sides when moving a column.
			sqlCommand.Append(" (UserID,FName,LName,Address,Phone,HomePhone,LoginName,Password,Memo,EmailAddress ");
			sqlCommand.Append(" ,DateAccountCreated,DateAccountClosed,IsManager,IsActivePerson,IsAdministrator ");
			sqlCommand.Append(" ,IsInSampleProject,ShortName,Pager,PagerType,PagerServiceProvider,PagerEmailAddress ");
			sqlCommand.Append(" ,MobilePhone,MobileServiceProvider,MobileEmailAddress,IfPalmByPassLogin,PalmID ");
			// Ends with a comma, so the next fragment starts directly with CompanyDivisionID.
			sqlCommand.Append(" ,NumPerPalmPage,NTLoginName,TimeZoneID,EmailSignature,CompanyName,BaseProjectID, ");
			sqlCommand.Append(" CompanyDivisionID,City,State,Zip,Country,FaxNumber,LicenseType,PagerUserID,MobileUserID ");
			// The column list closes here with 43 names, and the VALUES list below must name the
			// same 43 placeholders in the same order.
			sqlCommand.Append(" ,IsiPracTrackUser,IsActiveiPracPlanUser) VALUES ");
			sqlCommand.Append(" (@UserID,@FName, @LName, @Address,@Phone, @HomePhone, @LoginName, @Password,  ");
			sqlCommand.Append(" @Memo, @EmailAddress, @DateAccountCreated, @DateAccountClosed, @IsManager,  ");
			sqlCommand.Append(" @IsActivePerson, @IsAdministrator, @IsInSampleProject, @ShortName, @Pager,  ");
			sqlCommand.Append(" @PagerType, @PagerServiceProvider, @PagerEmailAddress,@MobilePhone, @MobileServiceProvider,  ");
			sqlCommand.Append(" @MobileEmailAddress,@IfPalmByPassLogin, @PalmID, @NumPerPalmPage, @NTLoginName, @TimeZoneID,  ");
			sqlCommand.Append(" @EmailSignature, @CompanyName, @BaseProjectID, @CompanyDivisionID, @City, @State, @Zip,  ");
			sqlCommand.Append(" @Country, @FaxNumber, @LicenseType, @PagerUserID, @MobileUserID, @IsiPracTrackUser, @IsActiveiPracPlanUser ) ");

			// The size equals the column count. Adding a column means growing this array and
			// adding a column name, a placeholder and a parameter at the next free index.
			sqlParameters = new IDataParameter[43];

			// Index order mirrors the column order: 0 is UserID, 10 and 11 are the two account
			// dates, and 28 is TimeZoneID. The Is flags, counts, types, UserID, TimeZoneID,
			// BaseProjectID and CompanyDivisionID are Int32. PalmID, PagerUserID and MobileUserID
			// are strings.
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
			// Both account dates are bound as DateTime straight from the row, with no conversion
			// here.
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
			sqlParameters[24] = access.GetParameter("@IfPalmByPassLogin", DbType.String, dr["IfPalmByPassLogin"]);
			sqlParameters[25] = access.GetParameter("@PalmID", DbType.String, dr["PalmID"]);
			sqlParameters[26] = access.GetParameter("@NumPerPalmPage", DbType.Int32, dr["NumPerPalmPage"]);
			sqlParameters[27] = access.GetParameter("@NTLoginName", DbType.String, dr["NTLoginName"]);
			sqlParameters[28] = access.GetParameter("@TimeZoneID", DbType.Int32, dr["TimeZoneID"]);
			sqlParameters[29] = access.GetParameter("@EmailSignature", DbType.String, dr["EmailSignature"]);
			sqlParameters[30] = access.GetParameter("@CompanyName", DbType.String, dr["CompanyName"]);
			// BaseProjectID is the only project column in this insert.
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
			// Index 42 fills the final slot. An index beyond the array size throws
			// IndexOutOfRangeException, and an unfilled index leaves a null entry.
			sqlParameters[42] = access.GetParameter("@IsActiveiPracPlanUser", DbType.Int32, dr["IsActiveiPracPlanUser"]);
		}

        protected override string TableName
		{
			get
			{
				return "zentaTixUsers";
			}
		}


    }
}
