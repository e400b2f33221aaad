/*
 * Serializable, not MarshalByRefObject, so a StrategyInfo returned over remoting arrives as a copy
 * and changes to it stay on the receiving side.
 */
namespace Pridedor.Liger.Remoting
{
    using System;

    [Serializable]
    public class StrategyInfo
    {
        /// <summary>
        /// Strings start empty rather than null, but the setters accept any value, null included,
        /// without checks.
        /// </summary>
        private string strategyID = string.Empty;
        public string StrategyID
        {
            get
            {
                return this.strategyID;
            }
            set
            {
                this.strategyID = value;
            }
        }
        private string strategyName = string.Empty;
        public string StrategyName
        {
            get
            {
                return this.strategyName;
            }
            set
            {
                this.strategyName = value;
            }
        }
        /// <summary>
        /// StrategyGUID is a plain string; nothing checks that it holds a valid GUID.
        /// </summary>
        private string strategyGUID = string.Empty;
        public string StrategyGUID
        {
            get
            {
                return strategyGUID;
            }
            set
            {
                strategyGUID = value;
            }
        }
        private string m_vmLuaFileName = string.Empty;
        public string VMLuaFileName
        {
            get
            {
                return m_vmLuaFileName;
            }
            set
            {
                m_vmLuaFileName = value;
            }
        }
        /// <summary>
        /// The bool LuaFileIsEncrypted and the string IsEncode are independent; setting one never
        /// changes the other.
        /// </summary>
        private bool m_LuaFileIsEncrypted = false;
        public bool LuaFileIsEncrypted
        {
            get
            {
                return m_LuaFileIsEncrypted;
            }
            set
            {
                m_LuaFileIsEncrypted = value;
            }
        }
        /// <summary>
        /// Defaults to the string "0"; nothing here restricts the values it may take.
        /// </summary>
        private string m_isEncode = "0";
        public string IsEncode
        {
            get
            {
                return m_isEncode;
            }
            set
            {
                m_isEncode = value;
            }
        }
    }
}
