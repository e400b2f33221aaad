using System;

namespace StrategyMonitor.SMGui.Utils
{
    /// <summary>
    /// A running VELRITOR environment as GetVELRITOREnvironmentInfo reads it from the
    /// VELRITORProcessInfo table: its company, users, start arguments and control bar window.
    /// </summary>
    public class VELRITORInfo
    {
        public string CompanyCode;

        public string DTSUserID;

        public string DZHUserID;

        public string StartArgument;

        public IntPtr MainControlBarHandle = IntPtr.Zero;
    }
}
