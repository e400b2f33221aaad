/*
 * Tests email settings through EmailSettingLogic's load and save pairs, plus two issue-level
 * access classes run through a BaseAccessCollection. New rows carry ID -1, and rows added in the
 * same DataSet refer to each other by that value. After a save, a reload checks that the stored
 * IDs still line up: the rule reads back as 1 in the first test. The last two tests change a key
 * column of a loaded row and check that the stored row is updated in place rather than a second
 * row being added.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailService.Access;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting;
using ZentaTix.WebService.Framework.DataUtility;
using ZentaTix.Windows.Framework.DataAccess;

namespace AdminService.Tests
{
    public class EmailTests : Database
    {
        [Fact]
        public void SmtpSettingsAndANotificationRuleWithItsTriggerAreSaved()
        {
            EmailSettingLogic logic = new EmailSettingLogic();
            // The loaded DataSet has a ProjectSMTPSettings table; one row is added for project 3
            // with logon turned off.
            DataSet smtp = logic.LoadSMTPSetting(3);
            AddRow(smtp.Tables["ProjectSMTPSettings"], "ProjectID", 3, "SMTPMailServer", "mail.local", "SMTPLogonNeeded", 0);
            Assert.True(logic.SaveSMTPSetting(smtp));
            Assert.Equal("mail.local", logic.LoadSMTPSetting(3).Tables["ProjectSMTPSettings"].Rows[0]["SMTPMailServer"]);

            DataSet rules = logic.LoadNotification(3);
            // The trigger and the rule both use -1, which links the rule to the trigger added in
            // the same save. ConditionID 0 is given as a plain value.
            AddRow(rules.Tables["EmailNotificationTrigger"], "ProjectID", 3, "TriggerID", -1, "TriggerType", 1);
            AddRow(rules.Tables["EmailRules"], "ProjectID", 3, "RuleID", -1, "RuleTypeID", 1, "RuleOrderNo", 1, "RuleName", "On submit", "TriggerID", -1, "ConditionID", 0);
            Assert.True(logic.SaveNotification(rules));

            DataSet saved = logic.LoadNotification(3);
            DataRow rule = saved.Tables["EmailRules"].Rows[0];
            Assert.Equal("On submit", rule["RuleName"]);
            // After saving, the rule's -1 is replaced by a stored ID. On this database it is 1,
            // since it is the first rule.
            Assert.Equal(1, rule["RuleID"]);
            // The rule's TriggerID has to equal the stored trigger's ID, so the link survives the
            // change from -1.
            Assert.Equal(saved.Tables["EmailNotificationTrigger"].Rows[0]["TriggerID"], rule["TriggerID"]);
        }

        [Fact]
        public void ANewActionAndTransitionTakeTheIDsOfTheRuleFormatAndTriggerAddedWithThem()
        {
            EmailSettingLogic logic = new EmailSettingLogic();
            DataSet rules = logic.LoadNotification(3);
            // All five new rows share -1. Transitions point to the trigger, the rule points to the
            // trigger, and the action points to both the rule and the format.
            AddRow(rules.Tables["EmailNotificationTrigger"], "ProjectID", 3, "TriggerID", -1, "TriggerType", 1);
            AddRow(rules.Tables["EmailNotificationTriggerTransitions"], "ProjectID", 3, "TriggerID", -1, "WorkFlowID", 1, "TransitionID", 2);
            AddRow(rules.Tables["EmailRules"], "ProjectID", 3, "RuleID", -1, "RuleTypeID", 1, "RuleOrderNo", 1, "RuleName", "On submit", "TriggerID", -1, "ConditionID", 0);
            AddRow(rules.Tables["EmailFormats"], "ProjectID", 3, "EmailFormatID", -1, "EmailFormatName", "Plain", "EmailFormatType", 1);
            AddRow(rules.Tables["EmailNotificationActions"], "ProjectID", 3, "ActionID", -1, "RuleID", -1, "IfByEmail", 1, "EmailFormatID", -1);
            Assert.True(logic.SaveNotification(rules));

            // A new EmailSettingLogic reads the saved rows, so the checks see stored values rather
            // than the first object's DataSet.
            DataSet saved = new EmailSettingLogic().LoadNotification(3);
            DataRow action = saved.Tables["EmailNotificationActions"].Rows[0];
            Assert.Equal(saved.Tables["EmailRules"].Rows[0]["RuleID"], action["RuleID"]);
            Assert.Equal(saved.Tables["EmailFormats"].Rows[0]["EmailFormatID"], action["EmailFormatID"]);
            // The transition must carry the stored trigger's ID, not -1.
            Assert.Equal(saved.Tables["EmailNotificationTrigger"].Rows[0]["TriggerID"], saved.Tables["EmailNotificationTriggerTransitions"].Rows[0]["TriggerID"]);
        }

        [Fact]
        public void ANewEscalationActionTakesTheIDOfTheRuleAddedWithIt()
        {
            EmailSettingLogic logic = new EmailSettingLogic();
            // Escalation rules use RuleTypeID 2, where notification rules above use 1. TriggerID
            // is 0 and no trigger row is added.
            DataSet rules = logic.LoadEscalations(3);
            AddRow(rules.Tables["EmailRules"], "ProjectID", 3, "RuleID", -1, "RuleTypeID", 2, "RuleOrderNo", 1, "RuleName", "Overdue", "TriggerID", 0, "ConditionID", 0);
            AddRow(rules.Tables["EmailEscalationActions"], "ProjectID", 3, "ActionID", -1, "RuleID", -1, "StartAfterHours", 4);
            Assert.True(logic.SaveEscalation(rules));

            DataSet saved = new EmailSettingLogic().LoadEscalations(3);
            // The action's RuleID -1 must become the rule's stored ID.
            Assert.Equal(saved.Tables["EmailRules"].Rows[0]["RuleID"], saved.Tables["EmailEscalationActions"].Rows[0]["RuleID"]);
        }

        /// <summary>
        /// The update tests call UpdateRecord on an access object and then this, which puts that
        /// single object in a BaseAccessCollection and calls ExecuteNonQuery on it.
        /// </summary>
        private static void Run(BaseAccess access)
        {
            BaseAccessCollection collection = new BaseAccessCollection();
            collection.Add(access);
            collection.ExecuteNonQuery();
        }

        [Fact]
        public void ANotificationTriggerWhoseKeyChangedIsUpdated()
        {
            Execute("insert into IssueEmailNotificationTrigger(ProjectID,IssueID,NotificationTriggerID,TriggeredByPerson,ifDone) values(3,7,1,5,0)");
            // The row comes from the database, so it starts Unchanged. Changing
            // NotificationTriggerID from 1 to 2 makes it Modified and keeps 1 as its original
            // value.
            DataRow row = Query("select * from IssueEmailNotificationTrigger").Rows[0];
            row["NotificationTriggerID"] = 2;
            IssueEmailNotificationTriggerAccess access = new IssueEmailNotificationTriggerAccess();
            access.UpdateRecord(DBAccess.CreateInstance(), row);
            Run(access);

            DataTable saved = Query("select NotificationTriggerID,TriggeredByPerson from IssueEmailNotificationTrigger");
            // The stored row must be changed in place: one row, key 2, with TriggeredByPerson
            // still 5.
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal(2, saved.Rows[0]["NotificationTriggerID"]);
            Assert.Equal(5, saved.Rows[0]["TriggeredByPerson"]);
        }

        [Fact]
        public void AnEscalationEmailWhoseRuleChangedIsUpdated()
        {
            Execute("insert into IssueEscalationEmail(ProjectID,IssueID,EscalationRuleID,EscalationRuleActionID,Count,Ifdone) values(3,7,1,4,2,0)");
            DataRow row = Query("select * from IssueEscalationEmail").Rows[0];
            // Both the key column (1 to 2) and Count (2 to 3) change in the same row.
            row["EscalationRuleID"] = 2;
            row["Count"] = 3;
            IssueEscalationEmailAccess access = new IssueEscalationEmailAccess();
            access.UpdateRecord(DBAccess.CreateInstance(), row);
            Run(access);

            DataTable saved = Query("select EscalationRuleID,Count from IssueEscalationEmail");
            // A single row with both new values shows that the update found the row by its old
            // key.
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal(2, saved.Rows[0]["EscalationRuleID"]);
            Assert.Equal(3, saved.Rows[0]["Count"]);
        }
    }
}
