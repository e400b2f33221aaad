// Part of the EventServer stand-in (see EventServer.cs): the log-in strategy's kick-out, for
// LoginSSHelper.dll (part 015), a plain stand-in of the sign-in service. With the server's
// EnableUserKick set to 1, a log-in that LogIn accepts kicks the user's earlier log-ins out: each gets a
// UserKickOut with its login sequence, sent before the reply to the new log-in.
using System.Collections.Generic;
using System.Linq;

namespace EventServer
{
    public partial class StrategyServer
    {
        /// <summary>UserKickOut (UserID, LoginSequence, KickFlag 1, KickType: the new log-in's RequestType) to each earlier log-in of the user.</summary>
        private void KickOut(string p, string s, string v, Dictionary<string, string> fields)
        {
            string user = Field(fields, "RequestID") != "" ? Field(fields, "RequestID") : Field(fields, "DTSUserID");
            if (db.Rows("select 1 from GlobalVariableTable where VariableName = 'EnableUserKick' and VariableValue = '1'").Count == 0
                || db.Rows("select 1 from UserTable u left join UserStateTable t on t.UserID = u.UserID where u.UserID = @0 and u.Password = @1 and ifnull(t.PasswordState, 0) <> 2"
                    + " and not (ifnull(t.PasswordState, -1) = 0 and ifnull(t.LoginState, '') = '1')",
                    user, Field(fields, "RequestPassword")).Count == 0)
                return;
            List<string> earlier;
            lock (logins)
            {
                earlier = logins.Where(l => l.Value == user).Select(l => l.Key).ToList();
                earlier.ForEach(l => logins.Remove(l));
            }
            foreach (string sequence in earlier)
                server.OutEvent(null, p, s, v, "UserKickOut", Fields("UserID", user, "LoginSequence", sequence, "KickFlag", "1", "KickType", Field(fields, "RequestType")));
        }
    }
}
