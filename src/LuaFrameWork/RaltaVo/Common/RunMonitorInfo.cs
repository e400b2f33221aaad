/*
 * Holds one terminal run record as plain get/set properties over private fields: portfolio,
 * strategy and version IDs, a publish type, an integer status and a field list for database
 * extraction. No property checks or changes its value.
 */
using System.Windows.Forms;

namespace RaltaVo.Common
{	
	/// <summary>
	/// 终端运行信息实体类
	/// </summary>
    class RunMonitorInfo
    {
		#region 字段

        /// <summary>
        /// The string fields start as empty strings rather than null, but the setters store
        /// whatever they receive, so null can still appear after an assignment.
        /// </summary>
        private string m_PortfolioID = string.Empty;
        private string m_StrategyID = string.Empty;
        private string m_VersionID = string.Empty;
        private string m_PublishType = string.Empty;
        private int m_Status;
        private string m_FieldList = string.Empty;
        
        #endregion

        #region Property
		/// <summary>
		/// 组合ID
		/// </summary>
		public string PortfolioID
		{
			get{ return m_PortfolioID;}
			set{ m_PortfolioID = value;}
		}
		/// <summary>
		/// 策略ID
		/// </summary>
		public string StrategyID
		{
			get{ return m_StrategyID;}
			set{ m_StrategyID = value;}
		}
		/// <summary>
		/// 版本ID
		/// </summary>
		public string VersionID
		{
			get{ return m_VersionID;}
			set{ m_VersionID = value;}
		}
		/// <summary>
		/// 安全模式
		/// </summary>
		public string PublishType
		{
			get{ return m_PublishType;}
			set{ m_PublishType = value;}
		}
        /// <summary>
        /// 安全保障状态
        /// </summary>
        public int Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
		/// <summary>
		/// 用于提取数据库的字段列表
		/// </summary>
		public string FieldList
		{
			get{ return m_FieldList;}
			set{ m_FieldList = value;}
		}

        #endregion
    }
}
