    /*
     * Runs undoable commands against an undo/redo host and raises CommandExecuted after each
     * execute, undo or redo. Execute records the command on the host's undo stack and empties its
     * redo stack. Undo and Redo ask the host for the command to reverse or reapply, and keep it as
     * the current Command.
     */
    using System;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo
{
    /// <summary>
    /// 撤销/重做操作处理类
    /// </summary>
    public class CommonCommandHandler : IBaseCommandHandler
    {       
        /// <summary>
        /// Backing delegate for the explicit add and remove accessors; null until a handler
        /// subscribes.
        /// </summary>
        private EventHandler _CommandExecuted;


        public event EventHandler CommandExecuted
        {
            add
            {
                _CommandExecuted += value;
            }
            remove
            {
                _CommandExecuted -= value;
            }
        }
	
        #region Protected Members

        private IBaseCommand command;

        private IUndoRedoHost undoRedoHost;

        #endregion

        #region Constructors

        public CommonCommandHandler(IUndoRedoHost undoRedoHost)
        {
            this.undoRedoHost = undoRedoHost;
        }

        #endregion

        #region Public Properties

        public IBaseCommand Command
        {
            get 
            {
                return this.command;
            }
            set 
            {
                this.command = value;
            }
        }

        public IUndoRedoHost UndoRedoHost
        {
            get 
            {
                return this.undoRedoHost;
            }
            set 
            {
                this.undoRedoHost = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 可撤销/重做操作
        /// </summary>
        public virtual void Execute()
        {
            // Command must be set before calling. Once a new command runs, the redo stack is
            // cleared, so earlier undone steps can no longer be reapplied on top of it; the
            // command is then pushed for undo.
            this.command.Execute();
            this.undoRedoHost.RedoStack.Clear();
            this.undoRedoHost.UndoStack.Push(this.command);
            if (this._CommandExecuted!=null)
            {
                _CommandExecuted(this, new EventArgs());
            }
        }

        /// <summary>
        /// 撤销操作
        /// </summary>
        public virtual void Undo()
        {
            // When the host reports nothing to undo, nothing happens and the event is not raised.
            // Otherwise the command returned by the host replaces Command and is reversed.
            if (this.undoRedoHost.CanUndo())
            {
                this.command = this.undoRedoHost.Undo();
                this.command.Undo();
                if (this._CommandExecuted != null)
                {
                    _CommandExecuted(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 重做操作
        /// </summary>
        public virtual void Redo()
        {            
            // Mirrors Undo: it does nothing without a redoable command. Otherwise the host's
            // command becomes Command and is reapplied through Redo rather than Execute.
            if (this.undoRedoHost.CanRedo())
            {
                this.command = this.undoRedoHost.Redo();
                this.command.Redo();
                if (this._CommandExecuted != null)
                {
                    _CommandExecuted(this, new EventArgs());
                }
            }
        }

        #endregion
    }
}
