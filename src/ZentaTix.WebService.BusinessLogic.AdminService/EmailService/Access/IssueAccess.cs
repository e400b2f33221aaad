/*
 * Builds SQL text and matching parameter arrays for reading and writing issue data: issue rows
 * joined with custom-field extensions, email notification triggers, tracking history, links and
 * workflow states. Each public method appends its statement to the inherited sqlCommand buffer,
 * and most of them assign sqlParameters. None of them runs the command; the text and parameters
 * stay on the instance for whatever code executes them. The four methods that set
 * m_AccessCommandType put only a stored procedure name in the buffer. Comma-separated ID lists go
 * through ToIdList before being spliced into IN clauses, while single IDs and dates travel as
 * typed parameters.
 */
using System;
using System.Data;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access
{
	public class IssueAccess : BaseAccess
	{
        protected override string TableName
        {
            get { return "Issue"; }
        }
	    /// <summary>
	    /// Has no filter, so every Issue row in every project is returned. No parameters are set
	    /// here.
	    /// </summary>
	    public void SelectRecord(DBAccess access)
		{
			sqlCommand.Append("SELECT * FROM Issue");
		}

        /// <summary>
        /// Turns a comma-separated ID string into a canonical integer list for splicing into an IN
        /// clause. Each part is trimmed and parsed with the invariant culture, then written back in
        /// plain form, so " 3, 07 ,12" becomes "3,7,12". Any part that is not an integer makes
        /// int.Parse throw FormatException, and an out-of-range part makes it throw
        /// OverflowException, before any SQL is built. An empty string splits into one empty part
        /// and also throws. A null string throws on Split.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                // NumberStyles.Integer accepts surrounding whitespace and a leading sign, so "-5"
                // survives as "-5". Digits grouped with separators such as "1,000" are split apart
                // by the earlier Split anyway.
                int id = int.Parse(parts[i].Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture);
                parts[i] = id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }
        /// <summary>
        /// Calls a stored procedure. The command text is just the procedure name, and the command
        /// type set first marks it as such. The parameter names must match the procedure's declared
        /// parameters exactly.
        /// </summary>
        public void GetSummaryTaskIDData(DBAccess access, int projectid, int taskid, int TaskType)
        {
            this.m_AccessCommandType = AccessCommandType.StoreProc_WithConditon_NoUpdate;
            sqlCommand.Append("GetSummaryTaskID");
            this.sqlParameters = new IDataParameter[5];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@taskid", DbType.Int32, taskid);
            sqlParameters[2] = access.GetParameter("@TaskType", DbType.Int32, TaskType);
            // @UserID is always sent as 0 here, whatever the caller passes.
            sqlParameters[3] = access.GetParameter("@UserID", DbType.Int32, 0);
        }
        /// <summary>
        /// Passes the project and the time window to the GetSummary_issue procedure. How the bounds
        /// are compared is decided inside the procedure, not here.
        /// </summary>
        public void GetSummaryIssueData(DBAccess access, int projectid, DateTime startTime, DateTime endTime)
        {
            this.m_AccessCommandType = AccessCommandType.StoreProc_WithConditon_NoUpdate;
            sqlCommand.Append("GetSummary_issue");
            this.sqlParameters = new IDataParameter[3];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@startTime", DbType.DateTime, startTime);
            sqlParameters[2] = access.GetParameter("@endTime", DbType.DateTime, endTime);
        }

        /// <summary>
        /// Same project and window parameters as GetSummaryIssueData, but sent to the
        /// list-producing procedure. The parameter order and names must stay aligned with that
        /// procedure.
        /// </summary>
        public void GetSummaryIssueListData(DBAccess access, int projectid, DateTime startTime, DateTime endTime)
        {
            this.m_AccessCommandType = AccessCommandType.StoreProc_WithConditon_NoUpdate;
            sqlCommand.Append("GetSummary_IssueList");
            this.sqlParameters = new IDataParameter[3];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@startTime", DbType.DateTime, startTime);
            sqlParameters[2] = access.GetParameter("@endTime", DbType.DateTime, endTime);
        }

        /// <summary>
        /// Priority summary for one project and window, using the same three-parameter layout as
        /// the other summary procedures.
        /// </summary>
        public void GetSummary_priority(DBAccess access, int projectid, DateTime startTime, DateTime endTime)
        {
            this.m_AccessCommandType = AccessCommandType.StoreProc_WithConditon_NoUpdate;
            sqlCommand.Append("GetSummary_priority");
            this.sqlParameters = new IDataParameter[3];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@startTime", DbType.DateTime, startTime);
            sqlParameters[2] = access.GetParameter("@endTime", DbType.DateTime, endTime);
        }

        /// <summary>
        /// Returns every Issue row of one project. Unlike the joined SelectRecord overloads, it
        /// brings no custom-field or trigger columns.
        /// </summary>
        public void SelectSummaryRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM Issue");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID");

            this.sqlParameters = new IDataParameter[1];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
        }

        /// <summary>
        /// Looks up a single issue by its composite key. ProjectID and IssueID together identify a
        /// row, so at most one row is expected.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID, int IssueID)
        {
            sqlCommand.Append("SELECT * FROM Issue");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID");

            this.sqlParameters = new IDataParameter[2];

            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);           
        }

        /// <summary>
        /// The comma join with IssueEmailNotificationTrigger behaves as an inner join. Issues with
        /// no trigger row are dropped, and an issue with several triggers appears once per trigger.
        /// The left join keeps issues that lack an IssueCustomerFieldExt row, with nulls in those
        /// columns.
        /// </summary>
        public void SelectRecord(DBAccess access, int ProjectID)
        {
            sqlCommand.Append("SELECT * FROM ");
            sqlCommand.Append(" issue left join IssueCustomerFieldExt ");
            sqlCommand.Append(" on (issue.projectid = IssueCustomerFieldExt.projectid ");
            sqlCommand.Append(" and issue.issueid = IssueCustomerFieldExt.issueid) ");
            sqlCommand.Append(" ,IssueEmailNotificationTrigger ");
            sqlCommand.Append(" where issue.projectid = @ProjectID ");
            sqlCommand.Append(" and issue.projectid = IssueEmailNotificationTrigger.projectid ");
            sqlCommand.Append(" and issue.issueid = IssueEmailNotificationTrigger.issueid ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);          
        }

        /// <summary>
        /// Counts one project's issues whose TaskID is in subTask and whose CrntPriorityID is one
        /// of the select items defined for the Issue table's CrntPriorityID GUI field. The count is
        /// returned under the alias CrntPriorityID. Each result row is one priority group, but the
        /// priority value itself is not selected.
        /// </summary>
        public void ContPriorityRecordSum(DBAccess access, int ProjectID, string subTask)
        {
            // The nested subqueries resolve the GUI field ID by project, table and field name,
            // then take that field's ItemValue set. Priorities with no select item are excluded
            // from the counts.
            sqlCommand.Append("select count( IssueID) as CrntPriorityID from Issue where ProjectID = @ProjectID and TaskID in (" + ToIdList(subTask) +  ") and CrntPriorityID in");
            sqlCommand.Append("(select ItemValue from GUIFieldSelectItems where ProjectID = @ProjectID and FieldID =");
            sqlCommand.Append("(select FieldID from GUIFields where ProjectID= @ProjectID and TableName = 'Issue'");
            sqlCommand.Append("and FieldName = 'CrntPriorityID')) group by CrntPriorityID ");
            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);   
        }

        /// <summary>
        /// Same per-priority count as ContPriorityRecordSum, limited to issues modified inside the
        /// window. A row whose DateModified equals start is left out, and one equal to end is kept.
        /// Consecutive windows that share an endpoint therefore never count the same modification
        /// twice.
        /// </summary>
        public void ContPriorityRecordToday(DBAccess access, int ProjectID, DateTime start, DateTime end, string subTask)
        {
            sqlCommand.Append("select count( IssueID) as  CrntPriorityID from Issue where ProjectID = @ProjectID and DateModified > @Start and DateModified <= @End and CrntPriorityID in");
            sqlCommand.Append("(select ItemValue from GUIFieldSelectItems where ProjectID = @ProjectID and FieldID =");
            sqlCommand.Append("(select FieldID from GUIFields where ProjectID= @ProjectID and TableName = 'Issue'");
            sqlCommand.Append("and FieldName = 'CrntPriorityID')) and TaskID in (" + ToIdList(subTask) +")group by CrntPriorityID");
            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@Start", DbType.DateTime, start);
            sqlParameters[2] = access.GetParameter("@End", DbType.DateTime, end);
          
        }

        /// <summary>
        /// Lists one project's workflow states whose StateStatus equals the open argument. The left
        /// join keeps states whose workflow row is missing, leaving WorkflowName null.
        /// </summary>
        public void SelectIssueStateType(DBAccess access, int ProjectID, int open)
        {
            sqlCommand.Append("select WorkflowStateTypes.projectID,WorkflowStateTypes.WorkflowID,Workflow.WorkflowName,WorkflowStateTypes.StateID ,WorkflowStateTypes.StateName from WorkflowStateTypes ");
            sqlCommand.Append("left join Workflow on (Workflow.WorkflowID = WorkflowStateTypes.WorkflowID and Workflow.ProjectID = WorkflowStateTypes.ProjectID) ");
            sqlCommand.Append("where WorkflowStateTypes.projectID = @ProjectID and WorkflowStateTypes.StateStatus = @Open");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@Open", DbType.Int32, open);
        }

        /// <summary>
        /// Returns one row per IssueTracking entry changed in the (start, end] window, not one per
        /// issue. An issue that moved several times in the window appears several times.
        /// </summary>
        public void SelectIssueByState(DBAccess access, int ProjectID, DateTime start, DateTime end, int open, string subTask)
        {
            sqlCommand.Append("select IssueTracking.IssueID,Issue.WorkflowID,Issue.TaskID,Workflow.WorkflowName,IssueTracking.CurrentStateID ,WorkflowStateTypes.StateName from IssueTracking ");
            sqlCommand.Append("join Issue on (IssueTracking.IssueID = Issue.IssueID and IssueTracking.ProjectID = Issue.ProjectID) ");
            sqlCommand.Append("join Workflow on (IssueTracking.ProjectID = Workflow.ProjectID and Issue.WorkflowID = Workflow.WorkflowID) ");
            // The StateStatus filter sits in the join condition. Because the join is inner,
            // tracking rows whose current state has a different status are dropped entirely.
            sqlCommand.Append("join WorkflowStateTypes on (IssueTracking.ProjectID = WorkflowStateTypes.ProjectID and IssueTracking.CurrentStateID = WorkflowStateTypes.Stateid and WorkflowStateTypes.StateStatus = @Open) ");
            // The TaskID list comes from ToIdList, so a malformed subTask throws before the query
            // text is complete.
            sqlCommand.Append("where IssueTracking.ProjectID = @ProjectID and IssueTracking.DateChanged > @Start and  IssueTracking.DateChanged <= @End and Issue.TaskID in (" + ToIdList(subTask) +")");
            sqlParameters = new IDataParameter[4];
            sqlParameters[0] =access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@Start", DbType.DateTime, start);
            sqlParameters[2] = access.GetParameter("@End", DbType.DateTime, end);
            sqlParameters[3] = access.GetParameter("@Open", DbType.Int32, open);
        }


        public void SelectRecord(DBAccess access, int ProjectID, DateTime modifyDate, DateTime cutOffDate)
        {
            sqlCommand.Append("SELECT * FROM  ");
            sqlCommand.Append(" Issue left join IssueCustomerFieldExt ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueCustomerFieldExt.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueCustomerFieldExt.IssueID) ");
            sqlCommand.Append(" join IssueEmailNotificationTrigger ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueEmailNotificationTrigger.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueEmailNotificationTrigger.IssueID) ");
            sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
            sqlCommand.Append(" and Issue.DateModified >= @CutOffDate");
            sqlCommand.Append(" and IssueEmailNotificationTrigger.NotificationDate >= @ModifyDate");
            sqlCommand.Append(" and IssueEmailNotificationTrigger.ifDone=0");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@ModifyDate", DbType.DateTime, modifyDate);
            sqlParameters[2] = access.GetParameter("@CutOffDate", DbType.DateTime, cutOffDate);
        }
        
        /// <summary>
        /// Same filter as the date-window SelectRecord overload, plus the IssueTracking entry each
        /// trigger points to. Owner, state and date columns are taken from that tracking entry
        /// under Issue-style aliases.
        /// </summary>
        public void SelectRecord2(DBAccess access, int projectID, DateTime modifyDate, DateTime cutOffDate)
        {
            sqlCommand.Append("SELECT IssueTracking.CurrentUserID as CurrentOwner,IssueTracking.CurrentUserType as CurrentOwnerType,");
            sqlCommand.Append("IssueTracking.ChangedByUserID as AssignedByPersonID,IssueTracking.CurrentStateID as StateID,");
            sqlCommand.Append("IssueTracking.DateChanged as DateAssigned,IssueTracking.DateChanged as DateModified,");
            // ClosedByPerson is the tracking entry's ChangedByUserID when IsClose is 1, and 0
            // otherwise: a closing change by user 42 yields 42, and any other change yields 0. The
            // aliased columns come before Issue.*, which carries columns of the same names, so the
            // result holds duplicate column names.
            sqlCommand.Append("case IssueTracking.IsClose when 1 then IssueTracking.ChangedByUserID else 0 end as ClosedByPerson,Issue.*,IssueCustomerFieldExt.*,IssueEmailNotificationTrigger.*  FROM  ");
            sqlCommand.Append(" Issue left join IssueCustomerFieldExt ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueCustomerFieldExt.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueCustomerFieldExt.IssueID) ");
            sqlCommand.Append(" join IssueEmailNotificationTrigger ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueEmailNotificationTrigger.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueEmailNotificationTrigger.IssueID) ");
            sqlCommand.Append(" join IssueTracking ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueTracking.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueTracking.IssueID ");
            // Matching on TrackingID ties each trigger to exactly the tracking entry that raised
            // it, rather than to every history row of the issue.
            sqlCommand.Append(" and IssueEmailNotificationTrigger.TrackingID = IssueTracking.TrackingID)");
            sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
            sqlCommand.Append(" and Issue.DateModified >= @CutOffDate");
            sqlCommand.Append(" and IssueEmailNotificationTrigger.NotificationDate >= @ModifyDate");
            sqlCommand.Append(" and IssueEmailNotificationTrigger.ifDone=0");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@ModifyDate", DbType.DateTime, modifyDate);
            sqlParameters[2] = access.GetParameter("@CutOffDate", DbType.DateTime, cutOffDate);
        }

        /// <summary>
        /// Loads one issue joined with its trigger rows, optionally narrowed further by
        /// conditionFilter.
        /// </summary>
        public void SelectRecord(DBAccess access,int projectID,int issueID,string conditionFilter)
        {
            sqlCommand.Append("SELECT * FROM ");
            sqlCommand.Append(" Issue left join IssueCustomerFieldExt ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueCustomerFieldExt.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueCustomerFieldExt.IssueID) ");
            sqlCommand.Append(" ,IssueEmailNotificationTrigger ");
            sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
            sqlCommand.Append(" and Issue.ProjectID = IssueEmailNotificationTrigger.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueEmailNotificationTrigger.IssueID ");
            sqlCommand.Append(" and Issue.IssueID = @IssueID ");
            // With a null filter, nothing is added. Otherwise the text is appended verbatim after
            // " and " as raw SQL rather than as a parameter. It must be a complete predicate over
            // the joined tables' columns.
            if (conditionFilter != null)
                sqlCommand.Append(" and " + conditionFilter);

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }

        /// <summary>
        /// Returns the links of one issue together with the custom-field extension row of each
        /// linked issue.
        /// </summary>
        public void SelectIssueLinksRecord(DBAccess access,int projectID,int issueID)
        {
            // The inner join uses LinkedIssueID, so links whose target issue has no
            // IssueCustomerFieldExt row are not returned.
            sqlCommand.Append(" SELECT * FROM IssueLinks  join IssueCustomerFieldExt on (IssueLinks.ProjectID = IssueCustomerFieldExt.ProjectID  and IssueLinks.LinkedIssueID = IssueCustomerFieldExt.IssueID) ");
            sqlCommand.Append(" where IssueLinks.ProjectID = @ProjectID and IssueLinks.ProjectID = IssueCustomerFieldExt.ProjectID  and IssueLinks.IssueID = @IssueID  ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }

        /// <summary>
        /// Reads one issue's Custom2_1 value and the display text of the matching select item for
        /// field 1201.
        /// </summary>
        public void SelectIssueLinksBatchCodeRecord(DBAccess access, int projectID, int issueID)
        {
            sqlCommand.Append("select a.IssueID,a.Custom2_1, b.ItemText from IssueCustomerFieldExt a left join GUIFieldSelectItems b ");
            // The left join keeps the issue even when no select item matches Custom2_1, in which
            // case ItemText comes back null.
            sqlCommand.Append("on a.ProjectID = b.ProjectID and a.Custom2_1 = b.ItemValue  and b.FieldID=1201 ");
            sqlCommand.Append(" where a.ProjectID=@ProjectID and a.issueid=@IssueID");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }
        /// <summary>
        /// Returns the full tracking history of one issue.
        /// </summary>
        public void SelectIssueTrackingRecord(DBAccess access,int projectID,int issueID)
        {
            sqlCommand.Append("SELECT * FROM IssueTracking");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }

        /// <summary>
        /// Returns the tracking history of one issue up to and including a given entry. With
        /// currenttrackingID 7, entries 1 through 7 are returned and later ones are excluded.
        /// </summary>
        public void SelectIssueTrackingRecord(DBAccess access, int projectID, int issueID,int currenttrackingID)
        {
            sqlCommand.Append("SELECT * FROM IssueTracking");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID ");
            sqlCommand.Append("AND TrackingID <= @CurrentTrackingID");

            base.SqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
            SqlParameters[2] = access.GetParameter("@CurrentTrackingID", DbType.Int32, currenttrackingID);
        }

        /// <summary>
        /// Returns the raw IssueLinks rows of one issue, with no join to the linked issues' data.
        /// </summary>
        public void SelectLinkedIssueRecord(DBAccess access, int projectID, int issueID)
        {
            sqlCommand.Append("SELECT * FROM IssueLinks");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
       }

        /// <summary>
        /// Selects all issues of a project. The SQL is the same as SelectSummaryRecord.
        /// </summary>
        public void SelectToDelete(DBAccess access,int projectID)
        {
            sqlCommand.Append("select * from Issue where ProjectID = @ProjectID ");

            sqlParameters = new IDataParameter[1];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
       }

        /// <summary>
        /// Returns the CC list entries of one issue.
        /// </summary>
        public void SelectCCList(DBAccess access,int projectID,int issueID)
        {
            sqlCommand.Append("SELECT * FROM IssueCCList");
            sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID ");

            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectID);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }

		/// <summary>
		/// Returns the notes attached to one issue.
		/// </summary>
		public void SelectIssueNoteRecord(DBAccess access, int ProjectID, int IssueID)
		{
			sqlCommand.Append("SELECT * FROM IssueNotes");
			sqlCommand.Append(" WHERE ProjectID = @ProjectID AND IssueID = @IssueID");

			sqlParameters = new IDataParameter[2];
			sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
			sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, IssueID);
		}
        
        /// <summary>
        /// Picks issues that escalation rules should examine: modified since both cutOffDate and
        /// lastRuleCheckTime, and not in a closed state.
        /// </summary>
        public void SelectRecord4Escalation(DBAccess access, int ProjectID, DateTime lastRuleCheckTime, DateTime cutOffDate, string workflowCloseStatus)
        {
            sqlCommand.Append("SELECT * FROM  ");
            sqlCommand.Append(" Issue left join IssueCustomerFieldExt ");
            sqlCommand.Append(" on (Issue.ProjectID = IssueCustomerFieldExt.ProjectID ");
            sqlCommand.Append(" and Issue.IssueID = IssueCustomerFieldExt.IssueID) ");
            sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
            sqlCommand.Append(" and Issue.DateModified >= @CutOffDate");
            // The two >= conditions together mean the later of the two times decides. If the
            // cutoff is earlier than the last check, only issues touched after the last check
            // qualify.
            sqlCommand.Append(" and Issue.DateModified >= @LastRuleCheckTime");
            // The closed-state IDs are normalized by ToIdList. An empty workflowCloseStatus throws
            // FormatException instead of producing an empty NOT IN list.
            sqlCommand.Append(" and Issue.StateID NOT IN (" + ToIdList(workflowCloseStatus) + ")");

            sqlParameters = new IDataParameter[3];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
            sqlParameters[1] = access.GetParameter("@LastRuleCheckTime", DbType.DateTime, lastRuleCheckTime);
            sqlParameters[2] = access.GetParameter("@CutOffDate", DbType.DateTime, cutOffDate);
        }
        
        /// <summary>
        /// Finds issues created since lastRuleCheckTime that have no row yet in
        /// IssueSnapShot4SummaryReport for this project.
        /// </summary>
        public void SelectRecord4SnapShot(DBAccess access, int ProjectID, DateTime lastRuleCheckTime, string condition)
        {
            // The two branches build the same query and parameters. The only difference is whether
            // condition is appended as an extra raw SQL predicate.
            if (condition != "")
            {
                sqlCommand.Append("SELECT IssueID,DateCreated FROM  Issue");
                sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
                sqlCommand.Append(" and Issue.DateCreated >= @LastRuleCheckTime");
                sqlCommand.Append(" and Issue.IssueID NOT IN (Select IssueID from IssueSnapShot4SummaryReport where IssueSnapShot4SummaryReport.ProjectID = @ProjectID)");
                // condition is spliced in as SQL text, so it must be a valid predicate over the
                // Issue table.
                sqlCommand.Append(" and " + condition);

                sqlParameters = new IDataParameter[2];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
                sqlParameters[1] = access.GetParameter("@LastRuleCheckTime", DbType.DateTime, lastRuleCheckTime); 
            }
            else
            {
                sqlCommand.Append("SELECT IssueID,DateCreated FROM  Issue");
                sqlCommand.Append(" where Issue.ProjectID = @ProjectID ");
                sqlCommand.Append(" and Issue.DateCreated >= @LastRuleCheckTime");
                sqlCommand.Append(" and Issue.IssueID NOT IN (Select IssueID from IssueSnapShot4SummaryReport where IssueSnapShot4SummaryReport.ProjectID = @ProjectID)");
                
                sqlParameters = new IDataParameter[2];
                sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, ProjectID);
                sqlParameters[1] = access.GetParameter("@LastRuleCheckTime", DbType.DateTime, lastRuleCheckTime); 
            }
        }

        /// <summary>
        /// Returns link and link-type details for one issue's links. The Project join uses
        /// IssueLinks.ProjectID, so ProjectName is the source issue's project.
        /// </summary>
        public void SelectIssueLinkTypes(DBAccess access,int projectid, int issueID)
        {
            sqlCommand.Append("select IssueLinkType.LinkID,IssueLinkType.ProjectID,IssueLinkType.IssueID,IssueLinkType.LinkedProjectID,IssueLinkType.LinkedIssueID,IssueLinkType.LinkDescription,");
            // IssueLinkType is joined on LinkTypeID alone. Since every selected link column comes
            // from IssueLinkType, a link without a matching type row yields a row of nulls apart
            // from ProjectName.
            sqlCommand.Append(" IssueLinkType.IfInterprojectCopy,IssueLinkType.LinkTypeID,IssueLinkType.LinkTypeName,Project.ProjectName from IssueLinks left join IssueLinkType on (IssueLinks.LinkTypeID = IssueLinkType.LinkTypeID) left join Project on(IssueLinks.ProjectID = Project.ProjectID ) where IssueLinks.ProjectID = @ProjectID and IssueLinks.IssueID = @IssueID ");
            sqlParameters = new IDataParameter[2];
            sqlParameters[0] = access.GetParameter("@ProjectID", DbType.Int32, projectid);
            sqlParameters[1] = access.GetParameter("@IssueID", DbType.Int32, issueID);
        }

        /// <summary>
        /// Builds a 35-column INSERT from a DataRow's current values. The column list, the VALUES
        /// list and the parameter array indexes are kept in the same order. A column added to one
        /// must be added to all three, and the array size updated.
        /// </summary>
        public void AddRecord(DBAccess access, System.Data.DataRow dr)
        {
            sqlCommand.Append(" INSERT INTO Issue(ProjectID,IssueID,ProblemID,IssueTitle,IssueDescription,Submitter,SubmitterType,DateCreated,CurrentOwner,CurrentOwnerType,StateID ");
            sqlCommand.Append(" ,AssignedByPersonID,DateAssigned,ClosedByPerson,DateClosed,WorkflowDescription,CrntPriorityID,ComponentTypeID ");
            sqlCommand.Append(" ,CrntIssueTypeID,CrntPlatformID,CrntVersionID,TargetReleaseID,EstimatedHours,CrntForwardTypeID,PlanedStartDate ");
            sqlCommand.Append(" ,PlanedEndDate,DateModified,EstimatedCost,TaskID,WorkflowID,Description_Custom1,Description_Custom2,Description_Custom3 ");
            sqlCommand.Append(" ,CurrentStatus_Custom1,CurrentStatus_Custom2)   ");
            
            sqlCommand.Append(" VALUES(@ProjectID,@IssueID,@ProblemID,@IssueTitle,@IssueDescription,@Submitter,@SubmitterType,@DateCreated ");
            sqlCommand.Append(" ,@CurrentOwner,@CurrentOwnerType,@StateID,@AssignedByPersonID,@DateAssigned,@ClosedByPerson,@DateClosed,@WorkflowDescription ");
            sqlCommand.Append(" ,@CrntPriorityID,@ComponentTypeID,@CrntIssueTypeID,@CrntPlatformID,@CrntVersionID,@TargetReleaseID,@EstimatedHours ");
            sqlCommand.Append(" ,@CrntForwardTypeID,@PlanedStartDate,@PlanedEndDate,@DateModified,@EstimatedCost,@TaskID,@WorkflowID,@Description_Custom1 ");
            sqlCommand.Append(" ,@Description_Custom2,@Description_Custom3,@CurrentStatus_Custom1,@CurrentStatus_Custom2) ");

            // The indexer without a version argument reads the row's default version, which for an
            // added or modified row is its current values.
            sqlParameters =new IDataParameter[35];
            sqlParameters[0] =access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID"]);
            sqlParameters[1] =access.GetParameter("@IssueID",DbType.Int32,dr["IssueID"]);
            sqlParameters[2] =access.GetParameter("@ProblemID",DbType.String,dr["ProblemID"]);
            sqlParameters[3] =access.GetParameter("@IssueTitle",DbType.String,dr["IssueTitle"]);
            sqlParameters[4] =access.GetParameter("@IssueDescription",DbType.String,dr["IssueDescription"]);
            sqlParameters[5] =access.GetParameter("@Submitter",DbType.Int32,dr["Submitter"]);
            sqlParameters[6] =access.GetParameter("@SubmitterType",DbType.Int32,dr["SubmitterType"]);
            sqlParameters[7] =access.GetParameter("@DateCreated",DbType.DateTime,dr["DateCreated"]);
            sqlParameters[8] =access.GetParameter("@CurrentOwner",DbType.Int32,dr["CurrentOwner"]);
            sqlParameters[9] =access.GetParameter("@CurrentOwnerType",DbType.Int32,dr["CurrentOwnerType"]);
            sqlParameters[10] =access.GetParameter("@StateID",DbType.Int32,dr["StateID"]);
            sqlParameters[11] =access.GetParameter("@AssignedByPersonID",DbType.Int32,dr["AssignedByPersonID"]);
            sqlParameters[12] =access.GetParameter("@DateAssigned",DbType.DateTime,dr["DateAssigned"]);
            sqlParameters[13] =access.GetParameter("@ClosedByPerson",DbType.Int32,dr["ClosedByPerson"]);
            sqlParameters[14] =access.GetParameter("@DateClosed",DbType.DateTime,dr["DateClosed"]);
            sqlParameters[15] =access.GetParameter("@WorkflowDescription",DbType.String,dr["WorkflowDescription"]);
            sqlParameters[16] =access.GetParameter("@CrntPriorityID",DbType.Int32,dr["CrntPriorityID"]);
            sqlParameters[17] =access.GetParameter("@ComponentTypeID",DbType.Int32,dr["ComponentTypeID"]);
            sqlParameters[18] =access.GetParameter("@CrntIssueTypeID",DbType.Int32,dr["CrntIssueTypeID"]);
            sqlParameters[19] =access.GetParameter("@CrntPlatformID",DbType.Int32,dr["CrntPlatformID"]);
            sqlParameters[20] =access.GetParameter("@CrntVersionID",DbType.Int32,dr["CrntVersionID"]);
            sqlParameters[21] =access.GetParameter("@TargetReleaseID",DbType.Int32,dr["TargetReleaseID"]);
            sqlParameters[22] =access.GetParameter("@EstimatedHours",DbType.Double,dr["EstimatedHours"]);
            sqlParameters[23] =access.GetParameter("@CrntForwardTypeID",DbType.Int32,dr["CrntForwardTypeID"]);
            sqlParameters[24] =access.GetParameter("@PlanedStartDate",DbType.DateTime,dr["PlanedStartDate"]);
            sqlParameters[25] =access.GetParameter("@PlanedEndDate",DbType.DateTime,dr["PlanedEndDate"]);
            sqlParameters[26] =access.GetParameter("@DateModified",DbType.DateTime,dr["DateModified"]);
            sqlParameters[27] =access.GetParameter("@EstimatedCost",DbType.Double,dr["EstimatedCost"]);
            sqlParameters[28] =access.GetParameter("@TaskID",DbType.Int32,dr["TaskID"]);
            sqlParameters[29] =access.GetParameter("@WorkflowID",DbType.Int32,dr["WorkflowID"]);
            sqlParameters[30] =access.GetParameter("@Description_Custom1",DbType.String,dr["Description_Custom1"]);
            sqlParameters[31] =access.GetParameter("@Description_Custom2",DbType.String,dr["Description_Custom2"]);
            sqlParameters[32] =access.GetParameter("@Description_Custom3",DbType.String,dr["Description_Custom3"]);
            sqlParameters[33] =access.GetParameter("@CurrentStatus_Custom1",DbType.String,dr["CurrentStatus_Custom1"]);
            sqlParameters[34] =access.GetParameter("@CurrentStatus_Custom2",DbType.String,dr["CurrentStatus_Custom2"]);
        }

        /// <summary>
        /// Rewrites an issue as a DELETE of the stored row followed by a fresh INSERT, sent as one
        /// command batch. The order of steps matters: the DELETE text must be appended before
        /// AddRecord so the INSERT follows it. The parameter copy must come after AddRecord,
        /// because AddRecord replaces sqlParameters.
        /// </summary>
        public void UpdateRecord(DBAccess access, System.Data.DataRow dr)
        {
            // The trailing semicolon separates the DELETE from the INSERT text that AddRecord
            // appends next.
            sqlCommand.Append("DELETE FROM Issue");
            sqlCommand.Append("  WHERE ProjectID = @OriginalProjectID AND IssueID = @OriginalIssueID; ");
            // AddRecord fills indexes 0 to 34. The array is then grown by two, and the original
            // key values go in the last two slots.
            this.AddRecord(access, dr);
            IDataParameter[] insertParameters = sqlParameters;
            sqlParameters =new IDataParameter[insertParameters.Length + 2];
            insertParameters.CopyTo(sqlParameters, 0);
            // The original version is used so an edited key still finds the stored row. If the key
            // changed from (1, 10) to (1, 11), the DELETE targets 10 and the INSERT writes 11.
            sqlParameters[insertParameters.Length] =access.GetParameter("@OriginalProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[insertParameters.Length + 1] =access.GetParameter("@OriginalIssueID",DbType.Int32,dr["IssueID",DataRowVersion.Original]);
        }

        /// <summary>
        /// Deletes one issue by its key, removing only the Issue row itself.
        /// </summary>
        public void DeleteRecord(DBAccess access, System.Data.DataRow dr)
        {
            sqlCommand.Append("DELETE FROM Issue");
            sqlCommand.Append("  WHERE ProjectID = @ProjectID AND IssueID = @IssueID ");

            sqlParameters =new IDataParameter[3];
            // Key values are read from the Original version because the current values of a
            // DataRow already marked deleted cannot be read.
            sqlParameters[0] =access.GetParameter("@ProjectID",DbType.Int32,dr["ProjectID",DataRowVersion.Original]);
            sqlParameters[1] =access.GetParameter("@IssueID",DbType.Int32,dr["IssueID",DataRowVersion.Original]);
        }

	}
}
