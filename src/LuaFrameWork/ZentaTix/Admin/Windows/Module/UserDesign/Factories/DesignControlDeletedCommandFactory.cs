/*
 * Builds a property-change command that marks every control in a given design control collection
 * as deleted by switching its ControlState from New to Delete.
 */
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Design;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Factories
{
    /// <summary>
    /// 创建控件删除命令的工厂
    /// </summary>
    public class DesignControlDeletedCommandFactory : IBaseCommandFactory
    {
        #region IBaseCommandFactory 成员

        /// <summary>
        /// 创建命令
        /// </summary>
        /// <returns></returns>
        public IBaseCommand Create()
        {
            // The parameterless form builds no command and returns null.
            return null;
        }

        /// <summary>
        /// 创建命令
        /// </summary>
        /// <returns></returns>
        public IBaseCommand Create(params object[] parameters)
        {
            DesignPropertyChangedCommand command = new DesignPropertyChangedCommand();
            // The old value is always New, whatever state each control actually holds.
            command.NewValue = ControlStates.Delete;
            command.OldValue = ControlStates.New;
            command.PropertyName = "ControlState";
            // Only the first argument is read, and it must be a DesignControlCollection or the
            // cast throws.
            DesignControlCollection collection=((DesignControlCollection)parameters[0]);
            // All controls go into one command, so a single change covers the whole collection.
            foreach (DesignControl control in collection)
            {
                command.TargetObjects.Add(control);
            }
            return command;
        }

        #endregion
    }
}
