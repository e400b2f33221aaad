namespace ZentaTix.Admin.Windows.Module.UserDesign.Commands
{
    /// <summary>
    /// 命令接口
    /// </summary>
    public interface IBaseCommand
    {
        /// <summary>
        /// 执行命令
        /// </summary>
        void Execute();

        /// <summary>
        /// 撤销命令
        /// </summary>
        void Undo();

        /// <summary>
        /// 重做命令
        /// </summary>
        void Redo();
    }
}
