/*
 * Declares a command whose Execute takes an event handler's sender and event arguments.
 */
using System;
using System.Windows.Forms;
using system = System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    /// <summary>
    /// 命令基类
    /// </summary>
    public interface IBaseCommand
    {
        void Execute(system.Object sender, system.EventArgs e);
    }
}
