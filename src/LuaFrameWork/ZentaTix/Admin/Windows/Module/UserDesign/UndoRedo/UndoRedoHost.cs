/*
 * Keeps undo and redo history as two stacks of commands. Undo moves the newest command from the
 * undo stack onto the redo stack and returns it, and Redo moves it back the other way. Either call
 * returns null when its stack is empty, and Reset empties both stacks.
 */
using System.Collections.Generic;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace ZentaTix.Admin.Windows.Module.UserDesign.UndoRedo
{
    public class UndoRedoHost : IUndoRedoHost
    {
        private Stack<IBaseCommand> undoStack;
        private Stack<IBaseCommand> redoStack;

        /// <summary>
        /// Setting replaces the stack object itself; later calls to Undo and CanUndo work on the
        /// new instance.
        /// </summary>
        public Stack<IBaseCommand> UndoStack
        {
            get
            {
                return undoStack;
            }
            set
            {
                undoStack = value;
            }
        }

        public Stack<IBaseCommand> RedoStack
        {
            get
            {
                return redoStack;
            }
            set
            {
                redoStack = value;
            }
        }

        public UndoRedoHost()
        {
            undoStack = new Stack<IBaseCommand>();
            redoStack = new Stack<IBaseCommand>();
        }

        public IBaseCommand Undo()
        {
            if (CanUndo())
            {
                // Peek before Pop puts the same command on redo; with undo [A,B] and B on top, the
                // result is undo [A], redo [B], and B is returned.
                redoStack.Push(undoStack.Peek());
                return undoStack.Pop();
            }
            // An empty history gives null instead of throwing.
            return null;
        }

        public IBaseCommand Redo()
        {
            if (CanRedo())
            {
                // The mirror of Undo; with redo [B], B goes back on top of undo and is returned.
                undoStack.Push(redoStack.Peek());
                return redoStack.Pop();               
            }
            return null;
        }

        public bool CanUndo()
        {
            if (undoStack.Count > 0)
            {
                return true;
            }
            return false;
        }

        public bool CanRedo()
        {
            if (redoStack.Count > 0)
            {
                return true;
            }
            return false;
        }

        public void Reset()
        {
            undoStack.Clear();
            redoStack.Clear();
        }
    }
}
