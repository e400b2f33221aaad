namespace VELRITOR.Common
{
    /// <summary>
    /// SM客户端访问接口
    /// </summary>
    public interface ISMExecutor
    {
        /// <summary>
        /// 执行SM客户端命令
        /// </summary>
        /// <param name="command">SM命令</param>
        /// <param name="param">命令参数</param>
        /// <returns></returns>
        string ExecuteSMCommand(string command, params string[] param);
    }
}
