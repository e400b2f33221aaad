/*
 * Submits a user-defined strategy request whose content depends on SubmitType: "1" adds, "2"
 * deletes and "3" modifies. SendMsg writes the matching set of fields onto the native message
 * handle, names G28 as the reply and sends through the base class. GetMsg then reads reply fields
 * that depend on the same SubmitType. That value must therefore stay unchanged on the instance
 * between sending and reading the reply. Free-text fields are measured in UTF-8 bytes, while
 * identifiers use their character count.
 */
using System;
using System.Text;
using log4net;
using LuaFrameWork.SystemFile;

#region 用户自定义策略
namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 提交自定义策略
    /// </summary>
    public class G27 : SCSBaseMessage
    {
        #region 自定义
        /// <summary>
        /// 功能码
        /// </summary>
        public string SubmitType
        {
            get { return m_submitType; }
            set { m_submitType = value; }
        }
        /// <summary>
        /// 策略描述信息
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        public string StrategyCategory
        {
            get { return m_strategyCategory; }
            set { m_strategyCategory = value; }
        }
        /// <summary>
        /// 源代码的主要功能描述
        /// </summary>
        public string MainDescription
        {
            get { return m_mainDescription; }
            set { m_mainDescription = value; }
        }
        /// <summary>
        /// 策略函数名
        /// </summary>
        public string FunctionName
        {
            get { return m_functionName; }
            set { m_functionName = value; }
        }
        /// <summary>
        /// 新版公式id
        /// </summary>
        public string NewVersionID
        {
            get { return m_newVersionID; }
            set { m_newVersionID = value; }
        }

        public string StrategyName
        {
            get { return m_strategyName; }
            set { m_strategyName = value; }
        }

        /// <summary>
        /// These fields start as empty strings, so Encoding.UTF8.GetByteCount sees null only if a
        /// caller assigns null. In that case it throws ArgumentNullException, which reaches the
        /// caller because SendMsg has no try/catch.
        /// </summary>
        private string m_submitType = string.Empty;
        private string m_description = string.Empty;
        private string m_strategyCategory = string.Empty;
        private string m_mainDescription = string.Empty;
        private string m_functionName = string.Empty;
        private string m_newVersionID = string.Empty;
        private string m_strategyName = string.Empty;
        #endregion

        /// <summary>
        /// 发送消息
        /// </summary>
        public override void SendMsg()
        {
            //初始化消息包
            if (false == this.InitMsg())
            {
                return;
            }

            // If SubmitType matches no case, no fields are written, yet the message is still sent
            // with G28 as the reply.
            switch (m_submitType)
            {
                case "1":    //新增策略
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyServerID", this.CodeID, this.CodeID.Length);
                    // Text lengths are UTF-8 byte counts, not character counts. For example, a
                    // two-character Chinese name such as "策略" is 2 characters but 6 bytes.
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyName", StrategyName, Encoding.UTF8.GetByteCount(StrategyName));
                    // The length is fixed at 1, so only the first character of SubmitType is sent.
                    MethodFormCppDll.setCharField(this.ResultHandle, "SubmitType", this.SubmitType, 1);
                    MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", this.VersionID, this.VersionID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "Description", this.Description, Encoding.UTF8.GetByteCount(this.Description));
                    MethodFormCppDll.setCharField(this.ResultHandle, "Details", this.Details, Encoding.UTF8.GetByteCount(this.Details));
                    MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", string.Empty, 0);
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyCategory", this.StrategyCategory, Encoding.UTF8.GetByteCount(this.StrategyCategory));
                    MethodFormCppDll.setCharField(this.ResultHandle, "MainDescription", this.MainDescription, Encoding.UTF8.GetByteCount(this.MainDescription));
                    MethodFormCppDll.setCharField(this.ResultHandle, "UserID", this.UserID, this.UserID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "PublicType", this.PublicType, this.PublicType.Length);
                    ReserveString = "";
                    MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", this.ReserveString, this.ReserveString.Length);
                    // The add path logs the user, target ID and version, which allows a creation
                    // request to be traced.
                    log.InfoFormat("G27_28_CreateChild UserID;{0} StrategyServerID:{1} VersionID:{2}", UserID, CodeID, VersionID);
                    break;
                // Deleting sends CodeID under the field name "StrategyID", not "StrategyServerID".
                // It sends an empty Description and omits StrategyCategory, MainDescription and
                // PublicType.
                case "2":    //删除策略
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyID", this.CodeID, this.CodeID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyName", StrategyName, Encoding.UTF8.GetByteCount(StrategyName));
                    MethodFormCppDll.setCharField(this.ResultHandle, "SubmitType", this.SubmitType, 1);
                    MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", this.VersionID, this.VersionID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "Description", string.Empty, 0);
                    MethodFormCppDll.setCharField(this.ResultHandle, "Details", this.Details, Encoding.UTF8.GetByteCount(this.Details));
                    MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", string.Empty, 0);
                    MethodFormCppDll.setCharField(this.ResultHandle, "UserID", this.UserID, this.UserID.Length);
                    break;
                // Modifying writes the same fields as adding, except that MainDescription is
                // written only when it is not null.
                case "3":   //修改策略
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyServerID", this.CodeID, this.CodeID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyName", StrategyName, Encoding.UTF8.GetByteCount(StrategyName));
                    MethodFormCppDll.setCharField(this.ResultHandle, "SubmitType", this.SubmitType, 1);
                    MethodFormCppDll.setCharField(this.ResultHandle, "VersionID", this.VersionID, this.VersionID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "Description", this.Description, Encoding.UTF8.GetByteCount(this.Description));
                    MethodFormCppDll.setCharField(this.ResultHandle, "Details", this.Details, Encoding.UTF8.GetByteCount(this.Details));
                    MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", string.Empty, 0);
                    MethodFormCppDll.setCharField(this.ResultHandle, "StrategyCategory", this.StrategyCategory, Encoding.UTF8.GetByteCount(this.StrategyCategory));
                    MethodFormCppDll.setCharField(this.ResultHandle, "UserID", this.UserID, this.UserID.Length);
                    MethodFormCppDll.setCharField(this.ResultHandle, "PublicType", this.PublicType, this.PublicType.Length);
                    ReserveString = "";
                    MethodFormCppDll.setCharField(this.ResultHandle, "ReserveString", this.ReserveString, this.ReserveString.Length);

                    if (MainDescription != null)
                    {
                        MethodFormCppDll.setCharField(this.ResultHandle, "MainDescription", this.MainDescription, Encoding.UTF8.GetByteCount(this.MainDescription));
                    }
                    break;
            }

            // The reply ID is set after the switch, so every SubmitType, including an unmatched
            // one, expects G28.
            this.ResponseMessgageID = "G28";

            base.SendMsg();
        }

        /// <summary>
        /// 接受消息
        /// </summary>
        public override void GetMsg()
        {
            // Exceptions from reading the reply are logged and not rethrown. On failure,
            // NewVersionID and CodeID may keep their earlier values.
            try
            {
                base.GetMsg();
                // Which reply fields to read depends on the SubmitType of the request. A delete
                // ("2") reads nothing beyond what base.GetMsg reads.
                if (m_submitType == "1")
                {
                    NewVersionID = GetCharField("NewVersionID");
                    // On an add, the server's ID replaces CodeID, so the instance then refers to
                    // the newly created strategy.
                    CodeID = GetCharField("StrategyServerID");
                }
                else if (m_submitType == "3")
                {
                    // A modify returns only a new version ID, and CodeID is left as it was sent.
                    NewVersionID = GetCharField("NewVersionID");
                }
            }
            catch (System.Exception ex)
            {
                log.Error(ex);
            }
        }
    }
}
#endregion
