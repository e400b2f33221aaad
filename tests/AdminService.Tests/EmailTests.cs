using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.EmailSetting;

namespace AdminService.Tests
{
    public class EmailTests : Database
    {
        [Fact]
        public void SmtpSettingsAndANotificationRuleWithItsTriggerAreSaved()
        {
            EmailSettingLogic logic = new EmailSettingLogic();
            DataSet smtp = logic.LoadSMTPSetting(3);
            AddRow(smtp.Tables["ProjectSMTPSettings"], "ProjectID", 3, "SMTPMailServer", "mail.local", "SMTPLogonNeeded", 0);
            Assert.True(logic.SaveSMTPSetting(smtp));
            Assert.Equal("mail.local", logic.LoadSMTPSetting(3).Tables["ProjectSMTPSettings"].Rows[0]["SMTPMailServer"]);

            DataSet rules = logic.LoadNotification(3);
            AddRow(rules.Tables["EmailNotificationTrigger"], "ProjectID", 3, "TriggerID", -1, "TriggerType", 1);
            AddRow(rules.Tables["EmailRules"], "ProjectID", 3, "RuleID", -1, "RuleTypeID", 1, "RuleOrderNo", 1, "RuleName", "On submit", "TriggerID", -1, "ConditionID", 0);
            Assert.True(logic.SaveNotification(rules));

            DataSet saved = logic.LoadNotification(3);
            DataRow rule = saved.Tables["EmailRules"].Rows[0];
            Assert.Equal("On submit", rule["RuleName"]);
            Assert.Equal(1, rule["RuleID"]);
            Assert.Equal(saved.Tables["EmailNotificationTrigger"].Rows[0]["TriggerID"], rule["TriggerID"]);
        }
    }
}
