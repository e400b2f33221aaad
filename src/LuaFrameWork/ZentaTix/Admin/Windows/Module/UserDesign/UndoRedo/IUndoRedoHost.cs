using System;
using ZentaTix.Admin.Windows.Module.UserDesign;
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo
{
    /// <summary>
    /// 命令接口
    /// </summary>
    public interface IBaseCommandHandler
    {
        /// <summary>
        /// Command操作对象
        /// </summary>
        IBaseCommand Command
        {
            // Execute, Undo and Redo act on whatever command is set here, so replacing Command
            // changes the target of later Undo calls.
            get;
            set;
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        void Execute();

        /// <summary>
        /// 撤销Command的最后一次更改
        /// </summary>
        void Undo();

        /// <summary>
        /// 重做Command的最后一次更改
        /// </summary>
        void Redo();

        /// <summary>
        /// 命令执行后触发
        /// </summary>
        event EventHandler CommandExecuted;
    }

    /// <summary>
    /// 可撤销、重做类库存在Host
    /// </summary>
    public interface IUndoRedoHost
    {
        /// <summary>
        /// 撤销命令容器
        /// </summary>    
        Stack<IBaseCommand> UndoStack
        {
            // A Stack is last-in, first-out, so Undo takes the most recently executed command
            // first.
            set;
            get;
        }

        /// <summary>
        /// 重做命令容器
        /// </summary>
        Stack<IBaseCommand> RedoStack
        {
            // Replacing either stack through its setter bypasses Reset, so CanUndo and CanRedo
            // then report on the new stack.
            set;
            get;
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <returns>如果可撤销则返回命令,否则为null</returns>
        IBaseCommand Undo();

        /// <summary>
        /// 重做
        /// </summary>
        /// <returns>如果可重做则返回命令,否则为null</returns>
        IBaseCommand Redo();

        /// <summary>
        ///  能否撤销
        /// </summary>
        /// <returns></returns>
        Boolean CanUndo();

        /// <summary>
        /// 能否重做
        /// </summary>
        /// <returns></returns>
        Boolean CanRedo();

        /// <summary>
        /// 清除命令
        /// </summary>
        void Reset();
    }
}
