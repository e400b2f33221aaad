/*
 * Lets a list of commands act as one command, so a caller runs, undoes and redoes them all through
 * one object that shares a single list.
 */
using System.Collections.Generic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    /// <summary>
    /// 组合命令：一次撤销/重做步骤里的多个命令。执行与重做按加入的顺序，撤销按相反的顺序。
    /// </summary>
    public class BaseCompositeCommand : IBaseCommand
    {
        private List<IBaseCommand> commandList = new List<IBaseCommand>();

        public List<IBaseCommand> CommandList
        {
            get { return commandList; }
            // A null list makes Execute, Undo and Redo do nothing instead of throwing.
            set { commandList = value; }
        }

        /// <summary>Text shown for this step in the undo list</summary>
        public string Tip { get; set; }

        public virtual void Execute()
        {
            if (commandList == null) return;
            // If a command throws, the loop stops and the commands after it are not executed.
            foreach (IBaseCommand command in commandList)
            {
                command.Execute();
            }
        }

        public virtual void Undo()
        {
            if (commandList == null) return;
            // Undo runs in reverse, so a later command is undone before an earlier one it may
            // depend on; with three commands, indices 2, 1 and 0 are undone in that order.
            for (int i = commandList.Count - 1; i >= 0; i--)
            {
                commandList[i].Undo();
            }
        }

        public virtual void Redo()
        {
            if (commandList == null) return;
            foreach (IBaseCommand command in commandList)
            {
                command.Redo();
            }
        }
    }
}
