using LuaFrameWork.WebServicesInterface4SM;

namespace ObdaNor.Dialogs
{
    /// <summary>
    /// The launcher's forced password change: the control bar's ChangePasswordDialog, sent to the
    /// environment's own web service (its URL, timeout and header).
    /// </summary>
    public class ChangePwdDialog : RaltaVo.Dialogs.ChangePasswordDialog
    {
        public ChangePwdDialog(string userID, ObdaNor.WebReference.WebServices4SLSM ws)
            : base(userID, new WebServices4SLSM { Url = ws.Url, Timeout = ws.Timeout, MySoapHeaderValue = ws.MySoapHeaderValue == null ? null : new MySoapHeader { UserID = ws.MySoapHeaderValue.UserID, Password = ws.MySoapHeaderValue.Password, Session = ws.MySoapHeaderValue.Session } })
        {
        }
    }
}
