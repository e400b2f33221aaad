
/*
 * Holds a set of string settings, among them host address, ports and login options, with no
 * parsing or validation; only DTSSystemID affects behaviour, through IsNull.
 */
namespace StrategyStudio.Model
{
   public class VELRITORStartEnvironment
    {
        public string HostIP { get; set; }

        public string DTSUserID { get; set; }

        public string HostIPList { get; set; }

        public string HostPort { get; set; }

        public string SSLPort { get; set; }

        public string SCSGUIEDIT_CALP_SUBJECT { get; set; }

        public string SCSMONITOR_CALP_SUBJECT { get; set; }

        public string SCSSSL_CALP_SUBJECT { get; set; }

        public string HostName { get; set; }

        public string CompanyCode { get; set; }

        public string DTSSystemID { get; set; }

        public string WebServicesURL { get; set; }

        public string MiddleWareType { get; set; }

        public string LoginAccountsType { get; set; }

        public string IsShowAgreement { get; set; }

        public string LoginURL { get; set; }

        public string NeedLogin { get; set; }

        public string USBKeyCertify { get; set; }

        public string TestOrProduction { get; set; }

        public string IF { get; set; }

       /// <summary>
       /// Reports true when DTSSystemID is null or empty, whatever the other properties hold; an
       /// instance with HostIP set but DTSSystemID left unassigned still counts as null.
       /// </summary>
       public bool IsNull { get { return string.IsNullOrEmpty(DTSSystemID); } }
    }
}
