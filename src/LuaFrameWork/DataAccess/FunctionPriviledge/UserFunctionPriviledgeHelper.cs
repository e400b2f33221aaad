/*
 * Decides whether the current user may run a numbered function. GetInstance must be called first.
 * It creates the one shared instance, sets role flags from the user ID, and caches that ID along
 * with a quoted list of the owner's group IDs. GetCurrentUserPriviledge then grants access through
 * the global switch or a role. Otherwise it queries privilege rows for the user or any cached
 * group, and grants when a row's value has its lowest bit set. All state is static, so every
 * caller shares one user's context.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using log4net;
using System.Data;
using System.Windows.Forms;
using LuaFrameWork;
using DataAccess.Data;

namespace DataAccess.FunctionPriviledge
{
    public class UserFunctionPriviledgeHelper
    {
        /// <summary>
        /// Created once by GetInstance and never reset.
        /// </summary>
        private static UserFunctionPriviledgeHelper m_instance;
        /// <summary>
        /// Holds the rows from the most recent privilege query and is overwritten on every check
        /// that reaches the table.
        /// </summary>
        private static DataTable m_dtFunctionPriviledge;
        protected readonly ILog log = LogManager.GetLogger(
System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Role flags are set only on the first GetInstance call. If more than one matches, the
        /// order of tests in GetCurrentUserPriviledge decides which role applies.
        /// </summary>
        private static bool m_isSuperUser = false;

        private static bool m_isAccoutManager = false;

        private static bool m_isPriviledgeManager = false;

        /// <summary>
        /// Holds quoted, escaped group IDs joined by commas; for example, rows G1 and G2 give
        /// 'G1','G2'. It is empty when the owner has no groups.
        /// </summary>
        private static string m_groupIDs = "";
        private static string m_userID = "";

        /// <summary>
        /// Only the first call's userID takes effect. Later calls return the cached instance and
        /// ignore their argument.
        /// </summary>
        public static UserFunctionPriviledgeHelper GetInstance(string userID)
        {
            if (m_instance == null)
            {
                m_instance = new UserFunctionPriviledgeHelper();

                if (userID == "999")
                {
                    m_isSuperUser = true;
                }
                if (userID == CallBackClass.AccoutManager)
                {
                    m_isAccoutManager = true;
                }
                if (userID == CallBackClass.PriviledgeManager)
                {
                    m_isPriviledgeManager = true;
                }
                InitFunctionPriviledgeDT(userID);

            }
            return m_instance;
        }

        /// <summary>
        /// Doubles single quotes so a value fits inside a quoted SQL literal, for example O'Brien
        /// becomes O''Brien. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        private static void InitFunctionPriviledgeDT(string userID)
        {
            GroupTableAccess groupTbAccess = new GroupTableAccess();
            // Groups are looked up by CallBackClass.OwnerID. The userID parameter is only stored
            // for the user clause of later queries.
            string strSQL = string.Format(" Select GroupID,' ',' ',' ' from UserGroupTable where UserID ='{0}' order by GroupID ASC"
                                          , EscapeSql(CallBackClass.OwnerID));
            DataTable m_dtUserGroupRelation = groupTbAccess.GetUserWithInGroupTable(CallBackClass.ClientSession, strSQL);
            StringBuilder bf = new StringBuilder();
            foreach (DataRow dr in m_dtUserGroupRelation.Rows)
            {
                bf.AppendFormat("'{0}',", EscapeSql(dr["GroupID"]));
            }
            // Drops the trailing comma left by the loop.
            if (bf.Length > 0)
            {
                bf.Remove(bf.Length - 1, 1);
            }

            m_groupIDs = bf.ToString();
            m_userID = userID;
        }

        /// <summary>
        /// 判断用户是否有函数的执行权限
        /// 使用时，要先调用GetInstance方法
        /// </summary>
        /// <param name="functionID"></param>
        /// <returns></returns>
        public bool GetCurrentUserPriviledge(string functionID)
        {
            // A switch value of "0" disables all checks, so every function is allowed before any
            // role is considered.
            if ((CallBackClass.EnablePriviledgeControl == "0") || m_isSuperUser)
            {
                return true;
            }
            else if (m_isPriviledgeManager)
            {
                // A privilege manager may run only function 506, and an account manager only
                // functions 520 through 527. Neither role reaches the table query.
                if (functionID == "506")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (m_isAccoutManager)
            {
                if ((functionID == "520") ||
                    (functionID == "521") ||
                    (functionID == "522") ||
                    (functionID == "523") ||
                    (functionID == "524") ||
                    (functionID == "525") ||
                    (functionID == "526") ||
                    (functionID == "527")
                    )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                DTSFunctionListTableAccess dfAccess = new DTSFunctionListTableAccess();

                string strSQL = string.Format(
                    @"select p.FunctionID ,f.FunctionName,p.UserID,p.GroupID,p.PriviledgeValue,p.Remarks 
                    from DTSFunctionPriviledgeTable p 
                        inner join DTSFunctionListTable f on p.FunctionID = f.FunctionID  
                    where p.FunctionID = '{0}' ", EscapeSql(functionID));
                // With no groups, an IN list would be empty and invalid, so only the user clause
                // is added.
                if (m_groupIDs.Length > 0)
                {
                    strSQL = string.Format("{0} and (p.UserID ='{1}' or p.GroupID in ({2}))", strSQL, EscapeSql(m_userID), m_groupIDs.ToString());
                }
                else
                {
                    strSQL = string.Format("{0} and (p.UserID ='{1}')", strSQL, EscapeSql(m_userID));
                }
                m_dtFunctionPriviledge = dfAccess.GetDTSUserGroupFunctionPriviledgeTable(CallBackClass.ClientSession, strSQL);
                log.InfoFormat("functionID :{2} SQL:{0} Rows.Count :{1}", strSQL, m_dtFunctionPriviledge.Rows.Count, functionID);
                if (m_dtFunctionPriviledge.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    string priviledge = "";
                    // Rows are examined in query order, and the first decisive row ends the
                    // search.
                    foreach (DataRow dr in m_dtFunctionPriviledge.Rows)
                    {
                        priviledge = dr["PriviledgeValue"].ToString();
                        int priviledgeValue = 0;
                        // A non-numeric value denies access at once, even if a later row would
                        // grant it.
                        if (!int.TryParse(priviledge, out priviledgeValue))
                        {
                            return false;
                        }
                        int priviledgeFlag = 10;
                        // Only bit 0 grants access. A value of 5 (binary 101) gives 1 and grants,
                        // while 4 (binary 100) gives 0, so the next row is tried.
                        priviledgeFlag = priviledgeValue & 1;
                        if (priviledgeFlag == 1)
                        {
                            return true;
                        }
                    }
                    // Reached when every row parsed as a number but none had bit 0 set.
                    return false;
                }
            }

        }
    }
}
