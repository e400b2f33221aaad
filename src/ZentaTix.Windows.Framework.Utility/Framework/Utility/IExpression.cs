/*
 * Defines a contract for an expression string that can be evaluated, plus a numbered list of cache
 * categories.
 */
namespace ZentaTix.Framework.Utility
{
	public interface IExpression
	{
		string Expression
		{
			get;set;
		}
		/// <summary>
		/// The result is typed as object, so callers must cast it.
		/// </summary>
		object Evaluate();
	}
}

namespace ZentaTix.Windows.Framework.Utility
{
	public enum eCacheType
	{
		WorkflowSettingType = 1,
		RoleSettingType = 2,
		CustomPageSettingType = 3,
		GuiPageSettingType = 4,
		PageFieldSettingType = 5,
		AllPageField = 6,
		CustomPageGUI = 7,
		GUIPages = 8,
		PageField = 9,
		RoleSetting = 10,
		UserPageFieldAccess = 11,
		UserProject = 12,
		WorkflowSetting = 13
	}
}
