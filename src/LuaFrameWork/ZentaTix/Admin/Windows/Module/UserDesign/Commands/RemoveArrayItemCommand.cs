/*
 * Implements the command interface with empty Execute, Undo and Redo bodies, so each call returns
 * without changing anything.
 */
namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands {
    public class RemoveArrayItemCommand : IBaseCommand {

        #region IBaseCommand 成员

        public void Execute() {
        }

        public void Undo(){
        }

        public void Redo() {
        }


        #endregion
    }
}
