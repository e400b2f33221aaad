/*
 * Builds a submit message whose field set depends on SubmitType. Codes "1" and "3" send the full
 * descriptive set, while "2" sends only function name, submit type, version, details and user.
 * Free-text fields are passed with their UTF-8 byte count as the length, and identifiers use their
 * character count. Every path, including an unrecognised SubmitType, names G26 as the response and
 * calls the base send. On receipt, NewVersionID and PublicType are read only when this same
 * instance was sent with SubmitType "1". SendMsg has no handler and GetMsg rethrows, so failures
 * reach the caller.
 */
using System;
using System.Text;
using LuaFrameWork.SystemFile;

namespace LuaFrameWork.SCSMessage
{
    /// <summary>
    /// 该消息为提交策略信息
    /// </summary>
    public class G25 : SCSBaseMessage
    {
        #region MyRegion
        /// <summary>
        /// 提交类型：1-新策略，2-新指标，3-更新
        /// </summary>
        public string SubmitType
        {
            get
            {
                return m_submitType;
            }
            set
            {
                m_submitType = value;
            }
        }

        /// <summary>
        /// 备用策略信息
        /// </summary>
        public string Description
        {
            get
            {
                return m_description;
            }
            set
            {
                m_description = value;
            }
        }

        /// <summary>
        /// 策略所属一级分类名
        /// </summary>
        public string StrategyCategory
        {
            get
            {
                return m_strategyCategory;
            }
            set
            {
                m_strategyCategory = value;
            }
        }
        
        /// <summary>
        /// 公共描述，策略描述
        /// </summary>
        public string MainDescription
        {
            get
            {
                return m_mainDescription;
            }
            set
            {
                m_mainDescription = value;
            }
        }

        /// <summary>
        ///函数名，对应于库文件里的函数名
        /// </summary>
        public string FunctionName
        {
            get
            {
                return m_functionName;
            }
            set
            {
                m_functionName = value;
            }
        }

        /// <summary>
        /// 新版本号
        /// </summary>
        public string NewVersionID
        {
            get
            {
                return m_newVersionID;
            }
            set
            {
                m_newVersionID = value;
            }
        }

        /// <summary>
        /// 策略名
        /// </summary>
        public string StrategyName
        {
            get
            {
                return m_strategyName;
            }
            set
            {
                m_strategyName = value;
            }
        }

        //提交策略
        private string m_submitType = string.Empty;
        private string m_description = string.Empty;
        private string m_strategyCategory = string.Empty;
        private string m_mainDescription = string.Empty;
        private string m_functionName = string.Empty;
        private string m_newVersionID = string.Empty;
        private string m_strategyName = string.Empty;
        #endregion


        public override void SendMsg()
        {
            // If InitMsg fails, nothing is written and no response ID is set.
            if (!InitMsg())
                return;

            // Matching is exact on the string: "1 " or "01" fall to default, which writes no
            // fields but still sends.
            switch (m_submitType)
            {
                case "1":  //提交新策略

                    MethodFormCppDll.setCharField(ResultHandle, "FunctionName", m_functionName, m_functionName.Length);
                    // Passed with length 1, matching the single-character codes the switch
                    // accepts.
                    MethodFormCppDll.setCharField(ResultHandle, "SubmitType", m_submitType, 1);
                    MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                    // Byte count, not character count: a two-character Chinese text such as "策略"
                    // is 6 bytes in UTF-8, whereas Length would give 2.
                    MethodFormCppDll.setCharField(ResultHandle, "Description", m_description, System.Text.Encoding.UTF8.GetByteCount(m_description));
                    MethodFormCppDll.setCharField(ResultHandle, "Details", Details, System.Text.Encoding.UTF8.GetByteCount(Details));
                    // ReserveString is cleared on the instance itself, so any value a caller set
                    // is lost for this and later sends.
                    ReserveString = "";
                    MethodFormCppDll.setCharField(ResultHandle, "ReserveString", ReserveString, ReserveString.Length);
                    MethodFormCppDll.setCharField(ResultHandle, "StrategyCategory", StrategyCategory, System.Text.Encoding.UTF8.GetByteCount(StrategyCategory));
                    MethodFormCppDll.setCharField(ResultHandle, "MainDescription", m_mainDescription, System.Text.Encoding.UTF8.GetByteCount(m_mainDescription));
                    MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                    MethodFormCppDll.setCharField(ResultHandle, "PublicType", PublicType, PublicType.Length); ;

                    break;
                // New-indicator submissions carry no description, category, reserve or public-type
                // fields.
                case "2":  //提交新指标

                    MethodFormCppDll.setCharField(ResultHandle, "FunctionName", m_functionName, m_functionName.Length);
                    MethodFormCppDll.setCharField(ResultHandle, "SubmitType", m_submitType, 1);
                    MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                    // Details again uses its UTF-8 byte count; the other four are identifiers sent
                    // with character counts.
                    MethodFormCppDll.setCharField(ResultHandle, "Details", Details, System.Text.Encoding.UTF8.GetByteCount(Details));
                    MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);

                    break;
                case "3":

                    MethodFormCppDll.setCharField(ResultHandle, "FunctionName", m_functionName, m_functionName.Length);
                    MethodFormCppDll.setCharField(ResultHandle, "SubmitType", m_submitType, 1);
                    MethodFormCppDll.setCharField(ResultHandle, "VersionID", VersionID, VersionID.Length);
                    // MainDescription is omitted only when explicitly set to null; its default
                    // empty string is still sent with length 0.
                    if (m_mainDescription != null)
                    {
                        MethodFormCppDll.setCharField(ResultHandle, "MainDescription", m_mainDescription, System.Text.Encoding.UTF8.GetByteCount(m_mainDescription));
                    }
                    MethodFormCppDll.setCharField(ResultHandle, "Description", m_description, System.Text.Encoding.UTF8.GetByteCount(m_description));
                    MethodFormCppDll.setCharField(ResultHandle, "Details", Details, System.Text.Encoding.UTF8.GetByteCount(Details));

                    // ReserveString is sent empty here without changing the property, unlike case
                    // "1".
                    MethodFormCppDll.setCharField(ResultHandle, "ReserveString", string.Empty, 0);
                    // The value comes from the field and the length from the property; both read
                    // the same string.
                    MethodFormCppDll.setCharField(ResultHandle, "StrategyCategory", m_strategyCategory, System.Text.Encoding.UTF8.GetByteCount(StrategyCategory));
                    MethodFormCppDll.setCharField(ResultHandle, "UserID", UserID, UserID.Length);
                    MethodFormCppDll.setCharField(ResultHandle, "PublicType", PublicType, PublicType.Length); ;

                    break;
                default:
                    break;
            }
            // Runs even after the default case, so an unknown SubmitType still triggers the base
            // send.
            ResponseMessgageID = "G26";
            base.SendMsg();
        }

        public override void GetMsg()
        {
            try
            {
                base.GetMsg();
                // m_submitType is an instance field, so a fresh instance used only for receiving
                // reads neither field.
                if (m_submitType == "1")
                {
                    NewVersionID = GetCharField("NewVersionID");
                    PublicType = GetCharField("PublicType");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before being rethrown to the caller.
                log.Error(ex);
                throw ex;
            }
        }
    }
}
