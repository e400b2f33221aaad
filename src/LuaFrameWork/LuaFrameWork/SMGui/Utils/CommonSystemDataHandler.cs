/*
 * Holds the shared parameters passed in for a strategy run and resolves placeholder IDs against
 * them. Callers first fill the stored portfolio, strategy and version IDs and the common parameter
 * dictionary through the properties. The Get methods then map an input that is exactly
 * "$PortfolioID", "$StrategyID" or "$VersionID" to the stored value. They map any other input that
 * is a dictionary key to that key's entry, and return other input unchanged. GetVersionID also
 * copies the status suffix of the stored version ID onto a resolved ID that has none. The
 * remaining properties only store strategy file and run settings.
 */
using System;
using System.Collections.Generic;

namespace LuaFrameWork.SMGui.Utils
{
	/// <summary>
	/// 策略文件共用数据处理
	/// 主要处理要运行的策略文件传过来的公用参数
	/// </summary>
    public class CommonSystemDataHandler
    {
        private string portfolioID = string.Empty;      //SetPortfolioID函数传过来的PortfolioID值
        private string strategyID = string.Empty;       //SetStrategyID函数传过来的StrategyID值
        private string versionID = string.Empty;        //执行选项志的VersionID值
        /// <summary>
        /// Lookup table for the Get methods. Only a whole-string match counts, because ContainsKey
        /// is checked on the full input, and the matched input is replaced by the key's value.
        /// </summary>
        private Dictionary<string, string> commonParamDic = new Dictionary<string, string>();        //公共参数
        private string isNewsSm = string.Empty;         //执行选项值志的IsNewsSM值
        private string isDzhSm = "";                    //执行选项志的IsDzhSM值
        private string startType = "";                  //启动方式

        string m_StrategyGUID;                          //策略GUID
        string m_StrategyUserVersion;                   //策略文件传过来的版本
        string m_luaFileName;                           //lua文件名
        string m_xmlFileName;                           //策略配置文件保存路径
        /// <summary>
        /// Until callers set the properties below, a run is described as PureLua with
        /// DTSServerRunSS and BackgroundRunL2C.
        /// </summary>
        private LuaFrameWork.LocalLuaVM.StrategyKind m_StrategyKind = LuaFrameWork.LocalLuaVM.StrategyKind.PureLua;    //策略类型
        private LuaFrameWork.LocalLuaVM.StrategyRunMode m_StrategyRunMode = LuaFrameWork.LocalLuaVM.StrategyRunMode.DTSServerRunSS;     //策略运行类型
        private ClientMode m_clientMode = ClientMode.BackgroundRunL2C; //客户端模式
        bool m_LuaFileIsEncrypted;                      //是否加密
        /// <summary>
        /// Kept separately from m_LuaFileIsEncrypted, and nothing in this class keeps the two in
        /// step.
        /// </summary>
        string m_isEncode = "0";                        //是否加密 0:不加密 1:加密

        public string PortfolioID { get => portfolioID; set => portfolioID = value; }
        public string StrategyID { get => strategyID; set => strategyID = value; }
        public string VersionID { get => versionID; set => versionID = value; }
        public Dictionary<string, string> CommonParamDic { get => commonParamDic; set => commonParamDic = value; }
        public string IsNewsSm { get => isNewsSm; set => isNewsSm = value; }
        public string IsDzhSm { get => isDzhSm; set => isDzhSm = value; }
        public string StartType { get => startType; set => startType = value; }

        /// <summary>
        /// 取得portfolioID
        /// </summary>
        /// <param name="portfolioID"></param>
        /// <returns></returns>
        public string GetPortfolioID(string portfolioID)
        {
            // Null input yields an empty string rather than null.
            if (portfolioID == null) { return string.Empty; }

            // Only an exact match of the placeholder is substituted. Because the whole string
            // equals the search text, Replace returns just the stored value, so "$PortfolioID"
            // with a stored "P01" gives "P01".
            if (portfolioID == "$PortfolioID") { portfolioID = portfolioID.Replace("$PortfolioID", this.portfolioID); }
            else if (commonParamDic.ContainsKey(portfolioID)) { portfolioID = portfolioID.Replace(portfolioID, commonParamDic[portfolioID]); }
            return portfolioID;
        }
        /// <summary>
        /// 获取StrategyID
        /// </summary>
        /// <param name="strategyID"></param>
        /// <returns></returns>
        public string GetStrategyID(string strategyID)
        {
            if (strategyID == null) { return string.Empty; }
            // Same resolution order as GetPortfolioID: the exact placeholder first, then a
            // dictionary key, otherwise the input is returned unchanged.
            if (strategyID == "$StrategyID") { strategyID = strategyID.Replace("$StrategyID", this.strategyID); }
            else if (commonParamDic.ContainsKey(strategyID)) { strategyID = strategyID.Replace(strategyID, commonParamDic[strategyID]); }
            return strategyID;
        }
        /// <summary>
        /// 获取版本ID
        /// 版本ID 的格式  版本ID_策略状态
        /// 例如 10017E77C88AAA7E45AA754B3D2FD176_Simulate
        /// </summary>
        /// <param name="p_versionID"></param>
        /// <returns></returns>
        public string GetVersionID(string p_versionID)
        {
            // With no input and no stored version ID there is nothing to resolve, so the method
            // returns early. With null input and a stored ID it falls through, skips every
            // substitution and still ends with an empty string.
            if (p_versionID == null || p_versionID == string.Empty)
            {
                if (VersionID == null || versionID == string.Empty) { return string.Empty; }
            }
            if (p_versionID == "$VersionID") { p_versionID = p_versionID.Replace("$VersionID", versionID); }
            else if (p_versionID != null && commonParamDic.ContainsKey(p_versionID)) { p_versionID = p_versionID.Replace(p_versionID, commonParamDic[p_versionID]); }
            //如果更改了策略版本ID，添加策略运行状态后缀
            if (!string.IsNullOrEmpty(p_versionID) && p_versionID.IndexOf("_") < 0 && versionID != null)
            {
                // A resolved ID with no underscore receives everything from the first underscore
                // of the stored version ID. For example, a stored "ABC_Simulate" turns input "XYZ"
                // into "XYZ_Simulate". An input like "XYZ_Real" is left as is, and a stored ID
                // without an underscore adds nothing.
                int i = versionID.IndexOf("_");
                if (i >= 0)
                    p_versionID += versionID.Substring(i);
            }
            // Null input reaches this point unchanged, so it is turned into an empty string here.
            return p_versionID ?? "";
        }

        public string StrategyGUID { get => m_StrategyGUID; set => m_StrategyGUID = value; }
        public string StrategyUserVersion { get => m_StrategyUserVersion; set => m_StrategyUserVersion = value; }
        public string LuaFileName { get => m_luaFileName; set => m_luaFileName = value; }
        public string XmlFileName { get => m_xmlFileName; set => m_xmlFileName = value; }
        public LuaFrameWork.LocalLuaVM.StrategyKind StrategyKind { get => m_StrategyKind; set => m_StrategyKind = value; }
        public LuaFrameWork.LocalLuaVM.StrategyRunMode StrategyRunMode { get => m_StrategyRunMode; set => m_StrategyRunMode = value; }
        public ClientMode ClientMode { get => m_clientMode; set => m_clientMode = value; }
        public bool LuaFileIsEncrypted { get => m_LuaFileIsEncrypted; set => m_LuaFileIsEncrypted = value; }
        public string IsEncode { get => m_isEncode; set => m_isEncode = value; }
    }
}
