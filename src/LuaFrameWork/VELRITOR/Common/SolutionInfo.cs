/*
 * Describes one published solution as the server lists it, turning its string flags into the
 * Enable and Visible booleans.
 */
using System;

namespace VELRITOR.Common
{
    /// <summary>
    /// 解决方案信息结构体（对应发布的解决方案所列出的信息）
    /// </summary>
    [Serializable]
    public struct SolutionInfo
    {
        public string RoleSolutionID { get; set; }
        public string SolutionID { get; set; }
        public string DisplayName { get; set; }
        public string CanDisplay { get; set; }
        public string CanOpen { get; set; }

        public bool Enable 
        {
            get
            {
                // Only the exact string "1" enables the solution. Null, empty, "0" or any other
                // text all give false.
                return CanOpen == "1";
            }
        }

        public bool Visible
        {
            get
            {
                return CanDisplay == "1";
            }
        }

        public bool IsNull
        {
            get
            {
                return string.IsNullOrEmpty(RoleSolutionID);
            }
        }
       /// <summary>
       /// Empty is a default struct, so its RoleSolutionID is null and IsNull is true.
       /// </summary>
       public static SolutionInfo Empty
        {
            get
            {
                return new SolutionInfo();
            }
        }
    }
}
