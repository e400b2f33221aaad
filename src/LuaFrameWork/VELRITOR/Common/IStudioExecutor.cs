namespace VELRITOR.Common
{
    /// <summary>
    /// Studio访问接口
    /// </summary>
    public interface IStudioExecutor
    {
        /// <summary>
        /// 向指定的Studio发送指令
        /// </summary>
        /// <param name="DTSSystemID">DTS客户端唯一标识</param>
        /// <param name="command">Studio命令</param>
        /// <param name="param">命令参数</param>
        /// <returns></returns>
        string ExecuteStudioCommand(string DTSSystemID, string command, params string[] param);
    }
}
