/*
 * Event arguments that carry one untyped object, set and read through Obj4Args, and add nothing
 * else to EventArgs.
 */
using System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Dialogs
{
    public class SaveChangeEventArgs : EventArgs
    {
        private object m_obj4Args;
        public object Obj4Args
        {
            get { return m_obj4Args; }
            set { m_obj4Args = value; }
        }
    }
}
