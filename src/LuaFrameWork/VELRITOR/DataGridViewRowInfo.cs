using System;

namespace VELRITOR
{
    /// <summary>
    /// What a row of the investor confirmation grid keeps beside its cells.
    /// </summary>
    public class DataGridViewRowInfo
    {
        public bool IsNewInvestor { get; set; }
        public bool IsInvestorChecked { get; set; }
        public bool IsIDCSInvestorChecked { get; set; }
        public bool IsSync { get; set; }
        public bool CloudSyncCompleted { get; set; }
        public string Password { get; set; }
        public string BAMapID { get; set; }
        public IntPtr MainControlBarHandle { get; set; }
    }
}
