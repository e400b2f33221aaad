using System;

namespace LuaFrameWork
{
    /// <summary>
    /// An investor (trading) account the user has confirmed in this session, keyed by investor ID
    /// in CallBackClass.InvestorsLoginCheckedList.
    /// </summary>
    public class InvestorInfo
    {
        public string InvestorID { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// True once the login server has accepted the account's password.
        /// </summary>
        public bool Status { get; set; }

        public string AccountType { get; set; }

        public string CounterPartyCode { get; set; }

        public string BAMapID { get; set; }

        public DateTime CheckedTime { get; set; }

        public bool IsIDCSInvestorChecked { get; set; }

        public bool IsSync { get; set; }

        /// <summary>
        /// The control bar window that confirmed the account.
        /// </summary>
        public IntPtr MainControlBarHandle { get; set; }
    }
}
