/*
 * Holds login state for the whole process as static fields: user IDs, passwords, window handles
 * and the login user type.
 */
using System;

namespace StrategyStudio.Common
{
    public class LogInfo
    {
        public static String DZHUserID;
        public static IntPtr DZHHandle;

        /// <summary>
        /// 行情客户端(大智慧)的用户，同DZHUserID
        /// </summary>
        public static String BRIVIFENUserID
        {
            // BRIVIFENUserID has no storage of its own: it reads and writes DZHUserID, so setting
            // either name changes both.
            get { return DZHUserID; }
            set { DZHUserID = value; }
        }

        /// <summary>
        /// 行情客户端(大智慧)主窗口句柄，同DZHHandle
        /// </summary>
        public static IntPtr BRIVIFENHandle
        {
            // Same aliasing as above: BRIVIFENHandle and DZHHandle always hold the same value.
            get { return DZHHandle; }
            set { DZHHandle = value; }
        }
        public static String Password;

        /// <summary>
        /// The DTS handle and credentials are stored separately and are not linked to the DZH
        /// fields.
        /// </summary>
        public static IntPtr DTSHandle;
        public static String DTSUserID;
        public static String DTSPassword;
        public static String InverstorID;
        public static String InvestorPassword;

        public static UserType LoginUserType;
    }
}
