using System;

namespace StrategyStudio.Common
{
    /// <summary>
    /// Static state for the one signed-in session in the process. Fields start null or IntPtr.Zero
    /// until login fills them.
    /// </summary>
    public class LogInfo
    {
        public static String DZHUserID;
        public static IntPtr DZHHandle;
        public static String Password;

        public static IntPtr DTSHandle;
        public static String DTSUserID;
        public static String DTSPassword;
        public static String InverstorID;
        public static String InvestorPassword;

        public static UserType LoginUserType;
    }
}
