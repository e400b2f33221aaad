namespace ZentaTix.Windows.Framework.Utility
{
	/// <summary>
	/// Filters for recently handled workflows; each value selects a different set of workflows
	/// relative to the current user.
	/// </summary>
	public enum MyRecentTypes
	{
		/// <summary>
		/// 所有没有结束的工作流 
		/// </summary>
		All,

		/// <summary>
		///被处理过的工作流(包括自己处理工作流或会签的工作流)，但是不包括自己处理并且已经结束的工作流
		/// </summary>
		Modify,

		/// <summary>
		///自己提交的工作流 
		/// </summary>
		Submit,

		/// <summary>
		///自己处理的工作流(不包括自己处理，不包括自己会签的工作流) 
		/// </summary>
		Own,

		/// <summary>
		///自己处理并且已经结束的工作流 
		/// </summary>
		Close
	}
}
