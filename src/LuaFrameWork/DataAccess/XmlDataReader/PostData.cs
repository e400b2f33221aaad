/*
 * Declares three static submission methods whose bodies are empty, so each call returns at once
 * without sending anything. The two marked Obsolete with false produce warnings at call sites, not
 * errors.
 */
using System;
using DataAccess.Data;
using LuaFrameWork;

namespace DataAccess.XmlDataReader
{ 
    /// <summary>
    /// 向服务器提交数据，服务器再入库
    /// </summary>
    public class PostData
    {
        /// <summary>
        /// 已无使用
        /// </summary>
        /// <param name="StrategyID"></param>
        /// <param name="StrategyName"></param>
        /// <param name="SubmitType"></param>
        /// <param name="VersionID"></param>
        /// <param name="Description"></param>
        /// <param name="Details"></param>
        /// <param name="ReserveString"></param>
        public static void SubmitStrategy(ref char[] StrategyID, char[] StrategyName, ref char SubmitType, char[] VersionID, 
                                           char[] Description, ref string Details, ref char[] ReserveString)
        {
        }

        /// <summary>
        /// The empty body leaves versionNumber unchanged.
        /// </summary>
        [Obsolete("已无使用", false)]
        public static void SubmitStrategy(string content, ref int versionNumber)
        {
        }

        [Obsolete("已无使用", false)]
        public static void SubmitFunction(char[] FunctionName, char SubmitType, char[] VersionID,
                                           char[] Description, string Details, char[] ReserveString)
        {
        }
    }
}
