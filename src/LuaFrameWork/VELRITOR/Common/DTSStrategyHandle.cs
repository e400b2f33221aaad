/*
 * Records the connection handle returned after connecting to the middleware, together with the
 * company, strategy, start type, client model and version it belongs to. A default instance counts
 * as null until GuidHandle is set.
 */
using System;
using StrategyStudio.Common;

namespace VELRITOR.Common
{
    /// <summary>
    /// 用于记录连接中间件后返回的连接句柄信息。
    /// </summary>
    [Serializable]
    public struct DTSStrategyHandle
    {
        public string CompanyCode { get; set; }
        // 用于区分同一个端始化中间件后所生成的不同连接Handle
        public string GuidHandle { get; set; }
        // 交易的策略guid
        public string StrategyGuid { get; set; }
        /// <summary>
        /// Raw native handle. The struct only carries it and does nothing to release it.
        /// </summary>
        public IntPtr SMHandle { get; set; }
        public StartType StartType { get; set; }
        public string ClientModel { get; set; }
        public string StrategyVersion { get; set; }
        public bool IsNull
        {
            get
            {
                return string.IsNullOrEmpty(GuidHandle);
            }
        }
        /// <summary>
        /// Single-line dump of every property except StartType, suited to log output.
        /// </summary>
        public override string ToString()
        {
            return string.Format("CompanyCode:{0},GuidHandle:{1},StrategyGuid:{2},SMHandle:{3},ClientModel:{4},StrategyVersion:{5}", CompanyCode, GuidHandle, StrategyGuid, SMHandle.ToString(), ClientModel, StrategyVersion);
        }
    }
}
