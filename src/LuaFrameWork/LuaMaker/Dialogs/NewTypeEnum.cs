using System.Windows.Forms;

namespace LuaMaker.Dialogs
{
	/// <summary>
	/// 导航菜单类型
	/// </summary>
	public enum NewTypeEnum
	{
		/// <summary>
		/// 新建项目
		/// </summary>
		CreatePorject,
		/// <summary>
		/// 新建策略
		/// </summary>
		CreateStrategy,
		/// <summary>
		/// 新建文件
		/// </summary>
		CreateFile,
		/// <summary>
		/// 新建分类中的Lua: the Lua file dialog, as CreateFile
		/// </summary>
		SOStrategy = CreateFile,
		/// <summary>
		/// 新建样例
		/// </summary>
		CreateSample = 4
	}
}
