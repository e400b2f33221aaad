using System;


namespace ObdaNor
{
	/// <summary>
	/// 升级文件信息
	/// </summary>
	internal class UpgradeFileInfo
	{
		///<summary>
		/// 同客户端文件比较后，是否存在
		///</summary>
		public bool m_IsExisting = true;	

		///<summary>
		/// 升级文件名称
		///</summary>
		public string m_FileName = String.Empty;
	}
}
