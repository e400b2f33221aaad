/*
 * Builds parameterized SQL for the IssueEscalationEmail table. Its rows are found by ProjectID,
 * IssueID and EscalationRuleID and carry an action id, a rule start time, next and last send
 * times, a Count and an Ifdone flag. Every method appends to the inherited sqlCommand and replaces
 * sqlParameters, and none of them executes a statement. Inserts and updates come in two shapes:
 * one reads a DataRow's columns and one takes each value as an argument. DeleteRecord and
 * UpdateRecord(DataRow) find the stored row by the DataRow's Original key, while the argument form
 * and UpdateChangedRecord match on the values they are given.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    public class IssueEscalationEmailAccess: BaseAccess
    {
			/// <summary>
			/// No filter and no placeholders, so sqlParameters is not assigned.
			/// </summary>
			public void SelectRecord(DBAccess access)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM IssueEscalationEmail");
			}

			/// <summary>
			/// Returns every row of one project, across all issues and rules.
			/// </summary>
			public void SelectRecord(DBAccess access, int ProjectID)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM IssueEscalationEmail");
                sqlCommand.Append(" WHERE ProjectID = @ProjectID ");

				sqlParameters = new IDataParameter[1];
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			}
            /// <summary>
            /// Narrows the project filter to one issue, across all of its escalation rules.
            /// </summary>
            public void SelectRecord(DBAccess access, int ProjectID, int IssueID)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM IssueEscalationEmail");
                sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID");

				sqlParameters = new IDataParameter[2];
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
            }
            /// <summary>
            /// Matches on all three columns that the delete and update statements use as the key.
            /// </summary>
            public void SelectRecord(DBAccess access, int ProjectID,int IssueID, int EscalationRuleID)
            {
                //Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM IssueEscalationEmail");
                // All three placeholders are bound as Int32, in the order they appear.
                sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND EscalationRuleID = @EscalationRuleID");

                sqlParameters = new IDataParameter[3];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, EscalationRuleID);
            }

			/// <summary>
			/// Takes all nine values from the row's current version. The array order follows the
			/// VALUES placeholders, and UpdateRecord(DataRow) copies this array as the first nine
			/// of its parameters.
			/// </summary>
			public void AddRecord(DBAccess access, DataRow dr)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("INSERT INTO IssueEscalationEmail (ProjectID,IssueID,EscalationRuleID,EscalationRuleActionID,RuleStartTime,NextSendTime,LastSendTime,Count,Ifdone)");
                // Nine columns and nine placeholders, listed in the same order.
                sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@EscalationRuleID,@EscalationRuleActionID,@RuleStartTime,@NextSendTime, @LastSendTime,@Count,@Ifdone)");

                sqlParameters = new IDataParameter[9];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID"]);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, dr["EscalationRuleID"]);
                sqlParameters[3] = access.GetParameter("@EscalationRuleActionID", DbType.Int32, dr["EscalationRuleActionID"]);
                sqlParameters[4] = access.GetParameter("@RuleStartTime", DbType.DateTime, dr["RuleStartTime"]);
                sqlParameters[5] = access.GetParameter("@NextSendTime", DbType.DateTime, dr["NextSendTime"]);
                sqlParameters[6] = access.GetParameter("@LastSendTime", DbType.DateTime, dr["LastSendTime"]);
                sqlParameters[7] = access.GetParameter("@Count", DbType.Int32, dr["Count"]);
                sqlParameters[8] = access.GetParameter("@Ifdone", DbType.Int32, dr["Ifdone"]);
            }

            /// <summary>
            /// Same INSERT, but with typed arguments. DateTime is a value type, so each of the
            /// three time columns always gets a real value rather than DBNull.
            /// </summary>
            public void AddRecord(DBAccess access, int projectID, int issueID, int ruleID, int escalationRuleActionID, DateTime ruleStartTime, DateTime nextSendTime, DateTime lastSendTime, int Count, int IfDone)
            {
                //Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("INSERT INTO IssueEscalationEmail (ProjectID,IssueID,EscalationRuleID,EscalationRuleActionID,RuleStartTime,NextSendTime,LastSendTime,Count,Ifdone)");
                sqlCommand.Append(" VALUES (@ProjectID,@IssueID,@EscalationRuleID,@EscalationRuleActionID,@RuleStartTime,@NextSendTime, @LastSendTime,@Count,@Ifdone)");

                sqlParameters = new IDataParameter[9];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, ruleID);
                sqlParameters[3] = access.GetParameter("@EscalationRuleActionID", DbType.Int32, escalationRuleActionID);
                sqlParameters[4] = access.GetParameter("@RuleStartTime", DbType.DateTime, ruleStartTime);
                sqlParameters[5] = access.GetParameter("@NextSendTime", DbType.DateTime, nextSendTime);
                sqlParameters[6] = access.GetParameter("@LastSendTime", DbType.DateTime, lastSendTime);
                sqlParameters[7] = access.GetParameter("@Count", DbType.Int32, Count);
                sqlParameters[8] = access.GetParameter("@Ifdone", DbType.Int32, IfDone);
            }

			/// <summary>
			/// Replaces the row by deleting it under its original key and then inserting its
			/// current values, so a change to a key column is carried over. The delete's key
			/// parameters carry their own names so the insert's parameters do not replace them.
			/// </summary>
			public void UpdateRecord(DBAccess access, DataRow dr)
			{
				// The trailing semicolon and space end the DELETE, so the INSERT that AddRecord
				// appends runs as a second statement in the same command.
				sqlCommand.Append("DELETE FROM IssueEscalationEmail");
				sqlCommand.Append("  WHERE ProjectID = @OriginalProjectID AND IssueID = @OriginalIssueID AND EscalationRuleID = @OriginalEscalationRuleID; ");
				// AddRecord appends the INSERT after the DELETE text and overwrites sqlParameters.
				// Its array is therefore saved first and copied, and the 9 insert parameters plus
				// 3 original-key ones give 12 in total.
				AddRecord(access, dr);
				IDataParameter[] insertParameters = sqlParameters;
				// The size comes from the saved array's length, so the three extra slots always
				// follow the insert parameters whatever their count.
				sqlParameters = new IDataParameter[insertParameters.Length + 3];
				insertParameters.CopyTo(sqlParameters, 0);
				// A row in Added state has no Original version, so these reads throw for it. The
				// row must be Unchanged or Modified.
				sqlParameters[insertParameters.Length] = access.GetParameter("@OriginalProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
				sqlParameters[insertParameters.Length + 1] = access.GetParameter("@OriginalIssueID", DbType.Int32, dr["IssueID", DataRowVersion.Original]);
				sqlParameters[insertParameters.Length + 2] = access.GetParameter("@OriginalEscalationRuleID", DbType.Int32, dr["EscalationRuleID", DataRowVersion.Original]);
			}

            public void UpdateRecord(DBAccess access, int projectID, int issueID, int ruleID, int escalationRuleActionID, DateTime ruleStartTime, DateTime nextSendTime, DateTime lastSendTime, int Count, int IfDone)
            {
                //Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("UPDATE [IssueEscalationEmail] set [ProjectID] = @ProjectID,[IssueID] = @IssueID,[EscalationRuleID] = @EscalationRuleID,");
                sqlCommand.Append("[EscalationRuleActionID] = @EscalationRuleActionID,[RuleStartTime] = @RuleStartTime,[NextSendTime] = @NextSendTime,[LastSendTime] =@LastSendTime,[Count] =@Count,[Ifdone] = @Ifdone");
                sqlCommand.Append(" WHERE [ProjectID] = @ProjectID AND [IssueID] = @IssueID AND [EscalationRuleID] = @EscalationRuleID");

                // Nine parameters cover twelve placeholders because each key parameter is used
                // twice.
                sqlParameters = new IDataParameter[9];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, ruleID);
                sqlParameters[3] = access.GetParameter("@EscalationRuleActionID", DbType.Int32, escalationRuleActionID);
                sqlParameters[4] = access.GetParameter("@RuleStartTime", DbType.DateTime, ruleStartTime);
                sqlParameters[5] = access.GetParameter("@NextSendTime", DbType.DateTime, nextSendTime);
                sqlParameters[6] = access.GetParameter("@LastSendTime", DbType.DateTime, lastSendTime);
                sqlParameters[7] = access.GetParameter("@Count", DbType.Int32, Count);
                sqlParameters[8] = access.GetParameter("@Ifdone", DbType.Int32, IfDone);
            }
            /// <summary>
            /// All values, including the WHERE keys, come from the row's current version, so a row
            /// whose key columns were edited is looked up under its new key. UpdateRecord(DataRow)
            /// instead deletes under the Original key.
            /// </summary>
            public void UpdateChangedRecord(DBAccess access, DataRow dr)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("UPDATE IssueEscalationEmail set ProjectID = @ProjectID,IssueID = @IssueID,EscalationRuleID = @EscalationRuleID,");
                sqlCommand.Append("EscalationRuleActionID = @EscalationRuleActionID,RuleStartTime = @RuleStartTime,NextSendTime = @NextSendTime,LastSendTime =@LastSendTime,Count =@Count,Ifdone = @Ifdone ");
                // This fragment has no leading space and depends on the trailing space after
                // @Ifdone in the previous one.
                sqlCommand.Append("WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND EscalationRuleID = @EscalationRuleID");

                sqlParameters = new IDataParameter[9];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID"]);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, dr["EscalationRuleID"]);
                sqlParameters[3] = access.GetParameter("@EscalationRuleActionID", DbType.Int32, dr["EscalationRuleActionID"]);
                sqlParameters[4] = access.GetParameter("@RuleStartTime", DbType.DateTime, dr["RuleStartTime"]);
                sqlParameters[5] = access.GetParameter("@NextSendTime", DbType.DateTime, dr["NextSendTime"]);
                sqlParameters[6] = access.GetParameter("@LastSendTime", DbType.DateTime, dr["LastSendTime"]);
                sqlParameters[7] = access.GetParameter("@Count", DbType.Int32, dr["Count"]);
                sqlParameters[8] = access.GetParameter("@Ifdone", DbType.Int32, dr["Ifdone"]);
            }


			/// <summary>
			/// Removes the row stored under the DataRow's Original key. A key the table does not
			/// hold deletes nothing.
			/// </summary>
			public void DeleteRecord(DBAccess access, DataRow dr)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("DELETE FROM IssueEscalationEmail");
                sqlCommand.Append("  WHERE ProjectID = @ProjectID AND IssueID = @IssueID AND EscalationRuleID = @EscalationRuleID");
                

				sqlParameters = new IDataParameter[3];
				// Keys come from the Original version for two reasons: a deleted DataRow throws
				// when its current values are read, and an edited key must still find the stored
				// row.
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
                sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, dr["IssueID", DataRowVersion.Original]);
                sqlParameters[2] = access.GetParameter("@EscalationRuleID", DbType.Int32, dr["EscalationRuleID", DataRowVersion.Original]);
			}

			protected override string TableName
			{
				get
				{
					return "IssueEscalationEmail";
				}
			}
    }
}
