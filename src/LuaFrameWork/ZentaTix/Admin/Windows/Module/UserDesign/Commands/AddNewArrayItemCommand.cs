/*
 * Command type implementing IBaseCommand that keeps a reference to a non-generic IList. The list
 * is read and written through Ilist and is null until assigned, alongside the interface's Execute,
 * Undo and Redo members.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    public class AddNewArrayItemCommand : IBaseCommand
    {
        private IList ilist = null;
        public IList Ilist
        {
            set { this.ilist = value; }
            get { return this.ilist; }
        }
        #region IBaseCommand 成员

        public void Execute()
        {
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        #endregion
    }
}
