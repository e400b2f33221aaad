/*
 * Defines a factory contract that builds IBaseCommand objects, either with no arguments or from a
 * params object array whose meaning each implementation decides.
 */
using ZentaTix.Admin.Windows.Module.UserDesign;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Factories
{
    /// <summary>
    /// Both overloads return only the IBaseCommand interface, never a concrete command type.
    /// </summary>
    public interface IBaseCommandFactory
    {
        #region 方法

        /// <summary>
        /// 创建命令对象
        /// </summary>
        /// <returns></returns>
        IBaseCommand Create();

        /// <summary>
        /// 创建具有参数的命令对象
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        IBaseCommand Create(params object[] parameters);

        #endregion
    }
}
