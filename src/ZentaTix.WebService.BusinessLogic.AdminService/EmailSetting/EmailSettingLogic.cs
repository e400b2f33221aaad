/*
 * Loads and saves a project's mail configuration as DataSets and queues copies of that
 * configuration from a template project into a new one. The configuration covers SMTP and POP3
 * server settings and the notification, escalation and summary report rules. Load methods queue
 * one select per table on a BaseAccessCollection and return the DataSet from a single
 * ExecuteDataSet call. The notification, escalation and summary loads first run a separate flag
 * query and use the flag to rewrite user display names. Save methods walk each table's changed
 * rows, queue one statement per row and run them all in one ExecuteNonQuery, taking fresh IDs for
 * added parent rows and recording old-to-new pairs in Hashtable fields that child tables read, so
 * parents must be queued first. Copy methods add CopyRecord accesses to a caller-owned list,
 * skipping any access type already in it.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections;
using System.Collections.Generic;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Project.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Project;
using ZentaTix.WebService.BusinessLogic.AdminService.MainView.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Task.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.Workflow.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.User;
using ZentaTix.WebService.BusinessLogic.AdminService.User.Access;
using ZentaTix.WebService.BusinessLogic.ClientAccess.Report;

namespace ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting
{

    /// <summary>
    /// Load and Save methods build their own collection and DBAccess on every call. The state
    /// carried between calls on one instance is the projectID field and the ID maps at the bottom
    /// of the class. Reusing one object for several saves therefore lets a later save remap keys
    /// against IDs generated by an earlier one.
    /// </summary>
    public class EmailSettingLogic : BaseLogic
    {
        /// <summary>
        /// Set by every Load method that takes a project ID. LoadRules and LoadRulesForMail read
        /// this field instead of taking a parameter, so it must be set before they run.
        /// </summary>
        private int projectID;

        #region SMTP Server Settings
        /// <summary>
        /// Sets projectID and then runs a single select. The result is not inspected here, so an
        /// empty or absent table reaches the caller unchanged.
        /// </summary>
        public DataSet LoadSMTPSetting(int projectID)
        {
            this.projectID = projectID;

            // A fresh collection per call keeps this select apart from statements queued by any
            // other method or call.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            // The access is held as BaseAccess so it can go into the collection, and cast back to
            // reach the typed SelectRecord overload. Every load and copy method below uses the
            // same pattern.
            BaseAccess a = new ProjectSMTPSettingsAccess();
            ((ProjectSMTPSettingsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);
            // Nothing in this method disposes the returned DataSet. It is handed to the caller as
            // it came from ExecuteDataSet.
            DataSet ds = accessCollecion.ExecuteDataSet();
            return ds;
        }
        
        /// <summary>
        /// Unlike the overload above, SelectRecord gets no project ID, so ProjectSMTPSettingsAccess
        /// alone decides which rows come back. The projectID field keeps whatever value it already
        /// had.
        /// </summary>
        public DataSet LoadSMTPSetting()
        {
            projectID = projectID;

            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a = new ProjectSMTPSettingsAccess();
            ((ProjectSMTPSettingsAccess)a).SelectRecord(db);
            accessCollecion.Add(a);
            DataSet ds = accessCollecion.ExecuteDataSet();
            return ds;
        }


        /// <summary>
        /// Returns false without touching the database if the ProjectSMTPSettings table is absent.
        /// Otherwise it queues one statement per added, modified or deleted row and returns false
        /// if the execution throws.
        /// </summary>
        public bool SaveSMTPSetting(DataSet ds)
        {
            // The collection collects one statement per changed row and is only executed after
            // every row has been visited.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            // A missing table ends the save with false before any statement is queued or any
            // connection work is done.
            if (ds.Tables.Contains("ProjectSMTPSettings"))
                SaveProjectSMTPSettingsTable(accessCollecion, db, ds.Tables["ProjectSMTPSettings"]);
            else
                return false;


            // A table whose rows are all unchanged queues nothing, yet the collection is still
            // executed here. The result then depends only on how ExecuteNonQuery treats an empty
            // collection.
            try
            {
                // All queued statements for this save run in this single call. Exceptions are
                // swallowed and reported only as false.
                accessCollecion.ExecuteNonQuery();
                // True means only that the call returned without throwing. It does not count or
                // confirm the rows affected.
                return true;
            }
            catch
            {
                return false;
            }


        }

        #endregion

        #region POP3 Setting
        /// <summary>
        /// Mirrors LoadSMTPSetting(int) for POP3 settings, including setting projectID for any
        /// later rule load on this instance.
        /// </summary>
        public DataSet LoadPOP3Setting(int projectID)
        {
            this.projectID = projectID;

            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a = new ProjectPOP3SettingsAccess();
            ((ProjectPOP3SettingsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);
            DataSet ds = accessCollecion.ExecuteDataSet();
            return ds;
        }

        /// <summary>
        /// Same contract as SaveSMTPSetting, for the ProjectPOP3Settings table.
        /// </summary>
        public bool SavePOP3Setting(DataSet ds)
        {
            // A new collection per save, so nothing from an earlier SMTP or POP3 save on this
            // instance is carried over.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            // Only the ProjectPOP3Settings table is read from the DataSet; any other tables it
            // carries are ignored.
            if (ds.Tables.Contains("ProjectPOP3Settings"))
                SaveProjectPOP3SettingsTable(accessCollecion, db, ds.Tables["ProjectPOP3Settings"]);
            else
                return false;


            try
            {
                // One call covers every row queued above. Any exception becomes false, and no
                // detail of it reaches the caller.
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        
        #endregion

        #region Notification
        /// <summary>
        /// This runs in two rounds on one collection. The first round reads only the ValidUser
        /// admin flag. The collection is then cleared, so those results do not end up in the
        /// returned DataSet.
        /// </summary>
        public DataSet LoadNotification(int projectID)
        {
            this.projectID = projectID;
            // The same collection is used for both rounds, which is why it has to be cleared
            // between them.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a;

            DataSet be = null;
            // Defaults to 0, so first-name-first ordering is used for type 3 rows when the flag
            // row is missing or null.
            int admin = 0;
            // CheckProjectSettingList is queued alone, so the flag can be read before the main
            // selects are built.
            a = new UserFieldAccess();
            ((UserFieldAccess)a).CheckProjectSettingList(db, projectID);
            accessCollecion.Add(a);
            be = accessCollecion.ExecuteDataSet();
            // The flag is the first column of the first ValidUser row. A DBNull value, or no rows
            // at all, leaves admin at 0.
            if (be.Tables.Contains("ValidUser") && be.Tables["ValidUser"].Rows.Count > 0)
            {
                // Only row 0, column 0 is read. Any further rows or columns in this table are
                // ignored.
                object o = be.Tables["ValidUser"].Rows[0][0];
                // The unboxing cast needs a boxed int. A flag stored as any other type, such as a
                // boolean or a long, throws InvalidCastException and the whole load fails.
                admin = Convert.IsDBNull(o) ? 0 : (int)o;

            }
            // The flag DataSet is not needed once its value has been copied into admin.
            be.Dispose();
            // Clearing removes the flag query, so the next ExecuteDataSet returns only the tables
            // queued after this point.
            accessCollecion.Clear();

            // From here on, every select targets the same project and all of them run in the
            // single ExecuteDataSet below, so their tables arrive together in one DataSet.
            a = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            // Notification actions, triggers and trigger transitions come back as separate tables.
            // SaveNotification later expects them under their own table names.
            a = new EmailNotificationActionsAccess();
            ((EmailNotificationActionsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new EmailNotificationTriggerAccess();
            ((EmailNotificationTriggerAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new EmailNotificationTriggerTransitionsAccess();
            ((EmailNotificationTriggerTransitionsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            // Workflow, state type and transition type tables are loaded alongside the rules and
            // are not written back by SaveNotification.
            a = new WorkflowAccess();
            ((WorkflowAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new WorkflowStateTypesAccess();
            ((WorkflowStateTypesAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            a = new WorkflowTransitionTypesAccess();
            ((WorkflowTransitionTypesAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new TaskAccess();
            ((TaskAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            a = new ProjectAccess();
            ((ProjectAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new TaskAccess();
            ((TaskAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);



            // Adds the rule, format, condition, recipient, field and group-user selects for
            // this.projectID, set above.
            LoadRules(accessCollecion, db);


            // This DataSet holds the tables from every select queued after Clear, including those
            // added by LoadRules, and none from the flag round.
            DataSet ds = accessCollecion.ExecuteDataSet();

            // Row names are rewritten for display. Type 1 gets a "*" prefix and type 2 gets a "#"
            // prefix. Type 3 is shown as "lName fName" when admin is 1, otherwise as "fName
            // lName". Other types are left unchanged.
            if (ds != null && ds.Tables.Contains("ValidUser"))
            {

                // Reused across iterations. Each pass assigns the current row before reading it.
                DataRow dr=null;
                // The loop starts at index 1, so the row at index 0 is never rewritten.
                for (int i = 1; i < ds.Tables["ValidUser"].Rows.Count; i++)
                {

                    // Rows are only rewritten, never added or removed, so the count checked by the
                    // loop stays fixed during the pass.
                    dr = ds.Tables["ValidUser"].Rows[i];
                    // TypeID goes through int.Parse on its string form. A null or non-numeric
                    // value throws a FormatException here.
                    switch (int.Parse(dr["TypeID"].ToString()))
                    {
                        // Example: TypeID 1 with UserName "Admins" becomes "*Admins", and TypeID 2
                        // with "Sales" becomes "#Sales".
                        case 1:
                            dr["UserName"] = "*" + dr["UserName"].ToString();
                            break;
                        case 2:
                            dr["UserName"] = "#" + dr["UserName"].ToString();
                            break;
                        case 3:
                            // Example with fName "Jo" and lName "Lee": admin 1 gives "Lee Jo", and
                            // any other admin value gives "Jo Lee".
                            if (admin == 1)
                            {
                                dr["UserName"] = dr["lName"].ToString() + " " + dr["fName"].ToString();
                            }
                            else
                            {
                                dr["UserName"] = dr["fName"].ToString() + " " + dr["lName"].ToString();

                            }
                            break;

                    }
                    // AcceptChanges marks the rewritten display names as unchanged, so a later
                    // save of this DataSet does not treat them as edits.
                    dr.AcceptChanges();
                }
            }


            // The DataSet is returned even when ValidUser is absent; in that case no names are
            // rewritten.
            return ds;
        }


        /// <summary>
        /// Reads only the notification triggers of the given project. It does not set
        /// this.projectID.
        /// </summary>
        public DataSet loadNotificationTrigger(int projectID)
        {
            // A single select on its own collection, so the result holds only trigger tables.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a;
            a = new EmailNotificationTriggerAccess();
            ((EmailNotificationTriggerAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);
            // No display rewriting is done here, so the triggers come back exactly as selected.
            DataSet ds = accessCollecion.ExecuteDataSet();
            return ds;
        }

        #endregion

        #region Escalation

        /// <summary>
        /// Same two-round pattern and name formatting as LoadNotification, with escalation actions
        /// in place of notification actions and transitions.
        /// </summary>
        public DataSet LoadEscalations(int projectID)
        {
            // Setting the field here is what makes LoadRules below read rules for this project.
            this.projectID = projectID;
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a;

            DataSet be = null;
            int admin = 0;
            // The flag comes from the same CheckProjectSettingList query as in LoadNotification,
            // and it is read the same way, so the same cast rules apply.
            a = new UserFieldAccess();
            ((UserFieldAccess)a).CheckProjectSettingList(db, projectID);
            accessCollecion.Add(a);
            be = accessCollecion.ExecuteDataSet();
            if (be.Tables.Contains("ValidUser") && be.Tables["ValidUser"].Rows.Count > 0)
            {
                object o = be.Tables["ValidUser"].Rows[0][0];
                admin = Convert.IsDBNull(o) ? 0 : (int)o;

            }
            be.Dispose();
            // Clearing keeps the flag table out of the DataSet returned to the caller.
            accessCollecion.Clear();

            a = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            // Escalation actions take the place of notification actions. Trigger transitions,
            // workflow, transition type, task and project tables are not loaded here.
            a = new EmailEscalationActionsAccess();
            ((EmailEscalationActionsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new EmailNotificationTriggerAccess();
            ((EmailNotificationTriggerAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            // Only workflow state types are loaded from the workflow tables for escalations.
            a = new WorkflowStateTypesAccess();
            ((WorkflowStateTypesAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            // Uses LoadRules, not LoadRulesForMail, so conditions are selected with SelectRecord
            // exactly as they are for notifications.
            LoadRules(accessCollecion, db);
            DataSet ds = accessCollecion.ExecuteDataSet();
            if (ds != null && ds.Tables.Contains("ValidUser"))
            {

                DataRow dr = null;
                for (int i = 1; i < ds.Tables["ValidUser"].Rows.Count; i++)
                {

                    dr = ds.Tables["ValidUser"].Rows[i];
                    // A TypeID outside 1 to 3 matches no case and keeps its name, but
                    // AcceptChanges is still called on the row.
                    switch (int.Parse(dr["TypeID"].ToString()))
                    {
                        case 1:
                            dr["UserName"] = "*" + dr["UserName"].ToString();
                            break;
                        case 2:
                            dr["UserName"] = "#" + dr["UserName"].ToString();
                            break;
                        case 3:
                            if (admin == 1)
                            {
                                dr["UserName"] = dr["lName"].ToString() + " " + dr["fName"].ToString();
                            }
                            else
                            {
                                dr["UserName"] = dr["fName"].ToString() + " " + dr["lName"].ToString();

                            }
                            break;

                    }
                    dr.AcceptChanges();
                }
            }

            // Returned as is when ds lacks ValidUser, with no names rewritten.
            return ds;

        }
        #endregion

        #region Summary

        /// <summary>
        /// Same two-round pattern as LoadNotification, with summary report tables and rules loaded
        /// through LoadRulesForMail.
        /// </summary>
        public DataSet LoadSummaryReport(int projectID)
        {
            // LoadRulesForMail, called below, reads this field, so it must be set before that
            // call.
            this.projectID = projectID;
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a;

            DataSet be = null;
            int admin = 0;
            a = new UserFieldAccess();
            ((UserFieldAccess)a).CheckProjectSettingList(db, projectID);
            accessCollecion.Add(a);
            be = accessCollecion.ExecuteDataSet();
            if (be.Tables.Contains("ValidUser") && be.Tables["ValidUser"].Rows.Count > 0)
            {
                object o = be.Tables["ValidUser"].Rows[0][0];
                admin = Convert.IsDBNull(o) ? 0 : (int)o;

            }
            be.Dispose();
            accessCollecion.Clear();

            a = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            // Summary reports load their own actions, list, parameter and trigger tables in place
            // of the notification and escalation tables.
            a = new EmailSummaryReportActionsAccess();
            ((EmailSummaryReportActionsAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new EmailSummaryReportListAccess();
            ((EmailSummaryReportListAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);



            a = new EmailSummaryReportParameterAccess();
            ((EmailSummaryReportParameterAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new EmailSummaryReportTriggerAccess();
            ((EmailSummaryReportTriggerAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);


            // Task and task colour tables are loaded together, so colours can be shown against the
            // project's tasks in one DataSet.
            a = new TaskAccess();
            ((TaskAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            // Colour rows come back under SummaryReportMailTaskColour, the name that
            // SaveEmailSummaryReport looks for on save.
            a = new SummaryReportMailTaskColourAccess();
            ((SummaryReportMailTaskColourAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);

            a = new ProjectAccess();
            ((ProjectAccess)a).SelectRecord(db, projectID);
            accessCollecion.Add(a);



            // Queued after all summary selects, so the rule tables follow them in execution order.
            LoadRulesForMail(accessCollecion, db);


            // Tables from the summary selects and the mail rule selects come back together in this
            // one DataSet.
            DataSet ds = accessCollecion.ExecuteDataSet();

            if (ds != null && ds.Tables.Contains("ValidUser"))
            {

                DataRow dr = null;
                for (int i = 1; i < ds.Tables["ValidUser"].Rows.Count; i++)
                {

                    dr = ds.Tables["ValidUser"].Rows[i];
                    switch (int.Parse(dr["TypeID"].ToString()))
                    {
                        case 1:
                            dr["UserName"] = "*" + dr["UserName"].ToString();
                            break;
                        case 2:
                            dr["UserName"] = "#" + dr["UserName"].ToString();
                            break;
                        case 3:
                            if (admin == 1)
                            {
                                dr["UserName"] = dr["lName"].ToString() + " " + dr["fName"].ToString();
                            }
                            else
                            {
                                dr["UserName"] = dr["fName"].ToString() + " " + dr["lName"].ToString();

                            }
                            break;

                    }
                    dr.AcceptChanges();
                }
            }


            return ds;

        }

        #endregion

        #region Rules

        /// <summary>
        /// Queues the rule-related selects for the current projectID onto the caller's collection.
        /// They run when the caller executes that collection, not here. The local accessCollecion
        /// declared below is never used.
        /// </summary>
        private void LoadRules(BaseAccessCollection collection, Windows.Framework.DataAccess.DBAccess db)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            // Every select here reads the projectID field, so the rows come from whichever load
            // call last set it on this instance.
            BaseAccess a = new EmailRulesAccess();
            ((EmailRulesAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailFormatsAccess();
            ((EmailFormatsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionAccess();
            ((EmailRuleConditionAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionFieldsAccess();
            ((EmailRuleConditionFieldsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionLogicAccess();
            ((EmailRuleConditionLogicAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleRecipientAccess();
            ((EmailRuleRecipientAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleRecipientScopeAccess();
            ((EmailRuleRecipientScopeAccess)a).SelectRecord(db, projectID);
            collection.Add(a);


            // The one access in this list queued through SelectConditionRecord rather than
            // SelectRecord.
            a = new ValidFieldAccess();
            ((ValidFieldAccess)a).SelectConditionRecord(db, projectID);
            collection.Add(a);

            // UserFieldAccess is queued here with SelectRecord, in addition to the separate
            // CheckProjectSettingList query the callers run first.
            a = new UserFieldAccess();
            ((UserFieldAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new GUIFieldSelectItemsAccess();
            ((GUIFieldSelectItemsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new GUIFieldReferentItemsAccess();
            ((GUIFieldReferentItemsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);


            // Nothing queued here depends on an earlier result, since none of these selects has
            // run yet; the order of Add calls only fixes the order of execution.
            a = new GroupUsersAccess();
            ((GroupUsersAccess)a).SelectRecord(db, projectID);
            collection.Add(a);
        }

        /// <summary>
        /// Same as LoadRules, except conditions are selected with SelectRecord4Summary for summary
        /// report mails.
        /// </summary>
        private void LoadRulesForMail(BaseAccessCollection collection, Windows.Framework.DataAccess.DBAccess db)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            // Reads the projectID field, which LoadSummaryReport sets before calling.
            BaseAccess a = new EmailRulesAccess();
            ((EmailRulesAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailFormatsAccess();
            ((EmailFormatsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionAccess();
            ((EmailRuleConditionAccess)a).SelectRecord4Summary(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionFieldsAccess();
            ((EmailRuleConditionFieldsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleConditionLogicAccess();
            ((EmailRuleConditionLogicAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleRecipientAccess();
            ((EmailRuleRecipientAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new EmailRuleRecipientScopeAccess();
            ((EmailRuleRecipientScopeAccess)a).SelectRecord(db, projectID);
            collection.Add(a);


            a = new ValidFieldAccess();
            ((ValidFieldAccess)a).SelectConditionRecord(db, projectID);
            collection.Add(a);

            a = new UserFieldAccess();
            ((UserFieldAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new GUIFieldSelectItemsAccess();
            ((GUIFieldSelectItemsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);

            a = new GUIFieldReferentItemsAccess();
            ((GUIFieldReferentItemsAccess)a).SelectRecord(db, projectID);
            collection.Add(a);


            a = new GroupUsersAccess();
            ((GroupUsersAccess)a).SelectRecord(db, projectID);
            collection.Add(a);
        }

        #endregion

        #region Save Data

        /// <summary>
        /// Each required table missing makes it return false before anything is executed. The
        /// setting list is queued through ProjectLogic on the same collection, so it runs in the
        /// same ExecuteNonQuery as the mail tables.
        /// </summary>
        public bool SaveNotification(DataSet ds)
        {
            // Every step below queues onto this one collection. IDs are generated and rows
            // rewritten while queuing, before anything runs.
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            if (ds.Tables.Contains("ProjectSettingList"))
            {
                ProjectLogic logic = new ProjectLogic();
                logic.SaveProjectSettingListTable(accessCollecion, db, ds.Tables["ProjectSettingList"]);
            }
            else
                return false;


            // Triggers are queued first so that htTriggerID is filled before the transitions and
            // rules that point at new triggers. Example: a client TriggerID of -3 becomes, say,
            // 710, and a transition and a rule carrying -3 are both rewritten to 710.
            if (ds.Tables.Contains("EmailNotificationTrigger"))
                SaveEmailNotificationTriggerTable(accessCollecion, db, ds.Tables["EmailNotificationTrigger"]);
            else
                return false;

            // Returning false at any step leaves the rows already visited rewritten with new IDs
            // and the maps holding them, even though nothing is executed.
            if (ds.Tables.Contains("EmailNotificationTriggerTransitions"))
                SaveEmailNotificationTriggerTransitionsTable(accessCollecion, db, ds.Tables["EmailNotificationTriggerTransitions"]);
            else
                return false;

            // SaveEmailRules fills htRuleID and htEmailFormatID. The notification actions queued
            // next look up both maps.
            if (SaveEmailRules(accessCollecion, db, ds) == false)
                return false;

            // Actions come last among the mail tables, after every key they reference has been
            // assigned.
            if (ds.Tables.Contains("EmailNotificationActions"))
                SaveEmailNotificationActionsTable(accessCollecion, db, ds.Tables["EmailNotificationActions"]);
            else
                return false;


            try
            {
                // If execution throws, the DataSet rows keep their generated IDs and the maps keep
                // their entries; only the return value reports the failure.
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// As in SaveNotification, the rules are queued before the actions, so that new actions
        /// can take the new RuleID.
        /// </summary>
        public bool SaveEscalation(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();

            // No trigger or transition table is saved here. When rules are remapped, htTriggerID
            // therefore holds only entries left by earlier saves on this instance.
            if (ds.Tables.Contains("ProjectSettingList"))
            {
                ProjectLogic logic = new ProjectLogic();
                logic.SaveProjectSettingListTable(accessCollecion, db, ds.Tables["ProjectSettingList"]);
            }
            else
                return false;

            // A missing rule table makes the whole escalation save return false, exactly as for
            // notifications.
            if (SaveEmailRules(accessCollecion, db, ds) == false)
                return false;

            // Escalation actions remap only RuleID. Unlike notification actions, they have no
            // EmailFormatID lookup.
            if (ds.Tables.Contains("EmailEscalationActions"))
                SaveEmailEscalationActionsTable(accessCollecion, db, ds.Tables["EmailEscalationActions"]);
            else
                return false;


            try
            {
                // The setting list, rules and escalation actions all run in this one call.
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// The summary report tables are optional: SaveEmailSummaryReport skips absent ones and
        /// always returns true.
        /// </summary>
        public bool SaveSummaryReport(DataSet ds)
        {
            BaseAccessCollection accessCollecion = new BaseAccessCollection();
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            // Summary saves also require the setting list table, though every summary report table
            // is optional.
            if (ds.Tables.Contains("ProjectSettingList"))
            {
                ProjectLogic logic = new ProjectLogic();
                logic.SaveProjectSettingListTable(accessCollecion, db, ds.Tables["ProjectSettingList"]);
            }
            else
                return false;

            // The full rule set is required here as well, so a summary DataSet without all seven
            // rule tables is rejected.
            if (SaveEmailRules(accessCollecion, db, ds) == false)
                return false;


            // The summary tables are queued after the rules, but none of them reads the ID maps,
            // so their position does not affect remapping.
            if (SaveEmailSummaryReport(accessCollecion, db, ds) == false)
                return false;


            try
            {
                accessCollecion.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Each present table queues its own added, modified and deleted rows. No IDs are generated
        /// or remapped for summary report rows.
        /// </summary>
        private bool SaveEmailSummaryReport(BaseAccessCollection collection,Windows.Framework.DataAccess.DBAccess db, DataSet ds)
        {
            // Absent tables are skipped. With none present, the save still executes the setting
            // list and rule statements.
            if (ds.Tables.Contains("EmailSummaryReportActions"))
                SaveEmailSummaryReportActions(collection, db, ds.Tables["EmailSummaryReportActions"]);


            if (ds.Tables.Contains("EmailSummaryReportList"))
                SaveEmailSummaryReportList(collection, db, ds.Tables["EmailSummaryReportList"]);

            if (ds.Tables.Contains("EmailSummaryReportTrigger"))
                SaveEmailSummaryReportTrigger(collection, db, ds.Tables["EmailSummaryReportTrigger"]);

            if (ds.Tables.Contains("SummaryReportMailTaskColour"))
                SaveSummaryReportMailTaskColour(collection, db, ds.Tables["SummaryReportMailTaskColour"]);

            return true;
        }
        /// <summary>
        /// Unchanged and detached rows match no case and queue nothing. Rows are written with the
        /// IDs they already carry.
        /// </summary>
        private void SaveSummaryReportMailTaskColour(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                // A new access object per row keeps one statement per collection entry, as in
                // every table saver in this class.
                SummaryReportMailTaskColourAccess emailSummaryReportActionsAccess = new SummaryReportMailTaskColourAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:

                        emailSummaryReportActionsAccess.AddRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Modified:
                        emailSummaryReportActionsAccess.UpdateRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Deleted:
                        emailSummaryReportActionsAccess.DeleteRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// Same pattern for summary report triggers. They are not added to htTriggerID, which holds
        /// only notification trigger IDs.
        /// </summary>
        private void SaveEmailSummaryReportTrigger(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailSummaryReportTriggerAccess emailSummaryReportActionsAccess = new EmailSummaryReportTriggerAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:

                        emailSummaryReportActionsAccess.AddRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Modified:
                        emailSummaryReportActionsAccess.UpdateRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Deleted:
                        emailSummaryReportActionsAccess.DeleteRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Actions for summary reports are written with the IDs they carry, unlike notification and
        /// escalation actions, which get generated ActionIDs.
        /// </summary>
        private void SaveEmailSummaryReportActions(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Deleted rows stay in dt.Rows until AcceptChanges, which is why this loop can see
            // them and queue their deletes.
            foreach (DataRow dr in dt.Rows)
            {
                EmailSummaryReportActionsAccess emailSummaryReportActionsAccess = new EmailSummaryReportActionsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:

                        emailSummaryReportActionsAccess.AddRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Modified:
                        emailSummaryReportActionsAccess.UpdateRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Deleted:
                        emailSummaryReportActionsAccess.DeleteRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Same pattern for the report list table. Its rows are not remapped against any of the ID
        /// maps.
        /// </summary>
        private void SaveEmailSummaryReportList(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailSummaryReportListAccess emailSummaryReportActionsAccess = new EmailSummaryReportListAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:

                        emailSummaryReportActionsAccess.AddRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Modified:
                        emailSummaryReportActionsAccess.UpdateRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                    case DataRowState.Deleted:
                        emailSummaryReportActionsAccess.DeleteRecord(db, dr);
                        collection.Add(emailSummaryReportActionsAccess);
                        break;
                }
            }
        }


        /// <summary>
        /// The order matters. EmailFormats and EmailRuleCondition are processed before EmailRules,
        /// so that htEmailFormatID and htConditionID hold the new IDs when rules and actions look
        /// them up. EmailRules is processed before EmailRuleRecipient, so that recipients can take
        /// the new RuleID. Any missing table makes the whole save return false before anything is
        /// executed.
        /// </summary>
        private bool SaveEmailRules(BaseAccessCollection collection, DBAccess db, DataSet ds)
        {
            // Formats come first so that htEmailFormatID is complete before the notification
            // actions, queued after this method returns, look it up.
            if (ds.Tables.Contains("EmailFormats"))
                SaveEmailFormatsTable(collection, db, ds.Tables["EmailFormats"]);
            else
                return false;

            // Conditions must come before the logic and field tables, which remap ConditionID
            // through htConditionID in their added rows.
            if (ds.Tables.Contains("EmailRuleCondition"))
                SaveEmailRuleConditionTable(collection, db, ds.Tables["EmailRuleCondition"]);
            else
                return false;


            // Logic rows carry a ConditionID that may be a client-side value for a condition added
            // just above.
            if (ds.Tables.Contains("EmailRuleConditionLogic"))
                SaveEmailRuleConditionLogicTable(collection, db, ds.Tables["EmailRuleConditionLogic"]);
            else
                return false;

            // Fields are queued after conditions for the same reason as the logic rows.
            if (ds.Tables.Contains("EmailRuleConditionFields"))
                SaveEmailRuleConditionFieldsTable(collection, db, ds.Tables["EmailRuleConditionFields"]);
            else
                return false;

            // Recipient scopes are written with the IDs they carry; no map is consulted for them.
            if (ds.Tables.Contains("EmailRuleRecipientScope"))
                SaveEmailRuleRecipientScopeTable(collection, db, ds.Tables["EmailRuleRecipientScope"]);
            else
                return false;

            if (ds.Tables.Contains("EmailRules"))
                SaveEmailRulesTable(collection, db, ds.Tables["EmailRules"]);
            else
                return false;


            if (ds.Tables.Contains("EmailRuleRecipient"))
                SaveEmailRuleRecipientTable(collection, db, ds.Tables["EmailRuleRecipient"]);
            else
                return false;


            return true;
        }

        /// <summary>
        /// Settings rows go through with no key rewriting; no generated IDs are involved for server
        /// settings.
        /// </summary>
        private void SaveProjectSMTPSettingsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProjectSMTPSettingsAccess projectAccess = new ProjectSMTPSettingsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        projectAccess.AddRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                    case DataRowState.Modified:
                        projectAccess.UpdateRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                    case DataRowState.Deleted:
                        projectAccess.DeleteRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Identical to the SMTP saver apart from the access type.
        /// </summary>
        private void SaveProjectPOP3SettingsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                ProjectPOP3SettingsAccess projectAccess = new ProjectPOP3SettingsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        projectAccess.AddRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                    case DataRowState.Modified:
                        projectAccess.UpdateRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                    case DataRowState.Deleted:
                        projectAccess.DeleteRecord(db, dr);
                        collection.Add(projectAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// For added rules, a new RuleID comes from IDGenerator and the incoming value is recorded
        /// in htRuleID. TriggerID and ConditionID are replaced only when the maps hold a new value
        /// for them; otherwise they are kept as sent.
        /// </summary>
        private void SaveEmailRulesTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // The lookups depend on the trigger and condition tables having been processed earlier
            // in the same instance, since rules only read those maps.
            foreach (DataRow dr in dt.Rows)
            {
                EmailRulesAccess routingAccess = new EmailRulesAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // Example: a client row with RuleID -1 gets, say, 500. htRuleID[-1] = 500,
                        // and recipients that refer to -1 are later rewritten to 500.
                        int ruleID = IDGenerator.GetID("EmailRules");
                        // The key is the boxed value from the row, and Hashtable compares keys
                        // with Equals, so a recipient's RuleID must have the same CLR type as the
                        // rule's. A boxed int -1 and a boxed long -1 are different keys.
                        htRuleID[dr["RuleID"]] = ruleID;
                        dr["RuleID"] = ruleID;

                        // An unmapped TriggerID, such as one for a trigger already stored, is
                        // written as sent.
                        if (htTriggerID.Contains(dr["TriggerID"]))
                            dr["TriggerID"] = htTriggerID[dr["TriggerID"]];
                        if (htConditionID.Contains(dr["ConditionID"]))
                            dr["ConditionID"] = htConditionID[dr["ConditionID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                    // Modified rules are remapped too, so a rule edited to point at a trigger or
                    // condition added in the same save receives the new ID.
                    case DataRowState.Modified:
                        if (htTriggerID.Contains(dr["TriggerID"]))
                            dr["TriggerID"] = htTriggerID[dr["TriggerID"]];
                        if (htConditionID.Contains(dr["ConditionID"]))
                            dr["ConditionID"] = htConditionID[dr["ConditionID"]];

                        // The update is queued before the send history delete, so both statements
                        // run in that order within the same execution.
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);

                        // A modified or deleted rule also queues a removal of its send history,
                        // through a separate access object so that each statement stays its own
                        // entry in the collection.
                        routingAccess = new EmailRulesAccess();
                        routingAccess.DeleteSendHistoryRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);

                        routingAccess = new EmailRulesAccess();
                        routingAccess.DeleteSendHistoryRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                }
            }
        }
        /// <summary>
        /// Added formats get a new EmailFormatID, recorded in htEmailFormatID for the notification
        /// actions that reference them.
        /// </summary>
        private void SaveEmailFormatsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Rows are visited in table order; added formats get their new ID before anything
            // later in the save reads htEmailFormatID.
            foreach (DataRow dr in dt.Rows)
            {
                EmailFormatsAccess routingAccess = new EmailFormatsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // The ID is requested now, at queue time, not when the insert runs.
                        int formatID = IDGenerator.GetID("EmailFormats");
                        htEmailFormatID[dr["EmailFormatID"]] = formatID;
                        dr["EmailFormatID"] = formatID;

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    // Modified formats keep their EmailFormatID, so no entry is added to the map
                    // for them.
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Added conditions get a new ConditionID. It is recorded in htConditionID so that
        /// condition fields, condition logic and rules can be remapped.
        /// </summary>
        private void SaveEmailRuleConditionTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Must run before the logic, fields and rules tables in the same save for their
            // ConditionID lookups to find new IDs.
            foreach (DataRow dr in dt.Rows)
            {
                EmailRuleConditionAccess routingAccess = new EmailRuleConditionAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // Example: a condition sent with ConditionID -2 gets, say, 88. Its fields,
                        // its logic rows and the rule that carries -2 are then written with 88,
                        // provided they are processed after this table.
                        int conditionID = IDGenerator.GetID("EmailRuleCondition");
                        htConditionID[dr["ConditionID"]] = conditionID;
                        dr["ConditionID"] = conditionID;

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    // Modified conditions keep their ConditionID and are not entered in the map.
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// Only added rows are remapped. Modified rows are expected to already carry database IDs.
        /// </summary>
        private void SaveEmailRuleConditionFieldsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailRuleConditionFieldsAccess routingAccess = new EmailRuleConditionFieldsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:

                        if (htConditionID.Contains(dr["ConditionID"]))
                            dr["ConditionID"] = htConditionID[dr["ConditionID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// As with condition fields, only added rows get ConditionID remapped. A modified row
        /// pointing at a newly added condition keeps the ID it was sent with.
        /// </summary>
        private void SaveEmailRuleConditionLogicTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailRuleConditionLogicAccess routingAccess = new EmailRuleConditionLogicAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // Contains compares with Equals on the boxed value, so the row's
                        // ConditionID must have the same type as the key stored by the condition
                        // saver.
                        if (htConditionID.Contains(dr["ConditionID"]))
                            dr["ConditionID"] = htConditionID[dr["ConditionID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// Recipients get no generated ID of their own; only their RuleID may change.
        /// </summary>
        private void SaveEmailRuleRecipientTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailRuleRecipientAccess routingAccess = new EmailRuleRecipientAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // The Hashtable indexer returns null for an unknown key, so recipients
                        // whose rule was not added in this save keep their RuleID.
                        if (htRuleID[dr["RuleID"]] != null)
                            dr["RuleID"] = htRuleID[dr["RuleID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                    // Modified recipients are written as sent, with no RuleID lookup.
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// All three row states pass straight through with no key rewriting.
        /// </summary>
        private void SaveEmailRuleRecipientScopeTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            foreach (DataRow dr in dt.Rows)
            {
                EmailRuleRecipientScopeAccess routingAccess = new EmailRuleRecipientScopeAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// Added actions get a new ActionID. RuleID and EmailFormatID are remapped whenever the
        /// maps already hold them, for both added and modified rows.
        /// </summary>
        private void SaveEmailNotificationActionsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Must run after SaveEmailRules in the same instance so that both htRuleID and
            // htEmailFormatID are filled.
            foreach (DataRow dr in dt.Rows)
            {
                EmailNotificationActionsAccess routingAccess = new EmailNotificationActionsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // ActionID is generated and recorded before RuleID and EmailFormatID are
                        // looked up, so all three keys are final when AddRecord reads the row.
                        int actionID = IDGenerator.GetID("EmailNotificationActions");
                        htActionID[dr["ActionID"]] = actionID;
                        dr["ActionID"] = actionID;

                        if (htRuleID.Contains(dr["RuleID"]))
                            dr["RuleID"] = htRuleID[dr["RuleID"]];

                        if (htEmailFormatID.Contains(dr["EmailFormatID"]))
                            dr["EmailFormatID"] = htEmailFormatID[dr["EmailFormatID"]];



                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    // Example: an existing action moved onto a rule added in this save carries the
                    // rule's client ID, say -1, and is updated with the generated one, say 500.
                    case DataRowState.Modified:
                        if (htRuleID.Contains(dr["RuleID"]))
                            dr["RuleID"] = htRuleID[dr["RuleID"]];

                        if (htEmailFormatID.Contains(dr["EmailFormatID"]))
                            dr["EmailFormatID"] = htEmailFormatID[dr["EmailFormatID"]];


                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }

        }
        /// <summary>
        /// Added triggers get a new TriggerID, recorded in htTriggerID for the rules and trigger
        /// transitions that point to them.
        /// </summary>
        private void SaveEmailNotificationTriggerTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Runs before SaveEmailRules in SaveNotification, which is what lets new rules take
            // new TriggerIDs.
            foreach (DataRow dr in dt.Rows)
            {
                EmailNotificationTriggerAccess routingAccess = new EmailNotificationTriggerAccess();
                switch (dr.RowState)
                {
                    // Example: two new triggers sent as -1 and -2 get consecutive generator values
                    // only if IDGenerator hands them out that way; each is recorded under its own
                    // client key.
                    case DataRowState.Added:
                        int triggerID = IDGenerator.GetID("EmailNotificationTrigger");
                        htTriggerID[dr["TriggerID"]] = triggerID;
                        dr["TriggerID"] = triggerID;


                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    // Modified triggers keep their TriggerID and add nothing to htTriggerID.
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Added escalation actions get a new ActionID, recorded in htActionID, and take the new
        /// RuleID of a rule added in the same save.
        /// </summary>
        private void SaveEmailEscalationActionsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Must run after SaveEmailRules in the same instance for RuleID remapping to find
            // rules added in this save.
            foreach (DataRow dr in dt.Rows)
            {
                EmailEscalationActionsAccess routingAccess = new EmailEscalationActionsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // This generated key is the one SaveEmailEscalationActionTable later looks
                        // up in htActionID.
                        int actionID = IDGenerator.GetID("EmailEscalationActions");
                        htActionID[dr["ActionID"]] = actionID;
                        dr["ActionID"] = actionID;

                        if (htRuleID.Contains(dr["RuleID"]))
                            dr["RuleID"] = htRuleID[dr["RuleID"]];


                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    // Modified escalation actions keep RuleID as sent, whereas notification
                    // actions are remapped in both states.
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        /// <summary>
        /// Only added and deleted rows are handled here; modified rows queue nothing.
        /// </summary>
        private void SaveEmailNotificationTriggerTransitionsTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // Must run after the trigger table in the same save so that htTriggerID holds the new
            // trigger IDs.
            foreach (DataRow dr in dt.Rows)
            {
                EmailNotificationTriggerTransitionsAccess routingAccess = new EmailNotificationTriggerTransitionsAccess();
                switch (dr.RowState)
                {
                    // Transitions take no ID of their own; only their TriggerID is remapped to a
                    // trigger added earlier in the same save.
                    case DataRowState.Added:
                        if (htTriggerID.Contains(dr["TriggerID"]))
                            dr["TriggerID"] = htTriggerID[dr["TriggerID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up ActionID in htActionID rather than generating one. The map must therefore
        /// already be filled by SaveEmailEscalationActionsTable in the same instance.
        /// </summary>
        private void SaveEmailEscalationActionTable(BaseAccessCollection collection, DBAccess db, DataTable dt)
        {
            // No ID is generated here; keys come only from htActionID.
            foreach (DataRow dr in dt.Rows)
            {
                EmailEscalationActionsAccess routingAccess = new EmailEscalationActionsAccess();
                switch (dr.RowState)
                {
                    case DataRowState.Added:
                        // When ActionID is not in the map, the row is inserted with the ID it
                        // arrived with.
                        if (htActionID.Contains(dr["ActionID"]))
                            dr["ActionID"] = htActionID[dr["ActionID"]];

                        routingAccess.AddRecord(db, dr);
                        collection.Add(routingAccess);

                        break;
                    case DataRowState.Modified:
                        routingAccess.UpdateRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                    case DataRowState.Deleted:
                        routingAccess.DeleteRecord(db, dr);
                        collection.Add(routingAccess);
                        break;
                }
            }
        }
        #endregion

        #region Copy Project
        /// <summary>
        /// Queues a copy of the template's SMTP settings into the shared list, unless an access of
        /// the same type is already in the list.
        /// </summary>
        public void CopySMTPServerSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            // CopyRecord only prepares the copy for the two project IDs. Nothing runs until the
            // caller executes the list.
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess a = new ProjectSMTPSettingsAccess();
            ((ProjectSMTPSettingsAccess)a).CopyRecord(db, templateProjectID, newProjectID);

            // Calling this twice on one list, for example for two new projects, queues only the
            // first copy.
            if (!check(accessCollecion, a))
                accessCollecion.Add(a);
        }

        /// <summary>
        /// Same as CopySMTPServerSettings, for POP3 settings.
        /// </summary>
        public void CopyPOP3ServerSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            DBAccess db = DBAccess.CreateInstance();
            BaseAccess a = new ProjectPOP3SettingsAccess();
            ((ProjectPOP3SettingsAccess)a).CopyRecord(db, templateProjectID, newProjectID);

            if (!check(accessCollecion, a))
                accessCollecion.Add(a);
        }

        /// <summary>
        /// Copies setting list, notification and workflow records from the template project. The
        /// shared records are then copied through NotificationAndEscalations. When escalations are
        /// also copied, the type check keeps only the first queued copy of each overlapping table.
        /// </summary>
        public void CopyIssueNotificationsSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            // Each block builds the access before asking check, so a copy that is dropped is still
            // constructed. If escalations were queued first on this list, only the notification
            // actions, trigger transitions, workflow and transition type copies are added here.
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            // Notification actions are copied by table, with no ID maps; any key translation is
            // left to CopyRecord.
            a = new EmailNotificationActionsAccess();
            ((EmailNotificationActionsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailNotificationTriggerAccess();
            ((EmailNotificationTriggerAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailNotificationTriggerTransitionsAccess();
            ((EmailNotificationTriggerTransitionsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new WorkflowAccess();
            ((WorkflowAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new WorkflowStateTypesAccess();
            ((WorkflowStateTypesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new WorkflowTransitionTypesAccess();
            ((WorkflowTransitionTypesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            // Called last, so the notification-specific types above are already in the list when
            // the shared rule and GUI types are checked.
            NotificationAndEscalations(accessCollecion, templateProjectID, newProjectID);




        }

        /// <summary>
        /// Deduplicates by runtime type only. Once any access of a given type is in the list, a
        /// later one of that type is dropped, even if it was built for other project IDs.
        /// </summary>
        private bool check(List<BaseAccess> accessCollection, BaseAccess access)
        {
            // A linear scan over the list, so queuing n accesses costs O(n²) comparisons in total.
            foreach (BaseAccess a in accessCollection)
            {
                // GetType is the exact runtime type, so a subclass and its base class count as
                // different and both are kept.
                if (a.GetType() == access.GetType())
                {
                    return true;
                }

            }
            return false;

        }

        /// <summary>
        /// Copies rules, formats, conditions, recipients, GUI fields, groups, roles and
        /// memberships. Both notification and escalation copies call this, and check stops the
        /// second call from queuing the same tables twice.
        /// </summary>
        private void NotificationAndEscalations(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            // Every access is tested against the whole list, including entries the caller queued
            // before calling into this class.
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();
            BaseAccess a = new EmailRulesAccess();
            ((EmailRulesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailFormatsAccess();
            ((EmailFormatsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailRuleConditionAccess();
            ((EmailRuleConditionAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailRuleConditionFieldsAccess();
            ((EmailRuleConditionFieldsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailRuleConditionLogicAccess();
            ((EmailRuleConditionLogicAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailRuleRecipientAccess();
            ((EmailRuleRecipientAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailRuleRecipientScopeAccess();
            ((EmailRuleRecipientScopeAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);


            // GUI pages, controls and fields are copied together with the rules, so both
            // notification and escalation copies bring the form layout with them.
            a = new GUIPagesAccess();
            ((GUIPagesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new GUIPageControlAccess();
            ((GUIPageControlAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new GUIFieldsAccess();
            ((GUIFieldsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            
            a = new ZentaTixGroupsAcess();
            ((ZentaTixGroupsAcess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new ZentaTixRolesAccess();
            ((ZentaTixRolesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);


            // Project members are copied here, not in a separate method, so any notification or
            // escalation copy also carries the membership.
            a = new ProjectMembersAccess();
            ((ProjectMembersAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new GUIFieldSelectItemsAccess();
            ((GUIFieldSelectItemsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new GUIFieldReferentItemsAccess();
            ((GUIFieldReferentItemsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);


            a = new GroupMembersAccess();
            ((GroupMembersAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);
        }

        /// <summary>
        /// The accesses queued here that share a type with ones from CopyIssueNotificationsSettings
        /// are dropped when both run on one list.
        /// </summary>
        public void CopyIssueEscalationsSettings(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {

            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();

            // Example: after CopyIssueNotificationsSettings has run on the same list, only
            // CustomReportAccess and EmailEscalationActionsAccess are added here. The setting
            // list, trigger, state type and all shared rule accesses are already present and are
            // dropped.
            BaseAccess a = new CustomReportAccess();
            ((CustomReportAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new ProjectSettingListAccess();
            ((ProjectSettingListAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            // Escalation actions are the one escalation-specific table besides custom reports;
            // notification copies never add this type.
            a = new EmailEscalationActionsAccess();
            ((EmailEscalationActionsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailNotificationTriggerAccess();
            ((EmailNotificationTriggerAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);



            a = new WorkflowStateTypesAccess();
            ((WorkflowStateTypesAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            // Called last, as in the notification copy, so a prior notification copy makes this
            // call add nothing.
            NotificationAndEscalations(accessCollecion, templateProjectID, newProjectID);


        }

        /// <summary>
        /// Summary report copies are also deduplicated by type against the shared list.
        /// </summary>
        public void CopyEmailSummary(List<BaseAccess> accessCollecion, int templateProjectID, int newProjectID)
        {
            Windows.Framework.DataAccess.DBAccess db = Windows.Framework.DataAccess.DBAccess.CreateInstance();

            // None of these types is queued by the other copy methods in this class, so here the
            // check only guards against calling this method twice on one list.
            BaseAccess a = new EmailSummaryReportActionsAccess();
            ((EmailSummaryReportActionsAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailSummaryReportListAccess();
            ((EmailSummaryReportListAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailSummaryReportParameterAccess();
            ((EmailSummaryReportParameterAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

            a = new EmailSummaryReportTriggerAccess();
            ((EmailSummaryReportTriggerAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);


            // Escalation rule checking is copied with the summary settings, not with the
            // escalation settings.
            a = new EscalationRuleCheckingAccess();
            ((EscalationRuleCheckingAccess)a).CopyRecord(db, templateProjectID, newProjectID);
            if (check(accessCollecion, a) == false)
                accessCollecion.Add(a);

        }
        #endregion

        /// <summary>
        /// Maps from the IDs that rows carry on arrival to the IDs given by IDGenerator on insert.
        /// Child tables look up their parent keys here. These maps are instance fields, so they
        /// keep entries across Save calls made on the same EmailSettingLogic object.
        /// </summary>
        Hashtable htTriggerID = new Hashtable();
        Hashtable htConditionID = new Hashtable();
        Hashtable htEmailFormatID = new Hashtable();
        /// <summary>
        /// Filled by both action savers, so notification and escalation action IDs share one map on
        /// a shared instance.
        /// </summary>
        Hashtable htActionID = new Hashtable();
        Hashtable htReportID = new Hashtable();
        Hashtable htRecipientID = new Hashtable();
        /// <summary>
        /// Filled only by SaveEmailRulesTable and read by the recipient and both action savers.
        /// </summary>
        Hashtable htRuleID = new Hashtable();
    }

}
