/*
 * Holds four string values, FunctionName, UserID, Version and Description, each kept in a private
 * field through a plain get/set property, with no checks or defaults, so any value can stay null
 * until it is set.
 */
using System;

namespace RaltaVo.Common
{
    public class FunctionVersionInfo
    {
        private string functionName;

        public string FunctionName
        {
            get { return functionName; }
            set { functionName = value; }
        }
        private string userID;

        public string UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        private string version;

        public string Version
        {
            get { return version; }
            set { version = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
    }
}
