namespace LoginSSHelper.Forms
{
    /// <summary>
    /// The investor accounts dialog as LoginSSHelper.CheckUserAccount_New opens it; the edit type
    /// and the user type of its call change nothing in the dialog.
    /// </summary>
    public class ConfirmInvestorDialog : ConfirmAccountDialog_New
    {
        public ConfirmInvestorDialog(string type, string webServiceURL, string dtsUserID, string userType)
            : base(webServiceURL, dtsUserID)
        {
        }
    }
}
