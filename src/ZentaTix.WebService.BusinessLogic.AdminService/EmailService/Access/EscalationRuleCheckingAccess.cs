/*
 * Builds parameterized SQL for the EscalationRuleChecking table, which pairs a ProjectID and
 * RuleID with a LastCheckedTime. Each method appends statement text to the inherited sqlCommand
 * and stores parameters made by access.GetParameter in sqlParameters, and none of them runs the
 * SQL. Existing rows are found by the ProjectID and RuleID pair, read from a DataRow's Original
 * version when a DataRow is given. CopyRecord copies one project's rows under another project id.
 */
using System;
using System.Data;
using System.Data.Common;

using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.Framework.DataUtility;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
    public class EscalationRuleCheckingAccess: BaseAccess
    {
			/// <summary>
			/// Selects every row. The statement has no placeholders, so sqlParameters is not
			/// assigned.
			/// </summary>
			public void SelectRecord(DBAccess access)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM EscalationRuleChecking");
			}

			public void SelectRecord(DBAccess access, int ProjectID)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM EscalationRuleChecking");
                sqlCommand.Append(" WHERE ProjectID = @ProjectID");

				sqlParameters = new IDataParameter[1];
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			}
            public void SelectRecord(DBAccess access, int ProjectID, int RuleID)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("SELECT * FROM EscalationRuleChecking");
                sqlCommand.Append(" WHERE ProjectID = @ProjectID AND RuleID = @RuleID");

				sqlParameters = new IDataParameter[2];
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
                sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, RuleID);
            }

			public void AddRecord(DBAccess access, DataRow dr)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("INSERT INTO EscalationRuleChecking (ProjectID,RuleID,LastCheckedTime)");
                sqlCommand.Append(" VALUES (@ProjectID,@RuleID,@LastCheckedTime) ");

				sqlParameters = new IDataParameter[3];
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID"]);
                sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID"]);
                sqlParameters[2] = access.GetParameter("@LastCheckedTime", DbType.DateTime, dr["LastCheckedTime"]);
            }
			public void UpdateRecord(DBAccess access, DataRow dr)
			{
				// The DELETE removes the row under its original key, and the INSERT then adds the
				// current values, so a change to ProjectID or RuleID moves the row. The semicolon
				// ends the DELETE so that the INSERT runs as a second statement.
				sqlCommand.Append("DELETE FROM EscalationRuleChecking");
				sqlCommand.Append("  WHERE ProjectID = @OldProjectID AND RuleID = @OldRuleID; ");
				// The old-key parameters are made before AddRecord runs, because AddRecord
				// replaces sqlParameters with its own three-element array. A row in Added state
				// has no Original version, so these reads throw for it.
				IDataParameter oldProjectID = access.GetParameter("@OldProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
				IDataParameter oldRuleID = access.GetParameter("@OldRuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
				AddRecord(access, dr);
				// This gives five parameters, with the delete keys first, matching the order in
				// which their placeholders appear in the combined text.
				sqlParameters = new IDataParameter[] { oldProjectID, oldRuleID, sqlParameters[0], sqlParameters[1], sqlParameters[2] };
			}
            public void DeleteRecord(DBAccess access, DataRow dr)
			{
				//Remark: Call this with minimal parameters. Clientaccess handles the server side
                sqlCommand.Append("DELETE FROM EscalationRuleChecking");
                sqlCommand.Append("  WHERE ProjectID = @ProjectID AND RuleID = @RuleID ");
                

				sqlParameters = new IDataParameter[2];
				// Original values are read because a deleted DataRow keeps only its Original
				// version, and reading its current values throws.
				sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, dr["ProjectID", DataRowVersion.Original]);
                sqlParameters[1] = access.GetParameter("@RuleID", DbType.Int32, dr["RuleID", DataRowVersion.Original]);
			}

            public void CopyRecord(DBAccess access, int templateProjectID, int newProjectID)
            {
                //copy config to project 
                sqlCommand.Append("INSERT INTO EscalationRuleChecking(ProjectID,RuleID,LastCheckedTime) ");
                // @newProjectID is selected as a constant, so each template row is copied with its
                // RuleID and LastCheckedTime. For example, copying template 5 with rules 1 and 2
                // to project 9 gives rows (9,1) and (9,2). A template with no rows inserts
                // nothing.
                sqlCommand.Append("(SELECT @newProjectID,RuleID,LastCheckedTime ");
                sqlCommand.Append("  FROM EscalationRuleChecking WHERE ProjectID = @templateProjectID) ");

                sqlParameters = new IDataParameter[2];
                sqlParameters[0] = access.GetParameter("@newProjectID", DbType.Int32, newProjectID);
                sqlParameters[1] = access.GetParameter("@templateProjectID", DbType.Int32, templateProjectID);
            }
			protected override string TableName
			{
				get
				{
					return "EscalationRuleChecking";
				}
			}

    }
}
